/*
 * Holds the CDC1 table name and its column names as constants, so code can name them without a row
 * instance.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class CDC1 : TableDefinitionBase
    {
        public const string TableName = "CDC1";
        public const string CdcCode = nameof(CdcCode);
        public const string Discount = nameof(Discount);
        public const string LineId = nameof(LineId);
        public const string NumOfDays = nameof(NumOfDays);
    }
}
