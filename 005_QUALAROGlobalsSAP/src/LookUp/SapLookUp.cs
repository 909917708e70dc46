/*
 * Maps object types to the field names, categories and permission IDs that the SapLookUp class
 * works with, and adds a line-break cleanup for text and a capability-flag check. Two kinds of
 * input are used: QualaroObjTypes enum values and raw integer object codes, and the two sets of
 * predicates are separate, so one object can be classified through either route. Several enum
 * predicates first reject negative values and anything IsExternalObjType accepts, and only then
 * consult their switch. IsQualaroDmsEnumADocument and IsVatObjTyp build on other lookups of the
 * class, and HasCapabilities compares against whatever the overridable GetApiCapabilities reports.
 * The only state read is SapVersion, in HasProjectManagementCapability.
 */
using System;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp
{
    public partial class SapLookUp
    {
        #region SAP FIELD NAMES

        /// <summary>
        /// Returns SAP field name of document distribution rule type for each BO doc type.
        /// </summary>
        public string GetDistributionRuleFieldName(QualaroObjTypes objType)
        {
            // Most document types share "OcrCode" and only oJournalEntries uses "ProfitCode".
            // oProjectCodes, oBankStatement and any unlisted value all return null rather than
            // throwing, so callers must check for null before using the result as a field name.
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
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    return "OcrCode";
                case QualaroObjTypes.oJournalEntries:
                    return "ProfitCode";
                // oProjectCodes falls through to the same return as oBankStatement. Both listed
                // cases give the same null as the default branch, so they only document the
                // choice; moving either above a string return would change its result.
                case QualaroObjTypes.oProjectCodes:
                // no Header Distribution Rule Type supported
                case QualaroObjTypes.oBankStatement:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the SAP field name for the project for each BO doc type.
        /// </summary>
        public virtual string GetProjectFieldName(QualaroObjTypes objType)
        {
            // Virtual, so a derived lookup can change the mapping. Most document and journal types
            // use "Project", and oProjectCodes is the only type that returns "PrjCode". The
            // explicit null cases and the default behave alike, so a type added to neither group
            // gets null, not an exception.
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
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    return "Project";
                case QualaroObjTypes.oProjectCodes:
                    return "PrjCode";
                // These types reach the same null as the default. A type must be moved into the
                // "Project" group above to gain a project field name.
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oBankStatement:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oBlanketAgreement:
                    return null;
                default:
                    return null;
            }
        }

        #endregion

        #region OBJECT-TYPE-HELPER FUNCTIONS


        /// <summary>
        /// Returns true if the object type provides project data
        /// </summary>
        public bool IsBpProjectType(QualaroObjTypes objType)
        {
            // This guard runs before the switch. An enum holding a negative value is rejected
            // without any lookup, and so is any type IsExternalObjType reports as external, even
            // if it is in the list below.
            if (objType < 0 || IsExternalObjType(objType))
                return false;

            // Having a project field name does not make a type pass here. oStockTransfer, oDrafts,
            // oProductTrees, oJournalVoucherEntry, oGoodsReturnRequest and the purchase correction
            // invoices all get "Project" from GetProjectFieldName, but they are missing from this
            // list and return false.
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
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
                // oLandedCosts and oBankStatement fall through to the default and return false,
                // exactly like every unlisted type.
                case QualaroObjTypes.oLandedCosts:
                // not project data yet
                case QualaroObjTypes.oBankStatement:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same negative/external guard as IsBpProjectType, then a fixed list in which
        /// oDrafts itself counts as true. The list does not pair sales with purchase types:
        /// oPurchaseDownPayments is included but oDownPayments and oProductionOrders are not. Check
        /// the cases rather than inferring an answer from a related type.
        /// </summary>
        public bool IsTypeWithDraft(QualaroObjTypes objType)
        {
            if (objType < 0 || IsExternalObjType(objType))
                return false;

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
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oInventoryTransferRequest:
                    return true;
                // oProjectCodes and oLandedCosts reach false the same way any unlisted type does.
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oLandedCosts:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if the object type is one of the draft object types
        /// </summary>
        public bool IsDraftObjType(QualaroObjTypes objType)
        {
            // Only these four types count as drafts. No guard runs here, so negative or external
            // values simply fall to false.
            switch (objType)
            {
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oChecksForPaymentDrafts:
                case QualaroObjTypes.oPaymentsDrafts:
                case QualaroObjTypes.oStockTransferDraft:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if SAP internal code defines this object as purchase document type.
        /// Unknown types return true unless strict checking is requested.
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="beStrict"></param>
        /// <returns></returns>
        public bool IsPurchaseObjectType(int objectType, bool beStrict = false)
        {
            // Codes in the first group always give false and codes in the second group always give
            // true, whatever beStrict is; beStrict only decides unknown codes. For example, code
            // 59 is in neither group, so IsPurchaseObjectType(59) is true but
            // IsPurchaseObjectType(59, true) is false.
            switch (objectType)
            {
                case 13: // Invoice
                case 14: // Credit note
                case 15: // Delivery
                case 16: // Returns
                case 17: // Orders
                case 23: // Quotations
                case 24: // Incoming payment
                case 203:
                case 234000031:
                    return false;
                // Purchase document types when not separated:
                case 18: // A/P Invoice
                case 19: // A/P Credit note
                case 20: // Goods Receipt POs
                case 21: // Goods Return
                case 22: // PO
                case 46: // Outgoing payments
                // Code 69 appears only in this method's purchase group. IsSalesObjectType has no
                // case for it, so there it is decided by beStrict like any unknown code.
                case 69: // Landed Costs
                case 234000032:
                case 540000006:
                case 1470000113:
                    return true;
                default:
                    // In lenient mode a code unknown to both methods is reported as both purchase
                    // and sales. Strict mode is needed when the two answers must exclude each
                    // other.
                    return !beStrict;
            }
        }

        /// <summary>
        /// Returns true if SAP internal code defines this object as sales document type.
        /// Unknown types return true unless strict checking is requested.
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="beStrict"></param>
        /// <returns></returns>
        public bool IsSalesObjectType(int objectType, bool beStrict = false)
        {
            // Mirrors IsPurchaseObjectType with the answers swapped for the codes both methods
            // list. Code 24 also appears in IsBankingObject, so an incoming payment is both a
            // sales object and a banking object.
            switch (objectType)
            {
                case 18: // A/P Invoice
                case 19: // A/P Credit note
                case 20: // Goods Receipt POs
                case 21: // Goods Return
                case 22: // PO
                case 46: // Outgoing payments
                case 234000032:
                case 540000006:
                case 1470000113:
                    return false;
                // Sales document types when not separated:
                case 13: // Invoice
                case 14: // Credit note
                case 15: // Delivery
                case 16: // Returns
                case 17: // Orders
                case 23: // Quotations
                case 24: // Incoming payment
                case 203:
                case 234000031:
                    return true;
                default:
                    return !beStrict;
            }
        }

        public bool IsPurchaseTableName(string tableName)
        {
            // Sales table names return false; purchase table names and everything else return
            // true, so an unknown or misspelled name counts as purchase. Matching is exact and
            // case-sensitive, so "oinv" reaches the default and returns true. A null name also
            // reaches the default, because a C# string switch with no null case sends null there.
            switch (tableName)
            {
                // sales tables behind documents
                case "ODPI":
                case "OQUT":
                case "ORDR":
                case "ODLN":
                case "OINV":
                case "ORIN":
                case "ORDN":
                case "ORCT":
                case "ORRR":
                    return false;
                // purchase tables behind documents
                case "OPRQ":
                case "OPQT":
                case "OPOR":
                case "OPDN":
                case "OPCH":
                case "ORPC":
                case "ORPD":
                case "OVPM":
                case "OPRR":
                case "OIPF":
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Plain membership test on raw codes. Unlike the purchase and sales checks there is no
        /// lenient mode, so any unlisted code, including a negative one, gives false.
        /// </summary>
        public bool IsInventoryObjectType(int objectType)
        {
            switch (objectType)
            {
                case 4: // Items
                case 6:
                case 7:
                case 59: // Good Receipt
                case 60: // Good Issue
                case 67: // Inventory Transfer
                case 73:
                case 107:
                case 156:
                case 162: // Material Revaluation
                case 10000044:
                case 10000045:
                case 10000071:
                case 10000205:
                case 10000206:
                case 310000001: // Inventory Counting
                case 540000040:
                case 1250000001:
                case 1470000065:
                case 1470000077:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if object type is a known business partner related object type
        /// </summary>
        public bool IsBusinessPartnerObjectType(int objectType)
        {
            // Only these four codes return true; every other value, including zero and negatives,
            // returns false.
            switch (objectType)
            {
                case 2: // Business Partners
                case 33:
                case 321:
                case 1320000012:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the single code 234000021 returns true. It does not consult
        /// HasProjectManagementCapability, so a caller needing both answers must call both methods.
        /// </summary>
        public bool IsProjectManagementObject(int objectType)
        {
            if (objectType == 234000021)
                return true;

            return false;
        }

        /// <summary>
        /// Compares SapVersion against the SAP_9_2_PL4 threshold. Because the test is &gt;=, a
        /// version equal to the threshold counts as capable.
        /// </summary>
        public bool HasProjectManagementCapability()
        {
            return SapVersion >= SAP_9_2_PL4;
        }

        /// <summary>
        /// Membership test over nine codes. None of them is in the purchase or sales groups, so
        /// IsSalesObjectType(30) returns true in lenient mode, where 30 counts as unknown.
        /// </summary>
        public bool IsFinanceObject(int objectType)
        {
            switch (objectType)
            {
                case 30: // Journal Entries
                case 1: // Chart of Accounts
                case 28:
                case 29:
                case 34:
                case 55:
                case 95:
                case 1470000049:
                case 1470000060:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Codes 24 and 46 also occur in the sales and purchase groups, so a payment is reported
        /// both as a banking object and as a sales or purchase object. The categories are not
        /// exclusive.
        /// </summary>
        public bool IsBankingObject(int objectType)
        {
            switch (objectType)
            {
                case 3:
                case 24: // Incoming payment
                case 25:
                case 46: // Outgoing payments
                case 10000003:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true if the object type is keyed by DocEntry, has the NumAtCard reference field
        /// and is not a draft type.
        /// </summary>
        public bool IsQualaroDmsEnumADocument(QualaroObjTypes value)
        {
            // Checked first, so the journal voucher entry is excluded whatever its field names
            // are.
            if (value == QualaroObjTypes.oJournalVoucherEntry)
                return false;

            // All three lookups run even when an earlier one has already failed. Each comparison
            // uses == on strings, so a null field name yields false rather than an exception. Even
            // if oDrafts gave "DocEntry" and "NumAtCard", notDraft would be false and the result
            // false.
            var header = this.GetDocEntryFieldName(value) == "DocEntry";
            var notDraft = !this.IsDraftObjType(value);
            var hasReference = this.GetReferenceFieldName(value) == "NumAtCard";

            return header && notDraft && hasReference;
        }

        #endregion

        #region DRAFT DETAILS
        /// <summary>
        /// Returns oDrafts for every input, including types that are drafts themselves, such as
        /// oPaymentsDrafts or oStockTransferDraft, and types for which IsTypeWithDraft returns
        /// false. Whether a type has drafts is answered by IsTypeWithDraft, not here.
        /// </summary>
        public QualaroObjTypes GetAssociatedDraftObjType(QualaroObjTypes objType)
        {
            return QualaroObjTypes.oDrafts;
        }

        #endregion

        #region VAT HELPER FUNCTIONS

        /// <summary>
        /// Returns true if the object type is a document type that carries VAT.
        /// </summary>
        public bool IsVatObjTyp(QualaroObjTypes objType)
        {
            // Uses the same negative/external guard as the other enum predicates.
            if (objType < 0 || IsExternalObjType(objType))
                return false;

            // Second gate: a type that IsDmsDocument rejects returns false before the switch.
            // Adding such a type to the true group below has no effect unless IsDmsDocument also
            // accepts it.
            if (!IsDmsDocument(objType))
                return false;

            // The long false group yields the same result as the default, so only the true group
            // decides. A new enum value that carries VAT must be added there, otherwise it
            // silently gets false. Payments (oIncomingPayments, oVendorPayments) and oDrafts count
            // as VAT-carrying here.
            switch (objType)
            {
                case QualaroObjTypes.oChartOfAccounts:
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oBanks:
                case QualaroObjTypes.oItems:
                case QualaroObjTypes.oVatGroups:
                case QualaroObjTypes.oPriceLists:
                case QualaroObjTypes.oSpecialPrices:
                case QualaroObjTypes.oItemProperties:
                case QualaroObjTypes.oBusinessPartnerGroups:
                case QualaroObjTypes.oUsers:
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalVoucher:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oStockTakings:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oCreditCards:
                case QualaroObjTypes.oCurrencyCodes:
                case QualaroObjTypes.oPaymentTermsTypes:
                case QualaroObjTypes.oBankPages:
                case QualaroObjTypes.oManufacturers:
                case QualaroObjTypes.oLandedCostsCodes:
                case QualaroObjTypes.oShippingTypes:
                case QualaroObjTypes.oLengthMeasures:
                case QualaroObjTypes.oWeightMeasures:
                case QualaroObjTypes.oItemGroups:
                case QualaroObjTypes.oSalesPersons:
                case QualaroObjTypes.oCustomsGroups:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oBankStatement:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oProject:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oInventoryCounting:
                    return false;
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
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        /// <summary>
        /// This function returns the UDO ID used in the permission manager
        /// </summary>
        public string GetPermissionIdFromBoObjectTypes(QualaroObjTypes docTypes)
        {
            // Returns the permission ID as a string, or null when a type is explicitly without
            // authorization or is not listed. IDs are not unique across cases: for example,
            // oJournalVoucherEntry and oJournalVoucher both give "17". An ID therefore cannot be
            // mapped back to a single type.
            switch (docTypes)
            {
                case QualaroObjTypes.oBlanketAgreement:
                    return "963";
                case QualaroObjTypes.oServiceContracts:
                    return "404";
                case QualaroObjTypes.oCustomerEquipmentCards:
                    return "402";
                case QualaroObjTypes.oServiceCalls:
                    return "418";
                case QualaroObjTypes.oProductTrees:
                    return "100";
                case QualaroObjTypes.oProductionOrders:
                    return "474";
                case QualaroObjTypes.oSerialNumbers:
                    return "264";
                case QualaroObjTypes.oBatches:
                    return "268";
                case QualaroObjTypes.oInvoices:
                    return "57";
                case QualaroObjTypes.oBusinessPartners:
                    return "70";
                case QualaroObjTypes.oCorrectionInvoice:
                    return "574";
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                    return "575";
                case QualaroObjTypes.oCreditNotes:
                    return "60";
                case QualaroObjTypes.oDeliveryNotes:
                    return "55";
                case QualaroObjTypes.oReturns:
                    return "56";
                case QualaroObjTypes.oOrders:
                    return "54";
                case QualaroObjTypes.oQuotations:
                    return "53";
                case QualaroObjTypes.oPurchaseInvoices:
                    return "66";
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                    return "576";
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                    return "577";
                case QualaroObjTypes.oPurchaseCreditNotes:
                    return "67";
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                    return "64";
                case QualaroObjTypes.oPurchaseReturns:
                    return "65";
                case QualaroObjTypes.oPurchaseOrders:
                    return "63";
                case QualaroObjTypes.oPurchaseQuotations:
                    return "63";
                case QualaroObjTypes.oInventoryGenEntry:
                    return "93";
                case QualaroObjTypes.oInventoryGenExit:
                    return "94";
                case QualaroObjTypes.oDownPayments:
                    return "506";
                case QualaroObjTypes.oPurchaseDownPayments:
                    return "507";
                case QualaroObjTypes.oJournalEntries:
                    return "16";
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalVoucher:
                    return "17";
                case QualaroObjTypes.oSalesOpportunities:
                    return "255";
                case QualaroObjTypes.oIncomingPayments:
                    return "75";
                case QualaroObjTypes.oVendorPayments:
                    return "77";
                case QualaroObjTypes.oItems:
                    return "88";
                case QualaroObjTypes.oEmployeesInfo:
                    return "443";
                case QualaroObjTypes.oPurchaseRequest:
                    return "1043";
                case QualaroObjTypes.oProject:
                    return "611";
                case QualaroObjTypes.oContacts:
                    return "72";
                case QualaroObjTypes.oStockTransfer:
                    return "95";
                case QualaroObjTypes.oDrafts:
                    return "254";
                case QualaroObjTypes.oPaymentsDrafts:
                    return "598";
                case QualaroObjTypes.oChecksForPaymentDrafts:
                    return "290";
                case QualaroObjTypes.oReturnRequest:
                    return "2060";
                case QualaroObjTypes.oPickLists:
                    return "362";
                case QualaroObjTypes.oChartOfAccounts:
                    return "15";
                case QualaroObjTypes.oLandedCosts:
                    return "182";
                case QualaroObjTypes.oBanks:
                    return "152";
                case QualaroObjTypes.oPriceLists:
                    return "440";
                case QualaroObjTypes.oSpecialPrices:
                    return "92";
                case QualaroObjTypes.oItemProperties:
                    return "147";
                case QualaroObjTypes.oUsers:
                    return "24";
                case QualaroObjTypes.oCurrencyCodes:
                    return "25";
                case QualaroObjTypes.oPaymentTermsTypes:
                    return "26";
                case QualaroObjTypes.oCreditCards:
                    return "27";
                case QualaroObjTypes.oManufacturers:
                    return "188";
                case QualaroObjTypes.oProjectCodes:
                    return "59";
                case QualaroObjTypes.oMaterialRevaluation:
                    return "531";
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                    return "405";
                case QualaroObjTypes.oBankStatement:
                    return "583";
                case QualaroObjTypes.oInventoryPosting:
                    return "1021";
                case QualaroObjTypes.oGoodsReturnRequest:
                    return "2061";
                case QualaroObjTypes.oInventoryOpeningBalance:
                    return "1022";
                case QualaroObjTypes.oInventoryTransferRequest:
                    return "976";
                case QualaroObjTypes.oInventoryCounting:
                    return "1032";
                // no authorizations:
                case QualaroObjTypes.oVatGroups:
                case QualaroObjTypes.oBusinessPartnerGroups:
                case QualaroObjTypes.oStockTakings:
                case QualaroObjTypes.oBankPages:
                case QualaroObjTypes.oLandedCostsCodes:
                    return null;
                // no ids:
                default:
                    return null;
            }
        }

        /// <summary>
        /// Removes \n and strips blanks directly before or after \r
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string FormatStringSapConform(string text)
        {
            // Order matters: newline removal runs first, so "\r\n" collapses to "\r" before blanks
            // are trimmed. For example, "a \r\n b" becomes "a \r b", then "a \rb", then "a\rb".
            // Each Replace pass removes only one blank per side, so "x\r  y" ends as "x\r y". A
            // null text throws NullReferenceException on the first call.
            text = text.Replace("\n", "");
            text = text.Replace("\r ", "\r");
            text = text.Replace(" \r", "\r");
            return text;
        }

        /// <summary>
        /// Returns the flags for the ApiCapabilities.
        /// </summary>
        public virtual ApiCapabilities GetApiCapabilities()
        {
            // The base version reports no capabilities, since default of the flags type is zero. A
            // derived class can override this; with the base version HasCapabilities succeeds only
            // for an empty request.
            return default(ApiCapabilities);
        }

        /// <summary>
        /// Returns true if the api's capabilities match all of the capabilities
        /// in the argument.
        /// </summary>
        public bool HasCapabilities(ApiCapabilities capabilities)
        {
            // Clears the supported bits from the requested set and checks that nothing remains.
            // For example, with 0b011 requested and 0b001 supported, ~0b001 clears bit 0 and
            // leaves 0b010, which is non-zero, so the result is false. With 0b111 supported the
            // remainder is 0 and the result is true. Requesting no flags always returns true.
            return (capabilities & ~GetApiCapabilities()) == 0;
        }
    }
}
