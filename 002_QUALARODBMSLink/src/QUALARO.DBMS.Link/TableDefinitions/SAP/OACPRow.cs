
/*
 * Represents one row of OACP, labelled "Periods Category", as three ValueColumn fields that are
 * bound in the constructor and then filled, read and keyed by the same members as the other row
 * classes. It has a single key column, AbsEntry, so every key method works with arrays of length
 * one.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    using System;
    using System.Collections.Generic;
    using QUALARO.Globals.Utility;
    using static QUALARO.DBMS.Link.Table;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;

    [Table("OACP", "Periods Category", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OACPRow : OACP
    {
        #region Alias's

        #endregion Alias's

        #region Columns

        private ValueColumn<int> _absEntry;
        private ValueColumn<string> _periodName;
        private ValueColumn<short> _year;

        /// <summary>
        /// AbsEntry is the only column here whose first two Column flags are true then false, and
        /// it is the sole name GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("AbsEntry", true, false, OdbcType.Int, 4, true, "0", "Internal Number", null, 0, false)]
        public ValueColumn<int> AbsEntry
        {
            get => _absEntry;
            set => UpdateColumn(ref _absEntry, value);
        }

        [Column("PeriodName", false, true, OdbcType.NVarChar, 20, true, null, "Period Name", null, 4, false)]
        public ValueColumn<string> PeriodName
        {
            get => _periodName;
            set => UpdateColumn(ref _periodName, value);
        }

        [Column("Year", false, true, OdbcType.SmallInt, 2, true, null, "Financial Year", null, 3, false)]
        public ValueColumn<short> Year
        {
            get => _year;
            set => UpdateColumn(ref _year, value);
        }

        /// <summary>
        /// One GetPropertyColumns call feeds all three bindings. OACP.AbsEntry and the others are
        /// qualified because the bare names resolve to this class's properties.
        /// </summary>
        public OACPRow()
        {
            // NOTE: This only sets the column to the desired type. The actual column 'value' is never set.
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
            SetColumn(ref _absEntry, cols[OACP.AbsEntry]);
            SetColumn(ref _periodName, cols[OACP.PeriodName]);
            SetColumn(ref _year, cols[OACP.Year]);

        }

        #endregion Columns

        #region Implementation of abstract methods

        /// <summary>
        /// Hands the caller's dictionary and flag to the helper for each of the three fields in
        /// turn, each by ref.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // NOTE: ordering of this needs to match the order of the fields as defined above
            UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _periodName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _year, values, valuesAreDbValues);

        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues = false)
        {
            // A new dictionary is built on every call from the three fields, and returned without
            // conversion despite the unnamed tuple elements.
            Dictionary<string, (Column, object)> dict = new();

            // NOTE: ordering of this needs to match the order of the fields as defined above
            AddColumnToDictionary(ref _absEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _periodName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _year, dict, valuesAreDbValues);

            return dict;
        }

        public new OACPRow Clone()
        {
            return Clone<OACPRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                OACP.AbsEntry,
            };
        }

        /// <summary>
        /// For example, AbsEntry 4 gives { "4" }.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _absEntry.Value.ToString(), 
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. Null, an empty call or two keys return a failure with
            // AbsEntry unchanged.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            // Any exception from UpdateColumn is caught below and returned as a failed Result
            // rather than thrown.
            try
            {
                UpdateColumn(ref _absEntry, keys[0]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// This must match the single name in GetPrimaryKeyColumns and the one key SetPrimaryKeys
        /// accepts.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        #endregion Implementation of abstract methods

    }
}
