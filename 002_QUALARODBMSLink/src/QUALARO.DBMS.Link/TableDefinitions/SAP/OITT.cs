/*
 * Declares the OITT table name and its column-name strings as constants on an abstract
 * TableDefinitionBase subclass. Row classes can then name columns by constant instead of repeating
 * literals, and user-defined columns keep their "U_" database prefix.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OITT : TableDefinitionBase
    {
        #region Constants
        public const string TableName = "OITT";

        public const string Code = "Code";
        public const string CreateDate = "CreateDate";
        public const string OcrCode = "OcrCode";
        public const string Project = "Project";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        #endregion Constants
    }
}
