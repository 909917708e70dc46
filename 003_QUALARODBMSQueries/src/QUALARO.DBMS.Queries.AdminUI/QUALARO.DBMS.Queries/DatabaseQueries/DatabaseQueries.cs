/*
 * Reads and rewrites document-category permissions for system users and user groups, and reads and
 * updates the categories themselves. Readers query the category permission tables together with
 * the user, group and membership tables, and return results wrapped in Result objects, logging
 * failures. Rewriting a permission table has two stages. GetCategoryPermissionsForOverwrite first
 * builds the complete list: generated entries for owners or categories that have no rows yet, plus
 * the existing rows. OverwriteCategoryPermissions then deletes each table and reinserts the edited
 * list inside a transaction. GetConfigurationByTable is the shared lookup that maps each
 * permission table to its column names, the owner table and a factory for CategoryPermission
 * objects.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using UsersConfig = QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.USRCATPRMSSNSRow;
using GroupsConfig = QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.GRPCATPRMSSNSRow;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Collects the distinct categories for which any of the given groups holds a permission
        /// value below 3, following the membership table to users. The group ids are written
        /// straight into the IN list.
        /// </summary>
        public Result<List<int>> GetPermittedCategories(IReadOnlyCollection<int> userGroupIds)
        {
            // An empty IN list would make invalid SQL, so no ids returns an empty list without
            // running a query.
            if (userGroupIds.Count == 0)
                return Result.Wrap(new List<int>());
            Query query = @"
SELECT DISTINCT [Category] FROM
    (
	SELECT [GCP].[U_CategoryId] AS [Category]
	    FROM [@QUALARO_GRPCATPRMSSNS] AS [GCP]
	INNER JOIN [USR7]
        ON [USR7].[GroupId] = [GCP].[U_GroupId]
	INNER JOIN [OUSR]
        ON [OUSR].[USERID] = [USR7].[UserId]
	WHERE
        [USR7].[GroupId] IN (" + Strings.Join(userGroupIds.Select(u => $"{u}"), ",") + @")
	    AND
        [GCP].[U_Permission] <3
    ) AS [Docs]";
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<int>));
            List<int> result = new List<int>();
            foreach (var row in iterator)
            {
                // Rows with a NULL category are skipped rather than read as the default 0.
                if (row.IsNull(0))
                {
                    continue;
                }
                try
                {
                    int categoryId = row.Get("Category", default(int));
                    result.Add(categoryId);
                }
                catch (Exception ex)
                {
                    // A failing row ends the loop, and the categories read so far go back with the
                    // failure.
                    return WrapOrLog(ex.AsResult<List<int>>($"Error while reading permitted document types for user groups (user group ids) {Strings.Join(userGroupIds.Select(u => $"{u}"), ",")}", result));
                }
            }
            return Result.Wrap(result);
        }

        /// <summary>
        /// Finds the lowest non-zero permission value that the user holds for the archive entry's
        /// category, either directly or through any of the user's groups. It throws on a blank user
        /// code instead of returning a failed result.
        /// </summary>
        public Result<Permission> GetArchiveCategoryPermission(int archiveId, string user)
        {
            if (user.IsNullOrWhiteSpace())                
                throw new ArgumentException("Cannot get permission for empty or null user", nameof(user));
            string query = @"
-- get highest permission
SELECT MIN([Permission])
FROM
    (
    -- this select yields one result
    SELECT
        [UCP].[U_Permission] AS [Permission]
    FROM [@QUALARO_ARCHIVE] AS [A]
    JOIN [@QUALARO_USRCATPRMSSNS] AS [UCP]
        ON [A].[U_CategoryId] = [UCP].[U_CategoryId]
    JOIN [OUSR] AS [U]
        ON [U].[USERID] = [UCP].[U_USERID]
    WHERE
        [A].[DocEntry] = ?
        AND
        [U].[USER_CODE] = ?

    UNION

    -- this select can yield multiple results as a user can be in multiple groups
    SELECT
        [GCP].[U_Permission]
    FROM [@QUALARO_ARCHIVE] AS [A]
    JOIN [@QUALARO_GRPCATPRMSSNS] AS [GCP]
        ON [A].[U_CategoryId] = [GCP].[U_CategoryId]
    JOIN [USR7] AS [G]
        ON [GCP].[U_GroupId] = [G].[GroupId]
    JOIN [OUSR] AS [U]
        ON [G].[UserId] = [U].[USERID]
    WHERE
        [A].[DocEntry] = ?
        AND
        [U].[USER_CODE] = ?
    ) AS [P]
-- filter invalid values
WHERE
    [Permission] <> 0";
            // The four placeholders are archive, user, archive, user, one pair for each half of
            // the UNION, so the parameters repeat in that order.
            Query q = query.AddParams(archiveId, user, archiveId, user);
            var permResult = SapDatabase.RunScalarQuery<int>(q);
            // No value (no matching rows), or a value defined in Permission, goes through
            // TransformToPermission. Any other number becomes a logged failure that carries the
            // raw value cast to Permission.
            return !permResult.HasValue || Enum.IsDefined(typeof(Permission), permResult.Value) ?
                WrapOrLogScalar(permResult, TransformToPermission, true) :
                LogErrorGetResult(
                    Result
                        .Fail($@"The retrieved permission value {(permResult.Value).ToString().QuoteOrNull()} is not defined
One cause might be that the enum value 0 wasn't updated/set to the value 3",
                            permResult.Value
                        ), 
                    (Permission)permResult.Value);

        }

        /// <summary>
        /// Loads every user or every group as TOwner. The table and column names are chosen from
        /// the type argument, and any other type throws NotSupportedException.
        /// </summary>
        public Result<List<TOwner>> GetAll<TOwner>() where TOwner: class, ICategoryPermissionOwner, new()
        {
            string tableName;
            string idField;
            string nameField;
            string codeDescriptionField;
            string condition = null;

            if (typeof(TOwner) == typeof(SapUser))
            {
                tableName = "OUSR";
                idField = "USERID";
                nameField = "U_NAME";
                codeDescriptionField = "USER_CODE";
                // Only users get a filter, which leaves out rows whose GROUPS value is 99, and an
                // ordering by user code. For groups, condition stays null and interpolates as
                // nothing.
                condition = $"WHERE [GROUPS] <> 99 ORDER BY [{codeDescriptionField}]";
            }
            else if (typeof(TOwner) == typeof(SapGroup))
            {
                tableName = "OUGR";
                idField = "GroupId";
                nameField = "GroupName";
                codeDescriptionField = "GroupDec";
            }
            else
                throw new NotSupportedException($"Owner type {typeof(TOwner)} is not supported");

            string query = $@"SELECT [{idField}], [{nameField}], [{codeDescriptionField}] FROM [{tableName}] {condition};";
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<TOwner>));
            // assign capacity as heuristic, as no duplicate owner is expected
            var result = new List<TOwner>(iterator.RowCount);
            foreach (var row in iterator)
            {
                try
                {
                    int id = row.Get(idField, default(int));
                    string name = row.Get(nameField, default(string));
                    string codeDescription = row.Get(codeDescriptionField, default(string));
                    TOwner owner = new TOwner()
                    {
                        Id = id,
                        Name = name
                    };
                    result.Add(owner);
                    // The owner is already in the list at this point. Because TOwner is a class,
                    // setting Code or Description here still changes the listed object.
                    switch (owner)
                    {
                        case SapUser user:
                            user.Code = codeDescription;
                            break;
                        case SapGroup group:
                            // A group's description falls back to its name when the description is
                            // NULL, and to a generated label when both are NULL.
                            group.Description = codeDescription??name??$"Grou Id: {id}";
                            break;
                    }
                }
                catch (Exception ex) // no specific errors expected
                {
                    // Any read error discards the list built so far and returns a logged failure
                    // with a null list.
                    return LogErrorGetResult(ex.AsResult("Error while creating category permission owner from database records"),
                        default(List<TOwner>));
                }
            }
            return Result.Wrap(result);
        }

        /// <summary>
        /// Splits the permissions by owner type, then replaces the user table and the group table
        /// in two separate transactions. If the user table fails, the group table is left alone. If
        /// the group table fails, the user table has already been replaced. Entries whose owner is
        /// neither type are dropped.
        /// </summary>
        public Result<int> OverwriteCategoryPermissions(CategoryPermission[] categoryPermissions)
        {
            var userPermissions = categoryPermissions.Where(cp => cp.Owner is SapUser).ToArray();
            var groupPermissions = categoryPermissions.Where(cp => cp.Owner is SapGroup).ToArray();
            var result = Overwrite("@QUALARO_USRCATPRMSSNS", userPermissions);
            if (!result.Success)
                return LogErrorGetResult(result, 0);
            int successfulChanges = result.Value;
            result = Overwrite("@QUALARO_GRPCATPRMSSNS", groupPermissions);
            // The count is the sum of both tables' results from Overwrite: rows inserted, or rows
            // deleted when that table's list was empty.
            return WrapOrLog(result, successfulChanges + result.Value);
        }

        /// <summary>
        /// Builds the complete edit list for one permission table: generated entries for missing
        /// owner/category pairs, followed by the existing rows. The table name must be one of the
        /// two permission tables.
        /// </summary>
        public Result<List<CategoryPermission>> GetCategoryPermissionsForOverwrite(string tableName, out bool addedNewEntries)
        {
            if (tableName != "@QUALARO_USRCATPRMSSNS" && tableName != "@QUALARO_GRPCATPRMSSNS")
                throw new ArgumentException("Can only get category permissions for overwrite for category permission tables", nameof(tableName));
            addedNewEntries = false;
            var config = GetConfigurationByTable(tableName);
            var result = GetMissingCategoryPermissions(config);
            if (!result.Success)
                return WrapOrLog(result);
            var permissionToEdit = result.Value;
            bool newMissingPermissions = permissionToEdit.Count > 0;
            // mergedList is the same list object as permissionToEdit, so AddRange adds the
            // existing rows to the missing-entry list itself.
            var mergedList = permissionToEdit;
            // newMissingPermissions is passed by ref because GetPermissionsToClone sets it to true
            // when it skips a row whose category no longer exists. The caller therefore also
            // learns about removed entries.
            result = GetPermissionsToClone(config, ref newMissingPermissions);
            if (!result.Success)
                return WrapOrLog(result);
            mergedList.AddRange(result.Value);
            addedNewEntries = newMissingPermissions;
            return Result.Wrap(mergedList);
        }


        /// <summary>
        /// Returns the direct permissions of one user, given by user code, with category names. The
        /// inner joins drop rows whose user or category row is missing.
        /// </summary>
        public Result<CategoryPermission[]> GetAllUserCategoryPermissions(string user)
        {
            var query = @"
SELECT
    [U].[U_USERID],
    [User].[U_NAME],
    [User].[USER_CODE],
    [U].[U_CategoryId],
    [C].[U_CategoryName],
    [U].[U_Permission]
FROM [@QUALARO_USRCATPRMSSNS] AS [U]
INNER JOIN [OUSR] AS [User]
    ON [User].[USERID] = [U].[U_USERID]
        AND [User].[USER_CODE] = ?
JOIN [@QUALARO_CATEGORY] AS [C]
    ON [U].[U_CategoryId] = [C].[DocEntry]".AddParams(user);
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(CategoryPermission[]));
            // Select is lazy, and ToArray runs it over the rows before the result is wrapped.
            return Result.Wrap(iterator.Select(row => new CategoryPermission
            {
                Category = new Category()
                {
                    Id = row.Get("U_CategoryId", default(int)),
                    Name = row.Get("U_CategoryName", default(string))
                },
                Permission = row.GetEnum("U_Permission", default(Permission)),
                Owner = new SapUser()
                {
                    Name = row.Get("U_NAME", default(string)),
                    Code = row.Get("USER_CODE", default(string)),
                    Id = row.Get("U_USERID", default(int))
                }
            })
            .ToArray());
        }
        #region private
        #region overwriting category permissions
        /// <summary>
        /// Empties one permission table inside the caller's transaction and returns the number of
        /// deleted rows. The table name is put into the SQL text, so it is limited to the two
        /// permission tables.
        /// </summary>
        private Result<int> DeleteAll(string tableName, Transaction transaction)
        {
            if (tableName != "@QUALARO_USRCATPRMSSNS" && tableName != "@QUALARO_GRPCATPRMSSNS")
                throw new ArgumentException("Can only delete entries for category permission table", nameof(tableName));
            string query = $"DELETE FROM [{tableName}]";
            var result = transaction.RunNonQuery(query);
            return WrapOrLog(result, result.AffectedRows);
        }

        /// <summary>
        /// Replaces all rows of one permission table with the given permissions.
        /// </summary>
        private Result<int> Overwrite(string tableName, CategoryPermission[] categoryPermissions)
        {
            if (tableName != "@QUALARO_USRCATPRMSSNS" && tableName != "@QUALARO_GRPCATPRMSSNS")
                throw new ArgumentException("Can only overwrite entries for category permission tables", nameof(tableName));
            // Each permission's table is worked out from its owner: SapUser maps to the user table
            // and any other owner to the group table. A single mismatch fails the whole call
            // before anything is deleted.
            if (categoryPermissions.Any(cp => (cp.Owner.GetType() == typeof(SapUser) ? "@QUALARO_USRCATPRMSSNS" : "@QUALARO_GRPCATPRMSSNS") != tableName))
            {
                var resultInner = Result.Fail($@"
Attempted to save a category permission with not matching owner type to category permission table ""{tableName}"" which is not valid.
A category permission's owner did not match the type of category permission table.");
                return LogErrorGetResult(resultInner, 0); // logging is done inside overwrite method as we currently don't know caller
            }
            // delete all permissions in category permission tab and insert the new ones, in one transaction so that a failed insert keeps the old ones
            var overwriteResult = RunInTransaction(SapDatabase, transaction =>
            {
                // The delete runs first and inside the same transaction. If an insert fails, the
                // old rows are kept along with the new ones not written.
                var queryResult = DeleteAll(tableName, transaction);
                if (!queryResult.Success)
                    return LogErrorGetResult(queryResult, queryResult.Value); // logging is done inside table manipulation method as we currently don't know caller
                // An empty list just empties the table and reports the deleted-row count.
                if (categoryPermissions.Length == 0)
                    return Result.Wrap(queryResult.Value);
                return InsertWithoutValidation(tableName, categoryPermissions, transaction);
            });
            // A result from the transaction that is not a Result<int> is logged and turned into a
            // failure with count 0.
            return overwriteResult as Result<int> ?? LogErrorGetResult(overwriteResult, 0);
        }

        /// <summary>
        /// Turns the permissions into row objects for the chosen table and inserts them one by one
        /// on the transaction's connection. Nothing checks that owner types match the table here;
        /// Overwrite does that.
        /// </summary>
        private Result<int> InsertWithoutValidation(string tableName, CategoryPermission[] categoryPermissions, Transaction transaction, int startingLineId = 0)
        {
            TableDefinitionBase[] tableRows;
            switch (tableName)
            {
                case "@QUALARO_USRCATPRMSSNS":
                    // Owner ids are narrowed to short for the row's owner field, and the
                    // permission enum is stored as its integer value.
                    tableRows = categoryPermissions.Select(c => new UsersConfig()
                    {
                        USERID = (short)c.Owner.Id,
                        CategoryId = c.Category.Id,
                        Permission = (int)c.Permission,
                    }).ToArray();
                    break;
                case "@QUALARO_GRPCATPRMSSNS":
                    tableRows = categoryPermissions.Select(c => new GroupsConfig()
                    {
                        GroupId = (short)c.Owner.Id,
                        CategoryId = c.Category.Id,
                        Permission = (int)c.Permission,
                    }).ToArray();
                    break;
                default:
                    throw new ArgumentException("Can only insert entries for category permission table", nameof(tableName));
            }
            int affectedRows = 0;
            // The first failed insert stops the loop and is returned. Rows inserted before it
            // remain part of the transaction.
            Func<Connection, Result> insertRows = connection =>
            {
                foreach (var row in tableRows)
                {
                    var result = Insert(row, connection);
                    if (!result.Success)
                    {
                        return result;
                    }
                    affectedRows += result.AffectedRows;
                }
                return Result.SuccessResult;
            };
            // Arguments are evaluated left to right, so insertRows finishes and updates
            // affectedRows before affectedRows is read as the second argument.
            return WrapOrLog(insertRows(transaction), affectedRows);
        }
        #endregion
        #region overwrite lister methods
        private static IEnumerable<List<T>> SplitList<T>(List<T> list, int chunkSize)
        {
            for (int i = 0; i < list.Count; i += chunkSize)
            {
                yield return list.GetRange(i, Math.Min(chunkSize, list.Count - i));
            }
        }

        /// <summary>
        /// Maps a permission table to its owner, category and permission column names, the owner
        /// table and its id column. It also supplies a factory that builds a CategoryPermission
        /// with the matching owner type (SapUser or SapGroup). Unknown tables throw.
        /// </summary>
        private static Configuration GetConfigurationByTable(string tableName)
        {
            string ownerIdField;
            string categoryIdField;
            string permissionField;
            string sapOwnerTableName;
            string sapOwnerIdField;
            Func<int, int, Permission, CategoryPermission> buildCategoryPermissionFunc;
            switch (tableName)
            {
                case "@QUALARO_USRCATPRMSSNS":
                    ownerIdField = "U_USERID";
                    categoryIdField = "U_CategoryId";
                    permissionField = "U_Permission";
                    sapOwnerTableName = "OUSR";
                    sapOwnerIdField = "USERID";
                    buildCategoryPermissionFunc = (ownerId, categoryId, permission) => new CategoryPermission()
                    {
                        Owner = new SapUser() { Id = ownerId },
                        Category = new Category() { Id = categoryId },
                        Permission = permission
                    };
                    break;
                case "@QUALARO_GRPCATPRMSSNS":
                    ownerIdField = "U_GroupId";
                    categoryIdField = "U_CategoryId";
                    permissionField = "U_Permission";
                    sapOwnerTableName = "OUGR";
                    sapOwnerIdField = "GroupId";
                    buildCategoryPermissionFunc = (ownerId, categoryId, permission) => new CategoryPermission()
                    {
                        Owner = new SapGroup() { Id = ownerId },
                        Category = new Category() { Id = categoryId },
                        Permission = permission
                    };
                    break;
                default:
                    throw new ArgumentException($"The table {tableName} is not a supported category permission table", nameof(tableName));
            }
            return new Configuration(
                tableName,
                ownerIdField,
                categoryIdField,
                permissionField,
                sapOwnerTableName,
                sapOwnerIdField,
                buildCategoryPermissionFunc);
        }

        /// <summary>
        /// Joins the two kinds of gaps into one list. A failure from the owner step is returned as
        /// is, because it is already logged, while a failure from the category step is wrapped.
        /// </summary>
        private Result<List<CategoryPermission>> GetMissingCategoryPermissions(Configuration configuration)
        {
            // The two steps never produce the same pair. The owner step pairs new owners with
            // categories already in the table, and the category step pairs categories not yet in
            // the table with every owner.
            var result = GetMissingCategoryPermissionsForOwners(configuration);
            if (!result.Success)
                return result;
            List<CategoryPermission> missingPermissions = result.Value;
            result = GetMissingPermissionsForCategories(configuration);
            if (!result.Success)
                return WrapOrLog(result);
            missingPermissions.AddRange(result.Value); 
            return Result.Wrap(missingPermissions);
        }

        /// <summary>
        /// Finds owners with no row in the permission table and pairs each with every category
        /// already present in that table, all at Permission.None. For example, owners {1,2,3} with
        /// rows only for owners 1 and 2 in categories {10,11} give (3,10) and (3,11).
        /// </summary>
        private Result<List<CategoryPermission>> GetMissingCategoryPermissionsForOwners(Configuration config)
        {
            config.Deconstruct(out string tableName,
                out var ownerIdField,
                out var categoryIdField,
                out _,
                out var sapOwnerTableName,
                out var sapOwnerIdField,
                out var buildCategoryPermissionFunc);
            string query = $@"
SELECT [{sapOwnerTableName}].[{sapOwnerIdField}] 
FROM [{sapOwnerTableName}] 
WHERE [{sapOwnerTableName}].[{sapOwnerIdField}] NOT IN (SELECT [OCP].[{ownerIdField}] FROM [{tableName}] AS [OCP])";
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<CategoryPermission>));
            // NULL ids are read as -1 and filtered out, so they never become entries.
            int[] ownerIdsWithoutPermissions = iterator
                .Select(row => row.Get(sapOwnerIdField, -1))
                .Where(id => id != -1)
                .ToArray();
            query = $"SELECT DISTINCT [{categoryIdField}] FROM [{tableName}];";
            iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<CategoryPermission>));
            int[] categories = iterator
                .Select(row => row.Get(categoryIdField, -1))
                .Where(id => id != -1)
                .ToArray();
            return Result.Wrap(ownerIdsWithoutPermissions.SelectMany(owner => categories, (owner, category) => buildCategoryPermissionFunc(owner, category, Permission.None))
                .ToList());
        }

        /// <summary>
        /// Finds categories that have no row in the permission table and pairs each with every
        /// owner at Permission.Full. For example, category 12 missing and owners {1,2,3} give three
        /// Full entries.
        /// </summary>
        private Result<List<CategoryPermission>> GetMissingPermissionsForCategories(Configuration configuration)
        {
            configuration.Deconstruct(out var tableName,
                out _,
                out var categoryIdField,
                out _,
                out var sapOwnerTableName,
                out var sapOwnerIdField,
                out var buildCategoryPermissionFunc);
            string query = $@"
SELECT DISTINCT [DocEntry] 
FROM [@QUALARO_CATEGORY]
WHERE [DocEntry] NOT IN (SELECT DISTINCT [{categoryIdField}] FROM [{tableName}]);";
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<CategoryPermission>));
            int[] categoriesWithMissingOwners = iterator
                .Select(row => row.Get("DocEntry", -1))
                .Where(id => id != -1)
                .ToArray();
            query = $"SELECT [{sapOwnerIdField}] FROM [{sapOwnerTableName}];";
            iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<CategoryPermission>));
            int[] allOwners = iterator
                .Select(row => row.Get(sapOwnerIdField, -1))
                .Where(id => id != -1)
                .ToArray();
            return Result.Wrap(categoriesWithMissingOwners.SelectMany(category => allOwners, (category, owner) => buildCategoryPermissionFunc(owner, category, Permission.Full))
                .ToList());
        }

        /// <summary>
        /// Reads every existing row of the table, with its category name, as CategoryPermission
        /// objects so they can be written back by an overwrite.
        /// </summary>
        private Result<List<CategoryPermission>> GetPermissionsToClone(Configuration configuration, ref bool dataHasChanged)
        {
            configuration.Deconstruct(out var tableName, 
                out var ownerIdField,
                out var categoryIdField,
                out var permissionField,
                out var _, 
                out var _,
                out var buildCategoryPermissionFunc);
            // The LEFT JOIN keeps rows whose category has been deleted. Their name comes back
            // NULL, which is how the loop finds and skips them.
            string query = $@"
SELECT 
    [{ownerIdField}], 
    [{categoryIdField}], 
    [{permissionField}], 
    [C].[U_CategoryName] 
FROM [{tableName}] AS [P] 
LEFT JOIN [@QUALARO_CATEGORY] AS [C] 
ON [P].[{categoryIdField}] = [C].[DocEntry]";
            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
                return LogErrorGetResult(iterator, default(List<CategoryPermission>));
            List<CategoryPermission> result = new List<CategoryPermission>();
            foreach (var row in iterator)
            {
                // NULL ids and permissions are read as 0.
                int owner = row.Get(ownerIdField, 0);
                int category = row.Get(categoryIdField, 0);
                int permission = row.Get(permissionField, 0);
                string categoryName = row.Get("U_CategoryName", default(string));
                // for the given row the foreign category might have been deleted (by someone else)
                if (categoryName == null)
                {
                    Logger.Warning($"Category with id {category} was removed");
                    // The flag is only ever set to true here, never reset, so a value already true
                    // from the caller stays true.
                    dataHasChanged = true;
                    continue;
                }
                else if (!Enum.IsDefined(typeof(Permission), permission))
                {
                    var resultInner = Result.Fail($@"The retrieved permission value {(permission).ToString().QuoteOrNull()} is not defined
One cause might be that the enum value 0 wasn't updated/set to the value 3",
                                permission
                            );
                    // An undefined permission number stops reading and returns a logged failure
                    // that carries the rows collected so far.
                    return LogErrorGetResult(resultInner, result);
                }
                result.Add(buildCategoryPermissionFunc(owner, category, (Permission)permission));
            }
            return Result.Wrap(result);
        }

        #endregion

        /// <summary>
        /// Maps 0 to Permission.Full and casts every other number directly to Permission.
        /// </summary>
        private static Permission TransformToPermission(int value)
        {
            return value == 0 ? Permission.Full : (Permission)value;
        }

        #endregion

        /// <summary>
        /// Returns category ids mapped to names, ordered by name unless sortByNameAsc is false.
        /// </summary>
        public Result<Dictionary<int, string>> GetCategories(bool sortByNameAsc = true)
        {
            Query query = $"SELECT [DocEntry], [U_CategoryName] FROM [@QUALARO_CATEGORY]  " + (sortByNameAsc ? " ORDER BY [U_CategoryName] ASC" : string.Empty);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success) 
                return LogErrorGetResult(result, default(Dictionary<int, string>));
            var categoryNames = new Dictionary<int, string>();
            foreach (var row in result)
            {
                int docEntry;
                string name;
                docEntry = row.Get("DocEntry", default(int));
                name = row.Get("U_CategoryName", default(string));
                // Dictionary.Add throws on a repeated DocEntry, and nothing in this method catches
                // it.
                categoryNames.Add(docEntry, name);
            }
            return Result.Wrap(categoryNames);
        }

        /// <summary>
        /// Sets or, with a null categoryId, clears the category of one archive entry. The
        /// parameters follow the placeholder order: the category first, then the archive id.
        /// </summary>
        public Result UpdateCategory(int archiveId, int? categoryId)
        {
            Query query = "UPDATE [@QUALARO_ARCHIVE] SET [U_CategoryId] = ? WHERE [DocEntry] = ?";
            query.AddParams(categoryId, archiveId);
            return SapDatabase.RunNonQuery(query);
        }
    }
}
