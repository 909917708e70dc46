using QUALARO.DBMS.Link;
using System.Collections.Concurrent;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// A/R Invoice Payment
    /// </summary>
    public abstract class RCT1 : TableDefinitionBase
    {
        /// <summary>
        /// Table name
        /// </summary>
        public const string TableName = "RCT1";
        /// <summary>
        /// Document No.
        /// </summary>
        public const string DocNum = "DocNum";
        /// <summary>
        /// Line ID
        /// </summary>
        public const string LineID = "LineID";
        /// <summary>
        /// UDF: CKSDMSFILEID
        /// </summary>
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        /// <summary>
        /// UDF: CKSDMSID
        /// </summary>
        public const string CKSDMSID = "U_CKSDMSID";
        /// <summary>
        /// UDF: CKSDMSPRINTGUID
        /// </summary>
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

        /// <summary>
        /// protected constructor for type safety
        /// </summary>
        protected RCT1()
        {
        }
    }
}
