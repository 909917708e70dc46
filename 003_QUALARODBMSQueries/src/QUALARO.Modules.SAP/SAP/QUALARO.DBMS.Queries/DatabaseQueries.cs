/*
 * Database queries for archive attachments, SAP ATC1 attachment rows, the B1TOARCHIVE link between
 * archives and SBO objects, and a bank lookup, all as methods on the shared DatabaseQueries class.
 * Most methods build a Query with positional ? placeholders, bind values with AddParams in
 * placeholder order, and run it through SapDatabase. They turn the outcome into a Result through
 * WrapOrLog or LogErrorGetResult, so database errors are logged and returned as failed results
 * instead of being thrown. Table and column names for an SBO object type come from LookUp, so the
 * SQL text changes with the object type. Several updates take an optional transaction so callers
 * can group them, while UpdateArchiveAssignmentsBySboId opens its own through RunInTransaction.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Implementation of reuseable database queries.
    /// </summary>
    public partial class DatabaseQueries : DatabaseController
    {
        #region [======== Attachments ========]

        /// <summary>
        /// Updates the dictionary of an attachment.
        /// </summary>
        /// <returns>Success of failiure.</returns>
        public Result UpdateAttachmentDictionary(int attachmentId, string dictionary)
        {
            // Zero and negative ids are rejected before any SQL is built or run.
            if (attachmentId < 1)
            {
                return Result.Fail("Invalid attachment id");
            }

            // Placeholders bind by position: dictionary fills U_Dictionary and attachmentId fills
            // DocEntry, so the AddParams order must match the placeholder order.
            Query update = "UPDATE [@QUALARO_ATTACHMENTS] SET [U_Dictionary]=? WHERE [DocEntry]=?"
                .AddParams(dictionary, attachmentId);
            CommandResult result = SapDatabase.RunNonQuery(update);

            if (!result.Success)
            {
                return LogErrorGetResult(result);
            }

            // A statement that ran but matched no row is still reported as a failure, so an
            // unknown attachment id reaches the caller as an error.
            if (result.AffectedRows < 1)
            {
                return Result.Fail("No attachments were updated");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Gets a <see cref="GetFileReturn"/>-instance containing files.
        /// </summary>
        /// <returns>If succesful result holds a valid <see cref="GetFileReturn"/>-object.</returns>
        public Result<GetFileReturn> GetFileReturnOfAttachment(int attachmentId)
        {
            // Only the key is set here; FileId, ArchiveId and FileName are read from this object
            // after Refresh has run against it.
            ATTACHMENTSRow attachment = new ATTACHMENTSRow
            {
                Id = attachmentId
            };

            QueryResult refreshResult = Refresh(attachment);
            if (!refreshResult.Success)
            {
                return LogErrorGetResult<GetFileReturn>(refreshResult, null);
            }

            // Casting null to OdbcTransaction selects that overload of SelectFromFiles, and no
            // transaction is passed to it.
            Result<byte[]> fileResult = SelectFromFiles((int)attachment.FileId, (OdbcTransaction)null /*transaction*/);
            if (!fileResult.Success)
            {
                return LogErrorGetResult<GetFileReturn>(fileResult, null);
            }

            // Id carries the file id, and the attachment's own id goes in AttachmentId.
            return Result.Wrap(new GetFileReturn
            {
                Id = (int)attachment.FileId,
                AttachmentId = (int)attachment.Id,
                ArchiveId = (int)attachment.ArchiveId,
                File = fileResult.Value,
                Filename = attachment.FileName,
            });
        }

        /// <summary>
        /// Gets all QUALARO_ATTACHMENTS-entries of an archive.
        /// </summary>
        public Result<List<int>> GetAllAttachmentIds(int archiveId)
        {
            // The archive id is the only parameter, so AddParams is called once.
            Query sql = "SELECT [DocEntry] FROM [@QUALARO_ATTACHMENTS] WHERE [U_ArchiveId] = ?";
            sql.AddParams(archiveId);

            BufferedResultIterator results = SapDatabase.RunQuery(sql);
            if (!results.Success)
            {
                return LogErrorGetResult<List<int>>(results, null);
            }

            // An archive with no attachments yields a successful result holding an empty list.
            var attachments = new List<int>();
            foreach (Row row in results)
            {
                // The column is read by position, and 0 is the fallback handed to Get.
                int attachmentId = row.Get(0, default(int));
                attachments.Add(attachmentId);
            }

            return Result.Wrap(attachments);
        }

        /// <summary>
        /// Gets all QUALARO_ATTACHMENTS-entries of an archive.
        /// </summary>
        public Result<List<ATTACHMENTSRow>> GetAttachments(int archiveId) =>
            WrapOrLog(SelectAllResultsWhere<ATTACHMENTSRow>("WHERE [U_ArchiveId]=?".AddParams(archiveId)));

        #endregion

        #region [======== SAP Attachments ========]

        /// <summary>
        /// Returns the ATC1 rows attached to one SBO object by joining ATC1.AbsEntry to the
        /// attachment field of that object's table and filtering on its primary key.
        /// </summary>
        public Result<List<ATC1Row>> GetSapAttachments(SboId sboId)
        {
            string attachmentFieldName = LookUp.GetAttachmentFieldName(sboId.ObjType);
            // Object types with no attachment field have no ATC1 link, so an empty list is
            // returned as success and no query runs.
            if (attachmentFieldName == null)
            {
                return Result.Wrap(new List<ATC1Row>(0));
            }
            string tableName = LookUp.GetTableName(sboId.ObjType);

            // Table and field names from LookUp are placed into the SQL text in brackets, while
            // the key values go through GeneratePrimaryKeyWhereClause.
            return WrapOrLog(SelectAllResultsWhere<ATC1Row>(
                $" INNER JOIN [{tableName}] ON [ATC1].[AbsEntry]=[{tableName}].[{attachmentFieldName}] WHERE " + GeneratePrimaryKeyWhereClause(sboId, null)));
        }

        /// <summary>
        /// Finds ATC1 attachments of any listed object type that are not yet linked to an archive
        /// and groups them by the owning SboId. A null objTypes means every QualaroObjTypes value,
        /// and docStatusFilter optionally restricts each type to one document status.
        /// </summary>
        public Result<Dictionary<SboId, List<ATC1Row>>> GetUnarchivedSapAttachments(IEnumerable<QualaroObjTypes> objTypes, Dictionary<QualaroObjTypes, string> docStatusFilter)
        {
            List<Query> subQueries = new List<Query>();
            foreach (QualaroObjTypes objtype in objTypes ?? Enums.GetValues<QualaroObjTypes>())
            {
                string attachmentFieldName = LookUp.GetAttachmentFieldName(objtype);
                string docStatusFieldName = LookUp.GetDocStatusFieldName(objtype);

                // Types without an attachment field are skipped, and types whose GetTable fails
                // are skipped too without an error.
                if (attachmentFieldName == null)
                {
                    continue;
                }

                Result<Table> tableResult = GetTable(objtype);
                if (tableResult.Success)
                {
                    // Every subquery must give the same columns for the UNION: AttachmentId, the
                    // object type as a literal, and the key fields from GenerateKeyFields. The
                    // outer query reads them as PrimaryKey1 and PrimaryKey2.
                    Query sub = $"SELECT [{attachmentFieldName}] AS [AttachmentId], {(int)objtype} AS [ObjType], {GenerateKeyFields(objtype, "T")} \r\nFROM [{tableResult.Value.Name}] [T]";

                    // The status filter is added only when the type has a status field and the
                    // caller supplied a non-blank value for that type; otherwise every row of the
                    // table is included.
                    if (!Strings.IsNullOrWhiteSpace(docStatusFieldName)
                        && docStatusFilter != null
                        && docStatusFilter.TryGetValue(objtype, out string value)
                        && !Strings.IsNullOrWhiteSpace(value))
                    {
                        // The parameter name includes the table name, so each subquery's status
                        // parameter stays distinct inside the union.
                        sub.NewLine().Text($"WHERE [T].[{docStatusFieldName}]=?")
                            .AddParams((value, "@DocState_" + tableResult.Value.Name));
                    }

                    subQueries.Add(sub);
                }
            }

            // When no type qualifies, an empty dictionary is returned so an empty UNION is never
            // run.
            if (subQueries.Count < 1)
            {
                //Since we aren't doing WrapOrLog(Wrap) here we can just return a blank result.
                return Result.Wrap(new Dictionary<SboId, List<ATC1Row>>(0));
            }

            Query union = Query.Union(subQueries).Indent(1);

            // The column list comes from the ATC1Row definition with the ATT alias, so every
            // mapped ATC1 column is selected by name for the row mapping below.
            Table table = TableDefinitionBase.GetTable<ATC1Row>();
            string columnList = Query.ListEscapeColumns(
                    from c in table.GetColumns() select c.Name,
                    "ATT"
                );

            Query sql = $"SELECT {columnList}, [SAP].[ObjType], [SAP].[PrimaryKey1], [SAP].[PrimaryKey2] FROM [ATC1] [ATT]";
            sql
                .NewLine()
                .Text("INNER JOIN (").NewLine()
                .Append(union).NewLine()
                .Text(") [SAP] ON [ATT].[AbsEntry]=[SAP].[AttachmentId]");
            // Only attachments whose U_QUALARO_ARCHIVE is still empty are returned, which is what
            // makes them unarchived.
            sql.NewLine().Text("WHERE [ATT].[U_QUALARO_ARCHIVE] IS NULL");

            BufferedResultIterator results = SapDatabase.RunQuery(sql);
            if (!results.Success)
            {
                return LogErrorGetResult<Dictionary<SboId, List<ATC1Row>>>(results, null);
            }

            if (results.RowCount < 1)
            {
                //Since we aren't doing WrapOrLog(Wrap) here we can just return a blank result.
                return Result.Wrap(new Dictionary<SboId, List<ATC1Row>>(0));
            }

            Dictionary<SboId, List<ATC1Row>> map = new Dictionary<SboId, List<ATC1Row>>();
            // The cache is reused across rows; each row overwrites every column key before it is
            // copied, so no value carries over from the previous row.
            Dictionary<string, object> valueCache = new Dictionary<string, object>(table.GetColumnCount());

            foreach (Row row in results)
            {
                foreach (Column column in table.GetColumns())
                {
                    valueCache[column.Name] = row.GetObject(column.Name);
                }

                ATC1Row atc1Row = new ATC1Row();
                atc1Row.UpdateColumnValues(valueCache, true);

                // The SboId is rebuilt from the union's ObjType and key columns, so it identifies
                // the object that owns the attachment.
                SboId sboId = new SboId((QualaroObjTypes)row.Get<int>("ObjType"), new[]
                {
                    row.Get<string>("PrimaryKey1"),
                    row.Get<string>("PrimaryKey2")
                });
                // Rows are grouped under equal SboId keys; for example, two attachments of the
                // same document end up in one list under one key.
                if (!map.TryGetValue(sboId, out List<ATC1Row> atc1Rows))
                {
                    atc1Rows = new List<ATC1Row>();
                    map.Add(sboId, atc1Rows);
                }

                atc1Rows.Add(atc1Row);
            }

            return Result.Wrap(map);
        }

        #endregion

        #region [======== Assignments ========]

        /// <summary>
        /// Reads the authorization data of one archive from its archive row, its B1TOARCHIVE link
        /// and its most recent ARCHIVEQM line.
        /// </summary>
        public Result<AuthorizationInformation> GetAuthorizationInformation(int archiveId)
        {
            // Maps the columns by name. A zero object type stands in when U_ObjType gives no enum
            // value, and UserGroup is the fallback passed to ValidValue.FromDb.
            AuthorizationInformation ToAuthorizationInformation(Row row)
            {
                return new AuthorizationInformation
                {
                    CategoryId = row.Get<int?>("U_CategoryId"),
                    UserAccessId = ValidValue.FromDb(row.Get<string>("U_UserAccessId"), B1TOARCHIVE.UserAccessIds.UserGroup),
                    Type = row.GetEnum("U_ObjType", (QualaroObjTypes)0),
                    BusinessPartner = row.Get<string>("U_CardCode"),
                    Creator = row.Get<string>("U_UserCodeCreator"),
                    Owner = row.Get<string>("U_UserCodeOwner"),
                    GroupId = row.Get<int?>("U_UserGroupId"),
                    QualaroAuthorizer = row.Get<string>("U_TargetUserCode"),
                    QualaroInitiator = row.Get<string>("InitiatorUserCode")
                };
            }

            // The archive id is the only parameter and sits in the INNER JOIN, so an archive
            // without a B1TOARCHIVE row yields no row. The LEFT JOIN keeps only the ARCHIVEQM line
            // with the highest LineId per archive, and its columns are NULL when the archive has
            // no such line.
            Query sql = @"
SELECT
    [A].[U_CategoryId],
    [B1].[U_UserAccessId],
    [B1].[U_ObjType],
    [B1].[U_UserCodeOwner],
    [B1].[U_UserCodeCreator],
    [B1].[U_CardCode],
    [B1].[U_UserGroupId],
    [QM].[U_TargetUserCode],
    [QM].[InitiatorUserCode]
FROM [@QUALARO_ARCHIVE] AS [A]
INNER JOIN [@QUALARO_B1TOARCHIVE] AS [B1] ON [B1].[U_ArchiveId] = [A].[DocEntry] AND [A].[DocEntry] = ?
LEFT JOIN 
    (
        SELECT [AQM].[DocEntry] AS [ArchiveId]
            , [AQM].[U_InitiatorUserCode] AS [InitiatorUserCode]            
            , [AQM].[U_TargetUserCode]            
        FROM [@QUALARO_ARCHIVEQM] AS [AQM]
        WHERE [AQM].[LineId] = 
            (
                SELECT MAX([SAQM].[LineId])
                FROM [@QUALARO_ARCHIVEQM] AS [SAQM]
                WHERE [SAQM].[DocEntry] = [AQM].[DocEntry]
            )
    ) AS [QM] ON [QM].[ArchiveId] = [A].[DocEntry] ".AddParams(archiveId);

            // Only the first row is used, so if several link rows match, the others are ignored.
            QueryResult<Row> result = SapDatabase.RunFirstRowQuery(sql);
            if (!result.Success)
            {
                return LogErrorGetResult<AuthorizationInformation>(result, null);
            }

            return WrapOrLog(result, ToAuthorizationInformation(result.Value));
        }

        /// <summary>
        /// Points every B1TOARCHIVE row of the archive at a new SBO object. ISNULL(NULLIF(?, ''))
        /// keeps the stored U_UserCodeUpdate when sboUserCode is empty or null, and any other value
        /// replaces it.
        /// </summary>
        public Result UpdateB1ToArchiveSboId(int archiveId, SboId id, string sboUserCode = "", OdbcTransaction transaction = null)
        {
            Query sql = @"UPDATE [@QUALARO_B1TOARCHIVE] SET [U_ObjType] = ?
                , [U_PrimaryKey1] = ?
                , [U_PrimaryKey2] = ?
                , [U_UserCodeUpdate] = ISNULL(NULLIF(?, ''), [U_UserCodeUpdate])
            WHERE [U_ArchiveId] = ?";
            sql.AddParams((int)id.ObjType, id.Key1, id.Key2, sboUserCode, archiveId);

            return WrapOrLog(SapDatabase.RunNonQuery(sql, transaction));
        }

        /// <summary>
        /// The same update as the public overload, but it runs on the given IDatabase. Note that
        /// the transaction argument comes before sboUserCode here.
        /// </summary>
        internal Result UpdateB1ToArchiveSboId(int archiveId, SboId id, IDatabase transaction, string sboUserCode = "")
        {
            Query sql = @"UPDATE [@QUALARO_B1TOARCHIVE] SET [U_ObjType] = ?
                , [U_PrimaryKey1] = ?
                , [U_PrimaryKey2] = ?
                , [U_UserCodeUpdate] = ISNULL(NULLIF(?, ''), [U_UserCodeUpdate])
            WHERE [U_ArchiveId] = ?";
            sql.AddParams((int)id.ObjType, id.Key1, id.Key2, sboUserCode, archiveId);

            return WrapOrLog(transaction.RunNonQuery(sql));
        }

        /// <summary>
        /// Like UpdateB1ToArchiveSboId, but it also writes U_CardCode. The card code is written as
        /// given, so an empty value replaces the stored one.
        /// </summary>
        public Result UpdateB1ToArchive(
            int archiveId,
            SboId id,
            string cardCode,
            string sboUserCode = "",
            OdbcTransaction transaction = null)
        {
            Query sql = @"UPDATE [@QUALARO_B1TOARCHIVE] SET [U_ObjType] = ?
                , [U_PrimaryKey1] = ?
                , [U_PrimaryKey2] = ?
                , [U_CardCode] = ?
                , [U_UserCodeUpdate] = ISNULL(NULLIF(?, ''), [U_UserCodeUpdate])
            WHERE [U_ArchiveId] = ?";
            sql.AddParams((int)id.ObjType, id.Key1, id.Key2, cardCode, sboUserCode, archiveId);

            return WrapOrLog(SapDatabase.RunNonQuery(sql, transaction));
        }

        /// <summary>
        /// Finds another archive linked to the same SBO object, skipping the one about to be
        /// deleted. The highest archive id is taken as the newest.
        /// </summary>
        private Result<int> GetNewestRemainingArchiveId(SboId id, int archiveIdToDelete)
        {
            Query sql = "SELECT TOP 1 [U_ArchiveId] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId]<> ? AND [U_ObjType]= ? AND [U_PrimaryKey1]= ? AND [U_PrimaryKey2]= ? ORDER BY [U_ArchiveId] DESC";
            sql.AddParams(archiveIdToDelete, id.ObjType, id.Key1, id.Key2);

            ScalarResult<int> scalarResult = SapDatabase.RunScalarQuery<int>(sql);
            if (!scalarResult.Success)
            {
                return LogErrorGetResult<int>(scalarResult, 0);
            }

            return Result.Wrap(scalarResult.Value);
        }

        /// <summary>
        /// Joins ARCHIVE to return the newest remaining archive id together with that archive's
        /// file id.
        /// </summary>
        private Result<(int archiveId, int fileId)> GetNewestRemainingArchiveIdAndFileId(SboId id, int archiveIdToDelete)
        {
            Query sql = @"SELECT TOP 1 [U_ArchiveId]
                , [T1].[U_FileId]
            FROM [@QUALARO_B1TOARCHIVE] [T0]
            INNER JOIN [@QUALARO_ARCHIVE] [T1] ON [T1].[DocEntry] = [T0].[U_ArchiveId]
            WHERE [U_ArchiveId] <> ? 
                AND [U_ObjType]= ? 
                AND [U_PrimaryKey1]= ? 
                AND [U_PrimaryKey2]= ? 
            ORDER BY [U_ArchiveId] DESC";
            sql.AddParams(archiveIdToDelete, id.ObjType, id.Key1, id.Key2);

            BufferedResultIterator result = SapDatabase.RunQuery(sql);
            if (!result.Success)
            {
                return LogErrorGetResult<(int, int)>(result, (0, 0));
            }

            // When no other archive is linked, (0, 0) is returned as a success, so callers must
            // treat 0 as meaning "none".
            if (result.RowCount == 0)
            {
                return Result.Wrap((0, 0));
            }

            Row newestRow = result.First();
            int archiveId = newestRow.Get("U_ArchiveId", 0);
            int fileId = newestRow.Get("U_FileId", 0);

            return Result.Wrap((archiveId, fileId));
        }

        /// <summary>
        /// Counts archives not yet assigned to an SBO object: ObjType 0 with an empty first key.
        /// When includeDrafts is set, rows with the listed object types also count. The owner and
        /// group filters are then added with AND.
        /// </summary>
        public Result<int> CountUnassignedArchivesSimple(bool includeDrafts, string userCodeOwner = "", List<int> userGroups = null)
        {
            Query sql = "SELECT COUNT(*) \r\n" + 
                "FROM [@QUALARO_B1TOARCHIVE] \r\n" + 
                "WHERE ((COALESCE([U_PrimaryKey1], '') = '' AND [U_ObjType] = 0) ";

            if (includeDrafts)
            {
                sql += "OR [U_ObjType] IN (112, 123, 140, 1179) ";
            }

            // This parenthesis closes the OR group, so the owner and group conditions apply to
            // both branches.
            sql += ") ";

            Query userClause = null;
            Query groupClause = null;

            // With an owner and groups, for example groups [3, 5], the query ends in AND (
            // [U_UserCodeOwner] = ? OR COALESCE([U_UserCodeOwner], '') = '' AND [U_UserGroupId] IN
            // (3,5)). That counts the owner's rows plus unowned rows of those groups. With neither
            // an owner nor groups, no filter is added.
            if (!Strings.IsNullOrWhiteSpace(userCodeOwner))
            {
                userClause = " [U_UserCodeOwner] = ?";
                sql.AddParams(userCodeOwner);

                if (userGroups != null && userGroups.Count > 0)
                {
                    // Group ids are integers formatted into the SQL text rather than bound as
                    // parameters.
                    groupClause = "COALESCE([U_UserCodeOwner], '') = '' AND [U_UserGroupId] IN (" +
                        Strings.Join(from u in userGroups select $"{u}", ",") +
                    ")";
                }
            }
            else if (userGroups != null && userGroups.Count > 0)
            {
                groupClause = " [U_UserGroupId] IN (" +
                            Strings.Join(from u in userGroups select $"{u}", ",") +
                        ")";
            }

            if (userClause != null && groupClause != null)
            {
                sql.Text(" AND (").Append(userClause).Text(" OR ").Append(groupClause).Text(")");
            }
            else if (userClause == null && groupClause != null)
            {
                sql.Text(" AND ").Append(groupClause);
            }
            else if (userClause != null)
            {
                sql.Text(" AND ").Append(userClause);
            }

            ScalarResult<int> countResult = SapDatabase.RunScalarQuery<int>(sql);
            return WrapOrLogScalar(countResult);
        }

        /// <summary>
        /// The stored integer is cast to the enum without a range check.
        /// </summary>
        public Result<QualaroObjTypes> GetObjType(int archiveId)
        {
            ScalarResult<int> objTypeResult = SapDatabase.RunScalarQuery<int>(
                @"SELECT [U_ObjType] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ?"
                .AddParams(archiveId));

            return WrapOrLogScalar(objTypeResult, (i) => (QualaroObjTypes)i);
        }

        /// <summary>
        /// Decodes a time stored as the integer HHMMSS onto the date's calendar day, dropping any
        /// time part of date. For example, 143005 gives 14:30:05. Values outside valid hours,
        /// minutes or seconds make the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        private DateTime CombineDateTimeAndIntegerTime(DateTime date, int time)
        {
            int year = date.Year;
            int month = date.Month;
            int day = date.Day;

            int seconds = time % 100;
            int minutes = (time / 100) % 100;
            int hours = time / 10000;

            return new DateTime(year, month, day, hours, minutes, seconds);
        }

        public Result<DateTime> GetUpdateDateTime(SboId id)
        {
            string tableName = this.LookUp.GetTableName(id.ObjType);
            string updateDateField = LookUp.GetUpdateDateFieldName(id.ObjType);

            string updateTimeField = LookUp.GetUpdateTimeFieldName(id.ObjType);
            // When the object type has no update-time field, the literal 235959 is selected
            // instead, so the result falls at 23:59:59 on the update date.
            updateTimeField = !string.IsNullOrEmpty(updateTimeField) ? $"[{updateTimeField}]" : "235959";

            Query sql = $"SELECT [{updateDateField}], {updateTimeField} FROM [{tableName}] WHERE ";
            sql += GeneratePrimaryKeyWhereClause(id, null);

            BufferedResultIterator result = SapDatabase.RunQuery(sql);
            if (!result.Success)
            {
                return LogErrorGetResult<DateTime>(result, DateTime.MinValue);
            }

            // A missing object is a failure carrying DateTime.MinValue.
            if (result.RowCount < 1)
            {
                return Result.Fail("object not found", DateTime.MinValue);
            }

            Row row = result[0];

            // Columns are read by position: the date first, then the time.
            DateTime updateDate = row.Get<DateTime>(0);
            int updateTime = row.Get<int>(1);

            return Result.Wrap(CombineDateTimeAndIntegerTime(updateDate, updateTime));
        }

        #endregion

        #region [======== SBO Object Manipulation ========]

        /// <summary>
        /// Moves archive links from a draft to the object that replaces it. Old assignments that
        /// are not drafts return success without any change.
        /// </summary>
        public Result UpdateArchiveAssignmentsBySboId(SboId oldAssignment, SboId newAssignment, string cardCode = "", string sboUserCode = "")
        {
            if (oldAssignment.ObjType != QualaroObjTypes.oDrafts)
            {
                return Result.SuccessResult;
            }

            QueryResult<List<B1TOARCHIVERow>> b1ToArchiveResult = SelectAllResultsWhere<B1TOARCHIVERow>(
                "WHERE " + GenerateB1ToArchiveIdWhereClause(oldAssignment, null));
            // When the select fails or finds no link rows, its result is returned through
            // WrapOrLog and no transaction is opened.
            if (!b1ToArchiveResult.Success || b1ToArchiveResult.Value.Count == 0)
            {
                return WrapOrLog(b1ToArchiveResult);
            }

            // All row updates run inside one ReadCommitted transaction, and the first failed
            // update ends the loop with that failure.
            Result result = RunInTransaction(
                SapDatabase,
                (transaction) =>
                {
                    foreach (B1TOARCHIVERow row in b1ToArchiveResult.Value)
                    {
                        row.PrimaryKey1 = newAssignment.Key1;
                        row.PrimaryKey2 = newAssignment.Key2;
                        row.ObjType = Enums.ToInt(newAssignment.ObjType);

                        // CardCode is always overwritten, even with an empty value, while
                        // UserCodeUpdate changes only when a user code is given.
                        row.CardCode = cardCode;
                        if (!string.IsNullOrEmpty(sboUserCode))
                        {
                            row.UserCodeUpdate = sboUserCode;
                        }

                        CommandResult sqlResult = Update(row);
                        if (!sqlResult.Success)
                        {
                            return WrapOrLog(sqlResult);
                        }
                    }

                    return Result.SuccessResult;
                },
                IsolationLevel.ReadCommitted
            );

            return WrapOrLog(result);
        }

        #endregion

        #region [======== ArchiveId <-> SboObject ========]

        /// <summary>
        /// Matches on Key1 and ObjType, and on Key2 only when the SboId has a second key. With no
        /// ORDER BY, the first of several matching rows is returned.
        /// </summary>
        public Result<B1TOARCHIVERow> GetB1ToArchiveRowBySboId(SboId sboId)
        {
            QueryResult<List<B1TOARCHIVERow>> result;
            Query sql = " WHERE [U_PrimaryKey1] = ? AND [U_ObjType] = ?";
            sql.AddParams(sboId.Key1, (int)sboId.ObjType);
            if (sboId.HasSecondKey())
            {
                sql.Append(" AND [U_PrimaryKey2] = ?");
                sql.AddParams(sboId.Key2);
            }

            result = this.SelectAllResultsWhere<B1TOARCHIVERow>(sql);
            // A failed or empty select goes through WrapOrLog with a null row.
            if (!result.Success || result.Value == null || result.Value.Count == 0)
            {
                return WrapOrLog<B1TOARCHIVERow>(result, null);
            }

            B1TOARCHIVERow row = result.Value.First();
            return Result.Wrap(row);
        }

        public Result<B1TOARCHIVERow> GetB1ToArchiveRowByArchiveId(int archiveId)
        {
            // Archive id 0 returns a successful null row without querying.
            if (archiveId == 0)
            {
                return Result.Wrap<B1TOARCHIVERow>(null);
            }

            Query sql = " WHERE [U_ArchiveId] = ?";
            sql.AddParams(archiveId);

            QueryResult<List<B1TOARCHIVERow>> result;
            result = this.SelectAllResultsWhere<B1TOARCHIVERow>(sql);
            if (!result.Success || result.Value == null || result.Value.Count == 0)
            {
                return WrapOrLog<B1TOARCHIVERow>(result, null);
            }

            B1TOARCHIVERow row = result.Value.First();
            return Result.Wrap(row);
        }

        #endregion

        /// <summary>
        /// Returns the first ODSC row with the given bank code. The raw QueryResult is returned
        /// without being wrapped or logged.
        /// </summary>
        public QueryResult<ODSCRow> GetBankByCode(string bankCode)
        {
            return SelectFirstResultWhere<ODSCRow>("WHERE [BankCode] = ? ".AddParams(bankCode));
        }
    }
}
