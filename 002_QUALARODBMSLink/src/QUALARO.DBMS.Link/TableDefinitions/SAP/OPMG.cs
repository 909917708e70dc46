/*
 * Holds the OPMG table name and its column names as constants, with the U_ constants carrying the
 * prefix. The class is abstract and has a protected constructor, so it serves only as a base and
 * declares no row fields of its own.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OPMG : TableDefinitionBase
    {
        public const string TableName = "OPMG";
        public const string AbsEntry = "AbsEntry";
        public const string CARDCODE = "CARDCODE";
        public const string CreateDate = "CreateDate";
        public const string DocNum = "DocNum";
        public const string NAME = "NAME";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTS = "UpdateTS";
        
        protected OPMG() { }
    }
}
