/*
 * Runs the add-on's queries against the SAP database for several jobs: it relinks an archive to a
 * journal entry, traces a journal entry back to its journal voucher entry, reads and writes
 * license rows, and reports or records mail and print export results. Every method follows the
 * same path: it builds a parameterized Query, runs it through SapDatabase or a transaction, checks
 * Success, and then either logs the failure through LogErrorGetResult or WrapOrLog or wraps the
 * value in a Result. Writes that take several steps go through RunInTransaction at ReadCommitted.
 * Inside that lambda, the first failed result is returned at once, so none of the later statements
 * run. The license readers and writers share one convention: the row with the highest numeric Code
 * counts as the current one.
 */
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using QUALARO.Globals.SAP.Enumerations;
using System.Data.Odbc;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Gives the archive a new owner, the journal entry in targetSboId. Returns true when it
        /// moved or was already there. Returns false when the current owner blocks the move: a
        /// draft that is in approval or is canceled or closed, an inbox entry claimed by drafts in
        /// approval, or a journal voucher entry that is not closed. Returns a failed result when a
        /// lookup fails or the owner type is not supported.
        /// </summary>
        public Result<bool> TryMoveArchiveToJournalEntry(int archiveId, SboId targetSboId)
        {
            if (targetSboId.ObjType != QualaroObjTypes.oJournalEntries)
            {
                Result<bool> result = Result.Fail<bool>("Attempted to move archive to journal entry but target sbo id is not of type journal entry");
                return LogErrorGetResult(result, default(bool));
            }
            // The current owner decides which of the branches below applies: draft, inbox or
            // journal voucher entry.
            Result<SboId> r1 = GetSboId(archiveId);
            if (!r1.Success)
                return LogErrorGetResult(r1, default(bool));
            SboId entryId = r1.Value;
            // Moving to the same entry needs no update and counts as success.
            if (entryId == targetSboId)
                return Result.Wrap<bool>(true);

            if (entryId.ObjType == QualaroObjTypes.oDrafts)
            {
                // Both draft checks are read with ValueOrDefault and not tested for Success, so
                // only a value that came back true blocks the move.
                if (IsDraftInApprovalProcess(entryId.Key1).ValueOrDefault() || IsDraftCanceledOrClosed(entryId.Key1).ValueOrDefault())
                {
                    Logger.Info("Cannot move archive. Draft is in approval process");
                    return Result.Wrap<bool>(false);
                }
                var r2 = UpdateB1ToArchiveSboId(archiveId, targetSboId);
                return WrapOrLog(r2, r2.Success);
            }
            if (entryId == SboId.Inbox)
            {
                // An archive still in the inbox may be claimed by drafts. Relinking it while one
                // of them is in approval is refused.
                var result = GetClaimingDraftsInApprovalProcess(archiveId);
                if (!result.Success)
                    return LogErrorGetResult(result, default(bool));
                if (result.Value.Count > 0)
                {
                    Logger.Info("Inbox entry is in an approval process");
                    return Result.Wrap<bool>(false);
                }
                return WrapOrLog(UpdateB1ToArchiveSboId(archiveId, targetSboId), true, false);
            }
            // Past this point only journal voucher entries are accepted. Any other owner type is
            // reported as an error.
            if (entryId.ObjType != QualaroObjTypes.oJournalVoucherEntry)
                return LogErrorGetResult(Result.Fail("invalid object type"), default(bool));

            Result<bool> checkResult;
            // The voucher entry must be closed (status "C") before the archive may leave it.
            checkResult = IsJournalVoucherEntryClosed(entryId);
            if (!checkResult.Success)
            {
                Logger.Error("IsJournalVoucherEntryClosed failed");
                return LogErrorGetResult(checkResult, default(bool));
            }
            if (!checkResult.Value)
            {
                Logger.Info("Journal voucher entry is open");
                return Result.Wrap<bool>(false);
            }
            // The archive is relinked first. Only after that is the old entry's DMS id field
            // cleared with RemoveUpdateQualaroDmsIdUdf, with 0 as its third argument. A failure in
            // the second step is reported even though the relink has already been written.
            var r3 = UpdateB1ToArchiveSboId(archiveId, targetSboId);
            if (!r3.Success)
                return LogErrorGetResult(r3, false);
            checkResult = RemoveUpdateQualaroDmsIdUdf(entryId, archiveId, 0);
            if (!checkResult.Success)
            {
                Logger.Error("RemoveUpdateQualaroDmsIdUdf failed");
                return LogErrorGetResult(checkResult, default(bool));
            }
            return Result.Wrap<bool>(true);
        }
        /// <summary>
        /// Finds where a journal entry came from. A null BatchNum in OJDT means it was not posted
        /// from a voucher, so SboId.Inbox is returned. Otherwise the batch and transaction are
        /// mapped to the matching journal voucher entry. A failed or empty scalar is logged, with
        /// Inbox as the fallback value.
        /// </summary>
        public Result<SboId> GetSboIdOfOrigin(int transId)
        {
            Query query = "SELECT [BatchNum] FROM [OJDT] WHERE [TransId] = ?".AddParams(transId);
            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success || !result.HasResult)
                return LogScalarErrorGetResult(result, SboId.Inbox);
            if (result.IsNull)
            {
                Logger.Debug($"The journal entry with the transId \"{transId}\" does not have a batch num and therefore does not originate from a journal voucher entry");
                return Result.Wrap(SboId.Inbox);
            }
            int batchNum = result.Value;
            // Puts the batch number in Key1 and the journal TransId in Key2. This is the shape
            // GetRelatedJournalVoucherEntry reads. For example, TransId 120 in batch 7 gives
            // ("7","120").
            SboId journalVoucherId = new SboId(QualaroObjTypes.oJournalEntries, batchNum.ToString(), transId.ToString());
            Result<SboId> r1 = GetRelatedJournalVoucherEntry(journalVoucherId);
            return WrapOrLog(r1);
        }
        /// <summary>
        /// Rejects any id that is not a journal voucher entry. Reports closed only when OBTF's
        /// BtfStatus for BatchNum = Key1 and TransId = Key2 equals exactly "C".
        /// </summary>
        public Result<bool> IsJournalVoucherEntryClosed(SboId id)
        {
            if (id.ObjType != QualaroObjTypes.oJournalVoucherEntry)
                return LogErrorGetResult(Result.Fail("Only journal voucher entry sbo ids are allowed"), false);
            Query query = "SELECT [BtfStatus] FROM [OBTF] WHERE [BatchNum] = ? AND [TransId] = ?";
            query.AddParams(id.Key1, id.Key2);
            ScalarResult<string> r1 = SapDatabase.RunScalarQuery<string>(query);
            if (!r1.Success)
                return LogErrorGetResult(r1, false);
            return Result.Wrap(r1.Value == "C");
        }
        /// <summary>
        /// Matches the two sides by position within the batch. The voucher lines in OBTF and the
        /// posted journal entries in OJDT are each numbered by ascending TransId, and the OBTF line
        /// with the same rank as the given journal TransId is chosen. Example: batch 7 with OBTF
        /// TransIds 50, 51, 52 and OJDT TransIds 120, 121, 122. Journal 121 has rank 2, so the
        /// result is (oJournalVoucherEntry,"7","51"). The match depends on both tables listing the
        /// batch in the same TransId order.
        /// </summary>
        private Result<SboId> GetRelatedJournalVoucherEntry(SboId journalVoucherId)
        {
            string batchNum = journalVoucherId.Key1;
            string jvTransId = journalVoucherId.Key2;
            Query query = @"
SELECT [JVE].[TransId] AS [JveTransId]
FROM
(
    SELECT
        ROW_NUMBER() OVER(ORDER BY [TransId] ASC) AS [Row],
        [TransId]
    FROM [OBTF]
    WHERE [BatchNum] = ?
) AS [JVE]
INNER JOIN
(
    SELECT [Row]
    FROM
    (
        SELECT 
            ROW_NUMBER() OVER(ORDER BY [TransId] ASC) AS [Row],
            [TransId]
        FROM [OJDT]
        WHERE [BatchNum] = ?
    )
    AS [Sub]
    WHERE [Sub].[TransId] = ?
) AS [JV]
ON [JVE].[Row] = [JV].[Row]".AddParams(batchNum, batchNum, jvTransId);
            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
                return LogErrorGetResult<SboId>(result, default);
            int jveTransId = result.Value;
            return Result.Wrap(new SboId(QualaroObjTypes.oJournalVoucherEntry, journalVoucherId.Key1, jveTransId.ToString()));
        }
        /// <summary>
        /// Returns the distinct journal entries that have at least one line posted to one of the
        /// given codes. Lines where ShortName differs from Account are the ones matched against the
        /// codes. The query runs on the passed database, so a caller can use a transaction.
        /// </summary>
        internal Result<List<SboId>> GetJournalEntryIdsAssociatedWithCardCodes(IEnumerable<string> cardCodes, IDatabase database)
        {
            Query query = @"SELECT DISTINCT [TransId]
FROM [JDT1]
WHERE [Account]<>[ShortName]
AND [ShortName] IN (";
            // Adds one placeholder per code and puts a comma before every placeholder but the
            // first. Two codes give "IN (?,?)" with the codes as parameters, in the same order.
            var anyParam = false;
            foreach (string cc in cardCodes)
            {
                if (anyParam)
                    query.Text(",?");
                else
                {
                    anyParam = true;
                    query.Text("?");
                }
                query.AddParams(cc);
            }
            // No codes would produce "IN ()", which is invalid SQL, so an empty list is returned
            // without running a query.
            if (!anyParam)
                return Result.Wrap(new List<SboId>(0));
            query.Text(")");
            BufferedResultIterator i = database.RunQuery(query);
            if (!i.Success)
                return Result.Fail(i.GetFormattedMessage(), default(List<SboId>));
            List<SboId> ids = new List<SboId>(i.RowCount);
            foreach (Row row in i)
            {
                string transId = row.Get<string>(0);
                // These ids use a single key, the TransId, and not the batch/TransId pair used by
                // the voucher lookups above.
                ids.Add(new SboId(QualaroObjTypes.oJournalEntries, transId));
            }
            return Result.Wrap(ids);
        }
        /// <summary>
        /// Replaces every user-based license assignment in one transaction. Rows with a non-empty
        /// U_UserCode are deleted, and one row is inserted per (licType, userCode) pair. Rows with
        /// a null or empty user code, such as the e-mail rows written by
        /// SetLicensedBusinessPartners, survive. A pair that appears twice in the list is inserted
        /// twice.
        /// </summary>
        public Result UpdateLicenseAssignment(List<(int licType, string userCode)> assignments)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                CommandResult result = transaction.RunNonQuery("DELETE FROM [@QUALARO_LICENSEUSER] WHERE ISNULL([U_UserCode],'')<>''");
                if (!result.Success)
                    return result;

                foreach (var (licType, userCode) in assignments)
                {
                    LICENSEUSERRow row = new LICENSEUSERRow { LicType = licType, UserCode = userCode };
                    result = Insert(row, false, transaction);
                    if (!result.Success)
                        return result;
                }
                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }
        public Result<string> GetCloudLicenseStatus()
        {
            // No TOP 1 here. The scalar is taken from the result, in which ordering by Code cast
            // to INT descending puts the newest license row first. A Code that cannot be converted
            // to INT makes the query fail.
            Query query = "SELECT [U_CloudLicState] FROM [@QUALARO_LICENSE] ORDER BY CAST([Code] AS INT) DESC";
            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query));
        }
        public Result<string> GetCloudLicenseExpiration()
        {
            Query query = "SELECT [U_CloudExpiressDate] FROM [@QUALARO_LICENSE] ORDER BY CAST([Code] AS INT) DESC";
            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query));
        }
        /// <summary>
        /// Changes only the two cloud fields of the newest license row and writes that row back. If
        /// no license row exists, the error is logged and nothing is updated.
        /// </summary>
        public Result UpdateCloudLicense(string state, string expirationDate)
        {
            QueryResult<LICENSERow> r = SelectFirstResultWhere<LICENSERow>("ORDER BY CAST([Code] AS INT) DESC");
            if (!r.TryGetValue(out LICENSERow row))
                return LogErrorGetResult(r);
            row.CloudLicState = state;
            row.CloudExpiressDate = expirationDate;
            return WrapOrLog(Update(row));
        }
        public Result<string> LoadLatestLicenseXml()
        {
            // TOP 1 with numeric descending order returns the license file of the newest row. Code
            // "10" ranks above "9".
            string query = "SELECT TOP 1 [U_LicFile] FROM [@QUALARO_LICENSE] ORDER BY CAST([Code] AS INT) DESC";
            ScalarResult<string> result = SapDatabase.RunScalarQuery<string>(query);
            return WrapOrLog(result);
        }
        public Result<string> LoadCurrentLicensePath()
        {
            Query query = "SELECT TOP 1 [U_LicFolder] FROM [@QUALARO_LICENSE] ORDER BY CAST([Code] AS INT) DESC";
            ScalarResult<string> result = SapDatabase.RunScalarQuery<string>(query);
            return WrapOrLog(result);
        }
        /// <summary>
        /// Saves each license as a new row instead of overwriting one, so the readers above pick
        /// whichever row ends up with the highest numeric Code. The date and the time of day come
        /// from the same DateTime.Now reading.
        /// </summary>
        public Result SaveLicense(string licenseString, string licensePath)
        {
            DateTime time = DateTime.Now;
            LICENSERow row = new LICENSERow
            {
                Date = time,
                Time = time.Time(),
                LicFolder = licensePath,
                LicFile = licenseString
            };
            return WrapOrLog(Insert(row));
        }
        public Result<List<LICENSEUSERRow>> GetOrderedLicenseAssignments()
        {
            // Sorting on Code cast to INT keeps numeric order, so Code "9" comes before "10". A
            // plain string sort would reverse them.
            QueryResult<List<LICENSEUSERRow>> result = SelectAllResultsWhere<LICENSEUSERRow>("ORDER BY CAST([Code] AS INT) ASC");
            return WrapOrLog(result);
        }
        /// <summary>
        /// Returns the distinct business partner codes whose OCRD e-mail equals the U_Email of an
        /// assignment row with the given license type. A partner is found only through its e-mail,
        /// not through its code.
        /// </summary>
        public Result<List<string>> GetLicensedBusinessPartners(int licenseKey)
        {
            Query query = @"SELECT DISTINCT [BP].[CardCode] FROM [OCRD] [BP]
INNER JOIN [@QUALARO_LICENSEUSER] [LU] ON [BP].[E_Mail]=[LU].[U_Email]
WHERE [LU].[U_LicType]=?".AddParams(licenseKey);
            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success)
                return LogErrorGetResult(results, (List<string>)null);
            return Result.Wrap(results.ToList<string>());
        }
        /// <summary>
        /// Rebuilds the e-mail-based assignments for one license type. It deletes that type's rows
        /// that have no user code, then adds one row per card code. A card code is skipped when its
        /// e-mail already holds a different license type. For example, if partner C1 with e-mail E
        /// already has a type-2 row, setting type 1 makes the LEFT JOIN match, U_Email is not null,
        /// no value comes back, and nothing is inserted.
        /// </summary>
        public Result SetLicensedBusinessPartners(int licenseKey, IEnumerable<string> cardCodes)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                CommandResult result = transaction.RunNonQuery(@"DELETE FROM [@QUALARO_LICENSEUSER]
WHERE [U_UserCode] IS NULL AND [U_LicType]=?".AddParams((object)licenseKey));
                if (!result.Success)
                    return result;
                foreach (string cardCode in cardCodes)
                {
                    ScalarResult<string> r1 = transaction.RunScalarQuery<string>(@"SELECT [E_Mail] FROM [OCRD] [BP]
LEFT JOIN [@QUALARO_LICENSEUSER] [LU] ON [BP].[E_Mail]=[LU].[U_Email] AND [LU].[U_LicType]<>?
WHERE [U_Email] IS NULL AND [CardCode]=?".AddParams(licenseKey, cardCode));
                    if (!r1.Success)
                        return r1;
                    // No value means either an unknown card code or an e-mail already assigned to
                    // another type. Either way the card code is skipped without an error.
                    if (r1.HasValue)
                    {
                        LICENSEUSERRow row = new LICENSEUSERRow { Email = r1.Value, LicType = licenseKey };
                        var r2 = Insert(row, transaction);
                        if (!r2.Success)
                            return r2;
                    }
                }
                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }
        /// <summary>
        /// Builds a map from document key to export status for every document of one object type.
        /// For each key pair, the N subqueries keep only the transfer row with the highest numeric
        /// Code ("+0" forces numeric comparison). The FULL JOIN merges the newest mail row and the
        /// newest print row, and COALESCE takes the keys from whichever side exists. A null
        /// PrimaryKey2 is turned into '' so that single-key documents still join.
        /// </summary>
        public Result<Dictionary<SboId, ExportStatus>> GetExportStatuses(QualaroObjTypes objectType)
        {
            var query = @"
SELECT 
    COALESCE([M].[U_PrimaryKey1],[P].[U_PrimaryKey1]) AS [Key1],
    COALESCE([M].[U_PrimaryKey2],[P].[U_PrimaryKey2]) AS [Key2], 
    [M].[U_Successful] AS [MailSuccess], [M].[U_Log] AS [MailLog], 
    [P].[U_PrintStatus] AS [PrintStatus], [P].[U_Log] AS [PrintLog]
FROM
(
    SELECT
        [Transfer].[U_PrimaryKey1],
        COALESCE([Transfer].[U_PrimaryKey2],'') AS [U_PrimaryKey2],
        [Transfer].[U_Successful],
        [Transfer].[U_Log],
        'M' AS [Source]
    FROM [@QUALARO_MAILDOCSETTINGS] AS [Settings]
    INNER JOIN [@QUALARO_MAILDOCTRANSFER] AS [Transfer]
        ON [Settings].[Code] = [Transfer].[U_DocSettingsCode]
    INNER JOIN
        (
            SELECT 
                [T].[U_PrimaryKey1],
                COALESCE([T].[U_PrimaryKey2],'') AS [U_PrimaryKey2],
                [S].[U_ObjType],
                MAX([T].[Code]+0) AS [MaxCode]
            FROM [@QUALARO_MAILDOCTRANSFER] AS [T]
            INNER JOIN [@QUALARO_MAILDOCSETTINGS] AS [S] ON [S].[Code] = [T].[U_DocSettingsCode]
            GROUP BY [T].[U_PrimaryKey1], COALESCE([T].[U_PrimaryKey2],''), [S].[U_ObjType]
        ) AS [N]
        ON 
            [Transfer].[U_PrimaryKey1] = [N].[U_PrimaryKey1]
            AND
            COALESCE([Transfer].[U_PrimaryKey2],'') = [N].[U_PrimaryKey2]
            AND
            [Transfer].[Code]+0 = [N].[MaxCode]+0
            AND
            [Settings].[U_ObjType] = [N].[U_ObjType]
    WHERE [Settings].[U_ObjType] = ?
) [M]
FULL JOIN
(
    SELECT 
        [Transfer].[U_PrimaryKey1],
        COALESCE([Transfer].[U_PrimaryKey2],'') AS [U_PrimaryKey2],
        [Transfer].[U_PrintStatus],
        [Transfer].[U_Log],
        'P' AS [Source]
    FROM [@QUALARO_PRTDOCSETTINGS] AS [Settings]
    INNER JOIN [@QUALARO_PRTDOCTRANSFER] AS [Transfer]
        ON [Settings].[Code] = [Transfer].[U_DocSettingsCode]
    INNER JOIN
        (
            SELECT 
                [T].[U_PrimaryKey1],
                COALESCE([T].[U_PrimaryKey2],'') AS [U_PrimaryKey2],
                [S].[U_ObjType],
                MAX([T].[Code]+0) AS [MaxCode]
            FROM [@QUALARO_PRTDOCTRANSFER] AS [T]
            INNER JOIN [@QUALARO_PRTDOCSETTINGS] AS [S] ON [S].[Code] = [T].[U_DocSettingsCode]
            GROUP BY [T].[U_PrimaryKey1], COALESCE([T].[U_PrimaryKey2],''), [S].[U_ObjType]
        ) AS [N]
        ON
            [Transfer].[U_PrimaryKey1] = [N].[U_PrimaryKey1]
            AND
            COALESCE([Transfer].[U_PrimaryKey2],'') = [N].[U_PrimaryKey2]
            AND
            [Transfer].[Code]+0 = [N].[MaxCode]+0
            AND
            [Settings].[U_ObjType] = [N].[U_ObjType]
    WHERE [Settings].[U_ObjType] = ?
) [P] ON [M].[U_PrimaryKey1]=[P].[U_PrimaryKey1] AND [M].[U_PrimaryKey2]=[P].[U_PrimaryKey2]";
            BufferedResultIterator i = SapDatabase.RunQuery(query.AddParams(objectType, objectType));
            if (!i.Success)
                return LogErrorGetResult<Dictionary<SboId, ExportStatus>>(i, default);
            Dictionary<SboId, ExportStatus> dict = new Dictionary<SboId, ExportStatus>();
            foreach (Row r in i)
            {
                // A side with no transfer row reads as -1, and its log is then left unread, so
                // only the side that has data gets a log.
                ExportStatus status = new ExportStatus
                {
                    MailStatusCode = r.Get("MailSuccess", -1),
                    PrintStatusCode = r.Get("PrintStatus", -1)
                };
                if (status.MailStatusCode >= 0)
                    status.MailLog = r.Get<string>("MailLog");
                if (status.PrintStatusCode >= 0)
                    status.PrintLog = r.Get<string>("PrintLog");
                string key1 = r.Get<string>("Key1");
                string key2 = r.Get<string>("Key2");
                var sboId = new SboId(objectType, key1, key2);
                dict.Add(sboId, status);
            }
            return Result.Wrap(dict);
        }
        /// <summary>
        /// Returns the newest mail result and the newest print result for one document, ordered by
        /// Date then Time, as a single ExportStatus. Returns null when neither table has a row for
        /// it. The logs are cast to NVARCHAR(4000), so a longer log comes back cut to 4000
        /// characters.
        /// </summary>
        public Result<ExportStatus> GetExportStatus(SboId sboId)
        {
            Query query = @"
SELECT * FROM
(
    SELECT TOP 1
        [Transfer].[U_Successful] AS [Status],
        CAST([Transfer].[U_Log] AS NVARCHAR(4000)) AS [Log],
        [Transfer].[U_Date] AS [Date],
        [Transfer].[U_Time] AS [Time],
        'M' AS [Source]
    FROM [@QUALARO_MAILDOCSETTINGS] AS [Settings]
    INNER JOIN [@QUALARO_MAILDOCTRANSFER] AS [Transfer]
        ON [Settings].[Code] = [Transfer].[U_DocSettingsCode]  
    WHERE [Settings].[U_ObjType] = ?
        AND COALESCE([Transfer].[U_PrimaryKey1],'') = COALESCE(?,'')
        AND COALESCE([Transfer].[U_PrimaryKey2],'') = COALESCE(?,'')
    ORDER BY [Date] DESC, [Time] DESC
) AS [MailLog]

UNION

SELECT * FROM
(
    SELECT TOP 1
        [Transfer].[U_PrintStatus] AS [Status],
        CAST([Transfer].[U_Log] AS NVARCHAR(4000)) AS [Log],
        [Transfer].[U_Date] AS [Date],
        [Transfer].[U_Time] AS [Time],
        'P' AS [Source]
    FROM [@QUALARO_PRTDOCSETTINGS] AS [Settings]
    INNER JOIN [@QUALARO_PRTDOCTRANSFER] AS [Transfer]
        ON [Settings].[Code] = [Transfer].[U_DocSettingsCode]  
    WHERE [Settings].[U_ObjType] = ?
        AND COALESCE([Transfer].[U_PrimaryKey1],'') = COALESCE(?,'')
        AND COALESCE([Transfer].[U_PrimaryKey2],'') = COALESCE(?,'')
    ORDER BY [Date] DESC, [Time] DESC
) AS [PrintLog]

";
            // The six values fill the two halves of the UNION in order: object type as an integer
            // string, then Key1, then Key2. COALESCE(?,'') on both sides lets a null key match a
            // stored null or empty key.
            query.AddParams(
                sboId.ObjType.ToIntString(), sboId.Key1, sboId.Key2,
                sboId.ObjType.ToIntString(), sboId.Key1, sboId.Key2
            );
            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success)
                return LogErrorGetResult(results, (ExportStatus)null);
            if (results.RowCount < 1)
                return Result.Wrap((ExportStatus)null);

            ExportStatus status = new ExportStatus();
            foreach (Row row in results)
            {
                // The Source tag written by each subquery decides which half of the status gets
                // the row. When a side has no row, its fields are not set here.
                var source = row.Get("Source", "");
                int s = row.Get("Status", -1);
                string log = row.Get<string>("Log");
                switch (source)
                {
                    case "P":
                        status.PrintStatusCode = s;
                        status.PrintLog = log;
                        break;
                    case "M":
                        status.MailStatusCode = s;
                        status.MailLog = log;
                        break;
                    default:
                        break;
                }
            }
            return Result.Wrap(status);
        }
        /// <summary>
        /// Returns the highest numeric Code in the mail or the print settings table, or 0 when the
        /// table is empty. Callers pass their transaction, so a row they inserted but have not
        /// committed is counted.
        /// </summary>
        private ScalarResult<int> GetMaxSettingsCode(bool isMailTableFlag, IDatabase database)
        {
            var tableName = isMailTableFlag ? "@QUALARO_MAILDOCSETTINGS" : "@QUALARO_PRTDOCSETTINGS";
            string query = $"SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) FROM [{tableName}]";
            return database.RunScalarQuery<int>(query);
        }
        /// <summary>
        /// Writes one mail settings header and its transfer rows in one transaction. The header's
        /// Code is not returned by Insert, so it is read back as the table's maximum Code and used
        /// to link the transfers. For example, if the header becomes Code 42, every transfer row
        /// gets DocSettingsCode "42". The same link is what the export status queries join on.
        /// </summary>
        public Result InsertLogs(MailDocSettingsLog settings)
        {
            return WrapOrLog(RunInTransaction(SapDatabase,
                (transaction) =>
                {
                    TableDefinitionBase row = new MAILDOCSETTINGSRow
                    {
                        Date = settings.TimeStamp.Date,
                        Time = settings.TimeStamp.Time(),
                        ObjType = (int)settings.ObjectType,
                        DocTotal = settings.DocumentsTotal,
                        TotalSent = settings.DocumentsDispatched
                    };
                    CommandResult result = Insert(row, transaction);
                    if (!result.Success)
                        return result;
                    ScalarResult<int> code = GetMaxSettingsCode(true, transaction);
                    if (!code.Success)
                        return code;
                    int c = code.Value;
                    foreach (MailDocTransferLog transfer in settings.TransferLogs)
                    {
                        row = new MAILDOCTRANSFERRow
                        {
                            DocSettingsCode = c.ToString(),
                            Date = transfer.TimeStamp.Date,
                            Time = transfer.TimeStamp.Time(),
                            PrimaryKey1 = transfer.SboId.Key1,
                            PrimaryKey2 = transfer.SboId.Key2,
                            ReceiverMail = transfer.ReceiverMail,
                            Log = transfer.Log,
                            Successful = (short)transfer.Successful
                        };
                        // The transfers are inserted in TransferLogs order. The first failure ends
                        // the lambda with that result, so the transfers after it are not written.
                        result = Insert(row, transaction);
                        if (!result.Success)
                            return result;
                    }
                    return Result.SuccessResult;
                }, 
                IsolationLevel.ReadCommitted));
        }
    }
}
