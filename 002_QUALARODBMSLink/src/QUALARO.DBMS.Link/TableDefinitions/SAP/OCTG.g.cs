using System.Data.Common;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP // Generated Code QUALARO_OCTGRow
{
    public abstract class OCTG : TableDefinitionBase
    {
        public const string TableName = "OCTG";
        public const string DiscCode = "DiscCode";
        public const string ExtraDays = "ExtraDays";
        public const string ExtraMonth = "ExtraMonth";
        public const string GroupNum = "GroupNum";
        public const string PymntGroup = "PymntGroup";
    }
}
