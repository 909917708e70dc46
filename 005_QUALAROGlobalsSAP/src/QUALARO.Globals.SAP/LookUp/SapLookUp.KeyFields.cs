/*
 * Maps object types of QualaroObjTypes to field names in their header tables: the key fields, the
 * open/closed status field and the attachment field. It also maps a table name back to an object
 * type by way of the class's GetTableName. Each field lookup is a plain switch. Types that are not
 * listed give null, or an empty array for the key fields, so callers must handle a missing field.
 * GetDocEntryFieldName builds on GetDocEntryFieldNames. All of these methods are stateless and can
 * be called in any order.
 */
using System;

using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp
{
    public partial class SapLookUp
    {
        /// <summary>
        /// Returns the object type whose header table is the given table, or null.
        /// Tables shared by several object types give the first (lowest) of them.
        /// </summary>
        public QualaroObjTypes? GetObjTypeByTableName(string table)
        {
            // Enum.GetValues returns the members sorted by their underlying values, so the first
            // match is the lowest value. Each lookup calls GetTableName once per member until one
            // matches, so its cost grows with the size of the enumeration.
            foreach (QualaroObjTypes objType in Enum.GetValues(typeof(QualaroObjTypes)))
            {
                // String == compares ordinally and case-sensitively, so a name that differs from
                // GetTableName's result only in case finds nothing. A null table matches only an
                // object type for which GetTableName itself gives null.
                if (GetTableName(objType) == table)
                    return objType;
            }

            // Reached when no member's table name matches, which is why the return type is
            // nullable.
            return null;
        }

        /// <summary>
        /// Returns the SAP field name of the (first) key field of the object's header table.
        /// </summary>
        public string GetDocEntryFieldName(QualaroObjTypes objType)
        {
            // Each call gets a newly built array from the switch below.
            var fieldNames = GetDocEntryFieldNames(objType);
            // For a composite key only the first field is returned, e.g. oJournalVoucherEntry
            // gives "BatchNum" and drops "TransId". For a type that is not listed, the empty array
            // becomes null rather than an empty string.
            return fieldNames.Length > 0 ? fieldNames[0] : null;
        }

        /// <summary>
        /// Returns the SAP field names of the key of the object's header table, empty if unknown.
        /// </summary>
        public string[] GetDocEntryFieldNames(QualaroObjTypes objType)
        {
            // Every branch builds a new array, so a caller may change the returned array without
            // affecting later calls.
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
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPaymentsDrafts:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oStockTransferDraft:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    // These types all share "DocEntry" as their single key field, whatever their
                    // own table is.
                    return new[] { "DocEntry" };
                case QualaroObjTypes.oJournalEntries:
                    return new[] { "TransId" };
                case QualaroObjTypes.oJournalVoucher:
                    return new[] { "BatchNum" };
                case QualaroObjTypes.oJournalVoucherEntry:
                    // This is the only composite key here. Both fields are returned in this order,
                    // so a caller that builds a key condition from the array must use all of its
                    // elements.
                    return new[] { "BatchNum", "TransId" };
                case QualaroObjTypes.oChartOfAccounts:
                    return new[] { "AcctCode" };
                case QualaroObjTypes.oBusinessPartners:
                    return new[] { "CardCode" };
                case QualaroObjTypes.oItems:
                    return new[] { "ItemCode" };
                case QualaroObjTypes.oContacts:
                    return new[] { "ClgCode" };
                case QualaroObjTypes.oProjectCodes:
                    return new[] { "PrjCode" };
                case QualaroObjTypes.oProductTrees:
                    return new[] { "Code" };
                case QualaroObjTypes.oSalesOpportunities:
                    return new[] { "OpprId" };
                case QualaroObjTypes.oChecksForPaymentDrafts:
                    return new[] { "CheckKey" };
                case QualaroObjTypes.oEmployeesInfo:
                    return new[] { "empID" };
                case QualaroObjTypes.oCustomerEquipmentCards:
                    return new[] { "insID" };
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                    return new[] { "SltCode" };
                case QualaroObjTypes.oServiceContracts:
                    return new[] { "ContractID" };
                case QualaroObjTypes.oServiceCalls:
                    return new[] { "callID" };
                case QualaroObjTypes.oBlanketAgreement:
                    return new[] { "AbsID" };
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oBankStatement:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oProject:
                    // These five types share "AbsEntry" as their key field name.
                    return new[] { "AbsEntry" };
                default:
                    // Types that are not listed give an empty array, not null. Callers can test
                    // Length, as GetDocEntryFieldName does.
                    return new string[0];
            }
        }

        /// <summary>
        /// Returns the SAP field name of the open/closed status of the object's header table.
        /// </summary>
        public string GetDocStatusFieldName(QualaroObjTypes objType)
        {
            // Some types that have a DocEntry key above have no status field here and fall to
            // null, e.g. oIncomingPayments, oVendorPayments, oLandedCosts and oInventoryPosting.
            // oProductionOrders is the other way round: it is keyed by DocEntry but uses "Status"
            // rather than "DocStatus".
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
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oStockTransferDraft:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    return "DocStatus";
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oBlanketAgreement:
                    // This name differs from the one for service calls below only in case. A
                    // case-sensitive comparison treats the two as different names.
                    return "Status";
                case QualaroObjTypes.oServiceCalls:
                    // Service calls alone use the lower-case spelling, which is returned exactly
                    // as written.
                    return "status";
                default:
                    // Master data such as oBusinessPartners and oItems, and every other type not
                    // listed, have no status field name and give null.
                    return null;
            }
        }

        /// <summary>
        /// Returns the SAP field name of the attachment entry (ATC1.AbsEntry) of the object's header table.
        /// </summary>
        public string GetAttachmentFieldName(QualaroObjTypes objType)
        {
            // The set differs from the key-field lists. It adds master data (oBusinessPartners,
            // oItems, oContacts) but leaves out, among others, the correction invoices,
            // oStockTransferDraft and oProductionOrders, which have DocEntry keys.
            switch (objType)
            {
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oItems:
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
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    // Every listed type uses the same field name, "AtcEntry".
                    return "AtcEntry";
                default:
                    // Null means no attachment field is known for the type, not that the object
                    // has no attachments.
                    return null;
            }
        }
    }
}
