/*
 * Names integer type codes for business objects and forms, so other code can compare or switch on
 * a name instead of a raw number. The grouping comments mark which release each block was added
 * for, and members are grouped that way rather than sorted by value.
 */
namespace QUALARO.Globals.SAP.Enumerations
{
    /// <summary>
    /// Every member has an explicit value, so moving or inserting members never shifts existing
    /// values. All values are distinct and below int.MaxValue, so the default int base type holds
    /// them and Enum.ToString returns one name per value.
    /// </summary>
    public enum FormTypeEx
    {
        // Common
        oPickLists = 85,
        oInvoices = 133,
        oBusinessPartners = 134,
        oOrders = 139,
        oDeliveryNotes = 140,
        oPurchaseInvoices = 141,
        oPurchaseOrders = 142,
        oPurchaseDeliveryNotes = 143,
        oQuotations = 149,
        oItems = 150,
        oIncomingPayments = 170,
        oCreditNotes = 179 ,
        oReturns = 180,
        oPurchaseCreditNotes = 181,
        oPurchaseReturns = 182,
        oSalesOpportunities = 320,
        oJournalEntries = 392,
        /// <summary>
        /// Listed out of numeric order, which has no effect on any value because the value is
        /// explicit.
        /// </summary>
        oJournalVoucher = 229,
        oJournalVoucherEntry = 393,

        oVendorPayments = 426,
        oContacts = 651,

        // B190
        oProductTrees = 672,
        oProjectCodes = 711,
        oInventoryGenExit = 720,
        oInventoryGenEntry = 721,
        oStockTransfer = 940,
        oLandedCosts = 992,
        oDownPayments = 1337,

        // B200
        oEmployeesInfo = 60100,         // Actually CRM but important
        oServiceCalls = 60110,          // Actually CRM but important    
        oKnowledgeBaseSolutions = 60120,// Actually CRM but important
        oServiceContracts = 60126,      // Actually CRM but important

        oInvoiceAndPayment = 60090,
        oAdvanceInvoice = 60091,
        oPurchaseAdvanceInvoice = 60092,

        // B210
        oCustomerEquipmentCards = 60150,

        // Oss Note 1801265 - Duplicate SBO Addin Things
        oSerialNumbers = 65051,
        oBatches = 65053,
        oProductionOrders = 65211,
        /// <summary>
        /// Differs from oInvoices (133), so code that means to match both kinds of invoice form
        /// must check both values.
        /// </summary>
        oDownPaymentsInvoice = 65300, // oInvoice
        oPurchaseDownPaymentsInvoice = 65301, // oPurchaseInvoice
        // Oss Note 1579616 - APPENDIX 1 - Object Types for SAP Business One 8.82
        oDownPaymentsRequest = 65308,
        oPurchaseDownPaymentsRequest = 65309,

        oMaterialRevaluation = 70001,

        oCorrectionInvoice = 70008,
        oCorrectionInvoiceReversal = 70012,

        oBankStatement = 10000005,

        /// <summary>
        /// Values this large cannot be held in a short or ushort without truncation.
        /// </summary>
        oProject = 234000045,
        oPurchaseQuotations = 540000988,


        // B191
        oBlanketAgreementSales = 1250000100,
        oBlanketAgreementPurchase = 1250000102,
        // B9
        oPurchaseRequest = 1470000200,
        // B910
        oAssetMasterData = 1473000075,
        oReturnRequest  = 234234567,
        oInventoryTransferRequest = 1250000940,

        oInventoryOpeningBalance = 1474000005,
        oInventoryPosting = 1474000006,
        oInventoryCounting = 147000010,
    }
}
