/*
 * Maps an object-type enum value to two facts with fixed switch tables: whether the type's
 * document-number field counts as an integer, and the name of the type's update-date field, or
 * null when there is none. Both methods are independent, read no instance state and may be called
 * in any order. Callers usually need both answers for one type, and the two tables do not list the
 * same values, so each must be checked separately. For example, oBanks gets false from the first
 * method yet "UpdateDate" from the second.
 */
namespace QUALARO.Globals.SAP.LookUp {
    using Enumerations;

    public partial class SapLookUp {
        /// <summary>
        /// Returns true only for the enum values in the second case group, and false for everything
        /// else. A C# switch rejects a case label that appears twice, so each value sits in exactly
        /// one group and moving a type means deleting its old label.
        /// </summary>
        public bool IsDocNumFieldInt(QualaroObjTypes objType) {
            switch (objType) {
                // These types are listed only to make false explicit. They get the same result as
                // the default branch, so removing a label here changes nothing at run time.
                case QualaroObjTypes.oChartOfAccounts:
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oItems:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oCustomObject:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:

                    // The false group includes master-data types such as oItems and
                    // oBusinessPartners. Callers cannot tell an explicit false from an unlisted
                    // type.
                    return false;

                // Each label from here down to the return shares the single true result. For
                // example, oInvoices, oContacts and oPurchaseRequest all return true.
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
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oBankStatement:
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

                    // oContacts, oServiceContracts and oBankStatement also return true here, yet
                    // get null from GetUpdateDateFieldName. A true result therefore does not
                    // promise that an update-date name exists.
                    return true;

                // Any enum value not listed above, including ones added to the enum later, falls
                // here and is treated as not integer. A new document type must be added to the
                // true group by hand.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns one of four spellings, "UpdtDate", "DateUpdate", "UpdateDate" or "updateDate",
        /// or returns null. Null comes from the explicit group below and from the default branch
        /// alike. Callers must check for null before using the name. The spellings differ, even in
        /// case, so an exact string comparison sees "updateDate" and "UpdateDate" as different
        /// names.
        /// </summary>
        public string GetUpdateDateFieldName(QualaroObjTypes objType) {
            switch (objType) {
                // oBlanketAgreement is the only type given the shortened "UpdtDate". It returns
                // true from IsDocNumFieldInt as well.
                case QualaroObjTypes.oBlanketAgreement:
                    return "UpdtDate";

                // These three types have no update-date name in this table. They return the same
                // null as an unlisted type, so listing them only documents that choice.
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oBankStatement:
                    return null;

                // oKnowledgeBaseSolutions alone uses the reversed word order "DateUpdate".
                case QualaroObjTypes.oKnowledgeBaseSolutions:
                    return "DateUpdate";

                // This large group shares "UpdateDate". It mixes types that IsDocNumFieldInt
                // reports as integer, such as oInvoices, with types it reports as not integer,
                // such as oItems and oBatches, and with types missing from that method entirely,
                // such as oBanks and oUsers.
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
                case QualaroObjTypes.oJournalVoucher:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oStockTakings:
                case QualaroObjTypes.oCreditCards:
                case QualaroObjTypes.oCurrencyCodes:
                case QualaroObjTypes.oPaymentTermsTypes:
                case QualaroObjTypes.oBankPages:
                case QualaroObjTypes.oManufacturers:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oLandedCostsCodes:
                case QualaroObjTypes.oShippingTypes:
                case QualaroObjTypes.oLengthMeasures:
                case QualaroObjTypes.oWeightMeasures:
                case QualaroObjTypes.oItemGroups:
                case QualaroObjTypes.oSalesPersons:
                case QualaroObjTypes.oCustomsGroups:
                case QualaroObjTypes.oChecksforPayment:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oProjectCodes:
                case QualaroObjTypes.oWarehouses:
                case QualaroObjTypes.oCommissionGroups:
                case QualaroObjTypes.oProductTrees:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oWorkOrders:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oCreditPaymentMethods:
                case QualaroObjTypes.oCreditCardPayments:
                case QualaroObjTypes.oAlternateCatNum:
                case QualaroObjTypes.oBudget:
                case QualaroObjTypes.oBudgetDistribution:
                case QualaroObjTypes.oMessages:
                case QualaroObjTypes.oBudgetScenarios:
                case QualaroObjTypes.oUserDefaultGroups:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oSalesStages:
                case QualaroObjTypes.oActivityTypes:
                case QualaroObjTypes.oActivityLocations:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oDeductionTaxHierarchies:
                case QualaroObjTypes.oDeductionTaxGroups:
                case QualaroObjTypes.oChecksForPaymentDrafts:
                case QualaroObjTypes.oAdditionalExpenses:
                case QualaroObjTypes.oSalesTaxAuthorities:
                case QualaroObjTypes.oSalesTaxAuthoritiesTypes:
                case QualaroObjTypes.oSalesTaxCodes:
                case QualaroObjTypes.oQueryCategories:
                case QualaroObjTypes.oFactoringIndicators:
                case QualaroObjTypes.oPaymentsDrafts:
                case QualaroObjTypes.oAccountSegmentations:
                case QualaroObjTypes.oAccountSegmentationCategories:
                case QualaroObjTypes.oWarehouseLocations:
                case QualaroObjTypes.oForms1099:
                case QualaroObjTypes.oInventoryCycles:
                case QualaroObjTypes.oWizardPaymentMethods:
                case QualaroObjTypes.oBPPriorities:
                case QualaroObjTypes.oDunningLetters:
                case QualaroObjTypes.oUserFields:
                case QualaroObjTypes.oUserTables:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oPaymentRunExport:
                case QualaroObjTypes.oUserQueries:
                case QualaroObjTypes.oMaterialRevaluation:
                case QualaroObjTypes.oCorrectionPurchaseInvoice:
                case QualaroObjTypes.oCorrectionPurchaseInvoiceReversal:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCorrectionInvoiceReversal:
                case QualaroObjTypes.oContractTemplates:
                case QualaroObjTypes.oEmployeesInfo:
                case QualaroObjTypes.oWithholdingTaxCodes:
                case QualaroObjTypes.oBillOfExchangeTransactions:
                case QualaroObjTypes.oUserKeys:
                case QualaroObjTypes.oQueue:
                case QualaroObjTypes.oSalesForecast:
                case QualaroObjTypes.oTerritories:
                case QualaroObjTypes.oIndustries:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oPackagesTypes:
                case QualaroObjTypes.oUserObjectsMD:
                case QualaroObjTypes.oTeams:
                case QualaroObjTypes.oRelationships:
                case QualaroObjTypes.oUserPermissionTree:
                case QualaroObjTypes.oActivityStatus:
                case QualaroObjTypes.oChooseFromList:
                case QualaroObjTypes.oFormattedSearches:
                case QualaroObjTypes.oAttachments2:
                case QualaroObjTypes.oUserLanguages:
                case QualaroObjTypes.oMultiLanguageTranslations:
                case QualaroObjTypes.oDynamicSystemStrings:
                case QualaroObjTypes.oHouseBankAccounts:
                case QualaroObjTypes.oBusinessPlaces:
                case QualaroObjTypes.oLocalEra:
                case QualaroObjTypes.oNotaFiscalCFOP:
                case QualaroObjTypes.oNotaFiscalCST:
                case QualaroObjTypes.oNotaFiscalUsage:
                case QualaroObjTypes.oClosingDateProcedure:
                case QualaroObjTypes.oBPFiscalRegistryID:
                case QualaroObjTypes.oSalesTaxInvoice:
                case QualaroObjTypes.oPurchaseTaxInvoice:
                // BoRecordset and BoBridge lack the "o" prefix the other labels use, but they are
                // ordinary enum values and resolve to "UpdateDate" like the rest of the group.
                case QualaroObjTypes.BoRecordset:
                case QualaroObjTypes.BoBridge:
                case QualaroObjTypes.oStockTransferDraft:
                case QualaroObjTypes.oBatches:
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oProject:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    return "UpdateDate";

                // These two types return a lower-camel-case "updateDate" rather than "UpdateDate".
                // Both map to a name distinct from the group above, and oServiceCalls also returns
                // true from IsDocNumFieldInt.
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oServiceCalls:
                    return "updateDate";

                // Unlisted values such as oCustomObject return null here, even though
                // IsDocNumFieldInt lists oCustomObject explicitly. A type added to the enum stays
                // null until it gets a label of its own.
                default:
                    return null;
            }
        }
    }
}
