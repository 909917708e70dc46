/*
 * Defines the row class for the @QUALARO_ADCVALVALUES table. Each column is a private ValueColumn
 * field paired with a property, and a Column attribute gives its database name, ODBC type and
 * size. The constructor binds every field to its column metadata from GetPropertyColumns. After
 * that, UpdateColumnValues loads the fields from a dictionary and GetColumnValues exports them
 * into a new one. Code is the single primary key: the key methods read and write it, and ErrorCode
 * is an alias for it. Adding a column means adding its field to all three lists, or that column is
 * not bound, loaded or exported.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using static QUALARO.Globals.Utility.ResultExtensions;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table("@QUALARO_ADCVALVALUES", "QUALARO ADC Validation Values", true, canSelect: true, canUpdate: true, canDelete: true)]
    public class ADCVALVALUESRow : ADCVALVALUES, IMasterData
    {
        #region Base columns

        /// <summary>
        /// Every column follows the same pattern. The field is passed by ref to SetColumn,
        /// UpdateColumnFromValues and AddColumnToDictionary, and the property setter goes through
        /// UpdateColumn instead of assigning the field directly.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, description: "Canceled")]
        public ValueColumn<string> S_Canceled { get { return _s_Canceled; } set { UpdateColumn(ref _s_Canceled, value); } }

        /// <summary>
        /// Code is the only column whose second attribute argument is true, and it is the one
        /// column that GetPrimaryKeyColumns reports.
        /// </summary>
        private ValueColumn<string> _s_Code;
        [Column("Code", true, false, OdbcType.NVarChar, 50, description: "Code")]
        public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); } }

        private ValueColumn<DateTime> _s_CreateDate;
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, description: "CreateDate")]
        public ValueColumn<DateTime> S_CreateDate { get { return _s_CreateDate; } set { UpdateColumn(ref _s_CreateDate, value); } }

        private ValueColumn<Int16> _s_CreateTime;
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, description: "CreateTime")]
        public ValueColumn<Int16> S_CreateTime { get { return _s_CreateTime; } set { UpdateColumn(ref _s_CreateTime, value); } }

        private ValueColumn<string> _s_DataSource;
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, description: "DataSource")]
        public ValueColumn<string> S_DataSource { get { return _s_DataSource; } set { UpdateColumn(ref _s_DataSource, value); } }

        private ValueColumn<Int32> _s_DocEntry;
        /// <summary>
        /// Unlike the other columns, DocEntry passes all its attribute arguments by position, so
        /// reordering the Column constructor's parameters would silently change what these values
        /// mean.
        /// </summary>
        [Column("DocEntry", false, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, true)]
        public ValueColumn<Int32> S_DocEntry { get { return _s_DocEntry; } set { UpdateColumn(ref _s_DocEntry, value); } }

        private ValueColumn<Int32> _s_LogInst;
        [Column("LogInst", false, true, OdbcType.Int, 4, description: "LogInst")]
        public ValueColumn<Int32> S_LogInst { get { return _s_LogInst; } set { UpdateColumn(ref _s_LogInst, value); } }

        private ValueColumn<string> _s_Name;
        [Column("Name", false, true, OdbcType.NVarChar, 100, description: "Name")]
        public ValueColumn<string> S_Name { get { return _s_Name; } set { UpdateColumn(ref _s_Name, value); } }

        private ValueColumn<string> _s_Object;
        [Column("Object", false, true, OdbcType.NVarChar, 20, description: "Object")]
        public ValueColumn<string> S_Object { get { return _s_Object; } set { UpdateColumn(ref _s_Object, value); } }

        private ValueColumn<string> _s_Transfered;
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, description: "Transfered")]
        public ValueColumn<string> S_Transfered { get { return _s_Transfered; } set { UpdateColumn(ref _s_Transfered, value); } }

        private ValueColumn<DateTime> _s_UpdateDate;
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, description: "UpdateDate")]
        public ValueColumn<DateTime> S_UpdateDate { get { return _s_UpdateDate; } set { UpdateColumn(ref _s_UpdateDate, value); } }

        private ValueColumn<Int16> _s_UpdateTime;
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, description: "UpdateTime")]
        public ValueColumn<Int16> S_UpdateTime { get { return _s_UpdateTime; } set { UpdateColumn(ref _s_UpdateTime, value); } }

        private ValueColumn<Int32> _s_UserSign;
        [Column("UserSign", false, true, OdbcType.Int, 4, description: "UserSign")]
        public ValueColumn<Int32> S_UserSign { get { return _s_UserSign; } set { UpdateColumn(ref _s_UserSign, value); } }
        #endregion

        #region User fields

        private ValueColumn<Int32> _color;
        /// <summary>
        /// User fields keep the U_ prefix in the column name but drop it from the property name, so
        /// the constructor looks them up by property name, such as "Color" rather than "U_Color".
        /// </summary>
        [Column("U_Color", false, false, OdbcType.Int, 10, description: "Color Code", b1MetaData: "2;0;10", weight: 21)]
        public ValueColumn<Int32> Color { get { return _color; } set { UpdateColumn(ref _color, value); } }

        private ValueColumn<string> _columnUid;
        [Column("U_ColumnUid", false, false, OdbcType.NVarChar, 20, description: "Unique Id of Column", b1MetaData: "0;0;20", weight: 21)]
        public ValueColumn<string> ColumnUid { get { return _columnUid; } set { UpdateColumn(ref _columnUid, value); } }

        private ValueColumn<string> _displayCode;
        [Column("U_DisplayCode", false, true, OdbcType.NVarChar, 50, description: "Display Code", b1MetaData: "0;0;50", weight: 22)]
        public ValueColumn<string> DisplayCode { get { return _displayCode; } set { UpdateColumn(ref _displayCode, value); } }

        private ValueColumn<string> _fieldUid;
        [Column("U_FieldUid", false, false, OdbcType.NVarChar, 20, description: "Unique Id of UI item", b1MetaData: "0;0;20", weight: 21)]
        public ValueColumn<string> FieldUid { get { return _fieldUid; } set { UpdateColumn(ref _fieldUid, value); } }

        private ValueColumn<bool> _isActive;
        /// <summary>
        /// IsActive is a bool in code but is stored as a one-character NVarChar with default "Y",
        /// and YesNo tags it for that mapping; IsPreset below uses the same scheme with default
        /// "N".
        /// </summary>
        [Column("U_IsActive", false, false, OdbcType.NVarChar, 1, defaultValue: "Y", description: "Is Active", b1MetaData: "0;0;1", weight: 14), YesNo]
        public ValueColumn<bool> IsActive { get { return _isActive; } set { UpdateColumn(ref _isActive, value); } }

        private ValueColumn<bool> _isPreset;
        [Column("U_IsPreset", false, false, OdbcType.NVarChar, 1, defaultValue: "N", description: "Is a Query from QUALARO", b1MetaData: "0;0;1", weight: 14), YesNo]
        public ValueColumn<bool> IsPreset { get { return _isPreset; } set { UpdateColumn(ref _isPreset, value); } }

        private ValueColumn<Int32> _priority;
        [Column("U_Priority", false, false, OdbcType.Int, 10, description: "Priority", b1MetaData: "2;0;10", weight: 14)]
        public ValueColumn<Int32> Priority { get { return _priority; } set { UpdateColumn(ref _priority, value); } }

        private ValueColumn<string> _query;
        /// <summary>
        /// Query is NText with a length of 2^30 − 1, the NText character limit, while every other
        /// column here has a small fixed size.
        /// </summary>
        [Column("U_Query", false, false, OdbcType.NText, 1073741823, description: "Query string", b1MetaData: "1;0;0", weight: 14)]
        public ValueColumn<string> Query { get { return _query; } set { UpdateColumn(ref _query, value); } }

        private ValueColumn<string> _remark;
        [Column("U_Remark", false, true, OdbcType.NVarChar, 100, description: "Comment", b1MetaData: "0;0;100", weight: 14)]
        public ValueColumn<string> Remark { get { return _remark; } set { UpdateColumn(ref _remark, value); } }

        private ValueColumn<string> _version;
        [Column("U_Version", false, false, OdbcType.NVarChar, 254, defaultValue: "1.0.0.0", description: "Version of Query", b1MetaData: "0;0;254", weight: 14)]
        public ValueColumn<string> Version { get { return _version; } set { UpdateColumn(ref _version, value); } }
        #endregion

        #region "Non-Versioned"

        /// <summary>
        /// ErrorCode has no backing field: both accessors forward to S_Code, so they read and write
        /// the same value. For the same reason it does not appear in the constructor or the value
        /// lists below.
        /// </summary>
        [OverloadColumn(nameof(S_Code))]
        public ValueColumn<string> ErrorCode { get { return S_Code; } set { S_Code = value; } }
        #endregion

        #region Constructors

        /// <summary>
        /// Binds all 23 backing fields to their column metadata. Until this runs, the fields are
        /// null, so the property getters and the key methods depend on it.
        /// </summary>
        public ADCVALVALUESRow()
        {
            // The keys are property names, and a missing key makes the ReadOnlyDictionary indexer
            // throw KeyNotFoundException. Renaming a property without changing its string here
            // therefore fails as soon as an instance is built.
            ReadOnlyDictionary<string, Column> props = GetPropertyColumns();

            SetColumn(ref _s_Canceled, props["S_Canceled"]);
            SetColumn(ref _s_Code, props["S_Code"]);
            SetColumn(ref _s_CreateDate, props["S_CreateDate"]);
            SetColumn(ref _s_CreateTime, props["S_CreateTime"]);
            SetColumn(ref _s_DataSource, props["S_DataSource"]);
            SetColumn(ref _s_DocEntry, props["S_DocEntry"]);
            SetColumn(ref _s_LogInst, props["S_LogInst"]);
            SetColumn(ref _s_Name, props["S_Name"]);
            SetColumn(ref _s_Object, props["S_Object"]);
            SetColumn(ref _s_Transfered, props["S_Transfered"]);
            SetColumn(ref _color, props["Color"]);
            SetColumn(ref _columnUid, props["ColumnUid"]);
            SetColumn(ref _displayCode, props["DisplayCode"]);
            SetColumn(ref _fieldUid, props["FieldUid"]);
            SetColumn(ref _isActive, props["IsActive"]);
            SetColumn(ref _isPreset, props["IsPreset"]);
            SetColumn(ref _priority, props["Priority"]);
            SetColumn(ref _query, props["Query"]);
            SetColumn(ref _remark, props["Remark"]);
            SetColumn(ref _version, props["Version"]);
            SetColumn(ref _s_UpdateDate, props["S_UpdateDate"]);
            SetColumn(ref _s_UpdateTime, props["S_UpdateTime"]);
            SetColumn(ref _s_UserSign, props["S_UserSign"]);
        }

        /// <summary>
        /// Refreshes each field from values, one column at a time, in the same order as the
        /// constructor. valuesAreDbValues is forwarded unchanged to every call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Canceled, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_CreateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_CreateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_DataSource, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Transfered, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _color, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _columnUid, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _displayCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fieldUid, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isActive, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isPreset, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _priority, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _query, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _remark, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _version, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, adding the 23 fields in constructor order, so
        /// callers never share it with the row.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> dict = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Canceled, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _color, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _columnUid, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _displayCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fieldUid, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _isActive, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _isPreset, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _priority, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _query, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _remark, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _version, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Passing the concrete type to the generic Clone helper returns an ADCVALVALUESRow, so
        /// callers need no cast.
        /// </summary>
        public ADCVALVALUESRow Clone()
        {
            return Clone<ADCVALVALUESRow>(this);
        }

        #region IRow interface implementation 
        public override string[] GetPrimaryKeyColumns()
        {
            // Returns the database column name "Code", not the property name S_Code.
            return new string[] { "Code" }; 
        }

        public override string[] GetPrimaryKeys()
        {
            // Returns the current Code value as a one-element array, in the same position as
            // "Code" in GetPrimaryKeyColumns.
            return new string[] { _s_Code.Value }; 
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // For example, SetPrimaryKeys("A1") goes on to set Code, while a null array,
            // SetPrimaryKeys() or SetPrimaryKeys("A", "B") fails here before anything changes.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // This calls UpdateColumn with an extra false argument, which the public S_Code
                // setter does not pass.
                UpdateColumn(ref _s_Code, keys[0], false);
            }
            catch (Exception e)
            {
                // Any exception from the update comes back as a failed Result, so this method
                // reports errors through its return value instead of throwing.
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // The constant matches the single-entry arrays returned by the two key methods above.
            return 1;
        }

        #endregion 

        #endregion Constructors

        #region "Versioned"

        /// <summary>
        /// Returns true no matter what state the row is in.
        /// </summary>
        public bool UsesDocEntryAsCode() { return true; }
        #endregion
    }
}
