/*
 * Holds the OOAT table name and column-name constants. Standard columns equal their identifiers,
 * and the user-defined ones gain the U_ prefix, for example "U_CKSDMSID".
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OOAT : TableDefinitionBase
    {
        public const string TableName = "OOAT";

        public const string AbsID = nameof(AbsID);
        public const string BpCode = nameof(BpCode);
        public const string Descript = nameof(Descript);
        public const string Number = nameof(Number);
        public const string StartDate = nameof(StartDate);
        public const string QUALARO_BarcodeID = "U_" + nameof(QUALARO_BarcodeID);
        public const string CKSDMSFILEID = "U_" + nameof(CKSDMSFILEID);
        public const string CKSDMSID = "U_" + nameof(CKSDMSID);
        public const string CKSDMSPRINTGUID = "U_" + nameof(CKSDMSPRINTGUID);
        /// <summary>
        /// UpdtDate and UpdtTime are separate constants, unlike the single UpdateDate used for
        /// OJDT.
        /// </summary>
        public const string UpdtDate = nameof(UpdtDate);
        public const string UpdtTime = nameof(UpdtTime);

        protected OOAT()
        {
        }
    }
}
