/*
 * Holds the @QUALARO_DBCONNECTIONS table name and its column names as constants, which
 * DBCONNECTIONSRow inherits.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    public abstract class DBCONNECTIONS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_DBCONNECTIONS";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string QualaroDbConStr = "U_QualaroDbConStr";
        public const string SapDbConStr = "U_SapDbConStr";
    }
}
