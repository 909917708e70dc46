/*
 * Reads and writes SAP Business One tables and the add-on's own tables through two connections:
 * SapDatabase and QualaroDatabase. It covers object counts, default categories per object type,
 * the pre-system row, print GUID columns on SAP documents, recipient queries and the print queue.
 * Each query's outcome is turned into a Result by the base-class helpers (LogErrorGetResult,
 * WrapOrLog, WrapOrLogScalar), which log the failure and hand back a fallback value. Some methods
 * chain calls: CheckPreSystems can fall through to UpdatePreSystems, and GetSetPrintGuid calls
 * GetPrintGuid and then UpdatePrintGuid when no valid GUID is stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        private Result<bool> DoesObjectTypeExist(QualaroObjTypes objectType,
            IDatabase database)
        {
            if (database == null)
                database = GetDatabase("@QUALARO_OBJTYPES");
            Query query = (Query)"SELECT COUNT(1) FROM [@QUALARO_OBJTYPES] WHERE [DocEntry] = ?";
            query.AddParams((int)objectType);
            ScalarResult<int> r = database.RunScalarQuery<int>(query);

            // On failure the error is logged and false comes back as the value, so callers must
            // check Success to tell "not found" from "query failed".
            if (!r.Success)
                return LogErrorGetResult(r, false);

            return Result.Wrap(r.Value > 0);
        }

        /// <summary>
        /// Counts every row of the SAP table that LookUp maps the object type to. The table name
        /// goes into the bracketed identifier text because identifiers cannot be sent as ?
        /// parameters. A failed query gives 0 as the value.
        /// </summary>
        public Result<int> CountObjectsSapB1(QualaroObjTypes objType)
        {
            string tableName = LookUp.GetTableName(objType);
            Query query = (Query)$"SELECT COUNT(1) FROM [{tableName}]";
            ScalarResult<int> r = SapDatabase.RunScalarQuery<int>(query);
            if (!r.Success)
                return LogErrorGetResult(r, 0);

            return Result.Wrap(r.Value);
        }

        /// <summary>
        /// Counts archive link rows for one object type. Although the table is an add-on table, the
        /// query runs on SapDatabase.
        /// </summary>
        public Result<int> CountObjectsArchive(QualaroObjTypes objType)
        {
            Query query = (Query)"SELECT COUNT(1) FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ObjType] = ?";
            query.AddParams((int)objType);
            ScalarResult<int> r = SapDatabase.RunScalarQuery<int>(query);
            if (!r.Success)
                return LogErrorGetResult(r, 0);

            return Result.Wrap(r.Value);
        }

        /// <summary>
        /// The LEFT JOIN keeps the object type row even when its default category has no matching
        /// category row, in which case the name comes back null.
        /// </summary>
        public Result<Category> GetDefaultCategoryOfObjectType(QualaroObjTypes objectType)
        {
            Query query = @"
SELECT
    [O].[U_DefaultCategory],
    [C].[U_CategoryName]
FROM [@QUALARO_OBJTYPES] AS [O]
LEFT JOIN [@QUALARO_CATEGORY] AS [C]
    ON [C].[DocEntry] = [O].[U_DefaultCategory]
WHERE
    [O].[DocEntry] = ?"
                .AddParams(objectType);

            QueryResult<Row> result = SapDatabase.RunFirstRowQuery(query);
            if (!result.Success)
                return LogErrorGetResult<Category>(result);

            // A NULL default category gives a successful result whose value is null, which is
            // distinct from a failed query.
            if (result.Value.IsNull("U_DefaultCategory"))
                return Result.Wrap<Category>(null);

            return Result.Wrap(new Category
            {
                Id = result.Value.Get("U_DefaultCategory", 0),
                Name = result.Value.Get("U_CategoryName")
            });
        }

        public Result<Category> GetDefaultCategoryOfArchivesObjectType(int archiveId)
        {
            Query query = @"
SELECT
    [O].[U_DefaultCategory],
    [C].[U_CategoryName]
FROM  [@QUALARO_B1TOARCHIVE] AS [B1]
JOIN [@QUALARO_OBJTYPES] AS [O]
    ON [O].[DocEntry] = [B1].[U_ObjType]
LEFT JOIN [@QUALARO_CATEGORY] AS [C]
    ON [C].[DocEntry] = [O].[U_DefaultCategory]
WHERE [B1].[U_ArchiveId] = ?"
                .AddParams(archiveId);

            QueryResult<Row> result = SapDatabase.RunFirstRowQuery(query);
            if (!result.Success)
                return LogErrorGetResult<Category>(result);

            if (result.Value.IsNull("U_DefaultCategory"))
                return Result.Wrap<Category>(null);

            return Result.Wrap(new Category
            {
                Id = result.Value.Get("U_DefaultCategory", 0),
                Name = result.Value.Get("U_CategoryName")
            });
        }

        /// <summary>
        /// Returns every object type paired with its default category. For example, a type with
        /// U_DefaultCategory 3 gives (type, Category{Id 3, Name from the joined row}), and a type
        /// with NULL gives (type, null).
        /// </summary>
        public Result<(ObjectType, Category)[]> GetObjectTypesWithDefaultCategory()
        {
            string q = @"
SELECT
    [O].[DocEntry],
    [O].[U_Name],
    [O].[U_DefaultCategory],
    [C].[U_CategoryName]
FROM [@QUALARO_OBJTYPES] AS [O]
LEFT JOIN [@QUALARO_CATEGORY] AS [C]
    ON [C].[DocEntry] = [O].[U_DefaultCategory]";

            BufferedResultIterator result = SapDatabase.RunQuery((Query)q);
            if (!result.Success)
                return LogErrorGetResult<(ObjectType, Category)[]>(result);

            List<(ObjectType, Category)> list = new List<(ObjectType, Category)>();
            foreach (Row row in result)
            {
                ObjectType obj = new ObjectType
                {
                    Id = row.Get("DocEntry", 0),
                    Name = row.Get("U_Name")
                };
                // The category is built only when the type's default category column is not NULL;
                // the name alone is not used to decide.
                Category cat = row.IsNull("U_DefaultCategory")
                    ? null
                    : new Category { Id = row.Get("U_DefaultCategory", 0), Name = row.Get("U_CategoryName") };

                list.Add((obj, cat));
            }

            return Result.Wrap(list.ToArray());
        }

        /// <summary>
        /// Sets or clears an object type's default category. A null categoryId writes SQL NULL.
        /// </summary>
        public Result UpdateObjectTypeDefaultCategory(int objectTypeId, int? categoryId)
        {
            // The (object) cast gives both operands of ?? a common type, because int? and DBNull
            // have none. For example, 5 is boxed as 5 and null becomes DBNull.Value.
            object categoryObject = categoryId ?? (object)DBNull.Value;
            // Parameters bind in the order of the ? marks: category first, then the object type
            // id.
            Query query = @"
UPDATE [@QUALARO_OBJTYPES]
SET [U_DefaultCategory] = ?
WHERE [DocEntry] = ?"
                .AddParams(categoryObject, objectTypeId);

            CommandResult res = SapDatabase.RunNonQuery(query);

            return WrapOrLog(res);
        }

        #region PreSystems
        /// <summary>
        /// Inserts a pre-system row through the base Insert helper.
        /// </summary>
        public Result CreatePreSystems(string preSystemName, Guid erpGuid, string description, bool active)
        {
            PRESYSTEMSRow row = new PRESYSTEMSRow
            {
                PreSystemName = preSystemName,
                DBDescription = description,
                ErpIdentifier = erpGuid.ToString().ToLowerInvariant(),
                Active = active
            };

            CommandResult r = Insert(row);

            return WrapOrLog(r);
        }

        ///<summary>Check if PreSystems are ok; if they are empty then return success, a missing description is filled in</summary>
        ///<param name="erpGuid">Guid corresponding to erp_identifier in xml file</param>
        ///<param name="sapDbName">sap database name</param>
        ///<param name="sapDbDescription">sap database description</param>
        ///<returns>success if the database name and erp id in pre systems matches</returns>
        public Result CheckPreSystems(Guid erpGuid, string sapDbName, string sapDbDescription)
        {
            // The arguments are validated before any database access, so an invalid argument never
            // touches the table.
            if (erpGuid.Equals(Guid.Empty))
                return Result.Fail("Argument erpGuid is empty");

            if (Strings.IsNullOrEmpty(sapDbName))
                return Result.Fail("Argument sapDbName is empty");

            if (Strings.IsNullOrEmpty(sapDbDescription))
                return Result.Fail("Argument sapDbDescription is empty");

            // The table is expected to hold at most one row. An empty table counts as success
            // because there is nothing to compare, and two or more rows fail.
            QueryResult<List<PRESYSTEMSRow>> all = SelectAllResults<PRESYSTEMSRow>();
            if (!all.Success)
                return LogErrorGetResult(all);

            if (all.Value.Count == 0)
                return Result.SuccessResult;

            if (all.Value.Count > 1)
                return Result.Fail("MultipleEntriesInPresystems");

            PRESYSTEMSRow first = all.Value[0];
            // The GUID comparison ignores case, so a stored identifier in upper case still
            // matches.
            if (!erpGuid.ToString().Equals((string)first.ErpIdentifier, StringComparison.InvariantCultureIgnoreCase))
                return Result.Fail("PreSystemsErpIdentifierDoesNotMatchGuid");

            // The database name must match exactly, including case.
            if (!sapDbName.Equals((string)first.PreSystemName, StringComparison.InvariantCulture))
                return Result.Fail("PreSystemNameDoesNotMatchDatabaseName");

            // A NULL or empty stored description is filled in by UpdatePreSystems instead of being
            // compared. That update builds its row with Id 1.
            if (first.DBDescription.IsNull || Strings.IsNullOrEmpty(first.DBDescription.Value))
                return UpdatePreSystems(erpGuid, sapDbName, sapDbDescription);

            if (!sapDbDescription.Equals((string)first.DBDescription, StringComparison.InvariantCulture))
                return Result.Fail("PreSystemsDbDescriptionsDoesNotMatch");

            return Result.SuccessResult;
        }

        /// <summary>
        /// Looks up the pre-system name stored for the lower-cased ERP identifier. Fails when no
        /// row matches or the value is NULL.
        /// </summary>
        public Result CheckPreSystemsDbName(Guid erpGuid, string sapDbName)
        {
            ScalarResult<string> nameRes = QualaroDatabase.RunScalarQuery<string>(
                "SELECT [U_PreSystemName] FROM [@QUALARO_PRESYSTEMS] WHERE [U_ErpIdentifier]=?"
                    .AddParams(erpGuid.ToString().ToLowerInvariant()));
            if (!nameRes.Success)
                return LogErrorGetResult(nameRes);

            if (!nameRes.HasResult || nameRes.IsNull)
                return Result.Fail("No database name");

            // string.Equals here is ordinal and case-sensitive.
            if (!nameRes.Value.Equals(sapDbName))
                return Result.Fail("PreSystemNameDoesNotMatchDatabaseName");

            return Result.SuccessResult;
        }

        /// <summary>
        /// Checks the name without an ERP identifier, which requires the table to hold exactly one
        /// row. For example, 0 rows fails with "Empty" and 2 rows fails with "More than one row".
        /// </summary>
        public Result CheckPreSystemsDbName(string sapDbName)
        {
            if (sapDbName == null)
                return Result.Fail("sapDbName is null");

            BufferedResultIterator res = QualaroDatabase.RunQuery(
                (Query)"SELECT [U_PreSystemName] FROM [@QUALARO_PRESYSTEMS]");

            if (!res.Success)
                return LogErrorGetResult(res);

            if (res.RowCount < 1)
                return Result.Fail("Empty @QUALARO_PRESYSTEMS");
            if (res.RowCount > 1)
                return Result.Fail("More than one row in @QUALARO_PRESYSTEMS");

            string nameRes = res[0].Get("U_PreSystemName");
            if (!sapDbName.Equals(nameRes, StringComparison.InvariantCulture))
                return Result.Fail($"Name does not match, found {nameRes.QuoteOrNull()}");

            return Result.SuccessResult;
        }

        /// <summary>
        /// Follows the same pattern as CheckPreSystemsDbName(Guid, string), but compares the stored
        /// database description.
        /// </summary>
        public Result CheckPreSystemsCompanyName(Guid erpGuid, string sapDbDescription)
        {
            ScalarResult<string> dbDescRes = QualaroDatabase.RunScalarQuery<string>(
                "SELECT [U_DBDescription] FROM [@QUALARO_PRESYSTEMS] WHERE [U_ErpIdentifier]=?"
                    .AddParams(erpGuid.ToString().ToLowerInvariant()));
            if (!dbDescRes.Success)
                return LogErrorGetResult(dbDescRes);

            if (!dbDescRes.HasResult || dbDescRes.IsNull)
                return Result.Fail("No database description");

            if (!dbDescRes.Value.Equals(sapDbDescription))
                return Result.Fail("PreSystemsDbDescriptionsDoesNotMatch");

            return Result.SuccessResult;
        }

        /// <summary>
        /// Updates erp_identifier, SAP Database Name and SAP Database Description in the PreSystems table
        /// </summary>
        /// <param name="erpGuid">GUID from SAP Database</param>
        /// <param name="sapDbName">Database Name from SAP Database</param>
        /// <param name="sapDbDescription">Database description from SAP Database</param>
        public Result UpdatePreSystems(Guid erpGuid, string sapDbName, string sapDbDescription = "")
        {
            // The row always targets Id 1, the same default that GetPreSystem reads.
            PRESYSTEMSRow row = new PRESYSTEMSRow
            {
                Id = 1,
                ErpIdentifier = erpGuid.ToString().ToLowerInvariant(),
                PreSystemName = sapDbName
            };

            // A blank description, including the default "", leaves DBDescription unassigned on
            // the row instead of writing an empty value.
            if (!Strings.IsNullOrWhiteSpace(sapDbDescription))
                row.DBDescription = sapDbDescription;

            CommandResult r = Update(row);

            return WrapOrLog(r);
        }

        /// <summary>
        /// Returns the DocEntry (PreSystemsID) of the pre system with the given ERP identifier from the PreSystems table
        /// </summary>
        /// <returns>Result of PreSystemsID as an integer</returns>
        public Result<int> GetPreSystemId(Guid byPreSystem)
        {
            // LOWER on the column lets stored identifiers in any case match the parameter, which
            // Guid.ToString already produces in lower case.
            Query query = "SELECT [DocEntry], [U_PreSystemName] FROM [@QUALARO_PRESYSTEMS] WHERE LOWER([U_ErpIdentifier]) = ? ";
            query.Param(byPreSystem.ToString().ToOdbc());

            BufferedResultIterator r = QualaroDatabase.RunQuery(query);
            // A failed query and an empty result both give 0 as the value, so 0 means no id was
            // found.
            if (!r.Success || r.RowCount == 0)
                return WrapOrLog(r, 0);

            // If several rows share the identifier, the first one returned wins.
            return Result.Wrap(r.First().Get("DocEntry", 0));
        }

        public Result<string> GetPreSystemDescription()
        {
            // TOP 1 has no ORDER BY, so it returns the description of whichever row the server
            // yields first. This relies on the single-row rule that the checks above enforce.
            string q = "SELECT TOP 1 [U_DBDescription] FROM [@QUALARO_PRESYSTEMS]";

            ScalarResult<string> r = QualaroDatabase.RunScalarQuery<string>(q);

            return WrapOrLog(r);
        }

        public Result<bool> DoesPreSystemExists(int iPreSystemId)
        {
            Query query = "SELECT COUNT(*) FROM [@QUALARO_PRESYSTEMS] WHERE [DocEntry] = ?";
            query.Param(iPreSystemId.ToOdbc());

            ScalarResult<int> r = QualaroDatabase.RunScalarQuery<int>(query);

            // The count is mapped to true when at least one row has that DocEntry.
            return WrapOrLogScalar(r, (value) => value > 0);
        }

        ///<summary>Returns the erp id from pre systems</summary>
        ///<param name="byPreSystemId">DocEntry of the pre system</param>
        ///<returns cref="Guid">the erpID</returns>
        public Result<Guid> GetErpId(int byPreSystemId)
        {
            Query query = @"SELECT [U_ErpIdentifier] 
            FROM [@QUALARO_PRESYSTEMS]
            WHERE [DocEntry] = ? "
                .AddParams(byPreSystemId);

            ScalarResult<string> s = QualaroDatabase.RunScalarQuery<string>(query);

            // Guid.Parse converts the stored text and throws on text that is not a GUID.
            return WrapOrLogScalar(s, Guid.Parse);
        }

        /// <summary>
        /// Returns true if Archive is active, false if not
        /// </summary>
        /// <returns>if Archive is active</returns>
        public Result<bool> IsArchiveActive()
        {
            // Has no WHERE clause, so it reads U_Active from the table's single pre-system row.
            ScalarResult<string> r = QualaroDatabase.RunScalarQuery<string>(
                (Query)"SELECT [U_Active] FROM [@QUALARO_PRESYSTEMS]");

            // Only the exact string "Y" means active. Any other value, including lower-case "y",
            // is false.
            return WrapOrLogScalar(r, (s) => s == "Y");
        }

        /// <summary>
        /// Deletes Pre Systems row by erpGUID
        /// </summary>
        /// <param name="erpGuid">GUID which corresponds to the corresponding erp_identifier in the xml file</param>
        /// <returns>success if delete was good</returns>
        public Result DeletePreSystems(Guid erpGuid)
        {
            Query query = "DELETE FROM [@QUALARO_PRESYSTEMS] WHERE [U_ErpIdentifier] = ?";
            // Guid.ToString already yields lower case, matching the form that CreatePreSystems and
            // UpdatePreSystems store.
            query.AddParams(erpGuid.ToString());

            // The command result is returned directly instead of passing through WrapOrLog like
            // the other writers.
            return QualaroDatabase.RunNonQuery(query);
        }

        #endregion

        /// <summary>
        /// Defaults to id 1, the row that UpdatePreSystems writes.
        /// </summary>
        public Result<PreSystem> GetPreSystem(int presystemId = 1)
        {
            Query query =
                "SELECT [DocEntry], [U_DBDescription] , [U_ErpIdentifier] , [U_PreSystemName] , [U_Active]  FROM [@QUALARO_PRESYSTEMS] WHERE [DocEntry] = ?";
            query.AddParams(presystemId);

            BufferedResultIterator r = QualaroDatabase.RunQuery(query);

            // Zero rows or more than one row both fail with a default PreSystem value.
            if (r.RowCount < 1)
                return Result.Fail($"PreSystem {presystemId} not found", default(PreSystem));

            if (r.RowCount > 1)
                return Result.Fail($"More PreSystems with Id {presystemId}", default(PreSystem));

            Row row = r[0];
            PreSystem ps = new PreSystem();
            // Columns are read by position, so the indexes 0 to 4 must follow the SELECT list
            // order: DocEntry, description, ERP identifier, name, active.
            ps.DocEntry = row.Get(0, 0);
            ps.DbDescription = row.Get(1);
            string erpId = row.Get(2);
            // new Guid(string) throws when the stored identifier is NULL or not a GUID.
            ps.ErpIdentifier = new Guid(erpId);
            ps.PreSystemName = row.Get(3);
            string active = row.Get(4);
            ps.Active = active == "Y";

            return Result.Wrap(ps);
        }

        /// <summary>
        /// Resolves the object type's SAP table name and checks that table.
        /// </summary>
        public Result<bool> HasPrintGuid(QualaroObjTypes objType)
        {
            return HasPrintGuid(LookUp.GetTableName(objType));
        }

        /// <summary>Indicates whether the specified table of the backing database has the print GUID column</summary>
        public Result<bool> HasPrintGuid(string tableName)
        {
            // A null table name returns early without touching the database.
            if (tableName == null)
                return new Result<bool>(false, false, "No table name");

            // Looks in the SAP user-field table CUFD for a field with alias CKSDMSPRINTGUID on the
            // given table; at least one row means the column exists.
            Query query =
                "SELECT COUNT(1) FROM [CUFD] WHERE [AliasID] = 'CKSDMSPRINTGUID' AND [TableID] = ?"
                    .AddParams(tableName);

            ScalarResult<int> res = SapDatabase.RunScalarQuery<int>(query);
            if (!res.Success)
                return LogErrorGetResult(res, false);

            // A query with no result is treated as "no column" rather than as an error.
            if (!res.HasResult)
                return Result.Wrap(false);

            if (res.Value >= 1)
                return Result.Wrap(true);

            return Result.Wrap(false);
        }

        /// <summary>Returns the print GUID column value for the specified document</summary>
        public Result<Guid> GetSetPrintGuid(SboId id)
        {
            // Same as the overload below, but discards whether a new GUID was generated.
            return GetSetPrintGuid(id, out _);
        }

        /// <summary>Returns the print GUID column value for the specified document</summary>
        internal Result<Guid> GetPrintGuid(SboId id)
        {
            // Reads U_CKSDMSPRINTGUID for one document and reports through the result code. -2
            // means the query failed, -1 means the value is missing or not a valid GUID, and a
            // wrapped GUID means success. GetSetPrintGuid depends on these codes.
            string tableName = LookUp.GetTableName(id.ObjType);

            Query query = (Query)$"SELECT [U_CKSDMSPRINTGUID] FROM [{tableName}] WHERE ";
            // GeneratePrimaryKeyWhereClause supplies the condition that selects the single
            // document identified by the SboId.
            query += GeneratePrimaryKeyWhereClause(id);

            ScalarResult<string> res = SapDatabase.RunScalarQuery<string>(query);
            if (!res.Success)
                return new Result<Guid>(Guid.Empty, -2, res.Message, res.Exception);

            // TryParse returns false on null or empty text, so an unset column also ends up as
            // code -1.
            if (Guid.TryParse(res.Value, out Guid guid))
                return Result.Wrap(guid);

            return new Result<Guid>(Guid.Empty, -1, "Not a valid GUID", null);
        }

        /// <summary>Updates the print GUID column of the specified SBO document</summary>
        internal CommandResult UpdatePrintGuid(SboId sboId, Guid newGuid)
        {
            string tableName = LookUp.GetTableName(sboId.ObjType);

            // The table name is placed in the text, while the GUID goes through a ? parameter.
            Query query = (Query)$"UPDATE [{tableName}] SET [U_CKSDMSPRINTGUID]=? ";
            query.AddParams(newGuid.ToString());
            // The SET value is added before the WHERE clause is appended, so its ? comes first in
            // the statement.
            query += (Query)" WHERE " + GeneratePrimaryKeyWhereClause(sboId);

            return SapDatabase.RunNonQuery(query);
        }

        /// <summary>Returns the print GUID column value for the specified document</summary>
        public Result<Guid> GetSetPrintGuid(SboId id, out bool generatedNewGuid)
        {
            // Returns the document's stored print GUID, or writes and returns a fresh one when
            // none can be read. The out flag is set to true only after a new GUID has actually
            // been written.
            generatedNewGuid = false;
            Result<Guid> res = GetPrintGuid(id);

            // Codes below -1 (query failure) are logged, but execution continues and a new GUID is
            // still written.
            if (res.Code < -1)
                LogFailedGetSuccess(res);

            // Code -1 (no valid GUID stored) falls through. For example, an empty column gives -1,
            // a new GUID is stored, and generatedNewGuid becomes true.
            if (res.Code > -1) // above zero is also fine
                return Result.Wrap(res.Value);

            Guid newGuid = Guid.NewGuid();

            CommandResult upRes = UpdatePrintGuid(id, newGuid);

            // If the write fails, Guid.Empty is returned and generatedNewGuid stays false.
            if (!upRes.Success)
                return LogErrorGetResult(upRes, Guid.Empty);

            generatedNewGuid = true;
            return Result.Wrap(newGuid);
        }

        /// <summary>Gets an ADP1 entry of the specified sbo object type</summary>
        public Result<ADP1Row> GetEmailPreference(QualaroObjTypes objType)
        {
            // Returns the first ADP1 row whose ObjType equals the given object type.
            return WrapOrLog(SelectFirstResultWhere<ADP1Row>(
                "WHERE [ObjType]=?"
                    .AddParams(objType)));
        }

        /// <summary>Replaces placeholders in query, runs, and returns mail address + target language</summary>
        public Result<Dictionary<string, string>> ExecuteRecipientsQuery(string query, SboId sboId)
        {
            // key = email address, value = language
            Dictionary<string, string> recipients = new Dictionary<string, string>(0);

            // The caller's SQL has its placeholders filled with values from the document that
            // sboId identifies, before it runs on SapDatabase.
            Result<Query> replaced = ReplacePlaceholdersWithDocumentValues(query, sboId);
            if (!replaced.Success)
                return LogErrorGetResult(replaced, recipients);

            BufferedResultIterator res = SapDatabase.RunQuery(replaced.Value);
            if (!res.Success)
                return LogErrorGetResult(res, recipients);

            // The query must return exactly three columns: e-mail address, language and an integer
            // priority.
            if (res.FieldCount != 3)
                return Result.Fail("Query did not return exactly three columns", recipients);

            try
            {
                // Only rows with a non-blank address count towards the highest priority. If there
                // are none, Max on the empty sequence throws InvalidOperationException, which the
                // catch below logs, and the empty dictionary is returned.
                int maxPriority = res
                    .Where(r => !Strings.IsNullOrWhiteSpace(r.Get(0))).Max(r => r.Get(2, 0));
                // Keeps only rows at the highest priority. For example, rows (A, de, 1), (B, en,
                // 2) and (C, fr, 2) yield {B: en, C: fr}.
                IEnumerable<Row> maxRows = res.Where(r => r.Get(2, 0) == maxPriority);
                foreach (Row mr in maxRows)
                {
                    string email = mr.Get(0);
                    if (Strings.IsNullOrWhiteSpace(email))
                        continue;

                    // An address that appears twice keeps the language of its last row, and a NULL
                    // language becomes an empty string.
                    recipients[email] = mr.Get(1, string.Empty);
                }
            }
            catch (Exception ex)
            {
                return LogExceptionGetResult(ex, recipients);
            }

            return Result.Wrap(recipients);
        }

        #region print queue

        /// <summary>
        /// Reads print queue rows inside a ReadCommitted transaction on SapDatabase. Without types,
        /// every row is returned. With types, they are de-duplicated, converted by
        /// Enums.ToIntString, sorted and joined into an IN list, so passing the same type twice
        /// puts it into the list once.
        /// </summary>
        public Result<List<PRINTQUEUERow>> LoadPrintQueue(
            params PrintQueueEntryType[] filterByType)
        {
            // The list starts empty, so a failed read still yields an empty list as the value
            // rather than null.
            List<PRINTQUEUERow> rows = new List<PRINTQUEUERow>(0);

            return WrapOrLog(
                RunInTransaction(SapDatabase,
                    transaction =>
                    {
                        Query whereClause = new Query();
                        if (filterByType != null && filterByType.Length != 0)
                        {
                            whereClause =
                                (Query)
                                $"WHERE [U_EntryType] IN ({Strings.Join(filterByType.Distinct().Select(e => Enums.ToIntString(e)).OrderBy(i => i), ", ")})";
                        }

                        QueryResult<List<PRINTQUEUERow>> r = SelectAllResultsWhere<PRINTQUEUERow>(
                            whereClause, transaction);
                        // The closure writes the outer list only on success. That list is then the
                        // value WrapOrLog returns with the transaction's outcome.
                        if (r.Success)
                            rows = r.Value;

                        return r;
                    }, System.Data.IsolationLevel.ReadCommitted), rows);
        }

        /// <summary>
        /// Counts print queue rows inside a ReadCommitted transaction, using the same
        /// de-duplicated, sorted IN filter as LoadPrintQueue. Without types, the whole table is
        /// counted.
        /// </summary>
        public Result<int> CountPrintQueue(params PrintQueueEntryType[] filterByType)
        {
            // Stays 0 unless the scalar query inside the transaction succeeds.
            int count = 0;

            return WrapOrLog(
                RunInTransaction(SapDatabase,
                    transaction =>
                    {
                        Query q = (Query)"SELECT COUNT(1) FROM [@QUALARO_PRINTQUEUE]";

                        if (filterByType != null && filterByType.Length != 0)
                        {
                            q += (Query)
                                $" WHERE [U_EntryType] IN ({Strings.Join(filterByType.Distinct().Select(e => Enums.ToIntString(e)).OrderBy(i => i), ", ")})";
                        }

                        Result<int> r = WrapOrLogScalar(transaction.RunScalarQuery<int>(q), false);
                        if (r.Success)
                            count = r.Value;

                        return r;
                    }, System.Data.IsolationLevel.ReadCommitted), count);
        }

        #endregion

    }
}
