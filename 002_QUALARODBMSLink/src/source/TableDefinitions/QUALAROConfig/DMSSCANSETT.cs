/*
 * Maps one row of the "@QUALARO_DMSSCANSETT" table onto four typed column wrappers: code, name,
 * colour setting and dpi. The constructor binds each backing field to the column that
 * GetPropertyColumns returns for its property name. UpdateColumnValues loads the fields from a
 * dictionary keyed by name, and GetColumnValues reads them back in the same field order. Code is
 * the only primary-key column, and the key methods read and write it.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig {

    #region Row Data Definition

    [TableAttribute("@QUALARO_DMSSCANSETT", "QUALARO.DMS Scanner Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class DMSSCANSETTRow: DMSSCANSETT, INoObject {
        private ValueColumn<string> _s_Code;
        [ColumnAttribute("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code {
            get => _s_Code;
            set => UpdateColumn(ref _s_Code, value);
        }
        private ValueColumn<string> _s_Name;
        [ColumnAttribute("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name {
            get => _s_Name;
            set => UpdateColumn(ref _s_Name, value);
        }
        private ValueColumn<short> _colorToScan;
        [ColumnAttribute("U_ColorToScan", false, true, OdbcType.SmallInt, 2, false, null, "ColorToScan", "2;0;3", 3, false)]
        public ValueColumn<short> ColorToScan {
            get => _colorToScan;
            set => UpdateColumn(ref _colorToScan, value);
        }
        private ValueColumn<short> _dpi;
        [ColumnAttribute("U_Dpi", false, true, OdbcType.SmallInt, 2, false, null, "Dpi", "2;0;4", 2, false)]
        public ValueColumn<short> Dpi {
            get => _dpi;
            set => UpdateColumn(ref _dpi, value);
        }

        /// <summary>
        /// Each lookup uses nameof, so a renamed property still finds its own column. The fields
        /// must be bound here before any accessor or value copy touches them.
        /// </summary>
        public DMSSCANSETTRow() {
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _colorToScan, columns[nameof(ColorToScan)]);
            SetColumn(ref _dpi, columns[nameof(Dpi)]);
        }

        /// <summary>
        /// Every column field must be listed here and in GetColumnValues. A field missing from
        /// either list is never loaded from or written back to the database.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _colorToScan, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dpi, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call, so changes the caller makes to it do not reach
        /// the row.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
            var rtn = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, rtn, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, rtn, valuesAreDbValues);
            AddColumnToDictionary(ref _colorToScan, rtn, valuesAreDbValues);
            AddColumnToDictionary(ref _dpi, rtn, valuesAreDbValues);
            return rtn;
        }
        public DMSSCANSETTRow Clone() => TableDefinitionBase.Clone<DMSSCANSETTRow>(this);

        /// <summary>
        /// Lists the key column names, in the same order GetPrimaryKeys returns their values.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new[] {
            DMSSCANSETT.S_Code
        };
        /// <summary>
        /// Returns the current value of the Code field, which is the only key.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] {
            _s_Code.Value,
        };
        /// <summary>
        /// Needs exactly one key. Null, an empty array or two keys return a failed Result and leave
        /// the row unchanged. An exception thrown while storing the value also comes back as a
        /// failed Result rather than propagating.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys) {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try {
                UpdateColumn(ref _s_Code, (object)keys[0], false);
            } catch (Exception ex) {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
        /// <summary>
        /// Returns false because Name is kept in its own column, separate from the Code key.
        /// </summary>
        public bool UsesCodeAsName() => false;

    }

    #endregion Row Data Definition

}
