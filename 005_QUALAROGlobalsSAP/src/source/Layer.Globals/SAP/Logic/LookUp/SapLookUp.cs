/*
 * Maps a table code string to one value of Enumerations.SapTableCategory. The method first turns
 * null, empty or white-space input into Unknown. It then sends any code that starts with @ to
 * UserTables. Every other code is compared in full against a fixed set of case labels, where
 * several codes can share one category. Anything the labels do not cover also comes back as
 * Unknown, so that value stands for both blank and unrecognized input. The method reads no fields
 * and keeps nothing between calls, and because it is virtual a derived class can replace or extend
 * the mapping.
 */
namespace QUALARO.Globals.SAP.LookUp
{
    public partial class SapLookUp
    {
        public virtual Enumerations.SapTableCategory GetCategoryOfTable(string table)
        {
            // string.IsNullOrWhiteSpace is true for null, for the empty string and for strings
            // made only of white-space characters such as spaces, tabs or line breaks, so "", "
            // " and "\t" all stop here. Input with text plus surrounding spaces, such as " OINV",
            // passes this test. Nothing below trims it, so it ends at the default branch.
            if (string.IsNullOrWhiteSpace(table))
            {
                // This is the same value the default branch returns, so a caller that gets Unknown
                // cannot tell blank input from a code that has no case label.
                return Enumerations.SapTableCategory.Unknown;
            }
            else if (table.StartsWith("@"))
            {
                // Any code whose first character is @ is classified here without looking at the
                // rest, so "@" alone, "@X" and "@ORDERS" all return UserTables. Because this test
                // comes before the switch, a case label that began with @ would never be reached.
                // A code with a leading space, such as " @X", does not start with @, so it falls
                // through to the switch and returns Unknown.
                return Enumerations.SapTableCategory.UserTables;
            }
            else
            {
                // A C# switch on a string needs an exact, case-sensitive match of the whole value,
                // with no trimming or prefix matching. Every label below uses only uppercase
                // letters and digits, so input such as "oinv" or "Oinv" returns Unknown. The
                // language rejects two identical labels in one switch, which means each code maps
                // to exactly one category, and the order of the sections has no effect on the
                // result. A section with several labels returns one shared value for all of them.
                switch (table)
                {
                    // A section with a single label gives its category to that one code only. No
                    // A-prefixed or digit-suffixed variant is listed for this one, so "ACLG" or
                    // "OCLG1" returns Unknown.
                    case "OCLG": return Enumerations.SapTableCategory.MasterData_Activities;
                    case "OAGP": return Enumerations.SapTableCategory.MasterData_AgentName;
                    // From here many categories are reached by two labels, one beginning with A
                    // and one without, such as ABIN and OBIN, and both return the same value. When
                    // a new category is added, each spelling that should map to it needs its own
                    // label; a spelling left out returns Unknown rather than the category of its
                    // neighbour.
                    case "ABIN":
                    case "OBIN": return Enumerations.SapTableCategory.MasterData_BinLocation;
                    // The blanket agreement labels do not line up one to one: AOAT pairs with
                    // OOAT, but AOA1 pairs with OAT1 and AOA2 with OAT2. The pairing comes only
                    // from which labels share a section, not from any rule on the letters, so
                    // "AOT1" or "OOA1" returns Unknown.
                    case "AOAT":
                    case "OOAT": return Enumerations.SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement;
                    case "AOA2":
                    case "OAT2": return Enumerations.SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement_Details;
                    case "AOA1":
                    case "OAT1": return Enumerations.SapTableCategory.MasterData_BlanketAgreement_BlanketAgreement_Rows;
                    // Business partner codes are split by their tail. ACRD and OCRD give the main
                    // category and ACR1 and CRD1 give addresses. ACR2 to ACR5 and ACR7, with CRD2
                    // to CRD5 and CRD7, go to separate InternalOnly categories further down. ACR6
                    // and CRD6 have no label, so they return Unknown.
                    case "ACRD":
                    case "OCRD": return Enumerations.SapTableCategory.MasterData_BusinessPartner_BusinessPartner;
                    case "ACR1":
                    case "CRD1": return Enumerations.SapTableCategory.MasterData_BusinessPartner_BusinessPartners_Addresses;
                    // ACPR and OCPR do not overlap with ACPN and OCPN in the next section;
                    // matching is on the whole string, so sharing the first three letters has no
                    // effect.
                    case "ACPR":
                    case "OCPR": return Enumerations.SapTableCategory.MasterData_BusinessPartner_ContactPersons;
                    case "ACPN":
                    case "OCPN": return Enumerations.SapTableCategory.MasterData_Campaign_Campaign;
                    // Each campaign sub-category is chosen by the digit in its labels: ACP1 and
                    // CPN1 give BPs, ACP2 and CPN2 give Items, and ACP3 and CPN3 give Partners. A
                    // digit without a label, such as CPN4, returns Unknown.
                    case "ACP1":
                    case "CPN1": return Enumerations.SapTableCategory.MasterData_Campaign_Campaign_BPs;
                    case "ACP2":
                    case "CPN2": return Enumerations.SapTableCategory.MasterData_Campaign_Campaign_Items;
                    case "ACP3":
                    case "CPN3": return Enumerations.SapTableCategory.MasterData_Campaign_Campaign_Partners;
                    // OCCD has no A-prefixed partner in this switch, so only the exact code OCCD
                    // reaches this category.
                    case "OCCD": return Enumerations.SapTableCategory.MasterData_CargoCustomsDeclarationNumbers;
                    // Only AEC2 and ECM2 map here. AEC1 with ECM1, AEC3 with ECM3, and AECM with
                    // OECM go to separate InternalOnly categories later in the switch.
                    case "AEC2":
                    case "ECM2": return Enumerations.SapTableCategory.MasterData_ElectronicTransactions;
                    // Employee codes are split by the digit after HEM or AHE: 1 absence, 2
                    // education, 3 reviews, 4 previous employment, 6 roles and 7 savings payments,
                    // with no digit for the main record. HEM5 is the only code for its category;
                    // AHE5 has no label and returns Unknown.
                    case "AHEM":
                    case "OHEM": return Enumerations.SapTableCategory.MasterData_Employees_Employees;
                    case "AHE1":
                    case "HEM1": return Enumerations.SapTableCategory.MasterData_Employees_AbsenceInformation;
                    case "AHE2":
                    case "HEM2": return Enumerations.SapTableCategory.MasterData_Employees_Education;
                    case "HEM5": return Enumerations.SapTableCategory.MasterData_Employees_EmployeeDataOwnershipAuthorization;
                    case "AHE3":
                    case "HEM3": return Enumerations.SapTableCategory.MasterData_Employees_EmployeeReviews;
                    case "AHE6":
                    case "HEM6": return Enumerations.SapTableCategory.MasterData_Employees_EmployeeRoles;
                    case "AHE4":
                    case "HEM4": return Enumerations.SapTableCategory.MasterData_Employees_PreviousEmployment;
                    case "AHE7":
                    case "HEM7": return Enumerations.SapTableCategory.MasterData_Employees_SavingsPayments;
                    // Expense types, G/L accounts and item groups each take one A-prefixed label
                    // and one other label, and nothing else shares these categories.
                    case "AEXT":
                    case "OEXT": return Enumerations.SapTableCategory.MasterData_ExpenseTypes;
                    case "AACT":
                    case "OACT": return Enumerations.SapTableCategory.MasterData_G_LAccounts;
                    case "AITB":
                    case "OITB": return Enumerations.SapTableCategory.MasterData_ItemGroups;
                    // Items use four labels that differ only in the first letter, A, O, S and U
                    // before ITM. Item codes with a digit, such as ITM1 or AIT1, go to
                    // InternalOnly categories further down, except ITM10, which maps to
                    // Inventory_OITMExtension.
                    case "AITM":
                    case "OITM":
                    case "SITM":
                    case "UITM": return Enumerations.SapTableCategory.MasterData_Items_Items;
                    // The S and U forms apply per label, not in general: among the master data
                    // labels only SITM, SITW, UITM and UITW use them, so a code like "SWHS" or
                    // "UWHS" returns Unknown.
                    case "AITW":
                    case "OITW":
                    case "SITW":
                    case "UITW": return Enumerations.SapTableCategory.MasterData_Items_Items_Warehouse;
                    // Price lists, project codes and project plans are separate categories even
                    // though APRJ/OPRJ and APJT/OPJT share letters. APJ1 with PJT1 and APJ2 with
                    // PJT2 are InternalOnly entries further down.
                    case "APLN":
                    case "OPLN": return Enumerations.SapTableCategory.MasterData_PriceLists;
                    case "APRJ":
                    case "OPRJ": return Enumerations.SapTableCategory.MasterData_ProjectCodes;
                    case "APJT":
                    case "OPJT": return Enumerations.SapTableCategory.MasterData_ProjectPlan;
                    // ORSB and ORSC differ only in their last letter but map to different
                    // categories, and the exact string match keeps them apart.
                    case "ARSB":
                    case "ORSB": return Enumerations.SapTableCategory.MasterData_ResourceGroups;
                    case "ARSC":
                    case "ORSC": return Enumerations.SapTableCategory.MasterData_Resources_Resources;
                    // ARSC1 has five characters and pairs with the four-character RSC1. Matching
                    // does not depend on length, so labels of any length can share a section.
                    // ARSC2 to ARSC6, with RSC2 to RSC6, are InternalOnly entries later.
                    case "ARSC1":
                    case "RSC1": return Enumerations.SapTableCategory.MasterData_Resources_Resources_Warehouses;
                    // OSLP has no A-prefixed label, so ASLP returns Unknown.
                    case "OSLP": return Enumerations.SapTableCategory.MasterData_SalesEmployee;
                    case "AUSR":
                    case "OUSR": return Enumerations.SapTableCategory.MasterData_Users;
                    case "AWHS":
                    case "OWHS": return Enumerations.SapTableCategory.MasterData_Warehouses;
                    // Withholding tax has three categories: AWHT/OWHT, OWTA alone, and AWTT/OWTT.
                    // OWTT and OWTR look alike, but OWTR is a marketing document title further
                    // down, and the exact match keeps them apart.
                    case "AWHT":
                    case "OWHT": return Enumerations.SapTableCategory.MasterData_WithholdingTax;
                    case "OWTA": return Enumerations.SapTableCategory.MasterData_WithholdingTaxAccumulation;
                    case "AWTT":
                    case "OWTT": return Enumerations.SapTableCategory.MasterData_WithholdingTaxType;
                    // This section collects the marketing document header codes: ADOC plus a set
                    // of O-prefixed codes. Removing the leading O from each gives a three-letter
                    // stem, such as INV from OINV or WTR from OWTR, and ADOC pairs with the stem
                    // ADO. The sections that follow reuse those stems with a digit suffix, and the
                    // digit decides the category: INV1 is a row, INV3 freight and INV5 withholding
                    // tax information.
                    case "ADOC":
                    case "OCIN":
                    case "OCPI":
                    case "OCPV":
                    case "OCSI":
                    case "OCSV":
                    case "ODLN":
                    case "ODPI":
                    case "ODPO":
                    case "ODRF":
                    case "OIEI":
                    case "OIGE":
                    case "OIGN":
                    case "OINV":
                    case "OOEI":
                    case "OPCH":
                    case "OPDN":
                    case "OPOR":
                    case "OPQT":
                    case "OPRQ":
                    case "OQUT":
                    case "ORDN":
                    case "ORDR":
                    case "ORIN":
                    case "ORPC":
                    case "ORPD":
                    case "OWTQ":
                    case "OWTR": return Enumerations.SapTableCategory.MarketingDocuments_Title;
                    // Row codes are each stem followed by 1. For example, ORDR is a title and its
                    // row code RDR1 returns MarketingDocuments_Rows, while ADO1 is the row code
                    // for the ADOC title. A new document stem needs its title code above and one
                    // label in each digit section below where it should be known, or those codes
                    // return Unknown.
                    case "ADO1":
                    case "CIN1":
                    case "CPI1":
                    case "CPV1":
                    case "CSI1":
                    case "CSV1":
                    case "DLN1":
                    case "DPI1":
                    case "DPO1":
                    case "DRF1":
                    case "IEI1":
                    case "IGE1":
                    case "IGN1":
                    case "INV1":
                    case "OEI1":
                    case "PCH1":
                    case "PDN1":
                    case "POR1":
                    case "PQT1":
                    case "PRQ1":
                    case "QUT1":
                    case "RDN1":
                    case "RDR1":
                    case "RIN1":
                    case "RPC1":
                    case "RPD1":
                    case "WTQ1":
                    case "WTR1": return Enumerations.SapTableCategory.MarketingDocuments_Rows;
                    // Digit 3 after a stem maps to MarketingDocuments_DocumentFreightCharges, so
                    // INV3 and PCH3 both land here. Digit 2 and digit 4 go to InternalOnly
                    // categories later in the switch, not to a MarketingDocuments category.
                    case "ADO3":
                    case "CIN3":
                    case "CPI3":
                    case "CPV3":
                    case "CSI3":
                    case "CSV3":
                    case "DLN3":
                    case "DPI3":
                    case "DPO3":
                    case "DRF3":
                    case "IEI3":
                    case "IGE3":
                    case "IGN3":
                    case "INV3":
                    case "OEI3":
                    case "PCH3":
                    case "PDN3":
                    case "POR3":
                    case "PQT3":
                    case "PRQ3":
                    case "QUT3":
                    case "RDN3":
                    case "RDR3":
                    case "RIN3":
                    case "RPC3":
                    case "RPD3":
                    case "WTQ3":
                    case "WTR3": return Enumerations.SapTableCategory.MarketingDocuments_DocumentFreightCharges;
                    // Digit 5 after a document stem gives MarketingDocuments_WTaxInfo. This
                    // section also holds three labels that do not follow the stem pattern: AJD2,
                    // BTF2 and JDT2. Their digit is 2, yet they share this category, while AJD1,
                    // BTF1 and JDT1 are journal rows. So for those codes the category cannot be
                    // read from the digit rule used for document stems.
                    case "ADO5":
                    case "AJD2":
                    case "BTF2":
                    case "CIN5":
                    case "CPI5":
                    case "CPV5":
                    case "CSI5":
                    case "CSV5":
                    case "DLN5":
                    case "DPI5":
                    case "DPO5":
                    case "DRF5":
                    case "IEI5":
                    case "IGE5":
                    case "IGN5":
                    case "INV5":
                    case "JDT2":
                    case "OEI5":
                    case "PCH5":
                    case "PDN5":
                    case "POR5":
                    case "PQT5":
                    case "PRQ5":
                    case "QUT5":
                    case "RDN5":
                    case "RDR5":
                    case "RIN5":
                    case "RPC5":
                    case "RPD5":
                    case "WTQ5":
                    case "WTR5": return Enumerations.SapTableCategory.MarketingDocuments_WTaxInfo;
                    // Digit 6 gives MarketingDocuments_Installments for each stem from the title
                    // list; for example RIN6 returns Installments, while RIN1 returns Rows.
                    case "ADO6":
                    case "CIN6":
                    case "CPI6":
                    case "CPV6":
                    case "CSI6":
                    case "CSV6":
                    case "DLN6":
                    case "DPI6":
                    case "DPO6":
                    case "DRF6":
                    case "IEI6":
                    case "IGE6":
                    case "IGN6":
                    case "INV6":
                    case "OEI6":
                    case "PCH6":
                    case "PDN6":
                    case "POR6":
                    case "PQT6":
                    case "PRQ6":
                    case "QUT6":
                    case "RDN6":
                    case "RDR6":
                    case "RIN6":
                    case "RPC6":
                    case "RPD6":
                    case "WTQ6":
                    case "WTR6": return Enumerations.SapTableCategory.MarketingDocuments_Installments;
                    // Digit 7 gives MarketingDocuments_PackageContent. Together with digits 1, 3,
                    // 5, 6 and 14, these are the digit suffixes that map to MarketingDocuments
                    // categories. Digits 2, 4, 8 to 13 and 15 to 23 map to InternalOnly
                    // categories.
                    case "ADO7":
                    case "CIN7":
                    case "CPI7":
                    case "CPV7":
                    case "CSI7":
                    case "CSV7":
                    case "DLN7":
                    case "DPI7":
                    case "DPO7":
                    case "DRF7":
                    case "IEI7":
                    case "IGE7":
                    case "IGN7":
                    case "INV7":
                    case "OEI7":
                    case "PCH7":
                    case "PDN7":
                    case "POR7":
                    case "PQT7":
                    case "PRQ7":
                    case "QUT7":
                    case "RDN7":
                    case "RDR7":
                    case "RIN7":
                    case "RPC7":
                    case "RPD7":
                    case "WTQ7":
                    case "WTR7": return Enumerations.SapTableCategory.MarketingDocuments_PackageContent;
                    // Digit 14 gives MarketingDocuments_AssemblyRows. This list goes from ADO14 to
                    // CPI14 with no CIN14, so CIN14 has no label and returns Unknown, even though
                    // CIN1 and CIN17 are classified. The same holds for CIN15 and CIN16 below.
                    case "ADO14":
                    case "CPI14":
                    case "CPV14":
                    case "CSI14":
                    case "CSV14":
                    case "DLN14":
                    case "DPI14":
                    case "DPO14":
                    case "DRF14":
                    case "IEI14":
                    case "IGE14":
                    case "IGN14":
                    case "INV14":
                    case "OEI14":
                    case "PCH14":
                    case "PDN14":
                    case "POR14":
                    case "PQT14":
                    case "PRQ14":
                    case "QUT14":
                    case "RDN14":
                    case "RDR14":
                    case "RIN14":
                    case "RPC14":
                    case "RPD14":
                    case "WTQ14":
                    case "WTR14": return Enumerations.SapTableCategory.MarketingDocuments_AssemblyRows;
                    // Payment headers come from four labels: ARCT, OPDF, ORCT and OVPM. Their
                    // detail codes are ARC, PDF, RCT or VPM followed by a digit, and the digit
                    // picks the payment sub-category in the sections below.
                    case "ARCT":
                    case "OPDF":
                    case "ORCT":
                    case "OVPM": return Enumerations.SapTableCategory.Payments_Title;
                    // Digit 1 gives Payments_Checks, so RCT1 and VPM1 return the same value.
                    // Digits 1 to 4, 6 and 7 map to Payments categories here, while digits 5 and 8
                    // go to InternalOnly categories later.
                    case "ARC1":
                    case "PDF1":
                    case "RCT1":
                    case "VPM1": return Enumerations.SapTableCategory.Payments_Checks;
                    // Digit 2 gives Payments_PaidDocuments; for example PDF2 returns PaidDocuments
                    // while PDF1 returns Checks.
                    case "ARC2":
                    case "PDF2":
                    case "RCT2":
                    case "VPM2": return Enumerations.SapTableCategory.Payments_PaidDocuments;
                    case "ARC3":
                    case "PDF3":
                    case "RCT3":
                    case "VPM3": return Enumerations.SapTableCategory.Payments_Credit;
                    // Digit 4 has one extra label, RCC4, beside the four regular ones. RCC has no
                    // other digit in this switch, so RCC1 or RCC2 returns Unknown.
                    case "ARC4":
                    case "PDF4":
                    case "RCC4":
                    case "RCT4":
                    case "VPM4": return Enumerations.SapTableCategory.Payments_Accounts;
                    // ABOE and OBOE map to Payments_BillOfExchange. BOE1 has its own category,
                    // Payments_BillOfExchangeForPayment_Rows, a few sections below, and ABO1 with
                    // BOC1 belongs to an InternalOnly category.
                    case "ABOE":
                    case "OBOE": return Enumerations.SapTableCategory.Payments_BillOfExchange;
                    // Digits 6 and 7 use the same four stems as digits 1 to 4. Digit 5 for these
                    // stems (ARC5, PDF5, RCT5, VPM5) is listed later with PMN5 in an InternalOnly
                    // section.
                    case "ARC6":
                    case "PDF6":
                    case "RCT6":
                    case "VPM6": return Enumerations.SapTableCategory.Payments_WTaxRows;
                    case "ARC7":
                    case "PDF7":
                    case "RCT7":
                    case "VPM7": return Enumerations.SapTableCategory.Payments_TaxInfo;
                    // Each of these payment categories has one label and no A-prefixed partner.
                    // OBNH and OBNK differ only in their last letter but give the header and the
                    // rows respectively.
                    case "OBNH": return Enumerations.SapTableCategory.Payments_BankStatementProcessing_Header;
                    case "OBNK": return Enumerations.SapTableCategory.Payments_BankStatementProcessing_Rows;
                    case "BOE1": return Enumerations.SapTableCategory.Payments_BillOfExchangeForPayment_Rows;
                    case "OPBU": return Enumerations.SapTableCategory.Payments_BudgetID;
                    case "ODPS": return Enumerations.SapTableCategory.Payments_Deposit;
                    case "OPBD": return Enumerations.SapTableCategory.Payments_DocumentType;
                    case "OPYR": return Enumerations.SapTableCategory.Payments_PaymentReason;
                    case "OPPT": return Enumerations.SapTableCategory.Payments_PaymentType;
                    case "OPRS": return Enumerations.SapTableCategory.Payments_TaxPayerStatus;
                    // Bills of materials pair AITT/OITT for the title and ATT1/ITT1 for rows. The
                    // A-prefixed row label is ATT1, not AIT1; AIT1 maps to a different
                    // InternalOnly category together with ITM1.
                    case "AITT":
                    case "OITT": return Enumerations.SapTableCategory.Production_BoM_Title;
                    case "ATT1":
                    case "ITT1": return Enumerations.SapTableCategory.Production_BoM_Rows;
                    // Production orders accept A, O and U forms of the title. For rows and
                    // closing, the U form keeps the full stem (UWOR1, UWOR3), while the A form
                    // shortens it (AWO1, AWO3). The digit 2 forms are InternalOnly, and there the
                    // U label is UWO2, not UWOR2, so UWOR2 returns Unknown.
                    case "AWOR":
                    case "OWOR":
                    case "UWOR": return Enumerations.SapTableCategory.Production_ProductionOrder_Title;
                    case "AWO1":
                    case "UWOR1":
                    case "WOR1": return Enumerations.SapTableCategory.Production_ProductionOrder_Rows;
                    // Work orders use OWKO/UWKO and WKO1/UWKO1 with no A-prefixed label, so AWKO
                    // returns Unknown.
                    case "OWKO":
                    case "UWKO": return Enumerations.SapTableCategory.Production_WorkOrder_Title;
                    case "UWKO1":
                    case "WKO1": return Enumerations.SapTableCategory.Production_WorkOrder_Rows;
                    // OFCT and FCT1 follow the header-and-digit scheme with no A form, and ORCM
                    // stands alone.
                    case "OFCT": return Enumerations.SapTableCategory.Production_SalesForecast_Title;
                    case "FCT1": return Enumerations.SapTableCategory.Production_SalesForecast_Rows;
                    case "ORCM": return Enumerations.SapTableCategory.Production_OrderRecommendationReport;
                    // Production order closing uses digit 3 on the same three forms as the rows:
                    // AWO3, UWOR3 and WOR3. It sits apart from the other production order
                    // sections, which has no effect because section order does not matter.
                    case "AWO3":
                    case "UWOR3":
                    case "WOR3": return Enumerations.SapTableCategory.Production_ProductionOrder_Closing;
                    // Journal headers accept AJDT, OJDT and also OBTF, and their rows accept AJD1,
                    // JDT1 and BTF1. The digit 2 forms of these three stems are listed in the
                    // marketing withholding tax information section above.
                    case "AJDT":
                    case "OBTF":
                    case "OJDT": return Enumerations.SapTableCategory.Accounting_JournalTransactions_Header;
                    case "AJD1":
                    case "BTF1":
                    case "JDT1": return Enumerations.SapTableCategory.Accounting_JournalTransactions_Rows;
                    // CASE1 is the only label for this category; no CASE label without a digit
                    // exists in the switch.
                    case "CASE1": return Enumerations.SapTableCategory.Accounting_InternalRecon_Upgrade2007A;
                    // Each costing category is reached only by its own labels. ODIM and OCCT have
                    // no A-prefixed form, so ADIM and ACCT return Unknown.
                    case "OACR": return Enumerations.SapTableCategory.Costing_AccrualType;
                    case "ODIM": return Enumerations.SapTableCategory.Costing_CostAccountingDimension;
                    case "APRC":
                    case "OPRC": return Enumerations.SapTableCategory.Costing_CostCenter;
                    case "OCCT": return Enumerations.SapTableCategory.Costing_CostCenterType;
                    // Distribution rules gather two families, each with an A form: AMDR, OMDR,
                    // AOCR and OOCR all return Costing_DistributionRule. Their digit 1 forms,
                    // AMDR1, MDR1, AOC1 and OCR1, share one InternalOnly category. There the A
                    // form changes from AOCR to AOC1, so AOCR1 returns Unknown.
                    case "AMDR":
                    case "AOCR":
                    case "OMDR":
                    case "OOCR": return Enumerations.SapTableCategory.Costing_DistributionRule;
                    // OBGS is the one budget label; no other code in the switch maps to a Budget
                    // category.
                    case "OBGS": return Enumerations.SapTableCategory.Budget_BudgetScenario;
                    // Opportunities use AOPR/OOPR for the title and OPR1 to OPR5 for the parts,
                    // each digit with its own category and without an A form. OPRC, OPRJ, OPRQ and
                    // OPRS also start with OPR, but they are different codes with different
                    // categories, and exact matching keeps them apart.
                    case "AOPR":
                    case "OOPR": return Enumerations.SapTableCategory.Opportunities_Title;
                    case "OPR1": return Enumerations.SapTableCategory.Opportunities_Stages;
                    case "OPR2": return Enumerations.SapTableCategory.Opportunities_Partners;
                    case "OPR3": return Enumerations.SapTableCategory.Opportunities_Competitors;
                    case "OPR4": return Enumerations.SapTableCategory.Opportunities_Interests;
                    case "OPR5": return Enumerations.SapTableCategory.Opportunities_Reasons;
                    // Service calls pair ASC or SCL with a digit: 1 solutions, 2 inventory
                    // expenses, 3 travel and labor expenses, 5 activities, 6 scheduling and 7
                    // business partner address, plus ASCL/OSCL for the title. Digit 4 goes to an
                    // InternalOnly category later.
                    case "ASCL":
                    case "OSCL": return Enumerations.SapTableCategory.Service_ServiceCall_Title;
                    case "ASC1":
                    case "SCL1": return Enumerations.SapTableCategory.Service_ServiceCall_Solutions;
                    case "ASC5":
                    case "SCL5": return Enumerations.SapTableCategory.Service_ServiceCall_Activities;
                    case "ASC2":
                    case "SCL2": return Enumerations.SapTableCategory.Service_ServiceCall_InventoryExpenses;
                    case "ASC3":
                    case "SCL3": return Enumerations.SapTableCategory.Service_ServiceCall_Travel_LaborExpenses;
                    // Contracts use OCTR and CTR1 with no A form. OCTT has a template category of
                    // its own, even though it shares three letters with OCTR.
                    case "OCTR": return Enumerations.SapTableCategory.Service_Contract_Title;
                    case "CTR1": return Enumerations.SapTableCategory.Service_Contract_Rows;
                    case "OCTT": return Enumerations.SapTableCategory.Service_ServiceContractTemplate;
                    // OSLT maps to Service_ServiceCallSolutions, which is a different enum member
                    // from Service_ServiceCall_Solutions returned for ASC1 and SCL1; the two names
                    // differ only by an underscore.
                    case "OSLT": return Enumerations.SapTableCategory.Service_ServiceCallSolutions;
                    case "AINS":
                    case "OINS": return Enumerations.SapTableCategory.Service_EquipmentCard;
                    case "ASC6":
                    case "SCL6": return Enumerations.SapTableCategory.Service_ServiceCallScheduling;
                    case "ASC7":
                    case "SCL7": return Enumerations.SapTableCategory.Service_ServiceCallBPAddress;
                    // Pick lists pair APKL/OPKL for the title and AKL1/PKL1 for rows; the A form
                    // of the rows drops the P. AKL2 with PKL2 is InternalOnly later.
                    case "APKL":
                    case "OPKL": return Enumerations.SapTableCategory.Inventory_PickList;
                    case "AKL1":
                    case "PKL1": return Enumerations.SapTableCategory.Inventory_PickList_Rows;
                    case "OSCN": return Enumerations.SapTableCategory.Inventory_Customer_VendorCat_No;
                    // Inventory revaluation uses AMRV/OMRV for the header, and AMR or MRV with
                    // digits 1, 2 and 3 for three row kinds, each digit with its own category.
                    // MRV4 has no label and returns Unknown.
                    case "AMRV":
                    case "OMRV": return Enumerations.SapTableCategory.Inventory_InventoryRevaluation;
                    case "AMR1":
                    case "MRV1": return Enumerations.SapTableCategory.Inventory_InventoryRevaluationInformationArray;
                    case "AMR2":
                    case "MRV2": return Enumerations.SapTableCategory.Inventory_InventoryRevaluationFIFORows;
                    case "AMR3":
                    case "MRV3": return Enumerations.SapTableCategory.Inventory_InventoryRevaluationSNBRows;
                    // Opening balances gather three label families: AIQI/OIQI and OIOD for the
                    // header, and AQI1/IQI1 and IOD1 for rows, with no A form for IOD. Their digit
                    // 2 forms, AQI2, IQI2 and IOD2, are listed later in one InternalOnly category
                    // together with counting and posting codes.
                    case "AIQI":
                    case "OIOD":
                    case "OIQI": return Enumerations.SapTableCategory.Inventory_InventoryOpeningBalance;
                    case "AQI1":
                    case "IOD1":
                    case "IQI1": return Enumerations.SapTableCategory.Inventory_InventoryOpeningBalance_Row;
                    // Inventory posting has the same shape, with AIQR/OIQR and OIPD for the header
                    // and AQR1/IQR1 and IPD1 for rows.
                    case "AIQR":
                    case "OIPD":
                    case "OIQR": return Enumerations.SapTableCategory.Inventory_InventoryPosting;
                    case "AQR1":
                    case "IPD1":
                    case "IQR1": return Enumerations.SapTableCategory.Inventory_InventoryPosting_Row;
                    // This category puts the digit 2 forms of counting (AIN2, ICD2, INC2) and
                    // posting (AQR2, IPD2, IQR2) into one value, even though the headers of those
                    // families map to different categories. Opening balance codes are not in it;
                    // IQI2 and IOD2 are in the AIN3 group instead.
                    case "AIN2":
                    case "AQR2":
                    case "ICD2":
                    case "INC2":
                    case "IPD2":
                    case "IQR2": return Enumerations.SapTableCategory.Inventory_InventoryCountingTransactions_UoM;
                    // Inventory counting uses AINC/OINC and OICD for the header and AIN1/INC1 and
                    // ICD1 for rows. Digits 3 to 11 of these stems are spread over five
                    // InternalOnly categories further down, paired as 6 with 10, 7 with 11, 4 with
                    // 8 and 5 with 9. Digit 3 is grouped with posting and opening balance codes.
                    case "AINC":
                    case "OICD":
                    case "OINC": return Enumerations.SapTableCategory.Inventory_InventoryCounting;
                    case "AIN1":
                    case "ICD1":
                    case "INC1": return Enumerations.SapTableCategory.Inventory_InventoryCounting_Row;
                    // Special prices use ASPP/OSPP for the header, and ASP1/SPP1 and ASP2/SPP2 for
                    // the detail; the digit chooses between the period and volume detail
                    // categories.
                    case "ASPP":
                    case "OSPP": return Enumerations.SapTableCategory.Inventory_SpecialPricesForBP_PeriodAndVolumeDiscounts;
                    case "ASP1":
                    case "SPP1": return Enumerations.SapTableCategory.Inventory_SpecialPricesForBP_Per_AndVol_Discounts_PeriodDiscounts;
                    case "ASP2":
                    case "SPP2": return Enumerations.SapTableCategory.Inventory_SpecialPricesForBP_Per_AndVol_Discounts_VolumeDiscounts;
                    // Serial and batch numbers reach one category through eight labels: the A, O
                    // and U forms of BTN and SRN, plus ODBN and ODSN. Related codes ending in W,
                    // such as OBTW and OSRW, and the Q forms OBTQ and OSRQ go to separate
                    // InternalOnly categories.
                    case "ABTN":
                    case "ASRN":
                    case "OBTN":
                    case "ODBN":
                    case "ODSN":
                    case "OSRN":
                    case "UBTN":
                    case "USRN": return Enumerations.SapTableCategory.Inventory_Serial_BatchNumberObject;
                    case "OAIM": return Enumerations.SapTableCategory.Inventory_ArchiveInventoryMessage;
                    // ITM10 is the one digit form of ITM that maps to an Inventory category. ITM1
                    // to ITM3, ITM5 to ITM9, ITM11 and ITM13 each pair with an AIT form in
                    // InternalOnly categories, while ITM4, ITM12 and AIT10 have no label and
                    // return Unknown.
                    case "ITM10": return Enumerations.SapTableCategory.Inventory_OITMExtension;
                    // Depreciation types, depreciation areas and asset classes each pair an A
                    // label with an O label. ADT1 with DTP1 is InternalOnly, so the digit form of
                    // ADTP/ODTP does not share their category.
                    case "ADTP":
                    case "ODTP": return Enumerations.SapTableCategory.FixedAssets_DepreciationTypes;
                    case "ADPA":
                    case "ODPA": return Enumerations.SapTableCategory.FixedAssets_DepreciationAreas;
                    case "AACS":
                    case "OACS": return Enumerations.SapTableCategory.FixedAssets_AssetClasses;
                    // Fixed asset documents gather six families whose title labels are AFAD, OACD,
                    // OACQ, OFTR, OMDP and ORTI. Their rows use the stems AFA, ACD, ACQ, FTR, MDP
                    // and RTI plus 1. Digit 2 and digit 3 go to InternalOnly categories.
                    case "AFAD":
                    case "OACD":
                    case "OACQ":
                    case "OFTR":
                    case "OMDP":
                    case "ORTI": return Enumerations.SapTableCategory.FixedAssets_FixedAssetDocuments;
                    case "ACD1":
                    case "ACQ1":
                    case "AFA1":
                    case "FTR1":
                    case "MDP1":
                    case "RTI1": return Enumerations.SapTableCategory.FixedAssets_FixedAssetDocument_Rows;
                    // Revaluation has only OFAR and FAR1, with no A form, so AFAR returns Unknown.
                    case "OFAR": return Enumerations.SapTableCategory.FixedAssets_FixedAssetRevaluation;
                    case "FAR1": return Enumerations.SapTableCategory.FixedAssets_FixedAssetRevaluation_Rows;
                    // OWFI alone gives workflow instances, and AWLS/OWLS give task details. The
                    // digit forms AWL1 to AWL5, with WLS1 to WLS5, each get their own InternalOnly
                    // category later.
                    case "OWFI": return Enumerations.SapTableCategory.Workflow_Instance_Title;
                    case "AWLS":
                    case "OWLS": return Enumerations.SapTableCategory.Workflow_TaskDetails_Title;
                    // Project management uses two stem pairs, APM/PMG and APH/PHA, and each shared
                    // digit section lists all four. APH1, APM1, PHA1 and PMG1 give Stages, digit 2
                    // gives open issues, 4 documents, 6 activities and 7 work orders. Digits 3, 5
                    // and 8 are InternalOnly. Only the titles are split: APMG/OPMG give the title
                    // and APHA/OPHA the subproject title.
                    case "APMG":
                    case "OPMG": return Enumerations.SapTableCategory.ProjectManagement_Title;
                    case "APH1":
                    case "APM1":
                    case "PHA1":
                    case "PMG1": return Enumerations.SapTableCategory.ProjectManagement_Stages;
                    case "APH2":
                    case "APM2":
                    case "PHA2":
                    case "PMG2": return Enumerations.SapTableCategory.ProjectManagement_OpenIssues;
                    case "APHA":
                    case "OPHA": return Enumerations.SapTableCategory.ProjectManagement_SubprojectTitle;
                    case "APH4":
                    case "APM4":
                    case "PHA4":
                    case "PMG4": return Enumerations.SapTableCategory.ProjectManagement_Documents;
                    case "APH6":
                    case "APM6":
                    case "PHA6":
                    case "PMG6": return Enumerations.SapTableCategory.ProjectManagement_Activities;
                    case "APH7":
                    case "APM7":
                    case "PHA7":
                    case "PMG7": return Enumerations.SapTableCategory.ProjectManagement_WorkOrders;
                    // Landed costs use OIPF for the title and IPF1 and IPF2 for items and costs,
                    // with no A form; IPF3 returns Unknown.
                    case "OIPF": return Enumerations.SapTableCategory.LandedCosts_Title;
                    case "IPF1": return Enumerations.SapTableCategory.LandedCosts_Items;
                    case "IPF2": return Enumerations.SapTableCategory.LandedCosts_Costs;
                    // From here, the name of each InternalOnly member spells out the labels in its
                    // section, such as InternalOnly_AAC1_ACS1. The switch, not the name, decides
                    // the result. If a label is added to or removed from a section, the member
                    // name no longer lists the same codes unless the enum is changed too. These
                    // sections appear in text order of their labels.
                    case "AAC1":
                    case "ACS1": return Enumerations.SapTableCategory.InternalOnly_AAC1_ACS1;
                    case "AACP":
                    case "OACP": return Enumerations.SapTableCategory.InternalOnly_AACP_OACP;
                    case "AAD1":
                    case "ADM1": return Enumerations.SapTableCategory.InternalOnly_AAD1_ADM1;
                    case "AADM":
                    case "OADM": return Enumerations.SapTableCategory.InternalOnly_AADM_OADM;
                    case "AADP":
                    case "OADP": return Enumerations.SapTableCategory.InternalOnly_AADP_OADP;
                    case "AADT":
                    case "OADT": return Enumerations.SapTableCategory.InternalOnly_AADT_OADT;
                    case "ABAT":
                    case "OBAT": return Enumerations.SapTableCategory.InternalOnly_ABAT_OBAT;
                    case "ABFC":
                    case "OBFC": return Enumerations.SapTableCategory.InternalOnly_ABFC_OBFC;
                    case "ABO1":
                    case "BOC1": return Enumerations.SapTableCategory.InternalOnly_ABO1_BOC1;
                    case "ABOC":
                    case "OBOC": return Enumerations.SapTableCategory.InternalOnly_ABOC_OBOC;
                    case "ABP1":
                    case "BPL1": return Enumerations.SapTableCategory.InternalOnly_ABP1_BPL1;
                    case "ABP2":
                    case "BPL2": return Enumerations.SapTableCategory.InternalOnly_ABP2_BPL2;
                    case "ABPL":
                    case "OBPL": return Enumerations.SapTableCategory.InternalOnly_ABPL_OBPL;
                    case "ABSL":
                    case "OBSL": return Enumerations.SapTableCategory.InternalOnly_ABSL_OBSL;
                    case "ABT1":
                    case "BTC1": return Enumerations.SapTableCategory.InternalOnly_ABT1_BTC1;
                    case "ABTC":
                    case "OBTC": return Enumerations.SapTableCategory.InternalOnly_ABTC_OBTC;
                    // Five labels share this category: ABTW/OBTW plus ODBW, ODSW and OSRW. They
                    // use the same letter stems as the serial and batch labels, but end in W
                    // instead of N.
                    case "ABTW":
                    case "OBTW":
                    case "ODBW":
                    case "ODSW":
                    case "OSRW": return Enumerations.SapTableCategory.InternalOnly_ABTW_OBTW_ODBW_ODSW_OSRW;
                    // Digit 2 of the fixed asset document stems, AFA2 included, lands here. The
                    // digit 3 section below has no AFA3, so AFA3 returns Unknown.
                    case "ACD2":
                    case "ACQ2":
                    case "AFA2":
                    case "FTR2":
                    case "MDP2":
                    case "RTI2": return Enumerations.SapTableCategory.InternalOnly_ACD2_ACQ2_AFA2_FTR2_MDP2_RTI2;
                    case "ACD3":
                    case "ACQ3":
                    case "FTR3":
                    case "MDP3":
                    case "RTI3": return Enumerations.SapTableCategory.InternalOnly_ACD3_ACQ3_FTR3_MDP3_RTI3;
                    case "ACFP":
                    case "OCFP": return Enumerations.SapTableCategory.InternalOnly_ACFP_OCFP;
                    case "ACH1":
                    case "CHO1": return Enumerations.SapTableCategory.InternalOnly_ACH1_CHO1;
                    case "ACHO":
                    case "OCHO": return Enumerations.SapTableCategory.InternalOnly_ACHO_OCHO;
                    case "ACPA1":
                    case "CPA1": return Enumerations.SapTableCategory.InternalOnly_ACPA1_CPA1;
                    case "ACR2":
                    case "CRD2": return Enumerations.SapTableCategory.InternalOnly_ACR2_CRD2;
                    case "ACR3":
                    case "CRD3": return Enumerations.SapTableCategory.InternalOnly_ACR3_CRD3;
                    case "ACR4":
                    case "CRD4": return Enumerations.SapTableCategory.InternalOnly_ACR4_CRD4;
                    case "ACR5":
                    case "CRD5": return Enumerations.SapTableCategory.InternalOnly_ACR5_CRD5;
                    case "ACR7":
                    case "CRD7": return Enumerations.SapTableCategory.InternalOnly_ACR7_CRD7;
                    case "ACRB":
                    case "OCRB":
                    case "OPWB": return Enumerations.SapTableCategory.InternalOnly_ACRB_OCRB_OPWB;
                    case "ACRC":
                    case "OCRC": return Enumerations.SapTableCategory.InternalOnly_ACRC_OCRC;
                    case "ADG1":
                    case "EDG1": return Enumerations.SapTableCategory.InternalOnly_ADG1_EDG1;
                    case "ADMC":
                    case "ODMC": return Enumerations.SapTableCategory.InternalOnly_ADMC_ODMC;
                    case "ADNF":
                    case "ODNF": return Enumerations.SapTableCategory.InternalOnly_ADNF_ODNF;
                    // The digit 10 forms of each marketing title stem, from ADO10 to WTR10, share
                    // this one InternalOnly category. Because the label is the full string, INV10
                    // matches here and is never confused with INV1 in the Rows section.
                    case "ADO10":
                    case "CIN10":
                    case "CPI10":
                    case "CPV10":
                    case "CSI10":
                    case "CSV10":
                    case "DLN10":
                    case "DPI10":
                    case "DPO10":
                    case "DRF10":
                    case "IEI10":
                    case "IGE10":
                    case "IGN10":
                    case "INV10":
                    case "OEI10":
                    case "PCH10":
                    case "PDN10":
                    case "POR10":
                    case "PQT10":
                    case "PRQ10":
                    case "QUT10":
                    case "RDN10":
                    case "RDR10":
                    case "RIN10":
                    case "RPC10":
                    case "RPD10":
                    case "WTQ10":
                    case "WTR10": return Enumerations.SapTableCategory.InternalOnly_ADO10_CIN10_CPI10_CPV10_CSI10_CSV10_DLN10_DPI10_DPO10_DRF10_IEI10_IGE10_IGN10_INV10_OEI10_PCH10_PDN10_POR10_PQT10_PRQ10_QUT10_RDN10_RDR10_RIN10_RPC10_RPD10_WTQ10_WTR10;
                    // Digit 11 forms use the same full stem list as digit 10; for example QUT11
                    // returns this value while QUT1 returns Rows.
                    case "ADO11":
                    case "CIN11":
                    case "CPI11":
                    case "CPV11":
                    case "CSI11":
                    case "CSV11":
                    case "DLN11":
                    case "DPI11":
                    case "DPO11":
                    case "DRF11":
                    case "IEI11":
                    case "IGE11":
                    case "IGN11":
                    case "INV11":
                    case "OEI11":
                    case "PCH11":
                    case "PDN11":
                    case "POR11":
                    case "PQT11":
                    case "PRQ11":
                    case "QUT11":
                    case "RDN11":
                    case "RDR11":
                    case "RIN11":
                    case "RPC11":
                    case "RPD11":
                    case "WTQ11":
                    case "WTR11": return Enumerations.SapTableCategory.InternalOnly_ADO11_CIN11_CPI11_CPV11_CSI11_CSV11_DLN11_DPI11_DPO11_DRF11_IEI11_IGE11_IGN11_INV11_OEI11_PCH11_PDN11_POR11_PQT11_PRQ11_QUT11_RDN11_RDR11_RIN11_RPC11_RPD11_WTQ11_WTR11;
                    // Digit 12 forms cover the full stem list, CIN12 included.
                    case "ADO12":
                    case "CIN12":
                    case "CPI12":
                    case "CPV12":
                    case "CSI12":
                    case "CSV12":
                    case "DLN12":
                    case "DPI12":
                    case "DPO12":
                    case "DRF12":
                    case "IEI12":
                    case "IGE12":
                    case "IGN12":
                    case "INV12":
                    case "OEI12":
                    case "PCH12":
                    case "PDN12":
                    case "POR12":
                    case "PQT12":
                    case "PRQ12":
                    case "QUT12":
                    case "RDN12":
                    case "RDR12":
                    case "RIN12":
                    case "RPC12":
                    case "RPD12":
                    case "WTQ12":
                    case "WTR12": return Enumerations.SapTableCategory.InternalOnly_ADO12_CIN12_CPI12_CPV12_CSI12_CSV12_DLN12_DPI12_DPO12_DRF12_IEI12_IGE12_IGN12_INV12_OEI12_PCH12_PDN12_POR12_PQT12_PRQ12_QUT12_RDN12_RDR12_RIN12_RPC12_RPD12_WTQ12_WTR12;
                    // Digit 13 forms, like digits 10 to 12, include CIN, unlike digits 14 to 16.
                    case "ADO13":
                    case "CIN13":
                    case "CPI13":
                    case "CPV13":
                    case "CSI13":
                    case "CSV13":
                    case "DLN13":
                    case "DPI13":
                    case "DPO13":
                    case "DRF13":
                    case "IEI13":
                    case "IGE13":
                    case "IGN13":
                    case "INV13":
                    case "OEI13":
                    case "PCH13":
                    case "PDN13":
                    case "POR13":
                    case "PQT13":
                    case "PRQ13":
                    case "QUT13":
                    case "RDN13":
                    case "RDR13":
                    case "RIN13":
                    case "RPC13":
                    case "RPD13":
                    case "WTQ13":
                    case "WTR13": return Enumerations.SapTableCategory.InternalOnly_ADO13_CIN13_CPI13_CPV13_CSI13_CSV13_DLN13_DPI13_DPO13_DRF13_IEI13_IGE13_IGN13_INV13_OEI13_PCH13_PDN13_POR13_PQT13_PRQ13_QUT13_RDN13_RDR13_RIN13_RPC13_RPD13_WTQ13_WTR13;
                    // Digit 15 goes from ADO15 to CPI15 without CIN15, so CIN15 returns Unknown.
                    // The same gap appears in digit 16 below.
                    case "ADO15":
                    case "CPI15":
                    case "CPV15":
                    case "CSI15":
                    case "CSV15":
                    case "DLN15":
                    case "DPI15":
                    case "DPO15":
                    case "DRF15":
                    case "IEI15":
                    case "IGE15":
                    case "IGN15":
                    case "INV15":
                    case "OEI15":
                    case "PCH15":
                    case "PDN15":
                    case "POR15":
                    case "PQT15":
                    case "PRQ15":
                    case "QUT15":
                    case "RDN15":
                    case "RDR15":
                    case "RIN15":
                    case "RPC15":
                    case "RPD15":
                    case "WTQ15":
                    case "WTR15": return Enumerations.SapTableCategory.InternalOnly_ADO15_CPI15_CPV15_CSI15_CSV15_DLN15_DPI15_DPO15_DRF15_IEI15_IGE15_IGN15_INV15_OEI15_PCH15_PDN15_POR15_PQT15_PRQ15_QUT15_RDN15_RDR15_RIN15_RPC15_RPD15_WTQ15_WTR15;
                    case "ADO16":
                    case "CPI16":
                    case "CPV16":
                    case "CSI16":
                    case "CSV16":
                    case "DLN16":
                    case "DPI16":
                    case "DPO16":
                    case "DRF16":
                    case "IEI16":
                    case "IGE16":
                    case "IGN16":
                    case "INV16":
                    case "OEI16":
                    case "PCH16":
                    case "PDN16":
                    case "POR16":
                    case "PQT16":
                    case "PRQ16":
                    case "QUT16":
                    case "RDN16":
                    case "RDR16":
                    case "RIN16":
                    case "RPC16":
                    case "RPD16":
                    case "WTQ16":
                    case "WTR16": return Enumerations.SapTableCategory.InternalOnly_ADO16_CPI16_CPV16_CSI16_CSV16_DLN16_DPI16_DPO16_DRF16_IEI16_IGE16_IGN16_INV16_OEI16_PCH16_PDN16_POR16_PQT16_PRQ16_QUT16_RDN16_RDR16_RIN16_RPC16_RPD16_WTQ16_WTR16;
                    // Digit 17 includes CIN again, so CIN17 maps here.
                    case "ADO17":
                    case "CIN17":
                    case "CPI17":
                    case "CPV17":
                    case "CSI17":
                    case "CSV17":
                    case "DLN17":
                    case "DPI17":
                    case "DPO17":
                    case "DRF17":
                    case "IEI17":
                    case "IGE17":
                    case "IGN17":
                    case "INV17":
                    case "OEI17":
                    case "PCH17":
                    case "PDN17":
                    case "POR17":
                    case "PQT17":
                    case "PRQ17":
                    case "QUT17":
                    case "RDN17":
                    case "RDR17":
                    case "RIN17":
                    case "RPC17":
                    case "RPD17":
                    case "WTQ17":
                    case "WTR17": return Enumerations.SapTableCategory.InternalOnly_ADO17_CIN17_CPI17_CPV17_CSI17_CSV17_DLN17_DPI17_DPO17_DRF17_IEI17_IGE17_IGN17_INV17_OEI17_PCH17_PDN17_POR17_PQT17_PRQ17_QUT17_RDN17_RDR17_RIN17_RPC17_RPD17_WTQ17_WTR17;
                    // Digits 18 and 19 follow the full stem list, including CIN.
                    case "ADO18":
                    case "CIN18":
                    case "CPI18":
                    case "CPV18":
                    case "CSI18":
                    case "CSV18":
                    case "DLN18":
                    case "DPI18":
                    case "DPO18":
                    case "DRF18":
                    case "IEI18":
                    case "IGE18":
                    case "IGN18":
                    case "INV18":
                    case "OEI18":
                    case "PCH18":
                    case "PDN18":
                    case "POR18":
                    case "PQT18":
                    case "PRQ18":
                    case "QUT18":
                    case "RDN18":
                    case "RDR18":
                    case "RIN18":
                    case "RPC18":
                    case "RPD18":
                    case "WTQ18":
                    case "WTR18": return Enumerations.SapTableCategory.InternalOnly_ADO18_CIN18_CPI18_CPV18_CSI18_CSV18_DLN18_DPI18_DPO18_DRF18_IEI18_IGE18_IGN18_INV18_OEI18_PCH18_PDN18_POR18_PQT18_PRQ18_QUT18_RDN18_RDR18_RIN18_RPC18_RPD18_WTQ18_WTR18;
                    case "ADO19":
                    case "CIN19":
                    case "CPI19":
                    case "CPV19":
                    case "CSI19":
                    case "CSV19":
                    case "DLN19":
                    case "DPI19":
                    case "DPO19":
                    case "DRF19":
                    case "IEI19":
                    case "IGE19":
                    case "IGN19":
                    case "INV19":
                    case "OEI19":
                    case "PCH19":
                    case "PDN19":
                    case "POR19":
                    case "PQT19":
                    case "PRQ19":
                    case "QUT19":
                    case "RDN19":
                    case "RDR19":
                    case "RIN19":
                    case "RPC19":
                    case "RPD19":
                    case "WTQ19":
                    case "WTR19": return Enumerations.SapTableCategory.InternalOnly_ADO19_CIN19_CPI19_CPV19_CSI19_CSV19_DLN19_DPI19_DPO19_DRF19_IEI19_IGE19_IGN19_INV19_OEI19_PCH19_PDN19_POR19_PQT19_PRQ19_QUT19_RDN19_RDR19_RIN19_RPC19_RPD19_WTQ19_WTR19;
                    // Because the sections are in text order, digit 2 comes after digit 19 and
                    // digit 4 after digit 23. This placement has no effect on matching. ADO2 and
                    // each title stem followed by 2 share this category.
                    case "ADO2":
                    case "CIN2":
                    case "CPI2":
                    case "CPV2":
                    case "CSI2":
                    case "CSV2":
                    case "DLN2":
                    case "DPI2":
                    case "DPO2":
                    case "DRF2":
                    case "IEI2":
                    case "IGE2":
                    case "IGN2":
                    case "INV2":
                    case "OEI2":
                    case "PCH2":
                    case "PDN2":
                    case "POR2":
                    case "PQT2":
                    case "PRQ2":
                    case "QUT2":
                    case "RDN2":
                    case "RDR2":
                    case "RIN2":
                    case "RPC2":
                    case "RPD2":
                    case "WTQ2":
                    case "WTR2": return Enumerations.SapTableCategory.InternalOnly_ADO2_CIN2_CPI2_CPV2_CSI2_CSV2_DLN2_DPI2_DPO2_DRF2_IEI2_IGE2_IGN2_INV2_OEI2_PCH2_PDN2_POR2_PQT2_PRQ2_QUT2_RDN2_RDR2_RIN2_RPC2_RPD2_WTQ2_WTR2;
                    // Digit 20 adds DOC20. The only other label that starts with DOC is DOC23, so
                    // DOC20 and DOC23 are classified while DOC1 returns Unknown.
                    case "ADO20":
                    case "CIN20":
                    case "CPI20":
                    case "CPV20":
                    case "CSI20":
                    case "CSV20":
                    case "DLN20":
                    case "DOC20":
                    case "DPI20":
                    case "DPO20":
                    case "DRF20":
                    case "IEI20":
                    case "IGE20":
                    case "IGN20":
                    case "INV20":
                    case "OEI20":
                    case "PCH20":
                    case "PDN20":
                    case "POR20":
                    case "PQT20":
                    case "PRQ20":
                    case "QUT20":
                    case "RDN20":
                    case "RDR20":
                    case "RIN20":
                    case "RPC20":
                    case "RPD20":
                    case "WTQ20":
                    case "WTR20": return Enumerations.SapTableCategory.InternalOnly_ADO20_CIN20_CPI20_CPV20_CSI20_CSV20_DLN20_DOC20_DPI20_DPO20_DRF20_IEI20_IGE20_IGN20_INV20_OEI20_PCH20_PDN20_POR20_PQT20_PRQ20_QUT20_RDN20_RDR20_RIN20_RPC20_RPD20_WTQ20_WTR20;
                    // Digits 21 and 22 cover the full stem list with no extra labels.
                    case "ADO21":
                    case "CIN21":
                    case "CPI21":
                    case "CPV21":
                    case "CSI21":
                    case "CSV21":
                    case "DLN21":
                    case "DPI21":
                    case "DPO21":
                    case "DRF21":
                    case "IEI21":
                    case "IGE21":
                    case "IGN21":
                    case "INV21":
                    case "OEI21":
                    case "PCH21":
                    case "PDN21":
                    case "POR21":
                    case "PQT21":
                    case "PRQ21":
                    case "QUT21":
                    case "RDN21":
                    case "RDR21":
                    case "RIN21":
                    case "RPC21":
                    case "RPD21":
                    case "WTQ21":
                    case "WTR21": return Enumerations.SapTableCategory.InternalOnly_ADO21_CIN21_CPI21_CPV21_CSI21_CSV21_DLN21_DPI21_DPO21_DRF21_IEI21_IGE21_IGN21_INV21_OEI21_PCH21_PDN21_POR21_PQT21_PRQ21_QUT21_RDN21_RDR21_RIN21_RPC21_RPD21_WTQ21_WTR21;
                    case "ADO22":
                    case "CIN22":
                    case "CPI22":
                    case "CPV22":
                    case "CSI22":
                    case "CSV22":
                    case "DLN22":
                    case "DPI22":
                    case "DPO22":
                    case "DRF22":
                    case "IEI22":
                    case "IGE22":
                    case "IGN22":
                    case "INV22":
                    case "OEI22":
                    case "PCH22":
                    case "PDN22":
                    case "POR22":
                    case "PQT22":
                    case "PRQ22":
                    case "QUT22":
                    case "RDN22":
                    case "RDR22":
                    case "RIN22":
                    case "RPC22":
                    case "RPD22":
                    case "WTQ22":
                    case "WTR22": return Enumerations.SapTableCategory.InternalOnly_ADO22_CIN22_CPI22_CPV22_CSI22_CSV22_DLN22_DPI22_DPO22_DRF22_IEI22_IGE22_IGN22_INV22_OEI22_PCH22_PDN22_POR22_PQT22_PRQ22_QUT22_RDN22_RDR22_RIN22_RPC22_RPD22_WTQ22_WTR22;
                    // Digit 23 again includes DOC23 beside the regular stems.
                    case "ADO23":
                    case "CIN23":
                    case "CPI23":
                    case "CPV23":
                    case "CSI23":
                    case "CSV23":
                    case "DLN23":
                    case "DOC23":
                    case "DPI23":
                    case "DPO23":
                    case "DRF23":
                    case "IEI23":
                    case "IGE23":
                    case "IGN23":
                    case "INV23":
                    case "OEI23":
                    case "PCH23":
                    case "PDN23":
                    case "POR23":
                    case "PQT23":
                    case "PRQ23":
                    case "QUT23":
                    case "RDN23":
                    case "RDR23":
                    case "RIN23":
                    case "RPC23":
                    case "RPD23":
                    case "WTQ23":
                    case "WTR23": return Enumerations.SapTableCategory.InternalOnly_ADO23_CIN23_CPI23_CPV23_CSI23_CSV23_DLN23_DOC23_DPI23_DPO23_DRF23_IEI23_IGE23_IGN23_INV23_OEI23_PCH23_PDN23_POR23_PQT23_PRQ23_QUT23_RDN23_RDR23_RIN23_RPC23_RPD23_WTQ23_WTR23;
                    // Digit 4 forms share one InternalOnly category; for example PCH4 returns it
                    // while PCH3 returns DocumentFreightCharges.
                    case "ADO4":
                    case "CIN4":
                    case "CPI4":
                    case "CPV4":
                    case "CSI4":
                    case "CSV4":
                    case "DLN4":
                    case "DPI4":
                    case "DPO4":
                    case "DRF4":
                    case "IEI4":
                    case "IGE4":
                    case "IGN4":
                    case "INV4":
                    case "OEI4":
                    case "PCH4":
                    case "PDN4":
                    case "POR4":
                    case "PQT4":
                    case "PRQ4":
                    case "QUT4":
                    case "RDN4":
                    case "RDR4":
                    case "RIN4":
                    case "RPC4":
                    case "RPD4":
                    case "WTQ4":
                    case "WTR4": return Enumerations.SapTableCategory.InternalOnly_ADO4_CIN4_CPI4_CPV4_CSI4_CSV4_DLN4_DPI4_DPO4_DRF4_IEI4_IGE4_IGN4_INV4_OEI4_PCH4_PDN4_POR4_PQT4_PRQ4_QUT4_RDN4_RDR4_RIN4_RPC4_RPD4_WTQ4_WTR4;
                    // Digits 8 and 9 follow the full stem list; INV8 and INV9 each map to their
                    // own InternalOnly category.
                    case "ADO8":
                    case "CIN8":
                    case "CPI8":
                    case "CPV8":
                    case "CSI8":
                    case "CSV8":
                    case "DLN8":
                    case "DPI8":
                    case "DPO8":
                    case "DRF8":
                    case "IEI8":
                    case "IGE8":
                    case "IGN8":
                    case "INV8":
                    case "OEI8":
                    case "PCH8":
                    case "PDN8":
                    case "POR8":
                    case "PQT8":
                    case "PRQ8":
                    case "QUT8":
                    case "RDN8":
                    case "RDR8":
                    case "RIN8":
                    case "RPC8":
                    case "RPD8":
                    case "WTQ8":
                    case "WTR8": return Enumerations.SapTableCategory.InternalOnly_ADO8_CIN8_CPI8_CPV8_CSI8_CSV8_DLN8_DPI8_DPO8_DRF8_IEI8_IGE8_IGN8_INV8_OEI8_PCH8_PDN8_POR8_PQT8_PRQ8_QUT8_RDN8_RDR8_RIN8_RPC8_RPD8_WTQ8_WTR8;
                    case "ADO9":
                    case "CIN9":
                    case "CPI9":
                    case "CPV9":
                    case "CSI9":
                    case "CSV9":
                    case "DLN9":
                    case "DPI9":
                    case "DPO9":
                    case "DRF9":
                    case "IEI9":
                    case "IGE9":
                    case "IGN9":
                    case "INV9":
                    case "OEI9":
                    case "PCH9":
                    case "PDN9":
                    case "POR9":
                    case "PQT9":
                    case "PRQ9":
                    case "QUT9":
                    case "RDN9":
                    case "RDR9":
                    case "RIN9":
                    case "RPC9":
                    case "RPD9":
                    case "WTQ9":
                    case "WTR9": return Enumerations.SapTableCategory.InternalOnly_ADO9_CIN9_CPI9_CPV9_CSI9_CSV9_DLN9_DPI9_DPO9_DRF9_IEI9_IGE9_IGN9_INV9_OEI9_PCH9_PDN9_POR9_PQT9_PRQ9_QUT9_RDN9_RDR9_RIN9_RPC9_RPD9_WTQ9_WTR9;
                    // Most pairs from here join an A label to an O label or to a stem plus a
                    // digit. ADS1 pairs with DSC1 and AFM1 with FML1, so the A label is not always
                    // the other label with only its first letter changed.
                    case "ADRC":
                    case "ODRC": return Enumerations.SapTableCategory.InternalOnly_ADRC_ODRC;
                    case "ADS1":
                    case "DSC1": return Enumerations.SapTableCategory.InternalOnly_ADS1_DSC1;
                    case "ADT1":
                    case "DTP1": return Enumerations.SapTableCategory.InternalOnly_ADT1_DTP1;
                    // ECM1 and ECM3 map to InternalOnly categories, while ECM2 is classified above
                    // as MasterData_ElectronicTransactions, so the digit alone does not tell
                    // whether an ECM code is internal.
                    case "AEC1":
                    case "ECM1": return Enumerations.SapTableCategory.InternalOnly_AEC1_ECM1;
                    case "AEC3":
                    case "ECM3": return Enumerations.SapTableCategory.InternalOnly_AEC3_ECM3;
                    case "AECM":
                    case "OECM": return Enumerations.SapTableCategory.InternalOnly_AECM_OECM;
                    case "AEDG":
                    case "OEDG": return Enumerations.SapTableCategory.InternalOnly_AEDG_OEDG;
                    case "AEXD":
                    case "OEXD": return Enumerations.SapTableCategory.InternalOnly_AEXD_OEXD;
                    case "AFM1":
                    case "FML1": return Enumerations.SapTableCategory.InternalOnly_AFM1_FML1;
                    case "AFML":
                    case "OFML": return Enumerations.SapTableCategory.InternalOnly_AFML_OFML;
                    case "AFPR":
                    case "OFPR": return Enumerations.SapTableCategory.InternalOnly_AFPR_OFPR;
                    case "AGAR":
                    case "OGAR": return Enumerations.SapTableCategory.InternalOnly_AGAR_OGAR;
                    case "AGRS":
                    case "OGRS": return Enumerations.SapTableCategory.InternalOnly_AGRS_OGRS;
                    // The digit forms AHF1/HFC1 and AHF2/HFC2 each get their own category,
                    // separate from the AHFC/OHFC header.
                    case "AHF1":
                    case "HFC1": return Enumerations.SapTableCategory.InternalOnly_AHF1_HFC1;
                    case "AHF2":
                    case "HFC2": return Enumerations.SapTableCategory.InternalOnly_AHF2_HFC2;
                    case "AHFC":
                    case "OHFC": return Enumerations.SapTableCategory.InternalOnly_AHFC_OHFC;
                    case "AIGW":
                    case "OIGW": return Enumerations.SapTableCategory.InternalOnly_AIGW_OIGW;
                    // The inventory counting digit forms are paired across AIN, ICD and INC: 6
                    // with 10 here, 7 with 11 below, then 4 with 8 and 5 with 9. A code like INC12
                    // has no label and returns Unknown.
                    case "AIN10":
                    case "AIN6":
                    case "ICD10":
                    case "ICD6":
                    case "INC10":
                    case "INC6": return Enumerations.SapTableCategory.InternalOnly_AIN10_AIN6_ICD10_ICD6_INC10_INC6;
                    case "AIN11":
                    case "AIN7":
                    case "ICD11":
                    case "ICD7":
                    case "INC11":
                    case "INC7": return Enumerations.SapTableCategory.InternalOnly_AIN11_AIN7_ICD11_ICD7_INC11_INC7;
                    // This category mixes digit 3 of counting (AIN3, ICD3, INC3) and posting
                    // (AQR3, IPD3, IQR3) with digit 2 of opening balance (AQI2, IQI2, IOD2). So
                    // IQI2 lands here while IQR2 lands in the UoM category above.
                    case "AIN3":
                    case "AQI2":
                    case "AQR3":
                    case "ICD3":
                    case "INC3":
                    case "IOD2":
                    case "IPD3":
                    case "IQI2":
                    case "IQR3": return Enumerations.SapTableCategory.InternalOnly_AIN3_AQI2_AQR3_ICD3_INC3_IOD2_IPD3_IQI2_IQR3;
                    case "AIN4":
                    case "AIN8":
                    case "ICD4":
                    case "ICD8":
                    case "INC4":
                    case "INC8": return Enumerations.SapTableCategory.InternalOnly_AIN4_AIN8_ICD4_ICD8_INC4_INC8;
                    case "AIN5":
                    case "AIN9":
                    case "ICD5":
                    case "ICD9":
                    case "INC5":
                    case "INC9": return Enumerations.SapTableCategory.InternalOnly_AIN5_AIN9_ICD5_ICD9_INC5_INC9;
                    case "AINF":
                    case "CINF": return Enumerations.SapTableCategory.InternalOnly_AINF_CINF;
                    case "AIS1":
                    case "ISD1": return Enumerations.SapTableCategory.InternalOnly_AIS1_ISD1;
                    case "AIS2":
                    case "ISD2": return Enumerations.SapTableCategory.InternalOnly_AIS2_ISD2;
                    case "AISD":
                    case "OISD": return Enumerations.SapTableCategory.InternalOnly_AISD_OISD;
                    case "AISI":
                    case "OISI": return Enumerations.SapTableCategory.InternalOnly_AISI_OISI;
                    // Item sub-tables pair AIT and ITM with the same digit, such as AIT5 and ITM5.
                    // The list skips 4, 10 and 12, and ITM10 is handled earlier as
                    // Inventory_OITMExtension.
                    case "AIT1":
                    case "ITM1": return Enumerations.SapTableCategory.InternalOnly_AIT1_ITM1;
                    case "AIT11":
                    case "ITM11": return Enumerations.SapTableCategory.InternalOnly_AIT11_ITM11;
                    case "AIT13":
                    case "ITM13": return Enumerations.SapTableCategory.InternalOnly_AIT13_ITM13;
                    case "AIT2":
                    case "ITM2": return Enumerations.SapTableCategory.InternalOnly_AIT2_ITM2;
                    case "AIT3":
                    case "ITM3": return Enumerations.SapTableCategory.InternalOnly_AIT3_ITM3;
                    case "AIT5":
                    case "ITM5": return Enumerations.SapTableCategory.InternalOnly_AIT5_ITM5;
                    case "AIT6":
                    case "ITM6": return Enumerations.SapTableCategory.InternalOnly_AIT6_ITM6;
                    case "AIT7":
                    case "ITM7": return Enumerations.SapTableCategory.InternalOnly_AIT7_ITM7;
                    case "AIT8":
                    case "ITM8": return Enumerations.SapTableCategory.InternalOnly_AIT8_ITM8;
                    case "AIT9":
                    case "ITM9": return Enumerations.SapTableCategory.InternalOnly_AIT9_ITM9;
                    case "AKL2":
                    case "PKL2": return Enumerations.SapTableCategory.InternalOnly_AKL2_PKL2;
                    // AMDR1 keeps the full MDR stem while AOC1 shortens OCR, so each spelling
                    // matches only exactly as written.
                    case "AMDR1":
                    case "AOC1":
                    case "MDR1":
                    case "OCR1": return Enumerations.SapTableCategory.InternalOnly_AMDR1_AOC1_MDR1_OCR1;
                    case "AMGP":
                    case "OMGP": return Enumerations.SapTableCategory.InternalOnly_AMGP_OMGP;
                    case "ANCM":
                    case "ONCM": return Enumerations.SapTableCategory.InternalOnly_ANCM_ONCM;
                    case "AOA3":
                    case "OAT3": return Enumerations.SapTableCategory.InternalOnly_AOA3_OAT3;
                    case "AOA4":
                    case "OAT4": return Enumerations.SapTableCategory.InternalOnly_AOA4_OAT4;
                    // Project management digits 3, 5 and 8 are internal, and each section lists
                    // the same four stems, APH, APM, PHA and PMG, as the Stages section.
                    case "APH3":
                    case "APM3":
                    case "PHA3":
                    case "PMG3": return Enumerations.SapTableCategory.InternalOnly_APH3_APM3_PHA3_PMG3;
                    case "APH5":
                    case "APM5":
                    case "PHA5":
                    case "PMG5": return Enumerations.SapTableCategory.InternalOnly_APH5_APM5_PHA5_PMG5;
                    case "APH8":
                    case "APM8":
                    case "PHA8":
                    case "PMG8": return Enumerations.SapTableCategory.InternalOnly_APH8_APM8_PHA8_PMG8;
                    case "APJ1":
                    case "PJT1": return Enumerations.SapTableCategory.InternalOnly_APJ1_PJT1;
                    case "APJ2":
                    case "PJT2": return Enumerations.SapTableCategory.InternalOnly_APJ2_PJT2;
                    // Payment digit 5 adds PMN5 to the four payment stems. PMN has no other label,
                    // so PMN1 returns Unknown.
                    case "ARC5":
                    case "PDF5":
                    case "PMN5":
                    case "RCT5":
                    case "VPM5": return Enumerations.SapTableCategory.InternalOnly_ARC5_PDF5_PMN5_RCT5_VPM5;
                    // Payment digit 8 adds PMV8 and TMP8 to the four payment stems. The extra
                    // label for digit 5 is PMN5 and for digit 8 it is PMV8, and each matches only
                    // as written.
                    case "ARC8":
                    case "PDF8":
                    case "PMV8":
                    case "RCT8":
                    case "TMP8":
                    case "VPM8": return Enumerations.SapTableCategory.InternalOnly_ARC8_PDF8_PMV8_RCT8_TMP8_VPM8;
                    case "ARPA":
                    case "ORPA": return Enumerations.SapTableCategory.InternalOnly_ARPA_ORPA;
                    case "ARPR":
                    case "ORPR": return Enumerations.SapTableCategory.InternalOnly_ARPR_ORPR;
                    // Resource digit forms 2 to 6 each have their own category, and the A label
                    // keeps the full ARSC stem.
                    case "ARSC2":
                    case "RSC2": return Enumerations.SapTableCategory.InternalOnly_ARSC2_RSC2;
                    case "ARSC3":
                    case "RSC3": return Enumerations.SapTableCategory.InternalOnly_ARSC3_RSC3;
                    case "ARSC4":
                    case "RSC4": return Enumerations.SapTableCategory.InternalOnly_ARSC4_RSC4;
                    case "ARSC5":
                    case "RSC5": return Enumerations.SapTableCategory.InternalOnly_ARSC5_RSC5;
                    case "ARSC6":
                    case "RSC6": return Enumerations.SapTableCategory.InternalOnly_ARSC6_RSC6;
                    case "ARST":
                    case "ORST": return Enumerations.SapTableCategory.InternalOnly_ARST_ORST;
                    case "ASC4":
                    case "SCL4": return Enumerations.SapTableCategory.InternalOnly_ASC4_SCL4;
                    case "ASGP":
                    case "OSGP": return Enumerations.SapTableCategory.InternalOnly_ASGP_OSGP;
                    // Several of the following pairs join A labels to stems with different
                    // letters, such as ASH1/TSH1 and AST1/STC1. Since these are exact strings, no
                    // letter rule links them.
                    case "ASH1":
                    case "TSH1": return Enumerations.SapTableCategory.InternalOnly_ASH1_TSH1;
                    case "ASI1":
                    case "ISI1": return Enumerations.SapTableCategory.InternalOnly_ASI1_ISI1;
                    case "AST1":
                    case "STC1": return Enumerations.SapTableCategory.InternalOnly_AST1_STC1;
                    case "ASTC":
                    case "OSTC": return Enumerations.SapTableCategory.InternalOnly_ASTC_OSTC;
                    case "ASTT":
                    case "OSTT": return Enumerations.SapTableCategory.InternalOnly_ASTT_OSTT;
                    case "ASVM":
                    case "OSVM": return Enumerations.SapTableCategory.InternalOnly_ASVM_OSVM;
                    case "ATHL":
                    case "OTHL": return Enumerations.SapTableCategory.InternalOnly_ATHL_OTHL;
                    case "ATSC":
                    case "OTSC": return Enumerations.SapTableCategory.InternalOnly_ATSC_OTSC;
                    case "ATSH":
                    case "OTSH": return Enumerations.SapTableCategory.InternalOnly_ATSH_OTSH;
                    // Tax digit 1 joins ATX1 with TPI1, TSI1 and TXD1, and the header ATXI joins
                    // OTPI, OTSI and OTXD. Digit 2 below lists ATX2, TPI2 and TSI2 but no TXD2, so
                    // TXD2 returns Unknown.
                    case "ATX1":
                    case "TPI1":
                    case "TSI1":
                    case "TXD1": return Enumerations.SapTableCategory.InternalOnly_ATX1_TPI1_TSI1_TXD1;
                    case "ATX2":
                    case "TPI2":
                    case "TSI2": return Enumerations.SapTableCategory.InternalOnly_ATX2_TPI2_TSI2;
                    case "ATXI":
                    case "OTPI":
                    case "OTSI":
                    case "OTXD": return Enumerations.SapTableCategory.InternalOnly_ATXI_OTPI_OTSI_OTXD;
                    case "AUG1":
                    case "UGP1": return Enumerations.SapTableCategory.InternalOnly_AUG1_UGP1;
                    case "AUGP":
                    case "OUGP": return Enumerations.SapTableCategory.InternalOnly_AUGP_OUGP;
                    case "AUOM":
                    case "OUOM": return Enumerations.SapTableCategory.InternalOnly_AUOM_OUOM;
                    case "AVM1":
                    case "SVM1": return Enumerations.SapTableCategory.InternalOnly_AVM1_SVM1;
                    case "AVT1":
                    case "VTG1": return Enumerations.SapTableCategory.InternalOnly_AVT1_VTG1;
                    case "AVTG":
                    case "OVTG": return Enumerations.SapTableCategory.InternalOnly_AVTG_OVTG;
                    // The WTD digit forms run from 1 to 5 and the WHT forms from 1 to 3, each with
                    // a separate category. WHT1 does not share a category with OWHT, which is
                    // MasterData_WithholdingTax above.
                    case "AWD1":
                    case "WTD1": return Enumerations.SapTableCategory.InternalOnly_AWD1_WTD1;
                    case "AWD2":
                    case "WTD2": return Enumerations.SapTableCategory.InternalOnly_AWD2_WTD2;
                    case "AWD3":
                    case "WTD3": return Enumerations.SapTableCategory.InternalOnly_AWD3_WTD3;
                    case "AWD4":
                    case "WTD4": return Enumerations.SapTableCategory.InternalOnly_AWD4_WTD4;
                    case "AWD5":
                    case "WTD5": return Enumerations.SapTableCategory.InternalOnly_AWD5_WTD5;
                    case "AWH1":
                    case "WHT1": return Enumerations.SapTableCategory.InternalOnly_AWH1_WHT1;
                    case "AWH2":
                    case "WHT2": return Enumerations.SapTableCategory.InternalOnly_AWH2_WHT2;
                    case "AWH3":
                    case "WHT3": return Enumerations.SapTableCategory.InternalOnly_AWH3_WHT3;
                    case "AWL1":
                    case "WLS1": return Enumerations.SapTableCategory.InternalOnly_AWL1_WLS1;
                    case "AWL2":
                    case "WLS2": return Enumerations.SapTableCategory.InternalOnly_AWL2_WLS2;
                    case "AWL3":
                    case "WLS3": return Enumerations.SapTableCategory.InternalOnly_AWL3_WLS3;
                    case "AWL4":
                    case "WLS4": return Enumerations.SapTableCategory.InternalOnly_AWL4_WLS4;
                    case "AWL5":
                    case "WLS5": return Enumerations.SapTableCategory.InternalOnly_AWL5_WLS5;
                    case "AWMG":
                    case "OWMG": return Enumerations.SapTableCategory.InternalOnly_AWMG_OWMG;
                    // The digit 2 production order labels are AWO2, WOR2 and UWO2. The rows and
                    // closing sections use UWOR1 and UWOR3, so the U spelling differs by digit.
                    case "AWO2":
                    case "UWO2":
                    case "WOR2": return Enumerations.SapTableCategory.InternalOnly_AWO2_UWO2_WOR2;
                    case "AWTD":
                    case "OWTD": return Enumerations.SapTableCategory.InternalOnly_AWTD_OWTD;
                    // The ILM digit forms pair the plain stem with a U-prefixed one, such as ILM1
                    // with UILM1, and the header pair OILM/UILM appears below. SILM forms have no
                    // label.
                    case "ILM1":
                    case "UILM1": return Enumerations.SapTableCategory.InternalOnly_ILM1_UILM1;
                    case "ILM2":
                    case "UILM2": return Enumerations.SapTableCategory.InternalOnly_ILM2_UILM2;
                    case "ILM3":
                    case "UILM3": return Enumerations.SapTableCategory.InternalOnly_ILM3_UILM3;
                    // IVL1 accepts the plain, S and U forms. The headers OIVL, SIVL and UIVL and
                    // the E, K and Q variants below follow the same O, S and U pattern.
                    case "IVL1":
                    case "SIVL1":
                    case "UIVL1": return Enumerations.SapTableCategory.InternalOnly_IVL1_SIVL1_UIVL1;
                    case "OBBQ":
                    case "OSBQ": return Enumerations.SapTableCategory.InternalOnly_OBBQ_OSBQ;
                    case "OBTQ":
                    case "OSRQ": return Enumerations.SapTableCategory.InternalOnly_OBTQ_OSRQ;
                    case "OBVL":
                    case "UBVL": return Enumerations.SapTableCategory.InternalOnly_OBVL_UBVL;
                    case "OILM":
                    case "UILM": return Enumerations.SapTableCategory.InternalOnly_OILM_UILM;
                    case "OIVE":
                    case "SIVE":
                    case "UIVE": return Enumerations.SapTableCategory.InternalOnly_OIVE_SIVE_UIVE;
                    case "OIVK":
                    case "SIVK":
                    case "UIVK": return Enumerations.SapTableCategory.InternalOnly_OIVK_SIVK_UIVK;
                    case "OIVL":
                    case "SIVL":
                    case "UIVL": return Enumerations.SapTableCategory.InternalOnly_OIVL_SIVL_UIVL;
                    case "OIVQ":
                    case "SIVQ":
                    case "UIVQ": return Enumerations.SapTableCategory.InternalOnly_OIVQ_SIVQ_UIVQ;
                    // OTAX pairs with OUTX and TAX1 with UTX1, while OWTX pairs with OUWTX and
                    // WTX1 with UWTX1. The U sits in a different place in each pair, so each label
                    // matches only as written.
                    case "OTAX":
                    case "OUTX": return Enumerations.SapTableCategory.InternalOnly_OTAX_OUTX;
                    case "OUWTX":
                    case "OWTX": return Enumerations.SapTableCategory.InternalOnly_OUWTX_OWTX;
                    case "TAX1":
                    case "UTX1": return Enumerations.SapTableCategory.InternalOnly_TAX1_UTX1;
                    case "UWTX1":
                    case "WTX1": return Enumerations.SapTableCategory.InternalOnly_UWTX1_WTX1;
                    // Any non-blank code that does not start with @ and matches no label lands
                    // here. That includes lowercase or padded forms of listed codes, such as
                    // "ordr" or "ORDR ". No exception is raised for such input, and the enum
                    // return type means the result is never null.
                    default: return Enumerations.SapTableCategory.Unknown;
                }
            }
        }
    }
}
