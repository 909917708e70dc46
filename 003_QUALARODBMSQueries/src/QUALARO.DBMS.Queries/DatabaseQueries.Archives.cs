/*
 * Creates and maintains archive records spread over two databases. AddArchive first stores the
 * file bytes, and optionally a thumbnail, in QualaroDatabase. It then writes the archive row, its
 * link to a business object and a first revision row in one SapDatabase transaction, and only
 * afterwards restores the file hashes. The other methods update single archive fields (thumbnail,
 * dictionary, reference, module type, remark), read a few of them back, find the other archives
 * linked to the same business object, and list the archive ids of a business object filtered by
 * user permissions.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using QUALARO.Globals.SAP;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries
    {
        /// <summary>
        /// Adds a new archive to the database.
        /// </summary>
        /// <param name="fileData"></param>
        /// <param name="fileName"></param>
        /// <param name="sboId"></param>
        /// <param name="cardCode"></param>
        /// <param name="archiveType"></param>
        /// <param name="dictionary"></param>
        /// <param name="thumbnail"></param>
        /// <param name="pdfaFormat">If NULL these are checked by the file</param>
        /// <param name="creationTime"></param>
        /// <param name="sboUser"></param>
        /// <param name="userCodeOwner"></param>
        /// <param name="reference"></param>
        /// <returns></returns>
        public Result<int> AddArchive(
            byte[] fileData,
            string fileName,
            SboId sboId,
            string cardCode,
            ArchiveType archiveType,
            string dictionary,
            byte[] thumbnail,
            PdfaFormats? pdfaFormat,
            DateTime creationTime,
            int categoryId,
            string sboUser,
            string userCodeOwner,
            string reference = "",
            string language = null,
            B1TOARCHIVE.UserAccessIds userAccess = B1TOARCHIVE.UserAccessIds.Public,
            int userGroupId = 0,
            ModuleType moduleType = ModuleType.None)
        {
            // Missing data fails with code -3; an oversized file fails with code -1.
            if (fileData == null) { return Result.Fail<int>("No data to archive", -3); }
            // Integer division truncates to whole megabytes: 50 MB plus one byte gives 50 and
            // passes, and only 51 MB or more is rejected.
            long fileSizeMb = fileData.Length / 1048576;
            if (fileSizeMb > 50) return Result.Fail<int>($"File is too big ({fileSizeMb}MB)", -1);

            if (pdfaFormat is null)
            {
                // Detects the PDF/A format from the bytes; the result is nullable, and null simply
                // leaves PdfType unset further down.
                pdfaFormat = Pdfa.GetPdfaVersion(fileData);
            }
            
            // A failed lookup aborts with -3, but an object type that does not exist sends the
            // archive to SboId.Inbox instead of failing.
            var boResult = DoesObjectTypeExist(sboId.ObjType);
            if (!boResult.Success) { return LogErrorGetResult<int>(boResult, -3); }
            if (!boResult.Value)
            {
                sboId = SboId.Inbox;
            }

            // Only positive category ids are checked; an id that does not exist is reset to 0, so
            // no CategoryId is written.
            if (categoryId > 0)
            {
                var catResult = DoesCategoryExist(categoryId);
                if (!catResult.Success) { return LogErrorGetResult<int>(catResult, -3); }
                if (!catResult.Value) categoryId = 0;
            }


            Result result;
            int archiveId = 0;
            int fileId = -1;
            int thumbnailId = -1;
            // The file row is written and its hash cleared in one Qualaro transaction. The hash is
            // put back by RegenerateHashOfFile only after the SAP rows are committed.
            result = RunInTransaction(QualaroDatabase, qualaroTransaction =>
            {
                // Insert the file as a new file or orphaned file (deleted)
                Result insertResult = InsertIntoFiles(fileData, qualaroTransaction, out fileId);
                if (!insertResult.Success) return insertResult;
                // Clear the file id from this process
                return ClearHashOfFile(fileId, qualaroTransaction);
            }, IsolationLevel.ReadCommitted); // Can't use snapshot as we also check for [orphaned files]

            if (!result.Success) return LogErrorGetResult<int>(result, -3);

            // The thumbnail is stored in its own transaction, and a failure there is only logged,
            // so the archive is still created.
            if (thumbnail != null)
            {
                LogFailedGetSuccess(RunInTransaction(QualaroDatabase, qualaroTransaction =>
                {
                    // Insert the file as a new file or orphaned file (deleted)
                    Result insertResult = InsertIntoThumbnails(thumbnail, qualaroTransaction, out thumbnailId);
                    if (!insertResult.Success) return insertResult;
                    // Clear the file id from this process
                    return ClearHashOfThumbnail(thumbnailId, qualaroTransaction);
                }, IsolationLevel.ReadCommitted));
            }

            // The archive row, the business object link and the revision row are written in a
            // single SAP transaction, so they are committed together or not at all.
            result = RunInTransaction(SapDatabase, sapTransaction =>
            {
                // New archive
                var archive = new ARCHIVERow()
                {
                    ArchiveTypeId = (int)archiveType,
                    CreationDate = creationTime,
                    UpdateDate = DateTime.Now,
                    Dictionary = dictionary,
                    FileName = fileName,
                    Reference = reference,
                    FileId = fileId,
                    ThumbnailId = thumbnailId,
                    Language = language ?? "de",
                    ModuleType = (int)moduleType
                };

                // CategoryId is assigned only when the category was verified above; otherwise the
                // column keeps its default.
                if (categoryId > 0)
                {
                    archive.CategoryId = categoryId;
                }

                if (pdfaFormat != null)
                {
                    archive.PdfType = (int)pdfaFormat.Value;
                }

                var archiveResult = Insert(archive, false, sapTransaction);
                if (!archiveResult.Success) return archiveResult;

                // The new archive's DocEntry is read back inside the same transaction as the
                // highest DocEntry that references this file id.
                var archiveIdScalar = sapTransaction.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@QUALARO_ARCHIVE] WHERE [U_FileId]=?".AddParams(fileId));
                if (!archiveIdScalar.Success) return LogErrorGetResult(archiveIdScalar);
                archiveId = archiveIdScalar.Value;

                // New B1 To Archive
                var b1Row = new B1TOARCHIVERow()
                {
                    ObjType = (int)sboId.ObjType,
                    PrimaryKey1 = sboId.KeyCount > 0 ? sboId.Keys[0] : "",
                    PrimaryKey2 = sboId.KeyCount > 1 ? sboId.Keys[1] : null,
                    UserCodeCreator = sboUser,
                    ArchiveId = archiveId,
                    UserAccessId = userAccess,
                    CardCode = cardCode
                };
                // Owner and user group are written only when given, so blank or zero values leave
                // those columns at their defaults.
                if (!Strings.IsNullOrWhiteSpace(userCodeOwner))
                {
                    b1Row.UserCodeOwner = userCodeOwner;
                }
                if (userGroupId != 0)
                {
                    b1Row.UserGroupId = userGroupId;
                }
                var b1Result = Insert(b1Row, false, sapTransaction);
                if (!b1Result.Success) return b1Result;

                // New Revision Archive
                var rArchive = new REVISIONARCHIVERow()
                {
                    BaseId = archiveId,
                    RevisionId = archiveId,
                    RevisionNumber = 1    // Base of all archives is always version 1
                };

                return Insert(rArchive, true, sapTransaction);
            }, IsolationLevel.ReadCommitted);

            // A failure here returns -3, but the file and thumbnail rows committed earlier in
            // QualaroDatabase are not touched.
            if (!result.Success) return LogErrorGetResult<int>(result, -3);

            // Hash regeneration failures are only logged. The thumbnail hash is restored only when
            // a positive thumbnail id was produced.
            LogFailedGetSuccess(RegenerateHashOfFile(fileId));
            if (thumbnailId > 0)
            {
                LogFailedGetSuccess(RegenerateHashOfThumbnail(thumbnailId));
            }
            return WrapOrLog(result, archiveId, -3);
        }

        public Result UpdateArchiveThumbnail(int archiveId, byte[] thumbnail)
        {
            // Ids below 1 are rejected without a database call.
            if (archiveId < 1) return Result.Fail("Invalid archive id");

            int oldThumbnailId = -1;
            // Both databases share one transactional callback. oldThumbnailId is captured from
            // inside it so the cleanup after it can use the old id; that cleanup runs whether or
            // not the transaction succeeded, and with -1 if the old id was never read.
            var result = RunInTransaction(SapDatabase, QualaroDatabase, (sapTransaction, qualaroTransaction) =>
            {
                // Get the old thumbnail id
                var oldThmbResult = sapTransaction.RunScalarQuery<int>("SELECT [U_ThumbnailId] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry]=?"
                    .AddParams(archiveId));
                if (!oldThmbResult.Success) return oldThmbResult;
                // HasValue false means no archive row matched the id.
                if (!oldThmbResult.HasValue) return Result.Fail("ArchiveId does not exist");
                oldThumbnailId = oldThmbResult.Value;

                // Get the new thumbnail id
                int thumbnailId = -1;
                // A null thumbnail leaves thumbnailId at -1, so the archive ends up with no
                // thumbnail, the same value AddArchive uses when none is given.
                if (thumbnail != null)
                {
                    Result insertResult = InsertIntoThumbnails(thumbnail, qualaroTransaction, out thumbnailId);
                    if (!insertResult.Success) return insertResult;
                }

                // If the insert returned the same id the archive already has, nothing needs
                // updating.
                if (thumbnailId == oldThumbnailId) return Result.SuccessResult;

                // Update the archives
                var updateResult = sapTransaction.RunNonQuery("UPDATE [@QUALARO_ARCHIVE] SET [U_ThumbnailId]=? WHERE [DocEntry]=?"
                    .AddParams(thumbnailId, archiveId));
                if (!updateResult.Success) return updateResult;

                // Zero affected rows is treated as a failure, because the archive must exist for
                // the update to mean anything.
                if (updateResult.AffectedRows < 1) return Result.Fail("No archives were updated");

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted);

            // Now we can cleanup the old thumbnail (Thumbnails that are not associated to an archive are removed)
            DeleteThumbnailIfUnused(oldThumbnailId);

            return WrapOrLog(result);
        }

        public Result UpdateArchiveDictionary(int archiveId, string dictionary)
        {
            if (archiveId < 1) return Result.Fail("Invalid archive id");

            // Unlike the setters below, this update does not stamp UpdateDate or UpdateTime.
            var result = SapDatabase.RunNonQuery("UPDATE [@QUALARO_ARCHIVE] SET [U_Dictionary]=? WHERE [DocEntry]=?"
                .AddParams(dictionary, archiveId));
            if (!result.Success) return LogErrorGetResult(result);

            // No updated row means no archive has that id.
            if (result.AffectedRows < 1) return Result.Fail("No archives were updated");

            return Result.SuccessResult;
        }

        /// <summary>
        /// Gets all siblings of a given archive. Returns an empty list if the archive does not have siblings
        /// </summary>
        /// <param name="includeId">Include the id used in the query</param>
        /// <returns></returns>
        public Result<List<int>> GetSiblingArchiveIds(int archiveId, bool includeId = false)
        {
            // These defaults remain when the archive has no link row. objType 0 then triggers the
            // early empty return below.
            int objType = default(int);
            string primaryKey1 = "0";
            string primaryKey2 = "0";
            bool found = false;

            //First get sibling archive id (minimum)
            Database.Query query = "SELECT [U_ObjType], [U_PrimaryKey1], [U_PrimaryKey2] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ? ";
            query.AddParams(archiveId);

            var arResult = SapDatabase.RunQuery(query);
            if (!arResult.Success) return LogErrorGetResult(arResult, new List<int>());

            // If this archive, has siblings, Get the siblings
            if (arResult.RowCount > 0)
            {
                // Only the first link row is used, so siblings are found through just one of the
                // archive's business objects.
                Row row = arResult.First();
                objType = row.Get<int>("U_ObjType", 0);
                primaryKey1 = row.Get<string>("U_PrimaryKey1", (string)null);
                primaryKey2 = row.Get<string>("U_PrimaryKey2", (string)null);
                found = true;
            }

            List<int> siblingArchives = new List<int>();
            // The archive's own id is included only when asked for and when it actually has a link
            // row.
            if (includeId && found) siblingArchives.Add(archiveId);

            // Return an empty list if this archive has no siblings
            if (objType == default || primaryKey1 == "0") return Result.Wrap(siblingArchives);

            // Siblings are the other archives linked to the same object type and keys. COALESCE
            // makes a null PrimaryKey2 and an empty one count as equal.
            query = @"SELECT [U_ArchiveId] 
            FROM [@QUALARO_B1TOARCHIVE] 
            WHERE [U_ObjType] = ? 
                AND [U_PrimaryKey1] = ? 
                AND COALESCE([U_PrimaryKey2],'') = COALESCE(?,'') 
                AND [U_ArchiveId] <> ?";
            query.AddParams(objType, primaryKey1, primaryKey2, archiveId);

            arResult = SapDatabase.RunQuery(query);
            // On failure, the list gathered so far, possibly holding just the archive's own id, is
            // returned with the logged error.
            if (!arResult.Success) return LogErrorGetResult(arResult, siblingArchives);

            foreach (var row in arResult)
            {
                siblingArchives.Add(row.Get<int>("U_ArchiveId", 0));
            }

            return Result.Wrap(siblingArchives);
        }

        public ScalarResult<int> GetMaxArchiveId()
        {
            return GetMaxArchiveId(SapDatabase);
        }
        /// <summary>
        /// Takes the database as a parameter, so the same MAX query can run on a connection other
        /// than the default SapDatabase.
        /// </summary>
        private ScalarResult<int> GetMaxArchiveId(IDatabase sapDatabase)
        {
            return sapDatabase.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@QUALARO_ARCHIVE]");
        }

        public Result<DateTime> GetCreationDate(int archiveId)
        {
            Database.Query query = "SELECT [CreateDate] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);

            // Each scalar getter reads one column of the archive row by DocEntry and wraps the
            // scalar result through WrapOrLogScalar.
            return WrapOrLogScalar(SapDatabase.RunScalarQuery<DateTime>(query));
        }
        public Result<DateTime> GetUpdateDate(int archiveId)
        {
            Database.Query query = "SELECT [UpdateDate] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);

            return WrapOrLogScalar(SapDatabase.RunScalarQuery<DateTime>(query));
        }
        public Result<string> GetReference(int archiveId)
        {
            Database.Query query = "SELECT [U_Reference] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);

            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query));
        }
        public Result SetReference(int archiveId, string reference)
        {
            // UpdateDate and UpdateTime are both taken from the same DateTime.Now, so the two
            // columns agree.
            Database.Query query = "UPDATE [@QUALARO_ARCHIVE] SET [U_Reference] = ?, [UpdateDate] = ?, [UpdateTime]=? WHERE [DocEntry] = ?";
            DateTime now = DateTime.Now;
            query.AddParams(reference, now, now.Time(), archiveId);

            var result = SapDatabase.RunNonQuery(query);
            return WrapOrLog(result);
        }

        public Result<ModuleType> GetModuleType(int archiveId)
        {
            Database.Query query = "SELECT [U_ModuleType] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ";
            query.AddParams(archiveId);

            var result = SapDatabase.RunScalarQuery<int>(query);
            // A failed read or a missing row yields ModuleType.None along with the logged result.
            if (!result.Success || !result.HasValue) return LogErrorGetResult(result, ModuleType.None);

            return WrapOrLog(result, (ModuleType)result.Value);
        }
        public Result SetModuleType(int archiveId, ModuleType moduleType)
        {
            Database.Query query = "UPDATE [@QUALARO_ARCHIVE] SET [U_ModuleType] = ?, [UpdateDate] = ?, [UpdateTime] = ? WHERE [DocEntry] = ?";
            DateTime now = DateTime.Now;
            // The enum is stored as its integer value, which GetModuleType casts back.
            query.AddParams((int)moduleType, now, now.Time(), archiveId);

            var result = SapDatabase.RunNonQuery(query);
            return WrapOrLog(result);
        }

        public Result SetRemark(int archiveId, string remark)
        {
            Database.Query query = "UPDATE [@QUALARO_ARCHIVE] SET [Remark] = ?, [UpdateDate] = ?, [UpdateTime] = ? WHERE [DocEntry] = ?";
            DateTime now = DateTime.Now;
            query.AddParams(remark, now, now.Time(), archiveId);

            var result = SapDatabase.RunNonQuery(query);
            return WrapOrLog(result);
        }

        /// <summary>
        /// Get the list of Ids for archives related to a given sboId
        /// </summary>
        /// <param name="id">ObjType and Keys</param>
        /// <param name="sboUser">Current SboUser</param>
        /// <param name="userGroupIds">User Group Ids</param>
        /// <param name="isSuperUser">Current user is super User</param>
        /// <param name="includeLinks">If link BusinessObjects shall be included</param>
        /// <returns></returns>
        public Result<List<int>> GetArchiveIds(SboId id, string sboUser, List<int> userGroupIds, bool isSuperUser, bool includeLinks)
        {
            // Runs the internal overload on one connection of SapDatabase. ids is captured from
            // the callback and stays null when the lookup fails.
            List<int> ids = null;
            return this.WrapOrLog(RunInConnection(SapDatabase, connection =>
            {
                var idResult = GetArchiveIds(id, sboUser, userGroupIds, isSuperUser, includeLinks, connection);
                if (idResult.Success)
                {
                    ids = idResult.Value;
                }
                return idResult;
            }), ids);
        }
        internal Result<List<int>> GetArchiveIds(SboId id, string sboUser, List<int> userGroupIds, bool isSuperUser, bool includeLinks, IDatabase connection)
        {
            // Collects the distinct archive ids linked to the business object. For users who are
            // not super users, permission clauses on the archive and link aliases are appended to
            // the WHERE clause.
            Database.Query query = @"
SELECT DISTINCT [A].[DocEntry] 
FROM [@QUALARO_B1TOARCHIVE] BA 
JOIN [@QUALARO_ARCHIVE] A ON [A].[DocEntry] = [BA].[U_ArchiveId] 
WHERE  ";
            query += GenerateB1ToArchiveIdWhereClause(id, "BA");
            if (!isSuperUser)
            {
                query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            var arResult = connection.RunQuery(query);
            if (!arResult.Success) return LogErrorGetResult<List<int>>(arResult);

            List<int> ids = new List<int>();
            foreach (Row row in arResult)
            {
                ids.Add(row.Get<int>(0, 0));
            }

            // Link results are merged with Union, so an archive reached both directly and through
            // a link appears only once.
            if (includeLinks)
            {
                var linkResult = GetArchiveIdsLinks(id, sboUser, isSuperUser, userGroupIds, connection);
                if (!linkResult.Success)
                {
                    return LogErrorGetResult<List<int>>(arResult);
                }

                // A null link list is skipped, leaving the direct ids unchanged.
                if (linkResult.Value != null)
                {
                    ids = ids.Union(linkResult.Value).ToList();
                }
            }
            return Result.Wrap(ids);
        }
    }
}
