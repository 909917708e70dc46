/*
 * Maps each SapTableCategory value to a fixed set of table names and returns them as a string
 * array. One switch holds all the mappings in this method. Each case builds and returns a new
 * array literal, so calls share no state and can come in any order. A category with no case falls
 * to a default that returns an empty array rather than null. Regions group the cases into master
 * data, marketing documents, payments, production, accounting, costing, budget, opportunities,
 * service, inventory, fixed assets, workflow, project management, landed costs and internal-only
 * entries.
 */
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp
{
    public partial class SapLookUp
    {
        /// <summary>
        /// Returns the table names for category. The array is built from a literal on every call,
        /// so a caller can sort it, overwrite it or keep it without changing what later calls
        /// return. The method is virtual, so a derived type can override it to add, drop or change
        /// categories, and a call through a SapLookUp reference then runs that override. It never
        /// returns null: a category without a case gives a zero-length array, so callers can loop
        /// over the result or read Length without checking for null first.
        /// </summary>
        public virtual string[] GetTablesInCategory(SapTableCategory category)
        {
            // Every case returns at once, so no case falls through and the order of the cases does
            // not change any result. Within each array the names are in ascending ordinal order.
            // Nothing here sorts them, so a name added by hand has to be put in its place to keep
            // that order.
            switch (category)
            {
                #region MasterData
	            // A category with one table still returns an array, so callers treat single-table
	            // and multi-table categories the same way.
	            case SapTableCategory.MasterData_Activities:
					return new string[] 
					{ 
						"OCLG"
					};
	            // Like Activities above, this returns one name with no A-prefixed partner. Most
	            // other master data cases return two.
	            case SapTableCategory.MasterData_AgentName:
					return new string[] 
					{ 
						"OAGP"
					};
	            // A two-name case: an A-prefixed name with an O-prefixed name on the same stem,
	            // here ABIN with OBIN. Most master data cases follow this pair pattern.
	            case SapTableCategory.MasterData_BinLocation:
					return new string[] 
					{ 
						"ABIN", "OBIN"
					};
	            case SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement:
					return new string[] 
					{ 
						"AOAT", "OOAT"
					};
	            // Details and rows are separate categories from the agreement header. A caller
	            // that wants header, details and rows makes three calls and joins the results.
	            case SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement_Details:
					return new string[] 
					{ 
						"AOA2", "OAT2"
					};
	            case SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement_Rows:
					return new string[] 
					{ 
						"AOA1", "OAT1"
					};
	            case SapTableCategory.MasterData_BusinessPartner_BusinessPartner:
					return new string[] 
					{ 
						"ACRD", "OCRD"
					};
	            // For names ending in a digit, the A-prefixed partner here is A plus the first two
	            // letters of the stem plus the same digit. So CRD1 pairs with ACR1, and the names
	            // cannot be matched by stripping a leading A.
	            case SapTableCategory.MasterData_BusinessPartner_BusinessPartners_Addresses:
					return new string[] 
					{ 
						"ACR1", "CRD1"
					};
	            case SapTableCategory.MasterData_BusinessPartner_ContactPersons:
					return new string[] 
					{ 
						"ACPR", "OCPR"
					};
	            case SapTableCategory.MasterData_Campaign_Campaign:
					return new string[] 
					{ 
						"ACPN", "OCPN"
					};
	            // Campaign BPs, Items and Partners use suffixes 1, 2 and 3 on the CPN stem, each
	            // paired with ACP plus the same digit.
	            case SapTableCategory.MasterData_Campaign_Campaign_BPs:
					return new string[] 
					{ 
						"ACP1", "CPN1"
					};
	            case SapTableCategory.MasterData_Campaign_Campaign_Items:
					return new string[] 
					{ 
						"ACP2", "CPN2"
					};
	            case SapTableCategory.MasterData_Campaign_Campaign_Partners:
					return new string[] 
					{ 
						"ACP3", "CPN3"
					};
	            // One name only, with no A-prefixed partner.
	            case SapTableCategory.MasterData_CargoCustomsDeclarationNumbers:
					return new string[] 
					{ 
						"OCCD"
					};
	            // Returns the suffix 2 pair only. The ECM stem with suffixes 1 and 3, and its
	            // O-prefixed header, are returned by separate InternalOnly cases further down.
	            case SapTableCategory.MasterData_ElectronicTransactions:
					return new string[] 
					{ 
						"AEC2", "ECM2"
					};
	            // The employee header pair. The Employees row categories below reuse the HEM stem
	            // with suffixes 1 to 7, each paired with AHE plus the same digit, except suffix 5.
	            case SapTableCategory.MasterData_Employees_Employees:
					return new string[] 
					{ 
						"AHEM", "OHEM"
					};
	            case SapTableCategory.MasterData_Employees_AbsenceInformation:
					return new string[] 
					{ 
						"AHE1", "HEM1"
					};
	            case SapTableCategory.MasterData_Employees_Education:
					return new string[] 
					{ 
						"AHE2", "HEM2"
					};
	            // One name: unlike its Employees neighbours this case has no AHE5 partner. Code
	            // that expects two names per employee category gets one here.
	            case SapTableCategory.MasterData_Employees_EmployeeDataOwnershipAuthorization:
					return new string[] 
					{ 
						"HEM5"
					};
	            case SapTableCategory.MasterData_Employees_EmployeeReviews:
					return new string[] 
					{ 
						"AHE3", "HEM3"
					};
	            case SapTableCategory.MasterData_Employees_EmployeeRoles:
					return new string[] 
					{ 
						"AHE6", "HEM6"
					};
	            case SapTableCategory.MasterData_Employees_PreviousEmployment:
					return new string[] 
					{ 
						"AHE4", "HEM4"
					};
	            case SapTableCategory.MasterData_Employees_SavingsPayments:
					return new string[] 
					{ 
						"AHE7", "HEM7"
					};
	            case SapTableCategory.MasterData_ExpenseTypes:
					return new string[] 
					{ 
						"AEXT", "OEXT"
					};
	            // A plain A/O pair on the ACT stem. Categories named after a single concept mostly
	            // follow this shape.
	            case SapTableCategory.MasterData_G_LAccounts:
					return new string[] 
					{ 
						"AACT", "OACT"
					};
	            case SapTableCategory.MasterData_ItemGroups:
					return new string[] 
					{ 
						"AITB", "OITB"
					};
	            // Four names: next to the A- and O-prefixed pair, this case adds S- and U-prefixed
	            // names on the same ITM stem. The warehouse case below does the same on the ITW
	            // stem.
	            case SapTableCategory.MasterData_Items_Items:
					return new string[] 
					{ 
						"AITM", "OITM", "SITM", "UITM"
					};
	            case SapTableCategory.MasterData_Items_Items_Warehouse:
					return new string[] 
					{ 
						"AITW", "OITW", "SITW", "UITW"
					};
	            case SapTableCategory.MasterData_PriceLists:
					return new string[] 
					{ 
						"APLN", "OPLN"
					};
	            case SapTableCategory.MasterData_ProjectCodes:
					return new string[] 
					{ 
						"APRJ", "OPRJ"
					};
	            case SapTableCategory.MasterData_ProjectPlan:
					return new string[] 
					{ 
						"APJT", "OPJT"
					};
	            case SapTableCategory.MasterData_ResourceGroups:
					return new string[] 
					{ 
						"ARSB", "ORSB"
					};
	            // The resource header pair. Suffix 1 is the next case, and suffixes 2 to 6 are
	            // InternalOnly cases.
	            case SapTableCategory.MasterData_Resources_Resources:
					return new string[] 
					{ 
						"ARSC", "ORSC"
					};
	            // Here the A-prefixed partner keeps the whole stem, ARSC1 for RSC1, instead of the
	            // two-letter form seen in ACR1 for CRD1. No single rule gives the partner name for
	            // every case.
	            case SapTableCategory.MasterData_Resources_Resources_Warehouses:
					return new string[] 
					{ 
						"ARSC1", "RSC1"
					};
	            // One name without an A-prefixed partner, like Activities and AgentName above.
	            case SapTableCategory.MasterData_SalesEmployee:
					return new string[] 
					{ 
						"OSLP"
					};
	            case SapTableCategory.MasterData_Users:
					return new string[] 
					{ 
						"AUSR", "OUSR"
					};
	            case SapTableCategory.MasterData_Warehouses:
					return new string[] 
					{ 
						"AWHS", "OWHS"
					};
	            case SapTableCategory.MasterData_WithholdingTax:
					return new string[] 
					{ 
						"AWHT", "OWHT"
					};
	            // Accumulation returns only OWTA, while the withholding tax cases on either side
	            // each return a pair.
	            case SapTableCategory.MasterData_WithholdingTaxAccumulation:
					return new string[] 
					{ 
						"OWTA"
					};
	            case SapTableCategory.MasterData_WithholdingTaxType:
					return new string[] 
					{ 
						"AWTT", "OWTT"
					};
                #endregion MasterData

                #region MarketingDocuments
	            // Marketing document header: 28 names, ADOC plus 27 O-prefixed ones. The row-level
	            // cases below use the same 27 stems without the leading O, plus the ADO stem, and
	            // change only the trailing digit.
	            case SapTableCategory.MarketingDocuments_Title:
					return new string[] 
					{ 
						"ADOC", "OCIN", "OCPI", "OCPV", "OCSI", "OCSV", "ODLN", "ODPI", "ODPO", "ODRF", "OIEI", "OIGE", "OIGN", "OINV", "OOEI", "OPCH", "OPDN", "OPOR", "OPQT", "OPRQ", "OQUT", "ORDN", "ORDR", "ORIN", "ORPC", "ORPD", "OWTQ", "OWTR"
					};
	            // Suffix 1 on all 28 stems. For example, the header name OINV maps here to INV1:
	            // the same stem with the O dropped and 1 added.
	            case SapTableCategory.MarketingDocuments_Rows:
					return new string[] 
					{ 
						"ADO1", "CIN1", "CPI1", "CPV1", "CSI1", "CSV1", "DLN1", "DPI1", "DPO1", "DRF1", "IEI1", "IGE1", "IGN1", "INV1", "OEI1", "PCH1", "PDN1", "POR1", "PQT1", "PRQ1", "QUT1", "RDN1", "RDR1", "RIN1", "RPC1", "RPD1", "WTQ1", "WTR1"
					};
	            // Suffix 3 on the same 28 stems. Suffixes 2, 4 and 8 to 13 for these stems are not
	            // in this region; they are InternalOnly cases further down.
	            case SapTableCategory.MarketingDocuments_DocumentFreightCharges:
					return new string[] 
					{ 
						"ADO3", "CIN3", "CPI3", "CPV3", "CSI3", "CSV3", "DLN3", "DPI3", "DPO3", "DRF3", "IEI3", "IGE3", "IGN3", "INV3", "OEI3", "PCH3", "PDN3", "POR3", "PQT3", "PRQ3", "QUT3", "RDN3", "RDR3", "RIN3", "RPC3", "RPD3", "WTQ3", "WTR3"
					};
	            // 31 names instead of 28. Besides the 28 marketing stems with suffix 5, it
	            // includes AJD2, BTF2 and JDT2, whose stems are those of the journal transaction
	            // cases in the Accounting region.
	            case SapTableCategory.MarketingDocuments_WTaxInfo:
					return new string[] 
					{ 
						"ADO5", "AJD2", "BTF2", "CIN5", "CPI5", "CPV5", "CSI5", "CSV5", "DLN5", "DPI5", "DPO5", "DRF5", "IEI5", "IGE5", "IGN5", "INV5", "JDT2", "OEI5", "PCH5", "PDN5", "POR5", "PQT5", "PRQ5", "QUT5", "RDN5", "RDR5", "RIN5", "RPC5", "RPD5", "WTQ5", "WTR5"
					};
	            // Suffix 6 on all 28 marketing stems, ADO6 through WTR6.
	            case SapTableCategory.MarketingDocuments_Installments:
					return new string[] 
					{ 
						"ADO6", "CIN6", "CPI6", "CPV6", "CSI6", "CSV6", "DLN6", "DPI6", "DPO6", "DRF6", "IEI6", "IGE6", "IGN6", "INV6", "OEI6", "PCH6", "PDN6", "POR6", "PQT6", "PRQ6", "QUT6", "RDN6", "RDR6", "RIN6", "RPC6", "RPD6", "WTQ6", "WTR6"
					};
	            // Suffix 7 on all 28 marketing stems, in the same order as the other row-level
	            // cases.
	            case SapTableCategory.MarketingDocuments_PackageContent:
					return new string[] 
					{ 
						"ADO7", "CIN7", "CPI7", "CPV7", "CSI7", "CSV7", "DLN7", "DPI7", "DPO7", "DRF7", "IEI7", "IGE7", "IGN7", "INV7", "OEI7", "PCH7", "PDN7", "POR7", "PQT7", "PRQ7", "QUT7", "RDN7", "RDR7", "RIN7", "RPC7", "RPD7", "WTQ7", "WTR7"
					};
	            // 27 names: suffix 14 on the marketing stems except CIN, so CIN14 is not returned
	            // for this category. The InternalOnly cases for suffixes 15 and 16 leave out CIN
	            // in the same way.
	            case SapTableCategory.MarketingDocuments_AssemblyRows:
					return new string[] 
					{ 
						"ADO14", "CPI14", "CPV14", "CSI14", "CSV14", "DLN14", "DPI14", "DPO14", "DRF14", "IEI14", "IGE14", "IGN14", "INV14", "OEI14", "PCH14", "PDN14", "POR14", "PQT14", "PRQ14", "QUT14", "RDN14", "RDR14", "RIN14", "RPC14", "RPD14", "WTQ14", "WTR14"
					};
                #endregion MarketingDocuments
                #region Payments
	            // Payment header: ARCT with OPDF, ORCT and OVPM. The four-name Payments cases
	            // below use the stems ARC, PDF, RCT and VPM with one digit, for example suffix 1
	            // for Checks and 2 for PaidDocuments.
	            case SapTableCategory.Payments_Title:
					return new string[] 
					{ 
						"ARCT", "OPDF", "ORCT", "OVPM"
					};
	            case SapTableCategory.Payments_Checks:
					return new string[] 
					{ 
						"ARC1", "PDF1", "RCT1", "VPM1"
					};
	            case SapTableCategory.Payments_PaidDocuments:
					return new string[] 
					{ 
						"ARC2", "PDF2", "RCT2", "VPM2"
					};
	            // Suffix 3 on the four payment stems. The count stays at four here, unlike the
	            // Accounts case below.
	            case SapTableCategory.Payments_Credit:
					return new string[] 
					{ 
						"ARC3", "PDF3", "RCT3", "VPM3"
					};
	            // Five names instead of four: RCC4 comes back with the four usual payment stems. A
	            // caller that counts on four names per Payments category gets five for Accounts.
	            case SapTableCategory.Payments_Accounts:
					return new string[] 
					{ 
						"ARC4", "PDF4", "RCC4", "RCT4", "VPM4"
					};
	            // A plain A/O pair that does not follow the four-stem payment pattern.
	            case SapTableCategory.Payments_BillOfExchange:
					return new string[] 
					{ 
						"ABOE", "OBOE"
					};
	            // Suffix 6 on the four payment stems. Suffixes 5 and 8 are InternalOnly cases
	            // further down, each with extra names.
	            case SapTableCategory.Payments_WTaxRows:
					return new string[] 
					{ 
						"ARC6", "PDF6", "RCT6", "VPM6"
					};
	            case SapTableCategory.Payments_TaxInfo:
					return new string[] 
					{ 
						"ARC7", "PDF7", "RCT7", "VPM7"
					};
	            // Bank statement header and rows are separate categories, each with one name and
	            // no A-prefixed partner.
	            case SapTableCategory.Payments_BankStatementProcessing_Header:
					return new string[] 
					{ 
						"OBNH"
					};
	            case SapTableCategory.Payments_BankStatementProcessing_Rows:
					return new string[] 
					{ 
						"OBNK"
					};
	            // BOE1 comes back alone, without an A-prefixed partner such as the ABOE that the
	            // BillOfExchange case has.
	            case SapTableCategory.Payments_BillOfExchangeForPayment_Rows:
					return new string[] 
					{ 
						"BOE1"
					};
	            // This and the following Payments cases each return a single O-prefixed name, so
	            // they add nothing to the four-stem pattern.
	            case SapTableCategory.Payments_BudgetID:
					return new string[] 
					{ 
						"OPBU"
					};
	            case SapTableCategory.Payments_Deposit:
					return new string[] 
					{ 
						"ODPS"
					};
	            case SapTableCategory.Payments_DocumentType:
					return new string[] 
					{ 
						"OPBD"
					};
	            case SapTableCategory.Payments_PaymentReason:
					return new string[] 
					{ 
						"OPYR"
					};
	            case SapTableCategory.Payments_PaymentType:
					return new string[] 
					{ 
						"OPPT"
					};
	            case SapTableCategory.Payments_TaxPayerStatus:
					return new string[] 
					{ 
						"OPRS"
					};
                #endregion Payments

                #region Production
	            // BoM header and rows are separate categories. A caller that wants the whole BoM
	            // calls for both and joins the arrays.
	            case SapTableCategory.Production_BoM_Title:
					return new string[] 
					{ 
						"AITT", "OITT"
					};
	            case SapTableCategory.Production_BoM_Rows:
					return new string[] 
					{ 
						"ATT1", "ITT1"
					};
	            // Three names, with a U-prefixed third on the WOR stem. The Rows and Closing cases
	            // add UWOR1 and UWOR3 in the same way, and suffix 2 is the InternalOnly
	            // AWO2_UWO2_WOR2 case.
	            case SapTableCategory.Production_ProductionOrder_Title:
					return new string[] 
					{ 
						"AWOR", "OWOR", "UWOR"
					};
	            case SapTableCategory.Production_ProductionOrder_Rows:
					return new string[] 
					{ 
						"AWO1", "UWOR1", "WOR1"
					};
	            // The work order cases keep a U-prefixed name but have no A-prefixed one, so they
	            // return two names where production orders return three.
	            case SapTableCategory.Production_WorkOrder_Title:
					return new string[] 
					{ 
						"OWKO", "UWKO"
					};
	            case SapTableCategory.Production_WorkOrder_Rows:
					return new string[] 
					{ 
						"UWKO1", "WKO1"
					};
	            // Forecast header and rows, one name each.
	            case SapTableCategory.Production_SalesForecast_Title:
					return new string[] 
					{ 
						"OFCT"
					};
	            case SapTableCategory.Production_SalesForecast_Rows:
					return new string[] 
					{ 
						"FCT1"
					};
	            case SapTableCategory.Production_OrderRecommendationReport:
					return new string[] 
					{ 
						"ORCM"
					};
	            // The production order closing case sits apart from the other production order
	            // cases but uses the same three-name shape with suffix 3.
	            case SapTableCategory.Production_ProductionOrder_Closing:
					return new string[] 
					{ 
						"AWO3", "UWOR3", "WOR3"
					};
                #endregion Production

                #region Accounting
	            // The journal header mixes three stems: AJDT, OBTF and OJDT. The rows case below
	            // uses the same stems with suffix 1, and the WTaxInfo case above lists them with
	            // suffix 2.
	            case SapTableCategory.Accounting_JournalTransactions_Header:
					return new string[] 
					{ 
						"AJDT", "OBTF", "OJDT"
					};
	            case SapTableCategory.Accounting_JournalTransactions_Rows:
					return new string[] 
					{ 
						"AJD1", "BTF1", "JDT1"
					};
	            // A five-character name returned alone, the only case in this region with one
	            // name.
	            case SapTableCategory.Accounting_InternalRecon_Upgrade2007A:
					return new string[] 
					{ 
						"CASE1"
					};
                #endregion Accounting

                #region Costing
	            // The Costing cases that have no A-prefixed partner return one O-prefixed name.
	            case SapTableCategory.Costing_AccrualType:
					return new string[] 
					{ 
						"OACR"
					};
	            case SapTableCategory.Costing_CostAccountingDimension:
					return new string[] 
					{ 
						"ODIM"
					};
	            case SapTableCategory.Costing_CostCenter:
					return new string[] 
					{ 
						"APRC", "OPRC"
					};
	            case SapTableCategory.Costing_CostCenterType:
					return new string[] 
					{ 
						"OCCT"
					};
	            // Four names from two A/O pairs on the MDR and OCR stems, joined into one
	            // category. The InternalOnly AMDR1_AOC1_MDR1_OCR1 case holds the matching row
	            // names.
	            case SapTableCategory.Costing_DistributionRule:
					return new string[] 
					{ 
						"AMDR", "AOCR", "OMDR", "OOCR"
					};
                #endregion Costing

                #region Budget
	            // The Budget region has this one case only.
	            case SapTableCategory.Budget_BudgetScenario:
					return new string[] 
					{ 
						"OBGS"
					};
                #endregion Budget

                #region Opportunities
	            // Only the opportunity header has an A-prefixed partner. Stages, Partners,
	            // Competitors, Interests and Reasons each return one name, OPR1 to OPR5.
	            case SapTableCategory.Opportunities_Title:
					return new string[] 
					{ 
						"AOPR", "OOPR"
					};
	            case SapTableCategory.Opportunities_Stages:
					return new string[] 
					{ 
						"OPR1"
					};
	            case SapTableCategory.Opportunities_Partners:
					return new string[] 
					{ 
						"OPR2"
					};
	            case SapTableCategory.Opportunities_Competitors:
					return new string[] 
					{ 
						"OPR3"
					};
	            case SapTableCategory.Opportunities_Interests:
					return new string[] 
					{ 
						"OPR4"
					};
	            case SapTableCategory.Opportunities_Reasons:
					return new string[] 
					{ 
						"OPR5"
					};
                #endregion Opportunities

                #region Service
	            // Service call header pair. The row categories below pair ASC with SCL and the
	            // same digit. Suffix 4 is only in the InternalOnly ASC4_SCL4 case, and suffixes 6
	            // and 7 are the last two cases of this region.
	            case SapTableCategory.Service_ServiceCall_Title:
					return new string[] 
					{ 
						"ASCL", "OSCL"
					};
	            case SapTableCategory.Service_ServiceCall_Solutions:
					return new string[] 
					{ 
						"ASC1", "SCL1"
					};
	            case SapTableCategory.Service_ServiceCall_Activities:
					return new string[] 
					{ 
						"ASC5", "SCL5"
					};
	            case SapTableCategory.Service_ServiceCall_InventoryExpenses:
					return new string[] 
					{ 
						"ASC2", "SCL2"
					};
	            case SapTableCategory.Service_ServiceCall_Travel_LaborExpenses:
					return new string[] 
					{ 
						"ASC3", "SCL3"
					};
	            // Contract header and rows have no A-prefixed partner, so each returns one name.
	            case SapTableCategory.Service_Contract_Title:
					return new string[] 
					{ 
						"OCTR"
					};
	            case SapTableCategory.Service_Contract_Rows:
					return new string[] 
					{ 
						"CTR1"
					};
	            case SapTableCategory.Service_ServiceContractTemplate:
					return new string[] 
					{ 
						"OCTT"
					};
	            case SapTableCategory.Service_ServiceCallSolutions:
					return new string[] 
					{ 
						"OSLT"
					};
	            // A plain A/O pair on the INS stem.
	            case SapTableCategory.Service_EquipmentCard:
					return new string[] 
					{ 
						"AINS", "OINS"
					};
	            case SapTableCategory.Service_ServiceCallScheduling:
					return new string[] 
					{ 
						"ASC6", "SCL6"
					};
	            case SapTableCategory.Service_ServiceCallBPAddress:
					return new string[] 
					{ 
						"ASC7", "SCL7"
					};
                #endregion Service

                #region Inventory
	            // Pick list header pair. Suffix 1 is the next case, and suffix 2 is the
	            // InternalOnly AKL2_PKL2 case.
	            case SapTableCategory.Inventory_PickList:
					return new string[] 
					{ 
						"APKL", "OPKL"
					};
	            case SapTableCategory.Inventory_PickList_Rows:
					return new string[] 
					{ 
						"AKL1", "PKL1"
					};
	            case SapTableCategory.Inventory_Customer_VendorCat_No:
					return new string[] 
					{ 
						"OSCN"
					};
	            // The revaluation header pair. The next three cases use suffixes 1, 2 and 3 on the
	            // MRV stem, each paired with AMR plus the same digit.
	            case SapTableCategory.Inventory_InventoryRevaluation:
					return new string[] 
					{ 
						"AMRV", "OMRV"
					};
	            case SapTableCategory.Inventory_InventoryRevaluationInformationArray:
					return new string[] 
					{ 
						"AMR1", "MRV1"
					};
	            case SapTableCategory.Inventory_InventoryRevaluationFIFORows:
					return new string[] 
					{ 
						"AMR2", "MRV2"
					};
	            case SapTableCategory.Inventory_InventoryRevaluationSNBRows:
					return new string[] 
					{ 
						"AMR3", "MRV3"
					};
	            // Three names from two stems: IQI with an A-prefixed partner, and IOD without one.
	            // The row case mirrors this with suffix 1.
	            case SapTableCategory.Inventory_InventoryOpeningBalance:
					return new string[] 
					{ 
						"AIQI", "OIOD", "OIQI"
					};
	            case SapTableCategory.Inventory_InventoryOpeningBalance_Row:
					return new string[] 
					{ 
						"AQI1", "IOD1", "IQI1"
					};
	            // Same three-name shape on the IQR and IPD stems. The row case below uses suffix
	            // 1.
	            case SapTableCategory.Inventory_InventoryPosting:
					return new string[] 
					{ 
						"AIQR", "OIPD", "OIQR"
					};
	            case SapTableCategory.Inventory_InventoryPosting_Row:
					return new string[] 
					{ 
						"AQR1", "IPD1", "IQR1"
					};
	            // Six names: suffix 2 on the counting stems INC and ICD and the posting stems IQR
	            // and IPD, each A-prefixed where a partner exists. The opening-balance stems with
	            // suffix 2 are instead grouped with suffix 3 names in the InternalOnly AIN3_AQI2
	            // case.
	            case SapTableCategory.Inventory_InventoryCountingTransactions_UoM:
					return new string[] 
					{ 
						"AIN2", "AQR2", "ICD2", "INC2", "IPD2", "IQR2"
					};
	            // Counting header on the INC and ICD stems. Suffixes 3 to 11 of these stems are
	            // InternalOnly cases, grouped two suffixes at a time from 4 upward.
	            case SapTableCategory.Inventory_InventoryCounting:
					return new string[] 
					{ 
						"AINC", "OICD", "OINC"
					};
	            case SapTableCategory.Inventory_InventoryCounting_Row:
					return new string[] 
					{ 
						"AIN1", "ICD1", "INC1"
					};
	            // Special prices header pair. The two discount cases below use suffixes 1 and 2 on
	            // the SPP stem.
	            case SapTableCategory.Inventory_SpecialPricesForBP_PeriodAndVolumeDiscounts:
					return new string[] 
					{ 
						"ASPP", "OSPP"
					};
	            case SapTableCategory.Inventory_SpecialPricesForBP_Per_AndVol_Discounts_PeriodDiscounts:
					return new string[] 
					{ 
						"ASP1", "SPP1"
					};
	            case SapTableCategory.Inventory_SpecialPricesForBP_Per_AndVol_Discounts_VolumeDiscounts:
					return new string[] 
					{ 
						"ASP2", "SPP2"
					};
	            // Eight names on the BTN and SRN stems with A, O and U prefixes, plus ODBN and
	            // ODSN. All of them come back together from this one category.
	            case SapTableCategory.Inventory_Serial_BatchNumberObject:
					return new string[] 
					{ 
						"ABTN", "ASRN", "OBTN", "ODBN", "ODSN", "OSRN", "UBTN", "USRN"
					};
	            case SapTableCategory.Inventory_ArchiveInventoryMessage:
					return new string[] 
					{ 
						"OAIM"
					};
	            // ITM10 comes back alone. The other ITM-suffixed names appear in InternalOnly
	            // cases, paired with AIT names.
	            case SapTableCategory.Inventory_OITMExtension:
					return new string[] 
					{ 
						"ITM10"
					};
                #endregion Inventory

                #region FixedAssets
	            // Fixed asset master data cases each return an A/O pair.
	            case SapTableCategory.FixedAssets_DepreciationTypes:
					return new string[] 
					{ 
						"ADTP", "ODTP"
					};
	            case SapTableCategory.FixedAssets_DepreciationAreas:
					return new string[] 
					{ 
						"ADPA", "ODPA"
					};
	            case SapTableCategory.FixedAssets_AssetClasses:
					return new string[] 
					{ 
						"AACS", "OACS"
					};
	            // Six names: AFAD with five O-prefixed document stems. The rows case below uses
	            // suffix 1. Suffixes 2 and 3 are InternalOnly cases, and the suffix 3 case has
	            // five names because AFA3 is not listed.
	            case SapTableCategory.FixedAssets_FixedAssetDocuments:
					return new string[] 
					{ 
						"AFAD", "OACD", "OACQ", "OFTR", "OMDP", "ORTI"
					};
	            case SapTableCategory.FixedAssets_FixedAssetDocument_Rows:
					return new string[] 
					{ 
						"ACD1", "ACQ1", "AFA1", "FTR1", "MDP1", "RTI1"
					};
	            // Revaluation header and rows return one name each, with no A-prefixed partner.
	            case SapTableCategory.FixedAssets_FixedAssetRevaluation:
					return new string[] 
					{ 
						"OFAR"
					};
	            case SapTableCategory.FixedAssets_FixedAssetRevaluation_Rows:
					return new string[] 
					{ 
						"FAR1"
					};
                #endregion FixedAssets

                #region Workflow
	            // Workflow instance returns one name. The task details pair is next, and the WLS
	            // stem with suffixes 1 to 5 is in InternalOnly cases paired with AWL names.
	            case SapTableCategory.Workflow_Instance_Title:
					return new string[] 
					{ 
						"OWFI"
					};
	            case SapTableCategory.Workflow_TaskDetails_Title:
					return new string[] 
					{ 
						"AWLS", "OWLS"
					};
                #endregion Workflow

                #region ProjectManagement
	            // Project management header pair. Stages, OpenIssues, Documents, Activities and
	            // WorkOrders each return four names on the PHA and PMG stems with one shared
	            // digit. Suffixes 3, 5 and 8 are InternalOnly cases.
	            case SapTableCategory.ProjectManagement_Title:
					return new string[] 
					{ 
						"APMG", "OPMG"
					};
	            case SapTableCategory.ProjectManagement_Stages:
					return new string[] 
					{ 
						"APH1", "APM1", "PHA1", "PMG1"
					};
	            case SapTableCategory.ProjectManagement_OpenIssues:
					return new string[] 
					{ 
						"APH2", "APM2", "PHA2", "PMG2"
					};
	            // The subproject header is a separate A/O pair on the PHA stem, while the row
	            // categories mix the PHA and PMG stems.
	            case SapTableCategory.ProjectManagement_SubprojectTitle:
					return new string[] 
					{ 
						"APHA", "OPHA"
					};
	            case SapTableCategory.ProjectManagement_Documents:
					return new string[] 
					{ 
						"APH4", "APM4", "PHA4", "PMG4"
					};
	            case SapTableCategory.ProjectManagement_Activities:
					return new string[] 
					{ 
						"APH6", "APM6", "PHA6", "PMG6"
					};
	            case SapTableCategory.ProjectManagement_WorkOrders:
					return new string[] 
					{ 
						"APH7", "APM7", "PHA7", "PMG7"
					};
                #endregion ProjectManagement
                #region LandedCosts
	            // Landed costs header and its two row categories, IPF1 and IPF2, have no
	            // A-prefixed names.
	            case SapTableCategory.LandedCosts_Title:
					return new string[] 
					{ 
						"OIPF"
					};
	            case SapTableCategory.LandedCosts_Items:
					return new string[] 
					{ 
						"IPF1"
					};
	            case SapTableCategory.LandedCosts_Costs:
					return new string[] 
					{ 
						"IPF2"
					};
                #endregion LandedCosts

                #region InternalOnly
	            // In this region each member name lists, after the prefix and joined by
	            // underscores, exactly the names its case returns, in the same order. Editing an
	            // array without renaming the member leaves the name describing a different list.
	            case SapTableCategory.InternalOnly_AAC1_ACS1:
					return new string[] 
					{ 
						"AAC1", "ACS1"
					};
	            case SapTableCategory.InternalOnly_AACP_OACP:
					return new string[] 
					{ 
						"AACP", "OACP"
					};
	            case SapTableCategory.InternalOnly_AAD1_ADM1:
					return new string[] 
					{ 
						"AAD1", "ADM1"
					};
	            case SapTableCategory.InternalOnly_AADM_OADM:
					return new string[] 
					{ 
						"AADM", "OADM"
					};
	            case SapTableCategory.InternalOnly_AADP_OADP:
					return new string[] 
					{ 
						"AADP", "OADP"
					};
	            case SapTableCategory.InternalOnly_AADT_OADT:
					return new string[] 
					{ 
						"AADT", "OADT"
					};
	            case SapTableCategory.InternalOnly_ABAT_OBAT:
					return new string[] 
					{ 
						"ABAT", "OBAT"
					};
	            case SapTableCategory.InternalOnly_ABFC_OBFC:
					return new string[] 
					{ 
						"ABFC", "OBFC"
					};
	            case SapTableCategory.InternalOnly_ABO1_BOC1:
					return new string[] 
					{ 
						"ABO1", "BOC1"
					};
	            case SapTableCategory.InternalOnly_ABOC_OBOC:
					return new string[] 
					{ 
						"ABOC", "OBOC"
					};
	            case SapTableCategory.InternalOnly_ABP1_BPL1:
					return new string[] 
					{ 
						"ABP1", "BPL1"
					};
	            case SapTableCategory.InternalOnly_ABP2_BPL2:
					return new string[] 
					{ 
						"ABP2", "BPL2"
					};
	            case SapTableCategory.InternalOnly_ABPL_OBPL:
					return new string[] 
					{ 
						"ABPL", "OBPL"
					};
	            case SapTableCategory.InternalOnly_ABSL_OBSL:
					return new string[] 
					{ 
						"ABSL", "OBSL"
					};
	            case SapTableCategory.InternalOnly_ABT1_BTC1:
					return new string[] 
					{ 
						"ABT1", "BTC1"
					};
	            case SapTableCategory.InternalOnly_ABTC_OBTC:
					return new string[] 
					{ 
						"ABTC", "OBTC"
					};
	            case SapTableCategory.InternalOnly_ABTW_OBTW_ODBW_ODSW_OSRW:
					return new string[] 
					{ 
						"ABTW", "OBTW", "ODBW", "ODSW", "OSRW"
					};
	            case SapTableCategory.InternalOnly_ACD2_ACQ2_AFA2_FTR2_MDP2_RTI2:
					return new string[] 
					{ 
						"ACD2", "ACQ2", "AFA2", "FTR2", "MDP2", "RTI2"
					};
	            case SapTableCategory.InternalOnly_ACD3_ACQ3_FTR3_MDP3_RTI3:
					return new string[] 
					{ 
						"ACD3", "ACQ3", "FTR3", "MDP3", "RTI3"
					};
	            case SapTableCategory.InternalOnly_ACFP_OCFP:
					return new string[] 
					{ 
						"ACFP", "OCFP"
					};
	            case SapTableCategory.InternalOnly_ACH1_CHO1:
					return new string[] 
					{ 
						"ACH1", "CHO1"
					};
	            case SapTableCategory.InternalOnly_ACHO_OCHO:
					return new string[] 
					{ 
						"ACHO", "OCHO"
					};
	            case SapTableCategory.InternalOnly_ACPA1_CPA1:
					return new string[] 
					{ 
						"ACPA1", "CPA1"
					};
	            case SapTableCategory.InternalOnly_ACR2_CRD2:
					return new string[] 
					{ 
						"ACR2", "CRD2"
					};
	            case SapTableCategory.InternalOnly_ACR3_CRD3:
					return new string[] 
					{ 
						"ACR3", "CRD3"
					};
	            case SapTableCategory.InternalOnly_ACR4_CRD4:
					return new string[] 
					{ 
						"ACR4", "CRD4"
					};
	            case SapTableCategory.InternalOnly_ACR5_CRD5:
					return new string[] 
					{ 
						"ACR5", "CRD5"
					};
	            case SapTableCategory.InternalOnly_ACR7_CRD7:
					return new string[] 
					{ 
						"ACR7", "CRD7"
					};
	            case SapTableCategory.InternalOnly_ACRB_OCRB_OPWB:
					return new string[] 
					{ 
						"ACRB", "OCRB", "OPWB"
					};
	            case SapTableCategory.InternalOnly_ACRC_OCRC:
					return new string[] 
					{ 
						"ACRC", "OCRC"
					};
	            case SapTableCategory.InternalOnly_ADG1_EDG1:
					return new string[] 
					{ 
						"ADG1", "EDG1"
					};
	            case SapTableCategory.InternalOnly_ADMC_ODMC:
					return new string[] 
					{ 
						"ADMC", "ODMC"
					};
	            case SapTableCategory.InternalOnly_ADNF_ODNF:
					return new string[] 
					{ 
						"ADNF", "ODNF"
					};
	            // Suffix 10 on all 28 marketing stems. The cases down to suffix 9 work the same
	            // way for the other digits.
	            case SapTableCategory.InternalOnly_ADO10_CIN10_CPI10_CPV10_CSI10_CSV10_DLN10_DPI10_DPO10_DRF10_IEI10_IGE10_IGN10_INV10_OEI10_PCH10_PDN10_POR10_PQT10_PRQ10_QUT10_RDN10_RDR10_RIN10_RPC10_RPD10_WTQ10_WTR10:
					return new string[] 
					{ 
						"ADO10", "CIN10", "CPI10", "CPV10", "CSI10", "CSV10", "DLN10", "DPI10", "DPO10", "DRF10", "IEI10", "IGE10", "IGN10", "INV10", "OEI10", "PCH10", "PDN10", "POR10", "PQT10", "PRQ10", "QUT10", "RDN10", "RDR10", "RIN10", "RPC10", "RPD10", "WTQ10", "WTR10"
					};
	            case SapTableCategory.InternalOnly_ADO11_CIN11_CPI11_CPV11_CSI11_CSV11_DLN11_DPI11_DPO11_DRF11_IEI11_IGE11_IGN11_INV11_OEI11_PCH11_PDN11_POR11_PQT11_PRQ11_QUT11_RDN11_RDR11_RIN11_RPC11_RPD11_WTQ11_WTR11:
					return new string[] 
					{ 
						"ADO11", "CIN11", "CPI11", "CPV11", "CSI11", "CSV11", "DLN11", "DPI11", "DPO11", "DRF11", "IEI11", "IGE11", "IGN11", "INV11", "OEI11", "PCH11", "PDN11", "POR11", "PQT11", "PRQ11", "QUT11", "RDN11", "RDR11", "RIN11", "RPC11", "RPD11", "WTQ11", "WTR11"
					};
	            case SapTableCategory.InternalOnly_ADO12_CIN12_CPI12_CPV12_CSI12_CSV12_DLN12_DPI12_DPO12_DRF12_IEI12_IGE12_IGN12_INV12_OEI12_PCH12_PDN12_POR12_PQT12_PRQ12_QUT12_RDN12_RDR12_RIN12_RPC12_RPD12_WTQ12_WTR12:
					return new string[] 
					{ 
						"ADO12", "CIN12", "CPI12", "CPV12", "CSI12", "CSV12", "DLN12", "DPI12", "DPO12", "DRF12", "IEI12", "IGE12", "IGN12", "INV12", "OEI12", "PCH12", "PDN12", "POR12", "PQT12", "PRQ12", "QUT12", "RDN12", "RDR12", "RIN12", "RPC12", "RPD12", "WTQ12", "WTR12"
					};
	            case SapTableCategory.InternalOnly_ADO13_CIN13_CPI13_CPV13_CSI13_CSV13_DLN13_DPI13_DPO13_DRF13_IEI13_IGE13_IGN13_INV13_OEI13_PCH13_PDN13_POR13_PQT13_PRQ13_QUT13_RDN13_RDR13_RIN13_RPC13_RPD13_WTQ13_WTR13:
					return new string[] 
					{ 
						"ADO13", "CIN13", "CPI13", "CPV13", "CSI13", "CSV13", "DLN13", "DPI13", "DPO13", "DRF13", "IEI13", "IGE13", "IGN13", "INV13", "OEI13", "PCH13", "PDN13", "POR13", "PQT13", "PRQ13", "QUT13", "RDN13", "RDR13", "RIN13", "RPC13", "RPD13", "WTQ13", "WTR13"
					};
	            // 27 names: suffix 15 leaves out CIN, like AssemblyRows and the suffix 16 case
	            // below.
	            case SapTableCategory.InternalOnly_ADO15_CPI15_CPV15_CSI15_CSV15_DLN15_DPI15_DPO15_DRF15_IEI15_IGE15_IGN15_INV15_OEI15_PCH15_PDN15_POR15_PQT15_PRQ15_QUT15_RDN15_RDR15_RIN15_RPC15_RPD15_WTQ15_WTR15:
					return new string[] 
					{ 
						"ADO15", "CPI15", "CPV15", "CSI15", "CSV15", "DLN15", "DPI15", "DPO15", "DRF15", "IEI15", "IGE15", "IGN15", "INV15", "OEI15", "PCH15", "PDN15", "POR15", "PQT15", "PRQ15", "QUT15", "RDN15", "RDR15", "RIN15", "RPC15", "RPD15", "WTQ15", "WTR15"
					};
	            case SapTableCategory.InternalOnly_ADO16_CPI16_CPV16_CSI16_CSV16_DLN16_DPI16_DPO16_DRF16_IEI16_IGE16_IGN16_INV16_OEI16_PCH16_PDN16_POR16_PQT16_PRQ16_QUT16_RDN16_RDR16_RIN16_RPC16_RPD16_WTQ16_WTR16:
					return new string[] 
					{ 
						"ADO16", "CPI16", "CPV16", "CSI16", "CSV16", "DLN16", "DPI16", "DPO16", "DRF16", "IEI16", "IGE16", "IGN16", "INV16", "OEI16", "PCH16", "PDN16", "POR16", "PQT16", "PRQ16", "QUT16", "RDN16", "RDR16", "RIN16", "RPC16", "RPD16", "WTQ16", "WTR16"
					};
	            case SapTableCategory.InternalOnly_ADO17_CIN17_CPI17_CPV17_CSI17_CSV17_DLN17_DPI17_DPO17_DRF17_IEI17_IGE17_IGN17_INV17_OEI17_PCH17_PDN17_POR17_PQT17_PRQ17_QUT17_RDN17_RDR17_RIN17_RPC17_RPD17_WTQ17_WTR17:
					return new string[] 
					{ 
						"ADO17", "CIN17", "CPI17", "CPV17", "CSI17", "CSV17", "DLN17", "DPI17", "DPO17", "DRF17", "IEI17", "IGE17", "IGN17", "INV17", "OEI17", "PCH17", "PDN17", "POR17", "PQT17", "PRQ17", "QUT17", "RDN17", "RDR17", "RIN17", "RPC17", "RPD17", "WTQ17", "WTR17"
					};
	            case SapTableCategory.InternalOnly_ADO18_CIN18_CPI18_CPV18_CSI18_CSV18_DLN18_DPI18_DPO18_DRF18_IEI18_IGE18_IGN18_INV18_OEI18_PCH18_PDN18_POR18_PQT18_PRQ18_QUT18_RDN18_RDR18_RIN18_RPC18_RPD18_WTQ18_WTR18:
					return new string[] 
					{ 
						"ADO18", "CIN18", "CPI18", "CPV18", "CSI18", "CSV18", "DLN18", "DPI18", "DPO18", "DRF18", "IEI18", "IGE18", "IGN18", "INV18", "OEI18", "PCH18", "PDN18", "POR18", "PQT18", "PRQ18", "QUT18", "RDN18", "RDR18", "RIN18", "RPC18", "RPD18", "WTQ18", "WTR18"
					};
	            case SapTableCategory.InternalOnly_ADO19_CIN19_CPI19_CPV19_CSI19_CSV19_DLN19_DPI19_DPO19_DRF19_IEI19_IGE19_IGN19_INV19_OEI19_PCH19_PDN19_POR19_PQT19_PRQ19_QUT19_RDN19_RDR19_RIN19_RPC19_RPD19_WTQ19_WTR19:
					return new string[] 
					{ 
						"ADO19", "CIN19", "CPI19", "CPV19", "CSI19", "CSV19", "DLN19", "DPI19", "DPO19", "DRF19", "IEI19", "IGE19", "IGN19", "INV19", "OEI19", "PCH19", "PDN19", "POR19", "PQT19", "PRQ19", "QUT19", "RDN19", "RDR19", "RIN19", "RPC19", "RPD19", "WTQ19", "WTR19"
					};
	            // Suffix 2 on all 28 marketing stems. It sorts after suffix 19 because the member
	            // names are in ordinal order, where "2" follows "19".
	            case SapTableCategory.InternalOnly_ADO2_CIN2_CPI2_CPV2_CSI2_CSV2_DLN2_DPI2_DPO2_DRF2_IEI2_IGE2_IGN2_INV2_OEI2_PCH2_PDN2_POR2_PQT2_PRQ2_QUT2_RDN2_RDR2_RIN2_RPC2_RPD2_WTQ2_WTR2:
					return new string[] 
					{ 
						"ADO2", "CIN2", "CPI2", "CPV2", "CSI2", "CSV2", "DLN2", "DPI2", "DPO2", "DRF2", "IEI2", "IGE2", "IGN2", "INV2", "OEI2", "PCH2", "PDN2", "POR2", "PQT2", "PRQ2", "QUT2", "RDN2", "RDR2", "RIN2", "RPC2", "RPD2", "WTQ2", "WTR2"
					};
	            // 29 names: suffix 20 adds DOC20 to the 28 marketing stems. Suffix 23 below does
	            // the same with DOC23.
	            case SapTableCategory.InternalOnly_ADO20_CIN20_CPI20_CPV20_CSI20_CSV20_DLN20_DOC20_DPI20_DPO20_DRF20_IEI20_IGE20_IGN20_INV20_OEI20_PCH20_PDN20_POR20_PQT20_PRQ20_QUT20_RDN20_RDR20_RIN20_RPC20_RPD20_WTQ20_WTR20:
					return new string[] 
					{ 
						"ADO20", "CIN20", "CPI20", "CPV20", "CSI20", "CSV20", "DLN20", "DOC20", "DPI20", "DPO20", "DRF20", "IEI20", "IGE20", "IGN20", "INV20", "OEI20", "PCH20", "PDN20", "POR20", "PQT20", "PRQ20", "QUT20", "RDN20", "RDR20", "RIN20", "RPC20", "RPD20", "WTQ20", "WTR20"
					};
	            case SapTableCategory.InternalOnly_ADO21_CIN21_CPI21_CPV21_CSI21_CSV21_DLN21_DPI21_DPO21_DRF21_IEI21_IGE21_IGN21_INV21_OEI21_PCH21_PDN21_POR21_PQT21_PRQ21_QUT21_RDN21_RDR21_RIN21_RPC21_RPD21_WTQ21_WTR21:
					return new string[] 
					{ 
						"ADO21", "CIN21", "CPI21", "CPV21", "CSI21", "CSV21", "DLN21", "DPI21", "DPO21", "DRF21", "IEI21", "IGE21", "IGN21", "INV21", "OEI21", "PCH21", "PDN21", "POR21", "PQT21", "PRQ21", "QUT21", "RDN21", "RDR21", "RIN21", "RPC21", "RPD21", "WTQ21", "WTR21"
					};
	            case SapTableCategory.InternalOnly_ADO22_CIN22_CPI22_CPV22_CSI22_CSV22_DLN22_DPI22_DPO22_DRF22_IEI22_IGE22_IGN22_INV22_OEI22_PCH22_PDN22_POR22_PQT22_PRQ22_QUT22_RDN22_RDR22_RIN22_RPC22_RPD22_WTQ22_WTR22:
					return new string[] 
					{ 
						"ADO22", "CIN22", "CPI22", "CPV22", "CSI22", "CSV22", "DLN22", "DPI22", "DPO22", "DRF22", "IEI22", "IGE22", "IGN22", "INV22", "OEI22", "PCH22", "PDN22", "POR22", "PQT22", "PRQ22", "QUT22", "RDN22", "RDR22", "RIN22", "RPC22", "RPD22", "WTQ22", "WTR22"
					};
	            case SapTableCategory.InternalOnly_ADO23_CIN23_CPI23_CPV23_CSI23_CSV23_DLN23_DOC23_DPI23_DPO23_DRF23_IEI23_IGE23_IGN23_INV23_OEI23_PCH23_PDN23_POR23_PQT23_PRQ23_QUT23_RDN23_RDR23_RIN23_RPC23_RPD23_WTQ23_WTR23:
					return new string[] 
					{ 
						"ADO23", "CIN23", "CPI23", "CPV23", "CSI23", "CSV23", "DLN23", "DOC23", "DPI23", "DPO23", "DRF23", "IEI23", "IGE23", "IGN23", "INV23", "OEI23", "PCH23", "PDN23", "POR23", "PQT23", "PRQ23", "QUT23", "RDN23", "RDR23", "RIN23", "RPC23", "RPD23", "WTQ23", "WTR23"
					};
	            case SapTableCategory.InternalOnly_ADO4_CIN4_CPI4_CPV4_CSI4_CSV4_DLN4_DPI4_DPO4_DRF4_IEI4_IGE4_IGN4_INV4_OEI4_PCH4_PDN4_POR4_PQT4_PRQ4_QUT4_RDN4_RDR4_RIN4_RPC4_RPD4_WTQ4_WTR4:
					return new string[] 
					{ 
						"ADO4", "CIN4", "CPI4", "CPV4", "CSI4", "CSV4", "DLN4", "DPI4", "DPO4", "DRF4", "IEI4", "IGE4", "IGN4", "INV4", "OEI4", "PCH4", "PDN4", "POR4", "PQT4", "PRQ4", "QUT4", "RDN4", "RDR4", "RIN4", "RPC4", "RPD4", "WTQ4", "WTR4"
					};
	            case SapTableCategory.InternalOnly_ADO8_CIN8_CPI8_CPV8_CSI8_CSV8_DLN8_DPI8_DPO8_DRF8_IEI8_IGE8_IGN8_INV8_OEI8_PCH8_PDN8_POR8_PQT8_PRQ8_QUT8_RDN8_RDR8_RIN8_RPC8_RPD8_WTQ8_WTR8:
					return new string[] 
					{ 
						"ADO8", "CIN8", "CPI8", "CPV8", "CSI8", "CSV8", "DLN8", "DPI8", "DPO8", "DRF8", "IEI8", "IGE8", "IGN8", "INV8", "OEI8", "PCH8", "PDN8", "POR8", "PQT8", "PRQ8", "QUT8", "RDN8", "RDR8", "RIN8", "RPC8", "RPD8", "WTQ8", "WTR8"
					};
	            case SapTableCategory.InternalOnly_ADO9_CIN9_CPI9_CPV9_CSI9_CSV9_DLN9_DPI9_DPO9_DRF9_IEI9_IGE9_IGN9_INV9_OEI9_PCH9_PDN9_POR9_PQT9_PRQ9_QUT9_RDN9_RDR9_RIN9_RPC9_RPD9_WTQ9_WTR9:
					return new string[] 
					{ 
						"ADO9", "CIN9", "CPI9", "CPV9", "CSI9", "CSV9", "DLN9", "DPI9", "DPO9", "DRF9", "IEI9", "IGE9", "IGN9", "INV9", "OEI9", "PCH9", "PDN9", "POR9", "PQT9", "PRQ9", "QUT9", "RDN9", "RDR9", "RIN9", "RPC9", "RPD9", "WTQ9", "WTR9"
					};
	            case SapTableCategory.InternalOnly_ADRC_ODRC:
					return new string[] 
					{ 
						"ADRC", "ODRC"
					};
	            case SapTableCategory.InternalOnly_ADS1_DSC1:
					return new string[] 
					{ 
						"ADS1", "DSC1"
					};
	            case SapTableCategory.InternalOnly_ADT1_DTP1:
					return new string[] 
					{ 
						"ADT1", "DTP1"
					};
	            // Suffixes 1 and 3 of the ECM stem, while suffix 2 is the ElectronicTransactions
	            // master data case.
	            case SapTableCategory.InternalOnly_AEC1_ECM1:
					return new string[] 
					{ 
						"AEC1", "ECM1"
					};
	            case SapTableCategory.InternalOnly_AEC3_ECM3:
					return new string[] 
					{ 
						"AEC3", "ECM3"
					};
	            case SapTableCategory.InternalOnly_AECM_OECM:
					return new string[] 
					{ 
						"AECM", "OECM"
					};
	            case SapTableCategory.InternalOnly_AEDG_OEDG:
					return new string[] 
					{ 
						"AEDG", "OEDG"
					};
	            case SapTableCategory.InternalOnly_AEXD_OEXD:
					return new string[] 
					{ 
						"AEXD", "OEXD"
					};
	            case SapTableCategory.InternalOnly_AFM1_FML1:
					return new string[] 
					{ 
						"AFM1", "FML1"
					};
	            case SapTableCategory.InternalOnly_AFML_OFML:
					return new string[] 
					{ 
						"AFML", "OFML"
					};
	            case SapTableCategory.InternalOnly_AFPR_OFPR:
					return new string[] 
					{ 
						"AFPR", "OFPR"
					};
	            case SapTableCategory.InternalOnly_AGAR_OGAR:
					return new string[] 
					{ 
						"AGAR", "OGAR"
					};
	            case SapTableCategory.InternalOnly_AGRS_OGRS:
					return new string[] 
					{ 
						"AGRS", "OGRS"
					};
	            case SapTableCategory.InternalOnly_AHF1_HFC1:
					return new string[] 
					{ 
						"AHF1", "HFC1"
					};
	            case SapTableCategory.InternalOnly_AHF2_HFC2:
					return new string[] 
					{ 
						"AHF2", "HFC2"
					};
	            case SapTableCategory.InternalOnly_AHFC_OHFC:
					return new string[] 
					{ 
						"AHFC", "OHFC"
					};
	            case SapTableCategory.InternalOnly_AIGW_OIGW:
					return new string[] 
					{ 
						"AIGW", "OIGW"
					};
	            // Six names: suffixes 6 and 10 of the counting stems in one category. The cases
	            // below pair suffixes 7 with 11, 4 with 8, and 5 with 9 the same way.
	            case SapTableCategory.InternalOnly_AIN10_AIN6_ICD10_ICD6_INC10_INC6:
					return new string[] 
					{ 
						"AIN10", "AIN6", "ICD10", "ICD6", "INC10", "INC6"
					};
	            case SapTableCategory.InternalOnly_AIN11_AIN7_ICD11_ICD7_INC11_INC7:
					return new string[] 
					{ 
						"AIN11", "AIN7", "ICD11", "ICD7", "INC11", "INC7"
					};
	            // Nine names: suffix 3 of the counting and posting stems together with suffix 2 of
	            // the opening-balance stems.
	            case SapTableCategory.InternalOnly_AIN3_AQI2_AQR3_ICD3_INC3_IOD2_IPD3_IQI2_IQR3:
					return new string[] 
					{ 
						"AIN3", "AQI2", "AQR3", "ICD3", "INC3", "IOD2", "IPD3", "IQI2", "IQR3"
					};
	            case SapTableCategory.InternalOnly_AIN4_AIN8_ICD4_ICD8_INC4_INC8:
					return new string[] 
					{ 
						"AIN4", "AIN8", "ICD4", "ICD8", "INC4", "INC8"
					};
	            case SapTableCategory.InternalOnly_AIN5_AIN9_ICD5_ICD9_INC5_INC9:
					return new string[] 
					{ 
						"AIN5", "AIN9", "ICD5", "ICD9", "INC5", "INC9"
					};
	            case SapTableCategory.InternalOnly_AINF_CINF:
					return new string[] 
					{ 
						"AINF", "CINF"
					};
	            case SapTableCategory.InternalOnly_AIS1_ISD1:
					return new string[] 
					{ 
						"AIS1", "ISD1"
					};
	            case SapTableCategory.InternalOnly_AIS2_ISD2:
					return new string[] 
					{ 
						"AIS2", "ISD2"
					};
	            case SapTableCategory.InternalOnly_AISD_OISD:
					return new string[] 
					{ 
						"AISD", "OISD"
					};
	            case SapTableCategory.InternalOnly_AISI_OISI:
					return new string[] 
					{ 
						"AISI", "OISI"
					};
	            // AIT and ITM pairs. Suffixes 4, 10 and 12 have no case here, and ITM10 is the
	            // Inventory_OITMExtension case.
	            case SapTableCategory.InternalOnly_AIT1_ITM1:
					return new string[] 
					{ 
						"AIT1", "ITM1"
					};
	            case SapTableCategory.InternalOnly_AIT11_ITM11:
					return new string[] 
					{ 
						"AIT11", "ITM11"
					};
	            case SapTableCategory.InternalOnly_AIT13_ITM13:
					return new string[] 
					{ 
						"AIT13", "ITM13"
					};
	            case SapTableCategory.InternalOnly_AIT2_ITM2:
					return new string[] 
					{ 
						"AIT2", "ITM2"
					};
	            case SapTableCategory.InternalOnly_AIT3_ITM3:
					return new string[] 
					{ 
						"AIT3", "ITM3"
					};
	            case SapTableCategory.InternalOnly_AIT5_ITM5:
					return new string[] 
					{ 
						"AIT5", "ITM5"
					};
	            case SapTableCategory.InternalOnly_AIT6_ITM6:
					return new string[] 
					{ 
						"AIT6", "ITM6"
					};
	            case SapTableCategory.InternalOnly_AIT7_ITM7:
					return new string[] 
					{ 
						"AIT7", "ITM7"
					};
	            case SapTableCategory.InternalOnly_AIT8_ITM8:
					return new string[] 
					{ 
						"AIT8", "ITM8"
					};
	            case SapTableCategory.InternalOnly_AIT9_ITM9:
					return new string[] 
					{ 
						"AIT9", "ITM9"
					};
	            case SapTableCategory.InternalOnly_AKL2_PKL2:
					return new string[] 
					{ 
						"AKL2", "PKL2"
					};
	            // Row names for both stems of the Costing DistributionRule case, with the same
	            // mixed partner shapes: AMDR1 keeps the whole stem, AOC1 does not.
	            case SapTableCategory.InternalOnly_AMDR1_AOC1_MDR1_OCR1:
					return new string[] 
					{ 
						"AMDR1", "AOC1", "MDR1", "OCR1"
					};
	            case SapTableCategory.InternalOnly_AMGP_OMGP:
					return new string[] 
					{ 
						"AMGP", "OMGP"
					};
	            case SapTableCategory.InternalOnly_ANCM_ONCM:
					return new string[] 
					{ 
						"ANCM", "ONCM"
					};
	            case SapTableCategory.InternalOnly_AOA3_OAT3:
					return new string[] 
					{ 
						"AOA3", "OAT3"
					};
	            case SapTableCategory.InternalOnly_AOA4_OAT4:
					return new string[] 
					{ 
						"AOA4", "OAT4"
					};
	            case SapTableCategory.InternalOnly_APH3_APM3_PHA3_PMG3:
					return new string[] 
					{ 
						"APH3", "APM3", "PHA3", "PMG3"
					};
	            case SapTableCategory.InternalOnly_APH5_APM5_PHA5_PMG5:
					return new string[] 
					{ 
						"APH5", "APM5", "PHA5", "PMG5"
					};
	            case SapTableCategory.InternalOnly_APH8_APM8_PHA8_PMG8:
					return new string[] 
					{ 
						"APH8", "APM8", "PHA8", "PMG8"
					};
	            case SapTableCategory.InternalOnly_APJ1_PJT1:
					return new string[] 
					{ 
						"APJ1", "PJT1"
					};
	            case SapTableCategory.InternalOnly_APJ2_PJT2:
					return new string[] 
					{ 
						"APJ2", "PJT2"
					};
	            // Five names: payment suffix 5 adds PMN5 to the four payment stems.
	            case SapTableCategory.InternalOnly_ARC5_PDF5_PMN5_RCT5_VPM5:
					return new string[] 
					{ 
						"ARC5", "PDF5", "PMN5", "RCT5", "VPM5"
					};
	            // Six names: payment suffix 8 adds PMV8 and TMP8 to the four payment stems.
	            case SapTableCategory.InternalOnly_ARC8_PDF8_PMV8_RCT8_TMP8_VPM8:
					return new string[] 
					{ 
						"ARC8", "PDF8", "PMV8", "RCT8", "TMP8", "VPM8"
					};
	            case SapTableCategory.InternalOnly_ARPA_ORPA:
					return new string[] 
					{ 
						"ARPA", "ORPA"
					};
	            case SapTableCategory.InternalOnly_ARPR_ORPR:
					return new string[] 
					{ 
						"ARPR", "ORPR"
					};
	            case SapTableCategory.InternalOnly_ARSC2_RSC2:
					return new string[] 
					{ 
						"ARSC2", "RSC2"
					};
	            case SapTableCategory.InternalOnly_ARSC3_RSC3:
					return new string[] 
					{ 
						"ARSC3", "RSC3"
					};
	            case SapTableCategory.InternalOnly_ARSC4_RSC4:
					return new string[] 
					{ 
						"ARSC4", "RSC4"
					};
	            case SapTableCategory.InternalOnly_ARSC5_RSC5:
					return new string[] 
					{ 
						"ARSC5", "RSC5"
					};
	            case SapTableCategory.InternalOnly_ARSC6_RSC6:
					return new string[] 
					{ 
						"ARSC6", "RSC6"
					};
	            case SapTableCategory.InternalOnly_ARST_ORST:
					return new string[] 
					{ 
						"ARST", "ORST"
					};
	            case SapTableCategory.InternalOnly_ASC4_SCL4:
					return new string[] 
					{ 
						"ASC4", "SCL4"
					};
	            case SapTableCategory.InternalOnly_ASGP_OSGP:
					return new string[] 
					{ 
						"ASGP", "OSGP"
					};
	            case SapTableCategory.InternalOnly_ASH1_TSH1:
					return new string[] 
					{ 
						"ASH1", "TSH1"
					};
	            case SapTableCategory.InternalOnly_ASI1_ISI1:
					return new string[] 
					{ 
						"ASI1", "ISI1"
					};
	            case SapTableCategory.InternalOnly_AST1_STC1:
					return new string[] 
					{ 
						"AST1", "STC1"
					};
	            case SapTableCategory.InternalOnly_ASTC_OSTC:
					return new string[] 
					{ 
						"ASTC", "OSTC"
					};
	            case SapTableCategory.InternalOnly_ASTT_OSTT:
					return new string[] 
					{ 
						"ASTT", "OSTT"
					};
	            case SapTableCategory.InternalOnly_ASVM_OSVM:
					return new string[] 
					{ 
						"ASVM", "OSVM"
					};
	            case SapTableCategory.InternalOnly_ATHL_OTHL:
					return new string[] 
					{ 
						"ATHL", "OTHL"
					};
	            case SapTableCategory.InternalOnly_ATSC_OTSC:
					return new string[] 
					{ 
						"ATSC", "OTSC"
					};
	            case SapTableCategory.InternalOnly_ATSH_OTSH:
					return new string[] 
					{ 
						"ATSH", "OTSH"
					};
	            // Four names on four stems with suffix 1. The suffix 2 case below has three
	            // because TXD2 is not listed.
	            case SapTableCategory.InternalOnly_ATX1_TPI1_TSI1_TXD1:
					return new string[] 
					{ 
						"ATX1", "TPI1", "TSI1", "TXD1"
					};
	            case SapTableCategory.InternalOnly_ATX2_TPI2_TSI2:
					return new string[] 
					{ 
						"ATX2", "TPI2", "TSI2"
					};
	            case SapTableCategory.InternalOnly_ATXI_OTPI_OTSI_OTXD:
					return new string[] 
					{ 
						"ATXI", "OTPI", "OTSI", "OTXD"
					};
	            case SapTableCategory.InternalOnly_AUG1_UGP1:
					return new string[] 
					{ 
						"AUG1", "UGP1"
					};
	            case SapTableCategory.InternalOnly_AUGP_OUGP:
					return new string[] 
					{ 
						"AUGP", "OUGP"
					};
	            case SapTableCategory.InternalOnly_AUOM_OUOM:
					return new string[] 
					{ 
						"AUOM", "OUOM"
					};
	            case SapTableCategory.InternalOnly_AVM1_SVM1:
					return new string[] 
					{ 
						"AVM1", "SVM1"
					};
	            case SapTableCategory.InternalOnly_AVT1_VTG1:
					return new string[] 
					{ 
						"AVT1", "VTG1"
					};
	            case SapTableCategory.InternalOnly_AVTG_OVTG:
					return new string[] 
					{ 
						"AVTG", "OVTG"
					};
	            case SapTableCategory.InternalOnly_AWD1_WTD1:
					return new string[] 
					{ 
						"AWD1", "WTD1"
					};
	            case SapTableCategory.InternalOnly_AWD2_WTD2:
					return new string[] 
					{ 
						"AWD2", "WTD2"
					};
	            case SapTableCategory.InternalOnly_AWD3_WTD3:
					return new string[] 
					{ 
						"AWD3", "WTD3"
					};
	            case SapTableCategory.InternalOnly_AWD4_WTD4:
					return new string[] 
					{ 
						"AWD4", "WTD4"
					};
	            case SapTableCategory.InternalOnly_AWD5_WTD5:
					return new string[] 
					{ 
						"AWD5", "WTD5"
					};
	            case SapTableCategory.InternalOnly_AWH1_WHT1:
					return new string[] 
					{ 
						"AWH1", "WHT1"
					};
	            case SapTableCategory.InternalOnly_AWH2_WHT2:
					return new string[] 
					{ 
						"AWH2", "WHT2"
					};
	            case SapTableCategory.InternalOnly_AWH3_WHT3:
					return new string[] 
					{ 
						"AWH3", "WHT3"
					};
	            case SapTableCategory.InternalOnly_AWL1_WLS1:
					return new string[] 
					{ 
						"AWL1", "WLS1"
					};
	            case SapTableCategory.InternalOnly_AWL2_WLS2:
					return new string[] 
					{ 
						"AWL2", "WLS2"
					};
	            case SapTableCategory.InternalOnly_AWL3_WLS3:
					return new string[] 
					{ 
						"AWL3", "WLS3"
					};
	            case SapTableCategory.InternalOnly_AWL4_WLS4:
					return new string[] 
					{ 
						"AWL4", "WLS4"
					};
	            case SapTableCategory.InternalOnly_AWL5_WLS5:
					return new string[] 
					{ 
						"AWL5", "WLS5"
					};
	            case SapTableCategory.InternalOnly_AWMG_OWMG:
					return new string[] 
					{ 
						"AWMG", "OWMG"
					};
	            // Suffix 2 of the production order stems, with the same A, U and plain shape as
	            // the Production cases.
	            case SapTableCategory.InternalOnly_AWO2_UWO2_WOR2:
					return new string[] 
					{ 
						"AWO2", "UWO2", "WOR2"
					};
	            case SapTableCategory.InternalOnly_AWTD_OWTD:
					return new string[] 
					{ 
						"AWTD", "OWTD"
					};
	            // ILM rows pair with a U-prefixed name and have no A-prefixed partner.
	            case SapTableCategory.InternalOnly_ILM1_UILM1:
					return new string[] 
					{ 
						"ILM1", "UILM1"
					};
	            case SapTableCategory.InternalOnly_ILM2_UILM2:
					return new string[] 
					{ 
						"ILM2", "UILM2"
					};
	            case SapTableCategory.InternalOnly_ILM3_UILM3:
					return new string[] 
					{ 
						"ILM3", "UILM3"
					};
	            // Three names: S- and U-prefixed forms beside the plain IVL1. The O-prefixed IV
	            // cases below use the same three-prefix shape.
	            case SapTableCategory.InternalOnly_IVL1_SIVL1_UIVL1:
					return new string[] 
					{ 
						"IVL1", "SIVL1", "UIVL1"
					};
	            case SapTableCategory.InternalOnly_OBBQ_OSBQ:
					return new string[] 
					{ 
						"OBBQ", "OSBQ"
					};
	            case SapTableCategory.InternalOnly_OBTQ_OSRQ:
					return new string[] 
					{ 
						"OBTQ", "OSRQ"
					};
	            case SapTableCategory.InternalOnly_OBVL_UBVL:
					return new string[] 
					{ 
						"OBVL", "UBVL"
					};
	            case SapTableCategory.InternalOnly_OILM_UILM:
					return new string[] 
					{ 
						"OILM", "UILM"
					};
	            case SapTableCategory.InternalOnly_OIVE_SIVE_UIVE:
					return new string[] 
					{ 
						"OIVE", "SIVE", "UIVE"
					};
	            case SapTableCategory.InternalOnly_OIVK_SIVK_UIVK:
					return new string[] 
					{ 
						"OIVK", "SIVK", "UIVK"
					};
	            case SapTableCategory.InternalOnly_OIVL_SIVL_UIVL:
					return new string[] 
					{ 
						"OIVL", "SIVL", "UIVL"
					};
	            case SapTableCategory.InternalOnly_OIVQ_SIVQ_UIVQ:
					return new string[] 
					{ 
						"OIVQ", "SIVQ", "UIVQ"
					};
	            case SapTableCategory.InternalOnly_OTAX_OUTX:
					return new string[] 
					{ 
						"OTAX", "OUTX"
					};
	            // OUWTX sorts before OWTX because U comes before W in ordinal order.
	            case SapTableCategory.InternalOnly_OUWTX_OWTX:
					return new string[] 
					{ 
						"OUWTX", "OWTX"
					};
	            case SapTableCategory.InternalOnly_TAX1_UTX1:
					return new string[] 
					{ 
						"TAX1", "UTX1"
					};
	            case SapTableCategory.InternalOnly_UWTX1_WTX1:
					return new string[] 
					{ 
						"UWTX1", "WTX1"
					};
                #endregion InternalOnly
                // Reached by any category without a case above, including a value cast to the enum
                // that is not one of its named members. It returns a new zero-length array, never
                // null, and throws nothing, so an unknown category looks the same to a caller as
                // one with no tables.
                default:
                    return new string[] { };
            }
        }
    }
}
