namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Column names the permission where clauses use, where a query renames the archive's columns.
    /// </summary>
    public class PermissionWhereClauseOptions
    {
        public string CategoryIdAlias { get; set; } = "U_CategoryId";
        public string UserAccessIdAlias { get; set; } = "U_UserAccessId";
        public string UserCodeOwnerAlias { get; set; } = "U_UserCodeOwner";
        public string UserGroupIdAlias { get; set; } = "U_UserGroupId";
    }
}
