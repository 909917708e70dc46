/*
 * Holds the OOPR table name and its column names as string constants, in the same way that OOAT,
 * OOCR and OOEI supply names to their row classes. The U_ entries are user-defined fields whose
 * constant values carry the prefix themselves, while UpdateDate and UpdateTS are plain column
 * names.
 */
using System.Data.Odbc;

using QUALARO.DBMS.Link.TableDefinitions.SAP;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OOPR : TableDefinitionBase
    {
        #region Constants
        public const string TableName = "OOPR";

        #region Column Names
        public const string CardCode = "CardCode";
        public const string Name = "Name";
        public const string OpenDate = "OpenDate";
        public const string OpprId = "OpprId";
        public const string Owner = "Owner";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTS = "UpdateTS";
        #endregion Column Names

        #endregion Constants
    }
}
