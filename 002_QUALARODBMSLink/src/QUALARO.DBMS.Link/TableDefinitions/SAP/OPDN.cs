/*
 * Maps one row of the table named by OPDN.TableName onto typed ValueColumn fields so the row can
 * be loaded, read, changed and exported through the shared table-definition base. Each field has a
 * property whose Column attribute holds its metadata. The constructor binds every field to that
 * metadata, UpdateColumnValues fills the fields from a name-keyed dictionary, and GetColumnValues
 * exports them again. DocEntry is the single primary key. The interface methods at the end let
 * role-based code reach the contact, customer, date, document number, draft key, reference, update
 * stamp and tax columns without knowing this type.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Concrete row type that inherits the column-name constants from OPDN and implements one
    /// interface per role, so generic code can ask which column plays that role and read or set its
    /// value.
    /// </summary>
    [Table(OPDN.TableName, "Wareneingang / Goods Receipt PO (oPurchaseDeliveryNotes)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OPDNRow : OPDN, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {
        /// <summary>
        /// Backing store, one field per mapped column. Every field is bound in the constructor and
        /// must also appear in UpdateColumnValues and GetColumnValues, because those methods touch
        /// only the fields they name; a column left out of either list would not be loaded or
        /// exported.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<decimal> _discSumFC;
        private ValueColumn<string> _docCur;
        private ValueColumn<System.DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        private ValueColumn<decimal> _docRate;
        private ValueColumn<decimal> _docTotal;
        private ValueColumn<decimal> _docTotalFC;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<int> _ownerCode;
        private ValueColumn<string> _project;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        /// <summary>
        /// Typed as the nested OPDN.QUALARO_Send_eINVs enum instead of a string; the ValidValue
        /// attributes on its property tie each stored letter to one enum member.
        /// </summary>
        private ValueColumn<OPDN.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<System.DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;
        private ValueColumn<decimal> _vatSumFC;
        
        /// <summary>
        /// Each property's getter returns the ValueColumn wrapper itself, not the raw value, and
        /// its setter goes through UpdateColumn instead of overwriting the field directly.
        /// </summary>
        [Column(OPDN.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }
        
        [Column(OPDN.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
        public ValueColumn<int> CntctCode
        {
            get => _cntctCode;
            set => UpdateColumn(ref _cntctCode, value);
        }
        
        [Column(OPDN.DiscSumFC, false, false, OdbcType.Decimal, 21, false, null, "Total Discount (FC)", null, 21, false)]
        public ValueColumn<decimal> DiscSumFC
        {
            get => _discSumFC;
            set => UpdateColumn(ref _discSumFC, value);
        }
        
        [Column(OPDN.DocCur, false, false, OdbcType.NVarChar, 3, false, null, "Document Currency", null, 22, false)]
        public ValueColumn<string> DocCur
        {
            get => _docCur;
            set => UpdateColumn(ref _docCur, value);
        }
        
        [Column(OPDN.DocDate, false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
        public ValueColumn<System.DateTime> DocDate
        {
            get => _docDate;
            set => UpdateColumn(ref _docDate, value);
        }
        
        /// <summary>
        /// Among this row's columns, only DocEntry passes true as the second Column argument, and
        /// it is the column that GetPrimaryKeyColumns reports.
        /// </summary>
        [Column(OPDN.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }
        
        [Column(OPDN.DocNum, false, true, OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }
        
        [Column(OPDN.DocRate, false, false, OdbcType.Decimal, 21, false, null, "Document Rate", null, 23, false)]
        public ValueColumn<decimal> DocRate
        {
            get => _docRate;
            set => UpdateColumn(ref _docRate, value);
        }
        
        [Column(OPDN.DocTotal, false, false, OdbcType.Decimal, 21, false, null, "Document Total", null, 24, false)]
        public ValueColumn<decimal> DocTotal
        {
            get => _docTotal;
            set => UpdateColumn(ref _docTotal, value);
        }
        
        [Column(OPDN.DocTotalFC, false, false, OdbcType.Decimal, 21, false, null, "Document Total (FC)", null, 25, false)]
        public ValueColumn<decimal> DocTotalFC
        {
            get => _docTotalFC;
            set => UpdateColumn(ref _docTotalFC, value);
        }
        
        /// <summary>
        /// The Column name here is the literal "draftKey" rather than an OPDN constant, and the
        /// constructor finds this column under the property name "DraftKey"; keep that key in step
        /// with the property if either is renamed.
        /// </summary>
        [Column("draftKey", false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }
        
        [Column(OPDN.NumAtCard, false, true, OdbcType.NVarChar, 100, true, null, "BP Reference No.", null, 15, false)]
        public ValueColumn<string> NumAtCard
        {
            get => _numAtCard;
            set => UpdateColumn(ref _numAtCard, value);
        }
        
        [Column(OPDN.OwnerCode, false, true, OdbcType.Int, 4, false, null, "Document Owner", null, 211, false)]
        public ValueColumn<int> OwnerCode
        {
            get => _ownerCode;
            set => UpdateColumn(ref _ownerCode, value);
        }
        
        [Column(OPDN.Project, false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }
        
        /// <summary>
        /// The U_ columns give their Column name as a literal and pass an extra string argument,
        /// such as "0;0;254", that the standard columns leave null; the constructor finds them by
        /// property name, not by the U_-prefixed name.
        /// </summary>
        [Column("U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }
        
        [Column("U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }
        
        [Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }
        
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        
        /// <summary>
        /// Stored as a one-character NVarChar. Each ValidValue maps one letter (B, G, N, S or Y) to
        /// a label and an enum member. "B", the letter mapped to BPDefault, is also the value
        /// passed in the Column attribute.
        /// </summary>
        [Column("U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
        [ValidValue("B", "BP Default", OPDN.QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", OPDN.QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", OPDN.QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", OPDN.QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", OPDN.QUALARO_Send_eINVs.Yes)]
        public ValueColumn<OPDN.QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        /// <summary>
        /// The integer U_ columns pass "2;0;11" where the string ones pass "0;0;" followed by their
        /// size, for example "0;0;36" for the 36-character column below.
        /// </summary>
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        
        [Column(OPDN.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
        public ValueColumn<System.DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }
        
        [Column(OPDN.UpdateTS, false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }
        
        /// <summary>
        /// This is the column that IVatColumn exposes; VatSumFC below cannot be reached through
        /// that interface.
        /// </summary>
        [Column(OPDN.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }
        
        [Column(OPDN.VatSumFC, false, false, OdbcType.Decimal, 21, false, null, "Tax Amount (FC)", null, 18, false)]
        public ValueColumn<decimal> VatSumFC
        {
            get => _vatSumFC;
            set => UpdateColumn(ref _vatSumFC, value);
        }
                
        /// <summary>
        /// Binds each backing field to its Column metadata. The standard columns are looked up with
        /// their OPDN constants, while draftKey and the U_ columns are looked up with their
        /// property-name strings. Renaming such a property therefore means changing its key here as
        /// well.
        /// </summary>
        public OPDNRow()
        {
            // The metadata is fetched once and reused for all the lookups below.
            var cols = GetPropertyColumns();
            SetColumn(ref _cardCode, cols[OPDN.CardCode]);
            SetColumn(ref _cntctCode, cols[OPDN.CntctCode]);
            SetColumn(ref _discSumFC, cols[OPDN.DiscSumFC]);
            SetColumn(ref _docCur, cols[OPDN.DocCur]);
            SetColumn(ref _docDate, cols[OPDN.DocDate]);
            SetColumn(ref _docEntry, cols[OPDN.DocEntry]);
            SetColumn(ref _docNum, cols[OPDN.DocNum]);
            SetColumn(ref _docRate, cols[OPDN.DocRate]);
            SetColumn(ref _docTotal, cols[OPDN.DocTotal]);
            SetColumn(ref _docTotalFC, cols[OPDN.DocTotalFC]);
            SetColumn(ref _draftKey, cols["DraftKey"]);
            SetColumn(ref _numAtCard, cols[OPDN.NumAtCard]);
            SetColumn(ref _ownerCode, cols[OPDN.OwnerCode]);
            SetColumn(ref _project, cols[OPDN.Project]);
            SetColumn(ref _qualaRo_AdcSearch1, cols["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, cols["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, cols["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, cols["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, cols["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, cols["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, cols["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, cols["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, cols[OPDN.UpdateDate]);
            SetColumn(ref _updateTS, cols[OPDN.UpdateTS]);
            SetColumn(ref _vatSum, cols[OPDN.VatSum]);
            SetColumn(ref _vatSumFC, cols[OPDN.VatSumFC]);
        }

        /// <summary>
        /// Gives each field its value from the dictionary, passing valuesAreDbValues unchanged to
        /// every call so that the base class decides how to treat database-form values. A column
        /// added to this row needs a line here too.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _discSumFC, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docCur, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docRate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docTotalFC, values, valuesAreDbValues);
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
            UpdateColumnFromValues(ref _vatSumFC, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, so the caller owns it. Fields are added in the
        /// order listed, each entry pairing the column metadata with its value, and
        /// valuesAreDbValues is passed through as in UpdateColumnValues.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var ret = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _cardCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _discSumFC, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docCur, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docRate, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotal, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotalFC, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _project, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSumFC, ret, valuesAreDbValues);
            return ret;
        }
        
        /// <summary>
        /// Typed wrapper over the base Clone&lt;T&gt;, so callers get an OPDNRow back without a
        /// cast.
        /// </summary>
        public OPDNRow Clone()
        {
            return Clone<OPDNRow>(this);
        }
        
        /// <summary>
        /// Names the key columns. The order here must match GetPrimaryKeys and SetPrimaryKeys,
        /// which for this table use only DocEntry.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                OPDN.DocEntry
            };
        }
        
        /// <summary>
        /// Returns the key as text; for example, a DocEntry of 42 yields { "42" }, the same string
        /// form that SetPrimaryKeys accepts.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _docEntry.Value.ToString()
            };
        }
        
        /// <summary>
        /// Accepts exactly one key. Null, or any other count, returns a failed Result before
        /// anything changes: ("7", "8") fails, while ("7") sets DocEntry from the string. An
        /// exception from UpdateColumn is caught and returned as a failed Result, so callers must
        /// check the Result instead of expecting a throw.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if ((keys == null) || (keys.Length != 1)) { return Result.Fail("Invalid set of keys"); }
            try
            {
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception ex) { return ex.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1, matching the one-element arrays above and the length check in
        /// SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        /// <summary>
        /// The interface members come in threes: a Get...Column method that names the column
        /// playing the role, plus a getter and a setter that work on its field. These setters pass
        /// false as UpdateColumn's third argument, while the properties use the two-argument form.
        /// </summary>
        public string GetContactColumn() 
        { 
            return OPDN.CntctCode;
        }

        public int GetContact()
        {
            // Returns the unwrapped Value of the contact field, not the ValueColumn wrapper that
            // the CntctCode property gives.
            return _cntctCode.Value;
        }

        public void SetContact(int contact)
        {
            UpdateColumn(ref _cntctCode, contact, false);
        }

        /// <summary>
        /// The customer role is served by CardCode.
        /// </summary>
        public string GetCustomerColumn() 
        { 
            return OPDN.CardCode;
        }

        public string GetCustomer()
        {
            return _cardCode.Value;
        }

        public void SetCustomer(string customer)
        {
            UpdateColumn(ref _cardCode, customer, false);
        }

        public string GetDateColumn() 
        { 
            return OPDN.DocDate;
        }

        public System.DateTime GetDate()
        {
            return _docDate.Value;
        }

        public void SetDate(System.DateTime date)
        {
            UpdateColumn(ref _docDate, date, false);
        }
        
        public string GetDocNumColumn() 
        { 
            return OPDN.DocNum;
        }

        /// <summary>
        /// DocNum is an int column, but IDocNumColumn works in strings. The value is turned into
        /// text here (1005 becomes "1005"), and SetDocNum passes its string to UpdateColumn the
        /// same way SetPrimaryKeys does.
        /// </summary>
        public string GetDocNum()
        {
            return _docNum.Value.ToString();
        }

        public void SetDocNum(string docNum)
        {
            UpdateColumn(ref _docNum, docNum, false);
        }
        
        public string GetDraftKeyColumn()
        {
            return OPDN.DraftKey;
        }

        /// <summary>
        /// Returns the unwrapped draft key value held in the field that the "draftKey" Column
        /// attribute describes.
        /// </summary>
        public int GetDraftKey()
        {
            return _draftKey.Value;
        }

        public void SetDraftKey(int draftKey)
        {
            UpdateColumn(ref _draftKey, draftKey, false);
        }

        /// <summary>
        /// The reference role is served by NumAtCard.
        /// </summary>
        public string GetReferenceColumn() 
        { 
            return OPDN.NumAtCard;
        }

        public string GetReference()
        {
            return _numAtCard.Value;
        }

        public void SetReference(string reference)
        {
            UpdateColumn(ref _numAtCard, reference, false);
        }
        
        /// <summary>
        /// The update date and the update time are two separate columns: UpdateDate holds a
        /// DateTime, and UpdateTS below holds an int.
        /// </summary>
        public string GetUpdateDateColumn() 
        { 
            return OPDN.UpdateDate;
        }

        public System.DateTime GetUpdateDate()
        {
            return _updateDate.Value;
        }

        public void SetUpdateDate(System.DateTime updateDate)
        {
            UpdateColumn(ref _updateDate, updateDate, false);
        }

        /// <summary>
        /// The update-time role is served by UpdateTS, which is read and set as an int.
        /// </summary>
        public string GetUpdateTimeColumn() 
        { 
            return OPDN.UpdateTS;
        }

        public int GetUpdateTime()
        {
            return _updateTS.Value;
        }

        public void SetUpdateTime(int updateTime)
        {
            UpdateColumn(ref _updateTS, updateTime, false);
        }

        /// <summary>
        /// The VAT role is served by VatSum only, so GetVat and SetVat never touch VatSumFC.
        /// </summary>
        public string GetVatColumn() 
        { 
            return OPDN.VatSum;
        }

        public decimal GetVat()
        {
            return _vatSum.Value;
        }

        public void SetVat(decimal vat)
        {
            UpdateColumn(ref _vatSum, vat, false);
        }
    }
}
