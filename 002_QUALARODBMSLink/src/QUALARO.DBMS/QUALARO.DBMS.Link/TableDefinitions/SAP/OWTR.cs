
/*
 * Names the stock transfer table and its columns as string constants and defines the e-invoice
 * option enum. OWTRRow derives from this class and uses these constants in its constructor
 * lookups, key methods and interface methods.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    // Summary:
    //     Stock Transfer
    public abstract class OWTR : TableDefinitionBase
    {
        public const string TableName             = nameof(OWTR);
        
        public const string CardCode              = nameof(CardCode);
        public const string DocDate               = nameof(DocDate);
        public const string DocEntry              = nameof(DocEntry);
        public const string DocNum                = nameof(DocNum);
        /// <summary>
        /// Unlike most constants here, this one is not a nameof. The database column is spelled
        /// "draftKey", which differs in case from the DraftKey property.
        /// </summary>
        public const string DraftKey              = "draftKey";
        public const string NumAtCard             = nameof(NumAtCard);
        public const string QUALARO_AdcSearch1        = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2        = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef         = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID         = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV         = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID          = "U_CKSDMSFILEID";
        public const string CKSDMSID              = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID       = "U_CKSDMSPRINTGUID";
        public const string UpdateDate            = nameof(UpdateDate);
        public const string UpdateTS              = nameof(UpdateTS);

        /// <summary>
        /// Members are tied to stored one-letter codes by the ValidValue attributes on OWTRRow, not
        /// by their implicit values 0 to 4.
        /// </summary>
        public enum QUALARO_Send_eINVs
        {
            BPDefault,
            Yes_GenerateNew,
            No,
            No_Sent,
            Yes
        }
    }
}
