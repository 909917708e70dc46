/*
 * Holds the confirmation-level table name and its six column-name constants. OWSTRow derives from
 * it and uses these strings as attribute arguments, dictionary keys and the primary key column
 * name.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OWST : TableDefinitionBase
    {
        #region TableName
        public const string TableName = "OWST";
        #endregion

        #region Columns
        public const string MaxRejReqr = "MaxRejReqr";
        public const string MaxReqr = "MaxReqr";
        public const string Name = "Name";
        public const string Remarks = "Remarks";
        public const string UserSign = "UserSign";
        public const string WstCode = "WstCode";

        #endregion
    }
}
