/*
 * Maps one row of the @QUALARO_WEBPERMISSIONS table onto a typed object that holds 22 columns,
 * each in a ValueColumn field described by a ColumnAttribute on its property. The constructor
 * binds every field to its Column metadata from GetPropertyColumns, so that must happen before any
 * property, UpdateColumnValues or GetColumnValues touches the fields. Property reads return the
 * field and writes go through UpdateColumn. The base class moves data in bulk through
 * UpdateColumnValues, which fills fields from a dictionary, and GetColumnValues, which copies
 * fields into a fresh dictionary. The primary key is the single DocEntry column, also reachable as
 * Id, and the key methods at the end turn it into strings and back.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    using QUALARO.Globals.Utility;
    using QUALARO.DBMS.Link;
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using static QUALARO.DBMS.Link.Table;
    
    
    /// <summary>
    /// The attribute names the database table and gives it a second, readable name; its flags and
    /// ModificationPermission value are not read anywhere in this class, only passed to the Table
    /// machinery through the attribute.
    /// </summary>
    [TableAttribute("@QUALARO_WEBPERMISSIONS", "QUALARO.DMS WebPermissions", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class WEBPERMISSIONSRow : WEBPERMISSIONS, IDocument
    {
        
        /// <summary>
        /// Each backing field is passed by ref to SetColumn, UpdateColumn, UpdateColumnFromValues
        /// and AddColumnToDictionary, so those helpers work on the field itself rather than on a
        /// copy of it.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        
        private ValueColumn<System.DateTime> _s_CreateDate;
        
        private ValueColumn<short> _s_CreateTime;
        
        private ValueColumn<string> _s_Creator;
        
        private ValueColumn<string> _s_DataSource;
        
        private ValueColumn<int> _s_DocEntry;
        
        private ValueColumn<int> _s_DocNum;
        
        private ValueColumn<string> _s_Handwrtten;
        
        private ValueColumn<short> _s_Instance;
        
        private ValueColumn<int> _s_LogInst;
        
        private ValueColumn<string> _s_Object;
        
        private ValueColumn<int> _s_Period;
        
        private ValueColumn<string> _s_Remark;
        
        private ValueColumn<string> _s_RequestStatus;
        
        private ValueColumn<int> _s_Series;
        
        private ValueColumn<string> _s_Status;
        
        private ValueColumn<string> _s_Transfered;
        
        /// <summary>
        /// This field and _webUserId back the two U_ columns, whose attributes use different flags
        /// and carry a size string, unlike the S_ columns.
        /// </summary>
        private ValueColumn<string> _permissionHash;
        
        private ValueColumn<int> _webUserId;
        
        private ValueColumn<System.DateTime> _s_UpdateDate;
        
        private ValueColumn<short> _s_UpdateTime;
        
        private ValueColumn<int> _s_UserSign;
        
        /// <summary>
        /// The integer before the last flag is unique per column: across the 22 attributes it runs
        /// from 0 (DocEntry) to 21 (WebUserId) with no repeats.
        /// </summary>
        [ColumnAttribute("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled
        {
            get
            {
                return this._s_Canceled;
            }
            // The setter never assigns the field directly; it hands UpdateColumn the field by ref
            // plus the new value, and every other column setter in this class does the same.
            set
            {
                this.UpdateColumn(ref _s_Canceled, value);
            }
        }
        
        [ColumnAttribute("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<System.DateTime> S_CreateDate
        {
            get
            {
                return this._s_CreateDate;
            }
            set
            {
                this.UpdateColumn(ref _s_CreateDate, value);
            }
        }
        
        [ColumnAttribute("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<short> S_CreateTime
        {
            get
            {
                return this._s_CreateTime;
            }
            set
            {
                this.UpdateColumn(ref _s_CreateTime, value);
            }
        }
        
        [ColumnAttribute("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator
        {
            get
            {
                return this._s_Creator;
            }
            set
            {
                this.UpdateColumn(ref _s_Creator, value);
            }
        }
        
        [ColumnAttribute("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource
        {
            get
            {
                return this._s_DataSource;
            }
            set
            {
                this.UpdateColumn(ref _s_DataSource, value);
            }
        }
        
        /// <summary>
        /// DocEntry is the only attribute whose first flag is true. It is also the one column named
        /// by GetPrimaryKeyColumns, the one Id forwards to and the one SetPrimaryKeys writes.
        /// </summary>
        [ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<int> S_DocEntry
        {
            get
            {
                return this._s_DocEntry;
            }
            set
            {
                this.UpdateColumn(ref _s_DocEntry, value);
            }
        }
        
        [ColumnAttribute("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<int> S_DocNum
        {
            get
            {
                return this._s_DocNum;
            }
            set
            {
                this.UpdateColumn(ref _s_DocNum, value);
            }
        }
        
        [ColumnAttribute("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten
        {
            get
            {
                return this._s_Handwrtten;
            }
            set
            {
                this.UpdateColumn(ref _s_Handwrtten, value);
            }
        }
        
        [ColumnAttribute("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<short> S_Instance
        {
            get
            {
                return this._s_Instance;
            }
            set
            {
                this.UpdateColumn(ref _s_Instance, value);
            }
        }
        
        [ColumnAttribute("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<int> S_LogInst
        {
            get
            {
                return this._s_LogInst;
            }
            set
            {
                this.UpdateColumn(ref _s_LogInst, value);
            }
        }
        
        [ColumnAttribute("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object
        {
            get
            {
                return this._s_Object;
            }
            set
            {
                this.UpdateColumn(ref _s_Object, value);
            }
        }
        
        [ColumnAttribute("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<int> S_Period
        {
            get
            {
                return this._s_Period;
            }
            set
            {
                this.UpdateColumn(ref _s_Period, value);
            }
        }
        
        /// <summary>
        /// Size 1073741823 is 2^30 − 1, the largest NText length, while the other text columns here
        /// are sized 1, 8, 20 or 254.
        /// </summary>
        [ColumnAttribute("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark
        {
            get
            {
                return this._s_Remark;
            }
            set
            {
                this.UpdateColumn(ref _s_Remark, value);
            }
        }
        
        [ColumnAttribute("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus
        {
            get
            {
                return this._s_RequestStatus;
            }
            set
            {
                this.UpdateColumn(ref _s_RequestStatus, value);
            }
        }
        
        [ColumnAttribute("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<int> S_Series
        {
            get
            {
                return this._s_Series;
            }
            set
            {
                this.UpdateColumn(ref _s_Series, value);
            }
        }
        
        [ColumnAttribute("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status
        {
            get
            {
                return this._s_Status;
            }
            set
            {
                this.UpdateColumn(ref _s_Status, value);
            }
        }
        
        [ColumnAttribute("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered
        {
            get
            {
                return this._s_Transfered;
            }
            set
            {
                this.UpdateColumn(ref _s_Transfered, value);
            }
        }
        
        /// <summary>
        /// The property name drops the U_ prefix of the database column U_PermissionHash. The
        /// constructor looks columns up by property name, so its "PermissionHash" key must match
        /// this property, not the column.
        /// </summary>
        [ColumnAttribute("U_PermissionHash", false, false, OdbcType.NVarChar, 254, true, null, "PermissionHash", "0;0;254", 20, false)]
        public ValueColumn<string> PermissionHash
        {
            get
            {
                return this._permissionHash;
            }
            set
            {
                this.UpdateColumn(ref _permissionHash, value);
            }
        }
        
        /// <summary>
        /// Same pattern as PermissionHash: the property WebUserId maps to database column
        /// U_WebUserId, and the constructor key "WebUserId" must stay in step with the property
        /// name.
        /// </summary>
        [ColumnAttribute("U_WebUserId", false, false, OdbcType.Int, 4, true, null, "WebUserId", "2;0;10", 21, false)]
        public ValueColumn<int> WebUserId
        {
            get
            {
                return this._webUserId;
            }
            set
            {
                this.UpdateColumn(ref _webUserId, value);
            }
        }
        
        [ColumnAttribute("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<System.DateTime> S_UpdateDate
        {
            get
            {
                return this._s_UpdateDate;
            }
            set
            {
                this.UpdateColumn(ref _s_UpdateDate, value);
            }
        }
        
        [ColumnAttribute("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<short> S_UpdateTime
        {
            get
            {
                return this._s_UpdateTime;
            }
            set
            {
                this.UpdateColumn(ref _s_UpdateTime, value);
            }
        }
        
        [ColumnAttribute("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<int> S_UserSign
        {
            get
            {
                return this._s_UserSign;
            }
            set
            {
                this.UpdateColumn(ref _s_UserSign, value);
            }
        }
        
        /// <summary>
        /// Id is an alias with no field of its own. OverloadColumn points it at S_DocEntry, and
        /// both accessors go through that property, so writing Id takes the same UpdateColumn path
        /// and changes _s_DocEntry.
        /// </summary>
        [OverloadColumn("S_DocEntry")]
        public ValueColumn<int> Id
        {
            get
            {
                return this.S_DocEntry;
            }
            set
            {
                this.S_DocEntry = value;
            }
        }
        
        /// <summary>
        /// Binds each backing field to its Column metadata. The dictionary is keyed by property
        /// name, so a key such as "S_Canceled" must match a property exactly; a renamed property or
        /// a typo makes the indexer throw KeyNotFoundException and the row cannot be built. Id is
        /// not bound here because it only forwards to S_DocEntry.
        /// </summary>
        public WEBPERMISSIONSRow()
        {
            // Read once and reused for all 22 lookups below rather than fetched per column.
            System.Collections.ObjectModel.ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref this._s_Canceled, columns["S_Canceled"]);
            SetColumn(ref this._s_CreateDate, columns["S_CreateDate"]);
            SetColumn(ref this._s_CreateTime, columns["S_CreateTime"]);
            SetColumn(ref this._s_Creator, columns["S_Creator"]);
            SetColumn(ref this._s_DataSource, columns["S_DataSource"]);
            SetColumn(ref this._s_DocEntry, columns["S_DocEntry"]);
            SetColumn(ref this._s_DocNum, columns["S_DocNum"]);
            SetColumn(ref this._s_Handwrtten, columns["S_Handwrtten"]);
            SetColumn(ref this._s_Instance, columns["S_Instance"]);
            SetColumn(ref this._s_LogInst, columns["S_LogInst"]);
            SetColumn(ref this._s_Object, columns["S_Object"]);
            SetColumn(ref this._s_Period, columns["S_Period"]);
            SetColumn(ref this._s_Remark, columns["S_Remark"]);
            SetColumn(ref this._s_RequestStatus, columns["S_RequestStatus"]);
            SetColumn(ref this._s_Series, columns["S_Series"]);
            SetColumn(ref this._s_Status, columns["S_Status"]);
            SetColumn(ref this._s_Transfered, columns["S_Transfered"]);
            SetColumn(ref this._permissionHash, columns["PermissionHash"]);
            SetColumn(ref this._webUserId, columns["WebUserId"]);
            SetColumn(ref this._s_UpdateDate, columns["S_UpdateDate"]);
            SetColumn(ref this._s_UpdateTime, columns["S_UpdateTime"]);
            SetColumn(ref this._s_UserSign, columns["S_UserSign"]);
        }
        
        /// <summary>
        /// Copies values from the dictionary into all 22 fields, one call per field in the same
        /// order as the constructor. valuesAreDbValues is passed unchanged to every call, so the
        /// whole batch is handled the same way.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._s_Canceled, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_CreateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_CreateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Creator, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_DataSource, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_DocEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_DocNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Handwrtten, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Instance, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_LogInst, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Object, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Period, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Remark, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_RequestStatus, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Series, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Status, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Transfered, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._permissionHash, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._webUserId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_UserSign, values, valuesAreDbValues);
        }
        
        /// <summary>
        /// Builds a new dictionary on every call and adds one entry per field through
        /// AddColumnToDictionary. The local tuple names (Column, Value) differ from the return
        /// type's (column, value) only in case, which C# ignores for tuple type identity, so the
        /// dictionary is returned without conversion.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column Column, object Value)> columnValues = new Dictionary<string, (Column Column, object Value)>();
            // For a new column to take part in every path, it has to be added here, in
            // UpdateColumnValues, in the constructor and as a field, all in the same way.
            AddColumnToDictionary(ref this._s_Canceled, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_CreateDate, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_CreateTime, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Creator, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_DataSource, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_DocEntry, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_DocNum, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Handwrtten, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Instance, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_LogInst, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Object, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Period, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Remark, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_RequestStatus, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Series, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Status, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Transfered, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._permissionHash, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._webUserId, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_UpdateDate, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_UpdateTime, columnValues, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_UserSign, columnValues, valuesAreDbValues);
            return columnValues;
        }
        
        /// <summary>
        /// Delegates to the generic TableDefinitionBase.Clone with this type as the argument, so
        /// callers get a WEBPERMISSIONSRow back without a cast.
        /// </summary>
        public WEBPERMISSIONSRow Clone()
        {
            return TableDefinitionBase.Clone<WEBPERMISSIONSRow>(this);
        }
        
        /// <summary>
        /// Returns the database column name DocEntry, not the property name S_DocEntry. The array
        /// is new on each call, so a caller that changes it affects no other caller.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] {
                    "DocEntry"};
        }
        
        /// <summary>
        /// Formats the DocEntry value with ToString, so a row whose DocEntry is 42 yields ["42"].
        /// The single element matches GetPrimaryKeyCount and the order expected by SetPrimaryKeys.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] {
                    this._s_DocEntry.Value.ToString()};
        }
        
        /// <summary>
        /// Accepts exactly one key. A null array, an empty array or two keys such as ("5", "6")
        /// return a failed Result before anything is written. A single key such as ("5") is passed
        /// as a string to the UpdateColumn overload that takes an extra false flag.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (((keys is null) 
                        || (keys.Length != 1)))
            {
                return Result.Fail("Invalid set of keys");
            }
            // Any exception raised while writing the key is caught and converted by AsResult with
            // the message "Unable to set all keys". This method therefore reports that failure
            // through its return value instead of throwing, and callers must check the Result.
            try
            {
                this.UpdateColumn(ref this._s_DocEntry, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            // Reached only when the key was written without an exception.
            return Result.SuccessResult;
        }
        
        /// <summary>
        /// Fixed at 1, matching the single-element arrays above and the Length check in
        /// SetPrimaryKeys. All four methods must change together if the key ever spans more
        /// columns.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
