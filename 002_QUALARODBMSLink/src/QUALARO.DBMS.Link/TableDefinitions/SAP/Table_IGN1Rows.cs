/*
 * Maps one row of the IGN1 table, keyed by DocEntry and LineNum, onto five typed ValueColumn
 * fields. The constructor binds each backing field to the entry GetPropertyColumns returns for its
 * property. UpdateColumnValues then fills the fields from a name/value dictionary, and
 * GetColumnValues reads them back into a new one; both walk the same five fields in the same
 * order. The key methods read and write DocEntry and LineNum as strings in that fixed order, and
 * Clone copies the row through the base class.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("IGN1", "Goods Receipt - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class IGN1Row : IGN1
    {
        private ValueColumn<Int32> _docEntry;
        private ValueColumn<Int32> _lineNum;
        private ValueColumn<Decimal> _qualaRo_BasePrice;
        private ValueColumn<Decimal> _qualaRo_BaseQuantity;
        private ValueColumn<Boolean> _qualaRo_HasBasePrice;

        /// <summary>
        /// DocEntry and LineNum are the only columns here whose first flag is true, and they are
        /// the two columns GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("DocEntry", true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<Int32> DocEntry
        {
            get { return _docEntry; }
            set { UpdateColumn(ref _docEntry, value); }
        }

        [Column("LineNum", true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<Int32> LineNum
        {
            get { return _lineNum; }
            set { UpdateColumn(ref _lineNum, value); }
        }

        [Column("U_QUALARO_BasePrice", false, true, System.Data.Odbc.OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<Decimal> QUALARO_BasePrice
        {
            get { return _qualaRo_BasePrice; }
            set { UpdateColumn(ref _qualaRo_BasePrice, value); }
        }

        [Column("U_QUALARO_BaseQuantity", false, true, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<Decimal> QUALARO_BaseQuantity
        {
            get { return _qualaRo_BaseQuantity; }
            set { UpdateColumn(ref _qualaRo_BaseQuantity, value); }
        }

        /// <summary>
        /// Stored as a one-character NVarChar with default "N" but exposed as a Boolean; the
        /// [YesNo] attribute marks that pairing.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<Boolean> QUALARO_HasBasePrice
        {
            get { return _qualaRo_HasBasePrice; }
            set { UpdateColumn(ref _qualaRo_HasBasePrice, value); }
        }
        /// <summary>
        /// The three QUALARO columns are looked up by literal property names, because their
        /// database column names carry a U_ prefix that the property names drop.
        /// </summary>
        public IGN1Row()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _docEntry, columns[IGN1.DocEntry]);
            SetColumn(ref _lineNum, columns[IGN1.LineNum]);
            SetColumn(ref _qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
            SetColumn(ref _qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
            SetColumn(ref _qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
        }

        /// <summary>
        /// Hands the same dictionary and one valuesAreDbValues flag to each field in turn. A column
        /// added to this class needs a line here, in the constructor and in GetColumnValues.
        /// </summary>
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
            var values = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            return values;
        }

        public IGN1Row Clone()
        {
            return Clone(this);
        }

        /// <summary>
        /// GetPrimaryKeys and SetPrimaryKeys rely on this same DocEntry-then-LineNum order.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { IGN1.DocEntry, IGN1.LineNum };
        }

        /// <summary>
        /// Example: DocEntry 15 and LineNum 2 give {"15", "2"}.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
        }

        /// <summary>
        /// Expects exactly two strings, DocEntry first, and reports failure through the Result
        /// instead of throwing.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null or wrong-length array fails before either column is touched.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // If the LineNum update throws, the DocEntry update before it has already been
                // applied; the caught exception becomes the failed Result.
                UpdateColumn(ref _docEntry, keys[0], false);
                UpdateColumn(ref _lineNum, keys[1], false);
            }
            catch(Exception ex)
            {
                return ResultExtensions.AsResult(ex, "Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override Int32 GetPrimaryKeyCount()
        {
            return 2;
        }
    }
}
