/*
 * Maps one row of the CRD8 table that assigns business partners to branches, keyed by CardCode and
 * BPLId. CRD8 holds the column names. CRD8Row keeps one ValueColumn per column, binds each to its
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
    /// CRD8 - BP Branch Assignment
    /// </summary>
    public abstract class CRD8 : TableDefinitionBase
    {
        public const string TableName = "CRD8";

        /// <summary>BPLId - Assigned Branch</summary>
        public const string BPLId = "BPLId";

        /// <summary>CardCode - BP Code</summary>
        public const string CardCode = "CardCode";
    }

    /// <summary>
    /// CRD8 - BP Branch Assignment
    /// </summary>
    [Table(TableName, "BP Branch Assignment", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CRD8Row : CRD8
    {
        /// <summary>
        /// Fields are declared BPLId first, but the primary-key methods put CardCode first.
        /// </summary>
        private ValueColumn<int> _bPLId;
        private ValueColumn<string> _cardCode;

        /// <summary>
        /// Assigned Branch
        /// </summary>
        [Column(CRD8.BPLId, true, false, OdbcType.Int, 4, true, null, "Assigned Branch", null, 1, false)]
        public ValueColumn<int> BPLId
        {
            get => _bPLId;
            // Changes go through UpdateColumn by ref, as for every column property in these rows.
            set => UpdateColumn(ref _bPLId, value);
        }

        /// <summary>
        /// BP Code
        /// </summary>
        [Column(CRD8.CardCode, true, false, OdbcType.NVarChar, 15, true, null, "BP Code", null, 0, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="CRD8Row"/> class.
        /// </summary>
        public CRD8Row()
        {
            // Each field is bound to its entry in the column map before the row is used. The
            // constants here equal the property names.
            var columns = GetPropertyColumns();
            SetColumn(ref _bPLId, columns[CRD8.BPLId]);
            SetColumn(ref _cardCode, columns[CRD8.CardCode]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            // Reads both columns from the dictionary with the same valuesAreDbValues flag.
            UpdateColumnFromValues(ref _bPLId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary per call, with one entry added for each column.
            var results = new Dictionary<string, (Column column, object? value)>();

            AddColumnToDictionary(ref _bPLId, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cardCode, results, valuesAreDbValues);

            return results;
        }

        /// <summary>
        /// Clones this instance in such a way that any registered validators and a register object will also be cloned.
        /// </summary>
        /// <returns>The cloned instance</returns>
        public CRD8Row Clone() => Clone<CRD8Row>(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns()
        {
            // Key order is CardCode then BPLId, the reverse of the field order. GetPrimaryKeys and
            // SetPrimaryKeys follow it.
            return new string[]
            {
                CRD8.CardCode,
                CRD8.BPLId
            };
        }

        /// <inheritdoc />
        public override string?[]? GetPrimaryKeys()
        {
            // BPLId is turned into text with ToString, so branch 1 of partner C1 yields the pair
            // "C1", "1".
            return new string?[]
            {
                _cardCode.Value,
                _bPLId.Value.ToString()
            };
        }

        /// <inheritdoc />
        public override Result SetPrimaryKeys(params string?[]? keys)
        {
            // Null or any count other than two fails at once without touching either column.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");

            try
            {
                // keys[0] is the partner code and keys[1] the branch. A throw from the second call
                // leaves the first already applied and is returned as a failed Result.
                UpdateColumn(ref _cardCode, keys[0], false);
                UpdateColumn(ref _bPLId, keys[1], false);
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
            // Must match the two-element key arrays and the length check above.
            return 2;
        }
    }
}
