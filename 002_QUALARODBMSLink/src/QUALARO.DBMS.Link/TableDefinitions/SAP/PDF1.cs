/*
 * Holds the PDF1 table name and its column names as string constants, so row classes such as
 * PDF1Row refer to columns without repeating literals.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class PDF1 : TableDefinitionBase
    {
        public const string TableName = "PDF1";
        
        public const string DocNum = "DocNum";
        public const string LineID = "LineID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

        protected PDF1()
        {
        }

    }
}
