/*
 * Deletes single inbox archives and reads the automation inbox from the SAP database.
 * DeleteInboxArchive removes one archive inside a ReadCommitted transaction, table by table in
 * dependency order, and collects the file and thumbnail ids of the deleted rows. It hands those
 * ids to the unused-file cleanup only after the transaction has succeeded. The inbox readers share
 * one WHERE fragment from GenerateAutomationInboxFilter, built from the link-type range, owner or
 * user-group access, processing status and module type. They map the result rows into Document
 * objects sorted by ArchiveId. GetAutomationInboxPages applies the same filter to collect archive
 * ids, can keep only those still in approval, and numbers them into fixed-size pages.
 */
using System;
using QUALARO.DBMS.Database;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using QUALARO.Globals.SAP;
using QUALARO.DBMS.Link;
using QUALARO.Logging;
using System.Linq;
using Enumerations = QUALARO.Globals.SAP.Enumerations;
using TableDefinitions = QUALARO.DBMS.Link.TableDefinitions;

namespace QUALARO.DBMS.Queries
{
	public partial class DatabaseQueries : DatabaseController
	{
		//-----------------------------------------------------------------------
		private Result DeleteFromArchiveLinkings(int archiveId, IDatabase database)
		{
			// The subquery finds the linkings through the B1TOARCHIVE rows of this archive, so
			// this delete must run before DeleteFromB1ToArchive removes those rows, or the
			// linkings could no longer be found.
			Query query = @"
DELETE FROM [@QUALARO_ARCHIVELINKINGS] 
WHERE [U_B1ToArchiveId] IN
(
    SELECT [BA].[DocEntry]
    FROM [@QUALARO_B1TOARCHIVE] [BA]
    WHERE [BA].[U_ArchiveId] = ?
)";
			query.AddParams(new object[] { archiveId });

			var result = database.RunNonQuery(query);
			// Zero affected rows counts as success here, because an archive may have no linkings;
			// the two deletes below fail on zero instead.
			if (!result.Success)
			{
				return result;
			}

			return Result.SuccessResult;
		}

		//-----------------------------------------------------------------------
		private Result DeleteFromB1ToArchive(int archiveId, IDatabase database)
		{
			Query query = "DELETE FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ?";
			query.AddParams(new object[] { archiveId });

			var result = database.RunNonQuery(query);
			if (!result.Success)
			{
				return result;
			}

			// No deleted row means the archive has no B1TOARCHIVE record; this is reported as a
			// failure, so the caller's transaction stops at this step.
			if (result.AffectedRows == 0)
			{
				return Result.Fail(string.Format("Cannot delete archive id {0}", archiveId));
			}

			return Result.SuccessResult;
		}

		//-----------------------------------------------------------------------
		private Result DeleteFromArchive(int archiveId, IDatabase database)
		{
			Query query = "DELETE FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ?";
			query.AddParams(new object[] { archiveId });

			var result = database.RunNonQuery(query);
			if (!result.Success)
			{
				return result;
			}

			// The archive row is the last thing deleted by DeleteInboxArchive; if no row matched
			// the id, the whole delete is reported as failed.
			if (result.AffectedRows == 0)
			{
				return Result.Fail(string.Format("Cannot delete archive id {0}", archiveId));
			}

			return Result.SuccessResult;
		}

        //-----------------------------------------------------------------------
        public Result DeleteInboxArchive(int archiveId)
        {
            // Both lists are filled inside the transaction lambda, which captures them, and are
            // read only after the transaction has finished.
            var fileIds = new List<int>();
            var thumbnailIds = new List<int>();

            // Every step returns its failing Result from the lambda, so RunInTransaction sees the
            // failure and no later step runs; all steps share the one transaction at ReadCommitted
            // isolation.
            var result = RunInTransaction(SapDatabase, (transaction) =>
            {
                // A failed lookup and an id that does not exist give different messages; nothing
                // has been deleted yet in either case.
                var idResult = IsArchiveIdValid(archiveId, transaction);
                if (!idResult.Success)
                {
                    return Result.Fail(string.Format("Error in IsArchiveIdValid({0})", archiveId));
                }
                if (!idResult.Value)
                {
                    return Result.Fail(string.Format("ArchiveId {0} does not exist", archiveId));
                }

                var sboIdResult = GetSboId(archiveId, transaction);
                if (!sboIdResult.Success)
                {
                    return Result.Fail(string.Format("Error in GetSboId({0})", archiveId));
                }
                var sboId = sboIdResult.Value;

                // Only an archive whose link has object type 0 and empty Key1 and Key2 counts as
                // an inbox document; one linked to an SAP object is refused before any row is
                // touched.
                if (sboId.ObjType != (Enumerations.QualaroObjTypes)0 ||
                    !Strings.IsNullOrEmpty(sboId.Key1) ||
                    !Strings.IsNullOrEmpty(sboId.Key2))
                {
                    return Result.Fail(string.Format("ArchiveId {0} is not an Inbox document", archiveId));
                }

                // delete revision records
                Result deleteResult = DeleteFromRevisionArchive(archiveId, transaction);
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                // delete record in [@QUALARO_ARCHIVELINKINGS]
                deleteResult = DeleteFromArchiveLinkings(archiveId, transaction);
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                // delete record in [@QUALARO_B1TOARCHIVE]
                deleteResult = DeleteFromB1ToArchive(archiveId, transaction);
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                // delete attachments [@QUALARO_ATTACHMENTS] + file ids, thumbnail ids
                {
                    var query = "SELECT [U_FileId], [U_ThumbnailId] FROM [@QUALARO_ATTACHMENTS] WHERE [U_ArchiveId]=?"
                        .AddParams(archiveId);

                    // The ids are read before the rows are deleted, since they cannot be read
                    // afterwards; a NULL column yields 0, and that 0 is added to the lists too.
                    var res = transaction.RunQuery(query);
                    if (!res.Success)
                    {
                        return res;
                    }

                    foreach (var row in res)
                    {
                        fileIds.Add(row.Get<int>("U_FileId", 0));
                        thumbnailIds.Add(row.Get<int>("U_ThumbnailId", 0));
                    }

                    // delete attachments
                    query = "DELETE FROM [@QUALARO_ATTACHMENTS] WHERE [U_ArchiveId] = ?".AddParams(archiveId);
                    deleteResult = transaction.RunNonQuery(query);
                    if (!deleteResult.Success)
                    {
                        return deleteResult;
                    }
                }

                // get file ids + thumbnail ids from archive
                {
                    // The archive row's own file and thumbnail ids must be read here, because
                    // DeleteFromArchive removes that row at the end.
                    var query = "SELECT [U_FileId], [U_ThumbnailId] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry]=?".AddParams(archiveId);
                    var res = transaction.RunFirstRowQuery(query);
                    if (!res.Success)
                    {
                        return res;
                    }

                    fileIds.Add(res.Value.Get<int>("U_FileId", 0));
                    thumbnailIds.Add(res.Value.Get<int>("U_ThumbnailId", 0));
                }

                // The approval data is removed while the archive row still exists;
                // DeleteFromArchive runs only after this step has succeeded.
                var removeResult = RemoveQualaroApprovalForArchive(archiveId, transaction);
                if (!removeResult.Success)
                    return removeResult;

                deleteResult = DeleteFromArchive(archiveId, transaction);
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                return Result.SuccessResult;

            }, System.Data.IsolationLevel.ReadCommitted);

            // On failure the error is logged and returned, and the cleanup loops below never run,
            // so ids gathered before the failing step are dropped.
            if (!result.Success)
            {
                return LogErrorGetResult(result);
            }

            // Cleanup runs outside the transaction and only after commit. Its results are not
            // checked, so a failed cleanup still returns success. Duplicate ids and 0 ids are
            // passed on as collected.
            foreach (var fileId in fileIds)
            {
                DeleteFileIfUnused(fileId);
            }

            foreach (var thumbnailId in thumbnailIds)
            {
                DeleteThumbnailIfUnused(thumbnailId);
            }

            return Result.SuccessResult;
        }

        //-----------------------------------------------------------------------

        /// <summary>
        /// Queries the inbox archive and retrieves the archive IDs
        /// which are between from (inclusive) and to (inclusive)
        /// </summary>
        public Result<List<Document>> GetAutomationInboxDocuments(string userCode,
            List<int> userGroupIds, int from, int to, int draftMode = 0, int statusFilter = 1)
        {
            // The range is inclusive on both ends, so from equal to to selects at most one
            // ArchiveId; an inverted range fails with an empty list, not null.
            if (to < from)
            {
                Logger.Error($"To number is smaller than from ({to} < {from}");
                return Result.Fail($"To number is smaller than from ({to} < {from})", new List<Document>());
            }

            // ignoreModuleType is false here, so only the AP, GR, CASH_FLOW and CRM module types
            // can match.
            var query = CreateAutomationInboxQuery(userCode, from, to, userGroupIds, draftMode, statusFilter, false);

            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                // On a query failure, the returned Result carries a null list rather than an empty
                // one.
                return LogErrorGetResult(result, (List<Document>)null);
            }

            List<Document> inboxDocuments = new List<Document>();
            foreach (var doc in result)
            {
                var document = new Document();

                document.ArchiveId = doc.Get<int>("ArchiveId", 0);
                document.FileName = doc.Get<string>("U_FileName", null);
                // Missing dates become DateTime.MinValue. Creator, owner and reference become
                // empty strings, while FileName and Dictionary stay null.
                document.ArchiveDate = doc.Get<DateTime?>("CreateDate", null) ?? DateTime.MinValue;
                document.UpdateDate = doc.Get<DateTime?>("UpdateDate", null) ?? DateTime.MinValue;
                document.Dictionary = doc.Get<string>("U_Dictionary", null);
                document.UserCodeCreator = doc.Get<string>("U_UserCodeCreator", null) ?? string.Empty;
                document.UserCodeOwner = doc.Get<string>("U_UserCodeOwner", null) ?? string.Empty;
                document.UserNameOwner = doc.Get<string>("UserNameOwner", string.Empty);
                document.Reference = doc.Get<string>("U_Reference", null) ?? string.Empty;
                document.DocLinkType = doc.Get<int>("DocLinkType", 0);
                document.RevisionBaseId = doc.Get<int>("RevisionBaseId", 0);
                document.RevisionNumber = doc.Get<int>("RevisionNumber", 0);
                // The INBOX query keeps only rows whose RevisionNumber equals MaxRevisionNumber,
                // so the loaded revision is also the highest one.
                document.MaxRevisionNumber = document.RevisionNumber;
                // Set when the U_ArchiveId column of the row is NULL.
                document.IsB1ToArchivMissing = doc.IsNull("U_ArchiveId");
                document.AdrFileId = doc.Get<int>("AdrFileId", 0);
                document.AdrStatus = doc.Get<string>("AdrStatus", null);
                document.UserGroupId = doc.Get<int>("U_UserGroupId", 0);
                // Casting an int to an enum never throws, so an unknown stored number becomes an
                // unnamed ModuleType value.
                document.ModuleType = (TableDefinitions.ModuleType)doc.Get<int>("U_ModuleType", 0);
                document.AdcProfileCode = doc.Get<string>("U_ApRecSetCode", null);
                document.AdcErrorCode = doc.Get<string>("U_ErrorCode", null);
                document.AdcEngine = doc.Get<TableDefinitions.QUALAROConfig.ADRPACKAGES.Engines>("U_Engine",
                    default(TableDefinitions.QUALAROConfig.ADRPACKAGES.Engines));
                document.AdcSapJobState = doc.Get<string>("U_SapJobState", null);
                document.Remark = doc.Get<string>("ArchiveRemark", null);

                inboxDocuments.Add(document);
            }

            // Rows are ordered by ArchiveId ascending; callers rely on the list order, not on the
            // order the database returns.
            if (inboxDocuments.Count > 1)
            {
                inboxDocuments.Sort((Document x, Document y) => { return x.ArchiveId.CompareTo(y.ArchiveId); });
            }

			return Result.Wrap(inboxDocuments);
        }
        //-----------------------------------------------------------------------
        public Result<List<Document>> GetAutomationInboxDocumentsWithDraft(string userCode,
            List<int> userGroupIds, int from, int to, int draftMode = 1,
            int statusFilter = 0, bool onlyInApproval = false, bool ignoreModuleType = false)
        {
            // The same inclusive range check as in GetAutomationInboxDocuments, with an empty list
            // on failure.
            if (to < from)
            {
                Logger.Error($"To number is smaller than from ({to} < {from}");
                return Result.Fail($"To number is smaller than from ({to} < {from})", new List<Document>());
            }
            // Only draft modes 1 and 2 are accepted here; mode 0 is rejected, unlike in
            // GetAutomationInboxDocuments, where it is the default.
            if (draftMode < 1 || draftMode > 2)
            {
                Logger.Error($"DraftMode {draftMode} is only allowed to be 1 or 2 for {nameof(GetAutomationInboxDocumentsWithDraft)}");
                return Result.Fail($"DraftMode {draftMode} is only allowed to be 1 or 2 for {nameof(GetAutomationInboxDocumentsWithDraft)}",
                    new List<Document>());
            }

            var query = CreateAutomationInboxDraftsQuery(userCode, from, to, userGroupIds,
                draftMode, statusFilter, ignoreModuleType, onlyInApproval);

            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, (List<Document>)null);
            }

            List<Document> inboxDocuments = new List<Document>();
            foreach (var doc in result)
            {
                var document = new Document();

                document.ArchiveId = doc.Get<int>("ArchiveId", 0);
                document.FileName = doc.Get<string>("U_FileName", null);
                document.ArchiveDate = doc.Get<DateTime?>("CreateDate", null) ?? DateTime.MinValue;
                document.UpdateDate = doc.Get<DateTime?>("UpdateDate", null) ?? DateTime.MinValue;
                document.Dictionary = doc.Get<string>("U_Dictionary", null);
                document.UserCodeCreator = doc.Get<string>("U_UserCodeCreator", null) ?? string.Empty;
                document.UserCodeOwner = doc.Get<string>("U_UserCodeOwner", null) ?? string.Empty;
                document.UserNameOwner = doc.Get<string>("UserNameOwner", string.Empty);
                document.Reference = doc.Get<string>("U_Reference", null) ?? string.Empty;
                document.DocLinkType = doc.Get<int>("DocLinkType", 0);

                // for drafts and approval, we load additional data
                if (draftMode > 0)
                {
                    // only for approval and draft documents, e.g. 2 and 1
                    if (document.DocLinkType == (int)TableDefinitions.QUALAROArchive.DOCLINKTYPE.DLTypes.DraftPbl || document.DocLinkType == (int)TableDefinitions.QUALAROArchive.DOCLINKTYPE.DLTypes.DraftPrivate)
                    {
                        // ValidValue.FromDb turns the stored draft status into a WddStatuses
                        // value, with Without given as the default argument.
                        document.ApprovalStatus = ValidValue.FromDb(doc.Get<string>("DraftApprovalStatus", null),
                            TableDefinitions.SAP.ODRF.WddStatuses.Without);

                        document.DocNum = doc.Get<string>("DraftDocNum", null);
                        document.ObjType = (Enumerations.QualaroObjTypes)doc.Get<int>("DraftObjType", 0);
                        document.PrimaryKey1 = doc.Get<string>("DraftPk1", null);
                        document.PrimaryKey2 = doc.Get<string>("DraftPk2", null);
                        document.DocTotal = doc.Get<decimal>("DraftDocTotal", decimal.Zero);
                        // True only for the exact string "Y"; null or any other value gives false.
                        document.HasBaseDocument = doc.Get<string>("DraftHasBase", null) == "Y";
                        document.CardCode = doc.Get<string>("DraftCardCode", null);
                        document.CardName = doc.Get<string>("DraftCardName", null);
                        document.SapReference = doc.Get<string>("DraftNumAtCard", null);
                        document.CurrencyCode = doc.Get<string>("DraftDocCur", null);
                        document.DocType = doc.Get<string>("DraftDocType", null);
                        document.ApprovalRemark = doc.Get<string>("ApprovalRemark", null);
                        // A NULL DocDate becomes default(DateTime), which equals
                        // DateTime.MinValue, matching the fallback used for the archive dates.
                        document.DocumentDate = doc.Get<DateTime>("DocDate", default(DateTime));
                    }
                }

                document.RevisionBaseId = doc.Get<int>("RevisionBaseId", 0);
                document.RevisionNumber = doc.Get<int>("RevisionNumber", 0);
                document.MaxRevisionNumber = document.RevisionNumber;
                document.IsB1ToArchivMissing = doc.IsNull("U_ArchiveId");
                document.AdrFileId = doc.Get<int>("AdrFileId", 0);
                document.AdrStatus = doc.Get<string>("AdrStatus", null);
                document.UserGroupId = doc.Get<int>("U_UserGroupId", 0);
                document.ModuleType = (TableDefinitions.ModuleType)doc.Get<int>("U_ModuleType", 0);
                document.AdcProfileCode = doc.Get<string>("U_ApRecSetCode", null);
                document.AdcErrorCode = doc.Get<string>("U_ErrorCode", null);
                document.AdcEngine = doc.Get<TableDefinitions.QUALAROConfig.ADRPACKAGES.Engines>("U_Engine", 
                    default(TableDefinitions.QUALAROConfig.ADRPACKAGES.Engines));
                document.AdcSapJobState = doc.Get<string>("U_SapJobState", null);
                document.Remark = doc.Get<string>("ArchiveRemark", null);

                // OK, hard-coded for WDD status, will sit that out

                if ((onlyInApproval &&
                    document.ApprovalStatus != TableDefinitions.SAP.ODRF.WddStatuses.Without &&
                    document.ApprovalStatus != TableDefinitions.SAP.ODRF.WddStatuses.Canceled) ||
                    (!onlyInApproval && document.ApprovalStatus == TableDefinitions.SAP.ODRF.WddStatuses.Without))
                {
                    // With onlyInApproval, a document is kept when its status is neither Without
                    // nor Canceled; otherwise it is kept only when its status is Without. A
                    // Canceled draft therefore appears in neither list. Non-draft rows get no
                    // status from this loop, so the value a new Document starts with decides for
                    // them.
                    inboxDocuments.Add(document);
                }
            }


            if (inboxDocuments.Count > 1)
            {
                // Same ascending ArchiveId order as in GetAutomationInboxDocuments.
                inboxDocuments.Sort((Document x, Document y) => { return x.ArchiveId.CompareTo(y.ArchiveId); });
            }

            return Result.Wrap(inboxDocuments);
        }

		/// <summary>
		/// Creates the conditions which are needed to filter the
		/// inbox documents based on the user with the given userCode,
		/// his user group ids and the filter type
		/// </summary>
		/// <param name="userCode">The code of the current sap user, could be null or empty</param>
		/// <param name="draftMode">
		/// The draft mode:
		/// 	 0      : document link types above 3
		/// 	 1      : document link types above 0
		/// 	 2      : document link types 1 to 3
		/// </param>
		/// <param name="userGroupIds">User group ids which could be null</param>
		/// <param name="statusFilter">1 for open, 2 for work in progress, 3 for processed</param>
		/// <param name="ignoreModuleType">If set to true, this method will ignore the archive module type.</param>
		private Query GenerateAutomationInboxFilter(string userCode, int draftMode, List<int> userGroupIds,
			int statusFilter, bool ignoreModuleType, string docLinkAlias = "DLT", string b1ToArchiveAlias = "BA", string archiveStatusAlias = "ADC")
		{
			// Each branch below opens a parenthesis that the final append closes, so the whole
			// filter stays one group when callers put it after WHERE.
			Query filter = "";

			// The lower bound is bound as a parameter: draftMode 0 gives DocLinkType > 3, and
			// draftMode 1 gives DocLinkType > 0, which takes in the link types 1 to 3 as well.
			if (draftMode == 0 || draftMode == 1)
			{
				filter = "\r\n                -- GenerateAutomationInboxFilter\r\n                ( [" + docLinkAlias + "].[DocLinkType] > ? ";
				filter.AddParams(new object[] { draftMode == 0 ? 3 : 0 });
			}
			else if (draftMode == 2)
			{
				filter = "\r\n                -- GenerateAutomationInboxFilter\r\n                ( [" + docLinkAlias + "].[DocLinkType] BETWEEN 1 AND 3 ";
			}

			// The access condition applies only when a user code or a group list (even an empty
			// one) is given, and then always excludes the Inactive access state; with neither,
			// every owner's records match.
			if (!string.IsNullOrWhiteSpace(userCode) || userGroupIds != null)
			{
				filter += " AND [" + b1ToArchiveAlias + "].[U_UserAccessId] <> '" 
					+ ValidValue.ToDb(TableDefinitions.QUALAROArchive.B1TOARCHIVE.UserAccessIds.Inactive) + "' ";

				// SQL AND binds tighter than OR, so this reads as owner = user OR (no owner AND
				// group in list). For example, user U with groups 4 and 7 matches records owned by
				// U and unowned records of groups 4 or 7. The group ids are written into the text
				// as integers, and only the user code is bound.
				if (!string.IsNullOrWhiteSpace(userCode) && userGroupIds != null && userGroupIds.Count > 0)
				{
					filter += " AND ([" + b1ToArchiveAlias + "].[U_UserCodeOwner] = ? "
						+ "\r\n                    OR COALESCE([" + b1ToArchiveAlias + "].[U_UserCodeOwner], '') = '' "
					    + "AND [" + b1ToArchiveAlias + "].[U_UserGroupId] IN ("
						+ userGroupIds.Select(u => $"{u}").Join(",") + "))";
					filter.AddParams(new string[] { userCode });
				}
				else if (string.IsNullOrWhiteSpace(userCode) && userGroupIds != null && userGroupIds.Count > 0)
				{
					// Without a user code, only unowned records of the listed groups match.
					filter += " AND COALESCE([" + b1ToArchiveAlias + "].[U_UserCodeOwner], '') = '' "
						+ "AND [" + b1ToArchiveAlias + "].[U_UserGroupId] IN ("
						+ userGroupIds.Select(u => $"{u}").Join(",") + ")";
				}
				else if (!string.IsNullOrWhiteSpace(userCode))
				{
					// A user code with a null or empty group list restricts to records owned by
					// that user. A blank user code with an empty, non-null list adds only the
					// Inactive exclusion.
					if (userGroupIds == null || userGroupIds.Count == 0)
					{
						filter += " AND [" + b1ToArchiveAlias + "].[U_UserCodeOwner] = ? ";
						filter.AddParams(new string[] { userCode });
					}
				}
				
			}

			// Status 1 (open) matches a NULL or 0 status, which also covers archives with no
			// DOCRECPRO row where that table is LEFT JOINed. Status 2 (work in progress) and
			// status 3 (processed) list EP_States as quoted integers. Any other value adds no
			// status condition.
			switch (statusFilter)
			{
				case 1:
					filter += "" +
					  " AND ([" + archiveStatusAlias + "].[U_Status] IS NULL OR [" + archiveStatusAlias + "].[U_Status] = 0) ";
					break;
				case 2:
					filter += string.Format(
						" AND [{0}].[{1}] IN ('{2}', '{3}', '{4}', '{5}', '{6}', '{7}', '{8}', '{9}') ",
						archiveStatusAlias,
						"U_Status",
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.PendingJob,
					    (int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.JobCreated,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.JobInProgress,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.AutomaticMapping,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.InProgress,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.ProfileLookupStarted,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.OcrStarted,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.CatalogCheckStarted);
					break;
				case 3:
					filter += string.Format(
						" AND [{0}].[{1}] IN ('{2}', '{3}', '{4}', '{5}', '{6}', '{7}') ",
						archiveStatusAlias,
						"U_Status",
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.Success,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.QmError,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.Error,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.Cancel,
						(int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.ManuallyProcessed,
					    (int)TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States.ManuallyAccepted);
					break;
			};

			// correct module type
			if (!ignoreModuleType)
			{
				// The archive alias [A] is fixed here rather than passed in, so every query that
				// embeds this filter must alias the archive table as [A], as both queries in this
				// file do.
				filter += string.Format(" AND [A].[{0}] IN ({1}, {2}, {3}, {4})", 
					"U_ModuleType", (int)TableDefinitions.ModuleType.AP,
					(int)TableDefinitions.ModuleType.GR, (int)TableDefinitions.ModuleType.CASH_FLOW,
					(int)TableDefinitions.ModuleType.CRM);
			}

			// Closes the parenthesis opened by the draftMode branch.
			filter += ") ";

			return filter;
		}

        //-----------------------------------------------------------------------
        public Result<ArchivePages> GetOpenDocumentsAutomationInboxPages(string userCode, int pageSize, List<int> userGroupIds)
        {
            // Open inbox: draft mode 0 (link types above 3) with status filter 1.
            return GetAutomationInboxPages(userCode, pageSize, userGroupIds, 0, 1, false, false);
        }

        public Result<ArchivePages> GetInProcessAutomationInboxPages(string userCode, int pageSize, List<int> userGroupIds)
        {
            // In-process inbox: draft mode 0 with status filter 2.
            return GetAutomationInboxPages(userCode, pageSize, userGroupIds, 0, 2, false, false);
        }

        public Result<ArchivePages> GetProcessedAutomationInboxPages(string userCode, int pageSize, List<int> userGroupIds)
        {
            // Processed inbox: draft mode 1 (all link types above 0) with status filter 3.
            return GetAutomationInboxPages(userCode, pageSize, userGroupIds, 1,
                3, false, false);
        }

		public Result<ArchivePages> GetApprovalAutomationInboxPages(string userCode, 
			int pageSize, List<int> userGroupIds)
		{
			// Approval inbox: draft mode 2 (link types 1 to 3) and status 3, with the approval
			// filter on and module types ignored. Mode 2 passes the 1-or-2 check in
			// GetAutomationInboxDocumentsWithDraft, which this path calls.
			return GetAutomationInboxPages(userCode, pageSize, userGroupIds, 2, 
				3, true, true);
		}

		private Result<ArchivePages> GetAutomationInboxPages(string userCode, int pageSize, 
			List<int> userGroupIds, int draftMode, int statusFilter, bool onlyInApproval, bool ignoreModuleType)
		{
			// A size of zero or less is rejected here because it is used as the divisor when page
			// numbers are computed below.
			if (pageSize <= 0)
			{
				return Result.Fail<ArchivePages>("Invalid page size", null);
			}

			// The query returns only archive ids, from the same joins as the INBOX query, again
			// limited to the newest revision of each archive.
			Query query = @"
            SELECT
                [BA].[U_ArchiveId]
            FROM  
            (  
                " + SelectDocLinkTypeQuery + @" 
            ) AS [DLT]
            INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA] ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
            INNER JOIN  ( " + this.SelectRevisionArchive + @" ) [RA] ON [RA].[RevisionId] = [BA].[U_ArchiveId] AND [RA].[RevisionNumber] = [RA].[MaxRevisionNumber]   -- only newest revisions
            LEFT JOIN [@QUALARO_DOCRECPRO] AS [ADC] ON [ADC].[U_ArchiveId] = [BA].[U_ArchiveId]
            INNER JOIN [@QUALARO_ARCHIVE] AS [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]";

            query += " WHERE " +
				this.GenerateAutomationInboxFilter(userCode, draftMode, userGroupIds, statusFilter, ignoreModuleType);

			var result = this.SapDatabase.RunQuery(query);
			if (!result.Success)
			{
				return this.LogErrorGetResult(result, (ArchivePages)null);
			}

			ArchivePages value = new ArchivePages();
			List<int> list = new List<int>();

            // Done on the C# level, because releases 17.25 and before do not support
            // the WINDOW function in the SQL query
			for (int i = 0; i < result.RowCount; i++)
			{
				// Reads column 0 by position; a NULL value becomes 0.
				list.Add(result[i].Get<int>(0, 0));
			}

			if (onlyInApproval)
			{
				// The full int range loads every approval document, whose ids then serve as the
				// allowed set for this page list.
				var approvalResult = GetAutomationInboxDocumentsWithDraft(userCode, userGroupIds, int.MinValue, int.MaxValue,
					draftMode, statusFilter, true, ignoreModuleType);
				if (!approvalResult.Success)
				{
					return Result.Fail<ArchivePages>("Cannot load approval inbox documents", null);
				}
				var approvalIds = new HashSet<int>(approvalResult.Value.Select(d => d.ArchiveId));
				// Ids missing from the approval result are removed, so only archives present in
				// both queries get a page.
				list.RemoveAll(id => !approvalIds.Contains(id));
			}

			// Sorting makes page numbers follow ascending ids, matching the order of the document
			// lists.
			list.Sort();

			for (int j = 0; j < list.Count; j++)
			{
				int num = list[j];
				// Pages are numbered from 1. With pageSize 2 and sorted ids 5, 12 and 40, indices
				// 0 and 1 give page 1 and index 2 gives page 2.
				int page = j / pageSize + 1;
				value.AddId(num, page);
			}

            return Result.Wrap(value);
        }

        private Query GetCoreAutomationInboxArchiveData(string userCode, List<int> userGroupIds, int draftMode, int statusFilter, bool ignoreModuleType)
        {
			// Builds only the INBOX common table expression, and callers must append a SELECT that
			// reads from it. The owner name falls back to the owner code when no OUSR user
			// matches, and AdrFileId is 0 when the archive has no DOCRECPRO row.
			return @"
WITH INBOX AS
(
    SELECT [A].[DocEntry] AS [ArchiveId]
        , [A].[U_FileName]
        , [A].[CreateDate]
        , [A].[UpdateDate]
        , [A].[U_Dictionary]
        , [A].[U_Reference]
        , [BA].[U_ArchiveId]
        , [BA].[U_UserCodeCreator]
        , [BA].[U_UserCodeOwner]
        , ISNULL([OUSR].[U_NAME], [BA].[U_UserCodeOwner]) AS [UserNameOwner]
        , [BA].[U_ObjType]
        , [BA].[U_UserGroupId]
        , COALESCE([ADC].[U_FileId],0) AS [AdrFileId]
        , [ADC].[U_Status] AS [AdrStatus]
        , [DLT].[DocLinkType]
        , [RA].[RevisionBaseId]
	    , [RA].[RevisionNumber]
        , [A].[U_ModuleType]
        , [ADC].[U_ApRecSetCode]
        , [ADC].[U_ErrorCode]
		, [BA].[U_PrimaryKey1]
		, [BA].[U_PrimaryKey2]
        , [Package].[U_Engine]
        , [ADC].[U_SapJobState]
        , [A].[Remark] AS [ArchiveRemark]
    FROM  [@QUALARO_ARCHIVE] AS [A]
    INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA] ON [A].[DocEntry] = [BA].[U_ArchiveId]
    INNER JOIN ( " + this.SelectRevisionArchive + @" ) AS [RA] ON [RA].[RevisionId] = [BA].[U_ArchiveId]
        AND [RA].[RevisionNumber] = [RA].[MaxRevisionNumber] -- only newest revisions
    LEFT JOIN [@QUALARO_DOCRECPRO] AS [ADC] ON [ADC].[U_ArchiveId] = [BA].[U_ArchiveId]
    INNER JOIN ( " + SelectDocLinkTypeQuery + @" ) AS [DLT] ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
    LEFT JOIN [@QUALARO_ADRPROFILES] AS [Profile] ON [Profile].[Code] = [ADC].[U_ApRecSetCode]
    LEFT JOIN [@QUALARO_ADRPACKAGES] AS [Package] ON [Package].[Code] = [Profile].[U_PackageTyp]
    LEFT JOIN [OUSR] AS [OUSR] ON [OUSR].[USER_CODE] = [BA].[U_UserCodeOwner]
    WHERE
        " + this.GenerateAutomationInboxFilter(userCode, draftMode, userGroupIds, statusFilter, ignoreModuleType) + @"
)";
        }

        private Query CreateAutomationInboxQuery(string userCode, int from, int to,
		List<int> userGroupIds, int draftMode, int statusFilter, bool ignoreModuleType)
        {
            // Member access binds tighter than +, so from and to are attached to the trailing
            // SELECT text. The filter's ? markers come earlier in the text and therefore take the
            // first positional values.
            return this.GetCoreAutomationInboxArchiveData(userCode, userGroupIds, draftMode, statusFilter, ignoreModuleType) + @"
            
SELECT [INBOX].* 
FROM [INBOX]            
WHERE [INBOX].[ArchiveId] >= ? AND [INBOX].[ArchiveId] <= ?"
			.AddParams(from, to);
		}
	}
}
