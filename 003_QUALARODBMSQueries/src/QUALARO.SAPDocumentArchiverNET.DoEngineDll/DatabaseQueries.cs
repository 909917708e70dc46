/*
 * Builds and runs SQL that reads SAP Business One document headers, plus one setting that says how
 * document remarks are included. Lookups by id resolve each id and fetch documents one at a time,
 * stopping at the first failure. The filter path builds a header SELECT per object type, or a
 * UNION over many types, wraps it as the derived table [S], left-joins the business partner table
 * for CardName, and appends a WHERE clause built from the filter. Parameters travel inside the
 * Query objects, so each AddParams call must follow the same order as the ? placeholders it
 * belongs to. Every per-type SELECT must also emit the same columns in the same positions so the
 * UNIONs line up.
 */
namespace QUALARO.DBMS.Queries
{
    using System;
    using System.Collections.Generic;
    using System.Data.Odbc;
    using System.Linq;
    using QUALARO.DBMS.Database;
    using QUALARO.Globals.SAP;
    using QUALARO.Globals.SAP.Enumerations;
    using QUALARO.Globals.Utility;

    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Retrieves the class's remarks include from the database
        /// </summary>
        /// <param name="getOldField">Is getting the old field, i.e. BaseFld-field (Y,N,A) instead of the new RmrksIncId field (0,1)</param>
        public Result<string> GetDocumentRemarksInclude(bool getOldField)
        {
            // Stays "Y" when the query fails (it is handed to LogErrorGetResult) and when the
            // query returns no rows.
            string include = "Y"; // Default value
            Query query;
            if (getOldField)
            {
                // The older BaseFld column and the newer RmrksIncId column use different value
                // sets, so callers must read the result according to the flag they passed; both
                // queries return a single column, read at index 0.
                query = (Query) "SELECT [BaseFld] FROM [OADM] ";
            }
            else
            {
                query = (Query) "SELECT [RmrksIncId] FROM [ADM1] ";
            }

            var iterator = SapDatabase.RunQuery(query);
            if (!iterator.Success)
            {
                return LogErrorGetResult<string>(iterator, include);
            }

            // Each row overwrites include, so with several rows the last one wins.
            foreach (Row row in iterator)
            {
                // Get is given null as its fallback, so a row can set include to null rather than
                // keep the "Y" default.
                include = row.Get(0, (string) null);
            }

            return Result.Wrap(include);
        }

        /// <summary>
        /// Retrieves specified <see cref="SapB1Document">SapB1Document</see>
        /// instances from the database.
        /// </summary>
        /// <param name="ids">The ids of the documents whose information to
        /// retrieve.</param>
        /// <param name="transaction">Optional odbc transaction.</param>
        /// <returns>The list of found <see cref="SapB1Document">
        /// SapB1Document</see> instances, else null.</returns>
        public Result<List<SapB1Document>> GetSapB1Documents(
            IEnumerable<SboId> ids,
            OdbcTransaction transaction = null)
        {
            // A caller's ODBC transaction is wrapped in a Transaction so each lookup runs inside
            // it; without one, the lookups run directly on SapDatabase. No extra where clause is
            // applied.
            return GetSapB1Documents(ids, null, transaction == null ? SapDatabase : new Transaction(SapDatabase, transaction));
        }

        internal Result<List<SapB1Document>> GetSapB1Documents(
            IEnumerable<SboId> ids,
            Query where,
            IDatabase database
            )
        {
            // An empty ids sequence yields a successful empty list.
            var docs = new List<SapB1Document>();
            foreach (var id in ids)
            {
                Result<SapB1Document> doc = GetSapB1Document(id, where, database);
                if (!doc.Success)
                {
                    // Stops at the first failing id, drops the documents collected so far, and
                    // returns that id's message and exception.
                    return new Result<List<SapB1Document>>(default(List<SapB1Document>), false, doc.Message, doc.Exception);
                }

                docs.Add(doc.Value);
            }

            return Result.Wrap(docs);
        }

        /// <summary>
        /// Retrieves a specified <see cref="SapB1Document">SapB1Document</see>
        /// instance from the database.
        /// </summary>
        /// <param name="archiveId">The id of the document whose information to
        /// retrieve.</param>
        /// <returns>The found <see cref="SapB1Document">SapB1Document
        /// </see>, else null.</returns>
        public Result<SapB1Document> GetSapB1Document(int archiveId)
        {
            return GetSapB1Document(archiveId, null, SapDatabase);
        }

        internal Result<SapB1Document> GetSapB1Document(
            int archiveId,
            Query where,
            IDatabase database
            )
        {
            // The archive id is first turned into an SboId; only the later lookup receives where
            // and database.
            Result<SboId> id = GetSboId(archiveId);
            if (!id.Success)
            {
                return new Result<SapB1Document>(default(SapB1Document), false, id.Message, id.Exception);
            }

            return GetSapB1Document(id.Value, where, database);
        }

        /// <summary>
        /// Retrieves a specified <see cref="SapB1Document">SapB1Document</see>
        /// instance from the database.
        /// </summary>
        /// <param name="id">The document's id whose information to retrieve.
        /// </param>
        /// <returns>The found <see cref="SapB1Document">SapB1Document
        /// </see>, else null.</returns>
        public Result<SapB1Document> GetSapB1Document(SboId id)
        {
            return GetSapB1Document(id, null, SapDatabase);
        }

        /// <summary>
        /// Returns a parenthesised AND chain on the derived table named by alias. Starting with
        /// (1=1) lets every criterion be appended as " AND ..." whatever came before it, and an
        /// empty filter yields ( (1=1) ), which matches every row. Each criterion adds its SQL and
        /// then its parameters, which keeps the placeholder order.
        /// </summary>
        private Query GenerateSapB1DocumentFilterWhereClause(
            SapB1DocumentFilter filter, string alias)
        {
            var q = (Query) " ( (1=1) ";
            if (filter.ObjectType != null)
            {
                // ObjectType and ObjectTypes are independent; when both are set, both conditions
                // must hold.
                q += (Query) (" AND [" + alias + "].[ObjType] = ? ");
                q.AddParams((int) filter.ObjectType.Value);
            }

            if (filter.ObjectTypes != null && filter.ObjectTypes.Count > 0)
            {
                // PlaceholderList(n) supplies one placeholder per type, and the loop below adds
                // one parameter per type in the same order; for example, three types give IN
                // (?,?,?) and three parameters.
                string ph = Query.PlaceholderList(filter.ObjectTypes.Count);
                q += (Query) (" AND [" + alias + "].[ObjType] IN (" + ph + ") ");
                foreach (QualaroObjTypes o in filter.ObjectTypes)
                {
                    q.AddParams(o.ToIntString());
                }
            }

            // The key, CardCode and DocNum range bounds are inclusive, and blank or
            // whitespace-only bounds are ignored.
            if (!string.IsNullOrWhiteSpace(filter.PrimaryKey1From))
            {
                q += (Query) (" AND [" + alias + "].[PrimaryKey1] >= ? ");
                q.AddParams(filter.PrimaryKey1From);
            }

            if (!string.IsNullOrWhiteSpace(filter.PrimaryKey1To))
            {
                q += (Query) (" AND [" + alias + "].[PrimaryKey1] <= ? ");
                q.AddParams(filter.PrimaryKey1To);
            }

            if (!string.IsNullOrWhiteSpace(filter.PrimaryKey2From))
            {
                q += (Query) (" AND [" + alias + "].[PrimaryKey2] >= ? ");
                q.AddParams(filter.PrimaryKey2From);
            }

            if (!string.IsNullOrWhiteSpace(filter.PrimaryKey2To))
            {
                q += (Query) (" AND [" + alias + "].[PrimaryKey2] <= ? ");
                q.AddParams(filter.PrimaryKey2To);
            }

            if (!string.IsNullOrWhiteSpace(filter.CardCodeFrom))
            {
                q += (Query) (" AND [" + alias + "].[CardCode] >= ? ");
                q.AddParams(filter.CardCodeFrom);
            }

            if (!string.IsNullOrWhiteSpace(filter.CardCodeTo))
            {
                q += (Query) (" AND [" + alias + "].[CardCode] <= ? ");
                q.AddParams(filter.CardCodeTo);
            }

            if (filter.CardGroup != null)
            {
                // Restricts to business partners in one group through a subquery on OCRD, not
                // through the joined [C].
                q += (Query) (" AND [" + alias + "].[CardCode] IN (SELECT [CardCode] FROM [OCRD] WHERE [GroupCode]=?) ");
                q.AddParams(filter.CardGroup.Value);
            }

            // Matches one exact document. COALESCE turns a null key on both sides into '', so a
            // document with no PrimaryKey2 still matches an SboId whose Key2 is null; a plain =
            // would not match NULL to NULL.
            if (filter.SboId != null)
            {
                q += (Query) (" AND [" + alias + "].[ObjType] = ? ");
                q += (Query) (" AND COALESCE([" + alias + "].[PrimaryKey1],'') = COALESCE(?,'') ");
                q += (Query) (" AND COALESCE([" + alias + "].[PrimaryKey2],'') = COALESCE(?,'') ");
                q.AddParams(
                    filter.SboId.Value.ObjType,
                    filter.SboId.Value.Key1,
                    filter.SboId.Value.Key2);
            }

            if (!string.IsNullOrWhiteSpace(filter.SapReference))
            {
                q += ((Query) (" AND [" + alias + "].[SapReference] = ? "));
                q.AddParams(filter.SapReference);
            }

            // Each source row fills only one of DocNumInt and DocNumString, and the other is NULL,
            // so the OR below matches whichever column is populated. A numeric comparison is used
            // only when the other bound is numeric or blank. For example, From "100" with an empty
            // To gives DocNumInt >= 100 OR DocNumString >= '100'. From "100" with To "A5" falls
            // back to string comparison on both sides.
            bool fromIsInt = int.TryParse(filter.DocNumFrom, out int docNumFrom);
            bool toIsInt = int.TryParse(filter.DocNumTo, out int docNumTo);
            bool fromIsNull = string.IsNullOrWhiteSpace(filter.DocNumFrom);
            bool toIsNull = string.IsNullOrWhiteSpace(filter.DocNumTo);
            if (!fromIsNull)
            {
                if (fromIsInt && (toIsInt || toIsNull))
                {
                    q += (Query) (
                             " AND ( [" + alias + "].[DocNumInt] >= ? " +
                             "OR [" + alias + "].[DocNumString] >= ? ) ");
                    // The int and its original text fill the two placeholders in that order.
                    q.AddParams(docNumFrom, filter.DocNumFrom);
                }
                else
                {
                    q += ((Query) (" AND [" + alias + "].[DocNumString] >= ? "));
                    q.AddParams(filter.DocNumFrom);
                }
            }

            if (!toIsNull)
            {
                // Mirrors the From case: a numeric To paired with a non-numeric, non-blank From
                // falls back to string comparison only.
                if (toIsInt && (fromIsInt || fromIsNull))
                {
                    q += (Query) (
                             " AND ([" + alias + "].[DocNumInt] <= ? " +
                             "OR [" + alias + "].[DocNumString] <= ? )");
                    q.AddParams(docNumTo, filter.DocNumTo);
                }
                else
                {
                    q += ((Query) (" AND [" + alias + "].[DocNumString] <= ? "));
                    q.AddParams(filter.DocNumTo);
                }
            }

            // A document matches when any of its five distribution rule columns equals the value,
            // so the same value is added five times, once per placeholder.
            if (!string.IsNullOrWhiteSpace(filter.DistributionRule))
            {
                q += (Query) (
                         " AND ( [" + alias + "].[OcrCode1] = ? " +
                         "OR " +
                         " [" + alias + "].[OcrCode2] = ? " +
                         "OR [" + alias + "].[OcrCode3] = ? " +
                         "OR [" + alias + "].[OcrCode4] = ? " +
                         "OR [" + alias + "].[OcrCode5] = ? ) ");
                q.AddParams(
                    filter.DistributionRule,
                    filter.DistributionRule,
                    filter.DistributionRule,
                    filter.DistributionRule,
                    filter.DistributionRule);
            }

            if (!string.IsNullOrWhiteSpace(filter.FinancialProject))
            {
                q += ((Query) (" AND [" + alias + "].[Project] = ? "));
                q.AddParams(filter.FinancialProject);
            }

            if (filter.DocumentProperties.HasValue)
            {
                // Only the VAT bits under VatMask are examined; any other masked value adds no
                // condition.
                switch (filter.DocumentProperties.Value & DocProps.VatMask)
                {
                case DocProps.VatGreaterZero:
                    q += (Query) (" AND [" + alias + "].[VatSum] > 0 ");
                    break;
                case DocProps.VatZero:
                    q += (Query) (" AND [" + alias + "].[VatSum] = 0 ");
                    break;
                }
            }

            if (filter.DueDateFrom != null)
            {
                q += (Query) (" AND [" + alias + "].[DueDate] >= ? ");
                q.AddParams(filter.DueDateFrom.Value.Date);
            }

            // The To dates use < on the day after, so a To value with any time of day still
            // includes that whole day.
            if (filter.DueDateTo != null)
            {
                q += (Query) (" AND [" + alias + "].[DueDate] < ? ");
                q.AddParams(filter.DueDateTo.Value.Date.AddDays(1));
            }

            if (filter.DocumentDateFrom != null)
            {
                q += (Query) (" AND [" + alias + "].[DocDate] >= ? ");
                q.AddParams(filter.DocumentDateFrom.Value.Date);
            }

            if (filter.DocumentDateTo != null)
            {
                q += (Query) (" AND [" + alias + "].[DocDate] < ? ");
                q.AddParams(filter.DocumentDateTo.Value.Date.AddDays(1));
            }

            if (filter.SalesPerson != null)
            {
                q += (Query) (" AND [" + alias + "].[SalesPerson] = ? ");
                q.AddParams(filter.SalesPerson.Value);
            }

            // DocStatus is a string of one-character codes; each character becomes its own
            // parameter, so "OC" gives IN (?,?) with "O" and "C". Canceled and Printed below work
            // the same way.
            if (!filter.DocStatus.IsNullOrWhiteSpace())
            {
                q += (Query) (" AND [" + alias + "].[DocStatus] IN (" +
                              Query.PlaceholderList(filter.DocStatus.Length) + ") ");
                q.AddParams(filter.DocStatus.Select(c => c.ToString()));
            }

            if (!filter.Canceled.IsNullOrWhiteSpace())
            {
                q += (Query) (" AND [" + alias + "].[Canceled] IN (" +
                              Query.PlaceholderList(filter.Canceled.Length) + ") ");
                q.AddParams(filter.Canceled.Select(c => c.ToString()));
            }

            if (!filter.Printed.IsNullOrWhiteSpace())
            {
                q += (Query) (" AND [" + alias + "].[Printed] IN (" +
                              Query.PlaceholderList(filter.Printed.Length) + ") ");
                q.AddParams(filter.Printed.Select(c => c.ToString()));
            }

            // Closes the parenthesis opened with (1=1).
            q += (Query) " ) ";

            return q;
        }

        /// <summary>
        /// Takes an SapB1DocumentFilter and generates
        /// a subquery of all SAP documents that satisfy the filter.
        /// </summary>
        /// <param name="filter">The Filter-object to use.</param>
        private Query GenerateFilteredSapB1DocumentsQuery(SapB1DocumentFilter filter)
        {
            // DocNum merges the numeric form, cast to text, with the string form, because only one
            // of them is non-null per row. The column positions 0 to 7 here are the indexes
            // GetSapB1Documents reads. DISTINCT is needed because the inner query can join
            // document lines and so return one row per line; the outer select leaves out the
            // line-level OcrCode columns, so those copies collapse to one.
            var baseQuery = (Query) @"
-- START GenerateFilteredSapB1DocumentsQuery
SELECT DISTINCT 
[S].[ObjType] AS [ObjType],
[S].[PrimaryKey1],
[S].[PrimaryKey2],
[S].[CardCode] AS [CardCode],
[C].[CardName],
[S].[SapReference],
[S].[DocDate] AS [DocDate],
COALESCE(CAST([S].[DocNumInt] AS NVARCHAR(254)), [S].[DocNumString]) AS [DocNum],
[S].[DueDate],
[S].[ContactCode],
[S].[Project],
[S].[VatSum],
[S].[QualaroDmsId],
[S].[ApprovalStatus],
[S].[SalesPerson],
[S].[DocStatus],
[S].[Canceled],
[S].[Printed]
FROM 
    (
";
            // Picks the source for [S]. A single ObjectType uses that type's table. An SboId of an
            // external type has no table, so a one-row synthetic SELECT carrying the given keys is
            // used; other SboIds use their type's table. Otherwise the UNION of all DMS types is
            // used, and ObjectTypes only narrows the result through the WHERE clause.
            if (filter.ObjectType != null)
            {
                baseQuery += (Query) GenerateSapB1DocumentQuery(filter.ObjectType.Value);
            }
            else if (filter.SboId != null)
            {
                if (LookUp.IsExternalObjType(filter.SboId.Value.ObjType))
                    baseQuery += GenerateEmptySapB1DocumentQuery(filter.SboId.Value);
                else
                {
                    baseQuery += (Query) GenerateSapB1DocumentQuery(filter.SboId.Value.ObjType);
                }
            }
            else
            {
                baseQuery += (Query) GenerateSapB1DocumentUnionQuery();
            }

            // A LEFT JOIN keeps documents whose CardCode has no OCRD entry; their CardName comes
            // back null.
            baseQuery += (Query) @"
    ) AS [S]  
LEFT JOIN [OCRD] [C] 
    ON [C].[CardCode] = [S].[CardCode]
WHERE
";
            baseQuery += GenerateSapB1DocumentFilterWhereClause(filter, "S");

            baseQuery += (Query) @"
-- END GenerateFilteredSapB1DocumentsQuery
";
            return baseQuery;
        }

        public Result<List<SapB1Document>> GetSapB1Documents(SapB1DocumentFilter filter, int top = -1)
        {
            // A negative top, -1 by default, means no limit; any top of 0 or more inserts TOP n,
            // so 0 returns no rows.
            string topStr = (top >= 0) ? String.Format(" TOP {0} ", top) : String.Empty;

            Query baseQuery = GenerateFilteredSapB1DocumentsQuery(filter);

            // The filtered query is wrapped once more so that TOP and the newest-DocDate-first
            // ordering apply to the de-duplicated rows.
            Query query = (Query) ($@"
SELECT {topStr} *
FROM
    (
    ") + baseQuery + (Query) @"
    ) AS [SAP]
ORDER BY [DocDate] DESC";

            var list = new List<SapB1Document>();
            // The lazy iterator holds the query open while rows are read, so the using block
            // disposes it after the loop.
            using (var iterator = SapDatabase.RunQueryLazy(query))
            {
                if (!iterator.Success)
                {
                    return LogErrorGetResult(iterator, default(List<SapB1Document>));
                }

                foreach (Row row in iterator)
                {
                    // Reads by column position, so these indexes must follow the SELECT list order
                    // in GenerateFilteredSapB1DocumentsQuery.
                    list.Add(new SapB1Document
                    {
                        ObjType = (QualaroObjTypes) row.Get(0, 0),
                        PrimaryKey1 = row.Get(1, (string) null),
                        PrimaryKey2 = row.Get(2, (string) null),
                        CardCode = row.Get(3, (string) null),
                        CardName = row.Get(4, (string) null),
                        SapReference = row.Get(5, (string) null),
                        DocumentDate = row.Get(6, default(DateTime?)),
                        DocNum = row.Get(7, (string) null)
                    });
                }
            }

            return new Result<List<SapB1Document>>(list, true, String.Empty, null);
        }

        internal string GenerateSapB1DocumentUnionQuery(
            List<QualaroObjTypes> objTypes = null)
        {
            // With no list given, it loads the DMS object types, adds type 0, which becomes a
            // global-archive row with null columns, and sorts the types. A failed load returns
            // null.
            if (objTypes == null)
            {
                var result = GetDmsObjTypesList();
                if (!result.Success)
                {
                    return null;
                }

                objTypes = result.Value;
                objTypes.Add((QualaroObjTypes) 0);
                objTypes.Sort((a, b) => a.CompareTo(b));
            }

            string query = null;
            bool first = true;

            // Duplicates are removed and external types are skipped because they have no table; if
            // nothing remains, query stays null.
            foreach (QualaroObjTypes type in objTypes.Distinct())
            {
                if (LookUp.IsExternalObjType(type))
                    continue;

                if (!first)
                {
                    // UNION, not UNION ALL, so identical rows from different sources appear once.
                    query += " UNION " + Environment.NewLine;
                }
                else
                {
                    first = false;
                }

                query += GenerateSapB1DocumentQuery(type);
            }

            return query;
        }

        /// <summary>
        /// A lighter UNION over only the type, keys and DMS id columns, joined with UNION ALL, so
        /// duplicates are not removed. When excludeObjectsIfNoArchiveUdf is set, types whose table
        /// lacks the DMS id field are left out.
        /// </summary>
        internal string GenerateSapB1DocumentUnionQuerySboIdOnly(
            bool excludeObjectsIfNoArchiveUdf, 
            List<QualaroObjTypes> objTypes = null)
        {
            if (objTypes == null)
            {
                var result = GetDmsObjTypesList();
                if (!result.Success)
                {
                    return null;
                }

                objTypes = result.Value;
                objTypes.Add((QualaroObjTypes) 0);
                objTypes = objTypes.OrderBy(o => o).ToList();
            }

            string query = null;
            var list = new List<Query>();

            foreach (QualaroObjTypes type in objTypes)
            {
                if (LookUp.IsExternalObjType(type))
                    continue;

                string q = GenerateSapB1DocumentQuerySboIdOnly(type, excludeObjectsIfNoArchiveUdf);
                // Empty strings mark types that produced no SELECT: non-positive types, types
                // without a table, or types excluded for lacking the field.
                if (!String.IsNullOrEmpty(q))
                {
                    list.Add((Query) q);
                }
            }
            
            if (list.Count > 0)
            {
                query += list.Join(" UNION ALL " + Environment.NewLine);
            }
            else
            {
                // Used when no subquery remains, so the caller still gets one SELECT instead of an
                // empty string.
                query += GenerateGlobalArchiveQuery(0);
            }

            return query;
        }

        private string GenerateGlobalArchiveQuery(int number)
        {
            // Forces a non-positive type: 5 becomes -5, -3 stays -3, and 0 stays 0.
            number = -System.Math.Abs(number);

            // Every column except ObjType is NULL. The column list must match
            // GenerateSapB1DocumentQuery position by position, because this row is combined with
            // those SELECTs by UNION.
            return $@"SELECT {number} AS [ObjType], 
                            NULL AS [PrimaryKey1],
                            NULL AS [PrimaryKey2],          
                            NULL AS [DocNumString],
                            NULL AS [DocNumInt],
                            NULL AS [CardCode],
                            NULL AS [SapReference],
                            NULL AS [DocDate],
                            NULL AS [DueDate],
                            NULL AS [ContactCode],
                            NULL AS [Project],
                            NULL AS [UpdateDate],
                            NULL AS [UpdateTime],
                            NULL AS [VatSum],
                            NULL AS [QualaroDmsId],
                            NULL AS [ApprovalStatus],
                            NULL AS [OcrCode1], NULL AS [OcrCode2], NULL AS [OcrCode3], NULL AS [OcrCode4], NULL AS [OcrCode5],
                            NULL AS [SalesPerson],
                            NULL AS [DocStatus],
                            NULL AS [Canceled],
                            NULL AS [Printed]
                        FROM DUMMY";
        }

        private Query GenerateEmptySapB1DocumentQuery(SboId sboId)
        {
            // The three placeholders take ObjType, Key1 and Key2 in that order. The row echoes the
            // filter's SboId, so the identity conditions in the WHERE clause match it, while any
            // filter on the other, NULL columns excludes it. This SELECT is used alone as [S], so
            // its two extra columns meet no UNION.
            return @"SELECT ? AS [ObjType], 
                            ? AS [PrimaryKey1],
                            ? AS [PrimaryKey2],          
                            NULL AS [DocNumString],
                            NULL AS [DocNumInt],
                            NULL AS [CardCode],
                            NULL AS [SapReference],
                            NULL AS [DocDate],
                            NULL AS [DueDate],
                            NULL AS [ContactCode],
                            NULL AS [Project],
                            NULL AS [UpdateDate],
                            NULL AS [UpdateTime],
                            NULL AS [VatSum],
                            NULL AS [QualaroDmsId],
                            NULL AS [ApprovalStatus],
                            NULL AS [OcrCode1], 
                            NULL AS [OcrCode2], 
                            NULL AS [OcrCode3], 
                            NULL AS [OcrCode4], 
                            NULL AS [OcrCode5],
                            NULL AS [HasBaseDocument],
                            NULL AS [CurrencyCode],
                            NULL AS [SalesPerson],
                            NULL AS [DocStatus],
                            NULL AS [Canceled],
                            NULL AS [Printed]
                        FROM DUMMY".AddParams(
                sboId.ObjType,
                sboId.Key1,
                sboId.Key2);
        }

        private string GenerateSapB1DocumentQuery(QualaroObjTypes objType)
        {
            // Non-positive types, and types without a mapped table, yield the global-archive
            // pseudo row; for example, type -2 yields ObjType -2 with all other columns NULL.
            if ((int) objType <= 0)
            {
                return GenerateGlobalArchiveQuery((int) objType);
            }

            string tableName = LookUp.GetTableName(objType);

            if (string.IsNullOrWhiteSpace(tableName))
            {
                return GenerateGlobalArchiveQuery((int) objType);
            }


            string pks = GenerateKeyFields(objType, "H");

            string docNum;
            string docNumStr;
            // Exactly one of DocNumInt and DocNumString comes from the real field, and the other
            // is NULL. The filter's OR comparisons and the outer COALESCE rely on this.
            if (LookUp.IsDocNumFieldInt(objType))
            {
                docNum = GenerateSelectField(LookUp.GetDocNumFieldName(objType),
                    "DocNumInt", "NULL", "H");
                docNumStr = GenerateSelectField(null,
                    "DocNumString", "NULL", "H", "NVARCHAR(254)");
            }
            else
            {
                docNum = GenerateSelectField(null,
                    "DocNumInt", "NULL", "H");
                docNumStr = GenerateSelectField(LookUp.GetDocNumFieldName(objType),
                    "DocNumString", "NULL", "H", "NVARCHAR(254)");
            }

            string docDate = GenerateSelectField(LookUp.GetDateFieldName(objType),
                "DocDate", "NULL", "H");
            string dueDate = GenerateSelectField(LookUp.GetDateDueFieldName(objType),
                "DueDate", "NULL", "H");
            string cardCode = GenerateSelectField(LookUp.GetCustomerFieldName(objType),
                "CardCode", "NULL", "H");
            string sapRef = GenerateSelectField(LookUp.GetReferenceFieldName(objType),
                "SapReference", "NULL", "H", "NVARCHAR(254)");
            string contactCode = GenerateSelectField(LookUp.GetContactCodeFieldName(objType),
                "ContactCode", "NULL", "H");
            string project = GenerateSelectField(LookUp.GetProjectFieldName(objType),
                "Project", "NULL", "H");

            string updateDate = GenerateSelectField(LookUp.GetUpdateDateFieldName(objType),
                "UpdateDate", "NULL", "H");
            // UpdateTime is always NULL here, so the column exists for the UNION but is never
            // filled.
            string updateTime = GenerateSelectField(null,
                "UpdateTime", "NULL", "H");

            string salesPerson = GenerateSelectField(LookUp.GetSalesPartnerCodeFieldName(objType),
                "SalesPerson", "NULL", "H");

            string docStatus = GenerateSelectField(LookUp.GetDocStatusFieldName(objType),
                "DocStatus", "NULL", "H");

            string canceled = GenerateSelectField(LookUp.GetCanceledFieldName(objType),
                "Canceled", "NULL", "H");

            string printed = GenerateSelectField(LookUp.GetPrintedFieldName(objType),
                "Printed", "NULL", "H");
            
            string vatSum = GenerateSelectField(LookUp.GetVatFieldName(objType),
                "VatSum", "NULL", "H");

            // Specific UDFs
            string approvalStatus = (objType == QualaroObjTypes.oDrafts 
                                     ? " [H].[WddStatus] " 
                                     : "NULL") + " AS [ApprovalStatus] ";

            string distributionRules =
                GenerateDistributionRuleFields(objType, "L");

            // A failed field check is only logged, and the method goes on to use result.Value.
            var result = HasQualaroDmsIdField(objType);
            if (!result.Success)
            {
                LogFailedGetSuccess(result);
            }

            string qualaroDmsId = result.Value 
                              ? " [H].[U_CKSDMSID] " 
                              : "NULL";


            // The column order must match GenerateGlobalArchiveQuery so the two can be combined
            // with UNION.
            string query = $@"
            SELECT {(int) objType} AS [ObjType], {pks}, {docNumStr}, {docNum}, {cardCode}, {sapRef}, {docDate}, {dueDate}, {contactCode}, {project},
            {updateDate}, {updateTime}, {vatSum}, {qualaroDmsId} AS [QualaroDmsId], {approvalStatus}, {distributionRules},
            {salesPerson}, {docStatus}, {canceled}, {printed}
            FROM [{tableName}] [H]";

            string tableRowName = LookUp.GetTableRowName(objType);
            string distRuleKey = LookUp.GetDistributionRuleFieldName(objType);
            // The line table is joined only when the type has a row table, a distribution rule
            // field and a single primary column; composite keys get no join. The LEFT JOIN keeps
            // headers without lines but repeats a header once per line.
            if (!string.IsNullOrWhiteSpace(tableRowName) && !string.IsNullOrWhiteSpace(distRuleKey))
            {
                string[] primaryColumns = GetPrimaryColumns(objType);
                if (primaryColumns.Length == 1)
                {
                    query += " LEFT JOIN [" + tableRowName +
                             "] [L] ON [L].[" + primaryColumns[0] +
                             "] = [H].[" + primaryColumns[0] + "]";
                }

            }

            // The trailing newline keeps the next " UNION " apart from this SELECT's last token.
            query += Environment.NewLine;

            return query;
        }

        private string GenerateSapB1DocumentQuerySboIdOnly(
            QualaroObjTypes objType,
            bool excludeObjectsWithNoQualaroDmsIdUdf)
        {
            // Returns an empty string instead of a pseudo row, so the caller drops non-positive
            // and unmapped types.
            if ((int) objType <= 0)
            {
                return string.Empty;
            }

            string tableName = LookUp.GetTableName(objType);

            if (string.IsNullOrWhiteSpace(tableName))
            {
                return string.Empty;
            }

            string pks = GenerateKeyFields(objType, "H");
            
            var result = HasQualaroDmsIdField(objType);
            if (!result.Success)
            {
                LogFailedGetSuccess(result);
            }

            string qualaroDmsId;
            // Without the DMS id field, the type is dropped when exclusion is requested; otherwise
            // it selects NULL for that column.
            if (!result.Value)
            {
                if (excludeObjectsWithNoQualaroDmsIdUdf)
                {
                    return string.Empty;
                }

                qualaroDmsId = "NULL";
            }
            else
            {
                qualaroDmsId = " [H].[U_CKSDMSID] ";
            }

            string query = $@"SELECT {(int) objType} AS [ObjType]
                , {pks}
                , {qualaroDmsId} AS [QualaroDmsId]
            FROM [{tableName}] [H]" + Environment.NewLine;

            return query;
        }
    }
}
