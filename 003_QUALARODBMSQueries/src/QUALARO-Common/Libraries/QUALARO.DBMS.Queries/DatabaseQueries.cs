/*
 * Stores, runs and seeds custom validation queries kept in [@QUALARO_ADCVALVALUES] and related
 * status rows, and reads stored result XML for an archived file. Single-row methods call the
 * inherited Insert, Update or SapDatabase directly, while list overloads and preset seeding run
 * their steps inside RunInTransaction, where the first failing step returns its wrapped result and
 * stops the loop. The two Execute methods fill {…} placeholders in a stored query text with the
 * document entry, archive id and header and line table names, run it, and read the returned text
 * as yes/no flags. Every public method passes its outcome through WrapOrLog or LogErrorGetResult
 * before returning it.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region GetCustomValues

        /// <summary>
        /// SELECT * [@QUALARO_ADCVALVALUES]
        /// </summary>
        /// <returns></returns>
        public Result<List<ADCVALVALUESRow>> GetAllCustomValidationValue()
        {
            // No WHERE or ORDER BY is sent, so every row mapped to ADCVALVALUESRow comes back in
            // whatever order the database yields.
            var sqlResult = SelectAllResults<ADCVALVALUESRow>();
            return WrapOrLog(sqlResult);
        }

        /// <summary>
        /// SELECT * [@QUALARO_ADCVALVALUES] WHERE [IsActive] = 'Y' ORDER BY [Priority]
        /// </summary>
        /// <param name="onlyActive">True gets only active values, False all values</param>
        /// <returns></returns>
        public Result<List<ADCVALVALUESRow>> GetAllCustomValidationValueOrderByPriority(bool onlyActive)
        {
            // The Query starts empty and only holds the clause that SelectAllResultsWhere appends;
            // with onlyActive false it is just the ORDER BY, so all rows come back sorted.
            Query q = "";
            if (onlyActive)
            {
                // The trailing space keeps the WHERE clause from running into the ORDER BY
                // appended next.
                q.Append("WHERE [U_IsActive] = 'Y' ");
            }

            // Ascending by priority, so rows with priorities 3, 1, 2 come back as 1, 2, 3.
            q.Append("ORDER BY [U_Priority]");
            
            var sqlResult = SelectAllResultsWhere<ADCVALVALUESRow>(q);
            return WrapOrLog(sqlResult);
        }

        /// <summary>
        /// SELECT * [@QUALARO_ADCVALVALUES] WHERE [IsActive] = 'Y' ORDER BY [U_ColumnUid] DESC, [U_Priority] DESC
        /// </summary>
        /// <returns></returns>
        public Result<List<ADCVALVALUESRow>> GetAllCustomValidationValueOrderByPriorityDescRowsFirst()
        {
            // The trailing space separates the filter from the ORDER BY appended below.
            Query q = "WHERE [U_IsActive] = 'Y' ";

            // Rows are grouped by column id first, then highest priority first inside each group;
            // rows (11,1), (14,2), (11,2) come back as (14,2), (11,2), (11,1).
            q.Append("ORDER BY [U_ColumnUid] DESC, [U_Priority] DESC");

            var sqlResult = SelectAllResultsWhere<ADCVALVALUESRow>(q);
            return WrapOrLog(sqlResult);
        }

        /// <summary>
        /// SELECT * [@QUALARO_ADCVALVALUES] WHERE [IsActive] = 'Y'
        /// </summary>
        /// <returns></returns>
        public Result<List<ADCVALVALUESRow>> GetAllCustomValidationValueActive()
        {
            // Same filter as the ordered variants but with no ORDER BY, so the row order is not
            // fixed.
            var sqlResult = SelectAllResultsWhere<ADCVALVALUESRow>("WHERE [U_IsActive] = 'Y'");
            return WrapOrLog(sqlResult);
        }

        /// <summary>
        /// Deletes a custom validation value by its code.
        /// </summary>
        /// <param name="errorCode">The code.</param>
        /// <returns></returns>
        public Result RemoveCustomValidationValue(string errorCode)
        {
            // The code is bound to the ? placeholder by AddParams rather than written into the SQL
            // text; a code with no matching row deletes nothing.
            Query q = "DELETE FROM [@QUALARO_ADCVALVALUES] WHERE [Code] = ?".AddParams(errorCode);
            return WrapOrLog(SapDatabase.RunQuery(q));
        }

        /// <summary>
        /// Deletes multiple custom validation values by their codes.
        /// </summary>
        /// <param name="errorCodes">The list of codes.</param>
        /// <returns></returns>
        public Result RemoveCustomValidationValue(List <string> errorCodes)
        {
            // All deletes share one transaction; the first failed delete returns its wrapped
            // result from the lambda and later codes are not attempted, and an empty list runs no
            // query and reports success.
            return WrapOrLog(RunInTransaction(SapDatabase,
                transaction =>
                {
                    foreach (var errorCode in errorCodes)
                    {
                        Query q = "DELETE FROM [@QUALARO_ADCVALVALUES] WHERE [Code] = ?".AddParams(errorCode);
                        var removeResult = transaction.RunQuery(q);
                        if (!removeResult.Success)
                            return WrapOrLog(removeResult);
                    }

                    return Result.SuccessResult;
                }));
        }

        public Result AddCustomValidationValue(ADCVALVALUESRow newEntry)
        {
            // Runs the insert outside any transaction, unlike the list overload below.
            return WrapOrLog(Insert(newEntry));
        }

        public Result AddCustomValidationValue(List<ADCVALVALUESRow> newEntries)
        {
            // Same pattern as the list delete: each row is inserted through the shared transaction
            // and the first failure ends the loop and becomes the returned result.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (var newEntry in newEntries)
                {
                    var sapResult = Insert(newEntry, transaction);
                    if (!sapResult.Success)
                        return WrapOrLog(sapResult);
                }
                return Result.SuccessResult;
            }));
        }

        public Result UpdateCustomValidationValue(ADCVALVALUESRow updateEntry)
        {
            // Runs the update outside any transaction, unlike the list overload below.
            return WrapOrLog(Update(updateEntry));
        }

        public Result UpdateCustomValidationValue(List<ADCVALVALUESRow> updateEntries)
        {
            // Each row is updated through the shared transaction; the first failed update stops
            // the loop and its wrapped result is returned.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (var updateEntry in updateEntries)
                {
                    var sapResult = Update(updateEntry, transaction);
                    if (!sapResult.Success)
                        return WrapOrLog(sapResult);
                }
                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Runs a query that must yield one scalar text value and returns true only when that value
        /// is one of the fixed truthy strings; a failed query or any other value returns false.
        /// </summary>
        public Result<bool> ExecuteCustomValidationQueryHeader(string errorCode, string queryCommand, int docEntry, int archiveId, string currentTableName, string baseTableName)
        {
            // Substring(1, 3) needs a table name of at least four characters, and this runs before
            // the try, so a shorter name throws to the caller; ODRF gives DRF1.
            var lineTable = currentTableName.Substring(1, 3) + "1"; // create for example: ORDR to RDR1
            // With no base table, the base placeholders point at the current document's own header
            // and lines tables.
            if (baseTableName.IsNullOrEmpty())
            {
                baseTableName = currentTableName;
            }
            var baseLineTable = baseTableName.Substring(1, 3) + "1"; // create for example: ORDR to RDR1

            // Replace is case-sensitive and swaps every occurrence; {HeaderTable} does not match
            // inside {BaseHeaderTable}, because there the brace comes before Base.
            queryCommand = queryCommand.Replace("{DocEntry}", docEntry.ToString());
            queryCommand = queryCommand.Replace("{ArchiveId}", archiveId.ToString());
            queryCommand = queryCommand.Replace("{HeaderTable}", currentTableName);
            queryCommand = queryCommand.Replace("{LinesTable}", lineTable);
            queryCommand = queryCommand.Replace("{BaseHeaderTable}", baseTableName);
            queryCommand = queryCommand.Replace("{BaseLinesTable}", baseLineTable);
            // The finished text converts implicitly to a Query with no bound parameters, since
            // every value has already been written into the text.
            Query queryCommandDefinition = queryCommand;

            try
            {
                // get from sap the data
                var result = SapDatabase.RunScalarQuery<string>(queryCommandDefinition);
                // A failed query is returned as false together with its error, not as an
                // exception.
                if (!result.Success)
                    return WrapOrLog(result, false);

                // check the returned value
                var queryValue = result.Value;
                // Comparisons are exact and case-sensitive, so "TRUE", "yes", " Y" or a null value
                // all count as false.
                if (queryValue == "Y" || queryValue == "Yes" || queryValue == "True" || queryValue == "true" || queryValue == "Ja" || queryValue == "1")
                {
                    return WrapOrLog(result, true);
                }

                // A value that is not in the truthy list is still a successful result, just with
                // false.
                return WrapOrLog(result, false); 
                
            }
            catch (Exception ex)
            {
                // The message carries the error code followed by the final query text, after
                // placeholder substitution, to help trace the failing stored query.
                string format = $"Individual Query returned invalid format '{errorCode}'." + queryCommandDefinition.ToString();
                return WrapOrLog(new Result<bool>(false, false, format, ex));
            }
        }

        /// <summary>
        /// Expects each result row to hold an integer key in column 0 and a flag text in column 1,
        /// and maps each key to true or false.
        /// </summary>
        public Result<Dictionary<int, bool>> ExecuteCustomValidationQueryLines(string errorCode, string queryCommand, int docEntry, int archiveId, string currentTableName, string baseTableName)
        {
            // Created before the query runs so that a failed query still returns an empty
            // dictionary instead of null.
            var errors = new Dictionary<int, bool>();

            // Same four-character precondition as in the header variant; it throws before any
            // query runs.
            var lineTable = currentTableName.Substring(1, 3) + "1"; // create for example: ORDR to RDR1
            if (baseTableName.IsNullOrEmpty())
            {
                baseTableName = currentTableName;
            }
            var baseLineTable = baseTableName.Substring(1, 3) + "1"; // create for example: ORDR to RDR1

            // Same placeholder substitution as the header variant, so a stored query can be
            // written once against both shapes.
            queryCommand = queryCommand.Replace("{DocEntry}", docEntry.ToString());
            queryCommand = queryCommand.Replace("{ArchiveId}", archiveId.ToString());
            queryCommand = queryCommand.Replace("{HeaderTable}", currentTableName);
            queryCommand = queryCommand.Replace("{LinesTable}", lineTable);
            queryCommand = queryCommand.Replace("{BaseHeaderTable}", baseTableName);
            queryCommand = queryCommand.Replace("{BaseLinesTable}", baseLineTable);
            Query queryCommandDefinition = queryCommand;

            // get from sap the data
            var result = SapDatabase.RunQuery(queryCommandDefinition);
            // On query failure the empty dictionary is returned with the error.
            if (!result.Success)
                return WrapOrLog(result, errors);

            try
            {
                // iterate over each line of the result
                foreach (var row in result)
                {
                    // Column 1 holds the flag and column 0 the key; a missing or unconvertible
                    // column throws and is caught below.
                    var queryValue = row.Get<string>(1);
                    if (queryValue == "Y" || queryValue == "Yes" || queryValue == "True" || queryValue == "true" || queryValue == "Ja" || queryValue == "1")
                    {
                        // Dictionary.Add throws on a repeated key, so two rows with the same line
                        // number end in the catch below.
                        errors.Add(row.Get<int>(0), true);
                    }
                    else
                    {
                        errors.Add(row.Get<int>(0), false);
                    }
                }

            }
            catch (Exception ex)
            {
                string format = $"Individual Query returned invalid format '{errorCode}'." + queryCommandDefinition.ToString();
                // The rows added before the exception are returned alongside the failure.
                return WrapOrLog(new Result<Dictionary<int, bool>>(errors, false, format, ex));
            }

            // On success, rows with non-truthy flags are kept as false, so every returned key has
            // an entry.
            return WrapOrLog(result, errors);
        }

        #endregion

        #region Preset Queries

        /// <summary>
        /// Builds the preset line rule that returns, for each draft line with a base entry, its
        /// LineNum and 'Y' when its quantity differs from the joined base line; this matches the
        /// two-column shape ExecuteCustomValidationQueryLines reads.
        /// </summary>
        private ADCVALVALUESRow PresetQueryCheckQuantityWithBaseQuantity()
        {
            var query = @"SELECT [DraftLine].[LineNum]
                , CASE WHEN [DraftLine].[Quantity] != [BaseLine].[Quantity] THEN 'Y' ELSE 'N' END 
            FROM [{LinesTable}] [DraftLine]
            INNER JOIN [{BaseLinesTable}] [BaseLine] ON [BaseLine].[DocEntry] = [DraftLine].[BaseEntry] AND [BaseLine].[LineNum] = [DraftLine].[BaseLine] AND [BaseLine].[ObjType] = [DraftLine].[BaseType] 
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[BaseEntry] IS NOT NULL";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                // Only HANA gets the converted text; other database types keep the bracketed form
                // as written.
                query = SapDatabase.ConvertQuery(query);
            }

            // The negative S_DocEntry values keep the presets distinct from each other, and
            // Version is what AddUpdatePresetQueries compares to decide whether a stored preset is
            // replaced.
            return new ADCVALVALUESRow
            {
                ErrorCode = "QUALARO_QtyDiff",
                Color = 255, // red
                FieldUid = "38", // DocumentRows.U_LINECOLOR
                ColumnUid = "11", // DocumentRows.Quantity
                IsPreset = true,
                Version = "1.1.0.0",
                Query = query,
                Priority = 1,
                IsActive = true,
                S_DocEntry = -1,
            };
        }

        /// <summary>
        /// Same join as the quantity preset but compares PriceBefDi, with its own error code,
        /// column and priority 2.
        /// </summary>
        private ADCVALVALUESRow PresetQueryCheckPriceWithBasePrice()
        {
            var query = @"SELECT [DraftLine].[LineNum]
                , CASE WHEN [DraftLine].[PriceBefDi] != [BaseLine].[PriceBefDi] THEN 'Y' ELSE 'N' END 
            FROM [{LinesTable}] [DraftLine]
            INNER JOIN [{BaseLinesTable}] [BaseLine] ON [BaseLine].[DocEntry] = [DraftLine].[BaseEntry] AND [BaseLine].[LineNum] = [DraftLine].[BaseLine] AND [BaseLine].[ObjType] = [DraftLine].[BaseType] 
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[BaseEntry] IS NOT NULL";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = SapDatabase.ConvertQuery(query);
            }

            return new ADCVALVALUESRow
            {
                ErrorCode = "QUALARO_PriceDiff",
                Color = 255, // red
                FieldUid = "38", // DocumentRows.U_LINECOLOR
                ColumnUid = "14", // DocumentRows.Price
                IsPreset = true,
                Version = "1.1.0.0",
                Query = query,
                Priority = 2,
                IsActive = true,
                S_DocEntry = -2,
            };
        }
        #endregion

        #region Preset Status Queries

        /// <summary>
        /// Status query returning one 'Y' or 'N' scalar, 'Y' when any line of the document has no
        /// base entry; this fits ExecuteCustomValidationQueryHeader, and the preset is seeded
        /// inactive.
        /// </summary>
        private ADCVALSTATUSRow PresetStatusQueryCheckAllLinesHaveBaseReference()
        {
            var query = @"SELECT CASE WHEN COUNT(1) > 0 THEN 'Y' ELSE 'N' END AS [Result]                
            FROM [{LinesTable}] [DraftLine]
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[BaseEntry] IS NULL";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = SapDatabase.ConvertQuery(query);
            }

            return new ADCVALSTATUSRow
            {
                ErrorCode = "QUALARO_MissingBaseRef",
                IsPreset = true,
                Version = "1.0.0.0",
                Query = query,
                Priority = 1,
                IsActive = false,
                StatusType = (int)ValidationStatusType.Error,
                S_DocEntry = -1
            };
        }

        /// <summary>
        /// 'Y' when any base-referenced line's quantity differs from its base line; lines without a
        /// base entry drop out of the inner join.
        /// </summary>
        private ADCVALSTATUSRow PresetStatusQueryCheckQuantityDifferenceToBaseReferencedLine()
        {
            var query = @"SELECT CASE WHEN COUNT(1) > 0 THEN 'Y' ELSE 'N' END AS [Result]                
            FROM [{LinesTable}] [DraftLine]
            INNER JOIN [{BaseLinesTable}] [BaseLine] ON [BaseLine].[DocEntry] = [DraftLine].[BaseEntry] AND [BaseLine].[LineNum] = [DraftLine].[BaseLine] AND [BaseLine].[ObjType] = [DraftLine].[BaseType]
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[Quantity] != [BaseLine].[Quantity]";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = SapDatabase.ConvertQuery(query);
            }

            return new ADCVALSTATUSRow
            {
                ErrorCode = "QUALARO_QtyDiff",
                IsPreset = true,
                Version = "1.0.0.0",
                Query = query,
                Priority = 1,
                IsActive = false,
                StatusType = (int)ValidationStatusType.Error,
                S_DocEntry = -2
            };
        }

        /// <summary>
        /// Same join as the quantity status check, comparing PriceBefDi instead.
        /// </summary>
        private ADCVALSTATUSRow PresetStatusQueryCheckUnitPriceDifferenceToBaseReferencedLine()
        {
            var query = @"SELECT CASE WHEN COUNT(1) > 0 THEN 'Y' ELSE 'N' END AS [Result]                
            FROM [{LinesTable}] [DraftLine]
            INNER JOIN [{BaseLinesTable}] [BaseLine] ON [BaseLine].[DocEntry] = [DraftLine].[BaseEntry] AND [BaseLine].[LineNum] = [DraftLine].[BaseLine] AND [BaseLine].[ObjType] = [DraftLine].[BaseType]
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[PriceBefDi] != [BaseLine].[PriceBefDi]";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = SapDatabase.ConvertQuery(query);
            }

            return new ADCVALSTATUSRow
            {
                ErrorCode = "QUALARO_UnitPriceDiff",
                IsPreset = true,
                Version = "1.0.0.0",
                Query = query,
                Priority = 1,
                IsActive = false,
                StatusType = (int)ValidationStatusType.Error,
                S_DocEntry = -3
            };
        }

        /// <summary>
        /// Same join again, comparing LineTotal; each status preset uses a different negative
        /// S_DocEntry, from -1 to -4.
        /// </summary>
        private ADCVALSTATUSRow PresetStatusQueryCheckLineTotalDifferenceToBaseReferencedLine()
        {
            var query = @"SELECT CASE WHEN COUNT(1) > 0 THEN 'Y' ELSE 'N' END AS [Result]                
            FROM [{LinesTable}] [DraftLine]
            INNER JOIN [{BaseLinesTable}] [BaseLine] ON [BaseLine].[DocEntry] = [DraftLine].[BaseEntry] AND [BaseLine].[LineNum] = [DraftLine].[BaseLine] AND [BaseLine].[ObjType] = [DraftLine].[BaseType]
            WHERE [DraftLine].[DocEntry] = {DocEntry} AND [DraftLine].[LineTotal] != [BaseLine].[LineTotal]";

            // ensure the correct query structure for the database type.
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = SapDatabase.ConvertQuery(query);
            }

            return new ADCVALSTATUSRow
            {
                ErrorCode = "QUALARO_LineTotalDiff",
                IsPreset = true,
                Version = "1.0.0.0",
                Query = query,
                Priority = 1,
                IsActive = false,
                StatusType = (int)ValidationStatusType.Error,
                S_DocEntry = -4
            };
        }

        #endregion

        #region AddUpdatePresetQueries

        /// <summary>
        /// Inserts missing preset rows and refreshes stored presets whose version differs, all in
        /// one transaction, so the first failed lookup, insert or update ends the run with that
        /// result.
        /// </summary>
        public Result AddUpdatePresetQueries()
        {
            // Preset Queries
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // Rebuilt on every call, so each preset's query text has already gone through the
                // HANA conversion when it is compared or written.
                var presetQueries = new List<ADCVALVALUESRow>();
                presetQueries.Add(PresetQueryCheckQuantityWithBaseQuantity());
                presetQueries.Add(PresetQueryCheckPriceWithBasePrice());

                foreach (var query in presetQueries)
                {
                    // Each preset is looked up by its S_Code value inside the same transaction as
                    // the writes.
                    var existingQueries = SelectAllResultsWhere<ADCVALVALUESRow>("WHERE [Code] = '" + query.S_Code.Value + "'", transaction);
                    if (!existingQueries.Success)
                        return WrapOrLog(existingQueries);

                    // No match means insert. A null Value matches neither branch, and neither do
                    // two or more matches, so such a preset is left as it is.
                    if (existingQueries.Value?.Count == 0)
                    {
                        var initResult = Insert(query, true, transaction);

                        if (!initResult.Success)
                           return WrapOrLog(initResult);
                        else
                            continue;
                    }
                    else if (existingQueries.Value?.Count == 1)
                    {
                        var existingQuery = existingQueries.Value.First();
                        // Only a version mismatch triggers an update; with equal versions the
                        // stored row, including its query text, is left unchanged.
                        if (existingQuery.Version.Value != query.Version.Value) // update the query, as version changed
                        {
                            // pass on user settings
                            query.IsActive = existingQuery.IsActive.Value;
                            query.Remark = existingQuery.Remark.Value;
                            query.Color = existingQuery.Color.Value;
                            query.Priority = existingQuery.Priority.Value;
                            query.DisplayCode = existingQuery.DisplayCode.Value;

                            var result = Update(query, transaction);
                            if (!result.Success)
                                return WrapOrLog(result);
                        }
                    }
                }

                // Status presets follow the same insert-or-version-update rule as the value
                // presets above.
                var presetStatusQueries = new List<ADCVALSTATUSRow>();
                presetStatusQueries.Add(PresetStatusQueryCheckAllLinesHaveBaseReference());
                presetStatusQueries.Add(PresetStatusQueryCheckQuantityDifferenceToBaseReferencedLine());
                presetStatusQueries.Add(PresetStatusQueryCheckUnitPriceDifferenceToBaseReferencedLine());
                presetStatusQueries.Add(PresetStatusQueryCheckLineTotalDifferenceToBaseReferencedLine());

                foreach (var status in presetStatusQueries)
                {
                    var existingQueries = SelectAllResultsWhere<ADCVALSTATUSRow>("WHERE [Code] = '" + status.S_Code.Value + "'", transaction);
                    if (!existingQueries.Success)
                        return WrapOrLog(existingQueries);

                    if (existingQueries.Value?.Count == 0)
                    {
                        var initResult = Insert(status, true, transaction);

                        if (!initResult.Success)
                            return WrapOrLog(initResult);
                        else
                            continue;
                    }
                    else if (existingQueries.Value?.Count == 1)
                    {
                        var existingQuery = existingQueries.Value.First();
                        if (existingQuery.Version.Value != status.Version.Value) // update the query, as version changed
                        {
                            // pass on user settings
                            status.IsActive = existingQuery.IsActive.Value;
                            status.Remark = existingQuery.Remark.Value;
                            // Unlike value presets, status presets also keep the stored error code
                            // and status type, and they have no color to copy.
                            status.ErrorCode = existingQuery.ErrorCode.Value;
                            status.Priority = existingQuery.Priority.Value;
                            status.StatusType = existingQuery.StatusType.Value;
                            status.DisplayCode = existingQuery.DisplayCode.Value;

                            var result = Update(status, transaction);
                            if (!result.Success)
                                return WrapOrLog(result);
                        }
                    }
                }

                // Reached only when every lookup and write succeeded, or nothing needed writing.
                return Result.SuccessResult;
            }));
        }

        #endregion AddUpdatePresetQueries

        /// <summary>
        /// Reads the compressed result XML stored for one archive id and file id and returns it
        /// decompressed, or null when nothing is stored.
        /// </summary>
        public Result<string> GetIrisXml(int archiveId, int fileId)
        {
            // ISNULL maps a null U_FileId to 0, so passing fileId 0 also matches rows with no file
            // id.
            Query myQuery = $@"SELECT [U_ResultXml]
            FROM [@QUALARO_DOCRECPRO]
            WHERE [U_ArchiveId] = ?
            AND ISNULL([U_FileId], 0) = ?";

            // Parameters bind in the order of the ? marks, so archiveId must be added before
            // fileId.
            myQuery.Param(archiveId.ToOdbc());
            myQuery.Param(fileId.ToOdbc());

            var result = SapDatabase.RunScalarQuery<string>(myQuery);
            if (!result.Success)
            {
                // A failed query is logged and returned as a failure with a null value.
                return LogErrorGetResult(result, (string)null);
            }

            // No matching row or a null column is still a success, with a null string.
            if (!result.HasValue || result.IsNull)
                return Result.Wrap((string)null);

            // The stored text is handed to Compression.DecompressBase64ToString, and its return
            // value is what the caller gets.
            return Compression.DecompressBase64ToString(result.Value);
        }
    }
}
