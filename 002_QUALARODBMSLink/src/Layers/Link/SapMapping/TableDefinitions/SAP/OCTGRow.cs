/*
 * Holds one row of the OCTG table as typed column fields and converts it to and from name-keyed
 * value dictionaries. The constructor binds each field to its column metadata. Property setters
 * and the key methods route every write through UpdateColumn. UpdateColumnValues fills the fields
 * from a dictionary, and GetColumnValues builds one. GroupNum is the single key column, read and
 * written as text by the primary-key methods.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(nameof(OCTG), "Payment Terms", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCTGRow : OCTG
    {
        /// <summary>
        /// Each field backs one public column property, and all five appear again in the
        /// constructor, UpdateColumnValues and GetColumnValues; a field left out of one of those
        /// lists is not bound, updated or exported on that path.
        /// </summary>
        private ValueColumn<string> _discCode;
        private ValueColumn<short> _extraDays;
        private ValueColumn<short> _extraMonth;
        private ValueColumn<short> _groupNum;
        private ValueColumn<string> _pymntGroup;

        [Column(OCTG.DiscCode, false, true, System.Data.Odbc.OdbcType.NVarChar, 20, readOnly: true, defaultValue: null, description: "Discount Code", weight: 17)]
        public ValueColumn<string> DiscCode
        {
            get => _discCode;
            set => UpdateColumn(ref _discCode, value);
        }
        [Column(OCTG.ExtraDays, false, true, System.Data.Odbc.OdbcType.SmallInt, 2, readOnly: true, defaultValue: "0", description: "Number of Additional Days", weight: 4)]
        public ValueColumn<short> ExtraDays
        {
            get => _extraDays;
            set => UpdateColumn(ref _extraDays, value);
        }
        [Column(OCTG.ExtraMonth, false, true, System.Data.Odbc.OdbcType.SmallInt, 2, readOnly: true, defaultValue: "0", description: "Number of Additional Months", weight: 3)]
        public ValueColumn<short> ExtraMonth
        {
            get => _extraMonth;
            set => UpdateColumn(ref _extraMonth, value);
        }
        /// <summary>
        /// GroupNum is the column named by GetPrimaryKeyColumns, and it is the only column here
        /// with weight 0.
        /// </summary>
        [Column(OCTG.GroupNum, true, false, System.Data.Odbc.OdbcType.SmallInt, 2, readOnly: true, defaultValue: null, description: "Group Number", weight: 0)]
        public ValueColumn<short> GroupNum
        {
            get => _groupNum;
            set => UpdateColumn(ref _groupNum, value);
        }
        [Column(OCTG.PymntGroup, false, false, System.Data.Odbc.OdbcType.NVarChar, 100, readOnly: true, defaultValue: null, description: "Payment Terms Group Name", weight: 1, unique: true)]
        public ValueColumn<string> PymntGroup
        {
            get => _pymntGroup;
            set => UpdateColumn(ref _pymntGroup, value);
        }
        public OCTGRow()
            : base()
        {
            // Indexing the read-only dictionary throws KeyNotFoundException when a name is absent,
            // so a mismatch between these constants and the property metadata fails while the row
            // is being constructed.
            ReadOnlyDictionary<string, Column> properties = GetPropertyColumns();

            SetColumn(ref _discCode, properties[OCTG.DiscCode]);
            SetColumn(ref _extraDays, properties[OCTG.ExtraDays]);
            SetColumn(ref _extraMonth, properties[OCTG.ExtraMonth]);
            SetColumn(ref _groupNum, properties[OCTG.GroupNum]);
            SetColumn(ref _pymntGroup, properties[OCTG.PymntGroup]);
        }
        /// <summary>
        /// Passes the same dictionary and flag to each field in turn, forwarding valuesAreDbValues
        /// unchanged to the base helper.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _discCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _extraDays, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _extraMonth, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _groupNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _pymntGroup, values, valuesAreDbValues);

        }
        /// <summary>
        /// A new dictionary is created on each call, so adding or removing entries in a returned
        /// dictionary does not affect later calls.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> values = new Dictionary<string, (Column, object)>();

            AddColumnToDictionary(ref _discCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _extraDays, values, valuesAreDbValues);
            AddColumnToDictionary(ref _extraMonth, values, valuesAreDbValues);
            AddColumnToDictionary(ref _groupNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _pymntGroup, values, valuesAreDbValues);

            return values;
        }
        public OCTGRow Clone()
        {
            return Clone<OCTGRow>(this);
        }
        public override string[] GetPrimaryKeyColumns() => new string[] { OCTG.GroupNum };
        /// <summary>
        /// Formats the current GroupNum with ToString, so 3 becomes "3"; the one-element array
        /// matches GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _groupNum.Value.ToString() };
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted: null, an empty array or two keys such as ("1", "2")
            // fail before any field changes.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // The text key is handed to UpdateColumn for a short column, and any exception thrown
            // while setting it is returned as a failed Result instead of propagating.
            try
            {
                UpdateColumn(ref _groupNum, keys[0]);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
    }
}
