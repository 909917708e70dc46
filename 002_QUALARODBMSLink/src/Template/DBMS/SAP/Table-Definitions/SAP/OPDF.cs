/*
 * Holds the OPDF table name and its column names as string constants, with the U_ prefix kept on
 * the user-defined fields. The class is abstract with a protected constructor, so it can only be
 * created through derived classes.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OPDF : TableDefinitionBase
    {
        public const string TableName = "OPDF";

        public const string CardCode = "CardCode";

        public const string CntctCode = "CntctCode";

        public const string DocDate = "DocDate";

        public const string DocEntry = "DocEntry";

        public const string DocNum = "DocNum";

        public const string DraftKey = "DraftKey";

        /// <summary>
        /// The user field constants include the U_ prefix that their columns carry.
        /// </summary>
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

        public const string CKSDMSFILEID = "U_CKSDMSFILEID";

        public const string CKSDMSID = "U_CKSDMSID";

        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

        public const string UpdateDate = "UpdateDate";

        public const string UpdateTS = "UpdateTS";

        public const string VatSum = "VatSum";

        protected OPDF()
        {
        }
    }
}
