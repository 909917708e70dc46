/*
 * Manages print queue rows, looks up projects, and maintains revision chains of archived
 * documents. Each revision row in [@QUALARO_REVISIONARCHIVE] points to a base archive id and
 * carries a revision number, and the SelectRevisionArchive subquery exposes RevisionId,
 * RevisionBaseId, RevisionNumber and MaxRevisionNumber for the chain queries. AddRevision and
 * MakeRevision copy metadata from an older archive, touch its update time and then call
 * UpdateRevisionArchive, which gives the new archive the old base id and the next number. Several
 * lookups come in pairs, one taking an optional ODBC transaction and one taking an IDatabase that
 * falls back to GetDatabase when null. Failures are returned as Result objects, often with a
 * fallback value, instead of being thrown.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Builds a PRINTQUEUERow stamped with the local current time and inserts it inside a
        /// ReadCommitted transaction on SapDatabase; the insert result becomes the result of the
        /// transaction callback.
        /// </summary>
        public Result AddToPrintQueue(int objType, int docEntry, string layoutCode, string documentCode, string printer, PrintQueueEntryType entryType)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                var dbRow = new PRINTQUEUERow()
                {
                    ObjType = objType,
                    DocEntry = docEntry,
                    LayoutCode = layoutCode,
                    Date = DateTime.Now,
                    DocumentCode = documentCode,
                    Printer = printer,
                    EntryType= entryType
                };

                return Insert(dbRow, database: transaction);
            }, IsolationLevel.ReadCommitted));
        }

        public Result RemoveFromPrintQueue(string code)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // Only the key is set on the row object, which is enough for Delete to address the
                // entry by its code.
                var dbRow = new PRINTQUEUERow() { S_Code = code };
                return Delete(dbRow, database: transaction);
            }, IsolationLevel.ReadCommitted));
        }

        /// <summary>
        /// Returns true only when the entry exists and its type differs from targetType. C#
        /// evaluates arguments left to right, so typeChanged is read after RunInTransaction returns
        /// and holds whatever the callback set.
        /// </summary>
        public Result<bool> TryUpdateQueueEntryType(string code, PrintQueueEntryType targetType)
        {
            var typeChanged = false;
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                var queueEntryResult = SelectAllResultsWhere<PRINTQUEUERow>("WHERE [Code]=?".AddParams(code), database: transaction);
                if (!queueEntryResult.Success) return queueEntryResult;
                // An unknown code is not an error: it succeeds with typeChanged still false.
                if (queueEntryResult.Value.Count < 1) return Result.SuccessResult;

                var queueEntry = queueEntryResult.Value[0];
                // The entry already has the target type, so nothing is written and the result
                // stays false.
                if (queueEntry.EntryType == targetType)
                {
                    return Result.SuccessResult;
                }

                queueEntry.EntryType = targetType;
                typeChanged = true;

                return Update(queueEntry, database: transaction);
            }, IsolationLevel.ReadCommitted), typeChanged);
        }

        public Result<Dictionary<string, string>> GetProjects(bool onlyActive, bool onlyIsValidDate)
        {
            // The "1=1" seed lets each optional filter start with AND whatever the mix of flags.
            // For example, onlyActive true and onlyIsValidDate false give "WHERE ( 1=1 AND
            // [Active] = 'Y' )".
            Query Query = "SELECT [PrjCode], [PrjName] FROM [OPRJ] WHERE ( 1=1 ";
            if (onlyActive)
            {
                Query += "AND [Active] = 'Y' ";
            }

            if (onlyIsValidDate)
            {
                // ValidTo is compared with the local current time, passed as a parameter rather
                // than inlined.
                Query += "AND [ValidTo] >= ? ".AddParams(DateTime.Now);
            }

            Query += ")";

            BufferedResultIterator result = SapDatabase.RunQuery(Query);

            if (!result.Success)
            {
                return LogErrorGetResult<Dictionary<string, string>>(result, null);
            }

            Dictionary<string, string> projects = new Dictionary<string, string>();
            foreach (Row row in result)
            {
                string ID = row.Get<string>(0, null);
                string val = row.Get<string>(1, null);
                // Dictionary.Add throws on a duplicate or null project code rather than
                // overwriting it.
                projects.Add(ID, val);
            }

            return Result.Wrap(projects);
        }

        /// <summary>
        /// Finds the archive linked to the given SAP object whose archive row is the newest
        /// revision of its chain, which the RA join gives by requiring RevisionNumber to equal
        /// MaxRevisionNumber. Optional filters narrow the set, and the descending order puts the
        /// highest matching archive id in the first row.
        /// </summary>
        public ScalarResult<int> GetLastRevision(SboId id, int? category, ArchiveType? archiveType, string sReference, string sboUser, List<int> userGroupIds, bool isSuperUser = false)
        {

            Query Query = $@"
SELECT [U_ArchiveId]
FROM [@QUALARO_B1TOARCHIVE] [BA] 
INNER JOIN [@QUALARO_ARCHIVE] [A] ON [BA].[U_ArchiveId] = [A].[DocEntry] 
INNER JOIN ({SelectRevisionArchive}) [RA] on [RA].[RevisionId] = [A].[DocEntry] AND [RA].[MaxRevisionNumber] = [RA].[RevisionNumber]
";

            Query += " WHERE ";

            Query += GenerateB1ToArchiveIdWhereClause(id, "BA");

            if (category.HasValue)
            {
                Query += " AND " + GenerateCategoryFilter(category.Value, "A");
            }

            // A null archive type or one whose value is zero or below adds no filter.
            if (archiveType.HasValue && archiveType > 0)
            {
                Query += " AND " + GenerateArchiveTypeFilter(archiveType.Value, "A");
            }

            if (!string.IsNullOrWhiteSpace(sReference))
            {
                Query += " AND " + GenerateReferenceFilter(sReference, "A");
            }

            // Superusers skip the permission clauses. The generated text is appended as it is,
            // with no AND added here.
            if (!isSuperUser)
            {
                Query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            Query += " ORDER BY [BA].[U_ArchiveId] DESC";

            return SapDatabase.RunScalarQuery<int>(Query);
        }

        /// <summary>
        /// Same as the overload above, plus a filter that keeps only archives whose file name ends
        /// in one of supportedExtensions. A null or empty list adds no extension filter.
        /// </summary>
        public ScalarResult<int> GetLastRevision(SboId id, int? category, ArchiveType? archiveType, string sReference, string sboUser, List<string> supportedExtensions, List<int> userGroupIds, bool isSuperUser = false)
        {
            Query Query = $@"
            SELECT [U_ArchiveId]
            FROM [@QUALARO_B1TOARCHIVE] [BA] 
            INNER JOIN [@QUALARO_ARCHIVE] [A] ON [BA].[U_ArchiveId] = [A].[DocEntry] 
            INNER JOIN ({SelectRevisionArchive}) [RA] on [RA].[RevisionId] = [A].[DocEntry] AND [RA].[MaxRevisionNumber] = [RA].[RevisionNumber]
            ";

            Query += " WHERE ";

            Query += GenerateB1ToArchiveIdWhereClause(id, "BA");

            if (category.HasValue)
            {
                Query += " AND " + GenerateCategoryFilter(category.Value, "A");
            }

            if (archiveType.HasValue && archiveType > 0)
            {
                Query += " AND " + GenerateArchiveTypeFilter(archiveType.Value, "A");
            }

            if (!string.IsNullOrWhiteSpace(sReference))
            {
                Query += " AND " + GenerateReferenceFilter(sReference, "A");
            }

            if (supportedExtensions != null && supportedExtensions.Count > 0)
            {
                Query += "AND (";

                //Grouping the extensions by string length so each group is matched against the end of the file name including the dot
                Dictionary<int, List<string>> groupedList = new Dictionary<int, List<string>>();
                foreach (string extension in supportedExtensions)
                {
                    if (!groupedList.ContainsKey(extension.Length))
                    {
                        groupedList[extension.Length] = new List<string>();
                    }
                    groupedList[extension.Length].Add(extension);
                }

                // count starts at the number of length groups and is decremented per group, so "
                // OR" goes only between groups and never after the last one.
                int count = groupedList.Count;
                foreach (KeyValuePair<int, List<string>> entry in groupedList)
                {
                    // The key is the extension length without the dot, so RIGHT takes key+1
                    // characters and each parameter gets a leading dot. For ["pdf","tif","docx"]
                    // this gives RIGHT([U_FileName],4) IN (?, ?) with ".pdf", ".tif", then OR,
                    // then RIGHT([U_FileName],5) IN (?) with ".docx".
                    Query += ($" RIGHT([U_FileName]," + (entry.Key + 1) + ") IN (" + string.Join(", ", entry.Value.Select(extension => "?")) + ")")
                        .AddParams(entry.Value.Select(extension => (object)("." + extension)).ToArray());
                    if (--count > 0)
                    {
                        Query += " OR";
                    }
                }

                Query += ")";
            }

            if (!isSuperUser)
            {
                Query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            Query += " ORDER BY [BA].[U_ArchiveId] DESC";

            return SapDatabase.RunScalarQuery<int>(Query);
        }

        /// <summary>
        /// Reads U_BaseId of the revision row whose DocEntry is archiveId, on the optional ODBC
        /// transaction.
        /// </summary>
        public ScalarResult<int> GetBaseRevision(int archiveId, OdbcTransaction transaction = null)
        {
            Query query = "SELECT [U_BaseId] FROM [@QUALARO_REVISIONARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);
            return SapDatabase.RunScalarQuery<int>(query, transaction);
        }

        /// <summary>
        /// Same lookup on an IDatabase; a null database falls back to the one GetDatabase returns
        /// for the revision table, so callers inside a transaction pass it to see their own
        /// changes.
        /// </summary>
        internal ScalarResult<int> GetBaseRevision(int archiveId, IDatabase database)
        {
            if (database == null)
            {
                database = GetDatabase("@QUALARO_REVISIONARCHIVE");
            }

            Query query = "SELECT [U_BaseId] FROM [@QUALARO_REVISIONARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);
            return database.RunScalarQuery<int>(query);
        }

        /// <summary>
        /// Resolves in two steps: first the chain's base id, then the RevisionId in that chain
        /// whose number equals the chain maximum. For example, archive 17 with base 10 and numbers
        /// 1 to 3 returns the id holding number 3.
        /// </summary>
        public ScalarResult<int> GetLastRevision(int archiveId)
        {
            ScalarResult<int> revisionResult = GetBaseRevision(archiveId);
            if (!revisionResult.Success)
            {
                return revisionResult;
            }
            int revisionId = revisionResult.Value;

            Query query = $"SELECT [RevisionId] FROM ( {SelectRevisionArchive} ) AS [RA] WHERE [RevisionBaseId] = ? AND [RevisionNumber] = [MaxRevisionNumber]";
            query.AddParams(revisionId);
            return SapDatabase.RunScalarQuery<int>(query);
        }

        /// <summary>
        /// Returns the MaxRevisionNumber column of the subquery row whose RevisionId is archiveId.
        /// </summary>
        public ScalarResult<int> GetMaxRevisionNumber(int archiveId, OdbcTransaction transaction = null)
        {
            Query query = $"SELECT [MaxRevisionNumber] FROM ( {SelectRevisionArchive} ) AS [RA] WHERE  [RevisionId] = ?";
            query.AddParams(archiveId);
            return SapDatabase.RunScalarQuery<int>(query, transaction);
        }

        /// <summary>
        /// IDatabase variant with the same null fallback as GetBaseRevision, used by
        /// UpdateRevisionArchive within a transaction.
        /// </summary>
        internal ScalarResult<int> GetMaxRevisionNumber(int archiveId, IDatabase database)
        {
            if (database == null)
            {
                database = GetDatabase("@QUALARO_REVISIONARCHIVE");
            }

            Query query = $"SELECT [MaxRevisionNumber] FROM ( {SelectRevisionArchive} ) AS [RA] WHERE  [RevisionId] = ?";
            query.AddParams(archiveId);
            return database.RunScalarQuery<int>(query);
        }

        public Result<Dictionary<int, int>> GetMaxRevisionNumbers(int[] archiveIds)
        {
            // One placeholder per id. For [5, 8, 9] the list text is "?, ?, ?" and the three ids
            // are added as parameters in the same order.
            var list = Enumerable.Repeat('?', archiveIds.Length);
            string bulkQuery = string.Join(", ", list);

            Query query = $@"
SELECT 
    [RevisionId],
    [MaxRevisionNumber] 
FROM ( {SelectRevisionArchive} ) AS [RA] WHERE [RevisionId] IN ({bulkQuery})".AddParams(archiveIds.Cast<object>().ToArray());

            Dictionary<int, int> revisionArchiveIdRevNumMap = new Dictionary<int, int>();
            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success)
            {
                return LogErrorGetResult<Dictionary<int, int>>(results, null);
            }

            foreach (Row row in results)
            {
                int key = row.Get<int>("RevisionId", 0);
                // The indexer assigns rather than adds, so a repeated RevisionId keeps the last
                // row's value. Ids with no row are simply absent from the map.
                revisionArchiveIdRevNumMap[key] = row.Get<int>("MaxRevisionNumber", 0);
            }

            return Result.Wrap(revisionArchiveIdRevNumMap);
        }

        public Result<bool> IsNewestRevision(int archiveId)
        {
            return IsNewestRevision(archiveId, database: null);
        }

        /// <summary>
        /// Requires exactly one subquery row for the id: zero rows or several rows fail with false,
        /// and otherwise the result is true when its RevisionNumber equals MaxRevisionNumber.
        /// </summary>
        private Result<bool> IsNewestRevision(int archiveId, IDatabase database)
        {
            if (database == null)
            {
                database = GetDatabase("@QUALARO_REVISIONARCHIVE");
            }

            Query query = $"SELECT [RevisionNumber], [MaxRevisionNumber] FROM ( {SelectRevisionArchive} ) AS [RA] WHERE [RevisionId] = ?";
            query.AddParams(archiveId);
            BufferedResultIterator results = database.RunQuery(query);

            if (!results.Success)
            {
                return LogErrorGetResult<bool>(results, false);
            }
            else if (results.RowCount <= 0)
            {
                return Result.Fail<bool>("Revision Id not found", false);
            }
            else if (results.RowCount > 1)
            {
                return Result.Fail<bool>("Multiple revision Ids found", false);
            }
            else
            {
                Row row = results[0];
                int actualRevision = row.Get<int>(0, 0);
                int newestRivision = row.Get<int>(1, 0);

                return Result.Wrap(actualRevision == newestRivision);
            }
        }

        /// <summary>
        /// Turns the existing archive archiveId into a revision of oldArchiveId in one
        /// ReadCommitted transaction. Its type, SAP object link and card code are copied from the
        /// old document, the old archive's update time is touched, and the chain link is written.
        /// Each step returns its failure at once, ending the callback with that result.
        /// </summary>
        public Result MakeRevision(int archiveId, int oldArchiveId)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // The old document is read on the same transaction so later steps see consistent
                // data.
                Result<Document> getArchivedResult = GetArchivedDocument(oldArchiveId, database: transaction);
                if (!getArchivedResult.Success)
                {
                    return getArchivedResult;
                }
                Document doc = getArchivedResult.Value;

                Result typeUpdateResult = SetArchiveTypeId(archiveId, doc.ArchiveTypeId, transaction);//set same type
                if (!typeUpdateResult.Success)
                {
                    return typeUpdateResult;
                }

                Result updateResult = UpdateB1ToArchiveSboId(archiveId, doc.SboId, transaction, string.Empty);
                if (!updateResult.Success)
                {
                    return updateResult;
                }

                Result cardCodeResult = UpdateCardCode(archiveId, doc.CardCode, transaction);
                if (!cardCodeResult.Success)
                {
                    return cardCodeResult;
                }

                CommandResult timeResult = TouchUpdateTime(oldArchiveId, transaction);
                if (!timeResult.Success)
                {
                    return timeResult;
                }

                // Runs last, reading the old archive's base id and chain maximum to place
                // archiveId at the end of the chain.
                Result revisionResult = UpdateRevisionArchive(archiveId, oldArchiveId, transaction);
                if (!revisionResult.Success)
                {
                    return revisionResult;
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }

        /// <summary>
        /// Wraps the three-argument overload in its own ReadCommitted transaction; AddRevision uses
        /// this form.
        /// </summary>
        private Result UpdateRevisionArchive(int newId, int oldId)
        {
            return RunInTransaction(SapDatabase, (transaction) =>
            {
                return UpdateRevisionArchive(newId, oldId, transaction);
            }, IsolationLevel.ReadCommitted);
        }

        private Result UpdateRevisionArchive(int newId, int oldId, IDatabase database)
        {
            //If no database was provided use the default one
            if (database == null)
            {
                database = GetDatabase("@QUALARO_REVISIONARCHIVE");
            }

            //Searching for base revisionId 
            var baseIdResult = GetBaseRevision(oldId, database);
            if (!baseIdResult.Success)
            {
                // The scalar failure is turned into a plain Result, keeping its message and
                // exception.
                return new Result(false, baseIdResult.Message, baseIdResult.Exception);
            }
            int baseId = baseIdResult.Value;

            //Searching for max revision number 
            baseIdResult = GetMaxRevisionNumber(baseId, database);
            if (!baseIdResult.Success)
            {
                return new Result(false, baseIdResult.Message, baseIdResult.Exception);
            }
            int maxRevision = baseIdResult.Value;

            //Update new revision to old base and with max revision number +1
            Query query = "UPDATE [@QUALARO_REVISIONARCHIVE] SET [U_BaseId] = ?, [U_RevisionNumber] = ?  WHERE [DocEntry] = ? ";
            // For example, old archive 20 with base 10 and chain maximum 3 gives the new row base
            // 10 and revision number 4.
            query.AddParams(baseId, maxRevision + 1, newId);
            CommandResult result = database.RunNonQuery(query);
            if (!result.Success)
            {
                // A failed UPDATE is returned through LogErrorGetResult instead of the plain
                // SuccessResult.
                return LogErrorGetResult(result);
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Archives data as a new revision of oldArchiveId and returns the new archive id.
        /// Validation failures come back with fallback values: -3 for null data or a failed
        /// category lookup, and -1 for an oversized file.
        /// </summary>
        public Result<int> AddRevision(byte[] data, string fileName, int oldArchiveId, string dictionary, string sboUser, PdfaFormats? pdfa, DateTime creationTime, int category, string reference = "", ModuleType moduleType = ModuleType.notSet)
        {
            if (data == null)
            {
                return Result.Fail<int>("No data to archive", -3);
            }
            // Integer division rounds down to whole MiB, so 52,428,800 bytes gives 50 and passes,
            // while 53,477,376 bytes gives 51 and is rejected.
            if (data.Length / (1024 * 1024) > 50)
            {
                return Result.Fail<int>($"File is too big ({data.Length / (1024 * 1024)}MB)", -1);
            }

            if (!pdfa.HasValue)
            {
                // When no PDF/A format is given, it is detected from the file bytes.
                pdfa = Pdfa.GetPdfaVersion(data);
            }

            Result<bool> categoryCheck = DoesCategoryExist(category);
            if (!categoryCheck.Success)
            {
                // A failed category lookup returns -3 through LogErrorGetResult.
                return LogErrorGetResult<int>(categoryCheck, -3);
            }

            //Getting old archived
            var getArchivedResult = GetArchivedDocument(oldArchiveId);
            if (!getArchivedResult.Success)
            {
                return new Result<int>(0, false, getArchivedResult.Message, getArchivedResult.Exception);
            }
            //Copy original data = same CardCode, ObjType, objKeys, Dictionary DocumentType ...
            Document doc = getArchivedResult.Value;
            // The new archive is linked to the same SAP object as the old one, rebuilt from its
            // object type and both primary keys.
            SboId sboId = new SboId(doc.ObjType, doc.PrimaryKey1, doc.PrimaryKey2);
            // A category of zero or below falls back to the old archive's category. Card code,
            // archive type, owner, access and group ids come from the old document.
            var result = AddArchive(data,
                fileName,
                sboId,
                doc.CardCode,
                doc.ArchiveTypeId,
                dictionary,
                null,
                pdfa,
                creationTime,
                category > 0 ? category : doc.CategoryId,
                sboUser,
                doc.UserCodeOwner,
                reference,
                null,
                doc.UserAccessId, doc.UserGroupId,
                moduleType);

            if (!result.Success)
            {
                return new Result<int>(0, false, result.Message, result.Exception);
            }
            int versionArchiveID = result.Value;

            //Touch UpdatedOn ADC Log and archive = they are newer then parent
            CommandResult updateResult = TouchUpdateTime(oldArchiveId);
            if (!updateResult.Success)
            {
                return new Result<int>(0, false, updateResult.Message, updateResult.Exception);
            }

            //Add revision
            Result revisionResult = UpdateRevisionArchive(versionArchiveID, oldArchiveId);
            if (!revisionResult.Success)
            {
                return new Result<int>(0, false, revisionResult.Message, revisionResult.Exception);
            }

            // if archiving currently created document that comes from DocumentRecognitionLog or AdvancedDocumentCapture, update log's archive id
            if ((moduleType & (ModuleType.Adc | ModuleType.documentRecognition | ModuleType.mobileCapture)) != 0)
            {
                UpdateAdcLogAllocatedArchiveId(oldArchiveId, versionArchiveID);
                UpdateDocumentRecognitionLogAllocatedArchiveId(oldArchiveId, versionArchiveID);
            }

            // if archiving currently approved document that comes from QUALARO Approval, update cksapproval's archive id
            UpdateQualaroApprovalArchiveAllocation(oldArchiveId, versionArchiveID);

            return Result.Wrap(versionArchiveID);
        }

        /// <summary>
        /// Resolves the base id of archiveId, then lists every revision row with that base, newest
        /// revision number first. The archive joins exist so the permission clauses can filter on
        /// [A] and [BA].
        /// </summary>
        public Result<List<int>> GetAllRevisionIds(int archiveId, string userCode, bool isSuperUser, List<int> userGroupIds)
        {
            ScalarResult<int> baseRevisionIdResult = GetBaseRevision(archiveId);
            if (!baseRevisionIdResult.Success)
            {
                return new Result<List<int>>(null, false, baseRevisionIdResult.Message, baseRevisionIdResult.Exception);
            }
            int revisionId = baseRevisionIdResult.Value;

            Query query = $@"
SELECT [RA].[DocEntry] 
FROM [@QUALARO_REVISIONARCHIVE] [RA] 
JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [BA].[U_ArchiveId] = [RA].[DocEntry]                              
JOIN [@QUALARO_ARCHIVE] [A] ON [BA].[U_ArchiveId] = [A].[DocEntry]  
WHERE [RA].[U_BaseId] = ? 
";
            // Parameters are positional ODBC markers, so the base id is added before any
            // permission clause appends its own.
            query.AddParams(revisionId);

            if (!isSuperUser)
            {
                query += GeneratePermissionWhereClauses(userCode, userGroupIds, "A", "BA");
            }

            query += " ORDER BY [U_RevisionNumber] DESC";

            var allRevisionResult = SapDatabase.RunQuery(query);
            if (!allRevisionResult.Success)
            {
                return LogErrorGetResult<List<int>>(allRevisionResult, null);
            }
            List<int> revisions = new List<int>();
            foreach (Row row in allRevisionResult)
            {
                int archive = row.Get<int>(0, 0);
                revisions.Add(archive);
            }
            return Result.Wrap(revisions);
        }

        /// <summary>
        /// Loads every permitted revision in newest-first order and fills each with SAP B1 data.
        /// The first failed load or fill aborts the whole list.
        /// </summary>
        public Result<List<Document>> GetAllRevisionsOfArchive(int archiveId, string sboUser, List<int> userGroupIds, bool isSuperUser = false)
        {
            //Get revision ids
            Result<List<int>> getAllRevisionsResult = GetAllRevisionIds(archiveId, sboUser, isSuperUser, userGroupIds);
            if (!getAllRevisionsResult.Success)
            {
                return new Result<List<Document>>(null, false, getAllRevisionsResult.Message, getAllRevisionsResult.Exception);
            }
            List<int> revisions = getAllRevisionsResult.Value;

            //Load documents
            List<Document> archives = new List<Document>();
            foreach (int revision in revisions)
            {
                Result<Document> getDocumentResult = GetDocument(revision);
                if (!getDocumentResult.Success)
                {
                    return new Result<List<Document>>(null, false, getDocumentResult.Message, getDocumentResult.Exception);
                }
                Document document = getDocumentResult.Value;

                Result updateResult = FillSapB1DocumentData(document);
                if (!updateResult.Success)
                {
                    return new Result<List<Document>>(null, false, updateResult.Message, updateResult.Exception);
                }

                archives.Add(document);
            }

            return Result.Wrap(archives);
        }

        public Result<bool> HasRevisions(int archiveId)
        {
            // Counts rows where the archive is the row itself or its chain base and the revision
            // number is above 1. A count above zero means a later revision exists.
            Query query = @"SELECT COUNT(1) AS [Found] 
                FROM [@QUALARO_REVISIONARCHIVE] 
                WHERE ([DocEntry] = ? OR [U_BaseId] = ?) AND [U_RevisionNumber] > 1";
            query.AddParams(archiveId, archiveId);
            ScalarResult<int> scalarResult = SapDatabase.RunScalarQuery<int>(query);

            return WrapOrLog(scalarResult, scalarResult.Value > 0);
        }

        /// <summary>
        /// Repoints every revision of the chain to a new SAP object and card code in one
        /// ReadCommitted transaction. The revision ids are gathered first without permission
        /// filtering, by passing superuser true with no user or groups.
        /// </summary>
        public Result UpdateAllRevisionsOfDocument(int archiveId, SboId newId, string userCodeCreator, string cardCode)
        {
            var revisionResult = GetAllRevisionIds(archiveId, null, true, null);

            if (!revisionResult.Success)
            {
                return LogErrorGetResult(revisionResult);
            }

            var revisionIds = revisionResult.Value;

            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                foreach (int revisionArchiveId in revisionIds)
                {
                    var archiveRowIds = transaction.RunQuery("SELECT [DocEntry] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId]=?".AddParams(revisionArchiveId));
                    if (!archiveRowIds.Success)
                    {
                        return archiveRowIds;
                    }

                    // A revision without any link row fails the whole callback with a message
                    // naming the archive id.
                    if (archiveRowIds.RowCount < 1)
                    {
                        return Result.Fail($"Missing @QUALARO_B1TOARCHIVE entry for archive id {revisionArchiveId}");
                    }

                    // One archive can have several link rows, and each is updated separately by
                    // its own DocEntry.
                    foreach (var rowId in archiveRowIds.Select(r => r.Get<int>(0, 0)))
                    {
                        var update = new B1TOARCHIVERow()
                        {
                            B1ToArchiveId = rowId,
                            ObjType = (int)newId.ObjType,
                            PrimaryKey1 = newId.Key1,
                            PrimaryKey2 = newId.Key2,
                            CardCode = cardCode
                        };
                        // Only when userCodeCreator is non-null are the creator and updater codes
                        // set on the row, both to that same value.
                        if (userCodeCreator != null)
                        {
                            update.UserCodeCreator = userCodeCreator;
                            update.UserCodeUpdate = userCodeCreator;
                        }
                        var result = Update(update, database: transaction);
                        // The first failed update ends the callback with its result, so later
                        // revisions are not processed.
                        if (!result.Success) return result;
                    }
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }
    }
}
