using QUALARO.DBMS.Link.Attributes;
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Util;
using Column = QUALARO.DBMS.Link.TableDefinition.Column;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// SAP Approval History, a common/simple (no XMPL) user table<para />
    /// Read/write @QUALARO_SAPAPRVLHISTORY table
    /// </summary>
    [TableAttribute("@QUALARO_SAPAPRVLHISTORY", "SAP Approval History", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class SAPAPRVLHISTORYRow : SAPAPRVLHISTORY, INoObject
    {
      private ValueColumn<string> _s_Code;
      private ValueColumn<string> _s_Name;
      private ValueColumn<System.DateTime> _date;
      private ValueColumn<int> _docEntry;
      private ValueColumn<int> _draftEntry;
      private ValueColumn<int> _draftType;
      private ValueColumn<bool> _isDraft;
      private ValueColumn<int> _logInst;
      private ValueColumn<int> _objType;
      private ValueColumn<string> _remark;
      private ValueColumn<SAPAPRVLHISTORY.Statuses> _status;
      private ValueColumn<short> _time;
      private ValueColumn<int> _userId;
      private ValueColumn<int> _userSign;
      private ValueColumn<int> _wddCode;
      private ValueColumn<int> _wtmCode;

      [ColumnAttribute("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
      public new ValueColumn<string> S_Code
      {
        get
        {
          return _s_Code;
        }
        set
        {
          UpdateColumn(ref _s_Code, value);
          UpdateColumn(ref _s_Name, value);
        }
      }
      
      [ColumnAttribute("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
      public new ValueColumn<string> S_Name
      {
        get
        {
          return _s_Name;
        }
        set
        {
          throw new System.InvalidOperationException($"Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }
      }
      
      [ColumnAttribute("U_Date", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 10, false)]
      public new ValueColumn<System.DateTime> Date
      {
        get
        {
          return _date;
        }
        set
        {
          UpdateColumn(ref _date, value);
        }
      }
      
      [ColumnAttribute("U_DocEntry", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "DocEntry", "2;0;10", 2, false)]
      public new ValueColumn<int> DocEntry
      {
        get
        {
          return _docEntry;
        }
        set
        {
          UpdateColumn(ref _docEntry, value);
        }
      }
      
      [ColumnAttribute("U_DraftEntry", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "Draft Entry", "2;0;10", 5, false)]
      public new ValueColumn<int> DraftEntry
      {
        get
        {
          return _draftEntry;
        }
        set
        {
          UpdateColumn(ref _draftEntry, value);
        }
      }
      
      [ColumnAttribute("U_DraftType", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "Draft Type", "2;0;10", 6, false)]
      public new ValueColumn<int> DraftType
      {
        get
        {
          return _draftType;
        }
        set
        {
          UpdateColumn(ref _draftType, value);
        }
      }
      
      [ColumnAttribute("U_IsDraft", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Is Draft", "0;0;1", 4, false)]
      [YesNoAttribute()]
      public new ValueColumn<bool> IsDraft
      {
        get
        {
          return _isDraft;
        }
        set
        {
          UpdateColumn(ref _isDraft, value);
        }
      }
      
      [ColumnAttribute("U_LogInst", false, false, System.Data.Odbc.OdbcType.Int, 10, false, null, "Log Instance", "2;0;10", 7, false)]
      public new ValueColumn<int> LogInst
      {
        get
        {
          return _logInst;
        }
        set
        {
          UpdateColumn(ref _logInst, value);
        }
      }
      
      [ColumnAttribute("U_ObjType", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "ObjType", "2;0;10", 3, false)]
      public new ValueColumn<int> ObjType
      {
        get
        {
          return _objType;
        }
        set
        {
          UpdateColumn(ref _objType, value);
        }
      }
      
      [ColumnAttribute("U_Remark", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Remarks", "0;0;254", 14, false)]
      public new ValueColumn<string> Remark
      {
        get
        {
          return _remark;
        }
        set
        {
          UpdateColumn(ref _remark, value);
        }
      }
      
      [ColumnAttribute("U_Status", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, "W", "Status", "0;0;1", 13, false)]
      [ValidValueAttribute("-", "Without", SAPAPRVLHISTORY.Statuses.Without)]
      [ValidValueAttribute("A", "Generated by Authorizer", SAPAPRVLHISTORY.Statuses.GeneratedByAuthorizer)]
      [ValidValueAttribute("C", "Canceled", SAPAPRVLHISTORY.Statuses.Canceled)]
      [ValidValueAttribute("N", "Rejected", SAPAPRVLHISTORY.Statuses.Rejected)]
      [ValidValueAttribute("P", "Generated", SAPAPRVLHISTORY.Statuses.Generated)]
      [ValidValueAttribute("W", "Pending", SAPAPRVLHISTORY.Statuses.Pending)]
      [ValidValueAttribute("Y", "Approved", SAPAPRVLHISTORY.Statuses.Approved)]
      public new ValueColumn<SAPAPRVLHISTORY.Statuses> Status
      {
        get
        {
          return _status;
        }
        set
        {
          UpdateColumn(ref _status, value);
        }
      }
      
      [ColumnAttribute("U_Time", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 11, false)]
      public new ValueColumn<short> Time
      {
        get
        {
          return _time;
        }
        set
        {
          UpdateColumn(ref _time, value);
        }
      }
      
      [ColumnAttribute("U_UserId", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "User Id", "2;0;10", 11, false)]
      public new ValueColumn<int> UserId
      {
        get
        {
          return _userId;
        }
        set
        {
          UpdateColumn(ref _userId, value);
        }
      }
      
      [ColumnAttribute("U_UserSign", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "User Sign Id", "2;0;10", 10, false)]
      public new ValueColumn<int> UserSign
      {
        get
        {
          return _userSign;
        }
        set
        {
          UpdateColumn(ref _userSign, value);
        }
      }
      
      [ColumnAttribute("U_WddCode", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "WddCode", "2;0;10", 15, false)]
      public new ValueColumn<int> WddCode
      {
        get
        {
          return _wddCode;
        }
        set
        {
          UpdateColumn(ref _wddCode, value);
        }
      }
      
      [ColumnAttribute("U_WtmCode", false, true, System.Data.Odbc.OdbcType.Int, 10, false, null, "Approval Template", "2;0;10", 12, false)]
      public new ValueColumn<int> WtmCode
      {
        get
        {
          return _wtmCode;
        }
        set
        {
          UpdateColumn(ref _wtmCode, value);
        }
      }

      public SAPAPRVLHISTORYRow() : base()
      {
        var props = GetPropertyColumns();
        SetColumn(ref _s_Code, props["S_Code"]);
        SetColumn(ref _s_Name, props["S_Name"]);
        SetColumn(ref _date, props["Date"]);
        SetColumn(ref _docEntry, props["DocEntry"]);
        SetColumn(ref _draftEntry, props["DraftEntry"]);
        SetColumn(ref _draftType, props["DraftType"]);
        SetColumn(ref _isDraft, props["IsDraft"]);
        SetColumn(ref _logInst, props["LogInst"]);
        SetColumn(ref _objType, props["ObjType"]);
        SetColumn(ref _remark, props["Remark"]);
        SetColumn(ref _status, props["Status"]);
        SetColumn(ref _time, props["Time"]);
        SetColumn(ref _userId, props["UserId"]);
        SetColumn(ref _userSign, props["UserSign"]);
        SetColumn(ref _wddCode, props["WddCode"]);
        SetColumn(ref _wtmCode, props["WtmCode"]);
      }

      internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
      {
        UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _draftEntry, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _draftType, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _isDraft, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _logInst, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _remark, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _status, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _userId, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _userSign, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _wddCode, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _wtmCode, values, valuesAreDbValues);
      }
      
      internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
      {
        var columnValues = new Dictionary<string, (Column column, object value)>();
        AddColumnToDictionary(ref _s_Code, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _s_Name, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _date, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _docEntry, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _draftEntry, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _draftType, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _isDraft, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _logInst, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _objType, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _remark, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _status, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _time, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _userId, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _userSign, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _wddCode, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _wtmCode, columnValues, valuesAreDbValues);
        return columnValues;
      }

      /// <summary>
      /// Clone the row
      /// </summary>
      public SAPAPRVLHISTORYRow Clone()
      {
        return Clone<SAPAPRVLHISTORYRow>(this);
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeyColumns()
      {
        return new[]
        {
          SAPAPRVLHISTORY.S_Code
        };
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeys()
      {
        return new[]
        {
          _s_Code.Value
        };
      }

      /// <inheritdoc />
      public override Result SetPrimaryKeys(params string[] keys)
      {
        if (keys == null || keys.Length != 1)
        {
          return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
        }
        try
        {
          UpdateColumn(ref _s_Code, (object)keys[0], false);
        }
        catch (System.Exception ex)
        {
          return ex.AsResult("Unable to set all keys");
        }
        return Result.SuccessResult;
      }

      /// <inheritdoc />
      public override int GetPrimaryKeyCount()
      {
        return 1;
      }

      /// <summary>
      /// Returns if the object uses the code as its name column. Can be used for setting Name field in disregard of Code
      /// </summary>
      public bool UsesCodeAsName()
      {
        return true;
      }
    }
}
