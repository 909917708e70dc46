/*
 * Describes the batch-number table the same way: an abstract class of column-name constants and a
 * row class of typed backing fields bound in the constructor. The key is AbsEntry alone. The
 * interfaces map the date to CreateDate, the document number to DistNumber, the reference to Notes
 * and the update date to UpdateDate. Unlike the journal voucher row, the document number and the
 * reference are both string columns, so they pass through with no conversion.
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
    public abstract class OBTN : TableDefinitionBase
    {
        public const string TableName            = "OBTN";
        public const string AbsEntry             = "AbsEntry";
        public const string CreateDate           = "CreateDate";
        public const string DistNumber           = "DistNumber";
        public const string ItemCode             = "ItemCode";
        public const string Notes                = "Notes";
        public const string QUALARO_BarcodeID        = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID         = "U_CKSDMSFILEID";
        public const string CKSDMSID             = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID      = "U_CKSDMSPRINTGUID";
        public const string UpdateDate           = "UpdateDate";
    }

    [Table(OBTN.TableName, "Charge / Batchnumber (oBatches)", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OBTNRow : OBTN, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
    {
        private ValueColumn<int> _absEntry;
        private ValueColumn<DateTime> _createDate;
        /// <summary>
        /// DistNumber is the batch number text and acts as the document number for IDocNumColumn,
        /// while the key is AbsEntry, not DistNumber.
        /// </summary>
        private ValueColumn<string> _distNumber;
        private ValueColumn<string> _itemCode;
        private ValueColumn<string> _notes;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;

        [Column(OBTN.AbsEntry, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "abs entry", null, 18)]
        public ValueColumn<int> AbsEntry
        {
            get => _absEntry;
            set => UpdateColumn(ref _absEntry, value);
        }

        [Column(OBTN.CreateDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Creation Date", null, 10)]
        public ValueColumn<DateTime> CreateDate
        {
            get => _createDate;
            set => UpdateColumn(ref _createDate, value);
        }

        [Column(OBTN.DistNumber, false, true, System.Data.Odbc.OdbcType.NVarChar, 36, true, null, "Batch Number", null, 2)]
        public ValueColumn<string> DistNumber
        {
            get => _distNumber;
            set => UpdateColumn(ref _distNumber, value);
        }

        [Column(OBTN.ItemCode, false, false, System.Data.Odbc.OdbcType.NVarChar, 50, true, null, "Item No.", null, 0, true)]
        public ValueColumn<string> ItemCode
        {
            get => _itemCode;
            set => UpdateColumn(ref _itemCode, value);
        }

        /// <summary>
        /// Notes is declared as NText with a very large length and is the column behind
        /// GetReference and SetReference.
        /// </summary>
        [Column(OBTN.Notes, false, true, System.Data.Odbc.OdbcType.NText, 1073741823, true, null, "Details", null, 13)]
        public ValueColumn<string> Notes
        {
            get => _notes;
            set => UpdateColumn(ref _notes, value);
        }

        [Column(OBTN.QUALARO_BarcodeID, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 35)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        [Column(OBTN.CKSDMSFILEID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 33)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [Column(OBTN.CKSDMSID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 32)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [Column(OBTN.CKSDMSPRINTGUID, false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 34)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        [Column(OBTN.UpdateDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Update Date", null, 23)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        /// <summary>
        /// Most fields are found by their column constant, but the U_ fields are found by property
        /// name through nameof, e.g. "QUALARO_BarcodeID" rather than "U_QUALARO_BarcodeID". A new
        /// column needs a field, a property and an entry here, in UpdateColumnValues and in
        /// GetColumnValues.
        /// </summary>
        public OBTNRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _absEntry, properties[OBTN.AbsEntry]);
            SetColumn(ref _createDate, properties[OBTN.CreateDate]);
            SetColumn(ref _distNumber, properties[OBTN.DistNumber]);
            SetColumn(ref _itemCode, properties[OBTN.ItemCode]);
            SetColumn(ref _notes, properties[OBTN.Notes]);
            SetColumn(ref _qualaRo_BarcodeID, properties[(nameof(OBTNRow.QUALARO_BarcodeID))]);
            SetColumn(ref _cKSDMSFILEID, properties[(nameof(OBTNRow.CKSDMSFILEID))]);
            SetColumn(ref _cKSDMSID, properties[(nameof(OBTNRow.CKSDMSID))]);
            SetColumn(ref _cKSDMSPRINTGUID, properties[(nameof(OBTNRow.CKSDMSPRINTGUID))]);
            SetColumn(ref _updateDate, properties[OBTN.UpdateDate]);
        }

        /// <summary>
        /// Updates the ten fields in declaration order with the same flag; any field not listed is
        /// left as it was.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _distNumber, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _notes, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
        }

        /// <summary>
        /// Returns a fresh dictionary on each call, built from all ten fields.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _absEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _createDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _distNumber, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _itemCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _notes, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, dict, valuesAreDbValues);
            return dict;
        }

        public OBTNRow Clone() => Clone(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OBTN.AbsEntry };

        /// <summary>
        /// The integer key is returned as a string, e.g. AbsEntry 7 gives { "7" }.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { _absEntry.Value.ToString() };

        /// <summary>
        /// Needs exactly one key. Null or another count fails without change, and an exception
        /// while setting AbsEntry comes back as a failed result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length !=1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _absEntry, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;
        /// <summary>
        /// IDateColumn works on CreateDate here, so SetDate overwrites the creation date column.
        /// </summary>
        public string GetDateColumn() => OBTN.CreateDate;
        public DateTime GetDate() => _createDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _createDate, date, false);
        /// <summary>
        /// DistNumber is already a string, so it is returned and set as is, with no number
        /// formatting.
        /// </summary>
        public string GetDocNumColumn() => OBTN.DistNumber;
        public string GetDocNum() => _distNumber.Value;
        public void SetDocNum(string docNum) => UpdateColumn(ref _distNumber, docNum, false);
        public string GetReferenceColumn() => OBTN.Notes;
        public string GetReference() => _notes.Value;
        public void SetReference(string reference) => UpdateColumn(ref _notes, reference, false);
        public string GetUpdateDateColumn() => OBTN.UpdateDate;
        public DateTime GetUpdateDate() => _updateDate.Value;
        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);
    }
}
