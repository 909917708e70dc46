/*
 * Represents one row of the INV3 table, labelled "A/R Invoice - Freight" in its Table attribute,
 * as fifteen ValueColumn fields exposed through properties that carry Column attributes. The
 * constructor binds each field to the Column that GetPropertyColumns returns under its INV3 name.
 * After that, UpdateColumnValues fills the fields from a name-keyed dictionary, GetColumnValues
 * reads them back out as column-and-value pairs, and property setters route single changes through
 * UpdateColumn. The row's identity is the pair DocEntry and LineNum, which the three key methods
 * read and write in that order.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Data.SqlTypes;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The class derives from INV3, whose same-named members supply the string keys the constructor
    /// uses to look up each column.
    /// </summary>
    [Table("INV3", "A/R Invoice - Freight", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class INV3Row : INV3
    {
        #region Alias's

        #endregion Alias's

        #region Columns

        /// <summary>
        /// These are the backing fields, one per column. Each getter returns its field as is, while
        /// each setter hands the field by ref to UpdateColumn instead of assigning it, so every
        /// change goes through the base class.
        /// </summary>
        private ValueColumn<string> _comments;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _expnsCode;
        private ValueColumn<decimal> _grsAmount;
        private ValueColumn<int> _lineNum;
        private ValueColumn<decimal> _lineTotal;
        private ValueColumn<decimal> _lineVat;
        private ValueColumn<decimal> _lineVatF;
        private ValueColumn<decimal> _lineVatS;
        private ValueColumn<string> _objType;
        private ValueColumn<string> _taxCode;
        private ValueColumn<decimal> _vatDscntPr;
        private ValueColumn<string> _vatGroup;
        private ValueColumn<decimal> _vatPrcnt;
        private ValueColumn<decimal> _vatSum;

        [Column("Comments", false, true, OdbcType.NVarChar, 100, true, null, "Remarks", null, 8, false)]
        public ValueColumn<string> Comments
        {
            get => _comments;
            set => UpdateColumn(ref _comments, value);
        }

        /// <summary>
        /// DocEntry and LineNum are the only columns here whose first two Column flags are true
        /// then false, the reverse of every other column, and they are the two columns
        /// GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        [Column("ExpnsCode", false, true, OdbcType.Int, 4, true, null, "Freight Code", null, 1, false)]
        public ValueColumn<int> ExpnsCode
        {
            get => _expnsCode;
            set => UpdateColumn(ref _expnsCode, value);
        }

        /// <summary>
        /// Every decimal column in this class (GrsAmount, LineTotal, LineVat, LineVatF, LineVatS,
        /// VatDscntPr, VatPrcnt and VatSum) names OdbcType.Double with size 21 in its attribute
        /// while its field holds decimal.
        /// </summary>
        [Column("GrsAmount", false, true, OdbcType.Double, 21, true, null, "Gross Amount", null, 63, false)]
        public ValueColumn<decimal> GrsAmount
        {
            get => _grsAmount;
            set => UpdateColumn(ref _grsAmount, value);
        }

        [Column("LineNum", true, false, OdbcType.Int, 4, true, "-1", "line num", null, 43, false)]
        public ValueColumn<int> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }

        [Column("LineTotal", false, true, OdbcType.Double, 21, true, null, "Total", null, 2, false)]
        public ValueColumn<decimal> LineTotal
        {
            get => _lineTotal;
            set => UpdateColumn(ref _lineTotal, value);
        }

        [Column("LineVat", false, true, OdbcType.Double, 21, true, null, "Net Tax Amount", null, 32, false)]
        public ValueColumn<decimal> LineVat
        {
            get => _lineVat;
            set => UpdateColumn(ref _lineVat, value);
        }

        [Column("LineVatF", false, true, OdbcType.Double, 21, true, null, "Net Tax Amount (FC)", null, 33, false)]
        public ValueColumn<decimal> LineVatF
        {
            get => _lineVatF;
            set => UpdateColumn(ref _lineVatF, value);
        }

        [Column("LineVatS", false, true, OdbcType.Double, 21, true, null, "Net Tax Amount (SC)", null, 34, false)]
        public ValueColumn<decimal> LineVatS
        {
            get => _lineVatS;
            set => UpdateColumn(ref _lineVatS, value);
        }

        [Column("ObjType", false, true, OdbcType.NVarChar, 20, true, "13", "Object Type", null, 9, false)]
        public ValueColumn<string> ObjType
        {
            get => _objType;
            set => UpdateColumn(ref _objType, value);
        }

        [Column("TaxCode", false, true, OdbcType.NVarChar, 8, true, null, "Tax Code", null, 22, false)]
        public ValueColumn<string> TaxCode
        {
            get => _taxCode;
            set => UpdateColumn(ref _taxCode, value);
        }

        [Column("VatDscntPr", false, true, OdbcType.Double, 21, true, null, "Tax Discount %", null, 51, false)]
        public ValueColumn<decimal> VatDscntPr
        {
            get => _vatDscntPr;
            set => UpdateColumn(ref _vatDscntPr, value);
        }

        [Column("VatGroup", false, true, OdbcType.NVarChar, 8, true, null, "Tax Group", null, 13, false)]
        public ValueColumn<string> VatGroup
        {
            get => _vatGroup;
            set => UpdateColumn(ref _vatGroup, value);
        }

        [Column("VatPrcnt", false, true, OdbcType.Double, 21, true, null, "Row Tax %", null, 14, false)]
        public ValueColumn<decimal> VatPrcnt
        {
            get => _vatPrcnt;
            set => UpdateColumn(ref _vatPrcnt, value);
        }

        [Column("VatSum", false, true, OdbcType.Double, 21, true, null, "Tax Amount", null, 15, false)]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }

        /// <summary>
        /// GetPropertyColumns is read once into cols and every field is bound from it. Each INV3
        /// name must be a key of that dictionary, because the ReadOnlyDictionary indexer throws
        /// KeyNotFoundException for a missing key and the row then cannot be constructed.
        /// </summary>
        public INV3Row()
        {
            // NOTE: This only sets the column to the desired type. The actual column 'value' is never set.
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
            // The names are qualified with INV3 because inside INV3Row a bare Comments, DocEntry
            // and so on resolve to this class's properties, not to the inherited names.
            SetColumn(ref _comments, cols[INV3.Comments]);
            SetColumn(ref _docEntry, cols[INV3.DocEntry]);
            SetColumn(ref _expnsCode, cols[INV3.ExpnsCode]);
            SetColumn(ref _grsAmount, cols[INV3.GrsAmount]);
            SetColumn(ref _lineNum, cols[INV3.LineNum]);
            SetColumn(ref _lineTotal, cols[INV3.LineTotal]);
            SetColumn(ref _lineVat, cols[INV3.LineVat]);
            SetColumn(ref _lineVatF, cols[INV3.LineVatF]);
            SetColumn(ref _lineVatS, cols[INV3.LineVatS]);
            SetColumn(ref _objType, cols[INV3.ObjType]);
            SetColumn(ref _taxCode, cols[INV3.TaxCode]);
            SetColumn(ref _vatDscntPr, cols[INV3.VatDscntPr]);
            SetColumn(ref _vatGroup, cols[INV3.VatGroup]);
            SetColumn(ref _vatPrcnt, cols[INV3.VatPrcnt]);
            SetColumn(ref _vatSum, cols[INV3.VatSum]);

        }

        #endregion Columns

        #region Implementation of abstract methods

        /// <summary>
        /// Runs the same helper on each of the fifteen fields, passing the caller's dictionary and
        /// valuesAreDbValues flag unchanged. The fields go by ref, which lets the helper replace a
        /// field itself and not only its contents.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // NOTE: ordering of this needs to match the order of the fields as defined above
            UpdateColumnFromValues(ref _comments, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _expnsCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _grsAmount, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineVat, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineVatF, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineVatS, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _taxCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatDscntPr, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatGroup, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatPrcnt, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);

        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues = false)
        {
            // A new dictionary is built on every call, so two calls never share one. The local
            // omits the tuple element names column and value, but tuple names are not part of the
            // type's identity, so dict is returned without conversion.
            Dictionary<string, (Column, object)> dict = new();

            // NOTE: ordering of this needs to match the order of the fields as defined above
            AddColumnToDictionary(ref _comments, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _expnsCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _grsAmount, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _lineTotal, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _lineVat, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _lineVatF, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _lineVatS, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _taxCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatDscntPr, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatGroup, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatPrcnt, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, dict, valuesAreDbValues);

            return dict;
        }

        /// <summary>
        /// The new modifier hides the base Clone so callers get an INV3Row without a cast. The copy
        /// comes from the generic Clone&lt;INV3Row&gt; helper, with this row as its source.
        /// </summary>
        public new INV3Row Clone()
        {
            return Clone<INV3Row>(this);
        }

        /// <summary>
        /// GetPrimaryKeys returns values in this same order and SetPrimaryKeys expects them in it,
        /// so index 0 is DocEntry and index 1 is LineNum in all three methods.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                INV3.DocEntry,
                INV3.LineNum,
            };
        }

        /// <summary>
        /// Each int key is turned to text with ToString. For example, DocEntry 512 and LineNum 0
        /// give { "512", "0" }.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _docEntry.Value.ToString(), _lineNum.Value.ToString(), 
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Anything other than exactly two strings fails before either column is touched,
            // including null and a params call with no arguments. For example, SetPrimaryKeys("7")
            // returns the failure result and leaves DocEntry and LineNum as they were.
            if (keys == null || keys.Length != 2)
            {
                return Result.Fail("Invalid set of keys");
            }

            // Keys are passed to UpdateColumn as strings. If the LineNum call is the one that
            // throws, DocEntry has already received its new value when the failure is returned.
            try
            {
                UpdateColumn(ref _docEntry, keys[0]);
                UpdateColumn(ref _lineNum, keys[1]);
            }
            catch (Exception ex)
            {
                // The caught exception is turned into the returned Result by AsResult, so the
                // method reports failure by return value rather than by throwing.
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// This must stay equal to the length of GetPrimaryKeyColumns and to the key count
        /// SetPrimaryKeys checks.
        /// </summary>
        public override int GetPrimaryKeyCount() => 2;

        #endregion Implementation of abstract methods

    }
}
