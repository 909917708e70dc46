/*
 * Serves the web-user account and permission data stored in the SAP database tables, together with
 * lookups for archive attachments, card codes, document numbers, payment data and stamps. Each
 * method builds a parameterized Query whose ? placeholders are bound in order through AddParams.
 * The query runs on SapDatabase, on a database from GetDatabase, or on a transaction handed in by
 * the caller. Failures are turned into Result values through LogErrorGetResult or WrapOrLog. The
 * multi-step writes (replacing permissions, creating and deleting users) run each step through one
 * RunInTransaction call at ReadCommitted isolation, and the helper lookups accept that transaction
 * so they see its uncommitted rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region Attachments

        /// <summary>
        /// Builds a subquery that picks the newest archive id linked to the document, then selects
        /// every attachment stored under that archive id; the SboId is deconstructed into object
        /// type and up to two key values.
        /// </summary>
        public Result<Attachment[]> GetDocumentLatestArchiveAttachments(SboId id)
        {
            (QualaroObjTypes objType, string primaryKey1, string primaryKey2) = id;
            string documentTable = LookUp.GetTableName(objType);

            Result<Table> result = TableDefinitionBase.GetTable(documentTable);
            // The archive-pointer branch is only used when the table definition loads and has a
            // U_CKSDMSID column; a failed definition lookup quietly falls back to the
            // link-table-only query.
            bool hasArchivePointer = result.Success && result.Value.Columns.ContainsKey("U_CKSDMSID");
            Column[] primaryColumns = null;
            if (hasArchivePointer)
            {
                primaryColumns = result.Value.GetPrimaryColumns().ToArray();
            }

            // TOP 1 with ORDER BY DocEntry DESC keeps only the most recently inserted link row,
            // which the outer select needs because the query is used as a scalar subquery.
            Query query = $@"SELECT TOP 1 [B1].[U_ArchiveId] FROM [@QUALARO_B1TOARCHIVE] AS [B1]";

            if (hasArchivePointer)
            {
                // A LEFT JOIN keeps link rows even when no document row points at the archive, so
                // the plain key match below still works on its own.
                query += $@"
LEFT JOIN [{documentTable}] AS [D]
    ON [D].[U_CKSDMSID] = [B1].[U_ArchiveId]";
                // With a two-column key, the second document key must also equal U_PrimaryKey2;
                // with a one-column key no extra join condition is added, and three or more
                // columns throw.
                if (primaryColumns.Length == 2)
                    query += $@"
    AND [D].[{primaryColumns[1].Name}] = [B1].[U_PrimaryKey2]";
                else if (primaryColumns.Length > 2)
                {
                    throw new NotImplementedException("More than two primary keys for query generation is not yet implemented");
                }
            }

            // The opening parenthesis groups the key conditions, and the closing one is appended
            // after the optional second key. Because AND binds tighter than OR, the text reads as
            // (ObjType AND keys) OR pointer match.
            query +=
                $@"
WHERE
    -- try find archive that points to specified document
    [B1].[U_ObjType] = ?
	AND ([B1].[U_PrimaryKey1] = ?".AddParams(objType, primaryKey1);
            // A null second key adds no condition on U_PrimaryKey2, so link rows with any second
            // key match.
            if (primaryKey2 != null)
                query +=
                    $@"
    AND [B1].[U_PrimaryKey2] = ?".AddParams(primaryKey2);
            query += ")";
            // Second branch: a link row also qualifies when the joined document's first primary
            // column equals primaryKey1, meaning that document's U_CKSDMSID points at this
            // archive; this branch carries no ObjType condition of its own.
            if (hasArchivePointer)
                query +=
                    $@"
    -- if not use specified documents archive pointer to find archive
    OR [D].[{primaryColumns[0].Name}] = ?".AddParams(primaryKey1);
            query +=
                $@"
ORDER BY [B1].[DocEntry] DESC";

            // If the subquery finds no link row it yields NULL, the equality never holds, and an
            // empty attachment array is returned rather than a failure.
            Query selectStatement = $@"
SELECT
    [A].[DocEntry],
    [A].[U_Dictionary],
    [A].[U_FileId],
    [A].[U_FileName],
    [A].[U_Language],
    [A].[U_ThumbnailId]
FROM [@QUALARO_ATTACHMENTS] AS [A]
WHERE [A].[U_ArchiveId] = ({query})";
            // The outer statement has no placeholders of its own, so appending the inner query's
            // parameters keeps them in the same order as the ? marks in the combined text.
            selectStatement.Append(query.GetParams());

            BufferedResultIterator results = SapDatabase.RunQuery(selectStatement);
            if (!results.Success)
                return LogErrorGetResult(results, (Attachment[]) null);

            // Null or missing columns fall back to 0 for ids and null for strings.
            return Result.Wrap(results.Select(row => new Attachment(
                                                  row.Get<int>("DocEntry", 0),
                                                  row.Get<string>("U_Dictionary", null),
                                                  row.Get<int>("U_FileId", 0),
                                                  row.Get<string>("U_FileName", null),
                                                  row.Get<string>("U_Language", null),
                                                  row.Get<int>("U_ThumbnailId", 0)))
                .ToArray());
        }

        #endregion

        /// <summary>
        /// One DateTime.Now value feeds both UpdateDate and its Time() part so the date and time
        /// columns describe the same moment.
        /// </summary>
        public Result ChangeWebUserPassword(int webUserId, string newPasswordHash)
        {
            var updateTime = DateTime.Now;

            CommandResult updateResult = Update(new WEBUSERSRow
            {
                Id = webUserId,
                UpdateDate = updateTime,
                UpdateTime = updateTime.Time(),
                Password = newPasswordHash,
            });

            if (!updateResult.Success)
            {
                return LogErrorGetResult(updateResult);
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Replaces the whole permission set: delete all of the user's rows, insert each given
        /// hash, then touch the user's update timestamp, all within one transaction. An empty list
        /// leaves the user with no permissions.
        /// </summary>
        public Result UpdateWebUserPermissions(int webUserId, List<string> permissionsHashes)
        {
            return RunInTransaction(SapDatabase, transaction =>
            {
                // Delete all permissions of webuser
                Query deleteQuery = "DELETE FROM [@QUALARO_WEBPERMISSIONS] WHERE [U_WebUserId]= ?";
                deleteQuery.AddParams(webUserId);
                CommandResult deleteResult = transaction.RunNonQuery(deleteQuery);
                if (!deleteResult.Success)
                {
                    return LogErrorGetResult(deleteResult);
                }

                // Add new permissions
                foreach (string permission in permissionsHashes)
                {
                    // Passing the transaction makes each insert part of the same transaction as
                    // the delete above.
                    CommandResult insertNewResult = Insert(new WEBPERMISSIONSRow()
                    {
                        WebUserId = webUserId, PermissionHash = permission
                    }, false, transaction);
                    if (!insertNewResult.Success)
                    {
                        return LogErrorGetResult(insertNewResult);
                    }
                }

                var updateTime = DateTime.Now;
                // update timestamp
                CommandResult updateResult = Update(new WEBUSERSRow()
                {
                    Id = webUserId, UpdateDate = updateTime, UpdateTime = updateTime.Time()
                }, transaction);

                // The timestamp update's outcome becomes the result of the whole transaction body.
                return WrapOrLog(updateResult);
            }, IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Inserts one permission row without checking whether the pair already exists;
        /// HasWebUserPermission still reports true when duplicates exist because it counts rows.
        /// </summary>
        public Result AddWebuserPermission(int webUserId, string permissionHash)
        {
            CommandResult result = Insert(new WEBPERMISSIONSRow
            {WebUserId = webUserId, PermissionHash = permissionHash}, false);
            if (!result.Success)
            {
                return LogErrorGetResult(result);
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Removes every row matching both user and hash and returns the command result directly,
        /// without logging.
        /// </summary>
        public Result DeleteWebuserPermission(int webUserId, string encryptedPermissionString)
        {
            Query deleteQuery =
                "DELETE FROM [@QUALARO_WEBPERMISSIONS] WHERE [U_WebUserId] = ? AND [U_PermissionHash] = ?";
            deleteQuery.AddParams(webUserId, encryptedPermissionString);
            return SapDatabase.RunNonQuery(deleteQuery);
        }

        /// <summary>
        /// A count above zero means granted; on a query failure the error is logged and false is
        /// returned with a failed result.
        /// </summary>
        public Result<bool> HasWebUserPermission(int webUserId, string permissionHash)
        {
            Query query =
                "SELECT COUNT(*) AS [Pexists] FROM [@QUALARO_WEBPERMISSIONS] WHERE [U_WebUserId] = ? AND [U_PermissionHash] = ?";
            query.AddParams(webUserId, permissionHash);
            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);

            if (!result.Success)
            {
                return LogErrorGetResult(result, false);
            }

            return Result.Wrap(result.Value > 0);
        }

        public Result<List<string>> GetWebUserPermissions(int webUserId)
        {
            // A row with only WebUserId set serves as the filter template for
            // SelectAllResultsWhere.
            var where = new WEBPERMISSIONSRow
            {
                WebUserId = webUserId
            };
            QueryResult<List<WEBPERMISSIONSRow>> result = SelectAllResultsWhere(where);
            if (!result.Success)
            {
                // A failure is passed on with the original message and exception but is not logged
                // here.
                return new Result<List<string>>(null, false, result.Message, result.Exception);
            }

            var list = new List<string>();
            foreach (WEBPERMISSIONSRow row in result.Value)
            {
                list.Add(row.PermissionHash);
            }

            return Result.Wrap(list);
        }

        /// <summary>
        /// Rows with a null U_SboUsername are excluded, so only SAP-user logins are returned.
        /// </summary>
        public Result<List<string>> GetAllSboWebUsernames()
        {
            // select all SBO web users (SboUsername)
            Query query = "SELECT [U_SboUsername] FROM [@QUALARO_WEBUSERS] WHERE [U_SboUsername] IS NOT NULL";
            BufferedResultIterator result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, (List<string>) null);
            }

            var list = new List<string>();
            foreach (Row row in result)
            {
                string user = row.Get<string>("U_SboUsername");
                list.Add(user);
            }

            return Result.Wrap(list);
        }

        /// <summary>
        /// Acts as an upsert keyed on the login. If a matching user exists only its password is
        /// overwritten and its id returned; otherwise a new row is inserted and its id read back.
        /// The id is written from inside the transaction body into newUserId, which stays 0 when no
        /// id is set.
        /// </summary>
        public Result<int> CreateWebUser(string username, string password, bool sboUser)
        {
            var newUserId = 0;

            Result result = RunInTransaction(SapDatabase, transaction =>
            {
                // The lookup receives the transaction so it runs inside it; SAP users are matched
                // on U_SboUsername and customers on U_Email.
                ScalarResult<int> webUserIdResult = sboUser 
                                               ? GetWebUserId_SapUser(username, transaction) 
                                               : GetWebUserId_Customer(username, transaction);
                // A failed lookup aborts the transaction body; a successful lookup without a value
                // means no such user exists yet.
                if (!webUserIdResult.Success) return webUserIdResult;

                if (webUserIdResult.HasValue)
                {
                    var updateUserData = Update(new WEBUSERSRow
                    {
                        Password = password,
                        Id = webUserIdResult.Value
                    }, transaction);
                    if (updateUserData.Success)
                        newUserId = webUserIdResult.Value;
                    return updateUserData;
                }

                var newUser = new WEBUSERSRow
                {
                    Password = password,
                    CreationDate = GetDbDateTime(DateTime.Now, transaction, false)
                };
                // The login is trimmed before storing; for example " anna " is saved as "anna".
                if (sboUser)
                    newUser.SboUsername = username.Trim();
                else
                    newUser.Email = username.Trim();
                var insertResult = Insert(newUser, transaction);
                if (!insertResult.Success)
                    return LogErrorGetResult(insertResult);

                // The new id is taken as the highest DocEntry in the table, read in the same
                // transaction right after the insert.
                var idResult = transaction.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@QUALARO_WEBUSERS]");
                if (!idResult.Success)
                    return idResult;
                if (!idResult.HasValue)
                    return Result.Fail("Unable to read Id of new WebUser");
                
                newUserId = idResult.Value;
                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted);

            // Combines the transaction outcome with newUserId, which is 0 when the user could not
            // be created or found.
            return WrapOrLog(result, newUserId);
        }


        /// <summary>
        /// Deletes the permissions first and then the user row, both in one transaction; the second
        /// delete's command result is returned.
        /// </summary>
        public Result DeleteWebUser(int webUserId)
        {
            return RunInTransaction(SapDatabase, transaction =>
            {
                // delete all permissions
                Query query = "DELETE FROM [@QUALARO_WEBPERMISSIONS] WHERE [U_WebUserId] = ?";
                query.AddParams(webUserId);
                CommandResult result = transaction.RunNonQuery(query);
                if (!result.Success)
                {
                    return LogErrorGetResult(result);
                }

                // delete the user entry
                query = "DELETE FROM [@QUALARO_WEBUSERS] WHERE [DocEntry] = ?";
                query.AddParams(webUserId);
                result = transaction.RunNonQuery(query);
                if (!result.Success)
                {
                    return LogErrorGetResult(result);
                }

                return result;
            }, IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Dispatches on the user type; All matches either login column, and an unlisted enum value
        /// fails with id 0.
        /// </summary>
        public Result<int> GetWebUserId(string login, WebUserType userType)
        {
            ScalarResult<int> result;
            switch (userType)
            {
                case WebUserType.SapUser:
                    result = GetWebUserId_SapUser(login);
                    break;
                case WebUserType.Customer:
                    result = GetWebUserId_Customer(login);
                    break;
                case WebUserType.All:
                    result = GetWebUserId_All(login);
                    break;
                default:
                    return Result.Fail($"Unknown {nameof(WebUserType)}: {userType}", 0);
            }

            return WrapOrLog(result);
        }

        /// <summary>
        /// Without a database argument, GetDatabase chooses one for the web-users table;
        /// CreateWebUser passes its transaction so the lookup runs inside it.
        /// </summary>
        private ScalarResult<int> GetWebUserId_SapUser(string login, IDatabase database = null)
        {
            if (database == null)
                database = GetDatabase("@QUALARO_WEBUSERS");
            
            Query query = "SELECT [DocEntry] FROM [@QUALARO_WEBUSERS] WHERE [U_SboUsername] = ?";
            query.AddParams(login);
            return database.RunScalarQuery<int>(query);
        }

        private ScalarResult<int> GetWebUserId_Customer(string login, IDatabase database = null)
        {
            if (database == null)
                database = GetDatabase("@QUALARO_WEBUSERS");
            
            Query query = "SELECT [DocEntry] FROM [@QUALARO_WEBUSERS] WHERE [U_Email] = ?";
            query.AddParams(login);
            return database.RunScalarQuery<int>(query);
        }

        /// <summary>
        /// The login is bound twice, once for each placeholder; GetWebUserId calls this without a
        /// transaction.
        /// </summary>
        private ScalarResult<int> GetWebUserId_All(string login, OdbcTransaction transaction = null)
        {
            Query query =
                "SELECT [DocEntry] FROM [@QUALARO_WEBUSERS] WHERE  [U_SboUsername] = ? OR [U_Email] = ?";
            query.AddParams(login, login);
            return SapDatabase.RunScalarQuery<int>(query, transaction);
        }

        public Result<string> GetWebUserPasswordHash(int webUserId)
        {
            Query query = $@"SELECT [U_Password] FROM [@QUALARO_WEBUSERS] WHERE [DocEntry] = ?";
            query.AddParams(webUserId);
            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query), false);
        }

        /// <summary>
        /// Reads all SAP users ordered by code; a failed query is not reported and yields an empty
        /// list.
        /// </summary>
        public List<SapUserNamesData> GetSapUserNames()
        {
            var users = new List<SapUserNamesData>();

            Query query = $@"SELECT [USER_CODE], [U_NAME], [GROUPS] FROM [OUSR] ORDER BY [USER_CODE]";

            BufferedResultIterator userResults = SapDatabase.RunQuery(query);
            if (userResults.Success)
            {
                foreach (Row row in userResults)
                {
                    var user = new SapUserNamesData();
                    user.Code = row.Get<string>("USER_CODE", null);
                    user.Name = row.Get<string>("U_NAME", null);
                    string groups = row.Get<string>("GROUPS", null);
                    // IsActive is derived from the GROUPS text. For example, "99" gives false,
                    // while any other value, including null, gives true.
                    user.IsActive = groups != "99";
                    users.Add(user);
                }
            }

            return users;
        }

        /// <summary>
        /// Public entry point that lets the internal overload choose its database.
        /// </summary>
        public Result<bool> IsArchiveIdValid(int archiveId)
        {
            return IsArchiveIdValid(archiveId, null);
        }

        internal Result<bool> IsArchiveIdValid(int archiveId, IDatabase database)
        {
            // Ids below 1 are reported as invalid without querying.
            if (archiveId < 1)
                return Result.Wrap(false);

            if (database == null)
                database = GetDatabase("@QUALARO_ARCHIVE");

            // The EXISTS expression always yields exactly one value, 1 or 0, selected from DUMMY.
            ScalarResult<int> result = database.RunScalarQuery<int>(
                "SELECT CASE WHEN EXISTS (SELECT 1 FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ?) THEN 1 ELSE 0 END FROM DUMMY".AddParams(
                    archiveId));
            if (!result.Success)
                return LogErrorGetResult(result, false);
            // A missing or null scalar is treated as a failure here, unlike IsArchivePdfa and
            // IsArchiveLinked, which map it to false.
            if (!result.HasResult || result.IsNull)
                return Result.Fail("Could not read from DB", false);
            return Result.Wrap(result.Value == 1);
        }

        /// <summary>
        /// Rejects object types below 1 and external types, loads the table row definition, and
        /// requires it to expose a customer column. It then fills the primary keys from the SboId
        /// and refreshes only that column. Every failure path returns string.Empty as the value.
        /// </summary>
        public Result<string> GetCardCode(SboId sboId)
        {
            if ((int) sboId.ObjType < 1 || LookUp.IsExternalObjType(sboId.ObjType))
                return Result.Fail($"ObjType {sboId.ObjType} does not provide a CardCode", string.Empty);

            var tableResult = GetTableRow(sboId.ObjType);
            if (!tableResult.Success)
                return LogErrorGetResult(tableResult, string.Empty);

            var table = tableResult.Value;
            if (!(table is ICustomerColumn customerTable))
                return Result.Fail($"ObjType {sboId.ObjType} does not provide a CardCode", string.Empty);

            Result setResult = table.SetPrimaryKeys(sboId.Keys);
            if (!setResult.Success)
                return LogErrorGetResult(setResult, string.Empty);

            QueryResult result = Refresh(table, customerTable.GetCustomerColumn());
            return WrapOrLog(result, customerTable.GetCustomer());
        }

        /// <summary>
        /// Reports true only when the type is internal and its row definition implements
        /// ICustomerColumn.
        /// </summary>
        public Result<bool> HasCardCode(QualaroObjTypes objType)
        {
            if ((int) objType < 1 || LookUp.IsExternalObjType(objType))
                return Result.Wrap(false);

            Result<TableDefinitionBase> tableResult = GetTableRow(objType);
            // If the lookup failed and Value is null, the type test is false, so the value is
            // false and WrapOrLog receives the failed result.
            return WrapOrLog(tableResult, tableResult.Value is ICustomerColumn);
        }

        /// <summary>
        /// A stored U_PdfType above 10 means PDF/A. For example, 11 gives true and 10 gives false;
        /// a missing row or null value gives false rather than a failure.
        /// </summary>
        public Result<bool> IsArchivePdfa(int archiveId)
        {
            if (archiveId < 1)
                return Result.Wrap(false);

            ScalarResult<int> result =
                SapDatabase.RunScalarQuery<int>(
                    "SELECT [U_PdfType] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry]=?".AddParams(archiveId));
            if (!result.Success)
                return LogErrorGetResult(result, false);
            if (!result.HasResult || result.IsNull)
                return Result.Wrap(false);
            return Result.Wrap(result.Value > 10);
        }

        /// <summary>
        /// Any link row whose ObjType is non-zero counts as linked; no row or a null value gives
        /// false.
        /// </summary>
        public Result<bool> IsArchiveLinked(int archiveId)
        {
            if (archiveId < 1)
                return Result.Wrap(false);

            ScalarResult<int> result =
                SapDatabase.RunScalarQuery<int>(
                    "SELECT [U_ObjType] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId]=?".AddParams(archiveId));
            if (!result.Success)
                return LogErrorGetResult(result, false);
            if (!result.HasResult || result.IsNull)
                return Result.Wrap(false);
            return Result.Wrap(result.Value != 0);
        }

        /// <summary>
        /// Reads the version from the newest DBVERSION row by DocEntry.
        /// </summary>
        public Result<Version> GetDbVersion()
        {
            ScalarResult<string> result =
                SapDatabase.RunScalarQuery<string>(
                    "SELECT TOP 1 [U_Version] FROM [@QUALARO_DBVERSION] ORDER BY [DocEntry] DESC");
            // A failure is logged but not returned, so the code falls through to the fallback
            // version.
            if (!result.Success)
                LogErrorGetResult(result);
            // Anything unreadable or unparsable maps to 0.0.0.0. Version.TryParse needs at least
            // major.minor: for example, "2.5" parses, while "2" yields the fallback.
            if (!result.HasResult || result.IsNull || !Version.TryParse(result.Value, out var version))
                return Result.Wrap(new Version(0, 0, 0, 0));
            return Result.Wrap(version);
        }

        /// <summary>
        /// Error codes: -2 when loading the definition, setting keys or refreshing fails, and -1
        /// when the table has no DocNum column. Only the DocNum column is loaded by the refresh.
        /// </summary>
        public Result<string> GetDocNum(SboId sboId)
        {
            string tableName = LookUp.GetTableName(sboId.ObjType);
            Result<TableDefinitionBase> table = TableDefinitionBase.GetTableRow(tableName);
            if (!table.Success)
                return LogErrorGetResult(-2, table, (string) null);

            if (!(table.Value is IDocNumColumn docNumTable))
                return new Result<string>(null, -1,
                    "Table " + tableName + " does not have a defined DocNum field", null);

            Result setResult = table.Value.SetPrimaryKeys(sboId.Keys);
            if (!setResult.Success)
                return LogErrorGetResult(-2, setResult, (string) null);

            QueryResult result = Refresh(table.Value, docNumTable.GetDocNumColumn());

            if (!result.Success)
                return LogErrorGetResult(-2, result, (string) null);
            return Result.Wrap(docNumTable.GetDocNum());
        }

        /// <summary>
        /// Lists active outgoing payment methods assigned to the business partner in CRD2, keyed by
        /// method code.
        /// </summary>
        public Result<Dictionary<string, string>> GetOutgoingPaymentMethods(string cardCode)
        {
            var list = new Dictionary<string, string>();
            Query query = @"
SELECT 
    [PayMethCod],
    [Descript]
FROM [OPYM] AS [O]
INNER JOIN [CRD2] AS [C]
    ON [C].[PymCode] = [O].[PayMethCod]
WHERE
    [O].[Type] = 'O'
    AND
    [C].[CardCode] = ?
    AND
    [O].[Active] = 'Y'";
            query.AddParams(cardCode);
            BufferedResultIterator results = SapDatabase.RunQuery(query);
            // A failed query or zero rows returns the empty dictionary, and the success flag is
            // carried over from the query.
            if (!results.Success || results.RowCount == 0)
                return WrapOrLog(new Result<Dictionary<string, string>>(list, results.Success, results.Message,
                                                                        results.Exception));

            foreach (Row row in results)
                list.Add(row.Get<string>(0, null), row.Get<string>(1, null));

            return Result.Wrap(list);
        }

        /// <summary>
        /// Returns every payment term keyed by GroupNum; a null GroupNum becomes key 0, and the
        /// same zero-row and duplicate-key rules apply as for payment methods.
        /// </summary>
        public Result<Dictionary<int, string>> GetPaymentTerms()
        {
            var list = new Dictionary<int, string>();
            const string query = @"
SELECT 
    [GroupNum],
    [PymntGroup]
FROM [OCTG]";
            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success || results.RowCount == 0)
                return WrapOrLog(new Result<Dictionary<int, string>>(list, results.Success, results.Message,
                                                                     results.Exception));

            foreach (Row row in results)
                list.Add(row.Get<int>(0, 0), row.Get<string>(1, null));

            return Result.Wrap(list);
        }

        public Result<List<string>> GetStampsNameList()
        {
            Query query = "SELECT [Name] FROM [@QUALARO_USERSTAMPS]";
            BufferedResultIterator result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, (List<string>) null);
            }

            // The capacity is preset to the row count; rows with a null Name are skipped, so the
            // list can be shorter.
            var list = new List<string>(result.RowCount);
            foreach (Row row in result)
            {
                if (!row.IsNull("Name"))
                {
                    list.Add(row.Get<string>("Name", null));
                }
            }

            return Result.Wrap(list);
        }
    }
}
