using System.Data.Common;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP // Generated Code QUALARO_OCRNRow
{
    public abstract class OCRN : TableDefinitionBase
    {
        public const string TableName = "OCRN";
        public const string CurrCode = "CurrCode";
        public const string ISOCurrCod = "ISOCurrCod";
    }
}
