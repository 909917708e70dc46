using System;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Permission on the archives of a category (U_Permission of @QUALARO_USRCATPRMSSNS and @QUALARO_GRPCATPRMSSNS).
    /// A lower value grants more: of several permissions the lowest applies (MIN), 0 is no valid value.
    /// </summary>
    public enum Permission
    {
        Full = 1,
        None = 3
    }

    /// <summary>
    /// An SAP user or user group that category permissions are given to.
    /// </summary>
    public interface ICategoryPermissionOwner
    {
        int Id { get; set; }
        string Name { get; set; }
    }

    /// <summary>
    /// An SAP user (OUSR).
    /// </summary>
    public class SapUser : ICategoryPermissionOwner
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// An SAP user group (OUGR).
    /// </summary>
    public class SapGroup : ICategoryPermissionOwner
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The permission of one owner on one category.
    /// </summary>
    public class CategoryPermission
    {
        public ICategoryPermissionOwner Owner { get; set; }
        public Category Category { get; set; }
        public Permission Permission { get; set; }
    }

    /// <summary>
    /// Where the permissions of one owner type are kept, and how an entry is made.
    /// </summary>
    internal record Configuration(
        string TableName,
        string OwnerIdField,
        string CategoryIdField,
        string PermissionField,
        string SapOwnerTableName,
        string SapOwnerIdField,
        Func<int, int, Permission, CategoryPermission> BuildCategoryPermissionFunc);
}
