/*
 * Maps one row of the CRD2 business-partner payment-method table, keyed by CardCode and LineNum.
 * CRD2 holds the column names. CRD2Row keeps one ValueColumn per column, binds each to its
 * metadata in the constructor, and passes them to the base class for bulk reads, bulk writes and
 * key handling.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

#nullable enable

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// CRD2 - Bussiness Partners - Payment Methods
    /// </summary>
    public abstract class CRD2 : TableDefinitionBase
    {
        public const string TableName = "CRD2";

        /// <summary>CardCode - BP Code</summary>
        public const string CardCode = "CardCode";

        /// <summary>LineNum - Row Number</summary>
        public const string LineNum = "LineNum";
    }

    /// <summary>
    /// CRD2 - Bussiness Partners - Payment Methods
    /// </summary>
    [Table(TableName, "Bussiness Partners - Payment Methods", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CRD2Row : CRD2
    {
        /// <summary>
        /// Both fields are also the primary key, so each appears in every method below. Adding a
        /// column means adding a field, a property, a constructor binding and an entry in both bulk
        /// methods.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _lineNum;

        /// <summary>
        /// BP Code
        /// </summary>
        [Column(CRD2.CardCode, true, false, OdbcType.NVarChar, 15, true, null, "BP Code", null, 0, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        /// <summary>
        /// Row Number
        /// </summary>
        [Column(CRD2.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum
        {
            // LineNum is an int column; like CardCode, its setter hands the change to UpdateColumn
            // by ref.
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="CRD2Row"/> class.
        /// </summary>
        public CRD2Row()
        {
            // Both lookups use the column constants, which here equal the property names.
            var columns = GetPropertyColumns();
            SetColumn(ref _cardCode, columns[CRD2.CardCode]);
            SetColumn(ref _lineNum, columns[CRD2.LineNum]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            // Reads both columns from the dictionary, forwarding valuesAreDbValues unchanged to
            // each call.
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            // Built afresh on every call and filled with one entry per column.
            var results = new Dictionary<string, (Column column, object? value)>();

            AddColumnToDictionary(ref _cardCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, results, valuesAreDbValues);

            return results;
        }

        /// <summary>
        /// Clones this instance in such a way that any registered validators and a register object will also be cloned.
        /// </summary>
        /// <returns>The cloned instance</returns>
        public CRD2Row Clone() => Clone<CRD2Row>(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns()
        {
            // CardCode comes before LineNum. SetPrimaryKeys expects its keys in this same order.
            return new string[]
            {
                CRD2.CardCode,
                CRD2.LineNum
            };
        }

        /// <inheritdoc />
        public override string?[]? GetPrimaryKeys()
        {
            // LineNum is turned into text with ToString, so row 3 of partner C1 yields the key
            // pair "C1", "3".
            return new string?[]
            {
                _cardCode.Value,
                _lineNum.Value.ToString()
            };
        }

        /// <inheritdoc />
        public override Result SetPrimaryKeys(params string?[]? keys)
        {
            // Rejects null or any count other than two without changing the row.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");

            try
            {
                // keys[0] goes to CardCode and keys[1] to LineNum. If the LineNum call throws, the
                // CardCode call has already run and the exception is returned as a failed Result.
                UpdateColumn(ref _cardCode, keys[0], false);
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
            // Must stay equal to the length of the key arrays and to the check in SetPrimaryKeys.
            return 2;
        }
    }
}
