/*
 * Holds the approval template table name and its eight column-name constants. OWTMRow derives from
 * it and uses these strings as attribute arguments, dictionary keys and the primary key name.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OWTM : TableDefinitionBase
    {
        #region TableName
        public const string TableName = "OWTM";
        #endregion

        #region Columns
        public const string Active = "Active";
        public const string AppOnUpd = "AppOnUpd";
        public const string Conds = "Conds";
        public const string Name = "Name";
        public const string PmptChg = "PmptChg";
        public const string Remarks = "Remarks";
        public const string UserSign = "UserSign";
        public const string WtmCode = "WtmCode";

        #endregion
    }
}
