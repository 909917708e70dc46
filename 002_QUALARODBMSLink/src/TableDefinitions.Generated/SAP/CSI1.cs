/*
 * Maps one row of the CSI1 A/R correction invoice line table, keyed by DocEntry and LineNum. CSI1
 * holds the column names, including three user fields prefixed U_QUALARO_. CSI1Row keeps one
 * ValueColumn per column, binds each to its metadata in the constructor, and passes them to the
 * base class for bulk reads and writes. Only the two int key columns take part in the primary-key
 * methods. The user fields travel only through their property setters and the two bulk methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

#nullable enable

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// CSI1 - A/R Correction Invoice - Rows
    /// </summary>
    public abstract class CSI1 : TableDefinitionBase
    {
        /// <summary>
        /// Table name that the Table attribute on CSI1Row reaches through inheritance.
        /// </summary>
        public const string TableName = "CSI1";

        /// <summary>DocEntry - Document Internal ID</summary>
        public const string DocEntry = "DocEntry";

        /// <summary>LineNum - Row Number</summary>
        public const string LineNum = "LineNum";

        /// <summary>U_QUALARO_BasePrice - Preis Basisbeleg</summary>
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";

        /// <summary>U_QUALARO_BaseQuantity - ADC Base Quantity</summary>
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";

        /// <summary>U_QUALARO_HasBasePrice - </summary>
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
    }

    /// <summary>
    /// CSI1 - A/R Correction Invoice - Rows
    /// </summary>
    [Table(TableName, "A/R Correction Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CSI1Row : CSI1
    {
        /// <summary>
        /// DocEntry and LineNum together form the primary key and appear in every key method below.
        /// </summary>
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _lineNum;
        /// <summary>
        /// Both decimal user fields use ValueColumn&lt;decimal&gt;, although their Column
        /// attributes declare OdbcType.Decimal for one and OdbcType.Numeric for the other.
        /// </summary>
        private ValueColumn<decimal> _qualaRo_BasePrice;
        private ValueColumn<decimal> _qualaRo_BaseQuantity;
        /// <summary>
        /// Held as bool though the column is one-character text; the YesNo attribute on the
        /// property marks that mapping.
        /// </summary>
        private ValueColumn<bool> _qualaRo_HasBasePrice;

        /// <summary>
        /// Document Internal ID
        /// </summary>
        [Column(CSI1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// Row Number
        /// </summary>
        [Column(CSI1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }

        /// <summary>
        /// Preis Basisbeleg
        /// </summary>
        [Column(CSI1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get => _qualaRo_BasePrice;
            set => UpdateColumn(ref _qualaRo_BasePrice, value);
        }

        /// <summary>
        /// ADC Base Quantity
        /// </summary>
        [Column(CSI1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get => _qualaRo_BaseQuantity;
            set => UpdateColumn(ref _qualaRo_BaseQuantity, value);
        }

        /// <summary>
        /// The attribute's label is the property name itself, and unlike the other properties this
        /// one has no summary.
        /// </summary>
        [Column(CSI1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, @"N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get => _qualaRo_HasBasePrice;
            set => UpdateColumn(ref _qualaRo_HasBasePrice, value);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="CSI1Row"/> class.
        /// </summary>
        public CSI1Row()
        {
            // Binds every field to its column entry. The three user fields are looked up by
            // nameof, which gives the property names without the "U_" prefix of their column
            // constants.
            var columns = GetPropertyColumns();
            SetColumn(ref _docEntry, columns[CSI1.DocEntry]);
            SetColumn(ref _lineNum, columns[CSI1.LineNum]);
            SetColumn(ref _qualaRo_BasePrice, columns[nameof(QUALARO_BasePrice)]);
            SetColumn(ref _qualaRo_BaseQuantity, columns[nameof(QUALARO_BaseQuantity)]);
            SetColumn(ref _qualaRo_HasBasePrice, columns[nameof(QUALARO_HasBasePrice)]);
        }

        /// <summary>
        /// Reads all five columns from the dictionary, forwarding the same valuesAreDbValues flag
        /// to each call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call and filled with one entry per column,
            // including the three user fields.
            var results = new Dictionary<string, (Column column, object? value)>();

            AddColumnToDictionary(ref _docEntry, results, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, results, valuesAreDbValues);

            return results;
        }

        /// <summary>
        /// Clones this instance in such a way that any registered validators and a register object will also be cloned.
        /// </summary>
        /// <returns>The cloned instance</returns>
        public CSI1Row Clone() => Clone<CSI1Row>(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns()
        {
            // Only the two int columns form the key, DocEntry first; SetPrimaryKeys expects the
            // same order.
            return new string[]
            {
                CSI1.DocEntry,
                CSI1.LineNum
            };
        }

        /// <inheritdoc />
        public override string?[]? GetPrimaryKeys()
        {
            return new string?[]
            {
                _docEntry.Value.ToString(),
                _lineNum.Value.ToString()
            };
        }

        /// <inheritdoc />
        public override Result SetPrimaryKeys(params string?[]? keys)
        {
            // Null or any count other than two fails without touching either key column.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");

            try
            {
                // keys[0] goes to DocEntry and keys[1] to LineNum. If the second call throws,
                // DocEntry has already been updated, and the exception comes back as a failed
                // Result.
                UpdateColumn(ref _docEntry, keys[0], false);
                UpdateColumn(ref _lineNum, keys[1], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <inheritdoc />
        public override int GetPrimaryKeyCount()
        {
            // Must stay in step with the two-element key arrays and the length check in
            // SetPrimaryKeys.
            return 2;
        }
    }
}
