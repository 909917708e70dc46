using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("ORDN", "Retoure (Kunde) / A/R Return (oReturns)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ORDNRow : ORDN,
        IContactColumn,
        ICustomerColumn,
        IDateColumn,
        IDocNumColumn,
        IDraftKeyColumn,
        IReferenceColumn,
        IUpdateDateColumn,
        IUpdateTimeColumn,
        IVatColumn
    {
        #region Properties
        /// <summary>
        /// (ColumnID: 12) Customer/Vendor Code
        /// </summary>
        [Column("CardCode", false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        /// <summary>
        /// (ColumnID: 51) Contact Person
        /// </summary>
        [Column("CntctCode", false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
        public ValueColumn<int> CntctCode
        {
            get => _cntctCode;
            set => UpdateColumn(ref _cntctCode, value);
        }

        /// <summary>
        /// (ColumnID: 10) Posting Date
        /// </summary>
        [Column("DocDate", false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
        public ValueColumn<DateTime> DocDate
        {
            get => _docDate;
            set => UpdateColumn(ref _docDate, value);
        }

        /// <summary>
        /// (ColumnID: 0) Internal Number
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// (ColumnID: 1) Document Number
        /// </summary>
        [Column("DocNum", false, true, OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }

        /// <summary>
        /// (ColumnID: 83) Document Draft Internal ID
        /// </summary>
        [Column("draftKey", false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        /// <summary>
        /// (ColumnID: 15) BP Reference No.
        /// </summary>
        [Column("NumAtCard", false, true, OdbcType.NVarChar, 100, true, null, "BP Reference No.", null, 15, false)]
        public ValueColumn<string> NumAtCard
        {
            get => _numAtCard;
            set => UpdateColumn(ref _numAtCard, value);
        }

        /// <summary>
        /// (ColumnID: 211) Document Owner
        /// </summary>
        [Column("OwnerCode", false, true, OdbcType.Int, 4, false, null, "Document Owner", null, 211, false)]
        public ValueColumn<int> OwnerCode
        {
            get => _ownerCode;
            set => UpdateColumn(ref _ownerCode, value);
        }

        /// <summary>
        /// (ColumnID: 135) Project Code
        /// </summary>
        [Column("Project", false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }

        /// <summary>
        /// (ColumnID: 430) Adc Search Field 1
        /// </summary>
        [Column("U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        /// <summary>
        /// (ColumnID: 431) Adc Search Field 2
        /// </summary>
        [Column("U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        /// <summary>
        /// (ColumnID: 412) QUALARO.DMS Adr Reference
        /// </summary>
        [Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        /// <summary>
        /// (ColumnID: 413) QUALARO.DMS Barcode Id
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        /// <summary>
        /// (ColumnID: 432) QUALARO.DMS Send eINVOICE
        /// </summary>
        [Column("U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
        [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public ValueColumn<ORDN.QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        /// <summary>
        /// (ColumnID: 410) QUALARO.DMS File Id
        /// </summary>
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        /// <summary>
        /// (ColumnID: 409) QUALARO.DMS Id
        /// </summary>
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        /// <summary>
        /// (ColumnID: 411) QUALARO.DMS Print GUID
        /// </summary>
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        /// <summary>
        /// (ColumnID: 62) Date of Update
        /// </summary>
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        /// <summary>
        /// (ColumnID: 321) Update Full Time
        /// </summary>
        [Column("UpdateTS", false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }

        /// <summary>
        /// (ColumnID: 17) Total Tax
        /// </summary>
        [Column("VatSum", false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }
        #endregion
        #region Variables
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<int> _ownerCode;
        private ValueColumn<string> _project;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<ORDN.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;
        #endregion
        #region Constructor
        public ORDNRow()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _cardCode, columns[ORDN.CardCode]);
            SetColumn(ref _cntctCode, columns[ORDN.CntctCode]);
            SetColumn(ref _docDate, columns[ORDN.DocDate]);
            SetColumn(ref _docEntry, columns[ORDN.DocEntry]);
            SetColumn(ref _docNum, columns[ORDN.DocNum]);
            SetColumn(ref _draftKey, columns["DraftKey"]);
            SetColumn(ref _numAtCard, columns[ORDN.NumAtCard]);
            SetColumn(ref _ownerCode, columns[ORDN.OwnerCode]);
            SetColumn(ref _project, columns[ORDN.Project]);
            SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[ORDN.UpdateDate]);
            SetColumn(ref _updateTS, columns[ORDN.UpdateTS]);
            SetColumn(ref _vatSum, columns[ORDN.VatSum]);
        }
        #endregion
        #region Build Record Functions
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _project, values, valuesAreDbValues);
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
            UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> values = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _cardCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, values, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, values, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _project, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, values, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, values, valuesAreDbValues);
            return values;
        }
        #endregion
        #region Functions
        public ORDNRow Clone()
        {
            return Clone<ORDNRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { ORDN.DocEntry };
        }

        public override string[] GetPrimaryKeys()
        {
            return new[] { _docEntry.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _docEntry, keys[0], false);
                return Result.SuccessResult;
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
        }

        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
        #endregion
        #region Functions - IContactColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetContact()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetContactColumn()
        {
            return ORDN.CntctCode;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetContactColumn().
        /// </summary>
        public int GetContact()
        {
            return _cntctCode.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetContactColumn() to the passed in contact.
        /// </summary>
        public void SetContact(int contact)
        {
            UpdateColumn(ref _cntctCode, contact, false);
        }
        #endregion
        #region Functions - ICustomerColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetCustomer()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetCustomerColumn()
        {
            return ORDN.CardCode;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetCustomerColumn(), or null of none is set.
        /// </summary>
        public string GetCustomer()
        {
            return _cardCode.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetCustomerColumn() to the passed in customer.
        /// </summary>
        public void SetCustomer(string customer)
        {
            UpdateColumn(ref _cardCode, customer, false);
        }
        #endregion
        #region Functions - IDateColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetDate()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetDateColumn()
        {
            return ORDN.DocDate;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetDateColumn(), or DateTime.MinValue if it is null.
        /// </summary>
        public DateTime GetDate()
        {
            return _docDate.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetDateColumn() to the passed in date.
        /// </summary>
        public void SetDate(DateTime date)
        {
            UpdateColumn(ref _docDate, date, false);
        }
        #endregion
        #region Functions - IDocNumColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetDocNum()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetDocNumColumn()
        {
            return ORDN.DocNum;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetDocNumColumn() as text.
        /// </summary>
        public string GetDocNum()
        {
            return _docNum.Value.ToString();
        }

        /// <summary>
        /// Sets the value of the column indentified by GetDocNumColumn() to the passed in docNum.
        /// </summary>
        public void SetDocNum(string docNum)
        {
            UpdateColumn(ref _docNum, docNum, false);
        }
        #endregion
        #region Functions - IDraftKeyColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetDraftKey()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetDraftKeyColumn()
        {
            return ORDN.DraftKey;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetDraftKeyColumn().
        /// </summary>
        public int GetDraftKey()
        {
            return _draftKey.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetDraftKeyColumn() to the passed in draftKey.
        /// </summary>
        public void SetDraftKey(int draftKey)
        {
            UpdateColumn(ref _draftKey, draftKey, false);
        }
        #endregion
        #region Functions - IReferenceColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetReference()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetReferenceColumn()
        {
            return ORDN.NumAtCard;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetReferenceColumn(), or null if it is null.
        /// </summary>
        public string GetReference()
        {
            return _numAtCard.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetReferenceColumn() to the passed in reference.
        /// </summary>
        public void SetReference(string reference)
        {
            UpdateColumn(ref _numAtCard, reference, false);
        }
        #endregion
        #region Functions - IUpdateDateColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetUpdateDate()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetUpdateDateColumn()
        {
            return ORDN.UpdateDate;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetUpdateDateColumn(), or DateTime.MinValue if it is null.
        /// </summary>
        public DateTime GetUpdateDate()
        {
            return _updateDate.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetUpdateDateColumn() to the passed in updateDate.
        /// </summary>
        public void SetUpdateDate(DateTime updateDate)
        {
            UpdateColumn(ref _updateDate, updateDate, false);
        }
        #endregion
        #region Functions - IUpdateTimeColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetUpdateTime()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetUpdateTimeColumn()
        {
            return ORDN.UpdateTS;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetUpdateTimeColumn(), or 0 if it is null.
        /// </summary>
        public int GetUpdateTime()
        {
            return _updateTS.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetUpdateTimeColumn() to the passed in updateTime.
        /// </summary>
        public void SetUpdateTime(int updateTime)
        {
            UpdateColumn(ref _updateTS, updateTime, false);
        }
        #endregion
        #region Functions - IVatColumn
        /// <summary>
        /// Returns the name of the column that gets values for GetVat()
        /// </summary>
        /// <returns>TableName.ColumnName</returns>
        public string GetVatColumn()
        {
            return ORDN.VatSum;
        }

        /// <summary>
        /// Returns the value of the column indentified by GetVatColumn(), or 0 if it is null.
        /// </summary>
        public decimal GetVat()
        {
            return _vatSum.Value;
        }

        /// <summary>
        /// Sets the value of the column indentified by GetVatColumn() to the passed in vat.
        /// </summary>
        public void SetVat(decimal vat)
        {
            UpdateColumn(ref _vatSum, vat, false);
        }
        #endregion
    }
}
