/*
 * Represents one row of the ADC functions table. Each column lives in a ValueColumn<T> field and
 * is exposed through a property whose setter goes through UpdateColumn. A Column attribute on each
 * property gives the column's ODBC type, size and flags. The constructor attaches each field to
 * the column metadata from GetPropertyColumns. UpdateColumnValues fills the fields from a
 * name/value dictionary, and GetColumnValues builds one back from them. A new column therefore
 * needs a field, a property, a constructor line and a line in both of those methods.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// Binds the row type to the table through the inherited TableName constant, with full
    /// modification permission.
    /// </summary>
    [Table(TableName, "qualaro.ADC Functions", true, true, true, true, true, modificationPermission: Table.ModificationPermission.Full)]
    public class ADCFUNCTIONSRow : ADCFUNCTIONS, IMasterData
    {
        /// <summary>
        /// Each SetColumn call hands the matching field its metadata by ref. The metadata is looked
        /// up by the property's name, e.g. "S_Canceled" and not the column name "Canceled".
        /// Renaming a property therefore changes the key used here.
        /// </summary>
        public ADCFUNCTIONSRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _s_Canceled, properties[nameof(S_Canceled)]);
            SetColumn(ref _s_Code, properties[nameof(S_Code)]);
            SetColumn(ref _s_CreateDate, properties[nameof(S_CreateDate)]);
            SetColumn(ref _s_CreateTime, properties[nameof(S_CreateTime)]);
            SetColumn(ref _s_DataSource, properties[nameof(S_DataSource)]);
            SetColumn(ref _s_DocEntry, properties[nameof(S_DocEntry)]);
            SetColumn(ref _s_LogInst, properties[nameof(S_LogInst)]);
            SetColumn(ref _s_Name, properties[nameof(S_Name)]);
            SetColumn(ref _s_Object, properties[nameof(S_Object)]);
            SetColumn(ref _s_Transfered, properties[nameof(S_Transfered)]);
            SetColumn(ref _canDo, properties[nameof(CanDo)]);
            SetColumn(ref _funcId, properties[nameof(FuncId)]);
            SetColumn(ref _packageCode, properties[nameof(PackageCode)]);
            SetColumn(ref _profileCode, properties[nameof(ProfileCode)]);
            SetColumn(ref _s_UpdateDate, properties[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime, properties[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign, properties[nameof(S_UserSign)]);
        }

        private ValueColumn<string> _s_Canceled;

        /// <summary>
        /// The constant is qualified with ADCFUNCTIONS. because inside this class the bare name
        /// S_Canceled means the property, which hides the inherited constant, and an attribute
        /// argument must be a constant.
        /// </summary>
        [Column(ADCFUNCTIONS.S_Canceled, false, true, OdbcType.NVarChar, size: 1, readOnly: false, description: "Canceled", weight: 3, unique: false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            set => UpdateColumn(ref _s_Canceled, value);
        }

        private ValueColumn<string> _s_Code;

        /// <summary>
        /// Code is the only column whose second attribute argument is true, and it is the single
        /// column returned by GetPrimaryKeyColumns.
        /// </summary>
        [Column(ADCFUNCTIONS.S_Code, true, false, OdbcType.NVarChar, size: 50,
            readOnly: false, description: "Code", weight: 0,
            unique: false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set => UpdateColumn(ref _s_Code, value);
        }

        private ValueColumn<DateTime> _s_CreateDate;

        [Column(ADCFUNCTIONS.S_CreateDate, false, true, OdbcType.DateTime, size: 16, readOnly: false, description: "CreateDate", weight: 8, unique: false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }

        private ValueColumn<short> _s_CreateTime;

        [Column(ADCFUNCTIONS.S_CreateTime, false, true, OdbcType.SmallInt, size: 2,
            readOnly: false, description: "CreateTime", weight: 9, unique: false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }

        private ValueColumn<string> _s_DataSource;

        [Column(ADCFUNCTIONS.S_DataSource, false, true, OdbcType.NVarChar, size: 1, readOnly: false, description: "DataSource", weight: 12, unique: false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }

        private ValueColumn<int> _s_DocEntry;

        /// <summary>
        /// DocEntry is the only column declared with unique: true.
        /// </summary>
        [Column(ADCFUNCTIONS.S_DocEntry, false, false, OdbcType.Int, size: 4, readOnly: false, description: "DocEntry", weight: 2, unique: true)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }

        private ValueColumn<int> _s_LogInst;

        [Column(ADCFUNCTIONS.S_LogInst, false, true, OdbcType.Int, size: 4, readOnly: false, description: "LogInst", weight: 5, unique: false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        private ValueColumn<string> _s_Name;

        [Column(ADCFUNCTIONS.S_Name, false, true, OdbcType.NVarChar, size: 100, readOnly: false, description: "Name", weight: 1, unique: false)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set => UpdateColumn(ref _s_Name, value);
        }

        private ValueColumn<string> _s_Object;

        [Column(ADCFUNCTIONS.S_Object, false, true, OdbcType.NVarChar, size: 20,
            readOnly: false, description: "Object", weight: 4,
            unique: false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }

        private ValueColumn<string> _s_Transfered;

        [Column(ADCFUNCTIONS.S_Transfered, false, true, OdbcType.NVarChar, size: 1, readOnly: false, description: "Transfered", weight: 7, unique: false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }

        private ValueColumn<bool> _canDo;

        /// <summary>
        /// This is a bool property over a one-character Char column, and it carries the YesNo
        /// attribute. As with FuncId, PackageCode and ProfileCode, the last field of b1MetaData
        /// equals the size (1 here).
        /// </summary>
        [Column(ADCFUNCTIONS.CanDo, false, true, OdbcType.Char, size: 1,
            readOnly: false, description: "Can Do", b1MetaData: "0;0;1", weight: 15, unique: false)]
        [YesNo]
        public ValueColumn<bool> CanDo
        {
            get => _canDo;
            set => UpdateColumn(ref _canDo, value);
        }

        private ValueColumn<int> _funcId;

        /// <summary>
        /// Size is 10 here while the other Int columns use 4; 10 matches the last field of
        /// b1MetaData "2;0;10". The attribute declares unique: false whatever the description says.
        /// </summary>
        [Column(ADCFUNCTIONS.FuncId, false, true, OdbcType.Int, size: 10, readOnly: false, description: "Unique Function Id", b1MetaData: "2;0;10", weight: 16, unique: false)]
        public ValueColumn<int> FuncId
        {
            get => _funcId;
            set => UpdateColumn(ref _funcId, value);
        }

        private ValueColumn<string> _packageCode;

        /* length : 50, name : PackageCode, valuesValid : 0;0;50,  */
        [Column(ADCFUNCTIONS.PackageCode, false, false, OdbcType.NVarChar, size: 50, readOnly: false, description: "PackageCode", b1MetaData: "0;0;50", weight: 13, unique: false)]
        public ValueColumn<string> PackageCode
        {
            get => _packageCode;
            set => UpdateColumn(ref _packageCode, value);
        }

        private ValueColumn<string> _profileCode;

        /* length : 50, dfltValue : -1, name : ProfileCode, valuesValid : 0;0;50,  */
        [Column(ADCFUNCTIONS.ProfileCode, false, false, OdbcType.NVarChar, size: 50, readOnly: false, defaultValue: @"-1", description: "ProfileCode", b1MetaData: "0;0;50", weight: 14, unique: false)]
        public ValueColumn<string> ProfileCode
        {
            get => _profileCode;
            set => UpdateColumn(ref _profileCode, value);
        }

        private ValueColumn<DateTime> _s_UpdateDate;

        [Column(ADCFUNCTIONS.S_UpdateDate, false, true, OdbcType.DateTime, size: 16, readOnly: false,
            description: "UpdateDate", weight: 10, unique: false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }

        private ValueColumn<short> _s_UpdateTime;

        [Column(ADCFUNCTIONS.S_UpdateTime, false, true, OdbcType.SmallInt, size: 2,
            readOnly: false, description: "UpdateTime", weight: 11, unique: false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }

        private ValueColumn<int> _s_UserSign;

        [Column(ADCFUNCTIONS.S_UserSign, false, true, OdbcType.Int, size: 4, readOnly: false, description: "UserSign", weight: 6, unique: false)]
        public ValueColumn<int> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }

        /// <summary>
        /// Calls the helper for all 17 fields with the same dictionary and flag, forwarded
        /// unchanged. How values are converted, and what happens when a name is absent from the
        /// dictionary, is decided inside UpdateColumnFromValues.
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
            UpdateColumnFromValues(ref _canDo, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _funcId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _packageCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _profileCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, one entry per field added in the same order as
        /// UpdateColumnValues reads them. Each entry pairs a column's metadata with its value, in
        /// database form when valuesAreDbValues is true.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)>
            GetColumnValues(bool valuesAreDbValues)
        {
            var ret = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Canceled, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Code, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _canDo, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _funcId, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _packageCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _profileCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, ret, valuesAreDbValues);
            return ret;
        }

        public ADCFUNCTIONSRow Clone()
        {
            // Uses the generic base helper so the caller gets an ADCFUNCTIONSRow without a cast.
            return Clone<ADCFUNCTIONSRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            // This array has one element, and GetPrimaryKeys, SetPrimaryKeys and
            // GetPrimaryKeyCount all rely on that count.
            return new[] { ADCFUNCTIONS.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            // Returns the current Code value at the same position as its name in
            // GetPrimaryKeyColumns.
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. SetPrimaryKeys() arrives as an empty array and
            // SetPrimaryKeys("A", "B") has length 2, so both fail here without touching the row.
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            try
            {
                // The key is written through the same UpdateColumn path as the property setter,
                // with an extra false argument that the property setter does not pass.
                UpdateColumn(ref _s_Code, keys[0], false);
            }
            catch (Exception e)
            {
                // Any exception raised while setting the key is returned as a failed Result and
                // does not propagate to the caller.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // This must stay equal to the length of GetPrimaryKeyColumns and to the length check
            // in SetPrimaryKeys.
            return 1;
        }

        /// <summary>
        /// Returns a fixed true for this type and does not look at the row's values.
        /// </summary>
        public bool UsesDocEntryAsCode()
        {
            return true;
        }
    }
}
