/*
 * Holds a table name and its column names as string constants, plus an enumeration of values for
 * one column, on an abstract class that only subclasses can instantiate.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class ORRR : TableDefinitionBase
    {
        #region | Constants |

        public const string TableName = "ORRR";
        public const string CardCode = "CardCode";
        public const string CntctCode = "CntctCode";
        public const string DocCur = "DocCur";
        public const string DocDate = "DocDate";
        public const string DocEntry = "DocEntry";
        public const string DocNum = "DocNum";
        public const string DocRate = "DocRate";
        public const string DocTotal = "DocTotal";
        /// <summary>
        /// The string starts lowercase although the identifier does not, so callers get the
        /// string's casing.
        /// </summary>
        public const string DraftKey = "draftKey";
        public const string NumAtCard = "NumAtCard";
        public const string OwnerCode = "OwnerCode";
        /// <summary>
        /// The string carries a U_ prefix the identifier lacks, as do the prefixed constants
        /// through CKSDMSPRINTGUID.
        /// </summary>
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTS = "UpdateTS";
        public const string VatSum = "VatSum";
        #endregion // Constants
        #region | Constructors |

        protected ORRR()
        {
        }
        #endregion // Constructors
        #region | Enumerations |

        /// <summary>
        /// Members take the default values 0 to 4 in declaration order, BPDefault being 0 and Yes
        /// being 4, so reordering or inserting members changes those numbers.
        /// </summary>
        public enum QUALARO_Send_eINVs
        {
            BPDefault,
            Yes_GenerateNew,
            No,
            No_Sent,
            Yes,
        }
        #endregion // Enumerations
    }
}
