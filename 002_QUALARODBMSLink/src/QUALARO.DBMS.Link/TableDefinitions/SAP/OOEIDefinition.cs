/*
 * Declares the OOEI table name, the DocEntry and draftKey column names, and the U_ user-defined
 * column names used by OOEIRow. It also declares the QUALARO_Send_eINVs enum, which OOEIRow pairs
 * with the one-letter codes stored in U_QUALARO_Send_eINV.
 */
using System.Data.Odbc;

using QUALARO.DBMS.Link.TableDefinitions.SAP;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OOEI : TableDefinitionBase
    {
        #region Constants
        public const string TableName = "OOEI";

        #region Column Names
        public const string DocEntry = "DocEntry";
    
        #region QUALARO.DMS
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        /// <summary>
        /// The value is lower-case draftKey, the database column name, while OOEIRow looks up the
        /// property metadata under "DraftKey".
        /// </summary>
        public const string DraftKey = "draftKey";
        #endregion

        #endregion Column Names
        
        #region Valid Values

        #region QUALARO.DMS
        /// <summary>
        /// The numbers 0 to 4 are the enum values only; OOEIRow attaches the stored letters to
        /// them.
        /// </summary>
        public enum QUALARO_Send_eINVs
        {
            BPDefault = 0,
            Yes_GenerateNew = 1,
            No = 2,
            No_Sent = 3,
            Yes = 4
        }
        #endregion

        #endregion

        #endregion Constants
    }
}
