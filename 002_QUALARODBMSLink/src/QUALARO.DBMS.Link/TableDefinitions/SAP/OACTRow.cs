
/*
 * Represents one row of OACT, labelled "G/L Accounts", with two string columns bound, filled and
 * read like the other row classes. AcctCode is both the only key column and text, so
 * GetPrimaryKeys returns its value without ToString and SetPrimaryKeys passes the key string
 * straight on.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    using System;
    using System.Collections.Generic;
    using QUALARO.Globals.Utility;
    using static QUALARO.DBMS.Link.Table;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;

    [Table("OACT", "G/L Accounts", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OACTRow : OACT
    {
        #region Alias's

        #endregion Alias's

        #region Columns

        private ValueColumn<string> _acctCode;
        private ValueColumn<string> _acctName;

        /// <summary>
        /// AcctCode is the column whose first two Column flags are true then false, matching the
        /// single key name GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("AcctCode", true, false, OdbcType.NVarChar, 15, true, null, "Account Code", null, 0, false)]
        public ValueColumn<string> AcctCode
        {
            get => _acctCode;
            set => UpdateColumn(ref _acctCode, value);
        }

        [Column("AcctName", false, true, OdbcType.NVarChar, 100, true, null, "Account Name", null, 1, false)]
        public ValueColumn<string> AcctName
        {
            get => _acctName;
            set => UpdateColumn(ref _acctName, value);
        }

        /// <summary>
        /// Binds both fields from one GetPropertyColumns call. A name missing there makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public OACTRow()
        {
            // NOTE: This only sets the column to the desired type. The actual column 'value' is never set.
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
            SetColumn(ref _acctCode, cols[OACT.AcctCode]);
            SetColumn(ref _acctName, cols[OACT.AcctName]);

        }

        #endregion Columns

        #region Implementation of abstract methods

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // NOTE: ordering of this needs to match the order of the fields as defined above
            UpdateColumnFromValues(ref _acctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _acctName, values, valuesAreDbValues);

        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues = false)
        {
            Dictionary<string, (Column, object)> dict = new();

            // NOTE: ordering of this needs to match the order of the fields as defined above
            AddColumnToDictionary(ref _acctCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _acctName, dict, valuesAreDbValues);

            return dict;
        }

        public new OACTRow Clone()
        {
            return Clone<OACTRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                OACT.AcctCode,
            };
        }

        /// <summary>
        /// The string value goes into the array as is, so whatever AcctCode holds, including null,
        /// becomes the single element.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _acctCode.Value, 
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Accepts exactly one key. Anything else returns a failure without touching AcctCode.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try
            {
                UpdateColumn(ref _acctCode, keys[0]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// This must match the one name in GetPrimaryKeyColumns and the length SetPrimaryKeys
        /// checks.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        #endregion Implementation of abstract methods

    }
}
