/*
 * Holds the OJDT table name and one column-name constant per mapped column. The standard names
 * equal their identifiers, and the user-defined ones carry the U_ prefix.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OJDT : TableDefinitionBase
    {
        public const string TableName = "OJDT";

        public const string BatchNum = nameof(BatchNum);
        public const string Memo = nameof(Memo);
        public const string Number = nameof(Number);
        public const string RefDate = nameof(RefDate);
        public const string TransId = nameof(TransId);
        /// <summary>
        /// Gives "U_QUALARO_BarcodeID", matching the database name in OJDTRow's Column attribute.
        /// </summary>
        public const string QUALARO_BarcodeID = "U_" + nameof(QUALARO_BarcodeID);
        public const string CKSDMSFILEID = "U_" + nameof(CKSDMSFILEID);
        public const string CKSDMSID = "U_" + nameof(CKSDMSID);
        public const string CKSDMSPRINTGUID = "U_" + nameof(CKSDMSPRINTGUID);
        public const string UpdateDate = nameof(UpdateDate);

        /// <summary>
        /// Protected, so only derived row classes such as OJDTRow can be created.
        /// </summary>
        protected OJDT()
        {
        }
    }
}
