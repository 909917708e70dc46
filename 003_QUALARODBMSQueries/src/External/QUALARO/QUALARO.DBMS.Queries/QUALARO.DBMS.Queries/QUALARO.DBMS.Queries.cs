/*
 * Writes and reads approval-history snapshots in the @QUALARO_SAPAPRVLHISTORY table, copied from
 * the OWDD/WDD1 approval tables. It also adds archive export and archive approval rows. Each
 * snapshot writer first reads the current approval rows, then, inside one ReadCommitted
 * transaction on SapDatabase, takes one next LogInst and inserts one history row per approval row.
 * All rows from one call therefore share a LogInst, date and time. The readers join history rows
 * to document, draft, template, user and OWDD tables and return them as
 * Qualaro_SapApprovalHistoryData. Both writers and readers do nothing on SAP versions older than
 * 9.3 PL3.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Database = QUALARO.DBMS.Database;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Queries.ResultObjects;
using Link = QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region AddSapApprovalSnapshotOfDocument
        /// <summary>
        /// Snapshots every approval row that matches docEntry/objType, either as a draft
        /// (DraftEntry/DraftType) or as a real document (DocEntry/ObjType). When userId is given,
        /// only that approver's rows are copied. A docEntry of 0 or below, or an older SAP version,
        /// returns success without writing anything.
        /// </summary>
        public Result AddSapApprovalSnapshotOfDocument(int docEntry, int objType, int? userId = null)
        {
            // ist diese Funktion überhaupt aufzurufen?
            if(docEntry <= 0 || LookUp.SapVersion < SapLookUp.SAP_9_3_PL3) return Result.SuccessResult;

            // The table resolved from objType is concatenated into the SQL rather than bound. Its
            // LEFT JOIN only supplies draftKey, which later stands in for a missing DraftEntry.
            var tableName = LookUp.GetTableName((QualaroObjTypes)objType);
            var query =
@"SELECT [WDD1].[UserSign]
, [WDD1].[UserID]
, [OWDD].[WtmCode]
, [WDD1].[Status]
, [WDD1].[Remarks]
, [OWDD].[DocEntry]
, [OWDD].[ObjType]
, [OWDD].[IsDraft]
, [OWDD].[DraftType]
, [OWDD].[DraftEntry]
, [OWDD].[WddCode]
, [SapTab].[draftKey]
FROM [OWDD] AS [OWDD]
INNER JOIN [WDD1] AS [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
LEFT JOIN [" + tableName + @"] [SapTab] ON [SapTab].[DocEntry] = [OWDD].[DocEntry]
WHERE (([OWDD].[DraftEntry] = ? AND [OWDD].[DraftType] = ?) OR ([OWDD].[DocEntry] = ? AND [OWDD].[ObjType] = ?))
" + (userId == null ? "" : " AND [WDD1].[UserID] = ?")
            ;
            // The placeholders are positional, so the AddParams calls must follow the order of the
            // "?" marks in the SQL text.
            var dbQuery = (Query)query;
            // DocEntry und ObjType bzw. DraftEntry und DraftType werden immer doppelt gebraucht....
            dbQuery.AddParams(docEntry);
            // The same pair is bound twice: once for the draft branch of the WHERE and once for
            // the document branch. For example, docEntry 15 with objType 17 binds 15, 17, 15, 17.
            dbQuery.AddParams(objType);
            dbQuery.AddParams(docEntry);
            dbQuery.AddParams(objType);
            // userId is bound last and only when not null, which matches the optional trailing AND
            // clause appended to the SQL.
            if(userId != null) dbQuery.AddParams(userId);

            // The source rows are read before the transaction starts, and a failed read returns
            // the logged error without opening it.
            var queryResult = SapDatabase.RunQuery(dbQuery);
            if(!queryResult.Success) 
                return LogErrorGetResult(queryResult);

            // The clock is read once, so every history row written by this call gets the same Date
            // and Time.
            var now = DateTime.Now;
            var time = now.Time();

            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // One LogInst is computed per call and shared by all inserted rows. This is what
                // groups the rows of one snapshot together; on the first snapshot for a document
                // it is 1.
                var nextLogInstResult = GetNextLogInstOfSapApprovalHistory(docEntry, objType);
                if(!nextLogInstResult.Success)
                    return nextLogInstResult;

                Result insertResult;
                // If the read returned no rows, the loop inserts nothing and the transaction
                // delegate still returns success.
                foreach (Database.Row row in queryResult)
                {
                    // IsDraft is true only for the exact value "Y". Pending is passed to
                    // ValidValue.FromDb as the fallback status.
                    var history = new SAPAPRVLHISTORYRow
                    {
                        LogInst = nextLogInstResult.Value, 
                        Date = now.Date,
                        Time = time,
                        UserSign = row.Get<int>("UserSign"),
                        WtmCode = row.Get<int>("WtmCode"),
                        UserId = row.Get<int>("UserID"),
                        Status = ValidValue.FromDb(row.Get<string>("Status"), SAPAPRVLHISTORY.Statuses.Pending),
                        Remark = row.Get<string>("Remarks"),
                        IsDraft = row.Get<string>("IsDraft") == "Y",
                        WddCode = row.Get<int>("WddCode")
                    };

                    // Optional link columns are left unset when their value means "none": DocEntry
                    // when it is 0, the others when they are not above 0. -1 is the fallback
                    // handed to Get.
                    var docEntryValue = row.Get<int>("DocEntry");
                    if(docEntryValue != 0)
                        history.DocEntry = docEntryValue;

                    var objTypeValue = row.Get<int>("ObjType", -1);
                    if(objTypeValue > 0)
                        history.ObjType = objTypeValue;

                    // DraftEntry falls back to the joined document's draftKey and then to -1. For
                    // example, a row with no DraftEntry but draftKey 42 stores DraftEntry 42.
                    var draftEntryValue = row.Get("DraftEntry", row.Get("draftKey", -1));
                    if(draftEntryValue > 0)
                        history.DraftEntry = draftEntryValue;

                    var draftTypeValue = row.Get<int>("DraftType", -1);
                    if(draftTypeValue > 0)
                        history.DraftType = draftTypeValue;

                    // The first failed insert is returned from the delegate at once, so the
                    // remaining rows are not attempted.
                    insertResult = Insert(history);
                    if(!insertResult.Success)
                        return insertResult;
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }

        /// <summary>
        /// Works like the document variant, but selects the approval rows of one approval instance
        /// by WddCode. It has no document-table join, so there is no draftKey fallback.
        /// </summary>
        public Result AddSapApprovalSnapshotOfWdd(int wddCode, int? userId = null)
        {
            // ist diese Funktion überhaupt aufzurufen?
            if(wddCode <= 0 || LookUp.SapVersion < SapLookUp.SAP_9_3_PL3) return Result.SuccessResult;

            var query =
@"SELECT [WDD1].[UserSign]
, [WDD1].[UserID]
, [OWDD].[WtmCode]
, [WDD1].[Status]
, [WDD1].[Remarks]
, [OWDD].[DocEntry]
, [OWDD].[ObjType]
, [OWDD].[IsDraft]
, [OWDD].[DraftType]
, [OWDD].[DraftEntry]
, [OWDD].[WddCode]
FROM [OWDD] AS [OWDD]
INNER JOIN [WDD1] AS [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
WHERE [OWDD].[WddCode] = ?
" + (userId == null ? "" : " AND [WDD1].[UserID] = ?")
            ;
            // Only wddCode and the optional userId are bound, in that order, matching the two
            // possible placeholders.
            var dbQuery = (Query)query;
            dbQuery.AddParams(wddCode);
            if(userId != null) dbQuery.AddParams(userId);

            var queryResult = SapDatabase.RunQuery(dbQuery);
            if(!queryResult.Success)
                return LogErrorGetResult(queryResult);

            var now = DateTime.Now;
            var time = now.Time();

            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // The LogInst sequence here is counted per WddCode, not per document, so it is
                // independent of the one used by AddSapApprovalSnapshotOfDocument.
                var nextLogInstResult = GetNextLogInstOfSapApprovalHistoryForWddCode(wddCode);
                if(!nextLogInstResult.Success)
                    return nextLogInstResult;

                Result insertResult;
                foreach (Database.Row row in queryResult)
                {
                    var history = new SAPAPRVLHISTORYRow
                    {
                        LogInst = nextLogInstResult.Value,
                        Date = now.Date,
                        Time = time,
                        UserSign = row.Get<int>("UserSign"),
                        WtmCode = row.Get<int>("WtmCode"),
                        UserId = row.Get<int>("UserID"),
                        Status = ValidValue.FromDb(row.Get<string>("Status"), SAPAPRVLHISTORY.Statuses.Pending),
                        Remark = row.Get<string>("Remarks"),
                        IsDraft = row.Get<string>("IsDraft") == "Y",
                        WddCode = row.Get<int>("WddCode")
                    };

                    var docEntryValue = row.Get<int>("DocEntry");
                    if(docEntryValue != 0)
                        history.DocEntry = docEntryValue;

                    var objTypeValue = row.Get<int>("ObjType", -1);
                    if(objTypeValue > 0)
                        history.ObjType = objTypeValue;

                    // Without the document join, a missing DraftEntry simply yields -1 and the
                    // field stays unset.
                    var draftEntryValue = row.Get<int>("DraftEntry", -1);
                    if(draftEntryValue > 0)
                        history.DraftEntry = draftEntryValue;

                    var draftTypeValue = row.Get<int>("DraftType", -1);
                    if(draftTypeValue > 0)
                        history.DraftType = draftTypeValue;

                    insertResult = Insert(history);
                    if(!insertResult.Success)
                        return insertResult;
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }

        // Ist dabei Document an WDD gebunden und nicht nur die Version
        public Database.ScalarResult<int> GetNextLogInstOfSapApprovalHistory(int docEntry, int objType)
        {
            // Returns one more than the highest stored LogInst for the document, or 1 when none
            // exists, because COALESCE turns a NULL MAX into 0. For example, stored LogInst 1 and
            // 2 give 3.
            var isDraft = objType == (int)QualaroObjTypes.oDrafts;
            Query subInsertQuery = null;
            if (isDraft)
            {
                // For drafts, only history rows written with this draft entry and draft type count
                // toward the maximum.
                subInsertQuery = (Query)@"SELECT COALESCE(MAX([U_LogInst]), 0) + 1 
FROM [@QUALARO_SAPAPRVLHISTORY] AS [SubInsert] 
WHERE [SubInsert].[U_DraftEntry] = ? 
AND [SubInsert].[U_DraftType] = ? ";
                subInsertQuery.AddParams(docEntry);
                subInsertQuery.AddParams(objType);
            }
            else
            {
                var tableName = LookUp.GetTableName((QualaroObjTypes)objType);
                // For documents, AND binds tighter than OR. A history row therefore counts when
                // its DraftEntry equals the document's DraftKey, or when both its DocEntry and its
                // ObjType match the document. Rows written while the document was still a draft
                // thus continue the same sequence.
                subInsertQuery = (Query)(@"SELECT COALESCE(MAX([APRVL].[U_LogInst]), 0) + 1 
FROM [" + tableName + @"] [SAP]
INNER JOIN [@QUALARO_SAPAPRVLHISTORY] AS [APRVL] ON [APRVL].[U_DraftEntry] = [SAP].[DraftKey]
OR [APRVL].[U_DocEntry] = [SAP].[DocEntry] AND [APRVL].[U_ObjType] = [SAP].[ObjType]
WHERE [SAP].[DocEntry] = ? ");
                subInsertQuery.AddParams(docEntry);
            }

            // The scalar result is returned as is, so callers must check Success before using
            // Value.
            return SapDatabase.RunScalarQuery<int>(subInsertQuery);
        }

        public Database.ScalarResult<int> GetNextLogInstOfSapApprovalHistoryForWddCode(int wddCode)
        {
            // Counts only rows with this WddCode. A WddCode with no history yields 1.
            Query subInsertQuery = (Query)@"SELECT COALESCE(MAX([U_LogInst]), 0) + 1 FROM [@QUALARO_SAPAPRVLHISTORY] AS [SubInsert] 
            WHERE 
            [SubInsert].[U_WddCode] = ?";

            subInsertQuery.AddParams(wddCode);

            return SapDatabase.RunScalarQuery<int>(subInsertQuery);
        }
        #endregion

        #region GetQualaroSapApprovalHistoryOfDocument
        /// <summary>
        /// Returns the stored history of a document or draft with display data added: draft and
        /// document numbers, template name, assigned and creator user names, and the initial OWDD
        /// remark. An older SAP version returns an empty list.
        /// </summary>
        public Result<List<Qualaro_SapApprovalHistoryData>> GetQualaroSapApprovalHistoryOfDocument(int docEntry, int objType)
        {
            var historyList = new List<Qualaro_SapApprovalHistoryData>();
            if (LookUp.SapVersion < SapLookUp.SAP_9_3_PL3) return Result.Wrap(historyList);

            // The two branches produce the same column set, so the row mapping below can serve
            // both. The draft branch fills DocNum with a constant 0.
            Query query = null;
            var isDraft = objType == (int)QualaroObjTypes.oDrafts;

            if (isDraft)
            {
                // The INNER JOIN on ODRF means only history rows whose U_DraftEntry matches an
                // existing draft are returned.
                query = (Query)@"SELECT [S].*
, [ODRF].[DocNum] AS [DraftNum]
, 0 AS [DocNum]
, [OWTM].[Name] AS [WtmName]
, [OUSR].[U_NAME] AS [AssignedUserName]
, [OUSR2].[U_NAME] AS [CreatorUserName]
, [OWDD].[Remarks] AS [InitialRemark]
FROM [@QUALARO_SAPAPRVLHISTORY] AS [S]
INNER JOIN [ODRF] ON [ODRF].[DocEntry] = [S].[U_DraftEntry]
LEFT JOIN [OWTM] ON [OWTM].[WtmCode] = [S].[U_WtmCode]
LEFT JOIN [OUSR] [OUSR] ON [OUSR].[USERID] = [U_UserId]
LEFT JOIN [OUSR] [OUSR2] ON [OUSR2].[USERID] = [U_UserSign]
LEFT JOIN [OWDD] [OWDD] ON [OWDD].[WddCode] = [S].[U_WddCode]
WHERE [U_DraftEntry] = ?
ORDER BY CAST([Code] AS INT)"
                .AddParams(docEntry);
            }
            else
            {
                var qualaroObjTypes = (QualaroObjTypes)objType;
                // Object types that LookUp does not treat as documents get an empty list instead
                // of a query.
                if (!LookUp.IsQualaroDmsEnumADocument(qualaroObjTypes)) return WrapOrLog(Result.Wrap(new List<Qualaro_SapApprovalHistoryData>()));

                var tableName = LookUp.GetTableName(qualaroObjTypes);
                // The history is matched to the document either directly by DocEntry and ObjType,
                // or through the document's DraftKey for rows stored against its draft. The
                // history of the draft stage is therefore listed with the document.
                query = 
(@"SELECT [S].*
, [ODRF].[DocNum] AS [DraftNum]
, [DOC].[DocNum] 
, [OWTM].[Name] AS [WtmName]
, [OUSR].[U_NAME] AS [AssignedUserName]
, [OUSR2].[U_NAME] AS [CreatorUserName]
, [OWDD].[Remarks] AS [InitialRemark]
FROM [" + tableName + @"] AS DOC
INNER JOIN [@QUALARO_SAPAPRVLHISTORY] AS [S] ON [DOC].[DocEntry] = [S].[U_DocEntry] AND [DOC].[ObjType] = [S].[U_ObjType]
    OR [DOC].[DraftKey] = [S].[U_DraftEntry] AND 112 = [S].[U_DraftType]
LEFT JOIN [ODRF] ON [ODRF].[DocEntry] = [S].[U_DraftEntry]
LEFT JOIN [OWTM] ON [OWTM].[WtmCode] = [S].[U_WtmCode]
LEFT JOIN [OUSR] [OUSR] ON [OUSR].[USERID] = [U_UserId]
LEFT JOIN [OUSR] [OUSR2] ON [OUSR2].[USERID] = [U_UserSign]
LEFT JOIN [OWDD] [OWDD] ON [OWDD].[WddCode] = [S].[U_WddCode]
WHERE [DOC].[DocEntry] = ?
ORDER BY CAST([Code] AS INT)")
                .AddParams(docEntry);
            }

            // A failed query still returns the empty list, wrapped and logged.
            var queryResult = SapDatabase.RunQuery(query);
            if(!queryResult.Success)
                return WrapOrLog(queryResult, historyList);

            // ORDER BY CAST([Code] AS INT) sorts numerically, so Code "10" comes after "9" rather
            // than after "1".
            foreach(Database.Row historyItem in queryResult)
            {
                // The same mapping as in the writers, but reading the stored U_ columns, plus
                // S_Code to keep the row's key.
                var approvalHistory = new SAPAPRVLHISTORYRow()
                {
                        S_Code = historyItem.Get<string>("Code"),
                        LogInst = historyItem.Get<int>("U_LogInst"),
                        Date = historyItem.Get<DateTime>("U_Date"),
                        Time = historyItem.Get<short>("U_Time"),
                        UserSign = historyItem.Get<int>("U_UserSign"),
                        WtmCode = historyItem.Get<int>("U_WtmCode"),
                        UserId = historyItem.Get<int>("U_UserId"),
                        Status = ValidValue.FromDb(historyItem.Get<string>("U_Status"), SAPAPRVLHISTORY.Statuses.Pending),
                        Remark = historyItem.Get<string>("U_Remark"),
                        IsDraft = historyItem.Get<string>("U_IsDraft") == "Y",
                        WddCode = historyItem.Get<int>("U_WddCode")
                };

                // The cast to ValueColumn<int> is used for DocEntry only; the other optional
                // columns are assigned directly.
                var docEntryValue = historyItem.Get<int>("U_DocEntry");
                if(docEntryValue != 0)
                    approvalHistory.DocEntry = (ValueColumn<int>)docEntryValue;

                var objTypeValue = historyItem.Get<int>("U_ObjType", -1);
                if(objTypeValue > 0)
                    approvalHistory.ObjType = objTypeValue;

                var draftEntryValue = historyItem.Get<int>("U_DraftEntry", -1);
                if(draftEntryValue > 0)
                    approvalHistory.DraftEntry = draftEntryValue;

                var draftTypeValue = historyItem.Get<int>("U_DraftType", -1);
                if(draftTypeValue > 0)
                    approvalHistory.DraftType = draftTypeValue;


                string assignedUserNameValue = historyItem.Get<string>("AssignedUserName");
                string createUserNameValue = historyItem.Get<string>("CreatorUserName");
                string wtmNameValue = historyItem.Get<string>("WtmName");
                string initialRemark = historyItem.Get<string>("InitialRemark");

                // In the draft branch DocNum is always the constant 0 from the SQL, so only
                // DraftNum is read there.
                int docNum = 0;
                int draftNum = 0;
                if (isDraft)
                    draftNum = historyItem.Get<int>("DraftNum");
                else
                {
                    draftNum = historyItem.Get<int>("DraftNum");
                    docNum = historyItem.Get<int>("DocNum");
                }

                // When a history row points to a document but no DocNum came from the join, the
                // number is fetched from the table of that row's own object type. In the draft
                // branch this is the only source of DocNum.
                if (docEntryValue != 0 && objType != 0 && docNum == 0)
                {
                    var sapType = (QualaroObjTypes)objTypeValue;
                    var sapTableName = LookUp.GetTableName(sapType);
                    var sapQuery = ("SELECT TOP 1 [DocNum] FROM [" + sapTableName + "] WHERE [DocEntry] = ?").AddParams(docEntryValue);
                    var sapDocNumResult = SapDatabase.RunScalarQuery<int>(sapQuery);
                    if (!sapDocNumResult.Success)
                        WrapOrLog(sapDocNumResult);

                    docNum = sapDocNumResult.Value;
                }

                // Each history row becomes one result entry, in the order set by the SQL.
                var resultObj = new Qualaro_SapApprovalHistoryData()
                {
                    HistoryData = approvalHistory,
                    DraftNum = draftNum,
                    DocNum = docNum,
                    WtmName = wtmNameValue,
                    CreatorUserName = createUserNameValue,
                    AssignedUserName = assignedUserNameValue,
                    InitialRemark = initialRemark

                };
                historyList.Add(resultObj);
            }

            // An empty query result yields an empty list wrapped as success.
            return Result.Wrap(historyList);
        }

        /// <summary>
        /// Returns the history of one approval instance, selected by WddCode, with the same display
        /// data as the document variant. Its query is built like the draft one, so DocNum is
        /// resolved only through the per-row lookup.
        /// </summary>
        public Result<List<Qualaro_SapApprovalHistoryData>> GetQualaroSapApprovalHistoryOfDocumentByWddCode(int wddCode)
        {
            var historyList = new List<Qualaro_SapApprovalHistoryData>();
            if (LookUp.SapVersion < SapLookUp.SAP_9_3_PL3) return Result.Wrap(historyList);

            Query query = null;

            // The INNER JOIN on ODRF also limits this result to history rows that reference an
            // existing draft.
            query = (Query)@"SELECT [S].*
, [ODRF].[DocNum] AS [DraftNum]
, 0 AS [DocNum]
, [OWTM].[Name] AS [WtmName]
, [OUSR].[U_NAME] AS [AssignedUserName]
, [OUSR2].[U_NAME] AS [CreatorUserName]
, [OWDD].[Remarks] AS [InitialRemark]
FROM [@QUALARO_SAPAPRVLHISTORY] AS [S]
INNER JOIN [ODRF] ON [ODRF].[DocEntry] = [S].[U_DraftEntry]
LEFT JOIN [OWTM] ON [OWTM].[WtmCode] = [S].[U_WtmCode]
LEFT JOIN [OUSR] [OUSR] ON [OUSR].[USERID] = [U_UserId]
LEFT JOIN [OUSR] [OUSR2] ON [OUSR2].[USERID] = [U_UserSign]
LEFT JOIN [OWDD] [OWDD] ON [OWDD].[WddCode] = [S].[U_WddCode]
WHERE [S].[U_WddCode] = ?
ORDER BY CAST([Code] AS INT)"
            .AddParams(wddCode);

            var queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success)
                return WrapOrLog(queryResult, historyList);

            foreach (Database.Row historyItem in queryResult)
            {
                var approvalHistory = new SAPAPRVLHISTORYRow()
                {
                    S_Code = historyItem.Get<string>("Code"),
                    LogInst = historyItem.Get<int>("U_LogInst"),
                    Date = historyItem.Get<DateTime>("U_Date"),
                    Time = historyItem.Get<short>("U_Time"),
                    UserSign = historyItem.Get<int>("U_UserSign"),
                    WtmCode = historyItem.Get<int>("U_WtmCode"),
                    UserId = historyItem.Get<int>("U_UserId"),
                    Status = ValidValue.FromDb(historyItem.Get<string>("U_Status"), SAPAPRVLHISTORY.Statuses.Pending),
                    Remark = historyItem.Get<string>("U_Remark"),
                    IsDraft = historyItem.Get<string>("U_IsDraft") == "Y",
                    WddCode = historyItem.Get<int>("U_WddCode")
                };

                var docEntryValue = historyItem.Get<int>("U_DocEntry");
                if (docEntryValue != 0)
                    approvalHistory.DocEntry = (ValueColumn<int>)docEntryValue;

                var objTypeValue = historyItem.Get<int>("U_ObjType", -1);
                if (objTypeValue > 0)
                    approvalHistory.ObjType = objTypeValue;

                var draftEntryValue = historyItem.Get<int>("U_DraftEntry", -1);
                if (draftEntryValue > 0)
                    approvalHistory.DraftEntry = draftEntryValue;

                var draftTypeValue = historyItem.Get<int>("U_DraftType", -1);
                if (draftTypeValue > 0)
                    approvalHistory.DraftType = draftTypeValue;


                string assignedUserNameValue = historyItem.Get<string>("AssignedUserName");
                string createUserNameValue = historyItem.Get<string>("CreatorUserName");
                string wtmNameValue = historyItem.Get<string>("WtmName");
                string initialRemark = historyItem.Get<string>("InitialRemark");

                int docNum = 0;
                int draftNum = 0;
                // DraftNum always comes from the ODRF join; docNum stays 0 until the lookup below.
                draftNum = historyItem.Get<int>("DraftNum");

                // Because docNum is always 0 here, the lookup runs for every row whose DocEntry
                // and ObjType values are both non-zero.
                if (docEntryValue != 0 && objTypeValue != 0 && docNum == 0)
                {
                    var sapType = (QualaroObjTypes)objTypeValue;
                    var sapTableName = LookUp.GetTableName(sapType);
                    var sapQuery = ("SELECT TOP 1 [DocNum] FROM [" + sapTableName + "] WHERE [DocEntry] = ?").AddParams(docEntryValue);
                    var sapDocNumResult = SapDatabase.RunScalarQuery<int>(sapQuery);
                    if (!sapDocNumResult.Success)
                        WrapOrLog(sapDocNumResult);

                    docNum = sapDocNumResult.Value;
                }

                var resultObj = new Qualaro_SapApprovalHistoryData()
                {
                    HistoryData = approvalHistory,
                    DraftNum = draftNum,
                    DocNum = docNum,
                    WtmName = wtmNameValue,
                    CreatorUserName = createUserNameValue,
                    AssignedUserName = assignedUserNameValue,
                    InitialRemark = initialRemark

                };
                historyList.Add(resultObj);
            }

            return Result.Wrap(historyList);
        }
        #endregion

        #region Archive Exports
        /// <summary>
        /// Inserts one export record for an archive, stamped with the full current date and time.
        /// </summary>
        public Result AddArchiveExport(int archiveId, ArchiveExportType type, string sapUserCode, string tenantId)
        {
            var export = new ARCHIVEEXPORTSRow
            {
                ArchiveId = archiveId,
                Type = (int)type,
                User = sapUserCode,
                TenantId = tenantId,
                CreateDate = DateTime.Now
            };

            return WrapOrLog(Insert(export));
        }
        #endregion

        #region QualaroSAprovals

        /// <summary>
        /// Inserts one archive approval step. The given archive id is written both as ArchiveId and
        /// as ActualArchive.
        /// </summary>
        public Result AddQualaroApprovalEntry(int archiveId, string initiatorUserCode, string targetUserCode, ARCHIVEQM.Statuses status, string remark)
        {
            // CreateDate keeps only the date part, so steps created on the same day carry the same
            // CreateDate.
            var aprovalEntry = new ARCHIVEQMRow()
            {
                ArchiveId = archiveId,
                ActualArchive = archiveId,
                InitiatorUserCode = initiatorUserCode,
                TargetUserCode = targetUserCode,
                Status = status,
                Remark = remark,
                CreateDate = (DateTime.Now).Date
            };

            return WrapOrLog(Insert(aprovalEntry));
        }

        /// <summary>
        /// Returns all approval steps stored for the archive, selected through the DocEntry column.
        /// </summary>
        public Result<List<ARCHIVEQMRow>> GetAllQualaroApprovalStepsOfArchive(int archiveId)
        {
            // The archive id is bound as a parameter and appended to a WHERE fragment that
            // SelectAllResultsWhere completes.
            var query = "WHERE [DocEntry] = ?".AddParams(archiveId);
            return WrapOrLog(SelectAllResultsWhere<ARCHIVEQMRow>(query));
        }

        #endregion
    }
}
