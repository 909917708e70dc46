/*
 * Builds and runs the SQL this data layer uses for stored files, full-text search setup, and
 * filter fragments for SAP objects. The file methods read rows of [@QUALARO_FILES] on the Qualaro
 * database and delete them there, checking the SAP database's archive and attachment tables inside
 * one RunInTransaction call over both databases. The full-text methods enable, create, check and
 * drop MSSQL catalogs and their indexes, or create HANA full-text indexes, and return success
 * early where the database type does not apply. The generators turn an object type, key values and
 * an optional alias into bracketed select items or parameterized WHERE fragments. Each filter
 * falls back to " (1=1) " when it has nothing to filter on, so callers can join fragments with AND
 * without checking. Failures come back as Result objects, and many are logged through
 * LogErrorGetResult or WrapOrLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Handles basic queries to Database
    /// </summary>
    public partial class DatabaseQueries : DatabaseController
    {
        #region Files

        internal Result<byte[]> SelectFromFiles(int fileId, IDatabase qualaroDatabase)
        {
            // Reads the encoded content and the Remark column for one DocEntry; Decode below needs
            // both values.
            Query query = "SELECT [U_File], [Remark] FROM [@QUALARO_FILES] WHERE [DocEntry]=?";
            query.AddParams(fileId);
            BufferedResultIterator rowsIt = qualaroDatabase.RunQuery(query);
            // A failed query is logged and returned with a null payload.
            if (!rowsIt.Success)
            {
                return LogErrorGetResult(rowsIt, default(byte[]));
            }
            // The DocEntry must match exactly one row. Zero rows and several rows are both
            // failures, and the message includes the row count.
            if (rowsIt.RowCount < 1)
            {
                return Result.Fail($"No entries for file id {fileId}", default(byte[]));
            }
            if (rowsIt.RowCount > 1)
            {
                return Result.Fail($"Multiple entries for file id {fileId} ({rowsIt.RowCount} rows)", default(byte[]));
            }
            Row row = rowsIt[0];
            // Decode takes the stored string and Remark and produces the byte array. A missing
            // column value reaches it as null.
            return BinaryStringConverter.Decode(row.Get("U_File", (string)null), row.Get("Remark", (string)null));
        }

        internal Result<bool> DeleteFileIfUnused(int fileId)
        {
            // Ids below 1 are answered with false without opening a transaction.
            if (fileId < 1)
            {
                return Result.Wrap(false);
            }
            // The lambda writes this flag, and the last argument to WrapOrLog reads it. C#
            // evaluates arguments left to right, so RunInTransaction has already run the lambda
            // and the flag holds its final value.
            bool fileIsPartOfTable = false;
            // Each database gets its own transaction at ReadCommitted. The SHA1 lookup and the
            // delete run on the Qualaro side; the usage check runs on the SAP side.
            return WrapOrLog(RunInTransaction(QualaroDatabase, SapDatabase,
                (Func<Transaction, Transaction, Result>) ((qualaroTransaction, sapTransaction) =>
                {
                    Query query = "SELECT [U_SHA1] FROM [@QUALARO_FILES] WHERE [DocEntry]=?".AddParams(fileId);
                    ScalarResult<string> sha1Result = qualaroTransaction.RunScalarQuery<string>(query);
                    if (!sha1Result.Success)
                    {
                        return sha1Result;
                    }
                    // No row for the id counts as success with nothing to delete, and the flag
                    // stays false.
                    if (!sha1Result.HasValue)
                    {
                        return Result.SuccessResult;
                    }
                    // File has SHA1 => it is part of files table
                    if (Strings.IsNullOrEmpty(sha1Result.Value))
                    {
                        return Result.SuccessResult;
                    }
                    // The row exists from here on, so every later early return leaves the flag
                    // true.
                    fileIsPartOfTable = true;
                    // Yields 1 when either table has a row with this U_FileId and 0 otherwise. The
                    // id is supplied twice, once for each placeholder.
                    query = "SELECT CASE WHEN EXISTS ( SELECT 1 FROM [@QUALARO_ARCHIVE] WHERE [U_FileId] = ? " +
                                    "UNION SELECT 1 FROM [@QUALARO_ATTACHMENTS] WHERE [U_FileId] = ?"
                            + " ) THEN 1 ELSE 0 END FROM DUMMY".AddParams(fileId, fileId);
                    ScalarResult<int> isUsedResult = sapTransaction.RunScalarQuery<int>(query);
                    if (!isUsedResult.Success)
                    {
                        return isUsedResult;
                    }
                    // A usage query that returns no value becomes a failed QueryResult, and the
                    // file is kept.
                    if (!isUsedResult.HasValue)
                    {
                        return new QueryResult(false, "Scalar query had no result", null, isUsedResult.Query);
                    }
                    // Any reference keeps the file, and the result is success with the flag true.
                    if (isUsedResult.Value > 0)
                    {
                        return Result.SuccessResult;
                    }
                    Result deleteResult = qualaroTransaction.RunNonQuery("DELETE FROM [@QUALARO_FILES] WHERE [DocEntry]=?".AddParams(fileId));
                    // Only a successful delete clears the flag. A failed delete result is returned
                    // as is and the flag stays true.
                    if (deleteResult.Success)
                    {
                        fileIsPartOfTable = false;
                    }
                    return deleteResult;
                }), IsolationLevel.ReadCommitted), fileIsPartOfTable);
        }

        /// <summary>
        /// Returns the DocEntry of a stored file whose bytes equal data, or -1. The SHA1 only
        /// narrows the candidates: each candidate is decoded and compared byte for byte, so
        /// different contents that share a hash are not confused. The first full match wins.
        /// </summary>
        public Result<int> FindFileId(byte[] data)
        {
            Result<string> sha1Result = Memory.GetSha1(data);
            if (!sha1Result.Success)
            {
                return LogErrorGetResult<int>(sha1Result, -1);
            }
            string sha1 = sha1Result.Value;
            using ActiveResultIterator filesRowsIt = QualaroDatabase.RunQueryLazy("SELECT [DocEntry], [U_File], [Remark] FROM [@QUALARO_FILES] WHERE [U_SHA1]=?".AddParams(sha1));
            // The lazy iterator is disposed by the using declaration when the method exits,
            // including on the early return inside the loop.
            if (!filesRowsIt.Success)
            {
                return LogErrorGetResult<int>(filesRowsIt, -1);
            }
            foreach (Row row in filesRowsIt)
            {
                Result<byte[]> entryDataResult = BinaryStringConverter.Decode(row.Get("U_File", (string)null),
                    row.Get("Remark", (string)null));
                byte[] entryData = entryDataResult.Value;
                // Lengths are compared first, so 10 stored bytes against 12 given bytes skip the
                // byte loop entirely.
                bool equal = (data.Length == entryData.Length);
                if (equal)
                {
                    // The loop condition also tests equal, so the loop stops at the first
                    // differing byte.
                    for (int i = 0; i < data.Length && equal; ++i)
                    {
                        if (data[i] != entryData[i])
                        {
                            equal = false;
                        }
                    }
                    if (equal)
                    {
                        return Result.Wrap(row.Get("DocEntry", 0));
                    }
                }
            }
            // No candidate matched. This -1 is wrapped as a successful result, unlike the logged
            // failures above, which also carry -1.
            return Result.Wrap(-1);
        }

        #endregion Files

        #region FullText

        /// <summary>
        /// Sets up the MSSQL full-text catalogs ArchiveCatalog and AttachmentCatalog, with one
        /// index each, on the SAP database. On HANA it does nothing and succeeds. With
        /// dropOldCatalogs, an existing catalog and all its indexes are dropped and rebuilt;
        /// without it, an existing catalog and its index are left untouched. The first failing step
        /// is returned to the caller unlogged.
        /// </summary>
        public Result CreateCatalogFullTextSearch(bool dropOldCatalogs = false)
        {
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                return Result.SuccessResult;
            }

            // Full-text has to be enabled for the database before catalogs are created, and a
            // failure here stops the whole setup.
            CommandResult commandResult = SapDatabase.RunNonQuery("EXEC sp_fulltext_database 'enable'");

            if (!commandResult.Success)
            {
                return commandResult;
            }

            QueryResult<bool> archiveBoolResult = DoesMssqlFulltextCatalogExist("ArchiveCatalog", SapDatabase);

            if (!archiveBoolResult.Success)
            {
                return archiveBoolResult;
            }

            bool archiveCatalogExists = archiveBoolResult.Value;

            Query query;
            CommandResult archiveResult;

            // DropFulltextIndexesAndCatalog removes every index bound to the catalog before the
            // catalog itself.
            if (dropOldCatalogs && archiveCatalogExists)
            {
                QueryResult dropResult = DropFulltextIndexesAndCatalog("ArchiveCatalog", SapDatabase);

                if (!dropResult.Success)
                {
                    return dropResult;
                }

                // Marking the catalog as absent sends the flow into the create branch below.
                archiveCatalogExists = false;
            }

            if (!archiveCatalogExists)
            {
                query = "CREATE FULLTEXT CATALOG ArchiveCatalog";

                archiveResult = SapDatabase.RunNonQuery(query);

                if (!archiveResult.Success)
                {
                    return archiveResult;
                }

                // The index is created only together with a new catalog. It is keyed on the
                // table's KCKS_ARCHIVE_PR index and covers file name, dictionary, reference and
                // remark. CHANGE_TRACKING AUTO makes SQL Server keep the index in step with row
                // changes.
                query = @"
CREATE FULLTEXT INDEX ON [@QUALARO_ARCHIVE]
	(
		[U_FileName] Language 0X0, 
		[U_Dictionary] Language 0X0,
		[U_Reference] Language 0X0,
        [Remark] Language 0X0
	)
	KEY INDEX KCKS_ARCHIVE_PR ON ArchiveCatalog
	WITH CHANGE_TRACKING AUTO";
                
                archiveResult = SapDatabase.RunNonQuery(query);
                
                if (!archiveResult.Success)
                {
                    return archiveResult;
                }
            }

            // The attachment catalog goes through the same check, optional drop and create steps.
            // It is reached only if every archive step above succeeded.
            QueryResult<bool> attachmentBoolResult = DoesMssqlFulltextCatalogExist("AttachmentCatalog", SapDatabase);

            if (!attachmentBoolResult.Success)
            {
                return attachmentBoolResult;
            }

            bool attachmentCatalogExists = attachmentBoolResult.Value;

            if (dropOldCatalogs && attachmentCatalogExists)
            {
                QueryResult dropResult = DropFulltextIndexesAndCatalog("AttachmentCatalog", SapDatabase);

                if (!dropResult.Success)
                {
                    return dropResult;
                }

                attachmentCatalogExists = false;
            }

            // The catalog exists and was not dropped, so nothing is left to do.
            if (attachmentCatalogExists)
            {
                return Result.SuccessResult;
            }
            query = "CREATE FULLTEXT CATALOG AttachmentCatalog";

            archiveResult = SapDatabase.RunNonQuery(query);

            if (!archiveResult.Success)
            {
                return archiveResult;
            }

            // Only file name and dictionary are indexed for attachments, keyed on
            // KCKS_ATTACHMENTS_PR.
            query = @"
CREATE FULLTEXT INDEX ON [@QUALARO_ATTACHMENTS]
	(
		[U_FileName] Language 0X0, 
		[U_Dictionary] Language 0X0
	)
	KEY INDEX KCKS_ATTACHMENTS_PR ON AttachmentCatalog
	WITH CHANGE_TRACKING AUTO";

            archiveResult = SapDatabase.RunNonQuery(query);

            if (!archiveResult.Success)
            {
                return archiveResult;
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Asks CheckIfHasResult whether sys.fulltext_catalogs has a row with this name. The name
        /// is passed as a parameter.
        /// </summary>
        private QueryResult<bool> DoesMssqlFulltextCatalogExist(string catalogName, IDatabase database)
        {
            return CheckIfHasResult("SELECT 1 FROM [sys].[fulltext_catalogs] WHERE [name] = ?".AddParams(catalogName),
                database);
        }

        /// <summary>
        /// Drops the named catalog with all its indexes through the caller's transaction and logs a
        /// failure.
        /// </summary>
        [Obsolete("Should not be accessed from outside the DBMS")]
        public Result DropFulltextCatalog(Transaction transaction, string tableName, string catalogName)
        {
            Result dropResult = DropFulltextIndexesAndCatalog(catalogName, transaction);

            return LogErrorGetResult(dropResult);
        }

        /// <summary>
        /// Drops both MSSQL catalogs with their indexes, archive first. If that step fails, the
        /// attachment catalog is left in place. On HANA nothing is done.
        /// </summary>
        public Result RemoveCatalogFullTextSearch()
        {
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                return Result.SuccessResult;
            }

            QueryResult dropArchiveResult = DropFulltextIndexesAndCatalog("ArchiveCatalog", SapDatabase);

            if (!dropArchiveResult.Success)
            {
                return LogErrorGetResult(dropArchiveResult);
            }

            QueryResult dropAttachmentResult = DropFulltextIndexesAndCatalog("AttachmentCatalog", SapDatabase);

            return WrapOrLog(dropAttachmentResult);
        }

        /// <summary>
        /// Finds every table whose full-text index uses the catalog, drops each of those indexes,
        /// then drops the catalog. SQL Server refuses to drop a catalog that still holds indexes.
        /// Stops at the first failing statement.
        /// </summary>
        private QueryResult DropFulltextIndexesAndCatalog(string catalogName, IDatabase database)
        {
            Query query = @"SELECT DISTINCT OBJECT_NAME(U.[object_id])
FROM [sys].[fulltext_index_catalog_usages] U
INNER JOIN [sys].[fulltext_catalogs] C ON C.[fulltext_catalog_id]=U.[fulltext_catalog_id]
WHERE C.[name]=?".AddParams(catalogName);

            BufferedResultIterator tableNamesResult = database.RunQuery(query);

            if (!tableNamesResult.Success)
            {
                return tableNamesResult;
            }

            foreach (Row row in tableNamesResult)
            {
                string tableName = row.Get<string>(0);
                // Table names are bracket-quoted with every ] doubled, so a name like a]b becomes
                // [a]]b].
                Query dropIndexQuery = "DROP FULLTEXT INDEX ON [" + tableName?.Replace("]", "]]") + "]";

                CommandResult dropIndexResult = database.RunNonQuery(dropIndexQuery);

                if (!dropIndexResult.Success)
                {
                    return dropIndexResult;
                }
            }

            // The catalog name is quoted the same way before the final drop.
            Query dropQuery = "DROP FULLTEXT CATALOG [" + catalogName?.Replace("]", "]]") + "]";

            return database.RunNonQuery(dropQuery);
        }

        #endregion FullText

        /// <summary>
        /// Builds one ? per name, so three names give IN (?, ?, ?), and counts the distinct
        /// matching catalogs. The result is true only when that count equals the array length.
        /// Duplicate names, such as {"A", "A"}, count 1 against a length of 2 and yield false.
        /// </summary>
        public Result<bool> CheckFullTextCatalogInstallation(string[] catalogs)
        {
            Query query = ("SELECT COUNT(DISTINCT [name]) FROM sys.fulltext_catalogs WHERE [name] IN (" + string.Join(", ", catalogs.Select(c => "?")) + ")").AddParams(catalogs);

            ScalarResult<int> foundResult = SapDatabase.RunScalarQuery<int>(query);

            return WrapOrLogScalar(foundResult, (int value) => value == catalogs.Length, false);
        }

        /// <summary>
        /// HANA is reported as true without a query. On MSSQL,
        /// FullTextServiceProperty('IsFullTextInstalled') must return exactly 1.
        /// </summary>
        public Result<bool> CheckFullTextSearch()
        {
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                return Result.Wrap(true);
            }

            Query query = "SELECT FullTextServiceProperty('IsFullTextInstalled')";

            ScalarResult<int> checkResult = SapDatabase.RunScalarQuery<int>(query);

            return WrapOrLogScalar(checkResult, (int value) => value == 1, false);
        }

        /// <summary>
        /// Creates the four HANA full-text indexes described below on the archive and attachment
        /// tables. An index is skipped when its name is already listed for its table in
        /// FULLTEXT_INDEXES of the current schema. Each index has fuzzy search and text analysis
        /// with the EXTRACTION_CORE configuration, and reads the language of each row from the
        /// LanguageColumn given, U_Language for all four.
        /// </summary>
        public Result CreateFullTextSearchIndexOnHana()
        {
            void createIndex(
                string schemaName,
                string indexName, string tableName, 
                string indexColumn, string languageColumn)
            {
                // Schema, index, table and column names go into double-quoted identifiers. They
                // come from the fixed descriptions below and the database name.
                Query q = $@"
CREATE FULLTEXT INDEX ""{schemaName}"".""{indexName}"" 
	ON ""{schemaName}"".""{tableName}""(""{indexColumn}"")
FUZZY SEARCH INDEX ON 
TEXT ANALYSIS ON
CONFIGURATION 'EXTRACTION_CORE' 
LANGUAGE COLUMN ""{languageColumn}"";";

                CommandResult r = SapDatabase.RunNonQuery(q);

                if (!r.Success)
                {
                    LogErrorGetResult(r);
                }
            }

            // The database name is used as the schema name, both for the lookup and for creating
            // the indexes.
            string schema = SapDatabase.DbName;

            Query qFetchCreatedIndices = @"
SELECT 
    ""TABLE_NAME"",
    ""INDEX_NAME""
FROM ""FULLTEXT_INDEXES"" 
WHERE ""SCHEMA_NAME"" = ?".AddParams(schema);

            BufferedResultIterator fetchIt = SapDatabase.RunQuery(qFetchCreatedIndices);

            if (!fetchIt.Success)
            {
                return LogErrorGetResult(fetchIt);
            }

            // Maps each table name to the set of index names it already has. For example,
            // @QUALARO_ARCHIVE -> {ArchiveRemarkIndex} means only the other three descriptions are
            // created.
            Dictionary<string, HashSet<string>> createdIndices = new Dictionary<string, HashSet<string>>();

            foreach (Row fetchRow in fetchIt)
            {
                string tableName = fetchRow.Get<string>("TABLE_NAME");
                HashSet<string> indices;

                // Creates the set on the first row seen for a table and reuses it for later rows.
                if (!createdIndices.ContainsKey(tableName))
                {
                    indices = createdIndices[tableName] = new HashSet<string>();
                }
                else
                {
                    indices = createdIndices[tableName];
                }

                string indexName = fetchRow.Get<string>("INDEX_NAME");

                indices.Add(indexName);
            }

            var indexDescriptions = new[]
            {
                new {IndexName = "ArchiveDictionaryIndex", Table = "@QUALARO_ARCHIVE", IndexColumn = "U_Dictionary", LanguageColumn = "U_Language"},
                new {IndexName = "ArchiveReferenceIndex", Table = "@QUALARO_ARCHIVE", IndexColumn = "U_Reference", LanguageColumn = "U_Language"},
                new {IndexName = "ArchiveRemarkIndex", Table = "@QUALARO_ARCHIVE", IndexColumn = "Remark", LanguageColumn = "U_Language"},
                new {IndexName = "AttachmentsDictionaryIndex", Table = "@QUALARO_ATTACHMENTS", IndexColumn = "U_Dictionary", LanguageColumn = "U_Language"},
            };

            // Matches both table and index name, so an index with the same name on another table
            // does not count.
            foreach (var id in indexDescriptions.Where(d => !createdIndices.ContainsKey(d.Table) || !createdIndices[d.Table].Contains(d.IndexName)))
            {
                createIndex(schema, id.IndexName, id.Table, id.IndexColumn, id.LanguageColumn);
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Resolves the object type to its table definition and returns the primary column names in
        /// the order the definition gives them. An unregistered table yields an empty array instead
        /// of a failure.
        /// </summary>
        public string[] GetPrimaryColumns(QualaroObjTypes objType)
        {
            Result<Table> tableResult = TableDefinitionBase.GetTable(LookUp.GetTableName(objType));
            if (!tableResult.Success)
            {
                return Array.Empty<string>();
            }
            return tableResult.Value.GetPrimaryColumns().Select(c => c.Name)
                .ToArray();
        }

        /// <summary>
        /// Builds one select-list item: [alias].[field], optionally wrapped in CAST, then AS
        /// [asName]. An empty fieldName uses the raw ifEmpty expression instead, so a null field
        /// with ifEmpty "NULL" and asName "X" gives NULL AS [X]. The field "DocNum" with alias "T"
        /// and castAs "NVARCHAR(20)" gives CAST([T].[DocNum] AS NVARCHAR(20)) AS [X].
        /// </summary>
        private string GenerateSelectField(string fieldName, string asName, string ifEmpty, string alias, string castAs = null)
        {
            // A whitespace-only asName adds no AS clause at all.
            string asNameField = Strings.IsNullOrWhiteSpace(asName) ? "" : " AS [" + asName + "]";
            
            if (Strings.IsNullOrEmpty(fieldName))
            {
                return ifEmpty + asNameField;
            }

            string field = "[" + fieldName + "]";

            if (!Strings.IsNullOrEmpty(alias))
            {
                field = "[" + alias + "]." + field;
            }

            if (Strings.IsNullOrEmpty(castAs))
            {
                return field + asNameField;
            }

            return "CAST(" + field + " AS " + castAs + ")" + asNameField;
        }

        /// <summary>
        /// Emits CASE WHEN field != notEqualValue THEN field ELSE elseField END, with the alias
        /// applied to both columns. For example, A, B, alias T, value 0 and asName C give CASE WHEN
        /// [T].[A] != 0 THEN [T].[A] ELSE [T].[B] END  AS [C]. An empty field name on either side,
        /// or a missing notEqualValue, falls back to ifEmpty.
        /// </summary>
        private string GenerateSelecteCaseWhenNotEqualField(string fieldName, string elseFieldName, string asName, string ifEmpty, string alias, int? notEqualValue)
        {
            string asNameField = Strings.IsNullOrWhiteSpace(asName) ? "" : " AS [" + asName + "]";
            
            if (Strings.IsNullOrEmpty(fieldName) || Strings.IsNullOrEmpty(elseFieldName))
            {
                return ifEmpty + asNameField;
            }

            string field = "[" + fieldName + "]", elseField = "[" + elseFieldName + "]";

            if (!Strings.IsNullOrEmpty(alias))
            {
                field = "[" + alias + "]." + field;
            }
            if (!Strings.IsNullOrEmpty(alias))
            {
                elseField = "[" + alias + "]." + elseField;
            }

            if (notEqualValue.HasValue)
            {
                return string.Format("CASE WHEN {0} != {1} THEN {2} ELSE {3} END {4}", field, notEqualValue, field, elseField, asNameField);
            }

            return ifEmpty + asNameField;
        }


        /// <summary>
        /// Produces the PrimaryKey1 and PrimaryKey2 select items from the table's primary columns.
        /// The cast to NVARCHAR(254) gives int and string keys the same text type. With one key
        /// column PrimaryKey2 is NULL. With zero or more than two columns the items fall back to ''
        /// and NULL.
        /// </summary>
        private string GenerateKeyFields(QualaroObjTypes objType, string alias = "SAP")
        {
            string[] columns = GetPrimaryColumns(objType);

            switch (columns.Length)
            {
                case 1:
                    return " CAST([" + alias + "].[" + columns[0] + "] AS NVARCHAR(254)) AS [PrimaryKey1], NULL AS [PrimaryKey2] ";
                case 2:
                    return " CAST([" + alias + "].[" + columns[0] + "] AS NVARCHAR(254)) AS [PrimaryKey1], CAST([" + alias + "].[" + columns[1] + "] AS NVARCHAR(254)) AS [PrimaryKey2] ";
            }
            return " '' AS [PrimaryKey1], NULL AS [PrimaryKey2] ";
        }

        /// <summary>
        /// The object type's distribution rule column becomes OcrCode1, and OcrCode2 to OcrCode5
        /// are taken by fixed name from the same alias. Types without such a column get five NULL
        /// items, so the select list keeps the same five columns either way.
        /// </summary>
        private string GenerateDistributionRuleFields(QualaroObjTypes objType, string alias)
        {
            string ocrCodeFieldName = LookUp.GetDistributionRuleFieldName(objType);

            if (!string.IsNullOrWhiteSpace(ocrCodeFieldName))
            {
                return " [" + alias + "].[" + ocrCodeFieldName + "] AS [OcrCode1], [" + alias + "].[OcrCode2], [" + alias + "].[OcrCode3], [" + alias + "].[OcrCode4], [" + alias + "].[OcrCode5] ";
            }

            return " NULL AS [OcrCode1], NULL AS [OcrCode2], NULL AS [OcrCode3], NULL AS [OcrCode4], NULL AS [OcrCode5] ";
        }

        /// <summary>
        /// Wraps TryGeneratePrimaryKeyWhereClause and logs a warning on failure. It returns the
        /// Query carried by the result whether or not the call succeeded.
        /// </summary>
        public Query GeneratePrimaryKeyWhereClause(SboId id, string alias = null)
        {
            Result<Query> queryResult = TryGeneratePrimaryKeyWhereClause(id, alias);
            if (!queryResult.Success)
            {
                Logger.Warning($"Unable to generate query for id: {id}{Environment.NewLine}{queryResult.GetFormattedMessage()}");
            }
            return queryResult.Value;
        }

        /// <summary>
        /// Builds ([table].[col1]=? AND [table].[col2]=?) with one parameter per primary column,
        /// taking the values from id.Keys by position. Int columns get their key parsed to int;
        /// other column types get the string. For example, alias "T" and keys {"12", "3"}, with an
        /// Int first column, give ([T].[c1]=? AND [T].[c2]=?) with parameters 12 and "3".
        /// </summary>
        public Result<Query> TryGeneratePrimaryKeyWhereClause(SboId id, string alias = null)
        {
            string tableName = LookUp.GetTableName(id.ObjType);
            if (tableName == null)
            {
                // Failed results still carry a placeholder Query text that names the problem, and
                // GeneratePrimaryKeyWhereClause hands it back to its caller.
                return Result.Fail(string.Format("Unknown table: {0}", (int) id.ObjType), (Query) $" ('Unknown table: {(int)id.ObjType}') ");
            }
            var tableResult = TableDefinitionBase.GetTable(tableName);
            if (!tableResult.Success)
            {
                return Result.Fail(string.Format("Unregistered table: {0} ({1})", tableName, (int)id.ObjType), (Query) (" ('Unregistered table: " + (int)id.ObjType + "') "));
            }
            List<Column> columns = tableResult.Value.GetPrimaryColumns().ToList();
            string[] values = id.Keys;
            object[] parameters = new object[columns.Count];
            // The alias replaces the table name only in the generated text; the table definition
            // was already looked up by the real name.
            string primaryTable = Strings.IsNullOrWhiteSpace(alias) ? tableName : alias;
            StringBuilder queryStr = new StringBuilder();
            queryStr.Append(" (");
            for (int i = 0; i < columns.Count; ++i)
            {
                if (i > 0)
                {
                    queryStr.Append(" AND ");
                }
                queryStr.Append("[").Append(primaryTable).Append("].[").Append(columns[i].Name).Append("]=?");
                // Keys beyond the column count are ignored. With fewer keys than columns, the
                // method fails at the first column without a value.
                if (i < values.Length)
                {
                    if (columns[i].Type == OdbcType.Int)
                    {
                        // A non-numeric key for an Int column, such as "A1", fails instead of
                        // being sent as text.
                        if (!int.TryParse(values[i], out int iKey))
                        {
                            return Result.Fail(string.Format("Key value invalid type for column {0} (index {1}): {2}",
                                columns[i].Name, i, values[i].QuoteOrNull()), new Query((" ('Key value invalid type for column " + i + "') ")));
                        }
                        parameters[i] = iKey;
                    }
                    else
                    {
                        parameters[i] = values[i];
                    }
                }
                else
                {
                    return Result.Fail(string.Format("Missing key value for column {0} (index {1})",
                        columns[i].Name, i), new Query((" ('Missing key value for column " + i + "') ")));
                }
            }
            queryStr.Append(") ");
            return Result.Wrap(new Query(queryStr.ToString()).AddParams(parameters));
        }

        /// <summary>
        /// Matches archive rows for an SAP object: U_ObjType is compared with an Int parameter,
        /// then the key conditions follow after AND. The alias is trimmed of brackets and double
        /// quotes at both ends and bracketed again, so T, [T] and "T" all give [T].
        /// </summary>
        public Query GenerateB1ToArchiveIdWhereClause(SboId sboId, string alias = null)
        {
            string namedTableName = Strings.IsNullOrEmpty(alias) ? null : "[" + alias?.Trim(new[] { '[', ']', '"' }) + "].";
            Query query = new Query();
            query.Text(namedTableName, "[", "U_ObjType", "]=?")
                .Param(new OdbcParameter("ObjType", OdbcType.Int)
                {
                    Value = (int) sboId.ObjType
                });
            query.Text(" AND ")
                .Append(GenerateB1ToArchivePrimaryKeyWhereClause(sboId, alias));
            return query;
        }

        /// <summary>
        /// Compares U_PrimaryKey1, U_PrimaryKey2 and so on with the keys in order, each through an
        /// NVarChar parameter. A null key becomes IS NULL, because comparing with = to a NULL value
        /// matches no row in SQL. For example, keys {"5", null} give [U_PrimaryKey1]=? AND
        /// [U_PrimaryKey2] IS NULL.
        /// </summary>
        public Query GenerateB1ToArchivePrimaryKeyWhereClause(SboId sboId, string alias = null)
        {
            string namedTableName = Strings.IsNullOrEmpty(alias) ? null : "[" + alias?.Trim(new[] { '[', ']', '"' }) + "].";
            Query query = new Query();
            int index = 1;
            foreach (string value in sboId.Keys)
            {
                if (index > 1)
                {
                    query.Text(" AND ");
                }
                query.Text(namedTableName, "[U_PrimaryKey", index.ToString(), "]");
                if (value is null)
                {
                    query.Text(" IS NULL");
                }
                else
                {
                    query.Text("=?")
                        .Param(new OdbcParameter("PrimaryKey" + index.ToString(), OdbcType.NVarChar)
                        {
                            Value = value
                        });
                }
                ++index;
            }
            return query;
        }

        /// <summary>
        /// Limits the type's document number column to an inclusive range, and either bound may be
        /// empty to leave that side open. An unknown table, or a type without a document number
        /// column, yields (1=1). A given alias replaces the table name only in the column
        /// reference, after the real name was used for the lookup.
        /// </summary>
        internal Query GenerateDocNumFilter(string table, string docNumFrom, string docNumTo, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string docNumFieldName = LookUp.GetDocNumFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(docNumFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    // Starting from 1=1 lets each optional bound be added with AND. A lower bound
                    // alone gives ( 1=1  AND [T].[field] >= ? ) with one parameter, and two empty
                    // bounds give ( 1=1 ).
                    Query query = " ( 1=1 ";
                    if (!string.IsNullOrEmpty(docNumFrom))
                    {
                        query += " AND [" + table + "].[" + docNumFieldName + "] >= ? ";
                        query.AddParams(docNumFrom);
                    }
                    if (!string.IsNullOrEmpty(docNumTo))
                    {
                        query += " AND [" + table + "].[" + docNumFieldName + "] <= ? ";
                        query.AddParams(docNumTo);
                    }
                    query += ") ";
                    return query;
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Unlike the other filters, this one has no alias parameter and always qualifies the
        /// column with the table name. An empty cardCode also returns (1=1).
        /// </summary>
        internal Query GenerateCardCodeFilter(string table, string cardCode)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string customerFieldName = LookUp.GetCustomerFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(customerFieldName) && !string.IsNullOrEmpty(cardCode))
                {
                    Query query = " [" + table + "].[" + customerFieldName + "] = ? ";
                    query.AddParams(cardCode);
                    return query;
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Only the VAT bits of docProps matter. After masking with VatMask, VatGreaterZero gives
        /// &gt; 0 and VatZero gives = 0; any other masked value yields (1=1). The comparisons are
        /// written as literals, so the fragment has no parameters.
        /// </summary>
        internal Query GenerateDocPropsFilter(string table, DocProps docProps, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string vatFieldName = LookUp.GetVatFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(vatFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    switch (docProps & DocProps.VatMask)
                    {
                        case DocProps.VatGreaterZero:
                            return " [" + table + "].[" + vatFieldName + "] > 0 ";
                        case DocProps.VatZero:
                            return " [" + table + "].[" + vatFieldName + "] = 0 ";
                    }
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Compares the type's status column with docStatus as a parameter. The method does not
        /// check docStatus itself, unlike GenerateCardCodeFilter, which returns (1=1) for an empty
        /// code.
        /// </summary>
        internal Query GenerateDocStatusFilter(string table, string docStatus, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string docStatusFieldName = LookUp.GetDocStatusFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(docStatusFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    Query query = " [" + table + "].[" + docStatusFieldName + "] = ? ";
                    query.AddParams(docStatus);
                    return query;
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Same shape as the status filter, against the column LookUp reports as the printed flag.
        /// </summary>
        internal Query GeneratePrintedFilter(string table, string printed, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string printedFieldName = LookUp.GetPrintedFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(printedFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    Query query = " [" + table + "].[" + printedFieldName + "] = ? ";
                    query.AddParams(printed);
                    return query;
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Same shape again, against the column LookUp reports as the canceled flag.
        /// </summary>
        internal Query GenerateCanceledFilter(string table, string canceled, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string canceledFieldName = LookUp.GetCanceledFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(canceledFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    Query query = " [" + table + "].[" + canceledFieldName + "] = ? ";
                    query.AddParams(canceled);
                    return query;
                }
            }
            return " (1=1) ";
        }

        /// <summary>
        /// Binds salesPersonCode as an int against the column LookUp reports for the sales partner
        /// code. Every int value, 0 included, produces a condition.
        /// </summary>
        internal Query GenerateSalesPersonFilter(string table, int salesPersonCode, string alias = null)
        {
            QualaroObjTypes? objType = LookUp.GetObjTypeByTableName(table);
            if (objType.HasValue)
            {
                string salesPartnerCodeFieldName = LookUp.GetSalesPartnerCodeFieldName(objType.Value);
                if (!string.IsNullOrWhiteSpace(salesPartnerCodeFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }
                    Query query = " [" + table + "].[" + salesPartnerCodeFieldName + "] = ? ";
                    query.AddParams(salesPersonCode);
                    return query;
                }
            }
            return " (1=1) ";
        }
    }
}
