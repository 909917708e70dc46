/*
 * Defines column-name constants and a status enum for the journal voucher entry table in an
 * abstract base, then a row class that keeps each column in a typed backing field. A row is keyed
 * by BatchNum and TransId together, in that order. The four interfaces let generic code read and
 * write a date, a document number, a reference text and an update date without knowing this table;
 * they map to RefDate, Number, Memo and UpdateDate. The constructor binds every field to its
 * column metadata before any property, bulk update, export or key method uses it.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Constants give the stored column names; the four with the U_ prefix differ from the names of
    /// the row properties that expose them.
    /// </summary>
    public abstract class OBTF : TableDefinitionBase
    {
        public const string TableName            = "OBTF";
        public const string BatchNum             = "BatchNum";
        public const string BtfStatus            = "BtfStatus";
        public const string Memo                 = "Memo";
        public const string Number               = "Number";
        public const string RefDate              = "RefDate";
        public const string TransId              = "TransId";
        public const string QUALARO_BarcodeID        = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID         = "U_CKSDMSFILEID";
        public const string CKSDMSID             = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID      = "U_CKSDMSPRINTGUID";
        public const string UpdateDate           = "UpdateDate";


        /// <summary>
        /// These integer values are not what the table holds; the ValidValue attributes on
        /// OBTFRow.BtfStatus pair the letter "C" with Closed and "O" with Open.
        /// </summary>
        public enum BtfStatuses
        {
            Closed = 0,
            Open = 1,
        }
    }

    [Table(OBTF.TableName, "Vorerfasste Journalbuchung / Journal Voucher Entry (oJournalVoucherEntry)", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OBTFRow : OBTF, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
    {
        private ValueColumn<int> _batchNum;
        private ValueColumn<BtfStatuses> _btfStatus;
        private ValueColumn<string> _memo;
        private ValueColumn<int> _number;
        private ValueColumn<DateTime> _refDate;
        private ValueColumn<int> _transId;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;

        [Column(OBTF.BatchNum, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Journal Voucher No.", null, 0)]
        public ValueColumn<int> BatchNum
        {
            get => _batchNum;
            set => UpdateColumn(ref _batchNum, value);
        }

        /// <summary>
        /// The stored value is one character, and the two ValidValue attributes translate between
        /// that letter and BtfStatuses, e.g. a stored "O" reads as Open.
        /// </summary>
        [Column(OBTF.BtfStatus, false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "O", "Status", null, 2)]
        [ValidValue("C", "Closed", BtfStatuses.Closed)]
        [ValidValue("O", "Open", BtfStatuses.Open)]
        public ValueColumn<BtfStatuses> BtfStatus
        {
            get => _btfStatus;
            set => UpdateColumn(ref _btfStatus, value);
        }

        [Column(OBTF.Memo, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, true, null, "Details", null, 6)]
        public ValueColumn<string> Memo
        {
            get => _memo;
            set => UpdateColumn(ref _memo, value);
        }

        [Column(OBTF.Number, false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Number", null, 41)]
        public ValueColumn<int> Number
        {
            get => _number;
            set => UpdateColumn(ref _number, value);
        }

        [Column(OBTF.RefDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Posting Date", null, 5)]
        public ValueColumn<DateTime> RefDate
        {
            get => _refDate;
            set => UpdateColumn(ref _refDate, value);
        }

        [Column(OBTF.TransId, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Transaction Number", null, 1)]
        public ValueColumn<int> TransId
        {
            get => _transId;
            set => UpdateColumn(ref _transId, value);
        }

        [Column(OBTF.QUALARO_BarcodeID, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 110)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        [Column(OBTF.CKSDMSFILEID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 108)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [Column(OBTF.CKSDMSID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 107)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [Column(OBTF.CKSDMSPRINTGUID, false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 109)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        [Column(OBTF.UpdateDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Update Date", null, 24)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        /// <summary>
        /// Most fields are looked up by their column constant, but the four U_ fields are looked up
        /// by property name through nameof, e.g. "CKSDMSID" rather than "U_CKSDMSID". For the other
        /// fields the constant and the property name are the same string. Each field must also
        /// appear in UpdateColumnValues and GetColumnValues, or those steps pass it by.
        /// </summary>
        public OBTFRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _batchNum, properties[OBTF.BatchNum]);
            SetColumn(ref _btfStatus, properties[OBTF.BtfStatus]);
            SetColumn(ref _memo, properties[OBTF.Memo]);
            SetColumn(ref _number, properties[OBTF.Number]);
            SetColumn(ref _refDate, properties[OBTF.RefDate]);
            SetColumn(ref _transId, properties[OBTF.TransId]);
            SetColumn(ref _qualaRo_BarcodeID, properties[(nameof(OBTFRow.QUALARO_BarcodeID))]);
            SetColumn(ref _cKSDMSFILEID, properties[(nameof(OBTFRow.CKSDMSFILEID))]);
            SetColumn(ref _cKSDMSID, properties[(nameof(OBTFRow.CKSDMSID))]);
            SetColumn(ref _cKSDMSPRINTGUID, properties[(nameof(OBTFRow.CKSDMSPRINTGUID))]);
            SetColumn(ref _updateDate, properties[OBTF.UpdateDate]);
        }

        /// <summary>
        /// Applies the dictionary field by field in declaration order, passing the same flag to
        /// each one; a field not listed here is never updated by this method.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _batchNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _btfStatus, values, valuesAreDbValues);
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
        /// Builds a new dictionary on each call from all eleven fields, with the one flag applied
        /// to every field.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _batchNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _btfStatus, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _memo, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _number, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _refDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _transId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, dict, valuesAreDbValues);
            return dict;
        }

        public OBTFRow Clone() => Clone(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OBTF.BatchNum, OBTF.TransId };

        /// <summary>
        /// Both keys are converted to strings in the order of GetPrimaryKeyColumns, e.g. BatchNum
        /// 12 and TransId 345 give { "12", "345" }.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { _batchNum.Value.ToString(), _transId.Value.ToString() };

        /// <summary>
        /// Takes exactly two strings, BatchNum first and TransId second, so the array from
        /// GetPrimaryKeys can be passed back unchanged. Null or another count fails without
        /// touching either field. The keys are written one after the other, so if the second
        /// throws, BatchNum has already been changed; the exception is returned as a failed result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length !=2)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _batchNum, keys[0], false);
                UpdateColumn(ref _transId, keys[1], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 2;
        /// <summary>
        /// The interface members start here; IDateColumn reads and writes RefDate, the posting date
        /// column.
        /// </summary>
        public string GetDateColumn() => OBTF.RefDate;
        public DateTime GetDate() => _refDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _refDate, date, false);
        /// <summary>
        /// Number is an integer column, so GetDocNum returns its string form and SetDocNum passes
        /// the string to UpdateColumn to set that int column, e.g. "17" for Number 17.
        /// </summary>
        public string GetDocNumColumn() => OBTF.Number;
        public string GetDocNum() => _number.Value.ToString();
        public void SetDocNum(string docNum) => UpdateColumn(ref _number, docNum, false);
        /// <summary>
        /// Memo serves as the reference text for IReferenceColumn.
        /// </summary>
        public string GetReferenceColumn() => OBTF.Memo;
        public string GetReference() => _memo.Value;
        public void SetReference(string reference) => UpdateColumn(ref _memo, reference, false);
        /// <summary>
        /// UpdateDate is exposed both through its own property and through IUpdateDateColumn; both
        /// reach the same field.
        /// </summary>
        public string GetUpdateDateColumn() => OBTF.UpdateDate;
        public DateTime GetUpdateDate() => _updateDate.Value;
        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);
    }
}
