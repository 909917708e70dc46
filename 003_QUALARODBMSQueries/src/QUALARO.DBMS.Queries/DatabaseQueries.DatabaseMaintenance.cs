/*
 * Holds maintenance and lookup queries against the SAP database, most of which pick a HANA or MS
 * SQL variant of their SQL from the database type. Package upload clears and rewrites a package
 * header row and its data blocks inside one transaction. The schema checks (tables, fields, SboId
 * rows) feed their query through CheckIfHasResult, which wraps it in an EXISTS test returning 1 or
 * 0. The legacy DocEntry helpers convert between an SboId's primary key and a single integer built
 * from one or two numeric fields. The rest read server-level facts: backup time, neighbouring
 * company databases, company data and the database clock, plus HANA table unloading.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Replaces any stored package under packageKey with the Base64 text read from base64Data,
        /// split into rows of at most blockSize chars. Disposing the StreamReader at the end also
        /// closes base64Data, so the caller must not reuse the stream afterwards. Progress is
        /// reported as a rough percentage over numBlocks + 3 steps.
        /// </summary>
        public Result UploadNewInstallPackage(string packageKey, Version packageVersion, Stream base64Data, string sapUser, string windowsUser, IProgress<int> progress = null)
        {
            // An unset, unparsable or too small (below 10) timeout falls back to the database's
            // default command timeout. The result applies only to the block inserts, which carry
            // the bulk of the data.
            if (!int.TryParse(ConfigurationManager.AppSettings["PackageTimeout"], out int timeout) || timeout < 10)
            {
                timeout = SapDatabase.CommandTimeout;
            }
            // An unset or unparsable block size defaults to 10,000,000 chars. A configured value
            // is clamped into 254..300,000,000, so 100 becomes 254 and 500,000,000 becomes
            // 300,000,000.
            if (!int.TryParse(ConfigurationManager.AppSettings["DataBlockSize"], out int blockSize))
            {
                blockSize = 10_000_000;
            }
            else
            {
                if (blockSize < 254)
                {
                    blockSize = 254;
                }
                if (blockSize > 300_000_000)
                {
                    blockSize = 300_000_000;
                }
            }
            if (Strings.IsNullOrWhiteSpace(packageKey))
            {
                return Result.Fail("Invalid package key " + packageKey.QuoteOrNull());
            }
            if (base64Data == null)
            {
                return Result.Fail("No package data");
            }
            if (!base64Data.CanRead)
            {
                return Result.Fail("Cannot read package data");
            }
            // Every delete and insert runs in one ReadCommitted transaction, and each failing step
            // returns its result from the delegate at once, so no later step runs after a failure.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                // Ceiling division of the stream length by the block size, assuming one char per
                // byte as for Base64 text. For example, 25,000,000 bytes with 10,000,000-char
                // blocks gives 3 blocks and totalSteps 6.
                int numBlocks = (int)(base64Data.Length + blockSize - 1) / blockSize;
                int totalSteps = numBlocks + 3;
                // The header row is deleted before it is inserted again, so a repeated upload of
                // the same key replaces the old header instead of clashing with it.
                CommandResult res = transaction.RunNonQuery("DELETE FROM [@QUALARO_INSTALLPACKAGE] WHERE [Code]=?".AddParams(packageKey));
                if (!res.Success)
                {
                    return res;
                }
                // With totalSteps 6 the three setup steps report 16, 33 and 50 percent, because
                // integer division truncates.
                progress?.Report(100 / totalSteps);
                DateTime time = DateTime.Now;
                INSTALLPACKAGERow row = new INSTALLPACKAGERow()
                {
                    S_Code = packageKey,
                    Version = packageVersion.ToString(),
                    Date = time,
                    Time = time.Time(),
                    SapUserCode = sapUser,
                    WindowsUserName = windowsUser,
                    Installed = "N"
                };
                res = Insert(row, true, transaction);
                if (!res.Success)
                {
                    return res;
                }
                progress?.Report(2 * 100 / totalSteps);
                // Old data blocks for the key are removed so that a shorter new package leaves no
                // stale trailing blocks.
                res = transaction.RunNonQuery("DELETE FROM [@QUALARO_PACKAGEDATA] WHERE [Code]=?".AddParams(packageKey));
                if (!res.Success)
                {
                    return res;
                }
                progress?.Report(3 * 100 / totalSteps);
                // A single buffer is reused for every read, so a block that fills it is sent as is
                // and no new array is needed.
                char[] data = new char[blockSize];
                using (StreamReader r = new StreamReader(base64Data))
                {
                    // The query object is built once and only its parameters are reset for each
                    // block, in the order Code, LineId and block.
                    Query q = "INSERT INTO [@QUALARO_PACKAGEDATA] ([Code],[LineId],[U_DataBlock]) VALUES (?,?,?)";
                    q.CommandTimeout = timeout;
                    int charsRead;
                    int blockId = 0;
                    // ReadBlock keeps reading until the buffer is full or the stream ends, so only
                    // the last block can be shorter than blockSize, and 0 ends the loop.
                    while ((charsRead = r.ReadBlock(data, 0, data.Length)) > 0)
                    {
                        Logger.Debug($"Writing block {blockId + 1}/{numBlocks} of package \"{packageKey}\"");
                        // A short final block is copied into an array of exact length, so the
                        // parameter does not carry leftover chars from the previous, full block.
                        char[] block = charsRead == data.Length ? data : new char[charsRead];
                        if (block.Length != data.Length)
                        {
                            Array.Copy(data, block, charsRead);
                        }
                        q.ClearParams().AddParams(packageKey, blockId, block);
                        CommandResult stepRes = transaction.RunNonQuery(q);
                        if (!stepRes.Success)
                        {
                            return stepRes;
                        }
                        // Block progress continues after the three setup steps. In the 3-block
                        // example the blocks report 66, 83 and 100 percent, and the last block
                        // always lands on 100.
                        progress?.Report((2 + 2 + blockId) * 100 / totalSteps);
                        blockId++;
                    }
                }
                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }

        /// <summary>
        /// On HANA the table names are limited to the database's schema. On MS SQL every table
        /// listed in INFORMATION_SCHEMA.COLUMNS is returned, and DISTINCT collapses that view's
        /// one-row-per-column output.
        /// </summary>
        public Result<List<string>> GetAllTables(IDatabase database = null)
        {
            if (database == null) {
                database = SapDatabase;
            }

            Query q = database.GetDatabaseType() switch
            {
                QualaroDbType.Hana => "SELECT DISTINCT \"TABLE_NAME\" FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\"=?".AddParams(database.GetDatabaseName()),
                _ => "SELECT DISTINCT [TABLE_NAME] FROM [INFORMATION_SCHEMA].[COLUMNS]",
            };
            BufferedResultIterator res = database.RunQuery(q);
            if (!res.Success)
            {
                return LogErrorGetResult(res, default(List<string>));
            }
            return Result.Wrap(res.ToList(r => r.Get<string>(0)));
        }

        /// <summary>
        /// A null table is rejected at once. A null database means the SAP database.
        /// </summary>
        public Result<bool> DoesTableExist(string table, IDatabase database = null)
        {
            if (table == null)
            {
                return Result.Fail("No table to look up", false);
            }
            if (database == null)
            {
                database = SapDatabase;
            }
            // On HANA the schema parameter is added inside the switch and the table name after it,
            // which matches the order of the positional '?' markers.
            Query q = database.GetDatabaseType() switch
            {
                QualaroDbType.Hana => "SELECT 1 FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\"=? AND \"TABLE_NAME\"=?".AddParams(database.GetDatabaseName()),
                _ => "SELECT 1 FROM [INFORMATION_SCHEMA].[COLUMNS] WHERE [TABLE_NAME]=?",
            };
            q.AddParams(table);
            return WrapOrLog(CheckIfHasResult(q, database));
        }
        /// <summary>
        /// Reports whether the column exists in the table, using the same schema-then-table
        /// parameter order as DoesTableExist with the column added last.
        /// </summary>
        public Result<bool> DoesFieldExist(string table, string column, IDatabase database = null)
        {
            if (table == null)
            {
                return Result.Fail("No table to look up", false);
            }
            if (column == null)
            {
                return Result.Fail("No column to look up", false);
            }
            if (database == null)
            {
                database = SapDatabase;
            }
            Query q = database.GetDatabaseType() switch
            {
                QualaroDbType.Hana => "SELECT 1 FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\" = ? AND \"TABLE_NAME\" = ? AND \"COLUMN_NAME\" = ?".AddParams(database.GetDatabaseName()),
                _ => "SELECT 1 FROM [INFORMATION_SCHEMA].[COLUMNS] WHERE [TABLE_NAME] = ? AND [COLUMN_NAME] = ?",
            };
            q.AddParams(table, column);
            return WrapOrLog(CheckIfHasResult(q, database));
        }

        /// <summary>
        /// Opens a fresh ODBC connection without a database or schema key, so it can look across
        /// the whole server. Any exception, including a failed connection, is turned into a false
        /// result carrying the error.
        /// </summary>
        public Result<bool> CheckDatabaseExists(string databaseName)
        {
            using (OdbcConnection con = new OdbcConnection(GetServerConnectionString()))
            {
                try
                {
                    using (OdbcCommand cmd = new OdbcCommand(string.Format(SapDatabase.DatabaseType switch
                    {
                        QualaroDbType.Hana => "SELECT \"SCHEMA_NAME\" FROM \"SCHEMAS\" WHERE \"SCHEMA_NAME\" = ?",
                        _ => "SELECT database_id FROM sys.databases WHERE Name = ?",
                    }), con))
                    {
                        // ODBC binds parameters by position to '?', so only this parameter's order
                        // matters and its name does not.
                        cmd.Parameters.AddWithValue("?@databaseName", databaseName);

                        con.Open();
                        return Result.Wrap(cmd.ExecuteScalar() != null);
                    }
                }
                catch (Exception e)
                {
                    return WrapOrLog(new Result<bool>(false, false, "Failed to successfully query 'CheckDatabaseExists", e));
                }

            }
        }
        /// <summary>
        /// Rebuilds the SAP connection string without its database part, keyed "CS" on HANA and
        /// "Database" otherwise. Matching is ordinal and case-sensitive, and every kept segment
        /// gets a trailing ';'. For example, "Server=x;Database=db;UID=u" becomes
        /// "Server=x;UID=u;".
        /// </summary>
        public string GetServerConnectionString()
        {
            string databaseKey = SapDatabase.DatabaseType switch
            {
                QualaroDbType.Hana => "CS",
                _ => "Database"
            };
            var parts = SapDatabase.ConnectionString.Split(';');
            string serverString = "";
            foreach (var part in parts)
            {
                if (part.IndexOf(databaseKey + "=", StringComparison.Ordinal) == -1)
                {
                    serverString += part + ";";
                }
            }
            return serverString;
        }
        /// <summary>
        /// Returns the end time of the newest complete data backup, taken from the HANA backup
        /// catalog or the msdb backup history on MS SQL. DateTime.MinValue stands for no backup
        /// found as well as for a failed query.
        /// </summary>
        public Result<DateTime> GetLastBackupTime()
        {
            Query sql = SapDatabase.DatabaseType switch
            {
                QualaroDbType.Hana => "SELECT MAX(\"SYS_END_TIME\") FROM \"M_BACKUP_CATALOG\" WHERE \"ENTRY_TYPE_NAME\" = 'complete data backup'",
                _ => "SELECT MAX(msdb.dbo.backupset.backup_finish_date) FROM msdb.dbo.backupset WHERE  msdb..backupset.type = 'D' AND msdb.dbo.backupset.database_name = ?".AddParams(SapDatabase.DbName),
            };
            ScalarResult<DateTime> res = SapDatabase.RunScalarQuery<DateTime>(sql);
            if (!res.Success)
            {
                return LogErrorGetResult(res, DateTime.MinValue);
            }
            return Result.Wrap(res.HasValue ? res.Value : DateTime.MinValue);
        }

        /// <summary>
        /// The table comes from the object type, and the WHERE clause is built from the SboId's
        /// primary key values.
        /// </summary>
        public Result<int> GetDocEntry(SboId sboId)
        {
            string tableName = LookUp.GetTableName(sboId.ObjType);
            if (tableName == null)
            {
                return Result.Fail($"Unknown table for type {sboId.ObjType} ({sboId.ObjType.ToIntString()})", default(int));
            }
            Query q = "SELECT [DocEntry] FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(sboId);
            ScalarResult<int> res = SapDatabase.RunScalarQuery<int>(q);
            return WrapOrLogScalar(res);
        }
        /// <summary>
        /// Folds one or two DocEntry fields into one integer, computed in SQL as first * 1024 +
        /// second. For example, fields 5 and 3 give 5123. Any other field count fails with -1.
        /// </summary>
        public Result<int> GetLegacyDocEntryConversion(SboId sboId)
        {
            string tableName = LookUp.GetTableName(sboId.ObjType);
            if (tableName == null)
            {
                return Result.Fail($"Unknown table for type {sboId.ObjType}", -1);
            }
            string[] fieldNames = LookUp.GetDocEntryFieldNames(sboId.ObjType);
            if (fieldNames.Length < 1 || fieldNames.Length > 2)
            {
                return Result.Fail($"Invalid field count ({fieldNames.Length}) for type {sboId.ObjType}", -1);
            }
            string fieldClause = "[" + fieldNames[0] + "]";
            if (fieldNames.Length > 1)
            {
                fieldClause += " * 1024 + [" + fieldNames[1] + "]";
            }
            Query q = "SELECT " + fieldClause + " FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(sboId);
            ScalarResult<int> res = SapDatabase.RunScalarQuery<int>(q);
            return WrapOrLogScalar(res);
        }
        /// <summary>
        /// Reverses the folding above. It finds the row whose combined field value equals docEntry
        /// and returns its primary key columns as an SboId. External object types have no table
        /// here, so docEntry itself becomes their key.
        /// </summary>
        public Result<SboId> GetLegacyDocEntryConversion(int docEntry, int objType)
        {
            QualaroObjTypes objTypeEnum = (QualaroObjTypes)objType;
            if (LookUp.IsExternalObjType(objTypeEnum))
            {
                return Result.Wrap(new SboId(objTypeEnum, docEntry.ToString()));
            }
            string tableName = LookUp.GetTableName(objTypeEnum);
            if (tableName == null)
            {
                return Result.Fail($"Unknown table for type {objTypeEnum}", SboId.Inbox);
            }
            Result<Table> tabRes = TableDefinitionBase.GetTable(tableName);
            if (!tabRes.Success)
            {
                return Result.Fail("Unregistered table \"" + tableName + "\"", SboId.Inbox);
            }
            string[] fieldNames = LookUp.GetDocEntryFieldNames(objTypeEnum);
            if (fieldNames.Length < 1 || fieldNames.Length > 2)
            {
                return Result.Fail($"Invalid field count ({fieldNames.Length}) for type {objTypeEnum}", SboId.Inbox);
            }
            string fieldClause = "[" + fieldNames[0] + "]";
            if (fieldNames.Length > 1)
            {
                fieldClause += " * 1024 + [" + fieldNames[1] + "]";
            }
            // The SELECT list follows the table definition's primary column order, which is the
            // order in which the key values are passed to the SboId.
            string selectClause = tabRes.Value.GetPrimaryColumns().Select(c => "[" + c.Name + "]").Join(", ");
            BufferedResultIterator res = SapDatabase.RunQuery(("SELECT " + selectClause + " FROM [" + tableName + "] WHERE (" + fieldClause + ") = ?").AddParams(docEntry));
            if (!res.Success)
            {
                return LogErrorGetResult(res, SboId.Inbox);
            }
            // Zero matches or several matches are both treated as failure, since only one row can
            // stand for the integer.
            if (res.RowCount != 1)
            {
                return Result.Fail($"Invalid row count ({res.RowCount})", SboId.Inbox);
            }
            string[] primaryKeys = new string[res.FieldCount];
            for (int i = 0; i < res[0].FieldCount; i++)
            {
                primaryKeys[i] = res[0].Get<string>(i);
            }
            return Result.Wrap(new SboId(objTypeEnum, primaryKeys));
        }
        /// <summary>
        /// Takes a string docEntry. For internal types the string must parse as an int before it
        /// goes to the integer overload, and external types keep the string as their key.
        /// </summary>
        public Result<SboId> GetLegacyDocEntryConversion(string docEntry, int objType)
        {
            QualaroObjTypes objTypeEnum = (QualaroObjTypes)objType;
            if (LookUp.IsExternalObjType(objTypeEnum))
            {
                return Result.Wrap(new SboId(objTypeEnum, docEntry));
            }
            if (!int.TryParse(docEntry, out int docEntryInt))
            {
                return Result.Fail($"{nameof(objType)} is internal ({objTypeEnum}), but {nameof(docEntry)} cannot be parsed to int: {docEntry.QuoteOrNull()}", SboId.Inbox);
            }
            return GetLegacyDocEntryConversion(docEntryInt, objType);
        }

        /// <summary>
        /// Object types below 1 are reported as existing without any query. An SboId whose key
        /// cannot form a WHERE clause is logged and reported as not existing rather than as an
        /// error.
        /// </summary>
        public Result<bool> DoesSboIdExist(SboId sboId)
        {
            if ((int)sboId.ObjType < 1)
            {
                return Result.Wrap(true);
            }
            string tableName = LookUp.GetTableName(sboId.ObjType);
            if (tableName == null)
            {
                return Result.Fail($"ObjType {sboId.ObjType} has no known table", false);
            }
            Result<Table> tableRes = TableDefinitionBase.GetTable(tableName);
            if (!tableRes.Success)
            {
                return LogErrorGetResult(tableRes, false);
            }
            Result<Query> q2 = TryGeneratePrimaryKeyWhereClause(sboId);
            if (!q2.Success)
            {
                Logger.Warning(q2.GetFormattedMessage());
                return Result.Wrap(false);
            }
            // The EXISTS test always yields one row, 1 or 0, so "no row" can only mean a read
            // problem.
            Query q = "SELECT CASE WHEN EXISTS (SELECT 1 FROM [" + tableName + "] WHERE " + GeneratePrimaryKeyWhereClause(sboId) + ") THEN 1 ELSE 0 END FROM DUMMY";
            var res = SapDatabase.RunScalarQuery<int>(q);
            if (!res.Success)
            {
                return LogErrorGetResult(res, false);
            }
            if (!res.HasValue)
            {
                return Result.Fail("Could not read from DB", false);
            }
            return Result.Wrap(res.Value == 1);
        }
        /// <summary>
        /// Wraps any query in SELECT CASE WHEN EXISTS (...) THEN 1 ELSE 0 END. It tells apart a
        /// failed query, a missing scalar and a NULL scalar, and each carries the executed query
        /// for logging.
        /// </summary>
        internal QueryResult<bool> CheckIfHasResult(Query query, IDatabase database = null)
        {
            if (database == null)
            {
                database = SapDatabase;
            }
            Query q = new Query("SELECT CASE WHEN EXISTS")
                .NewLine()
                .Text("(")
                .NewLine()
                .Append(query)
                .NewLine()
                .Text(")")
                .NewLine()
                .Text("THEN 1 ELSE 0 END FROM DUMMY");

            var res = database.RunScalarQuery<int>(q);
            if (!res.Success)
            {
                return new QueryResult<bool>(false, false, res.Message, res.Exception, res.Query);
            }
            if (!res.HasResult)
            {
                return new QueryResult<bool>(false, false, "Could not read from DB", res.Exception, res.Query);
            }
            if (res.IsNull)
            {
                return new QueryResult<bool>(false, false, "Read invalid value from DB", res.Exception, res.Query);
            }
            return new QueryResult<bool>(res.Value == 1, true, string.Empty, null, res.Query);
        }
        /// <summary>
        /// Lists every company database in the SBO-COMMON registry except the current one. A failed
        /// query is logged and yields an empty list rather than a failure.
        /// </summary>
        public Result<List<string>> GetNeighboringSapDbs()
        {
            Query sqlQ = "SELECT [dbName] FROM [SBO-COMMON].[dbo].[SRGC] WHERE [dbName]<>?".AddParams(SapDatabase.DbName);
            BufferedResultIterator databaseNamesResult = SapDatabase.RunQuery(sqlQ);
            if (!LogFailedGetSuccess(databaseNamesResult))
            {
                return Result.Wrap(new List<string>(0));
            }
            List<string> dbs = new List<string>(databaseNamesResult.RowCount);
            dbs.AddRange(databaseNamesResult.Select(r => r.Get<string>(0)));
            return Result.Wrap(dbs);
        }
        /// <summary>
        /// Keeps only those neighbours whose connection table can be read and returns a value. A
        /// per-database failure is logged and that database is skipped, so one unreachable
        /// neighbour does not stop the rest.
        /// </summary>
        public Result<List<string>> GetNeighboringArchiveSapDbs()
        {
            Result<List<string>> nRes = GetNeighboringSapDbs();
            if (!nRes.Success)
            {
                return nRes;
            }
            var nLst = new List<string>();
            foreach (string db in nRes.Value)
            {
                // The MS SQL text is converted for the current database type, and the database
                // name is passed to the conversion.
                string dbSql = Query.ConvertMsSqlQuery("SELECT [U_SapDbConStr] FROM [" + db + "].[dbo].[@QUALARO_DBCONNECTIONS]", SapDatabase.DatabaseType, new List<string>() { db });
                ScalarResult<string> connectionStringResult = SapDatabase.RunScalarQuery<string>(dbSql);
                if (LogFailedGetSuccess(connectionStringResult) && connectionStringResult.HasValue)
                {
                    nLst.Add(db);
                }
            }
            return Result.Wrap(nLst);
        }
        /// <summary>
        /// The name is rejected if it holds '[', ']' or '"', because it is spliced directly into a
        /// quoted identifier.
        /// </summary>
        public Result<string> GetNeighborConnectionString(string dbName)
        {
            if (ContainsIdentifierDelimiter(dbName))
            {
                return Result.Fail("Invalid database name " + dbName.QuoteOrNull(), default(string));
            }
            string dbSql = Query.ConvertMsSqlQuery("SELECT [U_SapDbConStr] FROM [" + dbName + "].[dbo].[@QUALARO_DBCONNECTIONS]", SapDatabase.DatabaseType, new List<string>() { dbName });
            ScalarResult<string> res = SapDatabase.RunScalarQuery<string>(dbSql);
            return WrapOrLogScalar(res);
        }
        /// <summary>
        /// Reads the first CINF row, and any failure yields an empty string wrapped as a result
        /// rather than an error.
        /// </summary>
        public Result<string> GetCompanyLocalization()
        {
            var cRes = SelectFirstResultWhere<CINFRow>(string.Empty);
            if (!cRes.Success)
            {
                return Result.Wrap(string.Empty);
            }
            return Result.Wrap(cRes.Value.LawsSet.Value);
        }
        public Result<string> GetCompanyName()
        {
            var cRes = SelectFirstResultWhere<OADMRow>(string.Empty);
            if (!cRes.Success)
            {
                return Result.Wrap(string.Empty);
            }
            return Result.Wrap(cRes.Value.CompnyName.Value);
        }
        /// <summary>
        /// Both field names are spliced into the SQL, so any quoting character rejects the call.
        /// The constant 1 keeps the select list valid when both names are blank. The Field1 and
        /// Field2 aliases let each value be read by name, and a blank field name yields "" for its
        /// part.
        /// </summary>
        public Result<(string, string)> GetTaxDataOfCompany(string taxCodeField, string vatCodeField)
        {
            if (ContainsIdentifierDelimiter(taxCodeField) || ContainsIdentifierDelimiter(vatCodeField))
            {
                return Result.Fail("Invalid field name", ("", ""));
            }
            Query sql = "SELECT 1 "
                    + (string.IsNullOrWhiteSpace(taxCodeField) ? " " : ", [" + taxCodeField + "] AS [Field1]") + " \r\n            "
                    + (string.IsNullOrWhiteSpace(vatCodeField) ? " " : ", [" + vatCodeField + "] AS [Field2]") + " \r\n            "
                    + "FROM [OADM] ";
            QueryResult<Row> firstRes = SapDatabase.RunFirstRowQuery(sql);
            if (!firstRes.Success)
            {
                return WrapOrLog(firstRes, ("", ""));
            }
            string taxCode = "";
            if (!string.IsNullOrWhiteSpace(taxCodeField))
            {
                taxCode = firstRes.Value.Get<string>("Field1");
            }
            string vatCode = "";
            if (!string.IsNullOrWhiteSpace(vatCodeField))
            {
                vatCode = firstRes.Value.Get<string>("Field2");
            }
            return new Result<(string, string)>((taxCode, vatCode), true, string.Empty, null);
        }

        /// <summary>
        /// Catches the characters that could close a bracket- or double-quote-delimited identifier.
        /// Null counts as clean here, so callers must check null on their own.
        /// </summary>
        private static bool ContainsIdentifierDelimiter(string name)
        {
            return name != null && name.IndexOfAny(new[] { '[', ']', '"' }) >= 0;
        }

        /// <summary>
        /// A false value means the column is not in the table definition; the name match is exact
        /// and case-sensitive. A failure with true means the column exists but the table or column
        /// forbids updates. Otherwise the value is written to the row picked by the SboId's primary
        /// key.
        /// </summary>
        public Result<bool> UpdateColumnIfExists(SboId sboId, string column, object value)
        {
            string table = LookUp.GetTableName(sboId.ObjType);
            Result<Table> tableRes = TableDefinitionBase.GetTable(table);
            if (!tableRes.Success)
            {
                return LogErrorGetResult(tableRes, false);
            }
            var tableCol = tableRes.Value.GetColumns().FirstOrDefault(c => c.Name.Equals(column));
            if (tableCol == null)
            {
                return Result.Wrap(false);
            }
            if (!tableRes.Value.CanUpdate)
            {
                return Result.Fail("Existing rows in " + table + " may not be changed", true);
            }
            if (tableCol.ReadOnly)
            {
                return Result.Fail(table + "." + column + " is read only and may not be overwritten", true);
            }
            Query q = ("UPDATE [" + table + "] SET [" + column + "]=? WHERE ").AddParams(value);
            q.Append(GeneratePrimaryKeyWhereClause(sboId));
            var res = SapDatabase.RunNonQuery(q);
            return WrapOrLog(res, true);
        }

        public Result<DateTime> GetDbDateTime(bool utc = false)
        {
            // Builds GETDATE() or GETUTCDATE() and tags the result's DateTimeKind as Utc or Local,
            // because the value read back has no kind of its own.
            ScalarResult<DateTime> dateRes = SapDatabase.RunScalarQuery<DateTime>("SELECT GET" + (utc ? "UTC" : "") + "DATE() FROM DUMMY");
            return WrapOrLogScalar(dateRes, d => DateTime.SpecifyKind(d, utc ? DateTimeKind.Utc : DateTimeKind.Local));
        }
        public DateTime GetDbDateTime(DateTime fallback, bool utc = false)
        {
            return GetDbDateTime(fallback, SapDatabase, utc);
        }
        /// <summary>
        /// Logs a failed query but still returns the fallback whenever no value came back, so
        /// callers always get a usable date.
        /// </summary>
        private DateTime GetDbDateTime(DateTime fallback, IDatabase database, bool utc)
        {
            ScalarResult<DateTime> dateRes = database.RunScalarQuery<DateTime>("SELECT GET" + (utc ? "UTC" : "") + "DATE() FROM DUMMY");
            LogFailedGetSuccess(dateRes);
            if (!dateRes.HasValue)
            {
                return fallback;
            }
            return DateTime.SpecifyKind(dateRes.Value, utc ? DateTimeKind.Utc : DateTimeKind.Local);
        }

        /// <summary>
        /// On HANA, unloads each named table whose total column-store memory is strictly above
        /// threshold and maps each unloaded table to its size. With threshold 1000 and sizes 1500
        /// and 800, only the first is unloaded and the result is {first: 1500}.
        /// </summary>
        public Result<Dictionary<string, long>> UnloadTablesIfMemoryThreshold(IDatabase database, long threshold, params string[] tables)
        {
            Dictionary<string, long> unloaded = new Dictionary<string, long>(tables.Length);
            if (database.GetDatabaseType() != QualaroDbType.Hana)
            {
                // MS SQL probably doesn't need this
                return Result.Wrap(unloaded);
            }
            if (tables.Length < 1)
            {
                return Result.Wrap(unloaded); // Nothing to unload
            }
            // One placeholder per table is generated after the schema placeholder, so the
            // parameters are the schema name followed by the tables in order.
            Query sql = ("SELECT MEMORY_SIZE_IN_TOTAL AS \"Size\", TABLE_NAME AS \"Table\"" +
                "\r\nFROM M_CS_TABLES " +
                "\r\nWHERE SCHEMA_NAME=? " +
                "\r\nAND TABLE_NAME IN (" + Query.PlaceholderList(tables.Length) + ")").AddParams(database.GetDatabaseName()).AddParams((object[])tables);
            BufferedResultIterator checkRes = database.RunQuery(sql);
            if (!checkRes.Success)
            {
                return LogErrorGetResult(checkRes, unloaded);
            }
            foreach (Row row in checkRes)
            {
                long memorySize = row.Get<long>("Size");
                if (memorySize > threshold)
                {
                    string table = row.Get<string>("Table");
                    // The schema and table names are double-quoted and the table name is taken
                    // from the query result.
                    CommandResult unloadRes = database.RunNonQuery("UNLOAD \"" + database.GetDatabaseName() + "\".\"" + table + "\"");
                    if (!unloadRes.Success)
                    {
                        // The first failed unload stops the loop, and the result carries the
                        // tables unloaded so far.
                        return LogErrorGetResult(unloadRes, unloaded);
                    }
                    unloaded[table] = memorySize;
                }
            }
            return Result.Wrap(unloaded);
        }
    }
}
