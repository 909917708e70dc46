
/*
 * Names the A/P invoice row table and its columns as string constants and defines a two-member
 * line status enum. It holds no row data or methods of its own.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    // Summary:
    //     A/P Invoices - Row
    public abstract class PCH1 : TableDefinitionBase
    {
        public const string TableName          = nameof(PCH1);

        public const string BaseLine           = nameof(BaseLine);
        public const string BaseQty            = nameof(BaseQty);
        public const string Currency           = nameof(Currency);
        public const string DocEntry           = nameof(DocEntry);
        public const string Dscription         = nameof(Dscription);
        public const string ItemCode           = nameof(ItemCode);
        public const string LineNum            = nameof(LineNum);
        public const string LineStatus         = nameof(LineStatus);
        public const string LineTotal          = nameof(LineTotal);
        public const string ObjType            = nameof(ObjType);
        public const string Price              = nameof(Price);
        public const string Quantity           = nameof(Quantity);
        public const string SubCatNum          = nameof(SubCatNum);
        public const string TargetType         = nameof(TargetType);
        public const string TrgetEntry         = nameof(TrgetEntry);
        /// <summary>
        /// Unlike the nameof constants above, these hold U_-prefixed database names, so each
        /// constant's name and value differ.
        /// </summary>
        public const string QUALARO_BasePrice      = "U_QUALARO_BasePrice";
        public const string QUALARO_BaseQuantity   = "U_QUALARO_BaseQuantity";
        public const string QUALARO_HasBasePrice   = "U_QUALARO_HasBasePrice";
        /// <summary>
        /// The value keeps the lowercase database spelling "unitMsr", not the constant's own name.
        /// </summary>
        public const string UnitMsr            = "unitMsr";
        public const string VendorNum          = nameof(VendorNum);

        /// <summary>
        /// Defines only the member names Closed and Open, whose implicit values are 0 and 1.
        /// </summary>
        public enum LineStatuses
        {
            Closed,
            Open
        }
    }
}
