/*
 * Plain data holders for automatic document capture: a profile carries its package through
 * PackageData, and a profile setting carries its G/L accounts, freights and table headers as
 * lists, beside the recognition settings and the enums for item export mode, recognition language
 * and validation status type. Nothing here validates or loads data; only GetEnglishName computes a
 * value. Collections without an initializer stay null until assigned, so readers must check them.
 */
using System;
using System.Collections.Generic;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// An automatic document capture (ADC) profile (@QUALARO_ADRPROFILES) with its package.
    /// </summary>
    public class ProfileData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public bool IsDefault { get; set; }
        public bool AsDefault { get; set; }
        /// <summary>
        /// Unlike IsActive and IsDefault, this flag is kept as a string rather than a bool, so any
        /// test on it is a string comparison; RecType, IsPrice and IsPayment in PackageData work
        /// the same way.
        /// </summary>
        public string IsPurchase { get; set; }
        public int TargetObjectType { get; set; }
        public string BaseDocumentTableName { get; set; }
        public ADRPROFILES.ReferenceFields BaseReferenceField { get; set; }
        public string CustomBaseReferenceField { get; set; }
        public string CapturePages { get; set; }
        public int MinimumVerticalLineLength { get; set; }
        public int MinimumHorizontalLineLength { get; set; }
        public int MaximumPixelWidth { get; set; }
        public int MaximumPixelHeight { get; set; }
        public int MaximumPixelCount { get; set; }
        /// <summary>
        /// The time of the last export lives in LastExportTime as a short, apart from this
        /// DateTime, so code comparing export moments has to read both.
        /// </summary>
        public DateTime LastExportDate { get; set; }
        public short LastExportTime { get; set; }
        public bool UseItemFuzzySearch { get; set; }
        public bool ItemFuzzySearchIncludeBpCatalog { get; set; }
        public bool ItemFuzzySearchIncludeItemMaster { get; set; }
        public bool ItemFuzzySearchIncludeManufacturerCode { get; set; }
        public bool ItemFuzzySearchIncludeItemBarcode { get; set; }
        /// <summary>
        /// No initializer, so a new ProfileData holds default(AdcItemExportModes), which is 0 and
        /// thus ItemCode, the only member.
        /// </summary>
        public AdcItemExportModes ItemExportMode { get; set; }
        public ADRPROFILES.SapRecTyps SapRecType { get; set; }
        public ADRPROFILES.DueDateModes DueDateMode { get; set; }
        public ADRPROFILES.DocDateModes DocDateMode { get; set; }
        public string JournalMemo { get; set; }
        public string UserCodeOwner { get; set; }
        public int UserGroupOwner { get; set; }
        public string UserNameOwner { get; set; }
        /// <summary>
        /// Null until assigned, so code that reads the package must check for null first.
        /// </summary>
        public PackageData PackageData { get; set; }
    }

    /// <summary>
    /// An ADC package (@QUALARO_ADRPACKAGES) with its field mappings, functions and value mappings.
    /// </summary>
    public class PackageData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string FileData { get; set; }
        public string FileName { get; set; }
        public string Version { get; set; }
        public string RecType { get; set; }
        public string IsPrice { get; set; }
        public string IsPayment { get; set; }
        /// <summary>
        /// These two lists start empty, so they can be enumerated at once; the three lists below
        /// have no initializer and are null until assigned.
        /// </summary>
        public List<string> SupportedBaseObjectTableNames { get; set; } = new List<string>();
        public List<int> SupportedTargetObjectTypes { get; set; } = new List<int>();
        public bool HasQualaroSearchField { get; set; }
        public ADRPACKAGES.Engines Engine { get; set; }
        public bool DoTableHeaderSearch { get; set; }
        public List<ADCFIELDMAPRow> FieldMappings { get; set; }
        public List<ADCFUNCTIONSRow> Functions { get; set; }
        public List<ADRPCKGVLMPSRow> PackageValueMappings { get; set; }
    }

    /// <summary>
    /// The settings of an ADC profile for one business partner or as default (@QUALARO_ADRPROFSET).
    /// </summary>
    public class ProfileSettingData
    {
        /// <summary>
        /// Unlike ProfileData, which nests its PackageData object, a setting refers to its profile
        /// and package only by the code strings AdrProfileCode and AdrPackageCode.
        /// </summary>
        public string Code { get; set; }
        public string AdrProfileCode { get; set; }
        public string AdrPackageCode { get; set; }
        public string CardCode { get; set; }
        public bool AsDefault { get; set; }
        public string AmountInGrossNet { get; set; }
        public string BaseCorrect { get; set; }
        public string BaseDocumentRequired { get; set; }
        public string BaseSearchType { get; set; }
        public string BusinessPartnerSearchTerm { get; set; }
        public string CalcFacPrc { get; set; }
        public string CalcFacQty { get; set; }
        public string ReferenceField { get; set; }
        public string CustomBaseReferenceField { get; set; }
        public string DecimalSeparator { get; set; }
        public string DefaultPurchaseItemCode { get; set; }
        public string DefaultPurchaseItemName { get; set; }
        public string DefaultSalesItemCode { get; set; }
        public string DefaultSalesItemName { get; set; }
        public string DefaultWarehouse { get; set; }
        public string Process { get; set; }
        public string SapFreight1 { get; set; }
        public string SapFreight2 { get; set; }
        public string SapFreight3 { get; set; }
        public string ServiceAccount { get; set; }
        public string ServiceDescription { get; set; }
        public string SinglePriceCalculation { get; set; }
        public string UserCodeOwner { get; set; }
        public int UserGroupOwner { get; set; }
        /// <summary>
        /// AdrGlAccounts, AdrFreights and AdcTableHeaders have no initializer and stay null until
        /// assigned.
        /// </summary>
        public List<AdcGlAccountData> AdrGlAccounts { get; set; }
        public List<AdcFreightData> AdrFreights { get; set; }
        /// <summary>
        /// Each entry pairs a table header row with an isKey flag held as a string rather than a
        /// bool.
        /// </summary>
        public List<(ADCPRFSTTHSRow header, string isKey)> AdcTableHeaders { get; set; }
    }

    /// <summary>
    /// A G/L account of an ADC profile setting.
    /// </summary>
    public class AdcGlAccountData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string AdrProfileSettingCode { get; set; }
        public string AccountCode { get; set; }
        public string AccountDescription { get; set; }
    }

    /// <summary>
    /// A freight of an ADC profile setting.
    /// </summary>
    public class AdcFreightData
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string AdrProfileSettingCode { get; set; }
        public string SapFreight { get; set; }
        public string SapFreightItem { get; set; }
    }

    /// <summary>
    /// The document recognition settings (@QUALARO_DOCRECSET).
    /// </summary>
    public class DocumentRecognitionSettings
    {
        public string LicenseUrl { get; set; }
        public bool UseOcr { get; set; }
        public DateTime LastMasterDataExport { get; set; }
        public int RedoHoursMasterDataExport { get; set; }
    }

    /// <summary>
    /// How items are exported to the recognition.
    /// </summary>
    public enum AdcItemExportModes
    {
        /// <summary>
        /// Being valued 0, this member is also what every unset field of this type holds.
        /// </summary>
        ItemCode = 0
    }

    /// <summary>
    /// Languages of the document recognition, with their codes (U_Language of @QUALARO_ADRTRANSLATIONS, Code of @QUALARO_DOCRECLAN).
    /// </summary>
    public enum AdcLanguage
    {
        /// <summary>
        /// Codes are sparse, not positions: casting another int such as 2 gives an unnamed value,
        /// which GetEnglishName returns as the text "2"; default(AdcLanguage), which is 0, is
        /// unnamed too.
        /// </summary>
        Hebrew = 1,
        English = 3,
        Polish = 5,
        German = 9,
        Dutch = 16,
        French = 22,
        Spanish = 23,
        Czech = 26
    }

    /// <summary>
    /// GetEnglishName is just the enum's ToString, so renaming a member of AdcLanguage changes the
    /// name it returns, while the numeric codes stay the same.
    /// </summary>
    public static class AdcLanguageReflections
    {
        /// <summary>
        /// The English name of the language (the names of <see cref="AdcLanguage"/> are English).
        /// </summary>
        public static string GetEnglishName(AdcLanguage language) => language.ToString();
    }

    /// <summary>
    /// Type of a custom validation status (U_StatusType of @QUALARO_ADCVALSTATUS).
    /// </summary>
    public enum ValidationStatusType
    {
        /// <summary>
        /// The only member; 0, which an unset field of this type holds, has no name.
        /// </summary>
        Error = 1
    }
}
