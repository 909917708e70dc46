/*
 * Reads and writes user-related data in the SAP company database: archive access modes and
 * owner/group assignments on the @QUALARO_B1TOARCHIVE link table, OUSR user lookups, user group
 * lists, draft headers and the newest archived file of a document. Access checks chain together:
 * GetUserPermission calls HasUserAccess, which for private archives compares the owner and then
 * asks GetUserAllocatedGroupIds for the user's groups, before handing over to
 * GetArchiveCategoryPermission. Owner and group updates fan out over every id from
 * GetAllRevisionIds, one row at a time, stopping at the first failure. Failures generally come
 * back as unsuccessful Result values carrying a fallback value rather than as exceptions.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using static QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.B1TOARCHIVE;
using static QUALARO.Globals.Utility.Result;
using SapTable = QUALARO.DBMS.Link.TableDefinitions.SAP;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Reads the stored access code for one archive and turns it into UserAccessIds through
        /// ValidValue.FromDb, with Public as the fallback. On a query failure or a missing row the
        /// value is also Public but Success is false, so callers must check Success before trusting
        /// the value.
        /// </summary>
        public Result<UserAccessIds> GetUserAccessId(int archiveId)
        {
            Query query = "SELECT [U_UserAccessId] FROM [@QUALARO_B1TOARCHIVE] BA WHERE BA.[U_ArchiveId] = ?";
            query.AddParams(archiveId);

            var queryResult = SapDatabase.RunScalarQuery<string>(query);
            if (!queryResult.Success)
            {
                return new Result<UserAccessIds>(UserAccessIds.Public, false, queryResult.Message, queryResult.Exception);
            }

            // HasResult false means the query ran but no link row has this archive id, which is
            // reported separately from a database failure.
            if (!queryResult.HasResult)
            {
                return new Result<UserAccessIds>(UserAccessIds.Public, false, $"Archive id {archiveId} not found", null);
            }

            return Wrap(ValidValue.FromDb(queryResult.Value, UserAccessIds.Public));
        }

        /// <summary>
        /// Decides whether a user may see an archive: Public and Internal admit everyone, Inactive
        /// admits no one, and Private admits the owner or any member of the archive's user group.
        /// Unknown codes fall through to the default and deny.
        /// </summary>
        public Result<bool> HasUserAccess(int archiveId, string user)
        {
            Query query = "SELECT [U_UserAccessId], [U_UserCodeOwner], [U_UserGroupId] FROM [@QUALARO_B1TOARCHIVE] BA WHERE BA.[U_ArchiveId] = ?";
            query.AddParams(archiveId);

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, false);
            }

            if (queryResult.RowCount < 1)
            {
                return new Result<bool>(false, false, $"Archive id {archiveId} not found", null);
            }

            // Only the first row is read, so if several link rows share the archive id the others
            // are ignored.
            var row = queryResult[0];
            var userAccessId = ValidValue.FromDb(row.Get<string>(0), UserAccessIds.Public);
            switch (userAccessId)
            {
                case UserAccessIds.Internal:
                case UserAccessIds.Public:
                    return Wrap(true);

                case UserAccessIds.Inactive:
                    return Wrap(false);

                case UserAccessIds.Private:
                    var ownerUserCode = row.Get<string>(1);
                    // Plain string equality is ordinal and case-sensitive, so "manager" against an
                    // owner of "MANAGER" does not match here and goes on to the group check.
                    if (ownerUserCode == user)
                    {
                        return Wrap(true);
                    }

                    var groupId = row.Get<int>(2);
                    var userGroupsResult = GetUserAllocatedGroupIds(user);
                    // A user with no allocated groups, or a failed group lookup, ends here with a
                    // false value; the lookup's own Success flag and message are passed along
                    // through WrapOrLog.
                    if (!userGroupsResult.Success || userGroupsResult.Value.Count == 0)
                    {
                        return WrapOrLog(userGroupsResult, false);
                    }

                    // Membership is tested by group id against the keys of the id-to-name map.
                    return Wrap(userGroupsResult.Value.ContainsKey(groupId));

                default:
                    return Wrap(false);
            }
        }

        /// <summary>
        /// Acts as a gate: category permissions are only looked up once HasUserAccess has succeeded
        /// and returned true. A failed access check is logged and yields None; a plain denial
        /// yields None as a successful result.
        /// </summary>
        public Result<Permission> GetUserPermission(int archiveId, string user)
        {
            var hasAccessResult = HasUserAccess(archiveId, user);
            if (!hasAccessResult.Success)
            {
                return LogErrorGetResult(hasAccessResult, Permission.None);
            }

            if (!hasAccessResult.Value)
            {
                return Wrap(Permission.None);
            }

            return GetArchiveCategoryPermission(archiveId, user);
        }

        public Result SetUserAccess(int archiveId, UserAccessIds userAccessId)
        {
            Query query = "UPDATE [@QUALARO_B1TOARCHIVE] SET [U_UserAccessId] = ? WHERE [U_ArchiveId] = ?";
            string userAccessIdString;
            switch (userAccessId)
            {
                case UserAccessIds.Private:
                    userAccessIdString = "U";
                    break;

                case UserAccessIds.Public:
                    userAccessIdString = "P";
                    break;

                case UserAccessIds.Inactive:
                    userAccessIdString = "D";
                    break;

                case UserAccessIds.Internal:
                    userAccessIdString = "I";
                    break;

                // Any value outside the four named cases fails before the database is touched.
                default:
                    return Fail("Invalid user access id");
            }
            query.AddParams(userAccessIdString, archiveId);

            var updateResult = SapDatabase.RunNonQuery(query);
            // The logging helper's return value is not used; the affected-row checks below decide
            // what is returned.
            LogFailedGetSuccess(updateResult);
            if (updateResult.AffectedRows < 1)
            {
                return new Result(false, $"Nothing updated. Archive id {archiveId} was not found", null);
            }

            // More than one changed row means the archive id is not unique; those rows have
            // already been written when this failure is returned.
            if (updateResult.AffectedRows > 1)
            {
                return new Result(false, "Multiple use of archive id", null);
            }

            // The update time is touched only after exactly one row changed; a failure there is
            // logged but does not change the returned result.
            var touchResult = TouchUpdateTime(archiveId, null);
            LogFailedGetSuccess(touchResult);
            return updateResult;
        }
        public Result<string> GetUserCodeFromId(int userId)
        {
            // Ids below 1 are rejected without a query, so 0 and negative ids return a null value
            // with Success false.
            if (userId < 1)
            {
                return new Result<string>(null, false, "UserId is smaller than 1", null);
            }

            Query query = "SELECT [USER_CODE] FROM [OUSR] WHERE [USERID] = ?";
            query.AddParams(userId);

            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query), false);
        }

        /// <summary>
        /// Sets the owner on one link row. A null, empty or whitespace-only owner, or the text
        /// "-1", clears the column to NULL instead of storing that text.
        /// </summary>
        private Result UpdateUserCodeOwnerSingle(int archiveId, string userOwner)
        {
            Query query = "UPDATE [@QUALARO_B1TOARCHIVE] SET [U_UserCodeOwner] = ? WHERE [U_ArchiveId] = ?";
            if (string.IsNullOrEmpty(userOwner) || string.IsNullOrWhiteSpace(userOwner) || userOwner == "-1")
            {
                query.AddParams(DBNull.Value);
            }
            else
            {
                query.AddParams(userOwner);
            }

            // The archive id is added last because parameters fill the placeholders in order and
            // the WHERE placeholder comes after the SET one.
            query.AddParams(archiveId);

            return SapDatabase.RunNonQuery(query);
        }
        /// <summary>
        /// Applies one owner to every revision id from GetAllRevisionIds. If one revision fails,
        /// the loop stops and returns that error, and the revisions already done keep the new
        /// owner. Unlike the owner-and-group variant, this path does not call TouchUpdateTime.
        /// </summary>
        public Result UpdateUserCodeOwner(int archiveId, string userOwner)
        {
            var allArchiveIdsResult = GetAllRevisionIds(archiveId, null, true, null);
            if (!allArchiveIdsResult.Success)
            {
                return new Result(false, allArchiveIdsResult.Message, allArchiveIdsResult.Exception);
            }

            foreach (var id in allArchiveIdsResult.Value)
            {
                var updateResult = UpdateUserCodeOwnerSingle(id, userOwner);
                if (!updateResult.Success)
                {
                    return new Result(false, updateResult.Message, updateResult.Exception);
                }
            }

            return SuccessResult;
        }

        /// <summary>
        /// Sets owner and group on one link row, using the same blank or "-1" rule for the owner. A
        /// group of 0, the int default, is stored as NULL, so 0 clears the group while 5 stores 5.
        /// The three parameters go in placeholder order: owner, group, archive id.
        /// </summary>
        private Result UpdateUserCodeOwnerAndGroupSingle(int archiveId, string userOwner, int userGroup)
        {
            Query query = "UPDATE [@QUALARO_B1TOARCHIVE] SET [U_UserCodeOwner] = ?, [U_UserGroupId] = ? WHERE [U_ArchiveId] = ?";
            if (string.IsNullOrEmpty(userOwner) || string.IsNullOrWhiteSpace(userOwner) || userOwner == "-1")
            {
                query.AddParams(DBNull.Value);
            }
            else
            {
                query.AddParams(userOwner);
            }

            if (userGroup == default)
            {
                query.AddParams(DBNull.Value);
            }
            else
            {
                query.AddParams(userGroup);
            }

            query.AddParams(archiveId);

            // TouchUpdateTime runs whether or not the update succeeded; only the update's wrapped
            // result is returned, and touch failures are only logged.
            var updateResult = WrapOrLog(SapDatabase.RunNonQuery(query));
            var touchResult = TouchUpdateTime(archiveId, null);
            LogFailedGetSuccess(touchResult);
            return updateResult;
        }
        /// <summary>
        /// Same fan-out as UpdateUserCodeOwner: each revision is updated in turn, and the first
        /// failure stops the loop with earlier revisions already changed.
        /// </summary>
        public Result UpdateUserCodeOwnerAndGroup(int archiveId, string userOwner, int userGroup)
        {
            var allArchiveIdsResult = GetAllRevisionIds(archiveId, null, true, null);
            if (!allArchiveIdsResult.Success)
            {
                return new Result(false, allArchiveIdsResult.Message, allArchiveIdsResult.Exception);
            }

            foreach (var id in allArchiveIdsResult.Value)
            {
                var updateResult = UpdateUserCodeOwnerAndGroupSingle(id, userOwner, userGroup);
                if (!updateResult.Success)
                {
                    return new Result(false, updateResult.Message, updateResult.Exception);
                }
            }

            return SuccessResult;
        }

        public Result<string> GetUserEmailByCode(string userCode)
        {
            // A blank code fails before querying, with an empty string as the value; a query
            // failure below returns null instead.
            if (string.IsNullOrWhiteSpace(userCode))
            {
                return Fail<string>("User code is empty", string.Empty);
            }

            Query query = "SELECT [E_Mail] FROM [OUSR]  WHERE [USER_CODE] =  ? ";
            query.AddParams(userCode);

            var queryResult = SapDatabase.RunScalarQuery<string>(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, (string)null);
            }

            // Unlike GetUserAccessId there is no HasResult check, so an unknown user code comes
            // back as a success carrying whatever value the scalar query gives.
            return Wrap<string>(queryResult.Value);
        }
        public Result<long> GetUserIdByCode(string userCode)
        {
            // Both a blank code and a failed query return 0, so 0 alone does not say which of the
            // two happened.
            if (string.IsNullOrWhiteSpace(userCode))
            {
                return Fail("User code is empty", 0L);
            }

            const string query = "SELECT [USERID] FROM [OUSR] WHERE [USER_CODE] =  ? ";
            var preparedQuery = new Query(query, userCode);
            var result = SapDatabase.RunScalarQuery<long>(preparedQuery);
            if (!result.Success)
            {
                return LogErrorGetResult(result, 0L);
            }

            return Wrap(result.Value);
        }
        /// <summary>
        /// Same pattern as GetUserEmailByCode, reading U_NAME; a blank code yields an empty string
        /// and a query failure yields null.
        /// </summary>
        public Result<string> GetUserNameByCode(string userCode)
        {
            if (string.IsNullOrWhiteSpace(userCode))
            {
                return Fail("User code is empty", string.Empty);
            }

            Query query = "SELECT [U_NAME] FROM [OUSR]  WHERE [USER_CODE] =  ? ";
            query.AddParams(userCode);

            var queryResult = SapDatabase.RunScalarQuery<string>(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, (string)null);
            }

            return Wrap<string>(queryResult.Value);
        }

        public Result<bool> IsSuperUser(string userCode)
        {
            // Loads the whole OUSR row through the typed table helper and returns only its
            // SUPERUSER value; there is no check for a blank code beforehand.
            var resultRow = SelectFirstResultWhere<SapTable.OUSRRow>("WHERE USER_CODE = ?".AddParams(userCode));
            if (!resultRow.Success)
            {
                return LogErrorGetResult(resultRow, false);
            }

            return Wrap(resultRow.Value.SUPERUSER.Value);
        }

        /// <summary>
        /// Reads the printer name kept in the user-defined OUSR field U_QUALARO_PRINTER for one
        /// user code.
        /// </summary>
        public Result<string> GetUserPrinter(string userCode)
        {
            const string query = @"SELECT [U_QUALARO_PRINTER] 
            FROM [OUSR] 
            WHERE [USER_CODE] = ?";

            Query querySelect = new Query(query, userCode);

            var result = SapDatabase.RunScalarQuery<string>(querySelect);
            return WrapOrLogScalar(result, true);
        }
        public Result UpdateUserPrinter(string userCode, string printerName)
        {
            const string query = @"UPDATE [OUSR] 
            SET [U_QUALARO_PRINTER] = ? 
            WHERE [USER_CODE] = ?";

            // Parameters go in placeholder order, printer name first and user code second. There
            // is no affected-row check, so a code with no OUSR row changes nothing.
            Query queryUpdate = new Query(query, printerName, userCode);

            return SapDatabase.RunNonQuery(queryUpdate);
        }

        /// <summary>
        /// Lists unlocked users outside group 99, sorted by display name; ISNULL in the SQL falls
        /// back to the user code when U_NAME is NULL. Codes that repeat regardless of case get a
        /// numbered suffix, and the WORKFLOW, SUPPORT and B1I-prefixed accounts are dropped.
        /// </summary>
        public Result<List<(string UserName, string FirstName)>> GetSapUsers()
        {
            var result = new List<(string UserName, string FirstName)>();

            Query query = @"SELECT [USER_CODE], ISNULL([U_NAME], [USER_CODE]) FROM [OUSR] WHERE [Locked] = 'N' AND [GROUPS] <> 99 ORDER BY 2";

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, result);
            }

            List<string> names = new();

            foreach (var row in queryResult)
            {
                var userName = row.Get<string>(0);
                var firstName = row.Get<string>(1);

                // ISNULL does not catch empty or blank names, so those also fall back to the user
                // code here.
                if (string.IsNullOrWhiteSpace(firstName))
                {
                    firstName = userName;
                }

                var realUserName = userName;
                int nameOccurance = 1;
                // Counting starts at 2 for the first clash. With "ADMIN" and "ADMIN QUALARO2"
                // already taken, a third "Admin" tries "Admin QUALARO2", finds it taken, and
                // becomes "Admin QUALARO3".
                while (names.Contains(realUserName.ToUpper()))
                {
                    realUserName = $"{userName} QUALARO{++nameOccurance}";
                }

                userName = realUserName;
                // The name is recorded before the exclusion filter below, so excluded accounts
                // still take part in the suffix numbering.
                names.Add(userName.ToUpper());

                var userNameUpper = userName.ToUpper();
                // The comparison uses the upper-cased name, so "workflow" or "b1i_x" are excluded
                // just like their upper-case forms.
                if (userNameUpper != "WORKFLOW"
                 && !userNameUpper.StartsWith("B1I")
                 && userNameUpper != "SUPPORT")
                {
                    result.Add((userName, firstName));
                }
            }

            return new Result<List<(string UserName, string FirstName)>>(result, true, string.Empty, null);
        }
        /// <summary>
        /// Returns the groups a user belongs to as group id to group name, by joining OUSR to USR7
        /// memberships and OUGR group names. When Strings.IsNullOrEmpty holds for the code, an
        /// empty map is returned without querying.
        /// </summary>
        public Result<Dictionary<int, string>> GetUserAllocatedGroupIds(string userCode, bool filterByUdfAsFolder = false)
        {
            var userGroups = new Dictionary<int, string>();

            if (Strings.IsNullOrEmpty(userCode))
            {
                return Wrap(userGroups);
            }

            var query = new Query(@"SELECT [USR7].[GroupId]
                , [OUGR].[GroupName]
            FROM [OUSR] [OUSR]
            INNER JOIN [USR7] [USR7] ON [USR7].[UserId] = [OUSR].[USERID]
            INNER JOIN [OUGR] [OUGR] ON [OUGR].[GroupId] = [USR7].[GroupId]
            WHERE [OUSR].[USER_CODE] = ?",
                       userCode);
            if (filterByUdfAsFolder)
            {
                // Appending to the end works because the WHERE clause is the last clause in the
                // SQL, so the extra condition is ANDed onto it.
                query.Append(" AND [OUGR].[U_QUALARO_AsFolder] = 'Y'");
            }

            var queryResult = SapDatabase.RunQuery(query);
            // A failed query and an empty result both return the empty map, passed through
            // WrapOrLog; HasUserAccess treats an empty map as no group access.
            if (!queryResult.Success || queryResult.RowCount == 0)
            {
                return WrapOrLog(queryResult, userGroups);
            }

            foreach (var row in queryResult)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so each GroupId is
                // expected at most once per user.
                userGroups.Add(row.Get<int>(0), row.Get<string>(1));
            }

            return Wrap(userGroups);
        }
        /// <summary>
        /// Returns only the groups whose U_QUALARO_AsFolder field is 'Y', as group id to group
        /// name.
        /// </summary>
        public Result<Dictionary<int, string>> GetSapUserGroupsForQualaro()
        {
            var userGroups = new Dictionary<int, string>();

            var query = new Query(@"SELECT [OUGR].[GroupId]
                , [OUGR].[GroupName]
            FROM [OUGR] [OUGR]
            WHERE [U_QUALARO_AsFolder] = 'Y'");

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success || queryResult.RowCount == 0)
            {
                return WrapOrLog(queryResult, userGroups);
            }

            foreach (var row in queryResult)
            {
                userGroups.Add(row.Get<int>(0), row.Get<string>(1));
            }

            return Wrap(userGroups);
        }
        /// <summary>
        /// Lists users who belong to at least one group flagged with U_QUALARO_AsFolder 'Y'. GROUP
        /// BY collapses a user who is in several such groups into a single row.
        /// </summary>
        public Result<List<(string UserCode, string Name)>> GetSapUsersAssignedToAdcGroups()
        {
            // The local tuple leaves its second element unnamed; tuple element names do not affect
            // conversion, so it still returns as (UserCode, Name).
            var codes = new List<(string UserCode, string)>();

            var query = new Query(@"SELECT [OUSR].[USER_CODE]
                , [OUSR].[U_NAME]
            FROM [OUSR] [OUSR]
            INNER JOIN [USR7] [USR7] ON [USR7].[UserId] = [OUSR].[USERID]
            INNER JOIN [OUGR] [OUGR] ON [OUGR].[GroupId] = [USR7].[GroupId]
            WHERE [OUGR].[U_QUALARO_AsFolder] = 'Y'
            GROUP BY [OUSR].[USER_CODE], [OUSR].[U_NAME]");

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success || queryResult.RowCount == 0)
            {
                return WrapOrLog(queryResult, codes);
            }

            foreach (var row in queryResult)
            {
                codes.Add((row.Get<string>(0), row.Get<string>(1)));
            }

            return Wrap(codes);
        }
        /// <summary>
        /// Returns every OUGR group, as group id to group name, with no folder filter.
        /// </summary>
        public Result<Dictionary<int, string>> GetSapUserGroups()
        {
            var userGroups = new Dictionary<int, string>();

            var query = new Query(@"SELECT [OUGR].[GroupId]
                , [OUGR].[GroupName]
            FROM [OUGR] [OUGR]");

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success || queryResult.RowCount == 0)
            {
                return WrapOrLog(queryResult, userGroups);
            }

            foreach (var row in queryResult)
            {
                userGroups.Add(row.Get<int>(0), row.Get<string>(1));
            }

            return Wrap(userGroups);
        }

        /// <summary>
        /// Maps every OUSR user id to its user code. The map is sized up front from RowCount, and
        /// indexer assignment means a repeated USERID keeps the last code rather than throwing as
        /// Add would.
        /// </summary>
        public Result<Dictionary<int, string>> GetSapInternalUserIds()
        {
            var queryResult = SapDatabase.RunQuery("SELECT [USERID], [USER_CODE] FROM [OUSR]");

            if (!queryResult.Success)
            {
                return LogErrorGetResult<Dictionary<int, string>>(queryResult);
            }

            var userIds = new Dictionary<int, string>(queryResult.RowCount);

            foreach (var row in queryResult)
            {
                userIds[row.Get<int>(0)] = row.Get<string>(1);
            }

            return Wrap(userIds);
        }

        /// <summary>
        /// Both lookups load the first matching OUSR row through the typed table helper and pass it
        /// through WrapOrLog.
        /// </summary>
        public Result<SapTable.OUSRRow> GetUserById(short id)
            => WrapOrLog(SelectFirstResultWhere<SapTable.OUSRRow>("WHERE [USERID] = ?".AddParams(id)));

        public Result<SapTable.OUSRRow> GetUserByCode(string code)
            => WrapOrLog(SelectFirstResultWhere<SapTable.OUSRRow>("WHERE [USER_CODE] = ?".AddParams(code)));

        /// <summary>
        /// Builds a Draft from one ODRF header row. The CASE expressions pick the foreign-currency
        /// amount when it is non-zero and otherwise the local one: DocTotalFC 0 with DocTotal 150
        /// gives 150. Freight is the sum of DRF3 line totals; the LEFT JOIN leaves it NULL for
        /// drafts without freight lines, and 0 is passed as the fallback when reading it.
        /// </summary>
        public Result<Draft> GetDraft(int key)
        {
            Query query = @"
SELECT
    [D].[DocType],
    [D].[CardCode],
	[D].[CardName],
    [D].[NumAtCard],	
    CASE WHEN [D].[DiscSumFC] != 0 THEN [D].[DiscSumFC] ELSE [D].[DiscSum] END AS [DiscSum],
    [D].[DocDate],
	[D].[DocDueDate],
    CASE WHEN [D].[VatSumFC] != 0 THEN [D].[VatSumFC] ELSE [D].[VatSum] END AS [VatSum],
    CASE WHEN [D].[DocTotalFC] != 0 THEN [D].[DocTotalFC] ELSE [D].[DocTotal] END AS [DocTotal],
    [D].[ObjType],
    [D].[DocCur],
    [FT].[Total] AS [FreightTotal]
FROM [ODRF] AS [D]
LEFT JOIN 
    (
        SELECT
            [F].[DocEntry],
            SUM([F].[LineTotal]) AS [Total]
        FROM [DRF3] AS [F]
        GROUP BY [F].[DocEntry]
    ) AS [FT]
    ON [D].[DocEntry] = [FT].[DocEntry]
WHERE [D].[DocEntry] = ?".AddParams(key);
            var queryResult = SapDatabase.RunFirstRowQuery(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult<Draft>(queryResult);
            }

            // DocType "S", in any case, maps to Service; every other value maps to Item.
            return Wrap(new Draft
            {
                DocumentType = queryResult.Value.Get<string>("DocType").Equals("S", StringComparison.InvariantCultureIgnoreCase) ? DocumentType.Service : DocumentType.Item,
                CardCode = queryResult.Value.Get<string>("CardCode"),
                CardName = queryResult.Value.Get<string>("CardName"),
                NumAtCard = queryResult.Value.Get<string>("NumAtCard"),
                DiscountSum = queryResult.Value.Get<decimal>("DiscSum", 0),
                DocDate = queryResult.Value.Get<DateTime>("DocDate"),
                DocDueDate = queryResult.Value.Get<DateTime>("DocDueDate"),
                VatSum = queryResult.Value.Get<decimal>("VatSum", 0),
                DocTotal = queryResult.Value.Get<decimal>("DocTotal", 0),
                ObjectType = queryResult.Value.Get<QualaroObjTypes>("ObjType"),
                CurrencyCode = queryResult.Value.Get<string>("DocCur"),
                FreightTotal = queryResult.Value.Get<decimal>("FreightTotal", 0)
            });
        }

        public Result<GetFileReturn> GetLatestFileOfDocument(SboId id)
        {
            var (objectType, primaryKey1, primaryKey2) = id;
            var tableName = LookUp.GetTableName(objectType);
            var tableResult = TableDefinitionBase.GetTable(tableName);
            // hasArchivePointer is false when the table definition cannot be loaded or lacks the
            // column; the query then matches only on the link table's object type and keys.
            var hasArchivePointer = tableResult.Success && tableResult.Value.Columns.ContainsKey("U_CKSDMSID");
            Column[] primaryColumns = null;
            if (hasArchivePointer)
            {
                primaryColumns = tableResult.Value.GetPrimaryColumns().ToArray();
            }

            Query query = @"
SELECT TOP 1
    [A].[DocEntry] AS [ArchiveId],
    [A].[U_FileName],
    [F].[DocEntry] AS [FileId],
	[F].[U_File],
	[F].[Remark]
FROM [@QUALARO_B1TOARCHIVE] AS [B1]
JOIN [@QUALARO_ARCHIVE] AS [A]
	ON [A].[DocEntry] = [B1].[U_ArchiveId]
JOIN [" + QualaroDatabase.DbName + "].[dbo].[@QUALARO_FILES] AS [F]\r\n\tON [A].[U_FileId] = [F].[DocEntry]";

            if (hasArchivePointer)
            {
                query += @"
LEFT JOIN [" + tableName + @"] AS [D]
    ON [D].[U_CKSDMSID] = [B1].[U_ArchiveId]";
                // For tables with two key columns, the second column must also equal the link
                // row's U_PrimaryKey2. Tables with more than two key columns throw instead of
                // building the query.
                if (primaryColumns.Length == 2)
                {
                    query += @"
    AND [D].[" + primaryColumns[1].Name + "] = [B1].[U_PrimaryKey2]";
                }
                else if (primaryColumns.Length > 2)
                {
                    throw new NotImplementedException("More than two primary keys for query generation is not yet implemented");
                }
            }

            // Each fragment carries its own parameters, so the values fill the placeholders in
            // text order: object type, key 1, then key 2 if given, then key 1 again for the
            // pointer match.
            query += @"
WHERE
    -- try find archive that points to specified document
    [B1].[U_ObjType] = ?
	AND ([B1].[U_PrimaryKey1] = ?".AddParams(objectType, primaryKey1);

            if (primaryKey2 != null)
            {
                query += @"
    AND [B1].[U_PrimaryKey2] = ?".AddParams(primaryKey2);
            }

            // The closing parenthesis ends the key group. Because AND binds tighter than OR, the
            // pointer condition below is an alternative to the whole object-type-and-keys match.
            query += ")";

            if (hasArchivePointer)
            {
                query += @"
    -- if not use specified documents archive pointer to find archive
    OR [D].[" + primaryColumns[0].Name + "] = ?".AddParams(primaryKey1);
            }

            // Sorting by the link row's DocEntry descending lets TOP 1 keep the most recently
            // created link.
            query += @"
ORDER BY [B1].[DocEntry] DESC";

            var queryResult = SapDatabase.RunFirstRowQuery(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult<GetFileReturn>(queryResult);
            }

            // The stored U_File text is decoded together with the file row's Remark value; a
            // decode failure is logged and returned instead of the file.
            var decodedFileResult = BinaryStringConverter.Decode(queryResult.Value.Get<string>("U_File"), queryResult.Value.Get<string>("Remark"));
            if (!decodedFileResult.Success)
            {
                return LogErrorGetResult<GetFileReturn>(decodedFileResult);
            }

            return Wrap(new GetFileReturn
            {
                File = decodedFileResult.Value,
                Id = queryResult.Value.Get<int>("FileId"),
                ArchiveId = queryResult.Value.Get<int>("ArchiveId"),
                Filename = queryResult.Value.Get<string>("U_FileName")
            });
        }
    }
}
