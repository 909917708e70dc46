/*
 * Names the AWOR table and its columns as string constants; DocEntry and LogInstanc equal their
 * own identifiers, while the other columns carry U_ prefixes.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class AWOR : TableDefinitionBase
    {
        public const string TableName = "AWOR";
        public const string DocEntry = nameof(DocEntry);
        public const string LogInstanc = nameof(LogInstanc);
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
    }
}
