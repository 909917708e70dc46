/*
 * Maps a row of the ADCKEYWACC table onto four typed columns: Code, Name, AcctCode and VisOrder.
 * The constructor binds each backing field to its column metadata. Setters, UpdateColumnValues and
 * GetColumnValues then read and write those fields in one fixed order. Code is the single primary
 * key and Name always mirrors it, so only S_Code or SetPrimaryKeys can change Name.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table(TableName, "QUALARO.DMS ADC Keyword GlAccount", true, true, true, true, false, modificationPermission: Table.ModificationPermission.Full)]
    public class ADCKEYWACCRow : ADCKEYWACC, INoObject
    {
        public ADCKEYWACCRow()
        {
            // All four fields must be bound here before any accessor or dictionary method uses
            // them.
            var properties = GetPropertyColumns();
            SetColumn(ref _s_Code, properties[nameof(S_Code)]);
            SetColumn(ref _s_Name, properties[nameof(S_Name)]);
            SetColumn(ref _acctCode, properties[nameof(AcctCode)]);
            SetColumn(ref _visOrder, properties[nameof(VisOrder)]);
        }

        private ValueColumn<string> _s_Code;

        [Column(ADCKEYWACC.S_Code, true, false, OdbcType.NVarChar, size: 50, readOnly: false, description: "Code", unique: false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // The same value goes into Name, keeping Name identical to Code.
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        private ValueColumn<string> _s_Name;

        [Column(ADCKEYWACC.S_Name, false, false, OdbcType.NVarChar, size: 100, readOnly: false, description: "Name", unique: true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Always throws, because Name changes only together with Code.
            set => throw new InvalidOperationException($"Cannot set explicit value for column \"{ADCKEYWACC.S_Name}\", it must be identical to \"{ADCKEYWACC.S_Code}\"");
        }

        private ValueColumn<string> _acctCode;

        [Column(ADCKEYWACC.AcctCode, false, true, OdbcType.NVarChar, size: 15, readOnly: false, description: "AcctCode", b1MetaData: "0;0;15", weight: 2, unique: false)]
        public ValueColumn<string> AcctCode
        {
            get => _acctCode;
            set => UpdateColumn(ref _acctCode, value);
        }

        private ValueColumn<int> _visOrder;

        /// <summary>
        /// Unlike the integer columns of the field map table, this one declares no default value.
        /// </summary>
        [Column(ADCKEYWACC.VisOrder, false, true, OdbcType.Int, size: 4, readOnly: false,
            description: "VisOrder", b1MetaData: "2;0;10", weight: 3, unique: false)]
        public ValueColumn<int> VisOrder
        {
            get => _visOrder;
            set => UpdateColumn(ref _visOrder, value);
        }

        /// <summary>
        /// Loads the four fields in the constructor's order; a new column needs a line here and in
        /// GetColumnValues.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _acctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _visOrder, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)>
            GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on each call and holds one entry per field, each paired
            // with its Column metadata.
            var ret = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Code, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _acctCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _visOrder, ret, valuesAreDbValues);
            return ret;
        }

        public ADCKEYWACCRow Clone()
        {
            // Returns the copy typed as ADCKEYWACCRow through the generic base Clone.
            return Clone<ADCKEYWACCRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { ADCKEYWACC.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            // Code is the only key, matching GetPrimaryKeyCount returning 1.
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is required, and null or any other length fails before either field
            // is changed.
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            try
            {
                // Code and Name receive the same key; an exception from either update comes back
                // as a failed Result instead of being thrown.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);
            }
            catch (Exception e)
            {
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
            // Always true, in line with the copying of Code into Name in S_Code and
            // SetPrimaryKeys.
            return true;
        }
    }
}
