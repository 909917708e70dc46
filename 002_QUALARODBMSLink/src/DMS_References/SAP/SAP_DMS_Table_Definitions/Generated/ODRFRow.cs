/*
 * Represents one row of the table named by TableName, holding thirty typed column wrappers, one
 * per database column. Each column is described by a Column attribute, and coded columns also
 * carry ValidValue attributes that link a stored code to an enum member. The constructor binds
 * every field from GetPropertyColumns, and from then on the properties, the base-class hooks and
 * the interface methods all share those same fields. UpdateColumnValues fills the fields from a
 * dictionary of values, and GetColumnValues builds a column/value dictionary from them, so loading
 * and saving walk one field list. DocEntry is the single primary key, and nine small Get/Set
 * groups expose selected columns through the column interfaces the class implements.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {
  /// <summary>
  /// TableName is not declared in this class, so the attribute uses the constant found through the
  /// ODRF base type.
  /// </summary>
  [Table(TableName, "Entwurf / Draft (oDrafts)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
  public class ODRFRow : ODRF , IContactColumn , ICustomerColumn , IDateColumn , IDocNumColumn , IDraftKeyColumn , IReferenceColumn , IUpdateDateColumn , IUpdateTimeColumn , IVatColumn {
    #region Fields
    /// <summary>
    /// Each field is passed by ref to SetColumn in the constructor, to UpdateColumnFromValues and
    /// to AddColumnToDictionary. A new column therefore needs an entry in all three lists and a
    /// property, or this class never binds, loads or returns it.
    /// </summary>
    private ValueColumn<string> _cardCode;
    private ValueColumn<string> _cardName;
    private ValueColumn<int> _cntctCode;
    private ValueColumn<decimal> _discSum;
    private ValueColumn<decimal> _discSumFC;
    private ValueColumn<string> _docCur;
    private ValueColumn<DateTime> _docDate;
    private ValueColumn<DateTime> _docDueDate;
    /// <summary>
    /// Backs the only primary-key column; GetPrimaryKeys and SetPrimaryKeys read and write this
    /// field directly.
    /// </summary>
    private ValueColumn<int> _docEntry;
    private ValueColumn<int> _docNum;
    private ValueColumn<decimal> _docTotal;
    private ValueColumn<decimal> _docTotalFC;
    private ValueColumn<DocTypes> _docType;
    /// <summary>
    /// The database column for this field is spelled draftKey, with a lower-case d, while its
    /// property and its constructor lookup key both use DraftKey.
    /// </summary>
    private ValueColumn<int> _draftKey;
    private ValueColumn<string> _numAtCard;
    private ValueColumn<ObjTypes> _objType;
    private ValueColumn<string> _project;
    /// <summary>
    /// The four _qualaRo_ fields and the three _cKSDMS fields map to database columns whose names
    /// carry a U_ prefix that their property names lack.
    /// </summary>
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
    private ValueColumn<WddStatuses> _wddStatus;
    #endregion //Fields
    
    #region Properties
    /// <summary>
    /// BP Code
    /// </summary>
    [Column("CardCode", false, true, OdbcType.NVarChar, 15, true, null, "BP Code", null, 12, false)]
    public ValueColumn<string> CardCode {
      // CardCode is also read and written by GetCustomer and SetCustomer, which serve
      // ICustomerColumn.
      get { return _cardCode; }
      // A property assignment passes a whole ValueColumn to UpdateColumn, while the interface
      // setters further down pass a raw value together with false.
      set { UpdateColumn(ref _cardCode, value); }
    }
    /// <summary>
    /// BP Name
    /// </summary>
    [Column("CardName", false, false, OdbcType.NVarChar, 100, false, null, "BP Name", null, 13, false)]
    public ValueColumn<string> CardName {
      get { return _cardName; }
      set { UpdateColumn(ref _cardName, value); }
    }
    /// <summary>
    /// Contact Person
    /// </summary>
    [Column("CntctCode", false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
    public ValueColumn<int> CntctCode {
      // CntctCode is the int column behind GetContact and SetContact for IContactColumn.
      get { return _cntctCode; }
      set { UpdateColumn(ref _cntctCode, value); }
    }
    /// <summary>
    /// Total Discount
    /// </summary>
    [Column("DiscSum", false, false, OdbcType.Decimal, 21, false, null, "Total Discount", null, 20, false)]
    public ValueColumn<decimal> DiscSum {
      get { return _discSum; }
      set { UpdateColumn(ref _discSum, value); }
    }
    /// <summary>
    /// Total Discount (FC)
    /// </summary>
    [Column("DiscSumFC", false, false, OdbcType.Decimal, 21, false, null, "Total Discount (FC)", null, 21, false)]
    public ValueColumn<decimal> DiscSumFC {
      get { return _discSumFC; }
      set { UpdateColumn(ref _discSumFC, value); }
    }
    /// <summary>
    /// Document Currency
    /// </summary>
    [Column("DocCur", false, false, OdbcType.NVarChar, 3, false, null, "Document Currency", null, 22, false)]
    public ValueColumn<string> DocCur {
      get { return _docCur; }
      set { UpdateColumn(ref _docCur, value); }
    }
    /// <summary>
    /// Posting Date
    /// </summary>
    [Column("DocDate", false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
    public ValueColumn<DateTime> DocDate {
      // DocDate is the column that IDateColumn exposes; DocDueDate is not reached through any
      // interface in this class.
      get { return _docDate; }
      set { UpdateColumn(ref _docDate, value); }
    }
    /// <summary>
    /// Due Date
    /// </summary>
    [Column("DocDueDate", false, false, OdbcType.DateTime, 16, false, null, "Due Date", null, 11, false)]
    public ValueColumn<DateTime> DocDueDate {
      get { return _docDueDate; }
      set { UpdateColumn(ref _docDueDate, value); }
    }
    /// <summary>
    /// Internal Number
    /// </summary>
    [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
    public ValueColumn<int> DocEntry {
      // DocEntry is the only column whose second Column argument is true, and GetPrimaryKeyColumns
      // names it as the sole key.
      get { return _docEntry; }
      set { UpdateColumn(ref _docEntry, value); }
    }
    /// <summary>
    /// Document Number
    /// </summary>
    [Column("DocNum", false, true, OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
    public ValueColumn<int> DocNum {
      // Stored as an int, but IDocNumColumn exposes it as a string through GetDocNum and
      // SetDocNum.
      get { return _docNum; }
      set { UpdateColumn(ref _docNum, value); }
    }
    /// <summary>
    /// Document Total
    /// </summary>
    [Column("DocTotal", false, false, OdbcType.Decimal, 21, false, null, "Document Total", null, 24, false)]
    public ValueColumn<decimal> DocTotal {
      get { return _docTotal; }
      set { UpdateColumn(ref _docTotal, value); }
    }
    /// <summary>
    /// Document Total (FC)
    /// </summary>
    [Column("DocTotalFC", false, false, OdbcType.Decimal, 21, false, null, "Document Total (FC)", null, 25, false)]
    public ValueColumn<decimal> DocTotalFC {
      get { return _docTotalFC; }
      set { UpdateColumn(ref _docTotalFC, value); }
    }
    /// <summary>
    /// Document Type
    /// 
    /// "I" = Item
    /// "S" = Service
    /// </summary>
    [Column("DocType", false, false, OdbcType.NVarChar, 1, false, "I", "Document Type", null, 2, false)]
    [ValidValue("I", "Item", DocTypes.Item)]
    [ValidValue("S", "Service", DocTypes.Service)]
    public ValueColumn<DocTypes> DocType {
      // The stored one-letter code is matched through the ValidValue attributes, so "I" pairs with
      // DocTypes.Item and "S" with DocTypes.Service.
      get { return _docType; }
      set { UpdateColumn(ref _docType, value); }
    }
    /// <summary>
    /// Document Draft Internal ID
    /// </summary>
    [Column("draftKey", false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
    public ValueColumn<int> DraftKey {
      get { return _draftKey; }
      set { UpdateColumn(ref _draftKey, value); }
    }
    /// <summary>
    /// BP Reference No.
    /// </summary>
    [Column("NumAtCard", false, true, OdbcType.NVarChar, 100, true, null, "BP Reference No.", null, 15, false)]
    public ValueColumn<string> NumAtCard {
      // NumAtCard is the column that IReferenceColumn reads and writes.
      get { return _numAtCard; }
      set { UpdateColumn(ref _numAtCard, value); }
    }
    /// <summary>
    /// Object Type
    /// 
    /// "1250000001" = Inventory Transfer Request
    /// "13" = A/R Invoice
    /// "132" = Correction Invoice
    /// "14" = A/R Credit Memo
    /// "1470000113" = Purchase Request
    /// "15" = Delivery
    /// "16" = Returns
    /// "163" = A/P Correction Invoice
    /// "164" = A/P Correction Invoice Reversal
    /// "165" = A/R Correction Invoice
    /// "166" = A/R Correction Invoice Reversal
    /// "17" = Sales Order
    /// "18" = A/P Invoice
    /// "19" = A/P Credit Memo
    /// "20" = Goods Receipt PO
    /// "203" = A/R Down Payment
    /// "204" = A/P Down Payment
    /// "21" = Goods Return
    /// "22" = Purchase Order
    /// "23" = Sales Quotation
    /// "540000006" = Purchase Quotation
    /// "59" = Goods Receipt
    /// "60" = Goods Issue
    /// "67" = Inventory Transfers
    /// </summary>
    [Column("ObjType", false, true, OdbcType.NVarChar, 20, false, null, "Object Type", null, 9, false)]
    [ValidValue("1250000001", "Inventory Transfer Request", ObjTypes.InventoryTransferRequest)]
    [ValidValue("13", "A/R Invoice", ObjTypes.ARInvoice)]
    [ValidValue("132", "Correction Invoice", ObjTypes.CorrectionInvoice)]
    [ValidValue("14", "A/R Credit Memo", ObjTypes.ARCreditMemo)]
    [ValidValue("1470000113", "Purchase Request", ObjTypes.PurchaseRequest)]
    [ValidValue("15", "Delivery", ObjTypes.Delivery)]
    [ValidValue("16", "Returns", ObjTypes.Returns)]
    [ValidValue("163", "A/P Correction Invoice", ObjTypes.APCorrectionInvoice)]
    [ValidValue("164", "A/P Correction Invoice Reversal", ObjTypes.APCorrectionInvoiceReversal)]
    [ValidValue("165", "A/R Correction Invoice", ObjTypes.ARCorrectionInvoice)]
    [ValidValue("166", "A/R Correction Invoice Reversal", ObjTypes.ARCorrectionInvoiceReversal)]
    [ValidValue("17", "Sales Order", ObjTypes.SalesOrder)]
    [ValidValue("18", "A/P Invoice", ObjTypes.APInvoice)]
    [ValidValue("19", "A/P Credit Memo", ObjTypes.APCreditMemo)]
    [ValidValue("20", "Goods Receipt PO", ObjTypes.GoodsReceiptPO)]
    [ValidValue("203", "A/R Down Payment", ObjTypes.ARDownPayment)]
    [ValidValue("204", "A/P Down Payment", ObjTypes.APDownPayment)]
    [ValidValue("21", "Goods Return", ObjTypes.GoodsReturn)]
    [ValidValue("22", "Purchase Order", ObjTypes.PurchaseOrder)]
    [ValidValue("23", "Sales Quotation", ObjTypes.SalesQuotation)]
    [ValidValue("540000006", "Purchase Quotation", ObjTypes.PurchaseQuotation)]
    [ValidValue("59", "Goods Receipt", ObjTypes.GoodsReceipt)]
    [ValidValue("60", "Goods Issue", ObjTypes.GoodsIssue)]
    [ValidValue("67", "Inventory Transfers", ObjTypes.InventoryTransfers)]
    public ValueColumn<ObjTypes> ObjType {
      // The codes are NVarChar text of up to 20 characters and are matched as whole strings. For
      // example, "13", "132" and "1250000001" are three separate codes, for ObjTypes.ARInvoice,
      // ObjTypes.CorrectionInvoice and ObjTypes.InventoryTransferRequest.
      get { return _objType; }
      set { UpdateColumn(ref _objType, value); }
    }
    /// <summary>
    /// Project Code
    /// </summary>
    [Column("Project", false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
    public ValueColumn<string> Project {
      get { return _project; }
      set { UpdateColumn(ref _project, value); }
    }
    /// <summary>
    /// Adc Search Field 1
    /// </summary>
    [Column("U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
    public ValueColumn<string> QUALARO_AdcSearch1 {
      // This property and the ones that follow read and write columns whose database names begin
      // with U_, as given in their Column attributes.
      get { return _qualaRo_AdcSearch1; }
      set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
    }
    /// <summary>
    /// Adc Search Field 2
    /// </summary>
    [Column("U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
    public ValueColumn<string> QUALARO_AdcSearch2 {
      get { return _qualaRo_AdcSearch2; }
      set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
    }
    /// <summary>
    /// QUALARO.DMS Adr Reference
    /// </summary>
    [Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
    public ValueColumn<string> QUALARO_AdrDocRef {
      get { return _qualaRo_AdrDocRef; }
      set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
    }
    /// <summary>
    /// QUALARO.DMS Barcode Id
    /// </summary>
    [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
    public ValueColumn<string> QUALARO_BarcodeID {
      get { return _qualaRo_BarcodeID; }
      set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
    }
    /// <summary>
    /// QUALARO.DMS Send eINVOICE
    /// 
    /// "B" = BP Default
    /// "G" = Yes - Generate new
    /// "N" = No
    /// "S" = No - Sent
    /// "Y" = Yes
    /// </summary>
    [Column("U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
    [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
    [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
    [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
    [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
    [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
    public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV {
      // The five one-letter codes pair with QUALARO_Send_eINVs members through the ValidValue
      // attributes; for example, a stored "S" corresponds to No_Sent.
      get { return _qualaRo_Send_eINV; }
      set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
    }
    /// <summary>
    /// QUALARO.DMS File Id
    /// </summary>
    [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
    public ValueColumn<int> CKSDMSFILEID {
      // CKSDMSFILEID and CKSDMSID are int columns, unlike the string-typed CKSDMSPRINTGUID column
      // below them.
      get { return _cKSDMSFILEID; }
      set { UpdateColumn(ref _cKSDMSFILEID, value); }
    }
    /// <summary>
    /// QUALARO.DMS Id
    /// </summary>
    [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
    public ValueColumn<int> CKSDMSID {
      get { return _cKSDMSID; }
      set { UpdateColumn(ref _cKSDMSID, value); }
    }
    /// <summary>
    /// QUALARO.DMS Print GUID
    /// </summary>
    [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
    public ValueColumn<string> CKSDMSPRINTGUID {
      get { return _cKSDMSPRINTGUID; }
      set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
    }
    /// <summary>
    /// Date of Update
    /// </summary>
    [Column("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
    public ValueColumn<DateTime> UpdateDate {
      // UpdateDate backs IUpdateDateColumn, and UpdateTS below backs IUpdateTimeColumn, so the two
      // interfaces use separate columns.
      get { return _updateDate; }
      set { UpdateColumn(ref _updateDate, value); }
    }
    /// <summary>
    /// Update Full Time
    /// </summary>
    [Column("UpdateTS", false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
    public ValueColumn<int> UpdateTS {
      // Held as an int; GetUpdateTime and SetUpdateTime read and write this value unchanged.
      get { return _updateTS; }
      set { UpdateColumn(ref _updateTS, value); }
    }
    /// <summary>
    /// Total Tax
    /// </summary>
    [Column("VatSum", false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
    public ValueColumn<decimal> VatSum {
      // VatSum is the column behind IVatColumn; the FC column VatSumFC is not reachable through
      // that interface.
      get { return _vatSum; }
      set { UpdateColumn(ref _vatSum, value); }
    }
    /// <summary>
    /// Tax Amount (FC)
    /// </summary>
    [Column("VatSumFC", false, false, OdbcType.Decimal, 21, false, null, "Tax Amount (FC)", null, 18, false)]
    public ValueColumn<decimal> VatSumFC {
      get { return _vatSumFC; }
      set { UpdateColumn(ref _vatSumFC, value); }
    }
    /// <summary>
    /// Authorization Status
    /// 
    /// "-" = Without
    /// "A" = Generated by Authorizer
    /// "C" = Canceled
    /// "N" = Rejected
    /// "P" = Generated
    /// "W" = Pending
    /// "Y" = Approved
    /// </summary>
    [Column("WddStatus", false, false, OdbcType.NVarChar, 1, false, "-", "Authorization Status", null, 82, false)]
    [ValidValue("-", "Without", WddStatuses.Without)]
    [ValidValue("A", "Generated by Authorizer", WddStatuses.GeneratedByAuthorizer)]
    [ValidValue("C", "Canceled", WddStatuses.Canceled)]
    [ValidValue("N", "Rejected", WddStatuses.Rejected)]
    [ValidValue("P", "Generated", WddStatuses.Generated)]
    [ValidValue("W", "Pending", WddStatuses.Pending)]
    [ValidValue("Y", "Approved", WddStatuses.Approved)]
    public ValueColumn<WddStatuses> WddStatus {
      // The stored code "-" pairs with WddStatuses.Without, and each letter code pairs with its
      // own member through the ValidValue attributes.
      get { return _wddStatus; }
      set { UpdateColumn(ref _wddStatus, value); }
    }
    #endregion //Properties
    
    #region Constructors
    /// <summary>
    /// Runs the base constructor first and then binds every field to its column description. Until
    /// this finishes, the getters and the interface methods cannot rely on the fields.
    /// </summary>
    public ODRFRow() : base() {
      // Fetched once and reused for all thirty lookups below.
      var propertyColumns = GetPropertyColumns();
      SetColumn(ref _cardCode, propertyColumns[ODRF.CardCode]);
      SetColumn(ref _cardName, propertyColumns[ODRF.CardName]);
      SetColumn(ref _cntctCode, propertyColumns[ODRF.CntctCode]);
      SetColumn(ref _discSum, propertyColumns[ODRF.DiscSum]);
      SetColumn(ref _discSumFC, propertyColumns[ODRF.DiscSumFC]);
      SetColumn(ref _docCur, propertyColumns[ODRF.DocCur]);
      SetColumn(ref _docDate, propertyColumns[ODRF.DocDate]);
      SetColumn(ref _docDueDate, propertyColumns[ODRF.DocDueDate]);
      SetColumn(ref _docEntry, propertyColumns[ODRF.DocEntry]);
      SetColumn(ref _docNum, propertyColumns[ODRF.DocNum]);
      SetColumn(ref _docTotal, propertyColumns[ODRF.DocTotal]);
      SetColumn(ref _docTotalFC, propertyColumns[ODRF.DocTotalFC]);
      SetColumn(ref _docType, propertyColumns[ODRF.DocType]);
      // Looked up with the property name DraftKey, not the column name draftKey from its
      // attribute.
      SetColumn(ref _draftKey, propertyColumns["DraftKey"]);
      SetColumn(ref _numAtCard, propertyColumns[ODRF.NumAtCard]);
      SetColumn(ref _objType, propertyColumns[ODRF.ObjType]);
      SetColumn(ref _project, propertyColumns[ODRF.Project]);
      // These eight keys are literal strings rather than ODRF constants, and each one matches a
      // property name without the database column's U_ prefix; for example, "QUALARO_AdcSearch1"
      // is used instead of "U_QUALARO_AdcSearch1".
      SetColumn(ref _qualaRo_AdcSearch1, propertyColumns["QUALARO_AdcSearch1"]);
      SetColumn(ref _qualaRo_AdcSearch2, propertyColumns["QUALARO_AdcSearch2"]);
      SetColumn(ref _qualaRo_AdrDocRef, propertyColumns["QUALARO_AdrDocRef"]);
      SetColumn(ref _qualaRo_BarcodeID, propertyColumns["QUALARO_BarcodeID"]);
      SetColumn(ref _qualaRo_Send_eINV, propertyColumns["QUALARO_Send_eINV"]);
      SetColumn(ref _cKSDMSFILEID, propertyColumns["CKSDMSFILEID"]);
      SetColumn(ref _cKSDMSID, propertyColumns["CKSDMSID"]);
      SetColumn(ref _cKSDMSPRINTGUID, propertyColumns["CKSDMSPRINTGUID"]);
      SetColumn(ref _updateDate, propertyColumns[ODRF.UpdateDate]);
      SetColumn(ref _updateTS, propertyColumns[ODRF.UpdateTS]);
      SetColumn(ref _vatSum, propertyColumns[ODRF.VatSum]);
      SetColumn(ref _vatSumFC, propertyColumns[ODRF.VatSumFC]);
      SetColumn(ref _wddStatus, propertyColumns[ODRF.WddStatus]);
    }
    #endregion //Constructors
    
    #region TableDefinitionBase overrides
    /// <summary>
    /// Applies one dictionary to all thirty fields in declaration order. The single
    /// valuesAreDbValues flag is forwarded unchanged to every call, so it describes the whole
    /// dictionary at once. How a name absent from values is handled is left to
    /// UpdateColumnFromValues.
    /// </summary>
    internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
      UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _cardName, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _discSum, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _discSumFC, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docCur, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docDueDate, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docTotal, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docTotalFC, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _docType, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
      UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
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
      UpdateColumnFromValues(ref _wddStatus, values, valuesAreDbValues);
    }
    
    /// <summary>
    /// Creates a new dictionary on each call and adds one (Column, value) entry per field, in the
    /// same order as UpdateColumnValues, with the flag forwarded to each call. Because the
    /// dictionary is new every time, adding or removing entries in the result does not change this
    /// row.
    /// </summary>
    internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues) {
      var retVal = new Dictionary<string, (Column column, object value)>();
      AddColumnToDictionary(ref _cardCode, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _cardName, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _cntctCode, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _discSum, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _discSumFC, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docCur, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docDate, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docDueDate, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docEntry, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docNum, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docTotal, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docTotalFC, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _docType, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _draftKey, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _numAtCard, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _objType, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _project, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _qualaRo_AdcSearch1, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _qualaRo_AdcSearch2, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _qualaRo_AdrDocRef, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _qualaRo_BarcodeID, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _qualaRo_Send_eINV, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _cKSDMSFILEID, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _cKSDMSID, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _cKSDMSPRINTGUID, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _updateDate, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _updateTS, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _vatSum, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _vatSumFC, retVal, valuesAreDbValues);
      AddColumnToDictionary(ref _wddStatus, retVal, valuesAreDbValues);
      return retVal;
    }
    #endregion //TableDefinitionBase overrides
    
    #region Public Methods
    /// <summary>
    /// Creates a deep copy of the values in this object in a new object
    /// </summary>
    /// <returns>The new object</returns>
    public new ODRFRow Clone() {
      // Calls the generic base Clone with the concrete type so callers get an ODRFRow without
      // casting. The new modifier hides the base Clone rather than overriding it, so a call
      // through a base-typed reference runs the base version instead.
      return Clone<ODRFRow>(this);
    }
    /// <summary>
    /// Gets the columns' names that make up the database's primary key
    /// </summary>
    /// <returns>Enumerable of column names</returns>
    public override string[] GetPrimaryKeyColumns() {
      // Returns the column-name constant, so the key is named by ODRF.DocEntry rather than by the
      // property.
      return new[] {ODRF.DocEntry };
    }
    /// <summary>
    /// Returns an array of the current primary key values for this data object
    /// </summary>
    /// <returns>The array of primary key values</returns>
    public override string[] GetPrimaryKeys() {
      // Converts the int key to text; for example, a DocEntry of 42 gives the array {"42"}. Its
      // length and order match GetPrimaryKeyColumns.
      return new[] { _docEntry.Value.ToString() };
    }
    /// <summary>
    /// Sets the primary keys from the supplied array
    /// </summary>
    /// <param name="keys">The primary keys</param>
    /// <returns>Result of set</returns>
    public override Result SetPrimaryKeys(params string[] keys) {
      // Exactly one key is accepted. Null, an empty array or two keys such as {"42", "7"} all fail
      // here before any field is touched.
      if (keys == null || keys.Length != 1) {
        return Result.Fail("Invalid set of keys");
      }
      try {
        // The key arrives as a string for an int column. Any exception thrown during this update
        // is caught below and returned as a failed Result instead of propagating.
        UpdateColumn(ref _docEntry, keys[0], false);
        return Result.SuccessResult;
      } catch (Exception e) {
        return e.AsResult("Unable to set all keys");
      }
    }
    public override int GetPrimaryKeyCount() {
      // Fixed at 1 to match the one-element arrays from GetPrimaryKeyColumns and GetPrimaryKeys
      // and the length check in SetPrimaryKeys.
      return 1;
    }
    /// <summary>
    /// Each group of three methods from here on serves one of the nine interfaces in the class
    /// declaration. The first returns the ODRF column-name constant, the second reads the bound
    /// field's Value, and the third writes a raw value through UpdateColumn with false.
    /// </summary>
    public string GetContactColumn() {
      return ODRF.CntctCode;
    }
    public int GetContact() {
      // Reads Value straight from the field, so it depends on the constructor having bound
      // _cntctCode.
      return _cntctCode.Value;
    }
    public void SetContact(int contact) {
      UpdateColumn(ref _cntctCode, contact, false);
    }
    public string GetCustomerColumn() {
      return ODRF.CardCode;
    }
    /// <summary>
    /// Customer here means CardCode; CardName is not part of ICustomerColumn.
    /// </summary>
    public string GetCustomer() {
      return _cardCode.Value;
    }
    public void SetCustomer(string customer) {
      UpdateColumn(ref _cardCode, customer, false);
    }
    public string GetDateColumn() {
      return ODRF.DocDate;
    }
    /// <summary>
    /// Returns the posting date column DocDate, not DocDueDate.
    /// </summary>
    public DateTime GetDate() {
      return _docDate.Value;
    }
    public void SetDate(DateTime date) {
      UpdateColumn(ref _docDate, date, false);
    }
    public string GetDocNumColumn() {
      return ODRF.DocNum;
    }
    public string GetDocNum() {
      // DocNum is an int, so the string view is its ToString form; for example, 1005 becomes
      // "1005". SetDocNum goes the other way, handing the string to UpdateColumn for the int
      // field.
      return _docNum.Value.ToString();
    }
    public void SetDocNum(string docNum) {
      UpdateColumn(ref _docNum, docNum, false);
    }
    public string GetDraftKeyColumn() {
      return ODRF.DraftKey;
    }
    public int GetDraftKey() {
      // Returns the stored int unchanged, with no special handling for any particular key value.
      return _draftKey.Value;
    }
    public void SetDraftKey(int draftKey) {
      UpdateColumn(ref _draftKey, draftKey, false);
    }
    public string GetReferenceColumn() {
      return ODRF.NumAtCard;
    }
    public string GetReference() {
      // Reference means the NumAtCard column, which is a string of up to 100 characters.
      return _numAtCard.Value;
    }
    public void SetReference(string reference) {
      UpdateColumn(ref _numAtCard, reference, false);
    }
    public string GetUpdateDateColumn() {
      return ODRF.UpdateDate;
    }
    public DateTime GetUpdateDate() {
      return _updateDate.Value;
    }
    public void SetUpdateDate(DateTime updateDate) {
      UpdateColumn(ref _updateDate, updateDate, false);
    }
    public string GetUpdateTimeColumn() {
      return ODRF.UpdateTS;
    }
    public int GetUpdateTime() {
      // Returns the raw int from UpdateTS; it is not combined with UpdateDate.
      return _updateTS.Value;
    }
    public void SetUpdateTime(int updateTime) {
      UpdateColumn(ref _updateTS, updateTime, false);
    }
    public string GetVatColumn() {
      return ODRF.VatSum;
    }
    /// <summary>
    /// Returns VatSum only; VatSumFC is never read here.
    /// </summary>
    public decimal GetVat() {
      return _vatSum.Value;
    }
    public void SetVat(decimal vat) {
      UpdateColumn(ref _vatSum, vat, false);
    }
    #endregion //Public Methods
  }
}
