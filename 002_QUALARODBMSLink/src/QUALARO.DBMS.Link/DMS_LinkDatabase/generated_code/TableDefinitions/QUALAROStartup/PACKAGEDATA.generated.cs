/*
 * Holds the @QUALARO_PACKAGEDATA table name and its column names as constants. PACKAGEDATARow uses
 * S_Code and S_LineId as its two key columns.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    public abstract class PACKAGEDATA : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_PACKAGEDATA";
        public const string S_Code = "Code";
        public const string S_LineId = "LineId";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";
        public const string DataBlock = "U_DataBlock";
    }
}
