using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase;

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
