/*
 * Builds and runs the archive search and reads or writes the add-on's setting tables. A search
 * flows from AddDocumentsBySearchQuery to CreateSearchQuery. That picks either the full-text
 * conditions, which use SearchStringToSearchCondition, or the LIKE conditions, which use
 * SplitSearchString. The chosen pair of WHERE fragments is pasted into a single query. The
 * remaining methods are mostly small reads and writes. They cover prefixes, user stamps, barcode
 * calibration DPI values, the DMS settings row with Code '-1', SQL function metadata and the
 * stored connection string. SetPrefixes and SetStamps replace their whole table by deleting and
 * then inserting inside one ReadCommitted transaction.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.SAP;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

using QUALARO.Globals.SAP.Enumerations;

#pragma warning disable CS0618 // Type or member is obsolete
namespace QUALARO.DBMS.Queries
{   
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Returns the archive condition and the attachment condition for a CONTAINS search, in
        /// that order. The archive one covers four columns, the attachment one covers two. If
        /// SearchStringToSearchCondition rejects the input, its message is passed on and no query
        /// is built.
        /// </summary>
        private Result<(Query, Query)> CreateQueryConditionsForFullTextSearch(string searchString)
        {
            Result<string> updatedSearchStringResult = SearchStringToSearchCondition(searchString);
            if (!updatedSearchStringResult.Success)
            {
                return Result.Fail<(Query, Query)>(updatedSearchStringResult.Message);
            }

            // The raw input is kept because the integer check below must see the user's text, not
            // the converted CONTAINS expression with its added quotes and connectives.
            string plainSearchString = searchString;
            searchString = updatedSearchStringResult.Value;

            Query archiveSearchQuery =
                @"
                -- CreateQueryConditionsForFullTextSearch
                ( 
                    CONTAINS( ([A].[U_Dictionary], [A].[U_FileName], [A].[U_Reference], [A].[Remark]) , ?)"
                .AddParams(searchString);

            // For input such as "1234", the archive condition becomes "( CONTAINS(...) OR
            // [A].[DocEntry] = 1234 )", so a search can also hit an archive id directly.
            // Attachments get no id match.
            if (Int32.TryParse(plainSearchString, out int primaryKey))
            {
                archiveSearchQuery +=
                    " OR [A].[DocEntry] = ? "
                    .AddParams(primaryKey);
            }

            // Closes the parenthesis opened in the first fragment, so the optional OR stays
            // grouped when the fragment is pasted after a WHERE.
            archiveSearchQuery +=
                @"
                )";

            Query attachmentSearchQuery =
                @"
                -- CreateQueryConditionsForFullTextSearch
                (
                    CONTAINS( ([ATT].[U_Dictionary], [ATT].[U_FileName]) , ?)
                )"
                .AddParams(searchString);

            return Result.Wrap((archiveSearchQuery, attachmentSearchQuery));
        }

        /// <summary>
        /// Turns user text into a CONTAINS search condition. Null or whitespace input, or input in
        /// which SearchStringConditionPattern finds nothing, yields a failure. CreateSearchQuery
        /// passes that failure up, so no query runs.
        /// </summary>
        private Result<string> SearchStringToSearchCondition(string searchString)
        {
            if (searchString.IsNullOrWhiteSpace())
            {
                return Result.Fail<string>("The search string is null, empty or whitespace. No archive search should be executed. Search string: " + searchString);
            }

            if (!RegexPatterns.SearchStringConditionPattern.IsMatch(searchString))
            {
                return Result.Fail<string>("Could not extract anything to convert to proper search condition. No archive search should be executed. Search string: " + searchString);
            }

            // Each regex match that IsAndOrOr accepts is kept as typed, and every other match has
            // its quotes adjusted and is wrapped. The token array then goes through FillBetween
            // with "AND" and the IsAndOrOr test, then through FillBetween with a single space, and
            // the pieces are joined with no separator.
            return Result.Wrap(
                    string.Concat(
                    RegexPatterns.SearchStringConditionPattern
                        .Matches(searchString)
                        .Cast<Match>()
                        .Select(
                            match => match.ToString().IsAndOrOr() ?
                                        match.ToString() :
                                        match.ToString().AdjustQuotes().FullyWrap()
                        )
                        .ToArray()
                        .FillBetween("AND", SearchStringExtensions.IsAndOrOr)
                        .ToArray()
                        .FillBetween(" ")
                        .ToArray()
                    )
                );
        }

        /// <summary>
        /// Builds LIKE-based conditions. Each search term becomes a parenthesised group of ORed
        /// LIKE checks, and groups are chained after the seed with AND, or with OR once an "OR"
        /// term has been seen.
        /// </summary>
        private (Query, Query) CreateQueryConditionsForLikeSearch(string searchString)
        {
            List<string> splittedSearchString = SplitSearchString(searchString);

            // The "(1=1)" seed lets every term be appended with a leading connective without
            // special-casing the first one. An empty term list leaves a condition that every row
            // satisfies.
            Query archiveSearchQuery = "(1=1) ";
            Query attachmentSearchQuery = "(1=1) ";

            bool isHana = SapDatabase.DatabaseType == QualaroDbType.Hana;

            // hasOR is never reset, so every term after the first "OR" is joined with OR. For
            // example, "a b OR c d" gives (1=1) AND a AND b OR c OR d, and SQL evaluates AND
            // before OR.
            bool hasOR = false;

            foreach (string searchEntry in splittedSearchString)
            {
                if (searchEntry == "OR")
                {
                    hasOR = true;
                    continue;
                }
                else if (hasOR)
                {
                    archiveSearchQuery += " OR ";
                    attachmentSearchQuery += " OR ";
                }
                else
                {
                    archiveSearchQuery += " AND ";
                    attachmentSearchQuery += " AND ";
                }

                // "*" is the user's wildcard and is mapped to SQL "%", and the value is wrapped in
                // "%" for a substring match. For example, "inv*24" becomes "%inv%24%".
                string searchVal = "%" + searchEntry.Replace('*', '%').Trim() + "%";

                Query archiveCondition;
                Query attachmentCondition;

                // On HANA, case-insensitivity comes from applying UPPER on both sides. On SQL
                // Server, the CI_AI collation below makes the comparison both case- and
                // accent-insensitive.
                if (isHana)
                {
                    archiveCondition =
                    @"
                        (
                            CAST([A].[DocEntry] AS nvarchar(11)) LIKE ?
                            OR
                            UPPER( [A].[U_Dictionary]) LIKE UPPER(?)
                            OR
                            UPPER(  [A].[U_Reference]) LIKE UPPER(?)
                            OR
                            UPPER( [A].[U_FileName]) LIKE UPPER(?)
                            OR
                            UPPER( [A].[Remark]) LIKE UPPER(?)
                        ) ";

                    attachmentCondition =
                    @"
                        (
                            UPPER( [ATT].[U_Dictionary]) LIKE UPPER(?)
                            OR
                            UPPER( [ATT].[U_FileName] ) LIKE UPPER(?)
                        ) ";
                }
                else
                {
                    string accentInsensitiveCollation = " COLLATE SQL_Latin1_General_CP1_CI_AI ";

                    archiveCondition =
                    @"
                        (
                            CAST([A].[DocEntry] AS nvarchar(11)) LIKE ?
                            OR
                            [A].[U_Dictionary] " + accentInsensitiveCollation + @"  LIKE ?
                            OR
                            [A].[U_Reference] " + accentInsensitiveCollation + @"   LIKE ?
                            OR
                            [A].[U_FileName] " + accentInsensitiveCollation + @"   LIKE ?
                            OR
                            [A].[Remark] " + accentInsensitiveCollation + @"   LIKE ?
                        ) ";


                    attachmentCondition =
                    @"
                        (
                            [ATT].[U_Dictionary] " + accentInsensitiveCollation + @" LIKE ?
                            OR
                            [ATT].[U_FileName] " + accentInsensitiveCollation + @"  LIKE ?
                        ) ";
                }

                // The parameter counts must equal the number of ? placeholders: five in the
                // archive condition and two in the attachment condition, all bound to the same
                // value. Adding a column to the SQL means changing these loop bounds.
                for (int i = 0; i < 5; i++)
                {
                    archiveCondition.AddParams(searchVal);
                }

                for (int i = 0; i < 2; i++)
                {
                    attachmentCondition.AddParams(searchVal);
                }

                archiveSearchQuery += archiveCondition;
                attachmentSearchQuery += attachmentCondition;
            }

            return (archiveSearchQuery, attachmentSearchQuery);
        }

        /// <summary>
        /// Runs the search and appends up to numberDocs documents to list. When list is already
        /// full and another row is read, it returns the ArchiveId of the last document added.
        /// Otherwise it returns 0, including on a logged failure. One extra row is requested so the
        /// limit can be reached. For example, with numberDocs 20, an empty list and 21 rows, 20 are
        /// added and the 21st row triggers a return of the 20th document's id.
        /// </summary>
        private Result<int> AddDocumentsBySearchQuery(ref List<Document> list, string searchString, int maxId, int numberDocs, bool isFulltextSearch, string sboUser, bool isSuperUser, List<int> userGroupIds)
        {
            Result<Query> searchQueryResult = CreateSearchQuery(searchString, maxId, numberDocs + 1, isFulltextSearch, sboUser, isSuperUser, userGroupIds);
            if (!searchQueryResult.Success)
            {
                return LogErrorGetResult(searchQueryResult, 0);
            }
            Query searchQuery = searchQueryResult.Value;

            int id = 0;

            BufferedResultIterator sqlCommandResult = SapDatabase.RunQuery(searchQuery);
            if (!sqlCommandResult.Success)
            {
                return LogErrorGetResult(sqlCommandResult, 0);
            }

            foreach (Row sqlRow in sqlCommandResult)
            {
                // The check counts every entry in list, including any the caller added before this
                // call, and runs before the next row is added.
                if (list.Count >= numberDocs)
                {
                    return Result.Wrap(id);
                }

                Document document = new Document
                {
                    ArchiveId = sqlRow.Get<int>("ArchiveId", default(int)),
                    ArchiveTypeId = (ArchiveType)sqlRow.Get<int>("U_ArchiveTypeId", default(int)),
                    CardCode = sqlRow.Get<string>("U_CardCode"),
                    CardName = sqlRow.Get<string>("CardName"),
                    FileName = sqlRow.Get<string>("U_FileName"),
                    Dictionary = sqlRow.Get<string>("U_Dictionary"),
                    ObjType = (QualaroObjTypes)sqlRow.Get<int>("U_ObjType", default),
                    PrimaryKey1 = sqlRow.Get<string>("U_PrimaryKey1"),
                    PrimaryKey2 = sqlRow.Get<string>("U_PrimaryKey2"),
                    ObjTypeName = sqlRow.Get<string>("U_Name"),
                    Reference = sqlRow.Get<string>("U_Reference"),
                    Remark = sqlRow.Get<string>("Remark")
                };

                id = document.ArchiveId;

                string inKeywords = sqlRow.Get<string>("InKeywords");
                string inFile = sqlRow.Get<string>("InFile");

                // InKeywords and InFile are the 'True' and 'False' strings produced by the CASE
                // expressions in CreateSearchQuery. When only InFile is 'True', the last branch
                // applies.
                if (inKeywords == "True" && inFile == "True")
                {
                    document.FoundIn = FoundIn.DocumentAndAttachment;
                }
                else if (inKeywords == "True")
                {
                    document.FoundIn = FoundIn.DocumentOnly;
                }
                else
                {
                    document.FoundIn = FoundIn.AttachmentOnly;
                }


                list.Add(document);
            }

            return Result.Wrap(0);
        }

        /// <summary>
        /// Builds the complete search query. T0 holds archive ids matched by the archive condition
        /// and T1 holds those matched through attachments. The FULL JOIN with DISTINCT gives each
        /// id once, with flags for where it matched. Those ids are then joined to the archive, the
        /// B1-to-archive link, object types and business partners.
        /// </summary>
        private Result<Query> CreateSearchQuery(string searchString, int maxId, int numberDocs, bool isFullText, string sboUser, bool isSuperUser, List<int> userGroupIds)
        {
            Query archiveSearchQuery;
            Query attachmentSearchQuery;

            if (isFullText)
            {
                Result< (Query, Query) > queryResult = CreateQueryConditionsForFullTextSearch(searchString);
                if (!queryResult.Success)
                {
                    return Result.Fail<Query>(queryResult.Message);
                }

                (archiveSearchQuery, attachmentSearchQuery) = queryResult.Value;
                
            }
            else
            {
                (archiveSearchQuery, attachmentSearchQuery) = CreateQueryConditionsForLikeSearch(searchString);
            }   

            // The {"..."} holes insert constant column and table names. numberDocs is placed into
            // the text directly rather than bound as a parameter.
            Query searchQuery = 
            $@"
SELECT TOP {numberDocs}
    [U].[ArchiveId] AS [ArchiveId],
    [A].[{"U_ArchiveTypeId"}],
    [BA].[{"U_CardCode"}],
    [BP].[{"CardName"}],
    [A].[{"U_FileName"}],
    CAST(A.[{"U_Dictionary"}] AS NVARCHAR(254)) AS [{"U_Dictionary"}],
    [BA].[{"U_ObjType"}],
    [BA].[{"U_PrimaryKey1"}],
    [BA].[{"U_PrimaryKey2"}],
    [OT].[{"U_Name"}],
    [U].[InKeywords],
    [U].[InFile],
    [A].[{"U_Reference"}],
    CAST([A].[{"Remark"}] AS NVARCHAR(254)) AS [{"Remark"}]
FROM
    (
	    SELECT DISTINCT
	    CAST(COALESCE(T0.[ArchiveId],T1.[ArchiveId]) AS INT) AS [ArchiveId],
	    CASE
            WHEN [T0].[ArchiveId] IS NULL
            THEN 'False'
            ELSE 'True'
        END
        AS [InKeywords],

	    CASE
            WHEN [T1].[ArchiveId] IS NULL
            THEN 'False'
            ELSE 'True'
        END
        AS [InFile]

	    FROM
		    (
                -- search ids in archive
			    SELECT A.[{"DocEntry"}] AS [ArchiveId]
			    FROM [{"@QUALARO_ARCHIVE"}] AS [A]
                WHERE
                ";
            // The condition fragments are appended in order with their parameters, archive first
            // and attachment second, so their ? placeholders come before the final DocEntry <= ?
            // placeholder.
            searchQuery += archiveSearchQuery + @"
             ) AS [T0]
	    FULL JOIN
		    (
                -- search ids in attachments
			    SELECT
                    [A].[DocEntry] AS [ArchiveId],
                    [ATT].[DocEntry] AS [AttachmentId]
			    FROM [@QUALARO_ARCHIVE] AS [A]
			    JOIN [@QUALARO_ATTACHMENTS] AS [ATT]
                    ON [ATT].[U_ArchiveId] = [A].[DocEntry]
                WHERE
                " + attachmentSearchQuery + @"
		    ) AS [T1]
        ON [T0].[ArchiveId] = [T1].[ArchiveId]
    ) AS [U]

-- add addition data to found ids
INNER JOIN [@QUALARO_ARCHIVE] AS [A]
    ON [A].[DocEntry] = [U].[ArchiveId]
INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA]
    ON [BA].[U_ArchiveId] = [A].[DocEntry]
LEFT JOIN [@QUALARO_OBJTYPES] AS [OT]
    ON [BA].[U_ObjType] = [OT].[DocEntry]
LEFT JOIN [OCRD] AS [BP]
    ON [BA].[U_CardCode] = [BP].[CardCode]
WHERE [A].[DocEntry] <= ?
";

            // maxId is an inclusive upper bound on DocEntry. Together with the descending order
            // and TOP, it lets results be read in pages going downward from a given id.
            searchQuery.AddParams(maxId);

            // The permission filter is appended only for a named user who is not a superuser.
            // Otherwise all matching documents are returned.
            if (!sboUser.IsNullOrWhiteSpace() && !isSuperUser)
            {
                searchQuery += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            // ORDER BY comes after any permission clauses, so it stays the last clause of the
            // statement.
            searchQuery += "ORDER BY [ArchiveId] DESC";

            return Result.Wrap(searchQuery);
        }

        /// <summary>
        /// Collects the "word" group of each SplitSearchStringPattern match, in order.
        /// CreateQueryConditionsForLikeSearch treats an entry equal to "OR" as a connective rather
        /// than a term.
        /// </summary>
        private List<string> SplitSearchString(string searchString)
        {
            MatchCollection searchStringMatches = RegexPatterns.SplitSearchStringPattern.Matches(searchString, 0);

            List<string> splittedSearchString = new List<string>();
            foreach (Match searchStringMatch in searchStringMatches)
            {
                splittedSearchString.Add(searchStringMatch.Groups["word"].Value);
            }
            return splittedSearchString;
        }

        /// <summary>
        /// Returns the Prefix values of the rows whose Id is not null. On a failed read, the logged
        /// result carries an empty list.
        /// </summary>
        public Result<List<string>> GetPrefixList()
        {
            QueryResult<List<PREFIXESRow>> prefixListResult = this.SelectAllResults<PREFIXESRow>();
            List<string> prefixList = new List<string>();

            if (!prefixListResult.Success)
            {
                return LogErrorGetResult(prefixListResult, prefixList);
            }

            foreach (PREFIXESRow row in prefixListResult.Value)
            {
                if (!row.Id.IsNull)
                {
                    prefixList.Add(row.Prefix);
                }
            }

            return Result.Wrap(prefixList);
        }

        /// <summary>
        /// Replaces the whole prefix table: it deletes every row, then inserts one row per entry,
        /// inside a ReadCommitted transaction. The first failing delete or insert result is
        /// returned from the lambda. An empty list leaves the table empty.
        /// </summary>
        public Result SetPrefixes(List<string> prefixes)
        {
            Result transactionResult =
                RunInTransaction(SapDatabase,
                transaction =>
            {
                CommandResult deleteResult = transaction.RunNonQuery("DELETE FROM [@QUALARO_PREFIXES]");
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                foreach (string prefix in prefixes)
                {
                    CommandResult insertResult = this.Insert(
                        new PREFIXESRow
                        {
                            Prefix = prefix
                        },
                        completeFill: false,
                        database: transaction
                    );

                    if (!insertResult.Success)
                    {
                        return insertResult;
                    }
                }

                return Result.SuccessResult;
            },
            IsolationLevel.ReadCommitted);

            return WrapOrLog(transactionResult);
        }

        /// <summary>
        /// Only rows with a non-null S_Code are returned. On a failed read, the logged result
        /// carries an empty list.
        /// </summary>
        public Result<List<USERSTAMPSRow>> GetStamps()
        {
            QueryResult<List<USERSTAMPSRow>> stampListResult = this.SelectAllResults<USERSTAMPSRow>();

            List<USERSTAMPSRow> stamps = new List<USERSTAMPSRow>();

            if (!stampListResult.Success)
            {
                return LogErrorGetResult(stampListResult, stamps);
            }

            stamps.AddRange(stampListResult.Value.Where(s => !s.S_Code.IsNull)); //Filter userdefined stamps
            return Result.Wrap(stamps);
        }

        /// <summary>
        /// Looks up the stamp's U_FileData by its Name column, using a bound parameter.
        /// </summary>
        public Result<string> GetStamp(string stampName)
        {
            Query query = "SELECT [U_FileData] FROM [@QUALARO_USERSTAMPS] WHERE [Name] = ?";
            query.AddParams(stampName);

            ScalarResult<string> stampFileDataResult = SapDatabase.RunScalarQuery<string>(query);

            return this.WrapOrLogScalar(stampFileDataResult, false);
        }

        /// <summary>
        /// Uses the same delete-then-insert transaction as SetPrefixes, and inserts the given rows
        /// as they are.
        /// </summary>
        public Result SetStamps(List<USERSTAMPSRow> stamps)
        {
            Result transactionResult =
                RunInTransaction(SapDatabase,
                transaction =>
            {

                CommandResult deleteResult = transaction.RunNonQuery("DELETE FROM [@QUALARO_USERSTAMPS]");
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                foreach (USERSTAMPSRow stamp in stamps)
                {
                    CommandResult insertResult = this.Insert(stamp, completeFill: false, database: transaction);

                    if (!insertResult.Success)
                    {
                        return insertResult;
                    }
                }

                return Result.SuccessResult;
            },
            IsolationLevel.ReadCommitted);

            return WrapOrLog(transactionResult);
        }

        /// <summary>
        /// Reads every U_Dpi value from the barcode calibration table in row order. A null value
        /// becomes 0. On failure the logged result carries a null list.
        /// </summary>
        public Result<List<float>> GetBarcodeRenderResolutions()
        {
            BufferedResultIterator sqlCommandResult =
                SapDatabase.RunQuery(
                    @"SELECT [U_Dpi] FROM [@QUALARO_BARCODECALI]"
                );

            if (!sqlCommandResult.Success)
            {
                return LogErrorGetResult(sqlCommandResult, default(List<float>));
            }

            // The list is presized with the row count reported by the iterator.
            List<float> barcodeRenderResolutions = new List<float>(sqlCommandResult.RowCount);

            foreach (Row sqlRow in sqlCommandResult)
            {
                barcodeRenderResolutions.Add(
                    sqlRow.Get<float>("U_Dpi", default)
                );
            }

            return Result.Wrap(barcodeRenderResolutions);
        }

        public Result<int> CountDmsSettings()
        {

            // Counts all rows in the DMS settings table.
            string query = @"SELECT COUNT(*) FROM [@QUALARO_DMSSETTINGS]";
            ScalarResult<int> countResult = SapDatabase.RunScalarQuery<int>(query);

            return this.WrapOrLogScalar(countResult, false);
        }

        /// <summary>
        /// Reads U_BarcodeLabelText with no WHERE clause. A failure is logged and carries null.
        /// </summary>
        public Result<string> GetBarcodeLabelText()
        {
            ScalarResult<string> barcodeLabelTextResult =
                SapDatabase.RunScalarQuery<string>(
                    @"SELECT [U_BarcodeLabelText] FROM [@QUALARO_DMSSETTINGS]"
                );

            if (!barcodeLabelTextResult.Success)
            {
                return LogErrorGetResult(barcodeLabelTextResult, default(string));
            }

            return Result.Wrap(barcodeLabelTextResult.Value);
        }

        public Result SetBarcodeLabelText(string barcodeLabelText)
        {
            // Only the settings row with Code '-1' is updated, and the new text is bound as a
            // parameter.
            Query updateQuery =
                @"UPDATE [@QUALARO_DMSSETTINGS] SET [U_BarcodeLabelText] = ? WHERE [Code] = '-1'"
                .AddParams(barcodeLabelText);

            Result result = SapDatabase.RunNonQuery(updateQuery);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Reads MetaIdSwitch from the settings row with Code '-1'. A failed read gives false.
        /// </summary>
        public Result<bool> GetMetaIdSwitchValue()
        {
            QueryResult<DMSSETTINGSRow> queryResult =
                this.SelectFirstResultWhere<DMSSETTINGSRow>(
                    $@" WHERE [Code] = '-1' ");

            if (!queryResult.Success)
            {
                return WrapOrLog(queryResult, default(bool));
            }

            return WrapOrLog(queryResult, queryResult.Value.MetaIdSwitch.Value);
        }

        public Result<bool> IsShowSetDocumentToBusinessPartnerEnabled()
        {
            QueryResult<DMSSETTINGSRow> queryResult =
                this.SelectFirstResultWhere<DMSSETTINGSRow>(
                    $@" WHERE [Code] = '-1' ");

            // The null-conditional chain turns a missing row or a null WebShowSetDoc into false.
            return WrapOrLog(queryResult, queryResult.ValueOrDefault(null)?.WebShowSetDoc.Value ?? false);
        }

        /// <summary>
        /// Returns the whole settings row with Code '-1', or the logged failure.
        /// </summary>
        public Result<DMSSETTINGSRow> GetDmsSettings()
        {
            QueryResult<DMSSETTINGSRow> queryResult =
                this.SelectFirstResultWhere<DMSSETTINGSRow>(
                    $@" WHERE [Code] = '-1' ");
            return WrapOrLog(queryResult);
        }

        /// <summary>
        /// Returns the function's source text. On HANA, sys.functions is queried with the name in
        /// upper case, because unquoted HANA identifiers are stored in upper case. On SQL Server,
        /// OBJECT_DEFINITION(OBJECT_ID(name)) returns NULL for an unknown name. The result is
        /// returned without logging.
        /// </summary>
        public ScalarResult<string> GetSqlFunctionDefinition(string functionName)
        {
            Query query;

            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = "SELECT DEFINITION from sys.functions WHERE function_name = ?"
                    .AddParams(functionName.ToUpperInvariant());
            }
            else
            {
                query = "SELECT OBJECT_DEFINITION(OBJECT_ID(?))"
                    .AddParams(functionName);
            }


            return SapDatabase.RunScalarQuery<string>(query);
        }

        /// <summary>
        /// Reads the version from a "-- Version:" comment line in the function source. For example,
        /// "-- Version: 1.2.3\n" yields 1.2.3. A missing definition, a missing marker or an
        /// unparsable value gives a successful result holding null. Only a failed query gives a
        /// failure.
        /// </summary>
        public Result<Version> GetSqlFunctionVersion(string functionName)
        {
            ScalarResult<string> result = GetSqlFunctionDefinition(functionName);
            if (!result.Success)
            {   
                return LogErrorGetResult(result, default(Version));
            }

            string definition = result.Value;

            if (String.IsNullOrWhiteSpace(definition))
            {
                return Result.Wrap(default(Version));
            }

            // Between is given the marker and a newline as the two delimiters, and the text it
            // returns is trimmed.
            string version = definition.Between("-- Version:", "\n")?.Trim();

            if (String.IsNullOrWhiteSpace(version))
            {
                return Result.Wrap(default(Version));
            }

            if (!System.Version.TryParse(version, out Version versionObj))
            {
                return Result.Wrap(default(Version));
            }

            return Result.Wrap(versionObj);
        }

        public Result DropSqlFunction(string functionName)
        {
            // The name is concatenated into the DROP statement instead of being bound, because a
            // DDL object name cannot be a parameter. For that reason only letters, digits and
            // underscores are accepted.
            if (!functionName.All(c => Char.IsLetterOrDigit(c) || c == '_'))
            {
                return Result.Fail("Invalid function name: " + functionName);
            }

            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                // On HANA the name is upper-cased to match how unquoted identifiers are stored.
                functionName = functionName.ToUpperInvariant();
            }

            Query query = @"DROP FUNCTION [dbo]." + functionName;

            Result result = SapDatabase.RunNonQuery(query);

            // A failure is logged, and the original result is returned either way.
            LogFailedGetSuccess(result);

            return result;
        }

        /// <summary>
        /// Counts the rows with a matching name and reports true when there is at least one. On SQL
        /// Server, sys.objects is checked for any object type with that name, not only functions.
        /// </summary>
        public Result<bool> DoesSqlFunctionExist(string functionName)
        {
            Query query;
            if (SapDatabase.DatabaseType == QualaroDbType.Hana)
            {
                query = "SELECT COUNT(1) from sys.functions WHERE function_name = ?"
                    .AddParams(functionName.ToUpperInvariant());
            }
            else
            {
                query = "SELECT COUNT(1) from sys.objects WHERE name = ?"
                    .AddParams(functionName);
            }

            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, default(bool));
            }

            return Result.Wrap(result.Value > 0);
        }

        /// <summary>
        /// Reads the first stored connection string. No row gives a failure, and a NULL column
        /// gives a successful null.
        /// </summary>
        public Result<string> GetQualaroConnectionString()
        {
            ScalarResult<string> connectionStringResult = SapDatabase.RunScalarQuery<string>(
                "SELECT TOP 1 [U_QualaroDbConStr] FROM [@QUALARO_DBCONNECTIONS]"
            );

            if (!connectionStringResult.Success)
            {
                // The logging result is discarded. The HasResult check below decides what is
                // returned after a failed query.
                LogErrorGetResult(connectionStringResult);
            }

            if (!connectionStringResult.HasResult)
            {
                return Result.Fail("No connection string was read from the DB", default(string));
            }

            return Result.Wrap(connectionStringResult.IsNull ? null : connectionStringResult.Value);
        }
    }
}
#pragma warning restore CS0618 // Type or member is obsolete
