/*
 * Declares the ADOC table name, its column-name constants and an enum for the values of the
 * send-e-invoice column.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{

 
    public abstract class ADOC : TableDefinitionBase
    {
        public const string TableName = "ADOC";
        public const string DocEntry = "DocEntry";
        public const string DraftKey = "draftKey";
        public const string LogInstanc = "LogInstanc";
        public const string ObjType = "ObjType";
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        /// <summary>
        /// The members have explicit values 0 to 4. Because an enum's default value is 0, an unset
        /// QUALARO_Send_eINVs value reads as BPDefault.
        /// </summary>
        public enum QUALARO_Send_eINVs: int
{
BPDefault = 0,
Yes_GenerateNew = 1,
No = 2,
No_Sent = 3,
Yes = 4
}
 
        protected ADOC()
        {
        }
    }
}
