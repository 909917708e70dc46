/*
 * Holds the OMRV table name and column-name constants, where the user-defined ones are prefixed
 * with U_.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OMRV : TableDefinitionBase
    {
        public const string TableName = "OMRV";

        public const string DocEntry = nameof(DocEntry);
        public const string QUALARO_BarcodeID = "U_" + nameof(QUALARO_BarcodeID);
        public const string CKSDMSFILEID = "U_" + nameof(CKSDMSFILEID);
        public const string CKSDMSID = "U_" + nameof(CKSDMSID);
        public const string CKSDMSPRINTGUID = "U_" + nameof(CKSDMSPRINTGUID);

        /// <summary>
        /// Protected, so instances exist only through derived classes.
        /// </summary>
        protected OMRV()
        {
        }
    }
}
