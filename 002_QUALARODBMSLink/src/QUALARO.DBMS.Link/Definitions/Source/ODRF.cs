namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Draft tabel voor documenten en items
    /// </summary>
    public abstract class ODRF : TableDefinitionBase
    {
        /// <summary>
        /// Table name "ODRF"
        /// </summary>
        public const string TableName = "ODRF";
        /// <summary>
        /// Column Customer/Vendor Code "CardCode"
        /// </summary>
        public const string CardCode = "CardCode";
        /// <summary>
        /// Column Customer/Vendor Name "CardName"
        /// </summary>
        public const string CardName = "CardName";
        /// <summary>
        /// Column Contact Person "CntctCode"
        /// </summary>
        public const string CntctCode = "CntctCode";
        /// <summary>
        /// Column Total Discount(SC) "DiscSum"
        /// </summary>
        public const string DiscSum = "DiscSum";
        /// <summary>
        /// Column Total Discount(FC) "DiscSumFC"
        /// </summary>
        public const string DiscSumFC = "DiscSumFC";
        /// <summary>
        /// Column Currency "DocCur"
        /// </summary>
        public const string DocCur = "DocCur";
        /// <summary>
        /// Column Posting Date "DocDate"
        /// </summary>
        public const string DocDate = "DocDate";
        /// <summary>
        /// Column Due Date "DocDueDate"
        /// </summary>
        public const string DocDueDate = "DocDueDate";
        /// <summary>
        /// Column Numerator "DocEntry"
        /// </summary>
        public const string DocEntry = "DocEntry";
        /// <summary>
        /// Column Document Number "DocNum"
        /// </summary>
        public const string DocNum = "DocNum";
        /// <summary>
        /// Column Document Total "DocTotal"
        /// </summary>
        public const string DocTotal = "DocTotal";
        /// <summary>
        /// Column Document Total (FC) "DocTotalFC"
        /// </summary>
        public const string DocTotalFC = "DocTotalFC";
        /// <summary>
        /// Column Document Type "DocType"
        /// </summary>
        public const string DocType = "DocType";
        /// <summary>
        /// Column Document Draft Internal ID "draftKey"
        /// </summary>
        public const string DraftKey = "draftKey";
        /// <summary>
        /// Column Customer/Vendor Ref. No. "NumAtCard"
        /// </summary>
        public const string NumAtCard = "NumAtCard";
        /// <summary>
        /// Column Document Object Code "ObjType"
        /// </summary>
        public const string ObjType = "ObjType";
        /// <summary>
        /// Column Project Code "Project"
        /// </summary>
        public const string Project = "Project";
        /// <summary>
        /// Column Adc Search Field 1 "U_QUALARO_AdcSearch1"
        /// </summary>
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        /// <summary>
        /// Column Adc Search Field 2 "U_QUALARO_AdcSearch2"
        /// </summary>
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        /// <summary>
        /// Column QUALARO.DMS Adr Reference "U_QUALARO_AdrDocRef"
        /// </summary>
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        /// <summary>
        /// Column QUALARO.DMS Barcode Id "U_QUALARO_BarcodeID"
        /// </summary>
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        /// <summary>
        /// Column QUALARO.DMS Send eINVOICE "U_QUALARO_Send_eINV"
        /// </summary>
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        /// <summary>
        /// Column QUALARO.DMS File Id "U_CKSDMSFILEID"
        /// </summary>
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        /// <summary>
        /// Column QUALARO.DMS Id "U_CKSDMSID"
        /// </summary>
        public const string CKSDMSID = "U_CKSDMSID";
        /// <summary>
        /// Column QUALARO.DMS Print GUID "U_CKSDMSPRINTGUID"
        /// </summary>
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        /// <summary>
        /// Column Date of Update "UpdateDate"
        /// </summary>
        public const string UpdateDate = "UpdateDate";
        /// <summary>
        /// Column Update Full Time "UpdateTS"
        /// </summary>
        public const string UpdateTS = "UpdateTS";
        /// <summary>
        /// Column Total Tax "VatSum"
        /// </summary>
        public const string VatSum = "VatSum";
        /// <summary>
        /// Column Total Tax (FC) "VatSumFC"
        /// </summary>
        public const string VatSumFC = "VatSumFC";
        /// <summary>
        /// Column Authorization Status "WddStatus"
        /// </summary>
        public const string WddStatus = "WddStatus";

        protected ODRF()
        {
        }

        public enum QUALARO_Send_eINVs
        {
            BPDefault = 0,
            Yes_GenerateNew = 1,
            No = 2,
            No_Sent = 3,
            Yes = 4,
        }

        public enum DocTypes
        {
            Item = 0,
            Service = 1,
        }

        public enum ObjTypes
        {
            InventoryTransferRequest = 0,
            ARInvoice = 1,
            CorrectionInvoice = 2,
            ARCreditMemo = 3,
            PurchaseRequest = 4,
            Delivery = 5,
            Returns = 6,
            APCorrectionInvoice = 7,
            APCorrectionInvoiceReversal = 8,
            ARCorrectionInvoice = 9,
            ARCorrectionInvoiceReversal = 10,
            SalesOrder = 11,
            APInvoice = 12,
            APCreditMemo = 13,
            GoodsReceiptPO = 14,
            ARDownPayment = 15,
            APDownPayment = 16,
            GoodsReturn = 17,
            PurchaseOrder = 18,
            SalesQuotation = 19,
            PurchaseQuotation = 20,
            GoodsReceipt = 21,
            GoodsIssue = 22,
            InventoryTransfers = 23,
        }

        public enum WddStatuses
        {
            Without = 0,
            GeneratedByAuthorizer = 1,
            Canceled = 2,
            Rejected = 3,
            Generated = 4,
            Pending = 5,
            Approved = 6,
            Bost_Open = 7, // no stored code: fallback of ValidValue.FromDb for documents without approval status
        }
    }
}
