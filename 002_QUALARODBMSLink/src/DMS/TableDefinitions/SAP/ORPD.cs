/*
 * Describes one document header table for the QUALARO DBMS link layer. A row class holds each
 * column of table ORPC as a typed ValueColumn and gives access to it, and an abstract ORPD class
 * supplies column name constants and the e-invoice flag enum. The constructor binds every backing
 * field to the column metadata that GetPropertyColumns returns. After that, UpdateColumnValues
 * loads values in from a name-keyed dictionary and GetColumnValues exports them as column/value
 * pairs. The key methods work only on DocEntry, and the interface methods expose a fixed subset of
 * columns to generic code that does not know this table.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Binds the row class to table "ORPC" with ColumnsOnly modification permission. The nine
    /// interfaces each add a column name, a getter and a setter for one column, so shared code can
    /// handle contact, customer, date, document number, draft key, reference, update date, update
    /// time and tax through the same calls on any table that implements them.
    /// </summary>
    [Table("ORPC", "Eingangsgutschrift / A/P Credit Memo (oPurchaseCreditNotes)",
        false, true, true, false, true, QUALARO.DBMS.Link.Table.ModificationPermission.ColumnsOnly)]
    public class ORPCRow : ORPC,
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
        /// <summary>
        /// Each field holds one column's definition and current value and is bound in the
        /// constructor. Every field appears in three parallel lists: the constructor,
        /// UpdateColumnValues and GetColumnValues. A new column needs a field, a property and an
        /// entry in all three lists, or it will not be bound, loaded or exported.
        /// </summary>
        private QUALARO.DBMS.Link.ValueColumn<string> _cardCode;
        private QUALARO.DBMS.Link.ValueColumn<int> _cntctCode;
        private QUALARO.DBMS.Link.ValueColumn<decimal> _discSumFC;
        private QUALARO.DBMS.Link.ValueColumn<System.DateTime> _docDate;
        /// <summary>
        /// Backs the single primary key column; GetPrimaryKeys, SetPrimaryKeys and
        /// GetPrimaryKeyColumns all read or write this field and no other.
        /// </summary>
        private QUALARO.DBMS.Link.ValueColumn<int> _docEntry;
        private QUALARO.DBMS.Link.ValueColumn<int> _docNum;
        private QUALARO.DBMS.Link.ValueColumn<decimal> _docTotalFC;
        private QUALARO.DBMS.Link.ValueColumn<int> _draftKey;
        private QUALARO.DBMS.Link.ValueColumn<string> _numAtCard;
        private QUALARO.DBMS.Link.ValueColumn<int> _ownerCode;
        private QUALARO.DBMS.Link.ValueColumn<string> _project;
        private QUALARO.DBMS.Link.ValueColumn<string> _qualaRo_AdcSearch1;
        private QUALARO.DBMS.Link.ValueColumn<string> _qualaRo_AdcSearch2;
        private QUALARO.DBMS.Link.ValueColumn<string> _qualaRo_AdrDocRef;
        private QUALARO.DBMS.Link.ValueColumn<string> _qualaRo_BarcodeID;
        /// <summary>
        /// Typed with the nested enum rather than string, so callers see enum members while the
        /// column itself is declared as a one-character NVarChar.
        /// </summary>
        private QUALARO.DBMS.Link.ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private QUALARO.DBMS.Link.ValueColumn<int> _cKSDMSFILEID;
        private QUALARO.DBMS.Link.ValueColumn<int> _cKSDMSID;
        private QUALARO.DBMS.Link.ValueColumn<string> _cKSDMSPRINTGUID;
        private QUALARO.DBMS.Link.ValueColumn<System.DateTime> _updateDate;
        private QUALARO.DBMS.Link.ValueColumn<int> _updateTS;
        /// <summary>
        /// VatSum is the tax total exposed through IVatColumn; the foreign-currency amount in
        /// _vatSumFC is reachable only through its own property.
        /// </summary>
        private QUALARO.DBMS.Link.ValueColumn<decimal> _vatSum;
        private QUALARO.DBMS.Link.ValueColumn<decimal> _vatSumFC;

        /// <summary>
        /// Customer/Vendor Code (max. 15 symbols)
        /// </summary>
        [Column(ORPC.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code",
            null, 12, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> CardCode
        {
            get { return _cardCode; }
            // Like every setter in this class, it hands the new column object to the base
            // UpdateColumn together with a reference to the field instead of assigning the field
            // directly, so all property writes go through that one base method.
            set { UpdateColumn(ref _cardCode, value); }
        }

        /// <summary>
        /// Contact Person
        /// </summary>
        [Column(ORPC.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person",
            null, 51, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CntctCode
        {
            get { return _cntctCode; }
            set { UpdateColumn(ref _cntctCode, value); }
        }

        /// <summary>
        /// Total Discount (FC)
        /// </summary>
        [Column(ORPC.DiscSumFC, false, false, OdbcType.Decimal, 21, false, null, "Total Discount (FC)",
            null, 21, false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DiscSumFC
        {
            get { return _discSumFC; }
            set { UpdateColumn(ref _discSumFC, value); }
        }

        /// <summary>
        /// Posting Date
        /// </summary>
        [Column(ORPC.DocDate, false, true, OdbcType.DateTime, 16, true, null, "Posting Date",
            null, 10, false)]
        public QUALARO.DBMS.Link.ValueColumn<System.DateTime> DocDate
        {
            get { return _docDate; }
            set { UpdateColumn(ref _docDate, value); }
        }

        /// <summary>
        /// Internal Number (max. 11 symbols)
        /// </summary>
        [Column(ORPC.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number",
            null, 0, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            // DocEntry's Column attribute is the only one here whose second argument is true, and
            // it is the one column that GetPrimaryKeyColumns names as the key.
            set { UpdateColumn(ref _docEntry, value); }
        }

        /// <summary>
        /// Document Number
        /// </summary>
        [Column(ORPC.DocNum, false, true, OdbcType.Int, 4, true, null, "Document Number",
            null, 1, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DocNum
        {
            get { return _docNum; }
            // DocNum holds an int, but the IDocNumColumn methods further down pass it in and out
            // as a string.
            set { UpdateColumn(ref _docNum, value); }
        }

        /// <summary>
        /// Document Total (FC)
        /// </summary>
        [Column(ORPC.DocTotalFC, false, false, OdbcType.Decimal, 21, false, null, "Document Total (FC)",
            null, 25, false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DocTotalFC
        {
            get { return _docTotalFC; }
            set { UpdateColumn(ref _docTotalFC, value); }
        }

        /// <summary>
        /// Document Draft Internal ID (max. 11 symbols)
        /// </summary>
        [Column(ORPC.DraftKey, false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID",
            null, 83, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DraftKey
        {
            // The Column attribute for this column gives "-1" as its default value and is read
            // through the IDraftKeyColumn methods.
            get { return _draftKey; }
            set { UpdateColumn(ref _draftKey, value); }
        }

        /// <summary>
        /// BP Reference No. (max. 100 symbols)
        /// </summary>
        [Column(ORPC.NumAtCard, false, true, OdbcType.NVarChar, 100, true, null, "BP Reference No.",
            null, 15, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> NumAtCard
        {
            get { return _numAtCard; }
            set { UpdateColumn(ref _numAtCard, value); }
        }

        /// <summary>
        /// Document Owner (max. 11 symbols)
        /// </summary>
        [Column(ORPC.OwnerCode, false, true, OdbcType.Int, 4, false, null, "Document Owner",
            null, 211, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> OwnerCode
        {
            get { return _ownerCode; }
            set { UpdateColumn(ref _ownerCode, value); }
        }

        /// <summary>
        /// Project Code (max. 20 symbols)
        /// </summary>
        [Column(ORPC.Project, false, true, OdbcType.NVarChar, 20, true, null, "Project Code",
            null, 135, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> Project
        {
            get { return _project; }
            set { UpdateColumn(ref _project, value); }
        }

        /// <summary>
        /// Adc Search Field 1 (max. 254 symbols)
        /// </summary>
        [Column(ORPC.QUALARO_AdcSearch1, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1",
            "0;0;254", 430, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdcSearch1
        {
            get { return _qualaRo_AdcSearch1; }
            set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
        }

        /// <summary>
        /// Adc Search Field 2 (max. 254 symbols)
        /// </summary>
        [Column(ORPC.QUALARO_AdcSearch2, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2",
            "0;0;254", 431, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdcSearch2
        {
            get { return _qualaRo_AdcSearch2; }
            set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
        }

        /// <summary>
        /// QUALARO.DMS Adr Reference (max. 100 symbols)
        /// </summary>
        [Column(ORPC.QUALARO_AdrDocRef, false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference",
            "0;0;100", 412, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdrDocRef
        {
            get { return _qualaRo_AdrDocRef; }
            set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
        }

        /// <summary>
        /// QUALARO.DMS Barcode Id (max. 50 symbols)
        /// </summary>
        [Column(ORPC.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id",
            "0;0;50", 413, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }

        /// <summary>
        /// QUALARO.DMS Send eINVOICE (max. 1 symbols)
        /// </summary>
        [Column(ORPC.QUALARO_Send_eINV, false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE",
            "0;0;1", 432, false)]
        [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public QUALARO.DBMS.Link.ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            // The five ValidValue attributes pair the letters B, G, N, S and Y with the five enum
            // members. The attribute default "B" matches BPDefault, so the letter, display text
            // and member of each pairing must stay aligned when one of them changes.
            get { return _qualaRo_Send_eINV; }
            set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
        }
        /// <summary>
        /// QUALARO.DMS File Id (max. 11 symbols)
        /// </summary>
        [Column(ORPC.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id",
            "2;0;11", 410, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CKSDMSFILEID
        {
            // CKSDMSFILEID, CKSDMSID and CKSDMSPRINTGUID are plain properties here; no interface
            // method of this class reads or writes them.
            get { return _cKSDMSFILEID; }
            set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }

        /// <summary>
        /// QUALARO.DMS Id (max. 11 symbols)
        /// </summary>
        [Column(ORPC.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id",
            "2;0;11", 409, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn(ref _cKSDMSID, value); }
        }

        /// <summary>
        /// QUALARO.DMS Print GUID (max. 36 symbols)
        /// </summary>
        [Column(ORPC.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID",
            "0;0;36", 411, false)]
        public QUALARO.DBMS.Link.ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }

        /// <summary>
        /// Date of Update
        /// </summary>
        [Column(ORPC.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update",
            null, 62, false)]
        public QUALARO.DBMS.Link.ValueColumn<System.DateTime> UpdateDate
        {
            // UpdateDate and UpdateTS back IUpdateDateColumn and IUpdateTimeColumn respectively,
            // so both interfaces see the same fields as these properties.
            get { return _updateDate; }
            set { UpdateColumn(ref _updateDate, value); }
        }

        /// <summary>
        /// Update Full Time (max. 11 symbols)
        /// </summary>
        [Column(ORPC.UpdateTS, false, true, OdbcType.Int, 4, true, null, "Update Full Time",
            null, 321, false)]
        public QUALARO.DBMS.Link.ValueColumn<int> UpdateTS
        {
            get { return _updateTS; }
            set { UpdateColumn(ref _updateTS, value); }
        }

        /// <summary>
        /// Total Tax
        /// </summary>
        [Column(ORPC.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Total Tax",
            null, 17, false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> VatSum
        {
            get { return _vatSum; }
            set { UpdateColumn(ref _vatSum, value); }
        }

        /// <summary>
        /// Tax Amount (FC)
        /// </summary>
        [Column(ORPC.VatSumFC, false, false, OdbcType.Decimal, 21, false, null, "Tax Amount (FC)",
            null, 18, false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> VatSumFC
        {
            // Not covered by IVatColumn; GetVat and SetVat use _vatSum only.
            get { return _vatSumFC; }
            set { UpdateColumn(ref _vatSumFC, value); }
        }

        /// <summary>
        /// Binding happens once per instance, before any caller can use the properties. The getters
        /// return the fields as the constructor left them, so an instance is only usable after
        /// every SetColumn below has run.
        /// </summary>
        public ORPCRow()
        {
            // Fetches the column metadata keyed by column name. Each field below is bound to the
            // entry whose key matches its column.
            var columns = GetPropertyColumns();

            SetColumn(ref _cardCode, columns[ORPC.CardCode]);
            SetColumn(ref _cntctCode, columns[ORPC.CntctCode]);
            SetColumn(ref _discSumFC, columns[ORPC.DiscSumFC]);
            SetColumn(ref _docDate, columns[ORPC.DocDate]);
            SetColumn(ref _docEntry, columns[ORPC.DocEntry]);
            SetColumn(ref _docNum, columns[ORPC.DocNum]);
            SetColumn(ref _docTotalFC, columns[ORPC.DocTotalFC]);
            // This line and the lines for the QUALARO and CKSDMS columns below index with string
            // literals rather than ORPC constants. Each literal must stay equal to the key
            // GetPropertyColumns uses for that column, because changing a constant elsewhere does
            // not update these lookups.
            SetColumn(ref _draftKey, columns["DraftKey"]);
            SetColumn(ref _numAtCard, columns[ORPC.NumAtCard]);
            SetColumn(ref _ownerCode, columns[ORPC.OwnerCode]);
            SetColumn(ref _project, columns[ORPC.Project]);
            SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[ORPC.UpdateDate]);
            SetColumn(ref _updateTS, columns[ORPC.UpdateTS]);
            SetColumn(ref _vatSum, columns[ORPC.VatSum]);
            SetColumn(ref _vatSumFC, columns[ORPC.VatSumFC]);

        }
        /// <summary>
        /// Copies values from the name-keyed dictionary into each of the 23 fields and passes
        /// valuesAreDbValues through unchanged, so the caller decides whether the entries are raw
        /// database values. The list must match the fields bound in the constructor one for one.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _discSumFC, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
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
        /// Exports the same 23 fields as a dictionary of column definition and value, passing
        /// valuesAreDbValues through to each AddColumnToDictionary call.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, so the caller owns the result and changes
            // to it do not affect this row.
            Dictionary<string, (Column ColumnInfo, object value)> result = new Dictionary<string, (Column ColumnInfo, object value)>();
            AddColumnToDictionary(ref _cardCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _discSumFC, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotalFC, result, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, result, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, result, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _project, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, result, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, result, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSumFC, result, valuesAreDbValues);
            return result;
        }
        /// <summary>
        /// Delegates to the static generic Clone on TableDefinitionBase, typed to ORPCRow so the
        /// caller gets the row type back without a cast.
        /// </summary>
        public ORPCRow Clone()
        {
            return TableDefinitionBase.Clone<ORPCRow>(this);
        }
        /// <summary>
        /// Names the one key column. Its length of 1 agrees with GetPrimaryKeyCount and with the
        /// single element that GetPrimaryKeys returns.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { ORPC.DocEntry };
        }

        public override string[] GetPrimaryKeys()
        {
            // Converts the int DocEntry value to text. For example, DocEntry 42 yields the array {
            // "42" }, in the same order as GetPrimaryKeyColumns.
            return new string[] { _docEntry.Value.ToString() };
        }

        /// <summary>
        /// Accepts exactly one key as text and writes it into DocEntry. For example, { "42" }
        /// reaches UpdateColumn, while null, an empty array or { "1", "2" } return a failure before
        /// any column is touched.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Rejects a null array and any count other than one, because DocEntry is the only key
            // column.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The text key goes to the int DocEntry column through the three-argument
                // UpdateColumn overload, the same overload the interface setters use.
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception thrown while setting the key becomes a failed Result instead of
                // propagating, so callers must check the returned Result rather than catch.
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        /// <summary>
        /// Fixed at 1 to match the single DocEntry key used by the other key methods.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        /// <summary>
        /// The name, getter and setter for the contact column follow the pattern used by every
        /// interface below: the column name comes from an ORPC constant, and the value is read from
        /// or written to the same field that backs the property.
        /// </summary>
        public string GetContactColumn()
        {
            return ORPC.CntctCode;
        }

        public int GetContact()
        {
            return _cntctCode.Value;
        }

        /// <summary>
        /// Unlike the property setter, this passes a raw int to UpdateColumn with false as the
        /// third argument. All interface setters in this class use that same call form.
        /// </summary>
        public void SetContact(int contact)
        {
            UpdateColumn(ref _cntctCode, contact, false);
        }

        public string GetCustomerColumn()
        {
            return ORPC.CardCode;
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
            return ORPC.DocDate;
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
            return ORPC.DocNum;
        }

        /// <summary>
        /// The int document number is returned as text. For example, DocNum 1005 returns "1005".
        /// </summary>
        public string GetDocNum()
        {
            return _docNum.Value.ToString();
        }

        /// <summary>
        /// Takes the document number as a string and passes it to the int column's UpdateColumn,
        /// the same way SetPrimaryKeys handles its text key.
        /// </summary>
        public void SetDocNum(string docNum)
        {
            UpdateColumn(ref _docNum, docNum, false);
        }

        public string GetDraftKeyColumn()
        {
            return ORPC.DraftKey;
        }

        public int GetDraftKey()
        {
            return _draftKey.Value;
        }

        public void SetDraftKey(int draftKey)
        {
            UpdateColumn(ref _draftKey, draftKey, false);
        }

        public string GetReferenceColumn()
        {
            return ORPC.NumAtCard;
        }

        public string GetReference()
        {
            return _numAtCard.Value;
        }

        public void SetReference(string reference)
        {
            UpdateColumn(ref _numAtCard, reference, false);
        }

        public string GetUpdateDateColumn()
        {
            return ORPC.UpdateDate;
        }

        public System.DateTime GetUpdateDate()
        {
            return _updateDate.Value;
        }

        public void SetUpdateDate(System.DateTime updateDate)
        {
            UpdateColumn(ref _updateDate, updateDate, false);
        }

        public string GetUpdateTimeColumn()
        {
            return ORPC.UpdateTS;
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
        /// The tax interface is tied to VatSum, the local-currency total, not to VatSumFC.
        /// </summary>
        public string GetVatColumn()
        {
            return ORPC.VatSum;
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
    /// <summary>
    /// Groups the column name strings for table "ORPD" and the e-invoice enum under one abstract
    /// base of TableDefinitionBase, so the names can be used as compile-time constants in
    /// attributes and lookups.
    /// </summary>
    public abstract class ORPD : TableDefinitionBase
    {
        public const string TableName = "ORPD";
        public const string CardCode = "CardCode";
        public const string CntctCode = "CntctCode";
        public const string DocDate = "DocDate";
        public const string DocEntry = "DocEntry";
        public const string DocNum = "DocNum";
        public const string DraftKey = "draftKey";
        public const string NumAtCard = "NumAtCard";
        public const string OwnerCode = "OwnerCode";
        public const string Project = "Project";
        /// <summary>
        /// The U_ prefix marks user-defined fields in SAP Business One, which is why the property
        /// names drop it and the stored column names keep it.
        /// </summary>
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTS = "UpdateTS";
        public const string VatSum = "VatSum";

        /// <summary>
        /// The members have the implicit numbers 0 to 4 in declaration order. The ValidValue
        /// attributes on the QUALARO_Send_eINV column pair each member with a one-letter code, so
        /// reordering members changes those numbers but not the letter pairings.
        /// </summary>
        public enum QUALARO_Send_eINVs
        {
            BPDefault,
            Yes_GenerateNew,
            No,
            No_Sent,
            Yes
        }
    }
}
