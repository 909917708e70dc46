/*
 * Names the @QUALARO_ADCKEYWACC table and its four columns as constants: the Code and Name system
 * columns plus U_AcctCode and U_VisOrder.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCKEYWACC : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCKEYWACC";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AcctCode = "U_AcctCode";
        public const string VisOrder = "U_VisOrder";
    }
}
