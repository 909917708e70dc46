/*
 * Maps one stock transfer row to typed ValueColumn properties and exposes its common document
 * fields through seven interfaces. The constructor binds all sixteen backing fields to column
 * objects looked up by property name. After that, UpdateColumnValues loads a dictionary of values
 * into them, and GetColumnValues returns them as column/value pairs; both cover the same fields in
 * the same order. DocEntry is the single primary key and is passed as a string through the key
 * methods. Each interface offers a column-name getter that returns an OWTR constant, plus a value
 * getter and a setter. The Table attribute permits selects and updates but not inserts or deletes.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(TableName, "Bestandsumlagerung / Inventory Transfer (oStockTransfer)", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, autoGeneratePrimaryKeys: true, modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OWTRRow : OWTR, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
    {
        /// <summary>
        /// Each field is null until the constructor's SetColumn call for it runs. Every later write
        /// in this class goes through a helper that takes the field by ref.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;
        private ValueColumn<int> _updateTS;

        /// <summary>
        /// CardCode, DocDate, DocEntry, DocNum, NumAtCard, UpdateDate and UpdateTS are marked
        /// read-only. Their interface setters below route values through UpdateColumn like every
        /// other property.
        /// </summary>
        [ColumnAttribute("CardCode", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 15, readOnly: true, description: "Customer/Vendor Code", weight: 12)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        [ColumnAttribute("DocDate", isPrimary: false, canBeNull: true, OdbcType.DateTime, size: 16, readOnly: true, description: "Posting Date", weight: 10)]
        public ValueColumn<DateTime> DocDate
        {
            get => _docDate;
            set => UpdateColumn(ref _docDate, value);
        }

        [ColumnAttribute("DocEntry", isPrimary: true, canBeNull: false, OdbcType.Int, size: 4, readOnly: true, description: "Internal Number")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// DocNum is marked both unique and non-null, while DocEntry remains the primary key. The
        /// IDocNumColumn methods pass it around as a string.
        /// </summary>
        [ColumnAttribute("DocNum", isPrimary: false, canBeNull: false, OdbcType.Int, size: 4, readOnly: true, description: "Document Number", weight: 1, unique: true)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }

        /// <summary>
        /// Unlike in the OWTQRow definition, draftKey is not marked read-only here. It may be null
        /// and defaults to -1.
        /// </summary>
        [ColumnAttribute("draftKey", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: false, defaultValue: "-1", description: "Document Draft Internal ID", weight: 83)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        [ColumnAttribute("NumAtCard", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 100, readOnly: true, description: "BP Reference No.", weight: 15)]
        public ValueColumn<string> NumAtCard
        {
            get => _numAtCard;
            set => UpdateColumn(ref _numAtCard, value);
        }

        /// <summary>
        /// The columns from here to CKSDMSPRINTGUID carry U_-prefixed database names. They are
        /// writable and, apart from QUALARO_Send_eINV, nullable with a null default.
        /// </summary>
        [ColumnAttribute("U_QUALARO_AdcSearch1", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 1", "0;0;254", weight: 430)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [ColumnAttribute("U_QUALARO_AdcSearch2", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 2", "0;0;254", weight: 431)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [ColumnAttribute("U_QUALARO_AdrDocRef", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 100, readOnly: false, defaultValue: null, description: "QUALARO.DMS Adr Reference", "0;0;100", weight: 412)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [ColumnAttribute("U_QUALARO_BarcodeID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 50, readOnly: false, defaultValue: null, description: "QUALARO.DMS Barcode Id", "0;0;50", weight: 413)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        /// <summary>
        /// A single non-null character that defaults to "B". Each ValidValue pairs a stored code
        /// and label with a QUALARO_Send_eINVs member; for example, "G" and "Yes - Generate new" go
        /// with Yes_GenerateNew.
        /// </summary>
        [ColumnAttribute("U_QUALARO_Send_eINV", isPrimary: false, canBeNull: false, OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: "B", description: "QUALARO.DMS Send eINVOICE", "0;0;1", weight: 432)]
        [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        [ColumnAttribute("U_CKSDMSFILEID", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS File Id", "2;0;11", weight: 410)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [ColumnAttribute("U_CKSDMSID", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS Id", "2;0;11", weight: 409)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        /// <summary>
        /// A length of 36 fits a GUID in its hyphenated text form.
        /// </summary>
        [ColumnAttribute("U_CKSDMSPRINTGUID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 36, readOnly: false, defaultValue: null, description: "QUALARO.DMS Print GUID", "0;0;36", weight: 411)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        [ColumnAttribute("UpdateDate", isPrimary: false, canBeNull: true, OdbcType.DateTime, size: 16, readOnly: true, description: "Date of Update", weight: 62)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        /// <summary>
        /// UpdateTS is an Int column, separate from the DateTime UpdateDate column. The two back
        /// IUpdateTimeColumn and IUpdateDateColumn respectively.
        /// </summary>
        [ColumnAttribute("UpdateTS", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: true, description: "Update Full Time", weight: 321)]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }

        public OWTRRow() : base()
        {
            // Entries are looked up by property name. The OWTR constants work for CardCode,
            // DocDate, DocEntry, DocNum, NumAtCard, UpdateDate and UpdateTS because each is a
            // nameof with the property's spelling. DraftKey and the U_ columns use literals, since
            // their constants hold database names such as "draftKey" and "U_QUALARO_AdcSearch1".
            // Keep these strings in step with the property names.
            var _columns = GetPropertyColumns();

            SetColumn(ref _cardCode, _columns[OWTR.CardCode]);
            SetColumn(ref _docDate, _columns[OWTR.DocDate]);
            SetColumn(ref _docEntry, _columns[OWTR.DocEntry]);
            SetColumn(ref _docNum, _columns[OWTR.DocNum]);
            SetColumn(ref _draftKey, _columns["DraftKey"]);
            SetColumn(ref _numAtCard, _columns[OWTR.NumAtCard]);
            SetColumn(ref _qualaRo_AdcSearch1, _columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, _columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, _columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, _columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, _columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, _columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, _columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, _columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, _columns[OWTR.UpdateDate]);
            SetColumn(ref _updateTS, _columns[OWTR.UpdateTS]);
        }

        /// <summary>
        /// Loads every backing field from the dictionary in turn, passing valuesAreDbValues
        /// unchanged to each call. A field missing from this list would not be refreshed by this
        /// method, so a new column needs a line here as well as in the constructor and
        /// GetColumnValues.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A fresh dictionary is built per call, so callers may add or remove entries without
            // changing which columns this row holds.
            Dictionary<string, (Column, object)> _values = new Dictionary<string, (Column, object)>();

            AddColumnToDictionary(ref _cardCode, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, _values, valuesAreDbValues);

            return _values;
        }

        /// <summary>
        /// Typed wrapper over the base Clone&lt;T&gt; that returns the copy as an OWTRRow.
        /// </summary>
        public OWTRRow Clone() => Clone<OWTRRow>(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OWTR.DocEntry };

        /// <summary>
        /// Returns DocEntry as text; for example, 1234 becomes "1234". The one-element array
        /// matches GetPrimaryKeyCount and the single column from GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Anything other than exactly one key, including null or an empty array, fails before
            // the row is touched.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try
            {
                // The string is handed to UpdateColumn for an int column. An exception from that
                // call becomes a failed Result with the message "Unable to set all keys", so
                // success is returned only if none occurred.
                UpdateColumn(ref _docEntry, keys[0]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// Each interface trio has the same shape: the Column getter returns the OWTR database
        /// name, the value getter reads the backing field's Value, and the setter goes through
        /// UpdateColumn. Here, the customer is the CardCode column.
        /// </summary>
        public string GetCustomerColumn() => OWTR.CardCode;

        /// <summary>
        /// Reads _cardCode.Value directly, so it relies on the constructor having bound the field.
        /// The other value getters below do the same with their own fields.
        /// </summary>
        public string GetCustomer() => _cardCode.Value;

        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer);

        public string GetDateColumn() => OWTR.DocDate;

        public DateTime GetDate() => _docDate.Value;

        public void SetDate(DateTime date) => UpdateColumn(ref _docDate, date);

        public string GetDocNumColumn() => OWTR.DocNum;

        /// <summary>
        /// DocNum is an int column, but this interface works in strings. A stored 1005 comes back
        /// as "1005", and SetDocNum passes its string unchanged to UpdateColumn.
        /// </summary>
        public string GetDocNum() => _docNum.Value.ToString();

        public void SetDocNum(string docNum) => UpdateColumn(ref _docNum, docNum);

        /// <summary>
        /// Returns "draftKey", the database spelling, rather than the "DraftKey" property name used
        /// in the constructor.
        /// </summary>
        public string GetDraftKeyColumn() => OWTR.DraftKey;

        public int GetDraftKey() => _draftKey.Value;

        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);

        /// <summary>
        /// The interface's reference is the NumAtCard column, which its attribute describes as the
        /// BP reference number.
        /// </summary>
        public string GetReferenceColumn() => OWTR.NumAtCard;

        public string GetReference() => _numAtCard.Value;

        public void SetReference(string reference) => UpdateColumn(ref _numAtCard, reference);

        public string GetUpdateDateColumn() => OWTR.UpdateDate;

        public DateTime GetUpdateDate() => _updateDate.Value;

        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate);

        /// <summary>
        /// The update time comes from the int UpdateTS column, separate from the DateTime returned
        /// by GetUpdateDate.
        /// </summary>
        public string GetUpdateTimeColumn() => OWTR.UpdateTS;

        public int GetUpdateTime() => _updateTS.Value;

        public void SetUpdateTime(int updateTime) => UpdateColumn(ref _updateTS, updateTime);
    }
}
