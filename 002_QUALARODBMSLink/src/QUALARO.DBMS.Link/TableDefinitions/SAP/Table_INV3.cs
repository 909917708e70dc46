/*
 * Names the INV3 table and fifteen of its columns as string constants, in the same shape as the
 * INV1 constants class.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Abstract with a protected constructor, so it can only serve as a base for a derived row
    /// class.
    /// </summary>
    public abstract class INV3 : TableDefinitionBase
    {
        public const string TableName = "INV3";
        public const string Comments = "Comments";
        public const string DocEntry = "DocEntry";
        public const string ExpnsCode = "ExpnsCode";
        public const string GrsAmount = "GrsAmount";
        public const string LineNum = "LineNum";
        public const string LineTotal = "LineTotal";
        public const string LineVat = "LineVat";
        public const string LineVatF = "LineVatF";
        public const string LineVatS = "LineVatS";
        public const string ObjType = "ObjType";
        public const string TaxCode = "TaxCode";
        public const string VatDscntPr = "VatDscntPr";
        public const string VatGroup = "VatGroup";
        public const string VatPrcnt = "VatPrcnt";
        public const string VatSum = "VatSum";

        protected INV3()
        {
        }
    }
}
