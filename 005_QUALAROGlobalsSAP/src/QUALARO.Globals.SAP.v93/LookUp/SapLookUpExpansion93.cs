/*
 * Extends the 9.2 lookups with the answers that apply to SAP 9.3. Most overrides handle the object
 * types, tables or categories they know and pass anything else to the base class. The two
 * data-ownership checks are the exception: they answer from their own lists alone. Callers ask one
 * instance about DMS support, project field names, API capabilities and table categories. No state
 * is kept beyond what the constructor hands to the base, and the calls can be made in any order.
 */
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp
{
    /// <summary>
    /// Lookups for SAP version 9.3.x
    /// </summary>
    internal class SapLookUpExpansion93 : SapLookUpExpansion92
    {
        /// <summary>
        /// The version number goes unchanged to the base constructor, and this class adds no fields
        /// of its own.
        /// </summary>
        internal SapLookUpExpansion93(int sapVersion)
            : base(sapVersion)
        {
        }

        /// <summary>
        /// Projects and project codes count as DMS documents here; any other type falls through to
        /// the 9.2 answer, so the types supported before stay supported.
        /// </summary>
        public override bool IsDmsDocument(QualaroObjTypes objType)
        {
            switch (objType)
            {
                // Project, Projectcode
                case QualaroObjTypes.oProject:
                case QualaroObjTypes.oProjectCodes:
                    return true;

            }
            return base.IsDmsDocument(objType);
        }

        /// <summary>
        /// Returns an array of all supported object types
        /// </summary>
        public override QualaroObjTypes[] DmsDocuments
        {
            // A new array is built on every read, so a caller that changes it does not affect
            // later reads. The list is written out in full rather than built from the base list,
            // and it includes oProject and oProjectCodes to match the extra cases in
            // IsDmsDocument.
            get { return new QualaroObjTypes[] { QualaroObjTypes.oContacts,QualaroObjTypes.oInventoryTransferRequest,QualaroObjTypes.oQuotations,QualaroObjTypes.oItems,QualaroObjTypes.oCreditNotes,QualaroObjTypes.oInvoices,QualaroObjTypes.oVendorPayments,QualaroObjTypes.oPurchaseRequest,QualaroObjTypes.oPurchaseOrders,QualaroObjTypes.oBatches,QualaroObjTypes.oPurchaseCreditNotes,QualaroObjTypes.oPurchaseInvoices,QualaroObjTypes.oIncomingPayments,QualaroObjTypes.oPurchaseDownPayments,QualaroObjTypes.oCustomerEquipmentCards,QualaroObjTypes.oBusinessPartners,QualaroObjTypes.oJournalEntries,QualaroObjTypes.oPickLists,QualaroObjTypes.oOrders,QualaroObjTypes.oPurchaseQuotations,QualaroObjTypes.oDeliveryNotes,QualaroObjTypes.oKnowledgeBaseSolutions,QualaroObjTypes.oEmployeesInfo,QualaroObjTypes.oSalesOpportunities,QualaroObjTypes.oProductionOrders,QualaroObjTypes.oProject,QualaroObjTypes.oProjectCodes,QualaroObjTypes.oBlanketAgreement,QualaroObjTypes.oReturns,QualaroObjTypes.oPurchaseReturns,QualaroObjTypes.oSerialNumbers,QualaroObjTypes.oServiceCalls,QualaroObjTypes.oServiceContracts,QualaroObjTypes.oProductTrees,QualaroObjTypes.oDownPayments,QualaroObjTypes.oJournalVoucherEntry,QualaroObjTypes.oInventoryGenExit,QualaroObjTypes.oPurchaseDeliveryNotes,QualaroObjTypes.oLandedCosts,QualaroObjTypes.oInventoryCounting,QualaroObjTypes.oInventoryPosting,QualaroObjTypes.oInventoryOpeningBalance,QualaroObjTypes.oMaterialRevaluation,QualaroObjTypes.oDrafts,QualaroObjTypes.oInventoryGenEntry,QualaroObjTypes.oReturnRequest,QualaroObjTypes.oGoodsReturnRequest,QualaroObjTypes.oStockTransfer,QualaroObjTypes.oBankStatement }; }
        }

        public override string GetProjectFieldName(QualaroObjTypes objType)
        {
            // Contacts and blanket agreements get their own project column names here; for example
            // oContacts yields "FIPROJECT". All other types use the base lookup.
            switch (objType)
            {
                case QualaroObjTypes.oContacts:
                    return "FIPROJECT";
                case QualaroObjTypes.oBlanketAgreement:
                    return "Project";
            }
            return base.GetProjectFieldName(objType);
        }

        public override ApiCapabilities GetApiCapabilities()
        {
            // Bitwise OR keeps every capability the base reports and adds UserGroups; if the base
            // returned CommonSettingsXml (2), the result is 3, with both flags set.
            return base.GetApiCapabilities() | ApiCapabilities.UserGroups;
        }

        /// <summary>
        /// Get the names of SAP tables in a given category
        /// </summary>
        public override string[] GetTablesInCategory(SapTableCategory category)
        {
            // The two marketing-document categories get full lists that include ORRR/OPRR and
            // their row tables RRR1/PRR1. The title and row lists line up entry by entry, for
            // example ORDR and RDR1 at the same index, and each call returns a new array.
            switch (category)
            {
                case SapTableCategory.MarketingDocuments_Title:
                    return new string[] { "ADOC","OCIN","OCPI","OCPV","OCSI","OCSV","ODLN","ODPI","ODPO","ODRF","OIEI","OIGE","OIGN","OINV","OOEI","OPCH","OPDN","OPOR","OPQT","OPRQ","OPRR","OQUT","ORDN","ORDR","ORIN","ORPC","ORPD","ORRR","OWTQ","OWTR" };
                case SapTableCategory.MarketingDocuments_Rows:
                    return new string[] { "ADO1","CIN1","CPI1","CPV1","CSI1","CSV1","DLN1","DPI1","DPO1","DRF1","IEI1","IGE1","IGN1","INV1","OEI1","PCH1","PDN1","POR1","PQT1","PRQ1","PRR1","QUT1","RDN1","RDR1","RIN1","RPC1","RPD1","RRR1","WTQ1","WTR1" };
                default:
                    return base.GetTablesInCategory(category);
            }
        }

        public override SapTableCategory GetCategoryOfTable(string table)
        {
            // Only these four table names are classified here. The match is exact and
            // case-sensitive, so "orrr" or any other name goes to the base lookup.
            switch (table)
            {
                case "ORRR":
                case "OPRR":
                    return SapTableCategory.MarketingDocuments_Title;
                case "RRR1":
                case "PRR1":
                    return SapTableCategory.MarketingDocuments_Rows;
                default:
                    return base.GetCategoryOfTable(table);
            }
        }

        public override bool HasDocumentDataOwnership(QualaroObjTypes objType)
        {
            // This check never consults the base class: a type gets true only if it is listed
            // here. Every other type gets false, including DMS types such as oItems.
            switch (objType)
            {
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
            }
            return false;
        }
        public override bool HasBusinessPartnerDataOwnership(QualaroObjTypes objType)
        {
            // Like the document check, this list stands alone and returns false for anything
            // unlisted. It is wider, also covering payments, contacts, drafts, service objects and
            // stock transfers.
            switch (objType)
            {
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPaymentsDrafts:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
            }
            return false;
        }
    }
}
