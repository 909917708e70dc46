/*
 * Translates between three ways of naming the same business object: the FormTypeEx string of a
 * form, the QualaroObjTypes enumeration value, and the header and row table names the code pairs
 * with each type. GetObjTypeByFormTypeEx and GetFormTypeExByObjType are exact inverses over the
 * same 63 pairs, so turning a form code into a type and back gives the original string.
 * GetTableName and GetTableRowName start from a type and cover a different set of types that only
 * partly overlaps with the form-code pairs. Each method is a stateless switch that shares nothing
 * with the others, so they can be called in any order, and each returns null for an input it does
 * not know.
 */
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp {
    public partial class SapLookUp {

        /// <summary>
        /// מקבל ערך FormTypeEx ומחזיר את סוג האובייקט.
        /// </summary>
        /// <returns>QualaroObjTypes?</returns>
        public QualaroObjTypes? GetObjTypeByFormTypeEx(string formTypeEx) {
            // The match is an exact, case-sensitive ordinal comparison on the whole string. A
            // padded value such as " 133", an empty string and null all fall through to the
            // default branch instead of matching a code.
            switch (formTypeEx) {
                // The order of the cases does not affect the result. C# rejects duplicate case
                // labels at compile time, so each code string maps to exactly one type.
                case "51":
                    return QualaroObjTypes.oSalesTaxCodes;

                case "62":
                    return QualaroObjTypes.oWarehouses;

                case "63":
                    return QualaroObjTypes.oItemGroups;

                case "85":
                    return QualaroObjTypes.oPickLists;

                case "133":
                    return QualaroObjTypes.oInvoices;

                case "134":
                    return QualaroObjTypes.oBusinessPartners;

                case "139":
                    return QualaroObjTypes.oOrders;

                case "140":
                    return QualaroObjTypes.oDeliveryNotes;

                case "141":
                    return QualaroObjTypes.oPurchaseInvoices;

                case "142":
                    return QualaroObjTypes.oPurchaseOrders;

                case "143":
                    return QualaroObjTypes.oPurchaseDeliveryNotes;

                case "149":
                    return QualaroObjTypes.oQuotations;

                case "150":
                    return QualaroObjTypes.oItems;

                case "153":
                    return QualaroObjTypes.oUserDefaultGroups;

                case "170":
                    return QualaroObjTypes.oIncomingPayments;

                case "177":
                    return QualaroObjTypes.oPaymentTermsTypes;

                case "179":
                    return QualaroObjTypes.oCreditNotes;

                case "180":
                    return QualaroObjTypes.oReturns;

                case "181":
                    return QualaroObjTypes.oPurchaseCreditNotes;

                case "182":
                    return QualaroObjTypes.oPurchaseReturns;

                case "229":
                    return QualaroObjTypes.oJournalVoucherEntry;

                case "320":
                    return QualaroObjTypes.oSalesOpportunities;

                case "392":
                    return QualaroObjTypes.oJournalEntries;

                case "426":
                    return QualaroObjTypes.oVendorPayments;

                case "436":
                    return QualaroObjTypes.oCreditCardPayments;

                case "441":
                    return QualaroObjTypes.oBudgetDistribution;

                case "505":
                    return QualaroObjTypes.oWizardPaymentMethods;

                case "651":
                    return QualaroObjTypes.oContacts;

                case "666":
                    return QualaroObjTypes.oSalesPersons;

                case "668":
                    return QualaroObjTypes.oSpecialPrices;

                case "672":
                    return QualaroObjTypes.oProductTrees;

                case "677":
                    return QualaroObjTypes.oWorkOrders;

                case "705":
                    return QualaroObjTypes.oBanks;

                case "711":
                    return QualaroObjTypes.oProjectCodes;

                case "720":
                    return QualaroObjTypes.oInventoryGenExit;

                case "721":
                    return QualaroObjTypes.oInventoryGenEntry;

                case "760":
                    return QualaroObjTypes.oFactoringIndicators;

                case "804":
                    return QualaroObjTypes.oChartOfAccounts;

                case "854":
                    return QualaroObjTypes.oChecksforPayment;

                case "890":
                    return QualaroObjTypes.oAdditionalExpenses;

                case "895":
                    return QualaroObjTypes.oVatGroups;

                case "899":
                    return QualaroObjTypes.oShippingTypes;

                case "940":
                    return QualaroObjTypes.oStockTransfer;

                case "992":
                    return QualaroObjTypes.oLandedCosts;

                // Codes of five digits or more, such as "20700" for oUsers, are matched the same
                // way as short ones. The value is never parsed as a number, so a leading zero as
                // in "0133" does not match "133".
                case "20700":
                    return QualaroObjTypes.oUsers;

                case "60052":
                    return QualaroObjTypes.oBillOfExchangeTransactions;

                case "60100":
                    return QualaroObjTypes.oEmployeesInfo;

                case "60110":
                    return QualaroObjTypes.oServiceCalls;

                case "60120":
                    return QualaroObjTypes.oKnowledgeBaseSolutions;

                case "60125":
                    return QualaroObjTypes.oContractTemplates;

                case "60126":
                    return QualaroObjTypes.oServiceContracts;

                case "60150":
                    return QualaroObjTypes.oCustomerEquipmentCards;

                case "60205":
                    return QualaroObjTypes.oTerritories;

                case "65015":
                    return QualaroObjTypes.oWithholdingTaxCodes;

                case "65201":
                    return QualaroObjTypes.oSalesForecast;

                case "65211":
                    return QualaroObjTypes.oProductionOrders;

                case "70001":
                    return QualaroObjTypes.oMaterialRevaluation;

                // Codes stay strings up to ten characters, as in "1250000940". A caller that holds
                // the code as an integer must format it without separators or padding before
                // calling.
                case "10000005":
                    return QualaroObjTypes.oBankStatement;

                case "1250000940":
                    return QualaroObjTypes.oInventoryTransferRequest;

                case "234234568":
                    return QualaroObjTypes.oGoodsReturnRequest;

                case "1474000005":
                    return QualaroObjTypes.oInventoryOpeningBalance;

                case "1474000006":
                    return QualaroObjTypes.oInventoryPosting;

                case "1474000021":
                    return QualaroObjTypes.oInventoryCounting;

                // Returns null rather than some enum member, which is why the return type is the
                // nullable QualaroObjTypes?. For example, "999" reaches this branch and gives no
                // type, so the result needs a HasValue check before it is used as a
                // QualaroObjTypes.
                default:
                    return null;
            }
        }

        /// <summary>
        /// מקבל סוג אובייקט ומחזיר ערך FormTypeEx.
        /// </summary>
        public string GetFormTypeExByObjType(QualaroObjTypes objType) {
            // Each of the 63 types listed here returns the exact string that
            // GetObjTypeByFormTypeEx maps back to the same type; for example, oInvoices gives
            // "133" and "133" gives oInvoices. Adding a pair to only one of the two switches
            // breaks that round trip for the new type.
            switch (objType) {
                // Types that GetTableName or GetTableRowName know but that are absent here, such
                // as oDrafts, oBatches or oDownPayments, have no form code in this mapping and
                // come back as null.
                case QualaroObjTypes.oChartOfAccounts:
                    return "804";

                case QualaroObjTypes.oBusinessPartners:
                    return "134";

                case QualaroObjTypes.oBanks:
                    return "705";

                case QualaroObjTypes.oItems:
                    return "150";

                case QualaroObjTypes.oVatGroups:
                    return "895";

                case QualaroObjTypes.oSpecialPrices:
                    return "668";

                case QualaroObjTypes.oUsers:
                    return "20700";

                case QualaroObjTypes.oInvoices:
                    return "133";

                case QualaroObjTypes.oCreditNotes:
                    return "179";

                case QualaroObjTypes.oDeliveryNotes:
                    return "140";

                case QualaroObjTypes.oReturns:
                    return "180";

                case QualaroObjTypes.oOrders:
                    return "139";

                case QualaroObjTypes.oPurchaseInvoices:
                    return "141";

                case QualaroObjTypes.oPurchaseCreditNotes:
                    return "181";

                case QualaroObjTypes.oPurchaseDeliveryNotes:
                    return "143";

                case QualaroObjTypes.oPurchaseReturns:
                    return "182";

                case QualaroObjTypes.oPurchaseOrders:
                    return "142";

                case QualaroObjTypes.oQuotations:
                    return "149";

                case QualaroObjTypes.oIncomingPayments:
                    return "170";

                case QualaroObjTypes.oJournalVoucherEntry:
                    return "229";

                case QualaroObjTypes.oJournalEntries:
                    return "392";

                case QualaroObjTypes.oContacts:
                    return "651";

                case QualaroObjTypes.oPaymentTermsTypes:
                    return "177";

                case QualaroObjTypes.oVendorPayments:
                    return "426";

                case QualaroObjTypes.oShippingTypes:
                    return "899";

                case QualaroObjTypes.oItemGroups:
                    return "63";

                case QualaroObjTypes.oSalesPersons:
                    return "666";

                case QualaroObjTypes.oChecksforPayment:
                    return "854";

                case QualaroObjTypes.oInventoryGenEntry:
                    return "721";

                case QualaroObjTypes.oInventoryGenExit:
                    return "720";

                case QualaroObjTypes.oWarehouses:
                    return "62";

                case QualaroObjTypes.oProductTrees:
                    return "672";

                case QualaroObjTypes.oStockTransfer:
                    return "940";

                case QualaroObjTypes.oWorkOrders:
                    return "677";

                case QualaroObjTypes.oLandedCosts:
                    return "992";

                case QualaroObjTypes.oCreditCardPayments:
                    return "436";

                case QualaroObjTypes.oBudgetDistribution:
                    return "441";

                case QualaroObjTypes.oUserDefaultGroups:
                    return "153";

                case QualaroObjTypes.oSalesOpportunities:
                    return "320";

                case QualaroObjTypes.oAdditionalExpenses:
                    return "890";

                case QualaroObjTypes.oSalesTaxCodes:
                    return "51";

                case QualaroObjTypes.oProjectCodes:
                    return "711";

                case QualaroObjTypes.oFactoringIndicators:
                    return "760";

                case QualaroObjTypes.oWizardPaymentMethods:
                    return "505";

                case QualaroObjTypes.oPickLists:
                    return "85";

                case QualaroObjTypes.oMaterialRevaluation:
                    return "70001";

                case QualaroObjTypes.oContractTemplates:
                    return "60125";

                case QualaroObjTypes.oEmployeesInfo:
                    return "60100";

                case QualaroObjTypes.oCustomerEquipmentCards:
                    return "60150";

                case QualaroObjTypes.oWithholdingTaxCodes:
                    return "65015";

                case QualaroObjTypes.oBillOfExchangeTransactions:
                    return "60052";

                case QualaroObjTypes.oKnowledgeBaseSolutions:
                    return "60120";

                case QualaroObjTypes.oServiceContracts:
                    return "60126";

                case QualaroObjTypes.oServiceCalls:
                    return "60110";

                case QualaroObjTypes.oSalesForecast:
                    return "65201";

                case QualaroObjTypes.oTerritories:
                    return "60205";

                case QualaroObjTypes.oProductionOrders:
                    return "65211";

                case QualaroObjTypes.oBankStatement:
                    return "10000005";

                case QualaroObjTypes.oGoodsReturnRequest:
                    return "234234568";

                case QualaroObjTypes.oInventoryTransferRequest:
                    return "1250000940";

                case QualaroObjTypes.oInventoryOpeningBalance:
                    return "1474000005";

                case QualaroObjTypes.oInventoryPosting:
                    return "1474000006";

                case QualaroObjTypes.oInventoryCounting:
                    return "1474000021";

                // Reached by any enum member not listed above and by any integer cast to
                // QualaroObjTypes that names no member. The null string that results must be
                // checked before string methods are called on it.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the header table name the code pairs with a type. The mapping is not one-to-one:
        /// oInvoices, oCorrectionInvoice and oCorrectionInvoiceReversal all give "OINV", the three
        /// purchase invoice types give "OPCH", and oDrafts and oStockTransferDraft both give
        /// "ODRF". The table name alone therefore cannot recover the type.
        /// </summary>
        public string GetTableName(QualaroObjTypes objType) {
            // This switch covers a different set from the form-code methods. oWarehouses,
            // oItemGroups and oSalesTaxCodes have form codes but reach the default branch here,
            // while oBatches, oSerialNumbers and oPriceLists have a table name but no form code.
            switch (objType) {
                case QualaroObjTypes.oChartOfAccounts:
                    return "OACT";

                case QualaroObjTypes.oBanks:
                    return "ODSC";

                case QualaroObjTypes.oBlanketAgreement:
                    return "OOAT";

                case QualaroObjTypes.oServiceContracts:
                    return "OCTR";

                case QualaroObjTypes.oCustomerEquipmentCards:
                    return "OINS";

                case QualaroObjTypes.oServiceCalls:
                    return "OSCL";

                case QualaroObjTypes.oProductTrees:
                    return "OITT";

                case QualaroObjTypes.oProductionOrders:
                    return "OWOR";

                case QualaroObjTypes.oBatches:
                    return "OBTN";

                case QualaroObjTypes.oSerialNumbers:
                    return "OSRN";

                case QualaroObjTypes.oBusinessPartners:
                    return "OCRD";

                case QualaroObjTypes.oBusinessPartnerGroups:
                    return "OCRG";

                case QualaroObjTypes.oInvoices:
                    return "OINV";

                // Shares "OINV" with oInvoices, so a query built from this name reads the same
                // table whichever of the three invoice types is passed.
                case QualaroObjTypes.oCorrectionInvoice:
                    return "OINV";

                case QualaroObjTypes.oCorrectionInvoiceReversal:
                    return "OINV";

                case QualaroObjTypes.oCreditNotes:
                    return "ORIN";

                case QualaroObjTypes.oDeliveryNotes:
                    return "ODLN";

                case QualaroObjTypes.oReturns:
                    return "ORDN";

                case QualaroObjTypes.oOrders:
                    return "ORDR";

                case QualaroObjTypes.oQuotations:
                    return "OQUT";

                // oPurchaseInvoices and the two correction purchase types below all return "OPCH",
                // which mirrors the three sales invoice types sharing "OINV".
                case QualaroObjTypes.oPurchaseInvoices:
                    return "OPCH";

                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                    return "OPCH";

                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                    return "OPCH";

                case QualaroObjTypes.oPurchaseCreditNotes:
                    return "ORPC";

                case QualaroObjTypes.oPurchaseDeliveryNotes:
                    return "OPDN";

                case QualaroObjTypes.oPurchaseReturns:
                    return "ORPD";

                case QualaroObjTypes.oPurchaseOrders:
                    return "OPOR";

                case QualaroObjTypes.oPurchaseQuotations:
                    return "OPQT";

                case QualaroObjTypes.oInventoryGenEntry:
                    return "OIGN";

                case QualaroObjTypes.oInventoryGenExit:
                    return "OIGE";

                // oStockTransferDraft below returns the same "ODRF", while oChecksForPaymentDrafts
                // and oPaymentsDrafts each have their own table name.
                case QualaroObjTypes.oDrafts:
                    return "ODRF";

                case QualaroObjTypes.oChecksForPaymentDrafts:
                    return "OCHD";

                case QualaroObjTypes.oPaymentsDrafts:
                    return "OPDF";

                case QualaroObjTypes.oStockTransferDraft:
                    return "ODRF";

                case QualaroObjTypes.oDownPayments:
                    return "ODPI";

                case QualaroObjTypes.oPurchaseDownPayments:
                    return "ODPO";

                case QualaroObjTypes.oJournalEntries:
                    return "OJDT";

                case QualaroObjTypes.oSalesOpportunities:
                    return "OOPR";

                case QualaroObjTypes.oIncomingPayments:
                    return "ORCT";

                case QualaroObjTypes.oVatGroups:
                    return "OVTG";

                case QualaroObjTypes.oVendorPayments:
                    return "OVPM";

                case QualaroObjTypes.oItems:
                    return "OITM";

                case QualaroObjTypes.oItemProperties:
                    return "OITG";

                case QualaroObjTypes.oEmployeesInfo:
                    return "OHEM";

                case QualaroObjTypes.oPurchaseRequest:
                    return "OPRQ";

                case QualaroObjTypes.oPriceLists:
                    return "OPLN";

                case QualaroObjTypes.oProject:
                    return "OPMG";

                case QualaroObjTypes.oContacts:
                    return "OCLG";

                case QualaroObjTypes.oSpecialPrices:
                    return "OSPP";

                case QualaroObjTypes.oStockTransfer:
                    return "OWTR";

                case QualaroObjTypes.oReturnRequest:
                    return "ORRR";

                case QualaroObjTypes.oKnowledgeBaseSolutions:
                    return "OSLT";

                case QualaroObjTypes.oJournalVoucher:
                    return "OBTD";

                case QualaroObjTypes.oJournalVoucherEntry:
                    return "OBTF";

                case QualaroObjTypes.oInventoryTransferRequest:
                    return "OWTQ";

                case QualaroObjTypes.oPickLists:
                    return "OPKL";

                case QualaroObjTypes.oLandedCosts:
                    return "OIPF";

                case QualaroObjTypes.oUsers:
                    return "OUSR";

                case QualaroObjTypes.oStockTakings:
                    return "OITW";

                case QualaroObjTypes.oCreditCards:
                    return "OCRC";

                case QualaroObjTypes.oCurrencyCodes:
                    return "OCRN";

                case QualaroObjTypes.oPaymentTermsTypes:
                    return "OCTG";

                // oBankStatement gets "OBNH" while oBankPages gets "OBNK". Of the two, only
                // oBankStatement also has a form code, "10000005", in the form-code methods.
                case QualaroObjTypes.oBankStatement:
                    return "OBNH";

                case QualaroObjTypes.oBankPages:
                    return "OBNK";

                case QualaroObjTypes.oManufacturers:
                    return "OMRC";

                case QualaroObjTypes.oLandedCostsCodes:
                    return "OALC";

                case QualaroObjTypes.oShippingTypes:
                    return "OSHP";

                case QualaroObjTypes.oProjectCodes:
                    return "OPRJ";

                case QualaroObjTypes.oMaterialRevaluation:
                    return "OMRV";

                case QualaroObjTypes.oInventoryPosting:
                    return "OIQR";

                case QualaroObjTypes.oInventoryOpeningBalance:
                    return "OIQI";

                case QualaroObjTypes.oInventoryCounting:
                    return "OINC";

                case QualaroObjTypes.oGoodsReturnRequest:
                    return "OPRR";

                // Any type without a table name here, such as oWorkOrders or oCreditCardPayments,
                // returns null. In C#, concatenating null yields an empty string, so a query built
                // by concatenation would lack the table name rather than fail.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the row table name paired with a type. Every name returned is the header name
        /// from GetTableName with its leading "O" removed and "1" appended: oInvoices gives "OINV"
        /// there and "INV1" here, and oServiceCalls gives "OSCL" and "SCL1". Still, this switch,
        /// not that pattern, decides which types have a row name at all.
        /// </summary>
        public string GetTableRowName(QualaroObjTypes objType) {
            // Header-only types such as oBusinessPartners, oItems and oChartOfAccounts have a name
            // in GetTableName but none here. A caller that combines both methods must handle a
            // non-null header name paired with a null row name.
            switch (objType) {
                // oBlanketAgreement has a row name even though GetFormTypeExByObjType gives it no
                // form code, so this mapping does not depend on the form-code pairs.
                case QualaroObjTypes.oBlanketAgreement:
                    return "OAT1";

                case QualaroObjTypes.oServiceCalls:
                    return "SCL1";

                case QualaroObjTypes.oProductTrees:
                    return "ITT1";

                case QualaroObjTypes.oProductionOrders:
                    return "WOR1";

                case QualaroObjTypes.oCreditNotes:
                    return "RIN1";

                case QualaroObjTypes.oDeliveryNotes:
                    return "DLN1";

                case QualaroObjTypes.oInvoices:
                    return "INV1";

                case QualaroObjTypes.oReturns:
                    return "RDN1";

                case QualaroObjTypes.oOrders:
                    return "RDR1";

                case QualaroObjTypes.oQuotations:
                    return "QUT1";

                case QualaroObjTypes.oPurchaseInvoices:
                    return "PCH1";

                // The correction purchase invoice types share "PCH1" with oPurchaseInvoices, in
                // line with their shared "OPCH" header name.
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                    return "PCH1";

                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                    return "PCH1";

                case QualaroObjTypes.oPurchaseCreditNotes:
                    return "RPC1";

                case QualaroObjTypes.oPurchaseDeliveryNotes:
                    return "PDN1";

                case QualaroObjTypes.oPurchaseReturns:
                    return "RPD1";

                case QualaroObjTypes.oPurchaseOrders:
                    return "POR1";

                case QualaroObjTypes.oPurchaseQuotations:
                    return "PQT1";

                case QualaroObjTypes.oInventoryGenEntry:
                    return "IGN1";

                case QualaroObjTypes.oInventoryGenExit:
                    return "IGE1";

                case QualaroObjTypes.oDrafts:
                    return "DRF1";

                case QualaroObjTypes.oDownPayments:
                    return "DPI1";

                case QualaroObjTypes.oPurchaseDownPayments:
                    return "DPO1";

                case QualaroObjTypes.oJournalEntries:
                    return "JDT1";

                // The leading "O" here is what remains of "OOPR" after its first "O" is dropped
                // ("OOPR" becomes "OPR1"). Row names that start with "O" therefore cannot be told
                // apart from header names by their first letter.
                case QualaroObjTypes.oSalesOpportunities:
                    return "OPR1";

                case QualaroObjTypes.oIncomingPayments:
                    return "RCT1";

                case QualaroObjTypes.oPurchaseRequest:
                    return "PRQ1";

                case QualaroObjTypes.oProject:
                    return "PMG1";

                case QualaroObjTypes.oStockTransfer:
                    return "WTR1";

                case QualaroObjTypes.oReturnRequest:
                    return "RRR1";

                case QualaroObjTypes.oInventoryTransferRequest:
                    return "WTQ1";

                case QualaroObjTypes.oPickLists:
                    return "PKL1";

                case QualaroObjTypes.oLandedCosts:
                    return "IPF1";

                case QualaroObjTypes.oGoodsReturnRequest:
                    return "PRR1";

                // Returns null explicitly, the same result the default branch gives. oProjectCodes
                // has the header name "OPRJ" in GetTableName but no row name here.
                case QualaroObjTypes.oProjectCodes:
                    return null;

                // Every other type, including any integer cast to QualaroObjTypes that names no
                // member, lands here and gets no row name.
                default:
                    return null;
            }
        }
    }
}
