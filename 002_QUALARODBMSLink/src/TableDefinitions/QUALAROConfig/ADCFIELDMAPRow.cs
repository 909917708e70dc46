/*
 * Maps one row of the ADC field map table onto typed ValueColumn properties. Each property is
 * backed by a private field and described by a Column attribute that carries its database name,
 * ODBC type, size and default. The constructor binds all fourteen fields to their column metadata.
 * After that, setters route changes through UpdateColumn, UpdateColumnValues loads a dictionary
 * into every field, and GetColumnValues collects the fields back out in the same fixed order. Code
 * doubles as Name: writing the code or the primary key writes both, and Name cannot be set on its
 * own.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table(TableName, "qualaro ADC Field Map", true, true, true, true, true, modificationPermission: Table.ModificationPermission.Full)]
    public class ADCFIELDMAPRow : ADCFIELDMAP, INoObject
    {
        public ADCFIELDMAPRow()
        {
            // Every backing field must be bound here before any getter, setter or the dictionary
            // methods below touch it, so a new column needs its own SetColumn line.
            var properties = GetPropertyColumns();
            // nameof yields the identifier "S_Code", not the constant's value "Code", so the
            // lookup key is the property name rather than the database column name.
            SetColumn(ref _s_Code, properties[nameof(S_Code)]);
            SetColumn(ref _s_Name, properties[nameof(S_Name)]);
            SetColumn(ref _adcCsv, properties[nameof(AdcCsv)]);
            SetColumn(ref _adcField, properties[nameof(AdcField)]);
            SetColumn(ref _direction, properties[nameof(Direction)]);
            SetColumn(ref _isHeadUdf, properties[nameof(IsHeadUdf)]);
            SetColumn(ref _isRowUdf, properties[nameof(IsRowUdf)]);
            SetColumn(ref _packageCode, properties[nameof(PackageCode)]);
            SetColumn(ref _profileCode, properties[nameof(ProfileCode)]);
            SetColumn(ref _query, properties[nameof(Query)]);
            SetColumn(ref _remark, properties[nameof(Remark)]);
            SetColumn(ref _sapField, properties[nameof(SapField)]);
            SetColumn(ref _sortOrder, properties[nameof(SortOrder)]);
            SetColumn(ref _trainArea, properties[nameof(TrainArea)]);
        }

        private ValueColumn<string> _s_Code;

        /* length : 50 */
        [Column(ADCFIELDMAP.S_Code, true, false, OdbcType.NVarChar, size: 50, readOnly: false, description: "Code", unique: false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Writing the code also writes the same value into Name, which keeps Name equal to
                // Code; setting S_Code to "A1" leaves both columns at "A1".
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        private ValueColumn<string> _s_Name;

        [Column(ADCFIELDMAP.S_Name, false, false, OdbcType.NVarChar, size: 100, readOnly: false, description: "Name", weight: 1, unique: true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Name changes only through S_Code or SetPrimaryKeys, which write the backing field
            // directly, so assigning this property always throws.
            set => throw new InvalidOperationException($"Cannot set explicit value for column \"{ADCFIELDMAP.S_Name}\", it must be identical to \"{ADCFIELDMAP.S_Code}\"");
        }

        private ValueColumn<string> _adcCsv;

        [Column(ADCFIELDMAP.AdcCsv, false, true, OdbcType.NVarChar, size: 100, readOnly: false, description: "ADC Csv Name", b1MetaData: "0;0;100", weight: 6, unique: false)]
        public ValueColumn<string> AdcCsv
        {
            get => _adcCsv;
            set => UpdateColumn(ref _adcCsv, value);
        }

        private ValueColumn<string> _adcField;

        [Column(ADCFIELDMAP.AdcField, false, true, OdbcType.NVarChar, size: 100, readOnly: false, description: "ADC Field Name", b1MetaData: "0;0;100", weight: 5, unique: false)]
        public ValueColumn<string> AdcField
        {
            get => _adcField;
            set => UpdateColumn(ref _adcField, value);
        }

        private ValueColumn<string> _direction;

        /* length : 1, dfltValue : I, name : Direction, valuesValid : 0;0;1,  */
        [Column(ADCFIELDMAP.Direction, false, false, OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: @"I", description: "Direction", b1MetaData: "0;0;1", weight: 4, unique: false)]
        public ValueColumn<string> Direction
        {
            get => _direction;
            set => UpdateColumn(ref _direction, value);
        }

        private ValueColumn<bool> _isHeadUdf;

        /* length : 1, dfltValue : N, name : Is Head UDF, valuesValid : 0;0;1,  */
        [Column(ADCFIELDMAP.IsHeadUdf, false, false, OdbcType.NVarChar, size: 1,
            readOnly: false, description: "Is Head UDF", defaultValue: "N", b1MetaData: "0;0;1", weight: 11, unique: false)]
        [YesNo]
        public ValueColumn<bool> IsHeadUdf
        {
            get => _isHeadUdf;
            set => UpdateColumn(ref _isHeadUdf, value);
        }

        private ValueColumn<bool> _isRowUdf;

        /* length : 1, dfltValue : N, name : Is Row UDF, valuesValid : 0;0;1,  */
        [Column(ADCFIELDMAP.IsRowUdf, false, false, OdbcType.NVarChar, size: 1, readOnly: false, description: "Is Row UDF", defaultValue: "N", b1MetaData: "0;0;1", weight: 12, unique: false)]
        [YesNo]
        public ValueColumn<bool> IsRowUdf
        {
            get => _isRowUdf;
            set => UpdateColumn(ref _isRowUdf, value);
        }

        private ValueColumn<string> _packageCode;

        /* length : 50, name : PackageCode, valuesValid : 0;0;50,  */
        [Column(ADCFIELDMAP.PackageCode, false, false, OdbcType.NVarChar, size: 50, readOnly: false, description: "PackageCode", b1MetaData: "0;0;50", weight: 2, unique: false)]
        public ValueColumn<string> PackageCode
        {
            get => _packageCode;
            set => UpdateColumn(ref _packageCode, value);
        }

        private ValueColumn<string> _profileCode;

        /* length : 50, dfltValue : -1, name : ProfileCode, valuesValid : 0;0;50,  */
        [Column(ADCFIELDMAP.ProfileCode, false, false, OdbcType.NVarChar, size: 50, readOnly: false, defaultValue: @"-1", description: "ProfileCode", b1MetaData: "0;0;50", weight: 3, unique: false)]
        public ValueColumn<string> ProfileCode
        {
            get => _profileCode;
            set => UpdateColumn(ref _profileCode, value);
        }

        private ValueColumn<string> _query;

        /// <summary>
        /// Declared as NText with size 1073741823 (2^30 - 1), the NText maximum, so unlike the
        /// other text columns it carries no short length limit.
        /// </summary>
        [Column(ADCFIELDMAP.Query, false, true, OdbcType.NText, size: 1073741823, readOnly: false, description: "Query string", b1MetaData: "1;0;0", weight: 8, unique: false)]
        public ValueColumn<string> Query
        {
            get => _query;
            set => UpdateColumn(ref _query, value);
        }

        private ValueColumn<string> _remark;

        [Column(ADCFIELDMAP.Remark, false, true, OdbcType.NVarChar, size: 254, readOnly: false, description: "Remark", b1MetaData: "0;0;254", weight: 13, unique: false)]
        public ValueColumn<string> Remark
        {
            get => _remark;
            set => UpdateColumn(ref _remark, value);
        }

        private ValueColumn<string> _sapField;

        [Column(ADCFIELDMAP.SapField, false, true, OdbcType.NVarChar, size: 100, readOnly: false, description: "SAP Field Name", b1MetaData: "0;0;100", weight: 7, unique: false)]
        public ValueColumn<string> SapField
        {
            get => _sapField;
            set => UpdateColumn(ref _sapField, value);
        }

        private ValueColumn<int> _sortOrder;

        /* length : 4, dfltValue : 0, name : Sort Order, valuesValid : 2;0;10,  */
        [Column(ADCFIELDMAP.SortOrder, false, false, OdbcType.Int, size: 4, readOnly: false,
                                                     defaultValue: "0", description: "Sort Order", b1MetaData: "2;0;10",
                                                     weight: 9, unique: false)]
        public ValueColumn<int> SortOrder
        {
            get => _sortOrder;
            set => UpdateColumn(ref _sortOrder, value);
        }

        private ValueColumn<int> _trainArea;

        /* length : 4, dfltValue : 0, name : Train Area, valuesValid : 2;0;10,  */
        [Column(ADCFIELDMAP.TrainArea, false, false, OdbcType.Int, size: 4, readOnly: false, defaultValue: "0", description: "Train Area", b1MetaData: "2;0;10", weight: 10, unique: false)]
        public ValueColumn<int> TrainArea
        {
            get => _trainArea;
            set => UpdateColumn(ref _trainArea, value);
        }

        /// <summary>
        /// Loads every column from the dictionary in a single pass, in the same order as the
        /// constructor, and passes valuesAreDbValues through unchanged. A column added to the class
        /// must also be added here, or it will never be loaded.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _adcCsv, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _adcField, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _direction, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isHeadUdf, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isRowUdf, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _packageCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _profileCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _query, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _remark, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapField, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sortOrder, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _trainArea, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, with one AddColumnToDictionary call per field in
        /// the same order as UpdateColumnValues. Each entry pairs the value with its Column
        /// metadata.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)>
            GetColumnValues(bool valuesAreDbValues)
        {
            var ret = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Code, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _adcCsv, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _adcField, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _direction, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _isHeadUdf, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _isRowUdf, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _packageCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _profileCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _query, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _remark, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _sapField, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _sortOrder, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _trainArea, ret, valuesAreDbValues);
            return ret;
        }

        public ADCFIELDMAPRow Clone()
        {
            // Delegates to the generic base Clone with this type, so callers get an ADCFIELDMAPRow
            // back without a cast.
            return Clone<ADCFIELDMAPRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            // The key is the single Code column, which agrees with GetPrimaryKeyCount and with the
            // one-element arrays used by GetPrimaryKeys and SetPrimaryKeys.
            return new[] { ADCFIELDMAP.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            // Returns the code field's current value as the only key, so the result reflects the
            // latest write through S_Code or SetPrimaryKeys.
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Anything other than exactly one key, including null or an empty array, fails before
            // any field is touched; for example, SetPrimaryKeys("A", "B") returns a failed Result.
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            try
            {
                // Code and Name receive the same key, which keeps Name equal to Code without going
                // through the throwing S_Name setter.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);
            }
            catch (Exception e)
            {
                // An exception from either update is returned as a failed Result instead of being
                // thrown. If the Name update is the one that fails, the Code update made just
                // before it stays in place.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        public bool UsesCodeAsName()
        {
            // Always true for this table, in line with the S_Code setter and SetPrimaryKeys, which
            // both copy Code into Name.
            return true;
        }
    }
}
