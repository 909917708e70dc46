/*
 * Builds and runs SQL against the archive tables, reading from and writing to `SapDatabase`, with
 * file and thumbnail blobs handled through the Qualaro side. It covers several tasks: finding the
 * newest PDF printout archives for a business object, optionally filtered by file extension;
 * copying an archive with its link row, attachments, files and thumbnails from one pair of
 * databases to another; and moving an archive from a draft or unassigned owner to a target object
 * under approval-draft ownership rules. It also edits archive metadata and type, fills the
 * archive-type table from the `ArchiveType` enum, adds attachments and replaces attachment
 * thumbnails. Failures come back as `Result` values, mostly logged through `LogErrorGetResult` or
 * `WrapOrLog`.
 */
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Returns one archive of type `PdfPrintout` linked to `sboId`: the one with the latest
        /// `CreateDate`, or the highest `DocEntry` when dates tie. Columns 0 and 1 of the first row
        /// are read with 0 and `DateTime.MinValue` as fallbacks.
        /// </summary>
        public Result<(int archivId, DateTime creationDate)> GetPrintedArchiveId(SboId sboId, List<string> supportedExtensions)
        {
            // The object type is bound as a parameter, while the archive type is written into the
            // SQL text as its integer value.
            var query = (Query)$"SELECT TOP 1 [A].[{Names.A.DocEntry}], [A].[{nameof(Names.A.CreateDate)}] " +
                $"FROM [{Names.QUALAROArchive.ARCHIVE}] [A] " +
                $"INNER JOIN [{Names.QUALAROArchive.B1TOARCHIVE}] [BA] ON [BA].[{nameof(Names.BA.U_ArchiveId)}] = [A].[{Names.A.DocEntry}] " +
                $"WHERE [BA].[{Names.BA.U_ObjType}] = ? " +
                $"AND [A].[{Names.A.U_ArchiveTypeId}] = {(int)ArchiveType.PdfPrintout} ";
            // This is the only placeholder in the text so far, so adding its value now keeps
            // parameter order aligned with placeholder order.
            query.AddParams(sboId.ObjType);

            // Further restricts `BA` to the rows whose key matches `sboId`, as built by
            // `GenerateB1ToArchivePrimaryKeyWhereClause`.
            query += " AND " + GenerateB1ToArchivePrimaryKeyWhereClause(sboId, "BA");

            // With a null or empty list no extension filter is added, so archives with any file
            // name qualify.
            if (supportedExtensions != null && supportedExtensions.Count > 0)
            {
                query += " AND (";

                // Extensions are grouped by length so that each group needs one `RIGHT(name,
                // length + 1)` call. For example, `["pdf","png","tiff"]` gives `RIGHT(...,4) IN
                // ('.pdf', '.png') OR RIGHT(...,5) IN ('.tiff')`.
                Dictionary<int, List<string>> extensionLengthGroups = new Dictionary<int, List<string>>();
                foreach (var extension in supportedExtensions)
                {
                    if (!extensionLengthGroups.ContainsKey(extension.Length))
                    {
                        extensionLengthGroups[extension.Length] = new List<string>();
                    }

                    extensionLengthGroups[extension.Length].Add(extension);
                }

                var j = extensionLengthGroups.Count;
                foreach (var group in extensionLengthGroups)
                {
                    // Extensions go into the SQL as literals, not parameters, so any single quote
                    // is doubled to stay inside the string literal. The leading dot is added here,
                    // so the list holds extensions without dots.
                    query += $" RIGHT([A].[{Names.A.U_FileName}],{group.Key + 1}) IN ('." + string.Join("', '.", group.Value.Select(value => value.Replace("'", "''"))) + "')";
                    // `j` counts the groups still to come, so `OR` goes only between groups and
                    // never after the last.
                    if (--j > 0)
                    {
                        query += " OR";
                    }
                }

                query += ")";
            }

            // Newest first with `DocEntry` as tie breaker, so `TOP 1` picks a single deterministic
            // row.
            query += $" ORDER BY [CreateDate] DESC, [DocEntry] DESC";

            var result = SapDatabase.RunFirstRowQuery(query);
            if (!result.Success)
            {
                // On failure the error is logged and the tuple (0, `DateTime.MinValue`) is
                // returned with the failed result.
                return this.LogErrorGetResult(result, (archiveId: 0, creationDate: DateTime.MinValue));
            }

            var archiveId = result.Value.Get<int>(0, 0);
            var creationDate = result.Value.Get<DateTime>(1, DateTime.MinValue);

            return Result.Wrap((archiveId, creationDate));
        }

        /// <summary>
        /// Returns every latest-revision `PdfPrintout` archive for `sboId` that shares the newest
        /// `CreateDate`, so several ids come back when dates tie. The list is empty when nothing
        /// matches.
        /// </summary>
        public Result<List<(int archivId, DateTime creationDate)>> GetPrintedArchiveIds(SboId sboId, List<string> supportedExtensions)
        {
            var archiveIds = new List<(int archivId, DateTime creationDate)>();
            // The inner query keeps, within each `U_BaseId` partition of the revision table, only
            // the row whose `DocEntry` equals the partition's maximum `DocEntry`. The outer query
            // then keeps the rows whose `CreateDate` equals the maximum over that set.
            var query = (Query)"WITH [PrintedArchives] ([DocEntry], [CreateDate], [RevisionNumber], [NameOfFile])  \r\n" +
                $"AS  \r\n" +
                $"(  \r\n" +
                $"	SELECT [Documents].[{Names.A.DocEntry}]\r\n" +
                $"		, [Documents].[CreateDate] \r\n" +
                $"		, [Documents].[{Names.RA.U_RevisionNumber}]\r\n" +
                $"        , [Documents].[{Names.A.U_FileName}]\r\n" +
                $"	FROM\r\n" +
                $"	(\r\n" +
                $"		SELECT [A].[{Names.A.DocEntry}]\r\n" +
                $"			, [A].[CreateDate] \r\n" +
                $"			, [RA].[{Names.RA.U_RevisionNumber}]\r\n" +
                $"			, [RAM].[MaxRevisionNumber]\r\n" +
                $"            , [A].[{Names.A.U_FileName}]\r\n" +
                $"		FROM [@QUALARO_ARCHIVE] [A] \r\n" +
                $"		INNER JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [BA].[{nameof(Names.BA.U_ArchiveId)}] = [A].[{Names.A.DocEntry}] \r\n" +
                $"		JOIN [@QUALARO_REVISIONARCHIVE] [RA] ON [A].[{Names.A.DocEntry}] = [RA].[{nameof(Names.RA.DocEntry)}]\r\n" +
                $"		LEFT JOIN \r\n" +
                $"		(\r\n" +
                $"			SELECT \r\n" +
                $"				[{Names.RA.DocEntry}] \r\n" +
                $"				, MAX([{Names.RA.DocEntry}]) OVER (PARTITION BY [{Names.RA.U_BaseId}]) AS [MaxRevisionNumber] \r\n" +
                $"			FROM [@QUALARO_REVISIONARCHIVE]\r\n" +
                $"		) [RAM] ON [RAM].[DocEntry] = [RA].[DocEntry]\r\n" +
                $"		WHERE ";

            // Restricts the link rows `BA` to those matching `sboId`, using the clause built by
            // `GenerateB1ToArchiveIdWhereClause`.
            query += GenerateB1ToArchiveIdWhereClause(sboId, "BA");

            // The archive type here is a placeholder; its value is bound only after the whole text
            // is assembled.
            query += $" AND [A].[{Names.A.U_ArchiveTypeId}] = ?\r\n" +
                $"	) AS [Documents]\r\n" +
                $"	WHERE [Documents].[{Names.A.DocEntry}] = [Documents].[MaxRevisionNumber]\r\n" +
                $")  \r\n" +
                "\r\n" +
                $"SELECT [PrintedArchives].[{Names.A.DocEntry}]\r\n" +
                $"    , [PrintedArchives].[CreateDate]\r\n" +
                $"FROM [PrintedArchives] \r\n" +
                $"INNER JOIN \r\n" +
                $"( \r\n" +
                $"	SELECT\r\n" +
                $"	MAX([CreateDate]) as [MaxCreateDate]\r\n" +
                $"	FROM [PrintedArchives]\r\n" +
                $") [Filter] ON [Filter].[MaxCreateDate] = [PrintedArchives].[CreateDate]";

            // This filter applies to the outer query, after the maximum `CreateDate` has been
            // taken over all latest revisions. Rows with the newest date but another extension
            // drop out; there is no fallback to older dates.
            if (supportedExtensions != null && supportedExtensions.Count > 0)
            {
                query += " WHERE (";

                Dictionary<int, List<string>> extensionLengthGroups = new Dictionary<int, List<string>>();
                foreach (var extension in supportedExtensions)
                {
                    if(!extensionLengthGroups.ContainsKey(extension.Length))
                    {
                        extensionLengthGroups[extension.Length] = new List<string>();
                    }

                    extensionLengthGroups[extension.Length].Add(extension);
                }

                var j = extensionLengthGroups.Count;
                foreach(var group in extensionLengthGroups)
                {
                    query += $" RIGHT([PrintedArchives].[NameOfFile],{group.Key + 1}) IN ('." + string.Join("', '.", group.Value.Select(value => value.Replace("'", "''"))) + "')";
                    if(--j > 0)
                    {
                        query += " OR";
                    }
                }

                query += ")";
            }

            // The extension filter adds no placeholders, so binding the archive type last still
            // matches the single `?` in the text.
            query.AddParams(((int)ArchiveType.PdfPrintout).ToOdbc());

            var result = SapDatabase.RunQuery(query);
            if(!result.Success)
            {
                return this.LogErrorGetResult(result, archiveIds);
            }

            // Each row becomes a tuple; a null id or date falls back to 0 or `DateTime.MinValue`.
            foreach (var row in result)
            {
                archiveIds.Add(
                    (
                        row.Get<int>(0, 0),
                        row.Get<DateTime>(1, DateTime.MinValue)
                    )
                );
            }

            return Result.Wrap(archiveIds);
        }

        /// <summary>
        /// Takes the given archive, pulls its data and related data from the database and inserts a copy of it into the <paramref name="targetArchive"/>
        /// </summary>
        /// <param name="archiveId">Archive to be transfered to <paramref name="targetArchive"/></param>
        /// <param name="targetArchive">Archive that will receive the archive from <paramref name="archiveId"/></param>
        /// <returns>Success result describing whether transfer was successful</returns>
        public Result TransferArchive(int archiveId, DatabaseQueries targetArchive)
        {
            // These locals are filled by the source transaction and read by the target
            // transaction. The target step therefore depends on the source step having succeeded
            // completely.
            QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVERow archive = null;
            QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.B1TOARCHIVERow b1ToArchive = null;
            List<QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ATTACHMENTSRow> attachments = null;
            byte[] archiveFile = null;
            List<byte[]> attachmentFiles = null;
            byte[] archiveThumbnail = null;
            List<byte[]> attachmentThumbnails = null;

            // Reads everything first: the archive row, its link row, its attachment rows, the file
            // blobs and the thumbnails. Rows come through the SAP transaction and blobs through
            // the Qualaro transaction, and the first failure ends the read.
            var sourceResult = RunInTransaction(SapDatabase, QualaroDatabase, (sapTransaction, qualaroTransaction) =>
            {
                archive = new QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVERow()
                {
                    Id = archiveId
                };

                // `Refresh` loads the archive row for the `Id` set above.
                var result = Refresh(archive, sapTransaction);
                if (!result.Success)
                {
                    return result;
                }

                // Only the first link row for the archive is copied.
                var b1ToArchiveResult = SelectFirstResultWhere<Link.TableDefinitions.QUALAROArchive.B1TOARCHIVERow>(
                    Extensions.AddParams("WHERE [U_ArchiveId]=?", archiveId), sapTransaction);
                if(!b1ToArchiveResult.Success)
                {
                    return b1ToArchiveResult;
                }

                b1ToArchive = b1ToArchiveResult.Value;

                var attachmentRowsResult = SelectAllResultsWhere<Link.TableDefinitions.QUALAROArchive.ATTACHMENTSRow>(
                    Extensions.AddParams("WHERE [U_ArchiveId]=?", archiveId), sapTransaction);
                if (!attachmentRowsResult.Success)
                {
                    return attachmentRowsResult;
                }

                attachments = attachmentRowsResult.Value;

                // The cast requires `FileId` to have a value; a null nullable id throws when cast
                // to `int`.
                var archiveFileResult = SelectFromFiles((int)archive.FileId, qualaroTransaction);
                if (!archiveFileResult.Success)
                {
                    return archiveFileResult;
                }

                archiveFile = archiveFileResult.Value;

                // `attachmentFiles` and later `attachmentThumbnails` are index-aligned with
                // `attachments`; the target loop relies on that by indexing all three with `i`.
                attachmentFiles = new List<byte[]>(attachments.Count);
                foreach(var attachment in attachments)
                {
                    var attachmentFileResult = SelectFromFiles((int)attachment.FileId, qualaroTransaction);
                    if (!attachmentFileResult.Success)
                    {
                        return attachmentFileResult;
                    }

                    attachmentFiles.Add(attachmentFileResult.Value);
                }

                // A null thumbnail value is accepted here; the target step treats null as "no
                // thumbnail".
                var archiveThumbnailResult = GetThumbnail((int)archive.ThumbnailId, qualaroTransaction);
                if (!archiveThumbnailResult.Success)
                {
                    return archiveThumbnailResult;
                }

                archiveThumbnail = archiveThumbnailResult.Value;

                attachmentThumbnails = new List<byte[]>(attachments.Count);
                foreach (var attachment in attachments)
                {
                    var attachmentThumbnailResult = GetThumbnail((int)attachment.ThumbnailId, qualaroTransaction);
                    if (!attachmentThumbnailResult.Success)
                    {
                        return attachmentThumbnailResult;
                    }

                    attachmentThumbnails.Add(attachmentThumbnailResult.Value);
                }

                return Result.SuccessResult;
            });

            // When any read fails, nothing is written to the target.
            if (!sourceResult.Success)
            {
                return LogErrorGetResult(sourceResult);
            }

            // Blobs are inserted first so their new target ids can be written into the rows before
            // those rows are inserted.
            var targetResult = RunInTransaction(targetArchive.SapDatabase, targetArchive.QualaroDatabase, (sapTransaction, qualaroTransaction) =>
            {
                var r = targetArchive.InsertIntoFiles(archiveFile, qualaroTransaction, out var fileId);
                if (!r.Success)
                {
                    return r;
                }

                // The row objects read from the source are changed in place to carry the target's
                // ids and are then inserted as they are.
                archive.FileId = fileId;

                for(var i = 0; i < attachments.Count; i++)
                {
                    r = targetArchive.InsertIntoFiles(attachmentFiles[i], qualaroTransaction, out fileId);
                    if (!r.Success)
                    {
                        return r;
                    }

                    attachments[i].FileId = fileId;
                }

                if(archiveThumbnail != null)
                {
                    r = targetArchive.InsertIntoThumbnails(archiveThumbnail, qualaroTransaction, out var thumbnailId);
                    if(!r.Success)
                    {
                        return r;
                    }
                    archive.ThumbnailId = thumbnailId;
                }
                else
                {
                    // -1 marks a missing thumbnail, the same marker `AddAttachment` and
                    // `UpdateAttachmentThumbnail` use.
                    archive.ThumbnailId = -1;
                }

                for (var i = 0; i < attachments.Count; i++)
                {
                    if (attachmentThumbnails[i] != null)
                    {
                        r = targetArchive.InsertIntoThumbnails(attachmentThumbnails[i], qualaroTransaction, out var thumbnailId);
                        if (!r.Success)
                        {
                            return r;
                        }
                        attachments[i].ThumbnailId = thumbnailId;
                    }
                    else
                    {
                        attachments[i].ThumbnailId = -1;
                    }
                }

                // After this insert, the `DocEntry` the target assigned is looked up, because the
                // link and attachment rows must point to it.
                var insResult = targetArchive.Insert(archive, false, sapTransaction);
                if (!insResult.Success)
                {
                    return insResult;
                }

                // Inside the same transaction, the new `DocEntry` is taken as the highest
                // `DocEntry` carrying the file id that was just inserted.
                var idResult = sapTransaction.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@QUALARO_ARCHIVE] WHERE [U_FileId]=?".AddParams(archive.FileId.Value));
                if(!idResult.Success)
                {
                    return idResult;
                }

                // The copied link row is repointed at the new archive before its insert, and each
                // attachment below likewise.
                b1ToArchive.ArchiveId = idResult.Value;

                insResult = targetArchive.Insert(b1ToArchive, false, sapTransaction);
                if (!insResult.Success)
                {
                    return insResult;
                }

                foreach (var attachment in attachments)
                {
                    attachment.ArchiveId = idResult.Value;
                    insResult = targetArchive.Insert(attachment, false, sapTransaction);
                    if (!insResult.Success)
                    {
                        return insResult;
                    }
                }

                // Starts a fresh revision chain in the target: the base and revision both equal
                // the new archive and the number is 1. Any revision history from the source is not
                // carried over.
                var rev = new QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.REVISIONARCHIVERow
                {
                    BaseId = idResult.Value,
                    RevisionId = idResult.Value,
                    RevisionNumber = 1
                };

                return targetArchive.Insert(rev, true, sapTransaction);
            });

            // The result of the target transaction is the overall result, logged when it failed.
            return WrapOrLog(targetResult);
        }

        /// <summary>
        /// Reassigns an archive whose current owner is object type 0 or a draft to `targetSboId`,
        /// after checking approval-draft ownership. It then updates the card code, the link row,
        /// the target table's archive UDF when that column exists, and the draft UDFs.
        /// </summary>
        public Result TryMoveArchiveFromDraftToDocument(int archiveId, SboId targetSboId, int fileId = 0, bool allowDraftAssigning = false)
        {
            var dbSboId = GetSboId(archiveId);
            if(!dbSboId.Success)
            {
                return this.WrapOrLog(dbSboId);
            }

            var sboId = dbSboId.Value;

            // Archives already owned by a non-draft object are refused.
            if(sboId.ObjType != (QualaroObjTypes)0 && sboId.ObjType != QualaroObjTypes.oDrafts)
            {
                return Result.Fail($"Invalid Object Type: {sboId.ObjType}");
            }

            // Both DocEntries are resolved up front; the checks below use `.Value` from these
            // results directly.
            var targetDocEntryResult = GetLegacyDocEntryConversion(targetSboId);
            var docEntryResult = GetLegacyDocEntryConversion(sboId);
            if(sboId.ObjType == QualaroObjTypes.oDrafts)
            {
                // A draft that no longer exists hands the archive back to `Inbox`. From then on it
                // is treated as not coming from a draft, so the approval-draft checks in the else
                // branch apply.
                var draftExistsResult = CheckIfDraftDocumentExistsWithDocEntry(docEntryResult.Value.ToString());
                if(!draftExistsResult.Success)
                {
                    return this.WrapOrLog(draftExistsResult);
                }

                if (!draftExistsResult.Value)
                {
                    UpdateB1ToArchiveSboId(archiveId, SboId.Inbox);
                    sboId = SboId.Inbox;
                }
            }

            if (sboId.ObjType == QualaroObjTypes.oDrafts)
            {
                // Draft-to-draft moves pass only when `allowDraftAssigning` is true.
                if(targetSboId.ObjType == QualaroObjTypes.oDrafts && !allowDraftAssigning)
                {
                    return Result.Fail("Cannot not move from Draft to Draft");
                }

                // A draft that is in approval, or is canceled or closed, may only give its archive
                // to the target whose draft key equals this draft's DocEntry.
                if(IsDraftInApprovalProcess(docEntryResult.Value.ToString()).Value || IsDraftCanceledOrClosed(docEntryResult.Value.ToString()).Value)
                {
                    if(GetDraftKey(targetSboId).Value != docEntryResult.Value)
                    {
                        return Result.Fail("Invalid criteria to move archive");
                    }
                }
            }
            else
            {
                //either nothing, one or more then one approval draft could be the owner of the archive
                var competingDocEntries = GetClaimingDraftsInApprovalProcess(archiveId).Value;

                // Several approval drafts claiming the archive leave no single owner, so the move
                // is refused.
                if (competingDocEntries.Count > 1)
                {
                    return Result.Fail("At least two approval drafts compete for ownership");
                }

                // With exactly one claimant, a draft target must be that draft and a document
                // target must have it as its draft key. Both comparisons are made on strings.
                if (competingDocEntries.Count == 1)
                {
                    if(targetSboId.ObjType == QualaroObjTypes.oDrafts)
                    {
                        if (targetDocEntryResult.Value.ToString() != competingDocEntries[0])
                        {
                            return Result.Fail("A non-approval draft can't take from an approval-draft");
                        }
                    }
                    else
                    {
                        if(GetDraftKey(targetSboId).Value.ToString() != competingDocEntries[0])
                        {
                            return Result.Fail("Only the document directly created from the approval draft my take its archive");
                        }
                    }
                }
            }

            // A failed card-code lookup gives null, which is still written. The update results
            // here and on the next calls are not checked.
            var cardCodeResult = GetCardCode(targetSboId);
            var cardcode = cardCodeResult.ValueOrDefault(null);
            UpdateCardCode(archiveId, cardcode);

            UpdateB1ToArchiveSboId(archiveId, targetSboId);

            // The target's table receives the archive id only when it has the archive UDF column;
            // a failed column check skips the step.
            var tableName = LookUp.GetTableName(targetSboId.ObjType);

            var result = CheckIfUdfQualaroDmsIdExistsInTable(tableName);
            if(result.Success && result.Value) 
            {
                UpdateQualaroDmsArchiveUdfInDocument(tableName, targetSboId, archiveId, fileId);
            }

            // Only when the archive came from a draft and the target has a positive DocEntry: the
            // draft UDFs are adjusted with the target DocEntry for a draft target, or "0"
            // otherwise. That call's result becomes the method result.
            if (targetDocEntryResult.Value > 0 && sboId.ObjType == QualaroObjTypes.oDrafts) //Target DocEntry and Draft -> Update existing draft QUALARO_DMS UDF
            {
                var sqlRes = RemoveUpdateDraftQualaroDmsIdUdfs(archiveId, targetSboId.ObjType == QualaroObjTypes.oDrafts ? targetDocEntryResult.Value.ToString() : "0");
                return this.WrapOrLog(sqlRes);
            }

            return Result.SuccessResult;
        }

        public Result UpdateArchiveFromInbox(int archiveId, int categoryId, string reference, string remark, ArchiveType archiveTypeId)
        {
            // `ArchiveType.None`, a category of 0 and empty strings become NULL, so those columns
            // are cleared rather than left unchanged.
            var archiveTypeArgument = archiveTypeId != ArchiveType.None ? (int?)archiveTypeId : null;
            var categoryIdArgument = categoryId != 0 ? (int?)categoryId : null;

            reference = reference.IsNullOrEmpty() ? null : reference;
            remark = remark.IsNullOrEmpty() ? null : remark;

            var query = (Query)$"UPDATE [{Names.QUALAROArchive.ARCHIVE}] SET [{Names.A.U_CategoryId}] = ?\r\n" +
                $"                , [{Names.A.U_Reference}] = ?\r\n" +
                $"                , [{Names.A.Remark}] = ?\r\n" +
                $"                , [{Names.A.U_ArchiveTypeId}] = ?\r\n" +
                $"                , [{nameof(Names.A.UpdateDate)}] = ?\r\n" +
                $"                , [{nameof(Names.A.UpdateTime)}] = ?\r\n" +
                $"                WHERE [DocEntry] = ?";

            var now = DateTime.Now;

            // Values follow the order of the `?` placeholders in the SET list, then the `WHERE`
            // key. Update date and time both come from the single `now` so they agree.
            query.AddParams(categoryIdArgument, reference, remark, archiveTypeArgument, now, now.Time(), archiveId);

            return SapDatabase.RunNonQuery(query);
        }

        public Result UpdateArchiveRow(QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVERow archiveRow)
        {
            // The update goes through the generic `Update` for the row type; failure is logged.
            var res = Update(archiveRow);
            return WrapOrLog(res);
        }

        public Result<ArchiveType> GetArchiveTypeId(int archiveId)
        {
            var query = (Query)$"SELECT [{Names.A.U_ArchiveTypeId}] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ?";
            query.AddParams(archiveId);

            // The stored integer is cast to `ArchiveType` without a range check; on failure
            // `ArchiveType.None` is returned.
            var result = SapDatabase.RunScalarQuery<int>(query);
            if(!result.Success)
            {
                return this.LogErrorGetResult(result, ArchiveType.None);
            }

            return Result.Wrap((ArchiveType)result.Value);
        }

        /// <summary>
        /// Succeeds only when exactly one row changes. Zero rows means the id is missing, and more
        /// than one means duplicate ids. `transaction` may be null to run outside one.
        /// </summary>
        public Result SetArchiveTypeId(int archiveId, ArchiveType archiveTypeId, OdbcTransaction transaction = null)
        {
            var query = (Query)$"UPDATE [@QUALARO_ARCHIVE] SET [{Names.A.U_ArchiveTypeId}] = ? WHERE [DocEntry] = ?";
            query.AddParams((int)archiveTypeId, archiveId);

            var result = SapDatabase.RunNonQuery(query, transaction);
            if (!result.Success)
            {
                return this.LogErrorGetResult(result);
            }

            if(result.AffectedRows < 1)
            {
                return Result.Fail($"Nothing updated. Archive id {archiveId} was not found");
            }

            if(result.AffectedRows > 1)
            {
                return Result.Fail($"Found multiple archive ids {archiveId}");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Same rule as the public overload, but runs on a given `IDatabase` without a transaction.
        /// A null `database` is replaced by the one `GetDatabase` returns for the archive table.
        /// </summary>
        internal Result SetArchiveTypeId(int archiveId, ArchiveType archiveTypeId, IDatabase database)
        {
            if(database == null)
            {
                database = GetDatabase(Names.QUALAROArchive.ARCHIVE);
            }

            var query = (Query)$"UPDATE [@QUALARO_ARCHIVE] SET [{Names.A.U_ArchiveTypeId}] = ? WHERE [DocEntry] = ?";
            query.AddParams((int)archiveTypeId, archiveId);

            var result = database.RunNonQuery(query);
            if (!result.Success)
            {
                return this.LogErrorGetResult(result);
            }

            if (result.AffectedRows < 1)
            {
                return Result.Fail($"Nothing updated. Archive id {archiveId} was not found");
            }

            if (result.AffectedRows > 1)
            {
                return Result.Fail($"Found multiple archive ids {archiveId}");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Inserts a row for each `ArchiveType` member whose numeric value is missing from the
        /// archive-type table, named by the member's `ToString()`. Existing rows are never renamed
        /// or removed, and the first failed insert ends the transaction body with that failure.
        /// </summary>
        public Result SyncArchiveTypesWithEnum()
        {
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                var archiveTypesResult = transaction.RunQuery((Query)$"SELECT [{Names.A.DocEntry}] FROM [{Names.QUALAROArchive.ARCHIVETYPE}]");
                if (!archiveTypesResult.Success)
                {
                    return archiveTypesResult;
                }

                foreach (var at in Enums.GetValues<ArchiveType>())
                {
                    // The existing ids are read once above and scanned for each enum member.
                    if (!archiveTypesResult.Any((r) => r.Get<int>(0, 0) == (int)at))
                    {
                        var insResult = Insert(new Link.TableDefinitions.QUALAROArchive.ARCHIVETYPERow()
                        {
                            Id = (int)at,
                            ArchiveTypeName = at.ToString(),
                        }, true, transaction);

                        if(!insResult.Success)
                        {
                            return insResult;
                        }
                    }
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Stores the blob, then an optional thumbnail, then the attachment row. It returns the new
        /// attachment id, -1 when the file is too big or -3 when the blob insert fails.
        /// </summary>
        public Result<int> AddAttachment(int archiveId, byte[] data, string fileName, string dictionary, byte[] thumbnail, string language = null)
        {
            // Integer division floors the size in MiB, so up to 50 MiB plus 1 MiB minus one byte
            // still passes. For example, 52,428,800 bytes gives 50 and passes, while 53,477,376
            // gives 51 and fails.
            if(data != null && data.Length / (1024 * 1024) > 50)
            {
                return Result.Fail($"File is too big ({data.Length / (1024 * 1024)} MiB)", -1);
            }

            // The blob is stored before, and outside, the SAP transaction.
            var fileIdResult = InsertIntoFiles(data);
            if (!fileIdResult.Success)
            {
                return this.LogErrorGetResult(fileIdResult, -3);
            }

            var fileId = fileIdResult.Value;

            var thumbnailId = -1;
            // A failed thumbnail insert is only logged; the attachment is still created with
            // thumbnail id -1.
            if(thumbnail != null)
            {
                var thumbnailIdResult = InsertIntoThumbnails(thumbnail);
                if(LogFailedGetSuccess(thumbnailIdResult))
                {
                    thumbnailId = thumbnailIdResult.Value;
                }
            }

            var attachmentId = 0;
            var result = RunInTransaction(SapDatabase, (transaction) =>
            {
                // A null `language` is stored as "de".
                var insResult = Insert( new Link.TableDefinitions.QUALAROArchive.ATTACHMENTSRow
                {
                    ArchiveId = archiveId,
                    FileId = fileId,
                    FileName = fileName,
                    Dictionary = dictionary,
                    ThumbnailId = thumbnailId,
                    Language = language ?? "de"
                }, false, transaction);

                if(!insResult.Success)
                {
                    return insResult;
                }

                // The new id is taken as the highest `DocEntry` in the attachments table, read
                // inside the insert transaction.
                var idResult = transaction.RunScalarQuery<int>((Query)$"SELECT MAX([{Names.A.DocEntry}]) FROM [{Names.QUALAROArchive.ATTACHMENTS}]");
                if(!idResult.Success)
                {
                    return idResult;
                }

                attachmentId = idResult.Value;

                return Result.SuccessResult;
            });

            return WrapOrLog(result, attachmentId);
        }

        /// <summary>
        /// Replaces an attachment's thumbnail, or sets -1 when `thumbnail` is null. Afterwards it
        /// removes the old thumbnail if nothing uses it any more.
        /// </summary>
        public Result UpdateAttachmentThumbnail(int attachmentId, byte[] thumbnail)
        {
            if(attachmentId < 1)
            {
                return Result.Fail("Invalid attachment id");
            }

            // The old thumbnail id is read before the update so it can be cleaned up afterwards;
            // no value means the attachment does not exist.
            var sel = SapDatabase.RunScalarQuery<int>((Query)$"SELECT [{Names.ATTACHMENTS.U_ThumbnailId}] FROM [{Names.QUALAROArchive.ATTACHMENTS}] WHERE [DocEntry]=?".AddParams(attachmentId));
            if(!sel.Success)
            {
                return this.LogErrorGetResult(sel);
            }

            if(!sel.HasValue)
            {
                return Result.Fail("AttachmentId does not exist");
            }

            var thumbnailId = -1;
            if(thumbnail != null)
            {
                var thumbnailIdResult = InsertIntoThumbnails(thumbnail);
                if (!thumbnailIdResult.Success)
                {
                    return this.LogErrorGetResult(thumbnailIdResult);
                }

                thumbnailId = thumbnailIdResult.Value;
            }

            // The new thumbnail is already stored at this point; when no row is updated the method
            // fails without removing it.
            var upd = SapDatabase.RunNonQuery((Query)$"UPDATE [{Names.QUALAROArchive.ATTACHMENTS}] SET [{Names.ATTACHMENTS.U_ThumbnailId}]=? WHERE [DocEntry]=?".AddParams(thumbnailId, attachmentId));
            if(!upd.Success)
            {
                return this.LogErrorGetResult(upd);
            }

            if(upd.AffectedRows < 1)
            {
                return Result.Fail("No attachments were updated");
            }

            // Cleanup comes last so the old thumbnail is no longer referenced by this attachment;
            // its failure is only logged.
            LogFailedGetSuccess(DeleteThumbnailIfUnused(sel.Value));

            return Result.SuccessResult;
        }
    }
}
