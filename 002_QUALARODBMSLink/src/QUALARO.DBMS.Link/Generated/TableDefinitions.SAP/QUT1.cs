using QUALARO.DBMS.Link;
using System;
using System.Collections.Concurrent;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Sales Quotation - Rows
    /// </summary>
    public abstract class QUT1 : TableDefinitionBase
    {
        /// <summary>
        /// Table name
        /// </summary>
        public const string TableName = "QUT1";
        /// <summary>
        /// Base Row
        /// </summary>
        public const string BaseLine = "BaseLine";
        /// <summary>
        /// Base Quantity
        /// </summary>
        public const string BaseQty = "BaseQty";
        /// <summary>
        /// Price Currency
        /// </summary>
        public const string Currency = "Currency";
        /// <summary>
        /// Document Internal ID
        /// </summary>
        public const string DocEntry = "DocEntry";
        /// <summary>
        /// Item/Service Description
        /// </summary>
        public const string Dscription = "Dscription";
        /// <summary>
        /// Item No.
        /// </summary>
        public const string ItemCode = "ItemCode";
        /// <summary>
        /// Row Number
        /// </summary>
        public const string LineNum = "LineNum";
        /// <summary>
        /// Row Status
        /// </summary>
        public const string LineStatus = "LineStatus";
        /// <summary>
        /// Row Total
        /// </summary>
        public const string LineTotal = "LineTotal";
        /// <summary>
        /// Object Type
        /// </summary>
        public const string ObjType = "ObjType";
        /// <summary>
        /// Price
        /// </summary>
        public const string Price = "Price";
        /// <summary>
        /// Quantity
        /// </summary>
        public const string Quantity = "Quantity";
        /// <summary>
        /// Customer/Vendor Cat. No.
        /// </summary>
        public const string SubCatNum = "SubCatNum";
        /// <summary>
        /// Target Document Type
        /// </summary>
        public const string TargetType = "TargetType";
        /// <summary>
        /// Target Document Internal ID
        /// </summary>
        public const string TrgetEntry = "TrgetEntry";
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
        /// Unit
        /// </summary>
        public const string UnitMsr = "unitMsr";
        /// <summary>
        /// Vendor Catalog No.
        /// </summary>
        public const string VendorNum = "VendorNum";

        /// <summary>
        /// protected constructor for type safety
        /// </summary>
        protected QUT1()
        {
        }

        /// <summary>
        /// Values for row status.
        /// </summary>
        public enum LineStatuses
        {
            /// <summary>
            /// Row is closed.
            /// </summary>
            Closed = 0,

            /// <summary>
            /// Row is open.
            /// </summary>
            Open = 1,
        }
    }
}
