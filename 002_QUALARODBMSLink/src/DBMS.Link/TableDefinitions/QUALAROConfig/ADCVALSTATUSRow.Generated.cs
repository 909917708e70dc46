/*
 * Maps one row of the "@QUALARO_ADCVALSTATUS" table onto typed ValueColumn properties, each backed
 * by a private field whose setter routes through UpdateColumn. The constructor binds every field
 * to its column description, looked up by property name from GetPropertyColumns.
 * UpdateColumnValues then fills those fields from a name/value dictionary, and GetColumnValues
 * exports them the same way, with a flag telling whether values are in database form. The key
 * methods treat Code as the row's only primary key. Adding a column means touching the field, the
 * property, the constructor and both value helpers, because each lists the fields explicitly.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
  using System;
  using System.Collections.Generic;
  using System.Data.Odbc;
  using QUALARO.Globals.Utility;

  /// <summary>
  /// Table-level metadata: the first string is the table name the row belongs to and the second is
  /// its description; the boolean flags and the permission value are interpreted elsewhere.
  /// </summary>
  [TableAttribute(
    "@QUALARO_ADCVALSTATUS",
    "QUALARO ADC Validation Status",
    true,
    true,
    true,
    true,
    true,
    Table.ModificationPermission.Full
  )]
  public class ADCVALSTATUSRow : ADCVALSTATUS, IMasterData
  {
    #region Columns

    private ValueColumn<string> _s_Canceled;
    /// <summary>
    /// Every property below follows the same shape: a private backing field, a ColumnAttribute
    /// naming the stored column, and a setter that hands the field by ref to UpdateColumn rather
    /// than assigning it directly.
    /// </summary>
    [ColumnAttribute("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 0, false)]
    public ValueColumn<string> S_Canceled
    {
      get { return _s_Canceled; }
      // Passing the field by ref lets UpdateColumn replace or adjust the stored ValueColumn
      // itself, so any bookkeeping it performs happens on every assignment made through this
      // property.
      set { this.UpdateColumn(ref _s_Canceled, value); }
    }

    private ValueColumn<string> _s_Code;
    /// <summary>
    /// The second attribute argument is true only on this column, and "Code" is also the single
    /// name returned by GetPrimaryKeyColumns below, so the two must be changed together.
    /// </summary>
    [ColumnAttribute("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
    public ValueColumn<string> S_Code
    {
      get { return _s_Code; }
      set { this.UpdateColumn(ref _s_Code, value); }
    }

    private ValueColumn<DateTime> _s_CreateDate;
    [ColumnAttribute("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 0, false)]
    public ValueColumn<DateTime> S_CreateDate
    {
      get { return _s_CreateDate; }
      set { this.UpdateColumn(ref _s_CreateDate, value); }
    }

    private ValueColumn<short> _s_CreateTime;
    [ColumnAttribute("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 0, false)]
    public ValueColumn<short> S_CreateTime
    {
      get { return _s_CreateTime; }
      set { this.UpdateColumn(ref _s_CreateTime, value); }
    }

    private ValueColumn<string> _s_DataSource;
    [ColumnAttribute("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 0, false)]
    public ValueColumn<string> S_DataSource
    {
      get { return _s_DataSource; }
      set { this.UpdateColumn(ref _s_DataSource, value); }
    }

    private ValueColumn<int> _s_DocEntry;
    /// <summary>
    /// The last attribute argument is true only on DocEntry in this class, which lines up with
    /// UsesDocEntryAsCode returning true.
    /// </summary>
    [ColumnAttribute("DocEntry", false, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, true)]
    public ValueColumn<int> S_DocEntry
    {
      get { return _s_DocEntry; }
      set { this.UpdateColumn(ref _s_DocEntry, value); }
    }

    private ValueColumn<int> _s_LogInst;
    [ColumnAttribute("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 0, false)]
    public ValueColumn<int> S_LogInst
    {
      get { return _s_LogInst; }
      set { this.UpdateColumn(ref _s_LogInst, value); }
    }

    private ValueColumn<string> _s_Name;
    [ColumnAttribute("Name", false, true, OdbcType.NVarChar, 100, false, null, "Name", null, 0, false)]
    public ValueColumn<string> S_Name
    {
      get { return _s_Name; }
      set { this.UpdateColumn(ref _s_Name, value); }
    }

    private ValueColumn<string> _s_Object;
    [ColumnAttribute("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 0, false)]
    public ValueColumn<string> S_Object
    {
      get { return _s_Object; }
      set { this.UpdateColumn(ref _s_Object, value); }
    }

    private ValueColumn<string> _s_Transfered;
    [ColumnAttribute("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 0, false)]
    public ValueColumn<string> S_Transfered
    {
      get { return _s_Transfered; }
      set { this.UpdateColumn(ref _s_Transfered, value); }
    }

    private ValueColumn<string> _displayCode;
    /// <summary>
    /// The U_-prefixed columns carry a second description string and a small numeric argument that
    /// the S_-prefixed columns leave as null and 0.
    /// </summary>
    [ColumnAttribute("U_DisplayCode", false, true, OdbcType.NVarChar, 50, false, null, "Display Code", "0;0;50", 15, false)]
    public ValueColumn<string> DisplayCode
    {
      get { return _displayCode; }
      set { this.UpdateColumn(ref _displayCode, value); }
    }

    private ValueColumn<bool> _isActive;
    /// <summary>
    /// The property is typed bool but stored as a one-character NVarChar with "Y" as the
    /// attribute's default text, and the YesNo attribute marks it for that conversion.
    /// </summary>
    [ColumnAttribute("U_IsActive", false, false, OdbcType.NVarChar, 1, false, "Y", "Is Active", "0;0;1", 14, false)]
    [YesNo]
    public ValueColumn<bool> IsActive
    {
      get { return _isActive; }
      set { this.UpdateColumn(ref _isActive, value); }
    }

    private ValueColumn<bool> _isPreset;
    /// <summary>
    /// Same bool-in-NVarChar(1) layout as IsActive, with "N" as the attribute's default text
    /// instead of "Y".
    /// </summary>
    [ColumnAttribute("U_IsPreset", false, false, OdbcType.NVarChar, 1, false, "N", "Is a Query from QUALARO", "0;0;1", 14, false)]
    [YesNo]
    public ValueColumn<bool> IsPreset
    {
      get { return _isPreset; }
      set { this.UpdateColumn(ref _isPreset, value); }
    }

    private ValueColumn<int> _priority;
    [ColumnAttribute("U_Priority", false, false, OdbcType.Int, 10, false, null, "Priority", "2;0;10", 14, false)]
    public ValueColumn<int> Priority
    {
      get { return _priority; }
      set { this.UpdateColumn(ref _priority, value); }
    }

    private ValueColumn<string> _query;
    /// <summary>
    /// Unlike the other string columns, this one is declared as NText with a very large length, so
    /// the query text is not bound by the 50–254 character limits used elsewhere.
    /// </summary>
    [ColumnAttribute("U_Query", false, false, OdbcType.NText, 1073741823, false, null, "Query string", "1;0;0", 14, false)]
    public ValueColumn<string> Query
    {
      get { return _query; }
      set { this.UpdateColumn(ref _query, value); }
    }

    private ValueColumn<string> _remark;
    [ColumnAttribute("U_Remark", false, true, OdbcType.NVarChar, 100, false, null, "Comment", "0;0;100", 14, false)]
    public ValueColumn<string> Remark
    {
      get { return _remark; }
      set { this.UpdateColumn(ref _remark, value); }
    }

    private ValueColumn<int> _statusType;
    [ColumnAttribute("U_StatusType", false, false, OdbcType.Int, 10, false, null, "Type of ADC Status", "2;0;10", 14, false)]
    public ValueColumn<int> StatusType
    {
      get { return _statusType; }
      set { this.UpdateColumn(ref _statusType, value); }
    }

    private ValueColumn<string> _version;
    /// <summary>
    /// The default text here is a version string, whereas most columns carry null in that position.
    /// </summary>
    [ColumnAttribute("U_Version", false, false, OdbcType.NVarChar, 254, false, "1.0.0.0", "Version of Query", "0;0;254", 14, false)]
    public ValueColumn<string> Version
    {
      get { return _version; }
      set { this.UpdateColumn(ref _version, value); }
    }

    private ValueColumn<DateTime> _s_UpdateDate;
    [ColumnAttribute("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 0, false)]
    public ValueColumn<DateTime> S_UpdateDate
    {
      get { return _s_UpdateDate; }
      set { this.UpdateColumn(ref _s_UpdateDate, value); }
    }

    private ValueColumn<short> _s_UpdateTime;
    [ColumnAttribute("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 0, false)]
    public ValueColumn<short> S_UpdateTime
    {
      get { return _s_UpdateTime; }
      set { this.UpdateColumn(ref _s_UpdateTime, value); }
    }

    private ValueColumn<int> _s_UserSign;
    [ColumnAttribute("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 0, false)]
    public ValueColumn<int> S_UserSign
    {
      get { return _s_UserSign; }
      set { this.UpdateColumn(ref _s_UserSign, value); }
    }
    #endregion

    #region Overload columns
    /// <summary>
    /// S_Code
    /// </summary>
    [OverloadColumn("S_Code")]
    public ValueColumn<string> ErrorCode
    {
      // Both accessors delegate to the S_Code property, so ErrorCode shares the _s_Code field and
      // every write still goes through UpdateColumn; no separate column exists.
      get { return this.S_Code; }
      set { this.S_Code = value; }
    }
    #endregion

    #region Construction
    /// <summary>
    /// Each field is bound from propCols using nameof of its property, so the dictionary keys are
    /// property names rather than database column names. A field left out of this list stays
    /// unbound.
    /// </summary>
    public ADCVALSTATUSRow() : base()
    {
      // GetPropertyColumns is called once and the result reused for all 21 lookups below.
      var propCols = GetPropertyColumns();
      this.SetColumn(ref this._s_Canceled, propCols[nameof(this.S_Canceled)]);
      this.SetColumn(ref this._s_Code, propCols[nameof(this.S_Code)]);
      this.SetColumn(ref this._s_CreateDate, propCols[nameof(this.S_CreateDate)]);
      this.SetColumn(ref this._s_CreateTime, propCols[nameof(this.S_CreateTime)]);
      this.SetColumn(ref this._s_DataSource, propCols[nameof(this.S_DataSource)]);
      this.SetColumn(ref this._s_DocEntry, propCols[nameof(this.S_DocEntry)]);
      this.SetColumn(ref this._s_LogInst, propCols[nameof(this.S_LogInst)]);
      this.SetColumn(ref this._s_Name, propCols[nameof(this.S_Name)]);
      this.SetColumn(ref this._s_Object, propCols[nameof(this.S_Object)]);
      this.SetColumn(ref this._s_Transfered, propCols[nameof(this.S_Transfered)]);
      this.SetColumn(ref this._displayCode, propCols[nameof(this.DisplayCode)]);
      this.SetColumn(ref this._isActive, propCols[nameof(this.IsActive)]);
      this.SetColumn(ref this._isPreset, propCols[nameof(this.IsPreset)]);
      this.SetColumn(ref this._priority, propCols[nameof(this.Priority)]);
      this.SetColumn(ref this._query, propCols[nameof(this.Query)]);
      this.SetColumn(ref this._remark, propCols[nameof(this.Remark)]);
      this.SetColumn(ref this._statusType, propCols[nameof(this.StatusType)]);
      this.SetColumn(ref this._version, propCols[nameof(this.Version)]);
      this.SetColumn(ref this._s_UpdateDate, propCols[nameof(this.S_UpdateDate)]);
      this.SetColumn(ref this._s_UpdateTime, propCols[nameof(this.S_UpdateTime)]);
      this.SetColumn(ref this._s_UserSign, propCols[nameof(this.S_UserSign)]);
    }
    #endregion

    #region Column value helpers
    /// <summary>
    /// Pushes values into every listed field in turn. valuesAreDbValues is passed through
    /// unchanged, so the whole dictionary must be in one representation, either all database values
    /// or all property values.
    /// </summary>
    internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
    {
      UpdateColumnFromValues(ref this._s_Canceled, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_CreateDate, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_CreateTime, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_DataSource, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_DocEntry, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_LogInst, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_Object, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_Transfered, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._displayCode, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._isActive, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._isPreset, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._priority, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._query, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._remark, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._statusType, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._version, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_UpdateDate, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_UpdateTime, values, valuesAreDbValues);
      UpdateColumnFromValues(ref this._s_UserSign, values, valuesAreDbValues);
    }
    /// <summary>
    /// Builds a fresh dictionary on each call, so callers can modify the result without affecting
    /// this row. Each entry pairs a Column with its value, and a field missing from this list would
    /// simply be absent from the export.
    /// </summary>
    internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
    {
      var values = new Dictionary<string, (Column, object)>();
      AddColumnToDictionary(ref this._s_Canceled, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_Code, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_CreateDate, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_CreateTime, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_DataSource, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_DocEntry, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_LogInst, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_Name, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_Object, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_Transfered, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._displayCode, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._isActive, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._isPreset, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._priority, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._query, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._remark, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._statusType, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._version, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_UpdateDate, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_UpdateTime, values, valuesAreDbValues);
      AddColumnToDictionary(ref this._s_UserSign, values, valuesAreDbValues);
      return values;
    }
    #endregion

    #region Making copies
    /// <summary>
    /// Delegates to the shared generic Clone with this row's type, so the copy comes back as an
    /// ADCVALSTATUSRow rather than as a base type.
    /// </summary>
    public ADCVALSTATUSRow Clone() => TableDefinitionBase.Clone<ADCVALSTATUSRow>(this);
    #endregion

    #region Table keys
    /// <summary>
    /// Must stay in the same order and length as GetPrimaryKeys and agree with GetPrimaryKeyCount;
    /// index 0 here names the column whose value sits at index 0 there.
    /// </summary>
    public override string[] GetPrimaryKeyColumns() => new[] { "Code" };
    /// <summary>
    /// Reads the raw value straight from the backing field, bypassing the ErrorCode and S_Code
    /// properties.
    /// </summary>
    public override string[] GetPrimaryKeys() => new[]
    {
      _s_Code.Value
    };
    /// <summary>
    /// Accepts exactly one key, which becomes the Code value; for example { "A" } sets Code to "A",
    /// while { "A", "B" } or null fails before anything is touched.
    /// </summary>
    public override Result SetPrimaryKeys(params string[] keys)
    {
      // The length check mirrors GetPrimaryKeyCount, so a caller that sends one value per entry of
      // GetPrimaryKeyColumns passes it.
      if (keys == null || keys.Length != 1)
      {
        return Result.Fail("Invalid set of keys");
      }
      try
      {
        // The cast to object selects the UpdateColumn overload that takes a plain value plus a
        // flag, unlike the property setter's call, and passes false for that flag.
        this.UpdateColumn(ref this._s_Code, (object)keys[0], false);
      }
      catch(Exception ex)
      {
        // Any exception from the update is turned into a failed Result instead of propagating, so
        // callers must check the returned Result.
        return ex.AsResult("Unable to set all keys");
      }
      // Reached only when the key count was right and the update did not throw.
      return Result.SuccessResult;
    }
    /// <summary>
    /// Hard-coded to match the single-element arrays above and the length check in SetPrimaryKeys.
    /// </summary>
    public override int GetPrimaryKeyCount() => 1;
    /// <summary>
    /// Returns true unconditionally for this table.
    /// </summary>
    public bool UsesDocEntryAsCode() => true;
    #endregion
  }
}
