/*
 * Maps one row of the delivery-document table onto typed ValueColumn properties. Each Column
 * attribute describes a database column, and the constructor binds every backing field to its
 * Column metadata. The internal UpdateColumnValues and GetColumnValues methods move all 26 fields
 * in and out of name-keyed dictionaries. DocEntry alone forms the primary key, which is read and
 * set as strings. The interface methods at the end expose selected columns under common names:
 * contact, customer, posting date, document number, draft key, reference, update date and time,
 * and tax. Shared code can use them without knowing this table's column names.
 */
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link.TableDefinitions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The row class inherits ODLN and implements one interface for each accessor group at the end
    /// of the class. Each interface method reads or writes one specific backing field directly
    /// rather than going through the public property.
    /// </summary>
    [Table(TableName, "Lieferung / Delivery (oDeliveryNotes)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ODLNRow : ODLN, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {
        /// <summary>
        /// Backing fields, one for each mapped column. Each must also be listed in the constructor,
        /// UpdateColumnValues and GetColumnValues, because those methods name every field
        /// explicitly. A field left out of any of them is not bound, refreshed or exported.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<decimal> _discSumFC;
        private ValueColumn<string> _docCur;
        private ValueColumn<DateTime> _docDate;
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
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;
        private ValueColumn<decimal> _vatSumFC;
        /// <summary>
        /// Every property has the same shape: the getter returns the backing ValueColumn, and the
        /// setter hands the new one to UpdateColumn by reference. In the Column attributes the
        /// second argument is true only on DocEntry, the single column that GetPrimaryKeyColumns
        /// returns.
        /// </summary>
        [Column(ODLN.CardCode, false, true, System.Data.Odbc.OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
        public ValueColumn<string> CardCode { get => _cardCode; set => UpdateColumn(ref _cardCode, value); }
        [Column(ODLN.CntctCode, false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
        public ValueColumn<int> CntctCode { get => _cntctCode; set => UpdateColumn(ref _cntctCode, value); }
        [Column(ODLN.DiscSumFC, false, false, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "Total Discount in FC", null, 21, false)]
        public ValueColumn<decimal> DiscSumFC { get => _discSumFC; set => UpdateColumn(ref _discSumFC, value); }
        [Column(ODLN.DocCur, false, false, System.Data.Odbc.OdbcType.NVarChar, 3, false, null, "Document Currency", null, 22, false)]
        public ValueColumn<string> DocCur { get => _docCur; set => UpdateColumn(ref _docCur, value); }
        [Column(ODLN.DocDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
        public ValueColumn<DateTime> DocDate { get => _docDate; set => UpdateColumn(ref _docDate, value); }
        [Column(ODLN.DocEntry, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Numerator", null, 0, false)]
        public ValueColumn<int> DocEntry { get => _docEntry; set => UpdateColumn(ref _docEntry, value); }
        [Column(ODLN.DocNum, false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
        public ValueColumn<int> DocNum { get => _docNum; set => UpdateColumn(ref _docNum, value); }
        [Column(ODLN.DocRate, false, false, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "Document Rate", null, 23, false)]
        public ValueColumn<decimal> DocRate { get => _docRate; set => UpdateColumn(ref _docRate, value); }
        [Column(ODLN.DocTotal, false, false, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "Document Total", null, 24, false)]
        public ValueColumn<decimal> DocTotal { get => _docTotal; set => UpdateColumn(ref _docTotal, value); }
        [Column(ODLN.DocTotalFC, false, false, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "Document Total in FC", null, 25, false)]
        public ValueColumn<decimal> DocTotalFC { get => _docTotalFC; set => UpdateColumn(ref _docTotalFC, value); }
        /// <summary>
        /// The attribute names the database column "draftKey" in lower camel case, while the
        /// constructor looks the field up under the property name "DraftKey". The attribute also
        /// gives the column a default of "-1".
        /// </summary>
        [Column("draftKey", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey { get => _draftKey; set => UpdateColumn(ref _draftKey, value); }
        [Column(ODLN.NumAtCard, false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15, false)]
        public ValueColumn<string> NumAtCard { get => _numAtCard; set => UpdateColumn(ref _numAtCard, value); }
        [Column(ODLN.OwnerCode, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Document Owner", null, 211, false)]
        public ValueColumn<int> OwnerCode { get => _ownerCode; set => UpdateColumn(ref _ownerCode, value); }
        [Column(ODLN.Project, false, true, System.Data.Odbc.OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
        public ValueColumn<string> Project { get => _project; set => UpdateColumn(ref _project, value); }
        /// <summary>
        /// Custom columns carry a "U_" prefix in their database names, but the constructor looks
        /// them up by the property names without it. The constructor's lookup keys are therefore
        /// property names, not these database names.
        /// </summary>
        [Column("U_QUALARO_AdcSearch1", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1 { get => _qualaRo_AdcSearch1; set => UpdateColumn(ref _qualaRo_AdcSearch1, value); }
        [Column("U_QUALARO_AdcSearch2", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2 { get => _qualaRo_AdcSearch2; set => UpdateColumn(ref _qualaRo_AdcSearch2, value); }
        [Column("U_QUALARO_AdrDocRef", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef { get => _qualaRo_AdrDocRef; set => UpdateColumn(ref _qualaRo_AdrDocRef, value); }
        [Column("U_QUALARO_BarcodeID", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
        public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }
        /// <summary>
        /// The stored one-character code is paired with a QUALARO_Send_eINVs member through the
        /// ValidValue attributes. For example, a stored "S" corresponds to No_Sent, and the column
        /// default "B" corresponds to BPDefault.
        /// </summary>
        [Column("U_QUALARO_Send_eINV", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
        [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV { get => _qualaRo_Send_eINV; set => UpdateColumn(ref _qualaRo_Send_eINV, value); }
        [Column("U_CKSDMSFILEID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }
        [Column("U_CKSDMSID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }
        [Column("U_CKSDMSPRINTGUID", false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        [Column(ODLN.UpdateDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
        public ValueColumn<DateTime> UpdateDate { get => _updateDate; set => UpdateColumn(ref _updateDate, value); }
        [Column(ODLN.UpdateTS, false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
        public ValueColumn<int> UpdateTS { get => _updateTS; set => UpdateColumn(ref _updateTS, value); }
        [Column(ODLN.VatSum, false, true, System.Data.Odbc.OdbcType.Numeric, 21, true, null, "Total Tax", null, 17, false)]
        public ValueColumn<decimal> VatSum { get => _vatSum; set => UpdateColumn(ref _vatSum, value); }
        [Column(ODLN.VatSumFC, false, false, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "Tax Amount (FC)", null, 18, false)]
        public ValueColumn<decimal> VatSumFC { get => _vatSumFC; set => UpdateColumn(ref _vatSumFC, value); }
        /// <summary>
        /// Fetches the Column metadata for every property once and binds each backing field to its
        /// entry. The ReadOnlyDictionary indexer throws KeyNotFoundException for an absent key, so
        /// renaming a property without changing its key here makes construction fail.
        /// </summary>
        public ODLNRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _cardCode, columns[ODLN.CardCode]);
            SetColumn(ref _cntctCode, columns[ODLN.CntctCode]);
            SetColumn(ref _discSumFC, columns[ODLN.DiscSumFC]);
            SetColumn(ref _docCur, columns[ODLN.DocCur]);
            SetColumn(ref _docDate, columns[ODLN.DocDate]);
            SetColumn(ref _docEntry, columns[ODLN.DocEntry]);
            SetColumn(ref _docNum, columns[ODLN.DocNum]);
            SetColumn(ref _docRate, columns[ODLN.DocRate]);
            SetColumn(ref _docTotal, columns[ODLN.DocTotal]);
            SetColumn(ref _docTotalFC, columns[ODLN.DocTotalFC]);
            SetColumn(ref _draftKey, columns["DraftKey"]);
            SetColumn(ref _numAtCard, columns[ODLN.NumAtCard]);
            SetColumn(ref _ownerCode, columns[ODLN.OwnerCode]);
            SetColumn(ref _project, columns[ODLN.Project]);
            SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[ODLN.UpdateDate]);
            SetColumn(ref _updateTS, columns[ODLN.UpdateTS]);
            SetColumn(ref _vatSum, columns[ODLN.VatSum]);
            SetColumn(ref _vatSumFC, columns[ODLN.VatSumFC]);
        }
        /// <summary>
        /// Refreshes all 26 fields from a name-keyed value dictionary. The valuesAreDbValues flag
        /// is passed unchanged to each call, so the caller decides for the whole row whether the
        /// values are in database form. This override touches only the fields listed here.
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
        /// Builds a new dictionary on every call, with one entry for each of the 26 fields. The
        /// local tuple's element names Column and Value differ in case from those in the return
        /// type, which C# tuple conversion ignores.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column Column, object Value)> values = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _cardCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _discSumFC, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docCur, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docRate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotal, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotalFC, values, valuesAreDbValues);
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
            AddColumnToDictionary(ref _vatSumFC, values, valuesAreDbValues);
            return values;
        }
        /// <summary>
        /// Typed wrapper over the base Clone&lt;T&gt;, so callers get the copy as an ODLNRow
        /// without a cast.
        /// </summary>
        public ODLNRow Clone()
        {
            return Clone<ODLNRow>(this);
        }
        /// <summary>
        /// DocEntry alone is the key. GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount all
        /// assume exactly this one entry, so changing the key means changing all four methods
        /// together.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { ODLN.DocEntry };
        }
        /// <summary>
        /// Returns the key as text: for a DocEntry of 17 the result is { "17" }.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _docEntry.Value.ToString() };
        }
        /// <summary>
        /// Accepts exactly one key string. A null array or any other count, such as ("1", "2"),
        /// returns the "Invalid set of keys" failure without touching DocEntry. The string goes to
        /// the string-taking UpdateColumn overload for the int column. Any exception from that
        /// assignment is returned as a failed Result rather than thrown.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Must agree with the single-key length that SetPrimaryKeys checks and the one-element
        /// arrays the other key methods return.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        /// <summary>
        /// The contact accessors map IContactColumn onto CntctCode. Like every setter below,
        /// SetContact writes the backing field through UpdateColumn with false as the last
        /// argument, the same call SetPrimaryKeys uses, rather than through the property setter.
        /// </summary>
        public string GetContactColumn()
        {
            return ODLN.CntctCode;
        }

        public int GetContact()
        {
            return _cntctCode.Value;
        }

        public void SetContact(int contact)
        {
            UpdateColumn(ref _cntctCode, contact, false);
        }

        /// <summary>
        /// The customer accessors map ICustomerColumn onto CardCode, the customer/vendor code
        /// column.
        /// </summary>
        public string GetCustomerColumn()
        {
            return ODLN.CardCode;
        }

        public string GetCustomer()
        {
            return _cardCode.Value;
        }

        public void SetCustomer(string customer)
        {
            UpdateColumn(ref _cardCode, customer, false);
        }

        /// <summary>
        /// The date accessors use DocDate, the column its attribute labels the posting date.
        /// </summary>
        public string GetDateColumn()
        {
            return ODLN.DocDate;
        }

        public DateTime GetDate()
        {
            return _docDate.Value;
        }

        public void SetDate(DateTime date)
        {
            UpdateColumn(ref _docDate, date, false);
        }

        /// <summary>
        /// DocNum is an int column, but the interface handles it as text. GetDocNum formats the
        /// value, so 1042 becomes "1042". SetDocNum passes the string to the string-taking
        /// UpdateColumn overload.
        /// </summary>
        public string GetDocNumColumn()
        {
            return ODLN.DocNum;
        }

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
            return ODLN.DraftKey;
        }

        /// <summary>
        /// Reads the same field whose attribute sets a column default of "-1".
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
        /// The reference accessors map IReferenceColumn onto NumAtCard, the customer/vendor
        /// reference number.
        /// </summary>
        public string GetReferenceColumn()
        {
            return ODLN.NumAtCard;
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
        /// Update date and update time are separate columns: UpdateDate holds a DateTime and
        /// UpdateTS an int. They are exposed through IUpdateDateColumn and IUpdateTimeColumn
        /// respectively.
        /// </summary>
        public string GetUpdateDateColumn()
        {
            return ODLN.UpdateDate;
        }

        public DateTime GetUpdateDate()
        {
            return _updateDate.Value;
        }

        public void SetUpdateDate(DateTime updateDate)
        {
            UpdateColumn(ref _updateDate, updateDate, false);
        }

        public string GetUpdateTimeColumn()
        {
            return ODLN.UpdateTS;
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
        /// The tax accessors use VatSum ("Total Tax"), not VatSumFC ("Tax Amount (FC)"). VatSumFC
        /// is reachable only through its property.
        /// </summary>
        public string GetVatColumn()
        {
            return ODLN.VatSum;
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
