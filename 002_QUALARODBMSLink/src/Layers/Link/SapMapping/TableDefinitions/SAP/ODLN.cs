/*
 * Holds string constants for the ODLN table name and its column names, plus an enum of codes for
 * one column. Most values come from nameof, so renaming a member changes the column name it
 * yields. The abstract class holds only these constants and the nested enum.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class ODLN : TableDefinitionBase
    {
        public const string TableName = nameof(ODLN);
        public const string CardCode = nameof(CardCode);
        public const string CntctCode = nameof(CntctCode);
        public const string DiscSumFC = nameof(DiscSumFC);
        public const string DocCur = nameof(DocCur);
        public const string DocDate = nameof(DocDate);
        public const string DocEntry = nameof(DocEntry);
        public const string DocNum = nameof(DocNum);
        public const string DocRate = nameof(DocRate);
        public const string DocTotal = nameof(DocTotal);
        public const string DocTotalFC = nameof(DocTotalFC);
        /// <summary>
        /// Written out rather than taken from nameof, so the value is "draftKey" with a lowercase
        /// d, unlike the member name.
        /// </summary>
        public const string DraftKey = "draftKey";
        public const string NumAtCard = nameof(NumAtCard);
        public const string OwnerCode = nameof(OwnerCode);
        public const string Project = nameof(Project);
        /// <summary>
        /// The "U_" prefix makes the value differ from the member name, here
        /// "U_QUALARO_AdcSearch1"; the other "U_" constants below are built the same way.
        /// </summary>
        public const string QUALARO_AdcSearch1 = "U_" + nameof(QUALARO_AdcSearch1);
        public const string QUALARO_AdcSearch2 = "U_" + nameof(QUALARO_AdcSearch2);
        public const string QUALARO_AdrDocRef = "U_" + nameof(QUALARO_AdrDocRef);
        public const string QUALARO_BarcodeID = "U_" + nameof(QUALARO_BarcodeID);
        public const string QUALARO_Send_eINV = "U_" + nameof(QUALARO_Send_eINV);
        public const string CKSDMSFILEID = "U_" + nameof(CKSDMSFILEID);
        public const string CKSDMSID = "U_" + nameof(CKSDMSID);
        public const string CKSDMSPRINTGUID = "U_" + nameof(CKSDMSPRINTGUID);
        public const string UpdateDate = nameof(UpdateDate);
        public const string UpdateTS = nameof(UpdateTS);
        public const string VatSum = nameof(VatSum);
        public const string VatSumFC = nameof(VatSumFC);

        /// <summary>
        /// Integer codes for the U_QUALARO_Send_eINV column; each member has an explicit value from
        /// 0 to 4, so reordering the members keeps the stored numbers the same.
        /// </summary>
        public enum QUALARO_Send_eINVs
        {
            BPDefault = 0,
            Yes_GenerateNew = 1,
            No = 2,
            No_Sent = 3,
            Yes = 4
        }
    }
}
