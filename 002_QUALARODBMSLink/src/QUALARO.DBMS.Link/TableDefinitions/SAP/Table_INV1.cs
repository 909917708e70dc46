/*
 * Holds the INV1 table name and its column names as string constants, plus the LineStatuses enum,
 * for INV1Row to refer to. The constants hold the database column names as stored, so the custom
 * fields keep their U_ prefix and unitMsr its lowercase first letter.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class INV1 : TableDefinitionBase
    {
        /// <summary>
        /// The numbers 0 and 1 are enum values only; INV1Row's ValidValue attributes pair them with
        /// the stored letters "C" and "O".
        /// </summary>
        public enum LineStatuses
        {
            Closed = 0,
            Open = 1
        }
        public const string TableName = "INV1";
        public const string BaseLine = "BaseLine";
        public const string BaseQty = "BaseQty";
        public const string Currency = "Currency";
        public const string DocEntry = "DocEntry";
        public const string Dscription = "Dscription";
        public const string ItemCode = "ItemCode";
        public const string LineNum = "LineNum";
        public const string LineStatus = "LineStatus";
        public const string LineTotal = "LineTotal";
        public const string ObjType = "ObjType";
        public const string Price = "Price";
        public const string Quantity = "Quantity";
        public const string SubCatNum = "SubCatNum";
        public const string TargetType = "TargetType";
        public const string TrgetEntry = "TrgetEntry";
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        public const string UnitMsr = "unitMsr";
        public const string VendorNum = "VendorNum";
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";

        protected INV1()
        {
        }
    }
}
