using QUALARO.Globals.Utility;
using QUALARO.DBMS;
using QUALARO.DBMS.Link;

using static QUALARO.Globals.Utility.ResultExtensions;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Table base class of OIPF with definition of each column
    /// </summary>
    public abstract class OIPF : TableDefinitionBase
    {        
        #region Table Settings

        /// <summary>The name of the table</summary>
        public const string TableName = "OIPF";

        #endregion Table Settings 
        #region Column Properties
        ///<summary>Column property for the DocEntry column of the table</summary>
        public const string DocEntry = "DocEntry";
        ///<summary>Column property for the U_QUALARO_BarcodeID column of the table</summary>
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        ///<summary>Column property for the U_CKSDMSFILEID column of the table</summary>
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        ///<summary>Column property for the U_CKSDMSID column of the table</summary>
        public const string CKSDMSID = "U_CKSDMSID";
        ///<summary>Column property for the U_CKSDMSPRINTGUID column of the table</summary>
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        #endregion Column Properties
        #region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		protected OIPF()
		{
		}
		#endregion
    }
}
