/*
 * Maps an SAP Business One version number to a lookup object and answers whether an object type
 * code counts as a DMS document in general, as outgoing, or as incoming. GetLookUp rejects
 * versions below MinVersionRequirement, then picks the 9.2 or 9.3 expansion subclass by comparing
 * against SAP_9_3. GetClosestMatchingLookUp makes the same choice without rejecting, and falls
 * back to this base class below 9.2. Each classification method first treats non-positive and
 * external type codes as DMS documents, then switches over known enum members, and anything
 * unlisted gives false. The classification members are virtual, so the expansion subclasses can
 * override them per version.
 */
using System;

using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp
{
    // Can be a preset of available schema for version etc, for now, only for versioned external objects
    public partial class SapLookUp
    {
        /// <summary>
        /// Versions are plain integers so they compare numerically. For example, SAP_9_2_PL8
        /// (920180) sorts above SAP_9_2_PL4 (920140) and below SAP_9_3 (930000), and SAP_10_0
        /// (1000000) is above all of them.
        /// </summary>
        public const int SAP_9_1_PL6 = 910160;
        public const int SAP_9_2 = 920000;
        public const int SAP_9_2_PL4 = 920140;
        public const int SAP_9_2_PL8 = 920180;
        public const int SAP_9_3 = 930000;
        public const int SAP_9_3_PL3 = 930130;
        public const int SAP_10_0 = 1000000;
        /// <summary>
        /// The single threshold used by IsVersionSupported and quoted in the GetLookUp exception
        /// message. Raising it makes GetLookUp reject more versions, but GetClosestMatchingLookUp
        /// is unaffected.
        /// </summary>
        public const int MinVersionRequirement = SAP_9_2_PL8;

        /// <summary>
        /// Set once in the constructor and never changed. It holds the number the caller passed,
        /// even when GetClosestMatchingLookUp accepted a version that GetLookUp would reject.
        /// </summary>
        public int SapVersion { get;  }

        /// <summary>
        /// Internal, so code outside the assembly gets instances only through the two static
        /// factories. Those factories return the base class itself only for versions below SAP_9_2.
        /// </summary>
        internal SapLookUp(int sapVersion)
        {
            SapVersion = sapVersion;
        }

        public static SapLookUp GetLookUp(int sapVersion)
        {
            // The check is inclusive at the minimum. 920180 passes, while 920140 (9.2 PL4) throws
            // NotSupportedException before any object is built.
            if (!IsVersionSupported(sapVersion))
            {
                throw new NotSupportedException($"SAP Business One Version {sapVersion} is not supported any more, must be {MinVersionRequirement} or higher");
            }

            // Only supported versions reach here. 920180 yields SapLookUpExpansion92, while
            // 930000, 930130 and 1000000 all fall through to SapLookUpExpansion93, so 10.0 shares
            // the 9.3 behaviour.
            if (sapVersion < SAP_9_3)
            {
                return new SapLookUpExpansion92(sapVersion);
            }

            return new SapLookUpExpansion93(sapVersion);
        }

        public static bool IsVersionSupported(int sapVersion)
        {
            // There is no upper bound, so any number from 920180 up, including far-future values,
            // is reported as supported.
            return sapVersion >= MinVersionRequirement;
        }

        public static SapLookUp GetClosestMatchingLookUp(int sapVersion)
        {
            // Never throws. 910160 gets a plain SapLookUp, and 920140, which GetLookUp rejects,
            // still gets SapLookUpExpansion92. Callers that must enforce the minimum should use
            // GetLookUp instead.
            if (sapVersion < SAP_9_2)
            {
                return new SapLookUp(sapVersion);
            }

            if (sapVersion < SAP_9_3)
            {
                return new SapLookUpExpansion92(sapVersion);
            }

            return new SapLookUpExpansion93(sapVersion);
        }

        public bool IsExternalObjType(int objType)
        {
            // Two ranges count as external: 9000 to 9999 inclusive, and 1999999990 up to
            // int.MaxValue. For example, 9000 and 9999 are true, while 8999 and 10000 are false.
            return objType >= 1999999990 || (objType >= 9000 && objType <= 9999);
        }

        public bool IsExternalObjType(QualaroObjTypes objType)
        {
            // Casts the enum to its integer code, so enum values outside the declared members are
            // still tested by range.
            return IsExternalObjType((int)objType);
        }

        /// <summary>
        /// Is this one of the well known DMS Client objects
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public virtual bool IsDmsDocument(QualaroObjTypes objType)
        {
            // Zero and negative codes are accepted together with external codes before the switch.
            // Because of this, a default or unset enum value of 0 reports as a DMS document. The
            // same guard opens IsOutgoingDmsDocument and IsIncomingDmsDocument.
            if ((int)objType <= 0 || IsExternalObjType(objType))
            {
                return true;
            }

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
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oBankStatement:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oProject:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:

                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
            }

            // Every known member not listed above lands here. That includes oReturnRequest,
            // oGoodsReturnRequest and oLandedCostsCodes, although the outgoing or incoming checks
            // list some of these.
            return false;
        }

        /// <summary>
        /// Builds a fresh array on every read, so a caller that modifies the result does not affect
        /// later reads. It holds the same 47 enum members that the IsDmsDocument switch accepts, in
        /// a different order, but it cannot express the non-positive and external code ranges that
        /// IsDmsDocument also accepts.
        /// </summary>
        public virtual QualaroObjTypes[] DmsDocuments
        {
            get
            {
                return new[]
                {
                    QualaroObjTypes.oContacts,
                    QualaroObjTypes.oInventoryTransferRequest,
                    QualaroObjTypes.oQuotations,
                    QualaroObjTypes.oItems,
                    QualaroObjTypes.oCreditNotes,
                    QualaroObjTypes.oInvoices,
                    QualaroObjTypes.oVendorPayments,
                    QualaroObjTypes.oPurchaseRequest,
                    QualaroObjTypes.oPurchaseOrders,
                    QualaroObjTypes.oBatches,
                    QualaroObjTypes.oPurchaseCreditNotes,
                    QualaroObjTypes.oPurchaseInvoices,
                    QualaroObjTypes.oIncomingPayments,
                    QualaroObjTypes.oPurchaseDownPayments,
                    QualaroObjTypes.oCustomerEquipmentCards,
                    QualaroObjTypes.oBusinessPartners,
                    QualaroObjTypes.oJournalEntries,
                    QualaroObjTypes.oPickLists,
                    QualaroObjTypes.oOrders,
                    QualaroObjTypes.oPurchaseQuotations,
                    QualaroObjTypes.oDeliveryNotes,
                    QualaroObjTypes.oKnowledgeBaseSolutions,
                    QualaroObjTypes.oEmployeesInfo,
                    QualaroObjTypes.oSalesOpportunities,
                    QualaroObjTypes.oProductionOrders,
                    QualaroObjTypes.oProject,
                    QualaroObjTypes.oProjectCodes,
                    QualaroObjTypes.oBlanketAgreement,
                    QualaroObjTypes.oReturns,
                    QualaroObjTypes.oPurchaseReturns,
                    QualaroObjTypes.oSerialNumbers,
                    QualaroObjTypes.oServiceCalls,
                    QualaroObjTypes.oServiceContracts,
                    QualaroObjTypes.oProductTrees,
                    QualaroObjTypes.oDownPayments,
                    QualaroObjTypes.oJournalVoucherEntry,

                    QualaroObjTypes.oInventoryGenExit,
                    QualaroObjTypes.oPurchaseDeliveryNotes,
                    QualaroObjTypes.oLandedCosts,
                    QualaroObjTypes.oInventoryCounting,
                    QualaroObjTypes.oInventoryPosting,
                    QualaroObjTypes.oInventoryOpeningBalance,
                    QualaroObjTypes.oMaterialRevaluation,
                    QualaroObjTypes.oDrafts,
                    QualaroObjTypes.oInventoryGenEntry,
                    QualaroObjTypes.oStockTransfer,
                    QualaroObjTypes.oBankStatement,
                };
            }
        }

        // Follows a given DMS table definition schema
        public virtual bool IsOutgoingDmsDocument(QualaroObjTypes objType)
        {
            // The same guard as IsDmsDocument: non-positive and external codes count as outgoing
            // before the switch runs.
            if ((int)objType <= 0 || IsExternalObjType(objType))
            {
                // External object
                return true;
            }

            // Compared with IsDmsDocument, this adds oReturnRequest and oGoodsReturnRequest. It
            // drops purchase-side receipts and several others, which are listed explicitly in the
            // false group below.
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
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:

                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oProject:

                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
                // These labels return false exactly as the default branch does. Moving a member
                // between the true group and this group is what changes its outgoing
                // classification.
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oLandedCostsCodes:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oBankStatement:
                    return false;
                default:
                    return false;
            }
        }

        // Follows a given DMS table definition schema
        public virtual bool IsIncomingDmsDocument(QualaroObjTypes objType)
        {
            // The same non-positive and external guard as the other two classifiers, so such codes
            // count as both outgoing and incoming.
            if ((int)objType <= 0 || IsExternalObjType(objType))
            {
                // External object
                return true;
            }

            // The incoming set includes purchase-side and payment-receipt members such as
            // oPurchaseDeliveryNotes, oIncomingPayments, oLandedCosts and oBankStatement, which
            // the outgoing check rejects. It also keeps oReturnRequest but not
            // oGoodsReturnRequest.
            switch (objType)
            {
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oItems:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oBankStatement:

                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oProject:

                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;

                // Documents
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oGoodsReturnRequest:
                    // Sales-side members such as oInvoices, oOrders and oDeliveryNotes, along with
                    // oVendorPayments and oGoodsReturnRequest, give false here even though
                    // IsOutgoingDmsDocument gives true for each of them. Other members, such as
                    // oBusinessPartners or oItems, are true in both checks.
                    return false;
                default:
                    // Any member missing from both groups, including oLandedCostsCodes, ends here
                    // as not incoming.
                    return false;
            }
        }
    }
}
