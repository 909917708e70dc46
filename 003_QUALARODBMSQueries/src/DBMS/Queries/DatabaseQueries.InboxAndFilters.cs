/*
 * Builds parameterized SQL fragments that filter archive documents by archive type, reference,
 * category, document date, due date, archive creation date and user and category permissions, and
 * runs the inbox queries that list documents, split their ids into pages, load one row's details
 * and delete a revision record. Each fragment is a Query whose "?" placeholders are matched, in
 * order, by the values added with AddParams. Concatenating fragments with + or Append therefore
 * has to keep text and parameters in the same order. Filters whose criterion is missing return
 * "(1=1)" or "( 1=1 )", so callers can AND them together unconditionally. Date upper bounds are
 * widened to the last tick of the given day, and the permission and inbox filters combine owner,
 * user group and access-type conditions on the B1TOARCHIVE alias.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Logging;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using QUALAROArchive = QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using TableDefinitions = QUALARO.DBMS.Link.TableDefinitions;


namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController

    {
        /// <summary>
        /// If the archive type is defined,  generates a sub query : [{archiveTableAbbrev}].[U_ArchiveTypeId] = {archiveType}
        /// else generates a default string: (1 = 1)
        /// </summary>
        internal Query GenerateArchiveTypeFilter(ArchiveType archiveType, string archiveTableAbbrev)
        {
            var query = new Query();
            // Only positive enum values filter; zero or a negative value means no archive type was
            // chosen.
            if (archiveType > 0)
            {
                query += $" [{archiveTableAbbrev}].[U_ArchiveTypeId] = ? ";
                query.AddParams(archiveType);
            }
            else
            {
                // The neutral condition keeps an "A AND B AND C" chain valid when this criterion
                // is unused.
                query += " (1=1) ";
            }
            return query;
        }

        /// <summary>
        /// If the combination '',undefined and null is not concerend by the search,  generates a sub query : [{archiveTableAbbrev}].[U_Reference] = {reference}
        /// else generates a default string: (1 = 1)
        /// </summary>
        internal Query GenerateReferenceFilter(string reference, string archiveTableAbbrev)
        {
            var query = new Query();
            // A null, empty or whitespace-only reference means no filter; a non-blank reference is
            // passed as the parameter as given, including any surrounding spaces.
            if (!string.IsNullOrWhiteSpace(reference))
            {
                // The column is cast to NVARCHAR(4000) and compared by equality with the bound
                // parameter, so only an exact match passes.
                query += $" CAST([{archiveTableAbbrev}].[{QUALAROArchive.ARCHIVE.Reference}] AS NVARCHAR(4000)) = ? ";
                query.AddParams(reference);
            }
            else
            {
                query += " (1=1) ";
            }
            return query;
        }

        /// <summary>
        /// If the category is defined,  generates a sub query : [{archiveTableAbbrev}].[U_CategoryId] = {category.Id}
        /// else generates a default string: (1 = 1)
        /// </summary>
        internal Query GenerateCategoryFilter(int category, string archiveTableAbbrev)
        {
            var query = new Query();
            // Category ids of zero or below count as "no category selected".
            if (category > 0)
            {
                query += $" [{archiveTableAbbrev}].[U_CategoryId] = ? ";
                query.AddParams(category);
            }
            else
            {
                query += " (1=1) ";
            }
            return query;
        }

        /// <summary>
        /// String overload: each bound must match "yyyyMMdd" exactly under the invariant culture. A
        /// null, empty or differently formatted string becomes null, which drops that bound instead
        /// of raising an error.
        /// </summary>
        internal Query GenerateDocumentDateFilter(string table, string sDocDateFrom, string sDocDateTo, string alias = null)
        {
            DateTime? docDateFrom = null;

            if (DateTime.TryParseExact(sDocDateFrom, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtFrom))
                docDateFrom = dtFrom;

            DateTime? docDateTo = null;

            if (DateTime.TryParseExact(sDocDateTo, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtTo))
                docDateTo = dtTo;

            // Delegates to the DateTime overload, so the table lookup and end-of-day rules below
            // apply to the parsed values too.
            return GenerateDocumentDateFilter(table, docDateFrom, docDateTo, alias);
        }

        internal Query GenerateDocumentDueDateFilter(string table, DateTime? dueDateFrom, DateTime? dueDateTo, string alias = null)
        {
            // The real table name is needed here to find the object type. The alias is only
            // substituted afterwards, for the column reference in the SQL.
            var possibleType = LookUp.GetObjTypeByTableName(table);

            // An unknown table, or an object type with no due-date field, falls through to the
            // bare "(1=1)", so the due range then has no effect at all.
            if (possibleType != null)
            {
                var dateFieldName = LookUp.GetDateDueFieldName((QualaroObjTypes) possibleType);

                if (!string.IsNullOrWhiteSpace(dateFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }

                    // Starting with "( 1=1" lets each optional bound begin with AND. With both
                    // bounds null the result is "( 1=1 )".
                    var query = new Query(" ( 1=1 ");

                    if (dueDateFrom != null)
                    {
                        query += $" AND [{table}].[{dateFieldName}] >= ? ";
                        // Taking .Date drops the time part, so the lower bound starts at midnight
                        // and includes the whole first day.
                        query.AddParams(dueDateFrom.Value.Date);
                    }

                    if (dueDateTo != null)
                    {
                        query += $" AND [{table}].[{dateFieldName}] <= ? ";
                        // Midnight of the next day minus one tick gives the last instant of the
                        // to-day. For example, a to-date of day D at 15:00 becomes D
                        // 23:59:59.9999999, so rows stamped later that day still match.
                        query.AddParams(dueDateTo.Value.Date.AddDays(1).AddTicks(-1));
                    }

                    query += ") ";

                    return query;
                }
            }

            return new Query(" (1=1) ");
        }

        /// <summary>
        /// If the table has a document date field,  generates a sub query : 
        /// 
        /// ( 1=1 AND [{table}].[{documentDateFieldName}] >= dateFrom 
        /// AND [{table}].[{documentDateFieldName}] <= dateTo ) 
        /// 
        /// where each condition is only added if its date is defined,
        /// else generates a default string: (1 = 1)
        /// </summary>
        internal Query GenerateDocumentDateFilter(string table, DateTime? dateFrom, DateTime? dateTo, string alias = null)
        {
            // The same lookup-then-alias sequence as the due-date filter, but using the object
            // type's document date field name.
            var possibleType = LookUp.GetObjTypeByTableName(table);

            if (possibleType != null)
            {
                var dateFieldName = LookUp.GetDateFieldName((QualaroObjTypes) possibleType);

                if (!string.IsNullOrWhiteSpace(dateFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(alias))
                    {
                        table = alias;
                    }

                    var query = new Query(" ( 1=1 ");

                    if(dateFrom != null)
                    {
                        query += $" AND [{table}].[{dateFieldName}] >= ? ";
                        query.AddParams(dateFrom.Value.Date);
                    }

                    if (dateTo != null)
                    {
                        query += $" AND [{table}].[{dateFieldName}] <= ? ";
                        // Same end-of-day widening as for due dates: a date-only column compares
                        // equal to D, and a datetime column matches any time on D.
                        query.AddParams(dateTo.Value.Date.AddDays(1).AddTicks(-1));
                    }

                    query += ") ";

                    return query;
                }
            }

            return new Query(" (1=1) ");
        }

        internal Query GenerateArchiveDateFilter(string sArchiveDateFrom, string sArchiveDateTo, string archiveTableAbbrev)
        {
            DateTime? archiveDateFrom = null;

            // Uses the same exact "yyyyMMdd" parsing as the document date overload; unparseable
            // input leaves that bound open.
            if (DateTime.TryParseExact(sArchiveDateFrom, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtFrom))
                archiveDateFrom = dtFrom;

            DateTime? archiveDateTo = null;

            if (DateTime.TryParseExact(sArchiveDateTo, "yyyyMMdd", CultureInfo.InvariantCulture,DateTimeStyles.None, out var dtTo))
                archiveDateTo = dtTo;


            return GenerateArchiveDateFilter(archiveDateFrom, archiveDateTo, archiveTableAbbrev);

        }
        /// <summary>
        /// Generates a sub query : 
        /// 
        /// ( 1=1 AND [{archiveTableAbbrev}].[CreateTime] >= {dateFrom} AND [{archiveTableAbbrev}].[CreateTime] <= {dateTo} ) 
        /// 
        /// where each condition is only added if its date is defined
        /// </summary>
        internal Query GenerateArchiveDateFilter(DateTime? dateFrom, DateTime? dateTo, string archiveTableAbbrev)
        {
            // No table lookup is involved: the CreateTime column under the given alias is always
            // used. With no bounds the result is "( 1=1 )", never an error.
            var query = new Query(" ( 1=1 ");

            if (dateFrom != null)
            {
                query += $" AND [{archiveTableAbbrev}].[CreateTime] >= ? ";
                query.AddParams(dateFrom.Value.Date);
            }

            if (dateTo != null)
            {
                query += $" AND [{archiveTableAbbrev}].[CreateTime] <= ? ";
                // The upper bound is widened to the last tick of the to-day, matching the other
                // date filters.
                query.AddParams(dateTo.Value.Date.AddDays(1).AddTicks(-1));
            }

            query += ") ";

            return query;

        }



        /// <summary>
        /// Generate a SQL where clause that permits documents without a category or with a category
        /// that is permitted for the current SBO user and the user groups it belongs to
        /// </summary>
        private Query GeneratePermittedCategoryWhereClause(string sboUser, List<int> userGroupIds, string archiveAlias, string categoryIdAlias = "U_CategoryId")
        {
            // Get permitted categories
            var availableCategoriesResult = GetPermittedCategories(sboUser, userGroupIds);

            // Documents with no category are always allowed; every branch below returns at least
            // this condition.
            var emptyCategoryCondition = new Query($@"[{archiveAlias}].[{categoryIdAlias}] IS NULL");

            // If the result is not successful, just log the error
            if (!availableCategoriesResult.Success)
            {
                // When the permitted categories cannot be read, the error is logged and access
                // falls back to uncategorized documents only, rather than failing the whole query.
                LogErrorGetResult(availableCategoriesResult);
                return emptyCategoryCondition;
            }


            // With no permitted categories, the IN list is skipped entirely, which also avoids
            // emitting an empty "IN ()" that SQL would reject.
            if (availableCategoriesResult.Value.Count == 0)
            {
                return emptyCategoryCondition;
            }
            else
            {
                // The ids are boxed into an object array so they can be passed as individual
                // parameters, in the same order as the placeholders.
                var permittedCategories = availableCategoriesResult.Value.Cast<object>().ToArray();

                // One placeholder per permitted category: for three categories, three placeholders
                // are generated and three parameters added, keeping the counts in step.
                var categoryPlaceholders = Query.PlaceholderList(availableCategoriesResult.Value.Count);

                // Prepare the where condition
                emptyCategoryCondition = $@" ({emptyCategoryCondition} OR [{archiveAlias}].[{categoryIdAlias}] IN ({categoryPlaceholders}) ) "
                    .AddParams(permittedCategories);
            }

            return emptyCategoryCondition;
        }

        /// <summary>
        /// Generate SQL where clauses depending on the current SBO user (who must be permitted to view the archive) and whether
        /// the user belongs to a user group (so that access is permitted for document with the corresponding user group in B1TOARCHIVE)
        /// </summary>
        internal Query GeneratePermissionWhereClauses(string sboUser, List<int> userGroupIds, string archiveAlias, string b1ToArchiveAlias)
        {
            // Passes null options, which the full overload replaces with a default
            // PermissionWhereClauseOptions.
            return GeneratePermissionWhereClauses(sboUser, userGroupIds, archiveAlias, b1ToArchiveAlias, null);
        }

        /// <summary>
        /// Generate SQL where clauses depending on the current SBO user (who must be permitted to view the archive) and whether
        /// the user belongs to a user group (so that access is permitted for document with the corresponding user group in B1TOARCHIVE)
        /// </summary>
        internal Query GeneratePermissionWhereClauses(string sboUser, List<int> userGroupIds, string archiveAlias, string b1ToArchiveAlias, PermissionWhereClauseOptions options)
        {
            // The option aliases select which columns the two clauses reference, for callers whose
            // query exposes them under other names.
            options = options ?? new PermissionWhereClauseOptions();

            // The category clause reads the permitted categories from the database on each call.
            var availableCategoryIdsClause = GeneratePermittedCategoryWhereClause(sboUser, userGroupIds, archiveAlias, options.CategoryIdAlias);

            var availableUserClause = GeneratePermittedUserAccessWhereClause(sboUser, b1ToArchiveAlias, userGroupIds,
                                                                  options.UserAccessIdAlias, options.UserCodeOwnerAlias, options.UserGroupIdAlias);

            // The result begins with AND, so it must be appended after an existing WHERE
            // condition. The "--" SQL comments inside it are each followed by a line break;
            // without that break they would comment out the clause that follows. Casting the
            // literals to Query makes + keep both clauses' parameters, user clause first, matching
            // the placeholder order.
            return (Query)@"
    -- GeneratePermissionWhereClauses
    AND
        (
        --GeneratePermittedUserAccessWhereClause
        " + availableUserClause + (Query)@"
        AND
        --GeneratePermittedCategoryWhereClause
        " + availableCategoryIdsClause + (Query)@"
        ) ";
        }

        /// <summary>
        /// Documents with user access 'P' or 'I' are always permitted.
        /// Documents with user access 'U' are permitted if they are owned by the current user
        /// or, without an owner, belong to one of the user groups of the current user.
        /// </summary>
        private Query GeneratePermittedUserAccessWhereClause(string sboUser, string b1ToArchiveAlias, List<int> userGroupIds, string userAccessIdAlias = "U_UserAccessId", string userCodeOwnerAlias = "U_UserCodeOwner", string userGroupIdAlias = "U_UserGroupId")
        {
            // Access types 'P' and 'I' pass unconditionally. The 'U' branch is left open here and
            // narrowed by the branches below; with neither a user nor any group, nothing is added,
            // so every 'U' document passes.
            var output = new Query($@"
            ( 
                [{b1ToArchiveAlias}].[{userAccessIdAlias}] = 'P' 
                OR  
                [{b1ToArchiveAlias}].[{userAccessIdAlias}] = 'I' 
                OR 
                (
                    [{b1ToArchiveAlias}].[{userAccessIdAlias}] = 'U' ");

            // User plus groups: the owner must equal the user, or there is no owner (NULL or
            // empty, via COALESCE) and the group is in the list. SQL's AND binds tighter than OR,
            // so the ownerless-and-group pair groups as intended. Group ids are inlined as
            // comma-joined integers, for example 4 and 7 give "IN (4,7)"; only the user code is a
            // bound parameter.
            if (!Strings.IsNullOrWhiteSpace(sboUser) && userGroupIds != null && userGroupIds.Count > 0)
            {
                output += $" AND ([{b1ToArchiveAlias}].[{userCodeOwnerAlias}] = ? " +
                          $"\r\n                    OR COALESCE([{b1ToArchiveAlias}].[{userCodeOwnerAlias}], '') = '' AND [{b1ToArchiveAlias}].[{userGroupIdAlias}] IN ({Strings.Join(userGroupIds.Select(u => $"{u}"), ",")}))";

                output.AddParams(sboUser);
                
            }
            else if (Strings.IsNullOrWhiteSpace(sboUser) && userGroupIds != null && userGroupIds.Count >0)
            {
                output += $" AND COALESCE([{b1ToArchiveAlias}].[{userCodeOwnerAlias}], '') = '' " +
                          $"AND [{b1ToArchiveAlias}].[{userGroupIdAlias}] IN ({Strings.Join(userGroupIds.Select(u => $"{u}"), ",")})";
            }
            else if(!Strings.IsNullOrWhiteSpace(sboUser))
            {
                if (userGroupIds == null || userGroupIds.Count == 0)
                {
                    output += $" AND [{b1ToArchiveAlias}].[{userCodeOwnerAlias}] = ? ";
                    output.AddParams(sboUser);
                }
            }


            // Closes both the 'U' branch and the outer parenthesis opened at the start.
            output += $@"
                )
            )";

            return output;
        }

        [Obsolete("Old inbox")]
        internal Result<int> GetDocLinkType(int archiveId)
        {
            // Wraps the doc link type select as a derived table and picks the row for one archive
            // id via a bound parameter.
            var query = (Query) $" SELECT [DocLinkType] FROM ({SelectDocLinkTypeQuery}) [DLT] WHERE [DLT].[ArchiveId] = ? ";
            query.AddParams(archiveId);

            var docType = SapDatabase.RunScalarQuery<int>(query);
            if (!docType.Success)
            {
                // On failure the error is logged and a failed result carrying 0 is returned.
                return LogErrorGetResult(docType, default(int));
            }
            return Result.Wrap(docType.Value);
        }

        [Obsolete("Old inbox")]
        public Result<List<Document>> GetInboxDocuments(string userCode, int from, int to, List<int> userGroupIds, bool excludeDrafts = true)
        {
            // Equal bounds are accepted and select a single archive id. The bounds are DocEntry
            // values, not row offsets.
            if (to < from)
            {
                Logger.Error($"To number is smaller than from ({to} < {from}");
                return Result.Fail($"To number is smaller than from ({to} < {from})", new List<Document>());
            }


            // Main query
            var query = new Query($@"SELECT
    [A].[DocEntry] AS [ArchiveId],
    [A].[U_FileName],
    [A].[CreateDate],
    [A].[UpdateDate],
    [A].[U_Dictionary],
    [A].[U_Reference],
    [A].[U_ArchiveTypeId],
    [BA].[U_ArchiveId],
    [BA].[U_UserCodeCreator],
    [BA].[U_UserCodeOwner],
    [BA].[U_ObjType],
    [BA].[U_UserGroupId],
    COALESCE([ADR].[U_FileId],0) AS [AdrFileId],
    [ADR].[U_Status] AS [AdrStatus],
    [DLT].[DocLinkType],
    [RA].[RevisionBaseId],
	[RA].[RevisionNumber],
    [A].[U_ModuleType],
    [QM].[InitiatorUserCode],
    [QM].[TargetUserCode],
    [QM].[Status],
    [QM].[Remark],
    [A].[U_ArchiveTypeId]
FROM  [@QUALARO_ARCHIVE] AS [A]
INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA]
    ON [A].[DocEntry] = [BA].[U_ArchiveId]
INNER JOIN ( " + SelectRevisionArchive + @" ) AS [RA]
    ON
    [RA].[RevisionId] = [BA].[U_ArchiveId]
    AND
    -- only latest revisions
    [RA].[RevisionNumber] = [RA].[MaxRevisionNumber]
LEFT JOIN [@QUALARO_DOCRECPRO] AS [ADR]
    ON [ADR].[U_ArchiveId] = [BA].[U_ArchiveId]
INNER JOIN ( " + SelectDocLinkTypeQuery + @" ) AS [DLT]
    ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
LEFT JOIN 
(
    SELECT [DocEntry] AS [ArchiveId]
        , [U_InitiatorUserCode] AS [InitiatorUserCode]
        , [U_TargetUserCode] AS [TargetUserCode]
        , [U_Status] AS [Status]
        , [U_Remark] AS [Remark]
        , ROW_NUMBER() OVER(PARTITION BY [DocEntry] ORDER BY [LineId] DESC) AS [Order]
    FROM [@QUALARO_ARCHIVEQM]    
) AS [QM] ON [QM].[ArchiveId] = [A].[DocEntry] AND [QM].[Order] = 1
WHERE
    ") + GenerateInboxFilter(userCode, excludeDrafts, userGroupIds, "DLT", "BA", "QM");

            // Added after the inbox filter's text, so its two placeholders come after the filter's
            // parameters. The query joins only the latest revision of each archive, through
            // RevisionNumber = MaxRevisionNumber, and the newest QM line through ROW_NUMBER by
            // descending LineId. The module type is inlined as an integer rather than passed as a
            // parameter.
            query += $@"
    AND 
    [A].[{QUALAROArchive.ARCHIVE.S_DocEntry}] >= ? AND [A].[{QUALAROArchive.ARCHIVE.S_DocEntry}] <= ?
    AND [A].[{QUALAROArchive.ARCHIVE.ModuleType}] = {(int) TableDefinitions.ModuleType.Dms}
ORDER BY [A].[{QUALAROArchive.ARCHIVE.S_DocEntry}]";

            // Added last so that from and to follow the filter's parameters, matching the
            // placeholder order in the text.
            query.AddParams(from, to);

            // Run query
            var res = SapDatabase.RunQuery(query);

            if (!res.Success)
            {
                return LogErrorGetResult(res, default(List<Document>));
            }

            var docs = new List<Document>();

            // Each row becomes a Document. Missing dates become DateTime.MinValue, and missing
            // creator, owner or reference become empty strings.
            foreach (var row in res)
            {
                var doc = new Document
                {
                    ArchiveId = row.Get("ArchiveId", 0),
                    FileName = row.Get(QUALAROArchive.ARCHIVE.FileName, null as string),
                    ArchiveDate = row.Get(QUALAROArchive.ARCHIVE.S_CreateDate, null as DateTime?) ?? DateTime.MinValue,
                    UpdateDate = row.Get(QUALAROArchive.ARCHIVE.S_UpdateDate, null as DateTime?) ?? DateTime.MinValue,
                    Dictionary = row.Get(QUALAROArchive.ARCHIVE.Dictionary, null as string),
                    UserCodeCreator = row.Get(QUALAROArchive.B1TOARCHIVE.UserCodeCreator, null as string) ?? "",
                    UserCodeOwner = row.Get(QUALAROArchive.B1TOARCHIVE.UserCodeOwner, null as string) ?? "",
                    Reference = row.Get(QUALAROArchive.ARCHIVE.Reference, null as string) ?? string.Empty,
                    DocLinkType = row.Get(QUALAROArchive.DOCLINKTYPE.ColumnAlias.DocLinkType, (int)DOCLINKTYPE.DLTypes.NotLinked),
                    ArchiveTypeId = (ArchiveType) row.Get(QUALAROArchive.ARCHIVE.ArchiveTypeId, 0)


                };

                // DRAFT EXT Re GET DocEntry
                if (doc.DocLinkType == (int)DOCLINKTYPE.DLTypes.DraftPbl || doc.DocLinkType == (int)DOCLINKTYPE.DLTypes.DraftPrivate)
                {
                    // Draft-linked rows trigger an additional query per row to fetch the draft's
                    // approval status, number and keys.
                    var draftDataResult = GetDraftExtData(doc.ArchiveId);

                    if (!draftDataResult.Success)
                    {
                        // One failed draft lookup aborts the whole list and returns a null value,
                        // not the documents read so far.
                        return new Result<List<Document>>(null, false, draftDataResult.Message, draftDataResult.Exception);
                    }

                    var draftData = draftDataResult.Value;
                    // When no draft data is found, the draft fields are simply left unset.
                    if (draftData != null)
                    {
                        doc.ApprovalStatus = draftData.ApprovalStatus;
                        doc.DocNum = draftData.DocNum;
                        doc.ObjType = draftData.Id.ObjType;
                        doc.PrimaryKey1 = draftData.Id.Key1;
                        doc.PrimaryKey2 = draftData.Id.Key2;
                    }




                }

                doc.RevisionBaseId = row.Get("RevisionBaseId", 0);
                doc.RevisionNumber = row.Get("RevisionNumber", 0);
                // Because the join keeps only the latest revision, the row's revision number is
                // also the maximum.
                doc.MaxRevisionNumber = doc.RevisionNumber;
                doc.IsB1ToArchivMissing = row.IsNull(QUALAROArchive.B1TOARCHIVE.ArchiveId);
                doc.AdrFileId = row.Get("AdrFileId", 0);
                doc.AdrStatus = row.Get("AdrStatus", null as string);
                doc.UserGroupId = row.Get(QUALAROArchive.B1TOARCHIVE.UserGroupId, 0);
                doc.ModuleType = (TableDefinitions.ModuleType) row.Get(QUALAROArchive.ARCHIVE.ModuleType, 0); ;
                // Without a QM row, the LEFT JOIN yields NULL and the status falls back to 0; the
                // user codes and remark fall back to null.
                doc.QmStatus = (QUALAROArchive.ARCHIVEQM.Statuses) row.Get("Status", 0);
                doc.QmInitiatorUserCode = row.Get("InitiatorUserCode", null as string);
                doc.QmTargetUserCode = row.Get("TargetUserCode", null as string);
                doc.QmRemark = row.Get("Remark", null as string);
                doc.ArchiveTypeId = (ArchiveType) row.Get(QUALAROArchive.ARCHIVE.ArchiveTypeId, 0);

                docs.Add(doc);
            }

            return Result.Wrap(docs);
        }


        /// <summary>
        /// Builds the inbox WHERE body. It keeps rows whose doc link type exceeds a threshold, then
        /// optionally restricts by owner, user group or QM target user. The fragment opens and
        /// closes its own parenthesis, so callers can follow it with AND.
        /// </summary>
        Query GenerateInboxFilter(string userCode, bool excludeDrafts, List<int> userGroupIds, string docLinkAlias = "DLT", string b1ToArchiveAlias = "BA", string qmAlias = "QM")
        {
            const int lastDraftDocLinkType = 3;

            var query = new Query($@"
            -- GenerateInboxFilter
            (   
                [{docLinkAlias}].[DocLinkType] > ?");
            // With excludeDrafts the threshold is lastDraftDocLinkType, so link types up to 3 are
            // dropped. Otherwise only NotLinked and lower values are dropped.
            query.AddParams(excludeDrafts ? lastDraftDocLinkType : (int)DOCLINKTYPE.DLTypes.NotLinked);

            // Also entered with an empty but non-null group list. In that case only the
            // access-type exclusion below applies, unless a user code is given.
            if (!string.IsNullOrWhiteSpace(userCode) || userGroupIds != null)
            {
                // Excludes rows whose access id equals the database value of the enum's default
                // member; that value is written into the SQL as a literal.
                query += $" AND [{b1ToArchiveAlias}].[{QUALAROArchive.B1TOARCHIVE.UserAccessId}] <> '{ValidValue.ToDb<QUALAROArchive.B1TOARCHIVE.UserAccessIds>(default(QUALAROArchive.B1TOARCHIVE.UserAccessIds))}'";

                Query docLinkUserCodeSearch = null;
                Query docLinkUserGroupSearch = null;

                // Built unconditionally but appended only in the two branches that have a user
                // code, so its parameter is added only there.
                var qmTargetUserCodeSearch = $"[{qmAlias}].[TargetUserCode] = ?"
                    .AddParams(userCode);


                if (!Strings.IsNullOrWhiteSpace(userCode))
                {
                    docLinkUserCodeSearch = $"[{b1ToArchiveAlias}].[{QUALAROArchive.B1TOARCHIVE.UserCodeOwner}] = ?"
                    .AddParams(userCode);

                    if(userGroupIds != null && userGroupIds.Count > 0)
                    {
                        // With both a user and groups, group access is limited to ownerless
                        // documents, as in the permission clause.
                        docLinkUserGroupSearch = new Query($@"COALESCE([{b1ToArchiveAlias}].[{QUALAROArchive.B1TOARCHIVE.UserCodeOwner}], '') = '' " +
                                                           $"AND [{b1ToArchiveAlias}].[{QUALAROArchive.B1TOARCHIVE.UserGroupId}] IN ({Strings.Join(userGroupIds.Select(u => $"{u}"), ",")})");
                    }
                }
                else if(userGroupIds != null && userGroupIds.Count > 0)
                {
                    // With groups but no user, any document of those groups matches, whether or
                    // not it has an owner.
                    docLinkUserGroupSearch = new Query($@" [{b1ToArchiveAlias}].[{QUALAROArchive.B1TOARCHIVE.UserGroupId}] IN ({Strings.Join(userGroupIds.Select(u => $"{u}"), ",")})");
                }

                if (docLinkUserCodeSearch != null && docLinkUserGroupSearch != null)
                {
                    // User plus groups: owner match OR ownerless group match OR QM target match.
                    // The parameter order is owner, then QM target, matching the text.
                    query.Text(" AND (").Append(docLinkUserCodeSearch).Text(" OR ").Append(docLinkUserGroupSearch).Text(" OR ").Append(qmTargetUserCodeSearch).Text(")");
                }
                else if (docLinkUserCodeSearch == null && docLinkUserGroupSearch != null)
                {
                    // Groups only: the group condition alone, with no parameters.
                    query.Text(" AND ").Append(docLinkUserGroupSearch);
                }
                else if (docLinkUserCodeSearch != null)
                {
                    // User only: owner match OR QM target match.
                    query.Text(" AND (").Append(docLinkUserCodeSearch).Text(" OR ").Append(qmTargetUserCodeSearch).Text(")");
                }
            }

            // Closes the parenthesis opened at the start of the fragment.
            query += ") ";
            return query;
        }

        [Obsolete("Old inbox")]
        public Result<ArchivePages> GetInboxPages(string userCode, int pageSize, List<int> userGroupIds, bool excludeDrafts = true)
        {
            // A page size of zero would divide by zero in the page calculation, and negative sizes
            // would give meaningless page numbers.
            if (pageSize <= 0)
            {
                return Result.Fail("Invalid page size", null as ArchivePages);
            }

            // Main query
            var query = new Query($@"
SELECT
    [DLT].[ArchiveId]
FROM  
(  
    {SelectDocLinkTypeQuery}
) AS [DLT]
INNER JOIN [@QUALARO_B1TOARCHIVE] AS [BA] ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
INNER JOIN  ( " + SelectRevisionArchive + @" ) [RA] ON [RA].[RevisionId] = [BA].[U_ArchiveId] AND [RA].[RevisionNumber] = [RA].[MaxRevisionNumber]   -- only newest revisions
INNER JOIN [@QUALARO_ARCHIVE] AS [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]
LEFT JOIN 
(
    SELECT [DocEntry] AS [ArchiveId]
        , [U_InitiatorUserCode] AS [InitiatorUserCode]
        , [U_TargetUserCode] AS [TargetUserCode]
        , [U_Status] AS [Status]
        , [U_Remark] AS [Remark]
        , ROW_NUMBER() OVER(PARTITION BY [DocEntry] ORDER BY [LineId] DESC) AS [Order]
    FROM [@QUALARO_ARCHIVEQM]    
) AS [QM] ON [QM].[ArchiveId] = [DLT].[ArchiveId] AND [QM].[Order] = 1");

            // Uses the same inbox filter and latest-revision join as the document list, so both
            // queries agree on which ids the inbox contains.
            query += $" WHERE " + GenerateInboxFilter(userCode, excludeDrafts, userGroupIds, "DLT", "BA", "QM");
            query += $" AND [A].[{QUALAROArchive.ARCHIVE.ModuleType}] = {(int) TableDefinitions.ModuleType.Dms}";

            // Run query
            var res = SapDatabase.RunQuery(query);

            if (!res.Success)
            {
                return LogErrorGetResult(res, default(ArchivePages));
            }

            var pages = new ArchivePages();
            var archiveIds = new List<int>();

            for (var i = 0; i < res.RowCount; i++)
            {
                // Reads the first column (the archive id), using 0 when it is NULL.
                archiveIds.Add(res[i].Get(0, 0));
            }

            // Sorting makes pages follow ascending archive id, independent of the database's row
            // order.
            archiveIds.Sort();

            for (var i = 0; i < archiveIds.Count; ++i)
            {
                var archiveId = archiveIds[i];
                // Integer division numbers pages from 1: with a page size of 10, indexes 0 to 9
                // fall on page 1 and index 10 on page 2.
                var pageNr = i / pageSize + 1;
                pages.AddId(archiveId, pageNr);
            }

            return Result.Wrap(pages);
        }

        [Obsolete("Old inbox")]
        public Result<InboxRowData> LoadInboxRowData(int archiveId)
        {
            var ret = new InboxRowData();

            var query = (Query) $@"SELECT A.[U_CategoryId]
                , AT.[U_ArchiveTypeName]
                , A.[U_ArchiveTypeId]
                , A.[U_Dictionary]
                , A.[U_Reference]
                FROM [@QUALARO_ARCHIVE] A
                LEFT JOIN [@QUALARO_ARCHIVETYPE] AT ON A.[U_ArchiveTypeId]=AT.[DocEntry]
                WHERE A.[DocEntry] = ? ";

            query.AddParams(archiveId);

            // Reads only the first row; a failure or error result is logged and returned with a
            // default value.
            var docData = SapDatabase.RunFirstRowQuery(query);
            if (!docData.Success)
            {
                return LogErrorGetResult(docData, default(InboxRowData));
            }

            var row = docData.Value;

            // Null columns become -1 for the ids and null for the texts. The LEFT JOIN leaves the
            // type name null when the archive type row does not exist.
            ret.CategoryId = row.Get("U_CategoryId", -1);
            ret.ArchiveTypeName = row.Get("U_ArchiveTypeName", (string) null);
            ret.ArchiveTypeId = row.Get("U_ArchiveTypeId", -1);
            ret.Dictionary = row.Get("U_Dictionary", (string) null);
            ret.Reference = row.Get("U_Reference", (string) null);

            return Result.Wrap(ret);
        }

        private Result DeleteFromRevisionArchive(int archiveId, IDatabase database)
        {
            // Runs on the passed database rather than SapDatabase, so the check and the delete use
            // the connection the caller supplies.
            var isNewestRevisionResult = IsNewestRevision(archiveId, database);
            if (!isNewestRevisionResult.Success)
            {
                return isNewestRevisionResult;
            }

            // Older revisions are refused, so only the head of a revision chain can be removed.
            if (!isNewestRevisionResult.Value)
            {
                return Result.Fail($"Only the newest revision can be deleted");
            }

            var query = (Query)$"DELETE FROM [@QUALARO_REVISIONARCHIVE] WHERE [DocEntry] = ?";
            query.AddParams(archiveId);

            var res = database.RunNonQuery(query);

            if (!res.Success)
            {
                return res;
            }

            // Zero affected rows means no row had that DocEntry, which is reported as a failure
            // rather than success.
            if (res.AffectedRows != 0)
            {
                return Result.SuccessResult;
            }

            return Result.Fail($"Cannot delete archive id {archiveId}");
        }
    }
}
