using QUALARO.DBMS.Link;
using System.Collections.Concurrent;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Purchase Request - Rows
    /// </summary>
    public abstract class PRQ1 : TableDefinitionBase
    {
        /// <summary>
        /// Table name
        /// </summary>
        public const string TableName = "PRQ1";
        /// <summary>
        /// Internal Document ID
        /// </summary>
        public const string DocEntry = "DocEntry";
        /// <summary>
        /// Row Number
        /// </summary>
        public const string LineNum = "LineNum";
        /// <summary>
        /// Preis Basisbeleg
        /// </summary>
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        /// <summary>
        /// ADC Base Quantity
        /// </summary>
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        /// <summary>
        /// UDF: QUALARO_HasBasePrice
        /// </summary>
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";

        /// <summary>
        /// protected constructor for type safety
        /// </summary>
        protected PRQ1()
        {
        }
    }
}
