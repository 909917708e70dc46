/*
 * Reads and writes the ADC configuration tables and looks up SAP document data through the shared
 * SapDatabase. Each batch write runs its per-row Insert, Update or Delete calls inside one
 * RunInTransaction callback and returns at the first failed command; the outer result passes
 * through WrapOrLog. Most reads build parameterized Query objects and turn the returned rows into
 * row objects, lists or dictionaries. The three keyword readers instead open their own ODBC
 * connection so that each can set a command timeout. GetBaseOrderNumberForAdc checks its string
 * inputs, chooses a reference column, and then reads it either from the document itself or from
 * the document its line was copied from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        ///     Adds or updates the rows of an ADC process's table configuration header.
        /// </summary>
        /// <param name="adcTableHeaders">
        ///     A list containing tuples, in which each has a { row to add or update, "A" or "U" to
        ///     indicate whether to add or update.}
        /// </param>
        /// <param name="completeFill">Indicates whether the record will be completely filled in all cases on an addition.</param>
        /// <returns>A result, indicating success or failure.</returns>
        public Result AddUpdateAdcTableHeadersOfProfileSettings(
            List<(ADCPRFSTTHSRow adcProfSet, string action)> adcTableHeaders, bool completeFill = false)
        {
            // Every row goes through the same transaction callback, and the first failed Update or
            // Insert is returned from it.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // Only rows marked "A" or "U" are handled here. Rows marked "D" go to
                // RemoveAdcTableHeaders, which filters on that action.
                foreach (( ADCPRFSTTHSRow adcProfSet, string action ) in adcTableHeaders.Where(
                    a => a.action == "A" || a.action == "U"))
                {
                    // An update is tried only for a "U" row that has a non-empty code. An "A" row,
                    // or a "U" row without a code, goes straight to Insert.
                    if (!Strings.IsNullOrEmpty(adcProfSet.S_Code.Value) && (action == "U"))
                    {
                        CommandResult upRes = Update(adcProfSet, transaction);
                        if (!upRes.Success)
                        {
                            return WrapOrLog(upRes);
                        }

                        // If an item got updated, continue. Otherwise, insert it!
                        if (upRes.AffectedRows > 0)
                        {
                            // When the update changed at least one row, the record existed and
                            // nothing is inserted.
                            continue;
                        }

                        // When the update changed no rows, the record is inserted with
                        // completeFill forced to true. The parameter itself is overwritten, so
                        // every later row in the same call is also inserted with completeFill
                        // true. For example, with [U (missing), A], the "A" row is completely
                        // filled as well.
                        completeFill = true;
                    }

                    // This point is reached by "A" rows and by "U" rows that had no code or
                    // updated nothing.
                    CommandResult inRes = Insert(adcProfSet, completeFill, transaction);

                    if (!inRes.Success)
                    {
                        return WrapOrLog(inRes);
                    }
                }

                return Result.SuccessResult;
            }));
        }
        
        /// <summary>
        /// Takes the same tuple list as the add/update method but deletes only the rows marked "D".
        /// All deletes run in one transaction, and the method stops at the first failed delete.
        /// </summary>
        public Result RemoveAdcTableHeaders(List<(ADCPRFSTTHSRow adcProfSet, string action)> adcTableHeaders)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (( ADCPRFSTTHSRow adcProfSet, _ ) in adcTableHeaders.Where(h => h.action == "D"))
                {
                    CommandResult del = Delete(adcProfSet, transaction);
                    if (!del.Success)
                    {
                        return WrapOrLog(del);
                    }
                }

                return Result.SuccessResult;
            }));
        }
        
        public Result RemoveAdcTableHeadersOfAdcProfileSettingsCode(string adcProfileSettingsCode)
        {
            // A null or empty code returns success without touching the database.
            if (string.IsNullOrEmpty(adcProfileSettingsCode))
            {
                return Result.SuccessResult;
            }

            // Deletes every header row linked to the given profile settings code in one statement.
            // The code is passed as a parameter, not spliced into the text.
            Query deleteQuery = new Query(@"DELETE FROM [@QUALARO_ADCPRFSTTHS]
                    WHERE [U_AdcProfSetCode] = ?");

            deleteQuery.AddParams(adcProfileSettingsCode);

            return SapDatabase.RunNonQuery(deleteQuery);
        }
        
        /// <summary>
        ///     Returns the reference field value of a document or of its recognition base document for a given DocNum and
        ///     LineNum combination
        /// </summary>
        public Result<string> GetBaseOrderNumberForAdc(string adcReferenceField, string baseObjectTypeCode,
            string baseDocNumString,
            string baseLineString, int recognitionBaseObjectType)
        {
            // The object type code must parse as a QualaroObjTypes member. Enum.TryParse also
            // accepts numeric strings, so "18" is parsed as well as a member name.
            if (!Enum.TryParse(baseObjectTypeCode, out QualaroObjTypes baseObjectType))
            {
                return Result.Fail(
                    $"Invalid ObjectType {baseObjectTypeCode} given to GetBaseOrderNumberForAdc({adcReferenceField}, {baseObjectTypeCode}, {baseDocNumString}, {baseLineString}, {recognitionBaseObjectType})",
                    string.Empty);
            }

            // The integer is turned into a string so it can take the same Enum.TryParse path as
            // the base type code.
            if (!Enum.TryParse(recognitionBaseObjectType.ToString(), out QualaroObjTypes iRecObjType))
            {
                return Result.Fail(
                    $"Invalid iRecObjType {recognitionBaseObjectType} given to GetBaseOrderNumberForAdc({adcReferenceField}, {baseObjectTypeCode}, {baseDocNumString}, {baseLineString}, {recognitionBaseObjectType})",
                    string.Empty);
            }

            // The document number and line number come in as strings, and each must parse as an
            // int. Any failure returns a failed result whose message repeats all the arguments.
            if (!int.TryParse(baseDocNumString, out int baseDocNum))
            {
                return Result.Fail(
                    $"Invalid sBaseDocNum {baseDocNumString} given to GetBaseOrderNumberForAdc({adcReferenceField}, {baseObjectTypeCode}, {baseDocNumString}, {baseLineString}, {recognitionBaseObjectType})",
                    string.Empty);
            }

            if (!int.TryParse(baseLineString, out int baseLine))
            {
                return Result.Fail(
                    $"Invalid sBaseLine {baseLineString} given to GetBaseOrderNumberForAdc({adcReferenceField}, {baseObjectTypeCode}, {baseDocNumString}, {baseLineString}, {recognitionBaseObjectType})",
                    string.Empty);
            }

            // Maps the reference field code to a column name: "R", "N" and "U" take names from the
            // OPCH definitions. The same column name is then used on whichever header table is
            // queried. Any other code leaves the column name empty.
            string field = string.Empty;
            switch (adcReferenceField)
            {
                case "R":
                    field = OPCH.NumAtCard;

                    break;
                case "N":
                    field = OPCH.DocNum;

                    break;
                case "U":
                    field = OPCH.QUALARO_AdrDocRef;

                    break;
            }

            // LookUp supplies both the header table and the line table name for each object type.
            // The line table is needed for the join path below.
            string baseTable = LookUp.GetTableName(baseObjectType);
            string baseRow = LookUp.GetTableRowName(baseObjectType);

            string recognitionBaseDocTable = LookUp.GetTableName(iRecObjType);
            string recognitionBaseDocRow = LookUp.GetTableRowName(iRecObjType);

            Query query;
            // When the recognition type equals the base type, the value is read straight from the
            // base document by DocNum. The line number is not used in this case.
            if (iRecObjType == baseObjectType)
            {
                query = new Query($@"SELECT [{field}] FROM [{baseTable}] WHERE [DocNum] = ?");
                query.AddParams(baseDocNum);

                ScalarResult<string> res = SapDatabase.RunScalarQuery<string>(query);
                // A failed query, no row, or a NULL value all yield an empty string, while
                // Success, Message and Exception are carried over.
                if (!res.Success || !res.HasResult || res.IsNull)
                {
                    return new Result<string>(string.Empty, res.Success, res.Message, res.Exception);
                }

                return new Result<string>(res.Value, res.Success, res.Message, res.Exception);
            }

            // For "N" a missing base document gives '0'; for the other codes it gives an empty
            // string.
            if (adcReferenceField == "N")
            {
                query = new Query($@"SELECT ISNULL([{recognitionBaseDocTable}].[{field}], '0') FROM [{baseTable}] ");
            }
            else
            {
                query = new Query($@"SELECT ISNULL([{recognitionBaseDocTable}].[{field}], '') FROM [{baseTable}] ");
            }

            query += new Query($@"INNER JOIN [{baseRow}] ON [{baseRow}].[DocEntry] = [{baseTable}].[DocEntry]
                LEFT JOIN [{recognitionBaseDocRow}] ON [{recognitionBaseDocRow}].[DocEntry] = [{baseRow}].[BaseEntry] 
                    AND [{recognitionBaseDocRow}].[LineNum] = [{baseRow}].[BaseLine] 
                    AND [{recognitionBaseDocRow}].[ObjType] = [{baseRow}].[BaseType]
                LEFT JOIN [{recognitionBaseDocTable}] ON [{recognitionBaseDocTable}].[DocEntry] = [{recognitionBaseDocRow}].[DocEntry] 
                WHERE [{baseTable}].[DocNum] = ? AND [{baseRow}].[LineNum] = ? ");

            // The parameters are added in the order of the two placeholders: DocNum first, then
            // LineNum.
            query.AddParams(baseDocNum, baseLine);

            ScalarResult<string> strRes = SapDatabase.RunScalarQuery<string>(query);
            // As in the direct case, failure, no row and NULL all collapse to an empty string with
            // the query's status kept.
            if (!strRes.Success || !strRes.HasResult || strRes.IsNull)
            {
                return new Result<string>(string.Empty, strRes.Success, strRes.Message,
                    strRes.Exception);
            }

            return new Result<string>(strRes.Value, strRes.Success, strRes.Message,
                strRes.Exception);
        }

        public Result<List<INV3Row>> GetFreightsOfBaseDocument(string baseTableName,
            List<int> baseDocEntries)
        {
            List<INV3Row> rows = new List<INV3Row>();

            // Builds the freight table name from characters 1 to 3 of the base table name plus
            // "3". For example, "OPCH" becomes "PCH3". A name shorter than four characters makes
            // Substring throw.
            string baseFreightTableName = baseTableName.Substring(1, 3) + "3";

            // The IN list gets one placeholder per document entry, and AddParams fills them in
            // list order.
            Query query = new Query($@"SELECT [DocEntry]
                , [LineNum]
                , [ExpnsCode]
                , [VatGroup]
                , [LineTotal]
                , [GrsAmount]
                , [TaxCode]
            FROM [{baseFreightTableName}]
            WHERE [DocEntry] IN ({Query.PlaceholderList(baseDocEntries.Count)})");

            query.AddParams(baseDocEntries);

            BufferedResultIterator res = SapDatabase.RunQuery(query);
            if (!res.Success)
            {
                // On failure the still-empty list is returned together with the query's message
                // and exception.
                return new Result<List<INV3Row>>(rows, false, res.Message, res.Exception);
            }

            // No freight rows is a success with an empty list.
            if (res.RowCount == 0)
            {
                return new Result<List<INV3Row>>(rows, true, res.Message, res.Exception);
            }

            foreach (Row row in res)
            {
                // Each column is read by name, with the second argument as the value used when it
                // is missing.
                rows.Add(new INV3Row
                {
                    DocEntry = row.Get(nameof( INV3Row.DocEntry ), 0),
                    LineNum = row.Get(nameof( INV3Row.LineNum ), 0),
                    ExpnsCode = row.Get(nameof( INV3Row.ExpnsCode ), 0),
                    VatGroup = row.Get(nameof( INV3Row.VatGroup ), null as string),
                    LineTotal = row.Get(nameof( INV3Row.LineTotal ), decimal.Zero),
                    GrsAmount = row.Get(nameof( INV3Row.GrsAmount ), decimal.Zero),
                    TaxCode = row.Get(nameof( INV3Row.TaxCode ), null as string)
                });
            }

            return Result.Wrap(rows);
        }

        /// <summary>
        ///     Returns all keyword register Cost Center configurations as a C# readable list
        /// </summary>
        public Result<List<ADCKEYWCSTRow>> GetKeywordCostCenters(int commandTimeout = 30)
        {
            // ReSharper disable once SuggestVarOrType_Elsewhere
            List<ADCKEYWCSTRow> data = new List<ADCKEYWCSTRow>();

            // Opens a dedicated OdbcConnection on SapDatabase's connection string instead of going
            // through RunQuery. The MS SQL query text is converted for SapDatabase.DatabaseType.
            try
            {
                using (OdbcConnection odbcConnection = new OdbcConnection(SapDatabase.ConnectionString))
                {
                    odbcConnection.Open();

                    using (OdbcCommand odbcCommand = new OdbcCommand(Query.ConvertMsSqlQuery(
                        @"SELECT [Code]
                        , [U_OcrCode1]
                        , [U_OcrCode2]
                        , [U_OcrCode3]
                        , [U_OcrCode4]
                        , [U_OcrCode5]
                        , [U_VisOrder]
                    FROM [@QUALARO_ADCKEYWCST]
                    ORDER BY [U_VisOrder]", SapDatabase.DatabaseType), odbcConnection))
                    {
                        // CommandTimeout is in seconds; the default is 30.
                        odbcCommand.CommandTimeout = commandTimeout;

                        using (OdbcDataReader reader = odbcCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Columns are read by position, so the indexes must follow the
                                // SELECT column order. NULL text becomes "" and a NULL VisOrder
                                // becomes 0.
                                ADCKEYWCSTRow row = new ADCKEYWCSTRow
                                {
                                    S_Code = reader[0] == DBNull.Value ? "" : reader.GetString(0),
                                    OcrCode1 = reader[1] == DBNull.Value ? "" : reader.GetString(1),
                                    OcrCode2 = reader[2] == DBNull.Value ? "" : reader.GetString(2),
                                    OcrCode3 = reader[3] == DBNull.Value ? "" : reader.GetString(3),
                                    OcrCode4 = reader[4] == DBNull.Value ? "" : reader.GetString(4),
                                    OcrCode5 = reader[5] == DBNull.Value ? "" : reader.GetString(5),
                                    VisOrder = reader[6] == DBNull.Value ? 0 : reader.GetInt32(6)
                                };

                                data.Add(row);
                            }
                        }
                    }
                }

                // The rows come back already sorted by U_VisOrder because of the ORDER BY.
                return new Result<List<ADCKEYWCSTRow>>(data, true, string.Empty, null);
            }
            catch (Exception e)
            {
                // On any exception, the rows read so far are returned with Success false, so the
                // list may be partial.
                return new Result<List<ADCKEYWCSTRow>>(data, false, e.Message, e);
            }
        }

        /// <summary>
        ///     Returns all keyword register GL Account configurations as a C# readable list
        /// </summary>
        public Result<List<ADCKEYWACCRow>> GetKeywordGlAccounts(int commandTimeout = 30)
        {
            // ReSharper disable once SuggestVarOrType_Elsewhere
            List<ADCKEYWACCRow> data = new List<ADCKEYWACCRow>();

            try
            {
                // Follows the same dedicated-connection pattern as GetKeywordCostCenters, reading
                // the GL account keyword table.
                using (OdbcConnection odbcConnection = new OdbcConnection(SapDatabase.ConnectionString))
                {
                    odbcConnection.Open();

                    using (OdbcCommand odbcCommand = new OdbcCommand(Query.ConvertMsSqlQuery(
                        @"SELECT [Code]
                    , [U_AcctCode]           
                    , [U_VisOrder]
                FROM [@QUALARO_ADCKEYWACC]
                ORDER BY [U_VisOrder]", SapDatabase.DatabaseType), odbcConnection))
                    {
                        odbcCommand.CommandTimeout = commandTimeout;

                        using (OdbcDataReader reader = odbcCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Reads by ordinal: 0 is Code, 1 is U_AcctCode and 2 is
                                // U_VisOrder. NULLs become "" or 0.
                                ADCKEYWACCRow row = new ADCKEYWACCRow
                                {
                                    S_Code = reader[0] == DBNull.Value ? "" : reader.GetString(0),
                                    AcctCode = reader[1] == DBNull.Value ? "" : reader.GetString(1),
                                    VisOrder = reader[2] == DBNull.Value ? 0 : reader.GetInt32(2)
                                };

                                data.Add(row);
                            }
                        }
                    }
                }

                return new Result<List<ADCKEYWACCRow>>(data, true, string.Empty, null);
            }
            catch (Exception e)
            {
                // As with cost centers, a failure returns whatever rows were collected before the
                // exception.
                return new Result<List<ADCKEYWACCRow>>(data, false, e.Message, e);
            }
        }

        /// <summary>
        /// Reads the VAT group keyword table in U_VisOrder order, on its own ODBC connection with
        /// the given timeout.
        /// </summary>
        public Result<List<ADCKEYWVATRow>> GetKeywordVatGroup(int commandTimeout = 30)
        {
            // ReSharper disable once SuggestVarOrType_Elsewhere
            List<ADCKEYWVATRow> data = new List<ADCKEYWVATRow>();

            try
            {
                using (OdbcConnection odbcConnection = new OdbcConnection(SapDatabase.ConnectionString))
                {
                    odbcConnection.Open();

                    using (OdbcCommand odbcCommand = new OdbcCommand(
                        Query.ConvertMsSqlQuery(
                            @"SELECT [Code]
                        , [U_VatGroup]      
                        , [U_VisOrder]
                    FROM [@QUALARO_ADCKEYWVAT]
                    ORDER BY [U_VisOrder]", SapDatabase.DatabaseType), odbcConnection))
                    {
                        odbcCommand.CommandTimeout = commandTimeout;

                        using (OdbcDataReader reader = odbcCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Ordinals 0 to 2 follow the SELECT order Code, U_VatGroup,
                                // U_VisOrder.
                                ADCKEYWVATRow row = new ADCKEYWVATRow
                                {
                                    S_Code = reader[0] == DBNull.Value ? "" : reader.GetString(0),
                                    VatGroup = reader[1] == DBNull.Value ? "" : reader.GetString(1),
                                    VisOrder = reader[2] == DBNull.Value ? 0 : reader.GetInt32(2)
                                };

                                data.Add(row);
                            }
                        }
                    }
                }

                return new Result<List<ADCKEYWVATRow>>(data, true, string.Empty, null);
            }
            catch (Exception e)
            {
                // Partial data is returned with Success false when reading throws.
                return new Result<List<ADCKEYWVATRow>>(data, false, e.Message, e);
            }
        }

        /// <summary>
        ///     Returns all custom error configurations in a c# readable format
        /// </summary>
        public Result<List<ADCVALSTATUSRow>> GetAllCustomValidationStatus()
        {
            // Selects every row of the validation status table without any filter or order.
            QueryResult<List<ADCVALSTATUSRow>> res = SelectAllResults<ADCVALSTATUSRow>();

            return WrapOrLog(res);
        }

        /// <summary>
        ///     Returns all custom validation configurations as a Dictionary. Display Code as the Key and Remark as the Value. When
        ///     no display code is provided, the error
        ///     code is used instead.
        /// </summary>
        public Result<Dictionary<string, string>> GetCustomValidationErrorCodes()
        {
            // ReSharper disable once SuggestVarOrType_Elsewhere
            Dictionary<string, string> data = new Dictionary<string, string>();

            // COALESCE uses U_DisplayCode when it is not NULL and falls back to Code, so the key
            // is always one of the two.
            Query query = new Query(@"SELECT COALESCE([U_DisplayCode], [Code]) AS [Code]
                , [U_Remark]
            FROM [@QUALARO_ADCVALSTATUS]");

            BufferedResultIterator results = SapDatabase.RunQuery(query);
            // A failed query or an empty table returns the empty dictionary through WrapOrLog.
            if (!results.Success || results.RowCount == 0)
            {
                return WrapOrLog(results, data);
            }

            foreach (Row row in results)
            {
                // The indexer is used, so rows sharing a display code overwrite each other and the
                // last row read wins.
                data[row.Get(0, null as string)] = row.Get(1, null as string);
            }

            return WrapOrLog(results, data);
        }

        /// <summary>
        ///     Returns all custom validation error configurations as a Dictionary with Error Code as Key and Display Code as Value.
        ///     When no display code is provided, the
        ///     error code is used instead.
        /// </summary>
        public Result<Dictionary<string, string>> GetCustomValidationStatusCodes()
        {
            // ReSharper disable once SuggestVarOrType_Elsewhere
            Dictionary<string, string> data = new Dictionary<string, string>();

            // Keyed by the raw Code, with the display code falling back to Code as the value.
            Query query = new Query(@"SELECT [Code],
                COALESCE([U_DisplayCode], [Code]) AS [Value]                
            FROM [@QUALARO_ADCVALSTATUS]");

            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success || results.RowCount == 0)
            {
                return WrapOrLog(results, data);
            }

            foreach (Row row in results)
            {
                // Add throws on a repeated key, unlike the indexer used in
                // GetCustomValidationErrorCodes.
                data.Add(row.Get(0, null as string), row.Get(1, null as string));
            }

            return WrapOrLog(results, data);
        }

        /// <summary>
        ///     Returns all custom validation error configurations in a c# readable format ordered by priority
        /// </summary>
        /// <param name="onlyActive">Only select active custom validations</param>
        /// <param name="ascending">Order by Priority ascending or descending</param>
        public Result<List<ADCVALSTATUSRow>> GetAllCustomValidationStatusOrderByPriority(bool onlyActive,
            bool ascending)
        {
            // The query holds only the filter and ordering clauses, which are handed to
            // SelectAllResultsWhere. For example, onlyActive true and ascending false gives "WHERE
            // [U_IsActive] = 'Y' ORDER BY [U_Priority] DESC ".
            Query query = new Query();

            if (onlyActive)
            {
                query.Append(@"WHERE [U_IsActive] = 'Y' ");
            }

            query.Append(@"ORDER BY [U_Priority]");

            if (!ascending)
            {
                // The leading space keeps DESC apart from the column name appended just before.
                query.Append(@" DESC ");
            }

            QueryResult<List<ADCVALSTATUSRow>> res = SelectAllResultsWhere<ADCVALSTATUSRow>(query);

            return WrapOrLog(res);
        }

        public Result<List<ADCVALSTATUSRow>> GetAllCustomValidationStatusActive()
        {
            // Same active filter as the ordered variant, but with no ORDER BY, so row order is not
            // fixed.
            QueryResult<List<ADCVALSTATUSRow>> res =
                SelectAllResultsWhere<ADCVALSTATUSRow>(new Query(@"WHERE [U_IsActive] = 'Y'"));

            return WrapOrLog(res);
        }

        /// <summary>
        ///     Removes a custom validation configuration for an error code
        /// </summary>
        public Result RemoveCustomValidationStatus(string errorCode)
        {
            // The string extension AddParams creates a parameterized Query from the text. The
            // DELETE is sent through RunQuery, not RunNonQuery.
            Query query = @"DELETE FROM [@QUALARO_ADCVALSTATUS] WHERE [Code] = ?".AddParams(errorCode);

            return WrapOrLog(SapDatabase.RunQuery(query));
        }

        public Result RemoveCustomValidationStatus(List<string> errorCodes)
        {
            // Deletes several error codes in one transaction and stops at the first failure.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (string errorCode in errorCodes)
                {
                    // Only S_Code is set on the row passed to Delete.
                    CommandResult res = Delete(new ADCVALSTATUSRow { S_Code = errorCode }, transaction);
                    if (!res.Success)
                    {
                        return WrapOrLog(res);
                    }
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        ///     Adds a new custom validation status configuration
        /// </summary>
        public Result AddCustomValidationStatus(ADCVALSTATUSRow newEntry)
        {
            // Inserts a single row outside any transaction, with completeFill false.
            CommandResult res = Insert(newEntry, false);

            if (!res.Success)
            {
                // A failed insert is reported through LogErrorGetResult instead of WrapOrLog.
                return LogErrorGetResult(res);
            }

            return WrapOrLog(res);
        }

        public Result AddCustomValidationStatus(List<ADCVALSTATUSRow> newEntries)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (ADCVALSTATUSRow newEntry in newEntries)
                {
                    // Each row is inserted with the transaction overload, which takes no
                    // completeFill argument.
                    CommandResult res = Insert(newEntry, transaction);

                    if (!res.Success)
                    {
                        // Unlike the other batch methods, the failed result is returned here
                        // without WrapOrLog; the outer WrapOrLog still receives it.
                        return res;
                    }
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        ///     Updates a custom validation status configuration
        /// </summary>
        public Result UpdateCustomValidationStatus(ADCVALSTATUSRow updateEntry)
        {
            // Updates a single row without a transaction.
            return WrapOrLog(Update(updateEntry));
        }

        public Result UpdateCustomValidationStatus(List<ADCVALSTATUSRow> updateEntries)
        {
            // All updates share one transaction, and the first failed update is returned.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                foreach (ADCVALSTATUSRow updateEntry in updateEntries)
                {
                    CommandResult res = Update(updateEntry, transaction);

                    if (!res.Success)
                    {
                        return WrapOrLog(res);
                    }
                }

                return Result.SuccessResult;
            }));
        }
    }
}
