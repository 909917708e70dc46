/*
 * Maps the DocEntry and LineNum key of the WTR1 table, which its Table attribute names inventory
 * transfer rows. It adds three U_QUALARO_ columns: a base price, a base quantity and a
 * has-base-price flag. The column name constants come from the WTR1 base class. The constructor
 * uses two of those constants as lookup keys where the other rows use literal property names. As
 * in the other rows, the constructor binds the wrappers, UpdateColumnValues loads them and
 * GetColumnValues reads them out.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Data;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("WTR1", "Inventory Transfer - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class WTR1Row : WTR1
    {
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _lineNum;
        private ValueColumn<decimal> _qualaRo_BasePrice;
        private ValueColumn<decimal> _qualaRo_BaseQuantity;
        /// <summary>
        /// A bool over a one-character NVarChar column whose default is "N". It is the only
        /// property here marked [YesNo].
        /// </summary>
        private ValueColumn<bool> _qualaRo_HasBasePrice;

        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        [Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1)]
        public ValueColumn<int> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }

        [Column("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get => _qualaRo_BasePrice;
            set => UpdateColumn(ref _qualaRo_BasePrice, value);
        }

        [Column("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get => _qualaRo_BaseQuantity;
            set => UpdateColumn(ref _qualaRo_BaseQuantity, value);
        }

        [Column("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get => _qualaRo_HasBasePrice;
            set => UpdateColumn(ref _qualaRo_HasBasePrice, value);
        }

        public WTR1Row()
        {
            var _columns = GetPropertyColumns();
            // These lookups use WTR1 constants as keys, where the other lookups use property
            // names. The constants therefore have to equal the property names DocEntry and LineNum
            // for these lookups to find their columns.
            SetColumn(ref _docEntry, _columns[WTR1.DocEntry]);
            SetColumn(ref _lineNum, _columns[WTR1.LineNum]);
            SetColumn(ref _qualaRo_BasePrice, _columns["QUALARO_BasePrice"]);
            SetColumn(ref _qualaRo_BaseQuantity, _columns["QUALARO_BaseQuantity"]);
            SetColumn(ref _qualaRo_HasBasePrice, _columns["QUALARO_HasBasePrice"]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _docEntry, result, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, result, valuesAreDbValues);
            return result;
        }

        public new WTR1Row Clone() => Clone<WTR1Row>(this);

        public override string[] GetPrimaryKeyColumns()
        {
            // The same two constants also name the key columns. They can fill both roles because
            // the Column attributes give the same strings, "DocEntry" and "LineNum", as the
            // property names.
            return new[] { WTR1.DocEntry, WTR1.LineNum };
        }
        
        public override string[] GetPrimaryKeys()
        {
            // Both keys are ints turned into text. For example, DocEntry 120 and LineNum 0 give
            // {"120", "0"}.
            return new[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Null, or any count other than two, fails before either column is changed.
            if (keys is null || keys.Length != 2) return Result.Fail($"Invalid set of keys");
            try
            {
                // Both texts are passed as object, and their conversion to int is left to
                // UpdateColumn. A failure there is returned as a failed Result rather than thrown.
                UpdateColumn(ref _docEntry, (object)keys[0], false);
                UpdateColumn(ref _lineNum, (object)keys[1], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;

        }

        /// <summary>
        /// Matches the two entries returned by GetPrimaryKeyColumns and GetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 2;
    }
}
