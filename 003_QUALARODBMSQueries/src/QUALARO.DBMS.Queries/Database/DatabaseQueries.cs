/*
 * Builds parameterized SQL for a document-archive inbox on the SAP database, runs it through
 * SapDatabase, and maps the rows into Document lists or page maps. GenerateDmsInboxFilter produces
 * the WHERE condition, and GetCoreDmsInboxArchiveData wraps it in an INBOX common table
 * expression. CreateDmsInboxQuery and CreateDmsInboxDraftsQuery then append a final SELECT limited
 * to an ArchiveId range. The page methods run the same queries over the whole id range so that a
 * page can later be fetched through the from/to arguments of the matching document method. Each
 * "?" is a positional parameter bound by AddParams in text order; item master lookups sit
 * alongside.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using static QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVE;
namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Builds the automation inbox query: the CTE from GetCoreAutomationInboxArchiveData, then
        /// a SELECT that left-joins draft data and the first approval remark and keeps ArchiveIds
        /// from..to. With onlyInApproval, the draft approval status must be neither '-' nor 'C'.
        /// Otherwise it must be '-' or missing, since COALESCE turns a null status, including rows
        /// with no matched draft, into '-'. A matched draft must also have DocStatus 'O'; rows
        /// without a draft pass that test.
        /// </summary>
        private Query CreateAutomationInboxDraftsQuery(string userCode, int from, int to, List<int> userGroupIds, int draftMode, int statusFilter, bool ignoreModuleType, bool onlyInApproval)
        {
            // Filled by the out argument of SelectApprovalRemarks; the concatenation operands are
            // evaluated left to right, so that call runs before the later interpolated string
            // reads the name.
            string correspondingFieldName;
            return GetCoreAutomationInboxArchiveData(userCode, userGroupIds, draftMode, statusFilter, ignoreModuleType)
                + ($@"
            
SELECT [INBOX].* 
	, [D].[ObjType] AS [DraftObjType]
	, [D].[PrimaryKey1] AS [DraftPk1]
	, [D].[PrimaryKey2] AS [DraftPk2]
	, [D].[CKSDMSID] AS [DraftQualaroDmsId]
	, [D].[ApprovalStatus] AS [DraftApprovalStatus]
	, [D].[DocNum] AS [DraftDocNum]
	, CASE WHEN ([INBOX].[U_ObjType] = [D].[ObjType] AND [INBOX].[U_PrimaryKey1] = [D].[PrimaryKey1] AND COALESCE([INBOX].[U_PrimaryKey2],'') = [D].[PrimaryKey2])
        THEN 1 
		ELSE 0 
	END AS [DirectAssignment]
	, [D].[DocTotal] AS [DraftDocTotal]
    , [D].[HasBase] AS [DraftHasBase]
    , [D].[CardCode] AS [DraftCardCode]
    , [D].[CardName] AS [DraftCardName]
    , [D].[NumAtCard] AS [DraftNumAtCard]
    , [D].[DocCur] AS [DraftDocCur]
    , [D].[DocType] AS [DraftDocType]
    , [D].[DocEntry] AS [DraftDocEntry]
    , [D].[DocDate]
    , [AP].[Remarks] AS [ApprovalRemark]
FROM [INBOX]
LEFT JOIN ( " + SelectDraftsData + @" ) AS [D] ON [INBOX].[DocLinkType] IN (1,2) 
AND 
(
    [D].[CKSDMSID] = [INBOX].[U_ArchiveId] 
	OR 
	( 
		[INBOX].[U_ObjType] = [D].[ObjType]
		AND
		[INBOX].[U_PrimaryKey1] = [D].[PrimaryKey1]
		AND
		COALESCE([INBOX].[U_PrimaryKey2],'') = [D].[PrimaryKey2]
	)
)
LEFT JOIN 
(
    " + SelectApprovalRemarks(out correspondingFieldName, LookUp) + $@"
) AS [AP] ON [AP].[{correspondingFieldName}] = [D].[PrimaryKey1] AND [AP].[RowNumber] = 1
WHERE [INBOX].[ArchiveId] >= ? AND [INBOX].[ArchiveId] <= ? 
 {(onlyInApproval ? " AND COALESCE([D].[ApprovalStatus], '-') != '-' AND COALESCE([D].[ApprovalStatus], '-') != 'C' " : " AND (COALESCE([D].[ApprovalStatus], '-') = '-') ")}
 AND ([D].[DocEntry] IS NOT NULL AND [D].[DocStatus] = 'O' OR [D].[DocEntry] IS NULL)").AddParams(from, to);
        }

        /// <summary>
        /// Retieve the DMS Inbox Documents
        /// <br/><br/>
        /// GetDmsInboxDocuments parameters:
        /// <br/>@param name [userCode]
        /// <br/>@param type [string]
        /// <br/>@param desc [The currently logged in user]
        /// <br/>
        /// <br/>@param name [from]
        /// <br/>@param type [int]
        /// <br/>@param desc [from]
        /// <br/>
        /// <br/>@param name [to]
        /// <br/>@param type [int]
        /// <br/>@param desc [index]
        /// </summary>
        public Result<List<Document>> GetDmsInboxDocuments(string userCode, int from, int to, List<int> userGroupIds)
        {
            // from equal to to is accepted and selects at most that one ArchiveId; the failure
            // result carries an empty list, not null.
            if (to < from)
            {
                Logger.Error($"To number is smaller than from ({to} < {from}");
                return Result.Fail($"To number is smaller than from ({to} < {from})", new List<Document>());
            }
            // This query keeps non-draft links (DocLinkType above 3), newest revisions and the DMS
            // module type, with ArchiveIds from..to inclusive.
            Query query = CreateDmsInboxQuery(userCode, from, to, userGroupIds);
            var results = SapDatabase.RunQuery(query);

            if (!results.Success)
            {
                // On a failed run the error result is built with null as its value.
                return LogErrorGetResult<List<Document>>(results, null);
            }

            List<Document> documents = new List<Document>();
            foreach (var res in results)
            {
                // Nullable dates fall back to DateTime.MinValue, and creator, owner and reference
                // fall back to empty strings via ??. MaxRevisionNumber is read from RevisionNumber
                // because the core query keeps only rows whose RevisionNumber equals
                // MaxRevisionNumber. ArchiveTypeId defaults to ArchiveType.Default, and
                // UserAccessId is converted with DareToRead given as the fallback.
                var document = new Document()
                {
                    ArchiveId = res.Get<int>("ArchiveId", 0),
                    FileName = res.Get<string>("U_FileName", null),
                    ArchiveDate = res.Get<DateTime?>("CreateDate", default) ?? DateTime.MinValue,
                    UpdateDate = res.Get<DateTime?>("UpdateDate", default) ?? DateTime.MinValue,
                    Dictionary = res.Get<string>("U_Dictionary", null),
                    UserCodeCreator = res.Get<string>("U_UserCodeCreator", null) ?? "",
                    UserCodeOwner = res.Get<string>("U_UserCodeOwner", null) ?? "",
                    UserNameOwner = res.Get<string>("UserNameOwner", ""),
                    Reference = res.Get<string>("U_Reference", null) ?? String.Empty,
                    DocLinkType = res.Get<int>("DocLinkType", 0),
                    RevisionBaseId = res.Get<int>("RevisionBaseId", 0),
                    RevisionNumber = res.Get<int>("RevisionNumber", 0),
                    MaxRevisionNumber = res.Get<int>("RevisionNumber", 0),
                    IsB1ToArchivMissing = res.IsNull("U_ArchiveId"),
                    UserGroupId = res.Get<int>("U_UserGroupId", 0),
                    ModuleType = (QUALARO.DBMS.Link.TableDefinitions.ModuleType)res.Get<int>("U_ModuleType", 0),
                    QmStatus = (ARCHIVEQM.Statuses)res.Get<int>("Status", 0),
                    QmInitiatorUserCode = res.Get<string>("InitiatorUserCode", null),
                    QmInitiatorUserName = res.Get<string>("InitiatorUserName", null),
                    QmTargetUserCode = res.Get<string>("TargetUserCode", null),
                    QmTargetUserName = res.Get<string>("TargetUserName", null),
                    QmRemark = res.Get<string>("Remark", null),
                    ArchiveTypeId = (ArchiveType)res.Get<int>("U_ArchiveTypeId", (int)ArchiveType.Default),
                    Remark = res.Get<string>("ArchiveRemark", null),
                    UserAccessId = ValidValue.FromDb<B1TOARCHIVE.UserAccessIds>(res.Get<string>("U_UserAccessId", null), B1TOARCHIVE.UserAccessIds.DareToRead),
                    CategoryId = res.Get<int>("U_CategoryId", 0)
                };

                documents.Add(document);
            }
            // The SQL has no ORDER BY, so the rows are sorted here by ArchiveId ascending; lists
            // of zero or one entries are left as they are.
            if (documents.Count > 1)
                documents.Sort((x, y) => x.ArchiveId.CompareTo(y.ArchiveId));
            return Result.Wrap(documents);
        }

        /// <summary>
        /// 
        /// Retieve the DMS Inbox Documents with Draft Flag
        /// <br/><br/>
        /// GetDmsInboxDocumentsLinkedToDrafts parameters:
        /// <br/>@param name [userCode]
        /// <br/>@param type [string]
        /// <br/>@param desc [The currently logged in user]
        /// <br/>
        /// <br/>@param name [from]
        /// <br/>@param type [int]
        /// <br/>@param desc [from]
        /// <br/>
        /// <br/>@param name [to]
        /// <br/>@param type [int]
        /// <br/>@param desc [index]
        /// </summary>
        public Result<List<Document>> GetDmsInboxDocumentsLinkedToDrafts(string userCode, int from, int to, List<int> userGroupIds)
        {
            // Same range guard as GetDmsInboxDocuments, with an empty list on failure.
            if (to < from)
            {
                Logger.Error($"To number is smaller than from ({to} < {from}");
                return Result.Fail($"To number is smaller than from ({to} < {from})", new List<Document>());
            }
            // Only archive rows joined to a draft not yet in approval come back, one row per
            // matching draft.
            Query query = CreateDmsInboxDraftsQuery(userCode, from, to, userGroupIds);
            var results = SapDatabase.RunQuery(query);

            if (!results.Success)
            {
                return LogErrorGetResult<List<Document>>(results, null);
            }

            List<Document> documents = new List<Document>();
            foreach (var res in results)
            {
                var document = new Document()
                {
                    ArchiveId = res.Get<int>("ArchiveId", 0),
                    FileName = res.Get<string>("U_FileName", null),
                    ArchiveDate = res.Get<DateTime?>("CreateDate", default) ?? DateTime.MinValue,
                    UpdateDate = res.Get<DateTime?>("UpdateDate", default) ?? DateTime.MinValue,
                    Dictionary = res.Get<string>("U_Dictionary", null),
                    UserCodeCreator = res.Get<string>("U_UserCodeCreator", null) ?? "",
                    UserNameOwner = res.Get<string>("UserNameOwner", ""),
                    UserCodeOwner = res.Get<string>("U_UserCodeOwner", null) ?? "",
                    Reference = res.Get<string>("U_Reference", null) ?? String.Empty,
                    DocLinkType = res.Get<int>("DocLinkType", 0),
                    RevisionBaseId = res.Get<int>("RevisionBaseId", 0),
                    RevisionNumber = res.Get<int>("RevisionNumber", 0),
                    MaxRevisionNumber = res.Get<int>("RevisionNumber", 0),
                    IsB1ToArchivMissing = res.IsNull("U_ArchiveId"),
                    AdrFileId = res.Get<int>("AdcFileId", 0),
                    AdrStatus = res.Get<string>("AdcStatus", null),
                    UserGroupId = res.Get<int>("U_UserGroupId", 0),
                    ModuleType = (QUALARO.DBMS.Link.TableDefinitions.ModuleType)res.Get<int>("U_ModuleType", 0),
                    QmStatus = (ARCHIVEQM.Statuses)res.Get<int>("Status", 0),
                    QmInitiatorUserCode = res.Get<string>("InitiatorUserCode", null),
                    QmInitiatorUserName = res.Get<string>("InitiatorUserName", null),
                    QmTargetUserCode = res.Get<string>("TargetUserCode", null),
                    QmTargetUserName = res.Get<string>("TargetUserName", null),
                    QmRemark = res.Get<string>("Remark", null),
                    ArchiveTypeId = (ArchiveType)res.Get<int>("U_ArchiveTypeId", (int)ArchiveType.Default),
                    Remark = res.Get<string>("ArchiveRemark", null),
                    UserAccessId = ValidValue.FromDb<B1TOARCHIVE.UserAccessIds>(res.Get<string>("U_UserAccessId", null), B1TOARCHIVE.UserAccessIds.DareToRead),
                };
                // Draft columns are read only for the two draft link types; other rows keep
                // Document's own values for these properties.
                if (document.DocLinkType == (int)DOCLINKTYPE.DLTypes.DraftPbl || document.DocLinkType == (int)DOCLINKTYPE.DLTypes.DraftPrivate)
                {
                    // A null or unrecognized approval status is converted with Pending given as
                    // the fallback.
                    document.ApprovalStatus = ValidValue.FromDb<ODRF.WddStatuses>(res.Get<string>("DraftApprovalStatus", null), ODRF.WddStatuses.Pending);
                    document.DocNum = res.Get<string>("DraftDocNum", null);

                    document.ObjType = (QualaroObjTypes)res.Get<int>("DraftObjType", 0);

                    document.PrimaryKey1 = res.Get<string>("DraftPk1", null);
                    document.PrimaryKey2 = res.Get<string>("DraftPk2", null);
                    document.DocTotal = res.Get<decimal>("DraftDocTotal", 0M);
                    // Any value other than "Y", including null, gives false.
                    document.HasBaseDocument = res.Get<string>("DraftHasBase", null) == "Y";
                    document.CardCode = res.Get<string>("DraftCardCode", null);
                    document.CardName = res.Get<string>("DraftCardName", null);
                    document.SapReference = res.Get<string>("DraftNumAtCard", null);
                    document.CurrencyCode = res.Get<string>("DraftDocCur", null);
                    document.DocType = res.Get<string>("DraftDocType", null);
                    document.ApprovalRemark = res.Get<string>("ApprovalRemark", null);
                    // Read as a non-nullable DateTime, with default(DateTime) when no value is
                    // available.
                    document.DocumentDate = res.Get<DateTime>("DocDate", default);
                }
                // The archive's own link keys are compared with the draft's. The link counts as
                // weak when U_PrimaryKey1 is empty or when the object type or first key differ,
                // while PrimaryKey2 is not compared. Example: equal object types, link key "15",
                // draft key "16" → false. The flag is only cleared here, never set to true.
                string linkPrimaryKey1 = res.Get<string>("U_PrimaryKey1", null);
                QualaroObjTypes linkObjType = (QualaroObjTypes)res.Get<int>("U_ObjType", 0);
                if (string.IsNullOrEmpty(linkPrimaryKey1) || linkObjType != document.ObjType || linkPrimaryKey1 != document.PrimaryKey1)
                {
                    document.ArchiveLinkingIsStrong = false;
                }
                documents.Add(document);
            }

            if (documents.Count > 1)
            {
                documents.Sort((x, y) => x.ArchiveId.CompareTo(y.ArchiveId));
            }

            return Result.Wrap(documents);
        }

        /// <summary>
        /// generates SQL filter for DMS Inbox parts 
        /// paramaters:
        /// @param name [userCode]
        /// @param type [string]
        /// 
        /// @param name [draftMode]
        /// @param type [int]
        /// </summary>
        private Query GenerateDmsInboxFilter(string userCode, int draftMode, List<int> userGroupIds, string docLinkAlias = "DLT", string b1ToArchiveAlias = "BA", string qmAlias = "QM")
        {
            // Returns one parenthesised condition: the link-type test chosen by draftMode, then
            // the access tests, then the module-type test, closed at the end. Mode 0 selects
            // DocLinkType above 3, and mode 1 selects 1 to 3. Any other mode adds no link-type
            // test.
            Query filter = "";
            if (draftMode == 0)
            {
                filter = $@"
                -- GenerateAutomationInboxFilter
                ([{docLinkAlias}].[DocLinkType] > 3 ";
            }
            else if (draftMode == 1)
            {
                filter.Append($@"
                -- GenerateAutomationInboxFilter
                ([{docLinkAlias}].[DocLinkType] BETWEEN 1 AND 3 ");
            }
            else
            {
                filter += "( ";
            }
            // Runs when a user code is given or a group list exists, even an empty one; with a
            // blank code and an empty list only the inactive exclusion is added.
            if (!string.IsNullOrWhiteSpace(userCode) || userGroupIds != null)
            {
                filter += $" AND [{b1ToArchiveAlias}].[U_UserAccessId] <> '{ValidValue.ToDb(B1TOARCHIVE.UserAccessIds.Inactive)}'";
                // Binds two parameters, the user code and the pending status. It is used only
                // together with the owner test, so it is added only when userCode is not blank.
                var qmFilter = $" ( [{qmAlias}].[TargetUserCode] = ? AND [{qmAlias}].[Status] = ? ) ".AddParams(userCode, ValidValue.ToDb(ARCHIVEQM.Statuses.Pending));
                Query userCodeAndUserGroupFilter = null;
                Query userGroupOnlyFilter = null;
                if (!Strings.IsNullOrWhiteSpace(userCode))
                {
                    // Example for user "u1" with groups [3,7]: owner = ? OR (owner empty AND group
                    // IN (3,7)) OR QM pending for u1. That admits documents the user owns, unowned
                    // documents of the user's groups, and documents awaiting the user's QM action.
                    userCodeAndUserGroupFilter = $"[{b1ToArchiveAlias}].[U_UserCodeOwner] = ?".AddParams(userCode);
                    if (userGroupIds !=null && userGroupIds.Count > 0)
                    {
                        // Group ids are ints, so they are inlined as numbers rather than bound as
                        // parameters.
                        userGroupOnlyFilter = ($"COALESCE([{b1ToArchiveAlias}].[U_UserCodeOwner], '') = '' AND [{b1ToArchiveAlias}].[U_UserGroupId] IN ({string.Join(",", userGroupIds.Select(u => $"{u}"))})");
                    }
                }
                else if (userGroupIds != null && userGroupIds.Count > 0)
                {
                    // Without a user code, group membership alone decides, whether or not the
                    // document has an owner.
                    userGroupOnlyFilter = ($" [{b1ToArchiveAlias}].[U_UserGroupId] IN ({string.Join(",", userGroupIds.Select(u => $"{u}"))})");
                }
                if (userCodeAndUserGroupFilter != null && userGroupOnlyFilter != null)
                {
                    // Parameters follow text order: the owner code first, then the QM target code
                    // and status.
                    filter.Text(" AND (").Append(userCodeAndUserGroupFilter).Text(" OR ").Append(userGroupOnlyFilter).Text(" OR ").Append(qmFilter).Text(")");
                }
                else if (userCodeAndUserGroupFilter == null && userGroupOnlyFilter != null)
                {
                    filter.Text(" AND ").Append(userGroupOnlyFilter);
                }
                else if(userCodeAndUserGroupFilter != null)
                {
                    filter.Text(" AND (").Append(userCodeAndUserGroupFilter).Text(" OR ").Append(qmFilter).Text(")");
                }
            }
            // Uses the fixed alias [A] rather than an alias parameter, so the surrounding query
            // must name the archive table [A], as GetCoreDmsInboxArchiveData does.
            filter.Append($" AND [A].[{"U_ModuleType"}] = {(int)QUALARO.DBMS.Link.TableDefinitions.ModuleType.Dms}");
            // Closes the parenthesis opened in the draftMode branch.
            filter += ") ";
            
            return filter;
        }
        #region Data Warehouse

        /// <summary>
        /// Works out the page each non-draft inbox ArchiveId falls on, so a page can be turned into
        /// a from..to range for GetDmsInboxDocuments. It runs the inbox query over ArchiveIds 1 to
        /// Int32.MaxValue, sorts the ids ascending and assigns 1-based pages of pageSize ids each.
        /// </summary>
        public Result<ArchivePages> GetDmsInboxPages(string userCode, int pageSize, List<int> userGroupIds)
        {
            // Zero or negative sizes are rejected before the division below.
            if (pageSize <= 0)
            {
                return Result.Fail("Invalid page size", (ArchivePages)null);
            }
            Query query = CreateDmsInboxQuery(userCode, 1, Int32.MaxValue, userGroupIds);
            var results = SapDatabase.RunQuery(query);

            if (!results.Success)
            {
                return LogErrorGetResult<ArchivePages>(results, null);
            }
            ArchivePages pages = new ArchivePages();
            List<int> archiveIds = new List<int>();
            for (int r = 0; r < results.RowCount; r++)
            {
                int archiveId = results[r].Get("ArchiveId", 0);
                archiveIds.Add(archiveId);
            }
            archiveIds.Sort();
            for (int i = 0; i < archiveIds.Count; i++)
            {
                int archiveId = archiveIds[i];
                // Example with pageSize 25: sorted positions 0–24 get page 1, 25–49 page 2, and
                // position 50 page 3.
                int pageIndex = i / pageSize + 1;
                pages.AddId(archiveId, pageIndex);
            }
            return Result.Wrap(pages);
        }

        /// <summary>
        /// Same paging as GetDmsInboxPages but over the drafts query, matching
        /// GetDmsInboxDocumentsLinkedToDrafts. Because that query yields one row per matching
        /// draft, an ArchiveId can be collected more than once.
        /// </summary>
        public Result<ArchivePages> GetDmsInboxLinkedToDraftsPages(string userCode, int pageSize, List<int> userGroupIds)
        {
            if (pageSize <= 0)
            {
                return Result.Fail("Invalid page size", (ArchivePages)null);
            }
            Query query = CreateDmsInboxDraftsQuery(userCode, 1, Int32.MaxValue, userGroupIds);
            var results = SapDatabase.RunQuery(query);

            if (!results.Success)
            {
                return LogErrorGetResult<ArchivePages>(results, null);
            }
            ArchivePages pages = new ArchivePages();
            List<int> archiveIds = new List<int>();
            for (int r = 0; r < results.RowCount; r++)
            {
                int archiveId = results[r].Get("ArchiveId", 0);
                archiveIds.Add(archiveId);
            }
            archiveIds.Sort();
            for (int i = 0; i < archiveIds.Count; i++)
            {
                int archiveId = archiveIds[i];
                int pageIndex = i / pageSize + 1;
                pages.AddId(archiveId, pageIndex);
            }
            return Result.Wrap(pages);
        }

        /// <summary>
        /// Builds only the WITH [INBOX] AS (...) expression; callers append the SELECT that reads
        /// from INBOX. Each archive row is joined to its B1 link row and kept only as its newest
        /// revision. It also gets its doc link type, the QM line with the highest LineId for that
        /// archive, and display names. ISNULL falls back to the user code when no OUSR row matches.
        /// The filter's default aliases DLT, BA and QM match the aliases used here.
        /// </summary>
        private Query GetCoreDmsInboxArchiveData(string userCode, List<int> userGroupIds, int draftMode)
        {
            return (Query)$@"
WITH [INBOX] AS
(
    SELECT
        [A].[DocEntry] AS [ArchiveId],
        [A].[U_FileName],
        [A].[CreateDate],
        [A].[UpdateDate],
        [A].[U_Dictionary],
        [A].[U_Reference],
        [A].[U_ModuleType],
        [A].[U_ArchiveTypeId],
        [A].[Remark] AS [ArchiveRemark],
        [A].[U_CategoryId],
        [BA].[U_ArchiveId],
        [BA].[U_UserCodeCreator],
        [BA].[U_UserCodeOwner],
        ISNULL([OUSRArchive].[U_NAME], [BA].[U_UserCodeOwner]) AS [UserNameOwner],
        [BA].[U_UserGroupId],
		[BA].[U_PrimaryKey1],
		[BA].[U_PrimaryKey2],
        [BA].[U_ObjType],
        [BA].[U_UserAccessId],
        [DLT].[DocLinkType],
        [RA].[RevisionBaseId],
	    [RA].[RevisionNumber],
        [QM].[InitiatorUserCode],
        ISNULL([OUSRInit].[U_NAME], [QM].[InitiatorUserCode]) AS [InitiatorUserName],
        [QM].[TargetUserCode],
        ISNULL([OUSRTrgt].[U_NAME], [QM].[TargetUserCode]) AS [TargetUserName],
        [QM].[Status],
        [QM].[Remark]
    FROM  [@QUALARO_ARCHIVE] AS [A]
    INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA] ON [A].[DocEntry] = [BA].[U_ArchiveId]
    INNER JOIN ({SelectRevisionArchive}) AS [RA] ON [RA].[RevisionId] = [BA].[U_ArchiveId] 
        AND [RA].[RevisionNumber] = [RA].[MaxRevisionNumber] -- only newest revisions
    LEFT JOIN ({SelectDocLinkTypeQuery}) AS [DLT] ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
    LEFT JOIN 
    (
         SELECT [AQM].[DocEntry] AS [ArchiveId]
            , [AQM].[U_InitiatorUserCode] AS [InitiatorUserCode]            
            , [AQM].[U_TargetUserCode] AS [TargetUserCode]         
            , [AQM].[U_Status] AS [Status]    
            , [AQM].[U_Remark] AS [Remark]    
        FROM [@QUALARO_ARCHIVEQM] AS [AQM]
        WHERE [AQM].[LineId] = 
            (
                SELECT MAX([SAQM].[LineId])
                FROM [@QUALARO_ARCHIVEQM] AS [SAQM]
                WHERE [SAQM].[DocEntry] = [AQM].[DocEntry]
            )
    ) AS [QM] ON [QM].[ArchiveId] = [A].[DocEntry]
    LEFT JOIN [OUSR] AS [OUSRInit] ON [OUSRInit].[USER_CODE] = [QM].[InitiatorUserCode]
    LEFT JOIN [OUSR] AS [OUSRTrgt] ON [OUSRTrgt].[USER_CODE] = [QM].[TargetUserCode] 
    LEFT JOIN [OUSR] AS [OUSRArchive] ON [OUSRArchive].[USER_CODE] = [BA].[U_UserCodeOwner]
    WHERE " + GenerateDmsInboxFilter(userCode, draftMode, userGroupIds) + @"       
)";
        }

        private Query CreateDmsInboxQuery(string userCode, int from, int to, List<int> userGroupIds)
        {
            // Mode 0 keeps non-draft links; the two range values bind to the last two "?" after
            // the filter's parameters.
            return GetCoreDmsInboxArchiveData(userCode, userGroupIds, 0) + @"
SELECT [INBOX].*
FROM [INBOX]
WHERE [INBOX].[ArchiveId] >= ? AND [INBOX].[ArchiveId] <= ?".AddParams(from, to);
        }

        /// <summary>
        /// Mode 1 admits link types 1 to 3, but the INNER JOIN keeps only types 1 and 2 that have a
        /// draft with approval status '-' or null. A draft matches by CKSDMSID equal to ArchiveId,
        /// or by equal object type and keys, with a null PrimaryKey2 compared as ''. The [AP] join
        /// takes the remark with RowNumber 1, and the DOCRECPRO join gives AdcFileId, 0 when
        /// absent.
        /// </summary>
        private Query CreateDmsInboxDraftsQuery(string userCode, int from, int to, List<int> userGroupIds)
        {
            // The hole calling SelectApprovalRemarks comes before the hole using the name, and
            // interpolation holes are evaluated left to right, so the name is set in time.
            string correspondingFieldName;
           return GetCoreDmsInboxArchiveData(userCode, userGroupIds, 1) + $@"
SELECT [INBOX].* 
	, [D].[ObjType] AS [DraftObjType]
	, [D].[PrimaryKey1] AS [DraftPk1]
	, [D].[PrimaryKey2] AS [DraftPk2]
	, [D].[CKSDMSID] AS [DraftQualaroDmsId]
	, [D].[ApprovalStatus] AS [DraftApprovalStatus]
	, [D].[DocNum] AS [DraftDocNum]
	, CASE WHEN ([INBOX].[U_ObjType] = [D].[ObjType] AND [INBOX].[U_PrimaryKey1] = [D].[PrimaryKey1] AND COALESCE([INBOX].[U_PrimaryKey2],'') = [D].[PrimaryKey2])
        THEN 1 
		ELSE 0 
	END AS [DirectAssignment]
	, [D].[DocTotal] AS [DraftDocTotal]
    , [D].[HasBase] AS [DraftHasBase]
    , [D].[CardCode] AS [DraftCardCode]
    , [D].[CardName] AS [DraftCardName]
    , [D].[NumAtCard] AS [DraftNumAtCard]
    , [D].[DocCur] AS [DraftDocCur]
    , [D].[DocType] AS [DraftDocType]
    , [D].[DocEntry] AS [DraftDocEntry]
    , [D].[DocDate]
    , [AP].[Remarks] AS [ApprovalRemark]
    , COALESCE([ADC].[U_FileId],0) AS [AdcFileId]
    , [ADC].[U_Status] AS [AdcStatus]
FROM [INBOX]
INNER JOIN ( {SelectDraftsData} ) AS [D] ON [INBOX].[DocLinkType] IN (1,2)
    AND ([D].[ApprovalStatus] = '-' OR [D].[ApprovalStatus] IS NULL) 
    AND 
    (
        [D].[CKSDMSID] = [INBOX].[ArchiveId] 
	    OR 
	    ( 
		    [INBOX].[U_ObjType] = [D].[ObjType]
		    AND
		    [INBOX].[U_PrimaryKey1] = [D].[PrimaryKey1]
		    AND
		    COALESCE([INBOX].[U_PrimaryKey2],'') = [D].[PrimaryKey2]
	    )
    )
LEFT JOIN 
(
    {(SelectApprovalRemarks(out correspondingFieldName, LookUp))}                
) AS [AP] ON [AP].[{correspondingFieldName}] = [D].[PrimaryKey1] AND [AP].[RowNumber] = 1
LEFT JOIN [@QUALARO_DOCRECPRO] AS [ADC] ON [ADC].[U_ArchiveId] = [INBOX].[ArchiveId]
WHERE [INBOX].[ArchiveId] >= ? AND [INBOX].[ArchiveId] <= ?".AddParams(from, to);
        }

        #endregion Data Warehouse

        #region Calrevik

        /// <summary>
        /// Reads item code, bar code and supplier catalogue number for each OITM item that is not
        /// frozen and is marked valid. Each nullable flag narrows the set: null leaves its column
        /// unfiltered, true requires 'Y' and false requires 'N'. Example: (true, null, false) adds
        /// PrchseItem = 'Y' and InvntItem = 'N'.
        /// </summary>
        public Result<List<(string ItemCode, string UpcCode, string SupplierCatalogueNumber)>> GetAdcFuzzySearchCodesFromItemMasterDataOnlyFiltered(bool? purchaseItem, bool? sellItem, bool? inventoryItem)
        {
            var results = new List<(string ItemCode, string UpcCode, string SupplierCatalogueNumber)>();
            Query query = $@"SELECT [ItemCode]
    , [CodeBars]
    , [SuppCatNum]
FROM [OITM]
WHERE [frozenFor] = 'N'
    AND [validFor] = 'Y'";
            if (purchaseItem != null)
            {
                query.Append(" AND [PrchseItem] = ?".AddParams(purchaseItem == true ? "Y" : "N"));
            }
            if (sellItem != null)
            {
                query.Append(" AND [SellItem] = ?".AddParams(sellItem == true ? "Y" : "N"));
            }
            if (inventoryItem != null)
            {
                query.Append(" AND [InvntItem] = ?".AddParams(inventoryItem == true ? "Y" : "N"));
            }
            var result = SapDatabase.RunQuery(query);
            // A failed or empty result is wrapped together with the empty list, so the list handed
            // back is empty, not null.
            if (!result.Success || result.RowCount == 0)
            {
                return WrapOrLog<List<(string, string, string)>>(result, results);
            }
            foreach (var row in result)
            {
                // Columns are read by position in SELECT order, and null values become empty
                // strings.
                results.Add((row.Get(0, string.Empty), row.Get(1, string.Empty), row.Get(2, string.Empty)));
            }
            return WrapOrLog<List<(string, string, string)>>(result, results);
        }


        #endregion Calrevik

        /// <summary>
        /// Returns the first OITM row whose ItemCode equals itemCode, which is bound as a parameter
        /// rather than inlined.
        /// </summary>
        public QueryResult<OITMRow> GetItemData(string itemCode)
        {
            return SelectFirstResultWhere<OITMRow>($"WHERE [ItemCode] = ? ".AddParams(itemCode));
        }
    }
}
