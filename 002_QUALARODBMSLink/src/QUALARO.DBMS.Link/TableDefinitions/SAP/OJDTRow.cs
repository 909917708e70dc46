/*
 * Maps one row of the OJDT journal-entry table onto typed ValueColumn fields: five standard
 * columns, UpdateDate and four user-defined U_ columns. The constructor binds each backing field
 * to its Column metadata through the OJDT name constants. UpdateColumnValues imports values from a
 * dictionary and GetColumnValues exports them, both walking the same ten fields. The integer
 * TransId is the single primary key and is exchanged as a string. The interface methods route the
 * date to RefDate, the document number to Number and the reference to Memo.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("OJDT", "Journalbuchung / Journal Entry (oJournalEntries)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OJDTRow : OJDT, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
    {
        /// <summary>
        /// The first Column flag is true only on TransId, the column used as primary key, and false
        /// here.
        /// </summary>
        [Column("BatchNum", false, true, OdbcType.Int, 4, true, null, "Journal Voucher No.", null, 0, false)]
        public ValueColumn<int> BatchNum
        {
            get => _batchNum;
            set => UpdateColumn(ref _batchNum, value);
        }
        private ValueColumn<int> _batchNum;

        [Column("Memo", false, true, OdbcType.NVarChar, 50, true, null, "Details", null, 6, false)]
        public ValueColumn<string> Memo
        {
            get => _memo;
            set => UpdateColumn(ref _memo, value);
        }
        private ValueColumn<string> _memo;

        /// <summary>
        /// Number is the only column in this row whose last Column flag is true.
        /// </summary>
        [Column("Number", false, false, OdbcType.Int, 4, true, null, "Number", null, 41, true)]
        public ValueColumn<int> Number
        {
            get => _number;
            set => UpdateColumn(ref _number, value);
        }
        private ValueColumn<int> _number;

        [Column("RefDate", false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 5, false)]
        public ValueColumn<DateTime> RefDate
        {
            get => _refDate;
            set => UpdateColumn(ref _refDate, value);
        }
        private ValueColumn<DateTime> _refDate;

        /// <summary>
        /// TransId is the primary key, and its value is an int even though the key API works with
        /// strings.
        /// </summary>
        [Column("TransId", true, false, OdbcType.Int, 4, true, null, "Transaction Number", null, 1, false)]
        public ValueColumn<int> TransId
        {
            get => _transId;
            set => UpdateColumn(ref _transId, value);
        }
        private ValueColumn<int> _transId;

        /// <summary>
        /// The user-defined columns use U_-prefixed database names, shorter property names and an
        /// extra string argument that the standard columns leave null.
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 110, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        private ValueColumn<string> _qualaRo_BarcodeID;

        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 108, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        private ValueColumn<int> _cKSDMSFILEID;

        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 107, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        private ValueColumn<int> _cKSDMSID;

        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 109, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        private ValueColumn<string> _cKSDMSPRINTGUID;

        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 24, false)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }
        private ValueColumn<DateTime> _updateDate;

        /// <summary>
        /// Every field must be bound here before any property or value-exchange method is used.
        /// </summary>
        public OJDTRow()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _batchNum, columns[OJDT.BatchNum]);
            SetColumn(ref _memo, columns[OJDT.Memo]);
            SetColumn(ref _number, columns[OJDT.Number]);
            SetColumn(ref _refDate, columns[OJDT.RefDate]);
            SetColumn(ref _transId, columns[OJDT.TransId]);
            // These keys are property names without the U_ prefix. The OJDT constants for these
            // fields include the prefix, so they are not used here.
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[OJDT.UpdateDate]);
        }

        /// <summary>
        /// Updates all ten fields from the dictionary and passes valuesAreDbValues through
        /// unchanged. A field not listed here is not filled.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _batchNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _memo, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _number, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _refDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _transId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, with one entry per listed field in constructor
        /// order.
        /// </summary>
        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues) 
        {
            Dictionary<string, (Column column, object? value)> values = new Dictionary<string, (Column column, object? value)>();
            AddColumnToDictionary(ref _batchNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _memo, values, valuesAreDbValues);
            AddColumnToDictionary(ref _number, values, valuesAreDbValues);
            AddColumnToDictionary(ref _refDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _transId, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
            return values;
        }

        /// <summary>
        /// Typed wrapper over the generic Clone, so no cast is needed.
        /// </summary>
        public OJDTRow Clone() => Clone<OJDTRow>(this);

        public override string[] GetPrimaryKeyColumns() => new string[] { OJDT.TransId };

        /// <summary>
        /// The int key is turned into text, for example TransId 1234 gives {"1234"}.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _transId.Value.ToString() };

        /// <summary>
        /// Requires exactly one key. A null, empty or longer array fails with "Invalid set of keys"
        /// before any change is made.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys) 
        {
            if (keys is null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // The string key is handed to UpdateColumn for the int column TransId. Any exception
            // raised along the way becomes a failed Result instead of propagating.
            try { UpdateColumn(ref _transId, keys[0], false); }
            catch (Exception e) { return e.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// The IDateColumn date is the posting date RefDate, not the update date.
        /// </summary>
        public string GetDateColumn() => OJDT.RefDate;

        public DateTime GetDate() => _refDate.Value;

        public void SetDate(DateTime date) => UpdateColumn(ref _refDate, date, false);

        /// <summary>
        /// The document number comes from Number, not from the TransId key, so changing it leaves
        /// the primary key alone.
        /// </summary>
        public string GetDocNumColumn() => OJDT.Number;

        /// <summary>
        /// Number is stored as an int, so 57 is returned as "57".
        /// </summary>
        public string GetDocNum() => _number.Value.ToString();

        /// <summary>
        /// The docNum string is passed to the int column Number through UpdateColumn.
        /// </summary>
        public void SetDocNum(string docNum) => UpdateColumn(ref _number, docNum, false);

        /// <summary>
        /// The reference is the free-text Memo column.
        /// </summary>
        public string GetReferenceColumn() => OJDT.Memo;

        public string GetReference() => _memo.Value;

        public void SetReference(string reference) => UpdateColumn(ref _memo, reference, false);

        /// <summary>
        /// The update date has its own accessors, separate from RefDate.
        /// </summary>
        public string GetUpdateDateColumn() => OJDT.UpdateDate;

        public DateTime GetUpdateDate() => _updateDate.Value;

        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);
    }
}
