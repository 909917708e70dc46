/*
 * Gathers the name of one configuration table and the names of its columns as string constants,
 * plus two integer enums, so other code can refer to them by member rather than by repeated
 * literals. The class reads and writes no data itself; its constants are used through the type
 * name, and it derives from TableDefinitionBase.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    using Odbc = System.Data.Odbc;

    /// <summary>
    /// Being abstract, with only a protected constructor, the class can be created only as part of
    /// a derived type.
    /// </summary>
    public abstract class ADRSETT : TableDefinitionBase
    {
        /// <summary>
        /// Because these are const fields, their values are copied into calling assemblies at build
        /// time, so changing one requires rebuilding those callers.
        /// </summary>
        public const string TableName = "@QUALARO_ADRSETT";
        /// <summary>
        /// S_Code and S_Name carry no "U_" prefix, unlike every other column constant below.
        /// </summary>
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AddBankAccount = "U_AddBankAccount";
        public const string BaseDocClosed = "U_BaseDocClosed";
        public const string BaseTypeMix = "U_BaseTypeMix";
        public const string BpNoBranches = "U_BpNoBranches";
        public const string BpNoItmFound = "U_BpNoItmFound";
        public const string ClientId = "U_ClientId";
        public const string ClientScrt = "U_ClientScrt";
        public const string ConnTimeout = "U_ConnTimeout";
        public const string CopySpecialLines = "U_CopySpecialLines";
        public const string DefaultItem = "U_DefaultItem";
        public const string DefBusPar = "U_DefBusPar";
        public const string DefBusParC = "U_DefBusParC";
        public const string DefItem = "U_DefItem";
        public const string DocCurToBpCur = "U_DocCurToBpCur";
        public const string DocDatClsdPrd = "U_DocDatClsdPrd";
        public const string DocDatNtInPrd = "U_DocDatNtInPrd";
        public const string DplItmBpCtNo = "U_DplItmBpCtNo";
        public const string DplItmBrcd = "U_DplItmBrcd";
        public const string DplItmCd = "U_DplItmCd";
        public const string DplItmDsc = "U_DplItmDsc";
        public const string FieldNameTAXCode = "U_FieldNameTAXCode";
        public const string FieldNameVATCode = "U_FieldNameVATCode";
        public const string FldsNtRcDrft = "U_FldsNtRcDrft";
        public const string GlAccount = "U_GlAccount";
        public const string ItemDesc = "U_ItemDesc";
        public const string ItemFuzzy = "U_ItemFuzzy";
        public const string LineAmntDiff = "U_LineAmntDiff";
        public const string MltplDstrRls = "U_MltplDstrRls";
        public const string PosSearch = "U_PosSearch";
        public const string PrcEInvArch = "U_PrcEInvArch";
        public const string ReqBsDcNtFnd = "U_ReqBsDcNtFnd";
        public const string SalBanTra = "U_SalBanTra";
        public const string SaveAsDraft = "U_SaveAsDraft";
        public const string ServiceUrl = "U_ServiceUrl";
        public const string TaxDatClsdPrd = "U_TaxDatClsdPrd";
        public const string TaxDatNtInPrd = "U_TaxDatNtInPrd";
        public const string UaaUrl = "U_UaaUrl";
        public const string ValueGuessed = "U_ValueGuessed";
        public const string WrgLnTtlQtyRc = "U_WrgLnTtlQtyRc";
        public const string WrongDocTotal = "U_WrongDocTotal";
        public const string ZeroQuantity = "U_ZeroQuantity";

        protected ADRSETT()
            :base()
        {
        }

        /// <summary>
        /// The explicit values 0 and 1 tie stored integers to members; casting any other integer
        /// still yields a value of this type, just without a name.
        /// </summary>
        public enum ItemDescs : int
        {
            ScaBasArt = 0,
            BasArtSca = 1
        }

        /// <summary>
        /// As with ItemDescs, stored integers 0 and 1 map to the two members, and any other integer
        /// casts without error.
        /// </summary>
        public enum PosSearchs : int
        {
            BarIteCatNumDef = 0,
            BarIteCatNumQtySumDef = 1
        }
    }
}
