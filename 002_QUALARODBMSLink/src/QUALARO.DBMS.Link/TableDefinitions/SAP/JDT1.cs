/*
 * Holds the JDT1 table name and its column names as string constants, which JDT1Row uses as keys
 * for its column lookups. It also declares the TransTypes enum that JDT1Row's TransType column is
 * typed as.
 */
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;
using System.Data.Odbc;
using System.Data.SqlTypes;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class JDT1 : TableDefinitionBase
    {
        /// <summary>
        /// JDT1Row's constructor uses these strings as dictionary keys, so renaming one without its
        /// column makes that lookup throw.
        /// </summary>
        public const string TableName = "JDT1";
        public const string Account = "Account";
        public const string Line_ID = "Line_ID";
        public const string ShortName = "ShortName";
        public const string TransId = "TransId";
        public const string TransType = "TransType";

        #region Enums

        /// <summary>
        /// Members run from 0 to 42 in declaration order. JDT1Row ties each member to a string
        /// through ValidValue attributes, and those strings differ from these numbers: for example,
        /// ARInvoice is 8 here but is paired with "13".
        /// </summary>
        public enum TransTypes
        {
            __0= 0,
            __1= 1,
            __2= 2,
            __3= 3,
            __4= 4,
            __5= 5,
            AllTransactions= 6,
            TDSAdjustment= 7,
            ARInvoice= 8,
            CorrectionInvoice= 9,
            ARCreditMemo= 10,
            OutgoingExciseInvoice= 11,
            IncomingExciseInvoice= 12,
            Delivery= 13,
            Returns= 14,
            InventoryValuation= 15,
            APCorrectionInvoice= 16,
            APCorrectionInvoiceReversal= 17,
            ARCorrectionInvoice= 18,
            ARCorrectionInvoiceReversal= 19,
            APInvoice= 20,
            BoETransaction= 21,
            APCreditMemo= 22,
            OpeningBalance= 23,
            GoodsReceiptPO= 24,
            ProductionOrder= 25,
            ARDownPayment= 26,
            APDownPayment= 27,
            GoodsReturn= 28,
            IncomingPayment= 29,
            Deposit= 30,
            ClosingBalance= 31,
            JournalEntry= 32,
            InternalReconciliation= 33,
            VendorPayment= 34,
            ChecksForPayment= 35,
            StockUpdate= 36,
            GoodsReceipt= 37,
            GoodsIssue= 38,
            InventoryTransfers= 39,
            WorkInstructions= 40,
            LandedCosts= 41,
            PostdatedDeposit= 42,
        }

        #endregion Enums
    }
}
