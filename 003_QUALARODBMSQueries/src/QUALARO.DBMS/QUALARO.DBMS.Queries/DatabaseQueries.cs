/*
 * Stores and reads document-recognition records in [@QUALARO_DOCRECPRO], keyed by archive id and,
 * in most queries, by file id. It also handles the single recognition-settings row in
 * [@QUALARO_DOCRECSET] and export stamps on [@QUALARO_ADRPROFILES]. Most methods build a Query
 * with ? placeholders, bind parameters in placeholder order, run it through SapDatabase, and
 * return a Result that carries either the value or the failure. XML payloads are stored as
 * compressed Base64 and decompressed on read, so AddUpdateDocRecStatus and the XML getters must
 * use the same encoding. The U_Status column links several methods: 0 or NULL counts as not
 * processed, and 11 marks a retry.
 */
namespace QUALARO.DBMS.Queries
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Linq;
    using QUALARO.DBMS.Database;
    using QUALARO.DBMS.Link;
    using Globals.Utility;
    using DocrecProRow = QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.DOCRECPRORow;

    public partial class DatabaseQueries : DatabaseController
    {

        /// <summary>
        /// Gets the modified iris XML from database
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="fileId">The file identifier.</param>
        /// <returns></returns>
        public Result<string> GetModifiedIrisXml(int archiveId, int fileId)
        {
            // The filter wraps U_FileId in ISNULL(..., 0), so a row whose file id is NULL is found
            // when fileId is 0.
            Query query = " SELECT [U_ModiResultXml]" +
            "           FROM [@QUALARO_DOCRECPRO]" +
            "           WHERE [U_ArchiveId] = ?" +
            "           AND ISNULL([U_FileId], 0) = ?";
            // Parameters bind by position to the ? marks, so archive id must be added before file
            // id.
            query.Param(archiveId.ToOdbc(OdbcType.Int));
            query.Param(fileId.ToOdbc(OdbcType.Int));
            ScalarResult<string> baseResult = SapDatabase.RunScalarQuery<string>(query);

            // On a query failure the error is logged and a result holding a null string is
            // returned.
            if (!baseResult.Success) return LogErrorGetResult(baseResult, null as string);

            // If there is no matching row or the column is NULL, the method returns a wrapped null
            // without trying to decompress.
            if (!baseResult.HasValue || baseResult.IsNull) return Result.Wrap<string>(null);
            // The column holds compressed Base64 written by AddUpdateDocRecStatus. The
            // decompression Result is returned as is, so a decompression failure reaches the
            // caller as a failed result.
            return Compression.DecompressBase64ToString(baseResult.Value);
        }


        /// <summary>
        /// Gets the iris parameter client out from database
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <returns></returns>
        public Result<string> GetIrisParamClientOut(int archiveId)
        {
            // Unlike the other getters this filters only by archive id, so a row for any file of
            // the archive can supply the value.
            var result = SapDatabase.RunScalarQuery<string>(("SELECT [U_ParamClientOutXml] " +
            "FROM [@QUALARO_DOCRECPRO] " +
            "WHERE [U_ArchiveId] = ?").AddParams(archiveId));

            if (!result.Success) return LogErrorGetResult(result, null as string);

            if (!result.HasValue || result.IsNull) return Result.Wrap<string>(null);
            return Compression.DecompressBase64ToString(result.Value);
        }

        /// <summary>
        /// Gets the IRIS file name for the config (AP profile)
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="fileId">The file identifier.</param>
        /// <returns></returns>
        public Result<string> GetIrisConfig(int archiveId, int fileId)
        {
            // The empty string, not null, is the value returned on failure or when no row matches.
            string result = string.Empty;
            // The inner join means a recognition row whose U_ApRecSetCode has no matching profile
            // yields no row, the same as an unprocessed document.
            Query query =
                " SELECT [T1].[Name] " +
                "            FROM [@QUALARO_DOCRECPRO] [T0] " +
                "            INNER JOIN [@QUALARO_ADRPROFILES] [T1] ON  [T1].[Code] = [T0].[U_ApRecSetCode]" +
                "            WHERE [U_ArchiveId] = ? " +
                "                AND ISNULL([U_FileId], 0) = ?";
            query.Param(archiveId.ToOdbc(OdbcType.Int));
            query.Param(fileId.ToOdbc(OdbcType.Int));
            var data = SapDatabase.RunQuery(query);

            if (!data.Success) return LogErrorGetResult(data, result);

            // When no row is found, the empty string is returned together with the query's own
            // success flag and message, so the caller sees a successful result with an empty name.
            if (data.RowCount == 0) return new Result<string>(result, data.Success, data.Message, data.Exception);

            // Name is read with a null default, so a NULL profile name gives a null result even
            // though a row exists.
            result = data.First().Get<string>("Name", null);

            return Result.Wrap(result);
        }

        /// <summary>
        /// <para>
        /// Determine if document has been processed by Adc. 
        /// Checks whether a [@QUALARO_DOCRECPRO] entry exists for the archive and file.
        /// </para>
        /// <para> If the document has been processed, the method returns <c>true</c> and
        /// <c>targetObject</c> holds the target object type of the used recognition profile.
        ///</para>
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="targetObject">The target object type of the used recognition profile.</param>
        /// <param name="fileId">The file identifier.</param>
        /// <returns></returns>
        public Result<bool> AdcDocumentAdcProcessed(int archiveId, int fileId, out int targetObject)
        {
            // The out parameter is assigned before any return. It stays -1 when the query fails or
            // no row exists.
            targetObject = -1;

            // The left join keeps a recognition row that has no matching profile; in that case
            // Target is NULL.
            Query query = " SELECT 1" +
                "                , [U_TrgObjTyp] AS [Target] " +
                "            FROM [@QUALARO_DOCRECPRO]" +
                "            LEFT JOIN [@QUALARO_ADRPROFILES] [T1] ON [T1].[Code] = [U_ApRecSetCode]" +
                "            WHERE [U_ArchiveId] = ?" +
                "                AND ISNULL([U_FileId], 0) = ?";
            query.Param(archiveId.ToOdbc(OdbcType.Int));
            query.Param(fileId.ToOdbc(OdbcType.Int));

            var result = SapDatabase.RunQuery(query);

            if (!result.Success) return LogErrorGetResult(result, false);
            if (result.RowCount == 0)  //Document not processed
                return new Result<bool>(false, result.Success, result.Message, result.Exception);

            // TryParse overwrites targetObject in every case. For example, "17" gives 17, while a
            // NULL or non-numeric target gives 0, not -1.
            int.TryParse(result.First().Get<string>("Target", null), out targetObject);

            // True means only that a recognition row exists for the archive and file, whatever its
            // status.
            return Result.Wrap(true);
        }


        /// <summary>
        /// Loads the settings from database
        /// </summary>
        /// <returns></returns>
        public Result<DocumentRecognitionSettings> LoadSettings()
        {
            // The same settings object is returned on every path; on the failure paths it is
            // filled with defaults first.
            var settings = new DocumentRecognitionSettings();
            // There is no WHERE clause, so the first row of [@QUALARO_DOCRECSET] is used. The OCR
            // flag comes from a TOP 1 subquery on [@QUALARO_DMSSETTINGS] with no ordering.
            string query = "SELECT [U_LicSerUrl] " +
                "                    , [U_MaDaExDaTi] " +
                "                    , [U_MaDaExRedHou] " +
                "                    , (SELECT TOP 1 [U_UseOcrRec] FROM [@QUALARO_DMSSETTINGS]) [Ocr]" +
                "                FROM [@QUALARO_DOCRECSET]";
            BufferedResultIterator result = SapDatabase.RunQuery(query);
            // A failed query yields default settings and is reported with code -2.
            if (!result.Success)
            {
                settings.LicenseUrl = "";
                settings.LastMasterDataExport = DateTime.Now;
                settings.RedoHoursMasterDataExport = 0;
                settings.UseOcr = false;
                return LogErrorGetResult(-2, result, settings);
            }
            // By this point the query has succeeded, so this branch covers an empty settings
            // table, reported with code -1.
            if (!result.Success || result.RowCount == 0)
            {
                settings.LicenseUrl = "";
                settings.LastMasterDataExport = DateTime.Now;
                settings.RedoHoursMasterDataExport = 0;
                settings.UseOcr = false;
                return LogErrorGetResult(-1, result, settings);
            }

            var row = result.First();
            settings.LicenseUrl = row.Get<string>("U_LicSerUrl", null);

            // A NULL export timestamp comes back as DateTime.MinValue through the default
            // argument.
            var lastMasterDateExport = row.Get("U_MaDaExDaTi", DateTime.MinValue);
            // An unset timestamp becomes the current time, so it reads as an export that just
            // happened. SafeSettings stores MinValue as NULL, which completes this round trip.
            settings.LastMasterDataExport = lastMasterDateExport == DateTime.MinValue ? DateTime.Now : lastMasterDateExport;
            // A NULL redo interval reads as 0 hours.
            settings.RedoHoursMasterDataExport = row.Get("U_MaDaExRedHou", 0);
            // OCR is on only for the exact value "Y"; NULL, "N" or lowercase "y" all give false.
            settings.UseOcr = "Y".Equals(row.Get<string>("Ocr", null));
            return Result.Wrap(settings);
        }

        /// <summary>
        /// Determines whether [is document already processed] [the specified archive identifier].
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <returns></returns>
        public Result<bool> IsDocumentAlreadyProcessed(int archiveId)
        {
            // Counts only rows with a non-null, non-zero status. For example, two file rows with
            // status 0 and 3 give a count of 1 and therefore true.
            Query query = "SELECT COUNT(*) " +
                "            FROM [@QUALARO_DOCRECPRO] " +
                "            WHERE [U_ArchiveId] = ? AND [U_Status] != 0 AND [U_Status] IS NOT NULL";
            query.Param(archiveId.ToOdbc(OdbcType.Int));
            var result = SapDatabase.RunScalarQuery<int>(query);

            // Any count of one or more means processed; WrapOrLog decides between this value and a
            // logged failure.
            return WrapOrLog(result, result.Value > 0);
        }


        /// <summary>
        /// Determines whether archive and draft are linked as automation
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="docEntry">The document entry.</param>
        /// <returns></returns>
        public Result<bool> IsArchiveAndDraftPartOfAutomation(int archiveId, int docEntry)
        {
            // A zero archive id or doc entry returns false without querying.
            if (archiveId == 0 || docEntry == 0) return Result.Wrap(false);

            // string.Format fills in only table names, column names and the draft object-type
            // constant. The archive id and doc entry are still bound as ? parameters, in that
            // order. The query requires a link row of draft type whose primary key equals
            // docEntry, joined on archive id to a recognition row with a status other than 0; a
            // NULL status also fails the != 0 test in SQL.
            Query query = string.Format("SELECT TOP 1 1" +
            "            FROM [{0}] AS [B]" +
            "            INNER JOIN [{1}] AS [DocRec] " +
            "                ON [DocRec].[{2}] = [B].[{3}]" +
            "            WHERE [B].[{4}] = ? " +
            "                AND [B].[{5}] = ? " +
            "                AND [B].[{6}] = {7} " +
            "                AND [DocRec].[{8}] != 0",
                        "@QUALARO_B1TOARCHIVE",
                        "@QUALARO_DOCRECPRO",
                        "U_ArchiveId",
                        "U_ArchiveId",
                        "U_ArchiveId",
                        "U_PrimaryKey1",
                        "U_ObjType",
                        (int)Globals.SAP.Enumerations.QualaroObjTypes.oDrafts,
                        "U_Status").AddParams(archiveId, docEntry);

            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            // No matching row means no value, which becomes a false result; a query failure goes
            // through the same WrapOrLog call.
            if (!result.Success || !result.HasResult || !result.HasValue)
            {
                return WrapOrLog(result, false);
            }
            return Result.Wrap(true);
        }



        /// <summary>
        /// Sets or creates the current settings in database
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public Result SafeSettings(DocumentRecognitionSettings settings)
        {
            // The row count decides whether the settings row is updated or inserted.
            Query query = "SELECT COUNT(*) " +
                "            FROM [@QUALARO_DOCRECSET]";
            var result = SapDatabase.RunScalarQuery<int>(query);

            if (!result.Success) return WrapOrLog(result);

            if (result.Value > 0)
            {
                // The update targets Code -1, which is the code the insert branch writes below.
                query = "UPDATE [@QUALARO_DOCRECSET] SET " +
                    "                    [Code] = ?" +
                    "                    , [Name] = ?" +
                    "                    , [U_LicSerUrl] = ? " +
                    "                    , [U_MaDaExDaTi] = ? " +
                    "                    , [U_MaDaExRedHou] = ? " +
                    "                WHERE [Code] = -1";
            }
            else
            {
                // Both statements list Code, Name, URL, export date and redo hours in the same
                // order, so one parameter sequence serves either branch.
                query = "INSERT INTO [@QUALARO_DOCRECSET] " +
                    "                ([Code]" +
                    "                , [Name]" +
                    "                , [U_LicSerUrl]" +
                    "                , [U_MaDaExDaTi] " +
                    "                , [U_MaDaExRedHou] " +
                    "                ) VALUES (?, ?, ?, ?, ?)";
            }

            // Code and Name are both fixed at -1, which keeps a single settings row addressed by
            // that code.
            query.Param(new OdbcParameter("@Code", -1));
            query.Param(new OdbcParameter("@Name", -1));
            query.Param(settings.LicenseUrl.ToOdbc(OdbcType.NVarChar));
            // DateTime.MinValue is stored as NULL; LoadSettings later reads NULL back as the
            // current time.
            if (settings.LastMasterDataExport == DateTime.MinValue)
                query.Param(new OdbcParameter("@date", DBNull.Value));
            else
                query.Param(settings.LastMasterDataExport.ToOdbc(false));
            query.Param(settings.RedoHoursMasterDataExport.ToOdbc());
            var commandResult = SapDatabase.RunNonQuery(query);

            return WrapOrLog(commandResult);
        }

        /// <summary>
        /// Writes the profile's last export date and time into two separate columns, matched by
        /// profile Code.
        /// </summary>
        public Result SafeProfileExportStamp(string profileCode, DateTime date)
        {
            // The time-of-day value comes from the Time() extension and is bound as SmallInt.
            var time = date.Time();
            Query query = " UPDATE [@QUALARO_ADRPROFILES] SET " +
            "                [U_LastExportDate] = ?" +
            "                , [U_LastExportTime] = ?                    " +
            "            WHERE [Code] = ?";
            // date.Date drops the time part for the date column. The binding order date, time,
            // code matches the three ? marks.
            query.Param(date.Date.ToOdbc(false));
            query.Param(time.ToOdbc(OdbcType.SmallInt));
            query.Param(profileCode.ToOdbc(false));

            var result = SapDatabase.RunNonQuery(query);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Adds the update document rec status.
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="fileId">The identifier.</param>
        /// <param name="processState">State of the process.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public Result<short> AddUpdateDocRecStatus(int archiveId, int fileId, int processState, string message)
        {
            // Convenience form that passes no XML, profile code or error code. The SAP job fields
            // keep their empty defaults and overwriteEmptyValues stays false, so an update leaves
            // the profile and job columns unchanged, while an insert stores profile "-1".
            return this.AddUpdateDocRecStatus(archiveId, fileId, processState, message, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }


        public Result<short> AddUpdateDocRecStatusSapJob(int archiveId, int fileId, int processState, string message,string errorCode, string profileCode, string sapJobId, string sapJobState, bool overwriteEmptyValues)
        {
            // Passes no XML, but forwards the error code, profile code and SAP job values.
            // overwriteEmptyValues decides whether empty values clear the stored columns on
            // update.
            return this.AddUpdateDocRecStatus(archiveId, fileId, processState, message, string.Empty, string.Empty, string.Empty,profileCode, errorCode, sapJobId, sapJobState, overwriteEmptyValues);
        }

        /// <summary>
        /// Adds the update document rec status.
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="fileId">The identifier.</param>
        /// <param name="processState">State of the process.</param>
        /// <param name="message">The message.</param>
        /// <param name="paramClientOut">The parameter client out.</param>
        /// <param name="resultXml">The result XML.</param>
        /// <param name="resultModified">The result modified.</param>
        /// <returns></returns>
        public Result<short> AddUpdateDocRecStatus(int archiveId, int fileId, int? processState, string message, string paramClientOut, string resultXml, string resultModified, string adrProfileCode, string errorCode, string sapJobId = "", string sapJobState = "", bool overwriteEmptyValues = false)
        {
            // Upserts the recognition row for one archive and file and returns the status that was
            // stored before the write. That status is -1 when no row existed or the stored status
            // was NULL.
            bool firstTime;
            short status = -1;

            // This lookup decides between INSERT and UPDATE and captures the previous status.
            Query query = "SELECT [Code] " +
                "                , [U_Status] " +
                "            FROM [@QUALARO_DOCRECPRO] " +
                "            WHERE [U_ArchiveId] = ? " +
                "            AND ISNULL([U_FileId], 0) = ?";
            query.Param(archiveId.ToOdbc());
            query.Param(fileId.ToOdbc());

            var resultSelect = SapDatabase.RunQuery(query);
            if (!resultSelect.Success) return WrapOrLog(resultSelect, status);

            if (resultSelect.RowCount > 0)
            {
                var row = resultSelect.First();
                // Column index 1 is U_Status. A NULL status is mapped to -1 before the conversion
                // to short.
                status = Convert.ToInt16(row.IsNull(1) ? -1 : row.Get<short>(1));
                firstTime = false;
            }
            else
            {
                firstTime = true;
            }

            // A non-blank message gets a header line with the current time, for example
            // "----------<now>----------" followed by a newline and then the message. A blank
            // message gets no header.
            var errorMessageCombination = string.Empty;
            if (!string.IsNullOrWhiteSpace(message))
            {
                errorMessageCombination = "----------" + DateTime.Now + "----------" + Environment.NewLine;
            }

            // Insert path, used when no row exists for this archive and file.
            if (firstTime)
            {
                query = "INSERT INTO [@QUALARO_DOCRECPRO] " +
                    "                    ([Code]" +
                    "                    , [Name]" +
                    "                    , [U_ArchiveId]" +
                    "                    , [U_FileId]" +
                    "                    , [U_CreationTime]" +
                    "                    , [U_UpdateTime]" +
                    "                    , [U_Status]" +
                    "                    , [U_Msg]" +
                    "                    , [U_ErrorCode]" +
                    "                    , [U_ApRecSetCode]" +
                    "                    , [U_SapJobId]" +
                    "                    , [U_SapJobState]";
                // The two VALUES variants differ only in the three XML columns: 10 parameters
                // without XML, 13 with.
                if (string.IsNullOrWhiteSpace(resultXml))
                    query += ") " +
                "                    VALUES " +
                "                    (" +
                "                        (SELECT ISNULL(MAX(CAST([Code] as int)) + 1, 1) FROM [@QUALARO_DOCRECPRO])" +
                "                        , (SELECT ISNULL(MAX(CAST([Code] as int)) + 1, 1) FROM [@QUALARO_DOCRECPRO])," +
                "                        ?, ?, ?, ?, ?, ?, ?, ?, ?, ?" +
                "                    )";
                else
                    query += ", [U_ResultXml] " +
                    "                    , [U_ParamClientOutXml] " +
                    "                    , [U_ModiResultXml] " +
                    "                    ) VALUES " +
                    "                    (" +
                    "                        (SELECT ISNULL(MAX(CAST([Code] as int)) + 1, 1) FROM [@QUALARO_DOCRECPRO])" +
                    "                        , (SELECT ISNULL(MAX(CAST([Code] as int)) + 1, 1) FROM [@QUALARO_DOCRECPRO])," +
                    "                        ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?" +
                    "                    )";

                // The parameter list is emptied before binding the values in column order.
                query.ClearParams();
                // An empty profile code is stored as "-1".
                if (string.IsNullOrEmpty(adrProfileCode))
                    adrProfileCode = "-1";

                // The order must match the column list: archive, file, creation time, update time,
                // status, message, error code, profile, job id, job state. Only the message is
                // trimmed, so the header keeps its trailing newline.
                query.AddParams(archiveId,
                    fileId,
                    DateTime.Now,
                    DateTime.Now,
                    processState,
                    errorMessageCombination + message?.Trim(),
                    errorCode,
                    adrProfileCode,
                    sapJobId,
                    sapJobState);

                // Each XML blob is compressed to Base64 before binding. The first compression
                // failure returns before the INSERT runs, carrying the status captured earlier.
                if (!string.IsNullOrWhiteSpace(resultXml))
                {
                    Result<string> resultXmlCompressed = Compression.CompressStringToBase64(resultXml);
                    if (!resultXmlCompressed.Success) return WrapOrLog(resultXmlCompressed, status);

                    Result<string> paramClientOutCompressed = Compression.CompressStringToBase64(paramClientOut);
                    if (!paramClientOutCompressed.Success) return WrapOrLog(paramClientOutCompressed, status);

                    Result<string> resultModifiedCompressed = Compression.CompressStringToBase64(resultModified);
                    if (!resultModifiedCompressed.Success) return WrapOrLog(resultModifiedCompressed, status);

                    // The blobs are appended after the ten base parameters, in the order
                    // ResultXml, ParamClientOutXml, ModiResultXml, matching the extra columns.
                    query.AddParams(resultXmlCompressed.Value, paramClientOutCompressed.Value, resultModifiedCompressed.Value);
                }
            }
            else
            {
                // Update path. U_Status is set only when processState has a value, so passing null
                // keeps the stored status while the message and error code are still replaced.
                query = "UPDATE [@QUALARO_DOCRECPRO] SET " +
                    "                     [U_UpdateTime] = ? " +
                    (processState.HasValue ? ", [U_Status] = ? " : "") +
                    "                    , [U_Msg] = ? " +
                    "                    , [U_ErrorCode] = ?";
                // The XML columns are rewritten only when resultXml has text; otherwise the stored
                // blobs stay.
                if (!string.IsNullOrWhiteSpace(resultXml))
                    query += ", [U_ResultXml]  = ? " +
                    "                            , [U_ParamClientOutXml]  = ? " +
                    "                            , [U_ModiResultXml]  = ? ";
                // The profile column is written when a code is given, or when overwriteEmptyValues
                // forces it; a forced empty code is written as "-1".
                if (!string.IsNullOrEmpty(adrProfileCode) || overwriteEmptyValues)
                {
                    if (string.IsNullOrEmpty(adrProfileCode))
                        adrProfileCode = "-1";
                    query += ", [U_ApRecSetCode]  = ? ";
                }

                // With overwriteEmptyValues, an empty job id is written as is and replaces the
                // stored value; without it, an empty id leaves the column untouched.
                if (!string.IsNullOrEmpty(sapJobId) || overwriteEmptyValues)
                    query += ", [U_SapJobId]  = ?";

                if (!string.IsNullOrEmpty(sapJobState) || overwriteEmptyValues)
                    query += ", [U_SapJobState]  = ?";

                // The WHERE clause uses the same archive and file match as the lookup above.
                query += " WHERE [U_ArchiveId] = ?" +
                "                        AND ISNULL([U_FileId], 0) = ?";

                // The parameters below must be appended in exactly the order the SET clauses were
                // added, so each condition here has to mirror its counterpart above.
                query.ClearParams();
                if (processState.HasValue)
                {
                    // Here Trim applies to the whole header-plus-message string, so the header's
                    // trailing newline is removed when the message is empty.
                    query.AddParams(DateTime.Now, processState, (errorMessageCombination + message).Trim(), errorCode);
                }
                else
                {
                    query.AddParams(DateTime.Now, (errorMessageCombination + message).Trim(), errorCode);
                }

                if (!string.IsNullOrWhiteSpace(resultXml))
                {
                    Result<string> resultXmlCompressed = Compression.CompressStringToBase64(resultXml);
                    if (!resultXmlCompressed.Success) return WrapOrLog(resultXmlCompressed, status);

                    Result<string> paramClientOutCompressed = Compression.CompressStringToBase64(paramClientOut);
                    if (!paramClientOutCompressed.Success) return WrapOrLog(paramClientOutCompressed, status);

                    Result<string> resultModifiedCompressed = Compression.CompressStringToBase64(resultModified);
                    if (!resultModifiedCompressed.Success) return WrapOrLog(resultModifiedCompressed, status);

                    query.AddParams(resultXmlCompressed.Value, paramClientOutCompressed.Value, resultModifiedCompressed.Value);
                }

                // adrProfileCode was already replaced by "-1" at the matching SET clause, so a
                // forced empty code binds as "-1".
                if (!string.IsNullOrEmpty(adrProfileCode) || overwriteEmptyValues)
                    query.AddParams(adrProfileCode);

                if (!string.IsNullOrEmpty(sapJobId) || overwriteEmptyValues)
                    query.AddParams(sapJobId);

                if (!string.IsNullOrEmpty(sapJobState) || overwriteEmptyValues)
                    query.AddParams(sapJobState);

                // Archive id and file id come last, matching the two ? marks in the WHERE clause.
                query.AddParams(archiveId, fileId);
            }

            // The returned short is the status read before the write. For example, a stored status
            // of 3 updated with processState 5 returns 3.
            var result = SapDatabase.RunNonQuery(query);
            return WrapOrLog(result, status);
        }

        /// <summary>
        /// Moves the document recognition log entries from the old archive identifier to the new one.
        /// </summary>
        /// <param name="oldArchiveId">The old archive identifier.</param>
        /// <param name="newArchiveId">The new archive identifier.</param>
        /// <returns></returns>
        public Result UpdateDocumentRecognitionLogAllocatedArchiveId(int oldArchiveId, int newArchiveId)
        {
            // A zero old or new id does nothing and reports success.
            if (oldArchiveId == 0 || newArchiveId == 0) return Result.SuccessResult;

            // Moves every recognition row of the old archive, whatever its file id, to the new
            // archive id. The new id binds first, matching the SET marker.
            Query query = "UPDATE [@QUALARO_DOCRECPRO] SET [U_ArchiveId] = ?" +
                    "                    WHERE [U_ArchiveId] = ? ";
            query.Param(newArchiveId.ToOdbc());
            query.Param(oldArchiveId.ToOdbc());

            var resultUpdate = SapDatabase.RunNonQuery(query);

            if (!resultUpdate.Success)
            {
                return WrapOrLog(resultUpdate);
            }

            return Result.SuccessResult;
        }

        public Result ResetDocRecStatusForArchive(int archiveId)
        {
            // This select serves only to check whether any row exists for the archive.
            Query query = "SELECT [Code] " +
                "                , [U_Status] " +
                "            FROM [@QUALARO_DOCRECPRO] " +
                "            WHERE [U_ArchiveId] = ? ";
            query.Param(archiveId.ToOdbc());

            var resultSelect = SapDatabase.RunQuery(query);
            if (!resultSelect.Success) return WrapOrLog(resultSelect);

            if (resultSelect.RowCount > 0)
            {
                // Sets every file row of the archive to status 0. IsDocumentAlreadyProcessed then
                // counts these rows as not processed, and IsArchiveAndDraftPartOfAutomation no
                // longer matches them.
                query = "UPDATE [@QUALARO_DOCRECPRO] " +
                    "                    SET [U_Status] = 0" +
                    "                WHERE [U_ArchiveId] = ? ";
                query.Param(archiveId.ToOdbc());

                resultSelect = SapDatabase.RunQuery(query);
                if (!resultSelect.Success) return WrapOrLog(resultSelect);
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Removes the document recognition that are link with the archive identifier. 
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <returns></returns>
        public Result RemoveDocumentRecognitionForArchiveId(int archiveId)
        {
            // Zero or negative archive ids are a no-op that reports success.
            if (archiveId <= 0) return Result.SuccessResult;

            // Deletes the recognition rows for all file ids of the archive.
            Query query = "DELETE FROM [@QUALARO_DOCRECPRO] " +
                    "                    WHERE [U_ArchiveId] = ? ";
            query.Param(archiveId.ToOdbc());
            var result = SapDatabase.RunNonQuery(query);

            if (!result.Success) return WrapOrLog(result);

            return Result.SuccessResult;
        }


        /// <summary>
        /// <para>
        /// Gets the document process result.
        /// </para>
        /// Returns a row with the used result profile, message, status. If no result can be found, then
        /// the returned row will be null.
        /// </summary>
        /// <param name="archiveId">The archive identifier.</param>
        /// <param name="fileId">The identifier.</param>
        /// <returns></returns>
        public Result<DocrecProRow> GetDocumentProcessResult(int archiveId, int fileId)
        {
            // A NULL message is returned as an empty string by the query itself.
            Query query = "SELECT ISNULL([U_Msg], '') AS [U_Msg]" +
                "                , [U_ApRecSetCode] " +
                "                , [U_Status] " +
                "                , [U_ErrorCode]" +
                "            FROM [@QUALARO_DOCRECPRO] " +
                "            WHERE [U_ArchiveId] = ? " +
                "                AND ISNULL([U_FileId], 0) = ? ";
            query.AddParams(archiveId, fileId);
            var result = SapDatabase.RunQuery(query);

            // A failed query or a missing row both go through WrapOrLog with a null row, so the
            // caller receives null when nothing is found.
            if (!result.Success || result.RowCount == 0) return WrapOrLog(result, null as DocrecProRow);

            Row row = result.First();
            // Values are read by column index in select order. A NULL profile code or status
            // becomes 0, so a NULL status looks the same as a reset one.
            return Result.Wrap<DocrecProRow>(new DocrecProRow
            {
                Msg = row.Get<string>(0, null),
                ApRecSetCode = row.Get<short>(1, 0),
                Status = row.Get<short>(2, 0),
                ErrorCode = row.Get<string>(3, null)
            });
        }

        /// <summary>
        /// Gets the type of the recognition (LOCAL or SAP).
        /// </summary>
        /// <param name="adcProfileCode">The adc profile code.</param>
        /// <returns></returns>
        public Result<string> GetRecognitionType(string adcProfileCode)
        {
            // Resolves the profile to its package through U_PackageTyp and reads the package's
            // U_RecType.
            Query query = "SELECT [Pkg].[U_RecType]" +
                "            FROM [@QUALARO_ADRPROFILES] AS [Rec] " +
                "            INNER JOIN [@QUALARO_ADRPACKAGES] [Pkg] ON [Pkg].[Code] = [Rec].[U_PackageTyp] " +
                "            WHERE [Rec].[Code] = ? ";
            query.AddParams(adcProfileCode);
            var result = SapDatabase.RunScalarQuery<string>(query);

            return WrapOrLogScalar(result, false);
        }

        /// <summary>
        /// Gets the document IDs and their respective recognition profile that are in the
        /// retry state (11). These documents will be used to try to
        /// start a recognition again on returned recognition profile.
        /// </summary>
        public Result<List<(int DocEntry, string ProfileCode)>> GetDocumentsInRetryState()
        {
            // On a failed query the caller still receives this empty list inside a failed result.
            var result = new List<(int DocEntry, string ProfileCode)>();
            // Joins archive entries to recognition rows on archive id, so an archive with several
            // file rows in state 11 appears once per row.
            Query query = " SELECT [DocEntry]" +
                "                , [U_ApRecSetCode] " +
                "            FROM [@QUALARO_ARCHIVE] [T0]"+
                "            INNER JOIN [@QUALARO_DOCRECPRO] [T1] ON [T1].[U_ArchiveId] = T0.[DocEntry]" +
                "                AND [T1].[U_Status] = ?";
            // The retry state 11 is bound as a parameter rather than written into the SQL text.
            query.AddParams(11);
            var data = SapDatabase.RunQuery(query);

            if (!data.Success)
            {
                LogErrorGetResult(data);
                return Result.Fail(data.Message, result);
            }

            foreach (Row row in data)
            {
                // Column 0 is the archive DocEntry and column 1 is the profile code.
                result.Add((row.Get<int>(0), row.Get<string>(1)));
            }
            return WrapOrLog(data, result);
        }

        /// <summary>
        /// Gets the document IDs and their respective recognition profile that has a 
        /// Modified Result in the correct state. These documents will be used to add a barcode
        /// profile to the data.
        /// </summary>
        /// <param name="state">The state of the documents.</param>
        public Result<List<(int DocEntry, string ProfileCode, string XmlResult)>> GetDocumentWithAdcXmlWithSpecificState(Link.TableDefinitions.QUALAROConfig.ADRPROFILES.EP_States state)
        {
            // The returned tuples pair each archive entry with its profile code and decompressed
            // modified-result XML.
            var result = new List<(int DocEntry, string ProfileCode, string XmlResult)>();
            // Rows without a stored modified result are excluded in SQL, so only stored blobs
            // reach decompression.
            Query query = " SELECT [DocEntry] AS [DocEntry]" +
                "                , [U_ApRecSetCode] [ProfileCode]" +
                "                , [U_ModiResultXml] [XmlResult]" +
                "            FROM [@QUALARO_ARCHIVE] [T0]" +
                "            INNER JOIN [@QUALARO_DOCRECPRO] [T1] ON [T1].[U_ArchiveId] = T0.[DocEntry]" +
                "                AND [T1].[U_Status] = ?" +
                "                AND [T1].[U_ModiResultXml] IS NOT NULL";
            // The enum is cast to int to match the numeric U_Status column.
            query.AddParams((int)state);
            var data = SapDatabase.RunQuery(query);

            if (!data.Success)
            {
                LogErrorGetResult(data);
                return Result.Fail(data.Message, result);
            }

            foreach (Row row in data)
            {
                // Each blob is decompressed individually from its Base64 form.
                var xmlValue = Compression.DecompressBase64ToString(row.Get<string>(2));
                // A decompression failure is only logged. The row is still added with the failed
                // result's Value, so one bad blob does not drop the other rows.
                if (!xmlValue.Success) { 
                    LogErrorGetResult(xmlValue);
                }

                result.Add((row.Get<int>(0), row.Get<string>(1), xmlValue.Value));
            }
            return WrapOrLog(data, result);
        }

    }

}
