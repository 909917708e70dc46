
/*
 * Holds string constants that give the OCTR table name and its column names, so other code can
 * refer to them without typing them out. The abstract class only carries constants. Most values
 * equal their member names through nameof.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OCTR : TableDefinitionBase
    {
        public const string TableName = nameof(OCTR);
        public const string ContractID = nameof(ContractID);
        public const string CstmrCode = nameof(CstmrCode);
        public const string Descriptio = nameof(Descriptio);
        public const string StartDate = nameof(StartDate);
        /// <summary>
        /// Evaluates to "U_QUALARO_BarcodeID", the member name with "U_" in front; the next three
        /// constants follow the same pattern.
        /// </summary>
        public const string QUALARO_BarcodeID = "U_" + nameof(QUALARO_BarcodeID);
        public const string CKSDMSFILEID = "U_" + nameof(CKSDMSFILEID);
        public const string CKSDMSID = "U_" + nameof(CKSDMSID);
        public const string CKSDMSPRINTGUID = "U_" + nameof(CKSDMSPRINTGUID);
    }
}
