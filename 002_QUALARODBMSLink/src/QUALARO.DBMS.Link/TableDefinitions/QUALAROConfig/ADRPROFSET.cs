/*
 * Holds the table name, the column-name strings and the enums for the @QUALARO_ADRPROFSET table,
 * with no per-row data. The class is abstract and its constructor is protected, so it is only
 * reached as the base of a derived type.
 */
using System;
using System.Data.Odbc;

#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract class ADRPROFSET: TableDefinitionBase
	{
        /// <summary>
        /// Every member is given an explicit number, so reordering members does not change any
        /// member's integer value.
        /// </summary>
        public enum AmountInGrossNets
        {
            GrossAmount = 0,
            NetAmount = 1
        }
        /// <summary>
        /// The numbering is not in reading order: No is 1, between the two Yes variants 0 and 2.
        /// </summary>
        public enum BaseCorrects
        {
            Yes_TotalCorrection = 0,
            No = 1,
            Yes_TotalAndLineCorrection = 2
        }
        public enum BseSrchTyps
        {
            ItmCode = 0,
            ItmCodeQty = 1,
            ItmCodeQtyPriceBefDi = 2,
            ItmCodeQtyPrice = 3,
            ItmCodeQtyPriceBefDiPrice = 4
        }
        public enum DecimalSeperators
        {
            DecimalComma = 0,
            DecimalPoint = 1,
            Auto = 2
        }
        public enum Processes
        {
            BookAlways = 0,
            Draft = 1,
            BookDirectlyWithNoIssues = 2,
            Special = 3
        }
        public enum ReferenceFields
        {
            Default = 0,
            CustomLineField = 1,
            DocNo = 2,
            VendorRefNo = 3,
            UserDefinedField = 4
        }
        public enum SinglePriceCalcs
        {
            Charges = 0,
            None = 1,
            Total = 2
        }
        /// <summary>
        /// Each constant is a column or table name string. Apart from Code and Name, the column
        /// names carry the "U_" prefix.
        /// </summary>
        public const String TableName = "@QUALARO_ADRPROFSET";
        public const String S_Code = "Code";
        public const String S_Name = "Name";
        public const String AdrPackageCode = "U_AdrPackageCode";
        public const String AdrProfileCode = "U_AdrProfileCode";
        public const String AmountInGrossNet = "U_AmountInGrossNet";
        public const String AsDefault = "U_AsDefault";
        public const String BaseCorrect = "U_BaseCorrect";
        public const String BseSrchTyp = "U_BseSrchTyp";
        public const String CalcFacPrc = "U_CalcFacPrc";
        public const String CalcFacQty = "U_CalcFacQty";
        public const String CardCode = "U_CardCode";
        public const String CstmBaseRef = "U_CstmBaseRef";
        public const String DecimalSeperator = "U_DecimalSeperator";
        public const String DfltPrchsItmCde = "U_DfltPrchsItmCde";
        public const String DfltPrchsItmNme = "U_DfltPrchsItmNme";
        public const String DfltSalesItmCde = "U_DfltSalesItmCde";
        public const String DfltSalesItmNme = "U_DfltSalesItmNme";
        public const String DfltWhs = "U_DfltWhs";
        public const String Process = "U_Process";
        public const String ReferenceField = "U_ReferenceField";
        public const String RequireBaseDoc = "U_RequireBaseDoc";
        public const String SapFreight1 = "U_SapFreight1";
        public const String SapFreight2 = "U_SapFreight2";
        public const String SapFreight3 = "U_SapFreight3";
        public const String SearchTerm = "U_SearchTerm";
        public const String ServiceAccount = "U_ServiceAccount";
        public const String ServiceDescription = "U_ServiceDescription";
        public const String SinglePriceCalc = "U_SinglePriceCalc";
        public const String UserCodeOwner = "U_UserCodeOwner";
        public const String UserGrpOwner = "U_UserGrpOwner";

        /// <summary>
        /// The constructor is protected, so only derived types can create an instance.
        /// </summary>
        protected ADRPROFSET() {}
    }
}
