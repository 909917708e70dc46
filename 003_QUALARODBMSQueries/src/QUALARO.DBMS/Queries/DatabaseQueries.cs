using QUALARO.DBMS.Database;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Gets the related SAP documents from the document with the given id. This means that the resulting list
        /// can include documents of a different type than the origin document. If the origin document object type
        /// is an external one (all negative numbers), the result will be an empty list.
        /// </summary>
        /// <param name="origin">Origin document id.</param>
        /// <param name="isDraft">If set to <c>true</c> timely and temporal data will be omitted from the relationship query.</param>
        /// <returns></returns>
        public Result<List<SboId>> GetLinkedSapDocuments(SboId origin, bool isDraft = false)
        {
            // External object types are negative and have no SAP document tables, so there is
            // nothing to link. Both checks must hold, so a non-positive type that LookUp does not
            // call external still goes on to the queries.
            if ((int)origin.ObjType <= 0 && LookUp.IsExternalObjType(origin.ObjType))
            {
                return Result.Wrap(new List<SboId>());
            }

            // Drafts need a bit more of looking up
            string originLineTable;
            SboId originDraftId;
            // A draft's lines live in the drafts line table, not in the table of its target type.
            // The same keys are looked up under oDrafts, so the DocEntry below is the draft's own
            // entry.
            if (isDraft)
            {
                originLineTable = LookUp.GetTableRowName(QualaroObjTypes.oDrafts);
                originDraftId = new SboId(QualaroObjTypes.oDrafts, origin.Keys);
            }
            else
            {
                originLineTable = LookUp.GetTableRowName(origin.ObjType);
                originDraftId = origin;
            }

            // A type with no line table cannot be followed through BaseType/BaseEntry, so it
            // yields an empty list instead of an error.
            if (Strings.IsNullOrEmpty(originLineTable))
            {
                return Result.Wrap(new List<SboId>());
            }

            // For drafts this resolves the entry in the drafts table, and both traversal phases
            // below start from that entry.
            Result<int> originDocEntryResult = GetDocEntry(originDraftId);
            if (!originDocEntryResult.Success)
            {
                return LogErrorGetResult<List<SboId>>(originDocEntryResult);
            }

            int originDocEntry = originDocEntryResult.Value;

            // Try and find any document related to Draft that is a draft type of another document
            // First this document then any document and repeat should the returned list have elements inside.
            // New elements can only be formed when a new related document is found
            Dictionary<int, string> relatedLineTables = new Dictionary<int, string>();

            // Sales and purchase documents never link across sides here. Only line tables on the
            // same side as the origin are candidates, and rows pointing elsewhere are dropped by
            // the ContainsKey checks below.
            bool isPurchaseLine = LookUp.IsPurchaseObjectType((int)origin.ObjType, false);

            // Retrieve all QualaroDmsEnum types and exclude Drafts for generating the
            // underlining relational query
            foreach (QualaroObjTypes type in Enums.GetValues<QualaroObjTypes>())
            {
                // Do not check documents with different purchasing type
                if (isPurchaseLine != LookUp.IsPurchaseObjectType((int)type, false))
                {
                    continue;
                }

                // Checking only QualaroDmsEnum documents and among them we are assured that the doc type exists.
                if (LookUp.IsDmsDocument(type) && LookUp.IsQualaroDmsEnumADocument(type))
                {
                    string tableName = LookUp.GetTableRowName(type);
                    if (!Strings.IsNullOrEmpty(tableName))
                    {
                        // Keyed by the integer object type, so BaseType and ObjType values read
                        // from rows can be matched directly against it.
                        relatedLineTables.Add((int)type, tableName);
                    }
                }
            }

            // With no candidate tables, neither phase could match a row and the UNION query below
            // would be empty.
            if (relatedLineTables.Count < 1)
            {
                return Result.Wrap(new List<SboId>());
            }

            HashSet<SboId> relatedIds = new HashSet<SboId>();

            // Two phases share relatedIds. The first walks backwards through BaseType/BaseEntry to
            // ancestors. The second walks forwards to documents whose lines name a known document
            // as their base. A document already found in one phase is not queued again in the
            // other.
            Result operation = RunInConnection(SapDatabase, connection =>
            {
                Queue<(string tableName, int docEntry)> newRelatedDocQueue = new Queue<(string tableName, int docEntry)>();
                // The walk starts from the origin's own line table, which is the drafts table when
                // isDraft is set.
                newRelatedDocQueue.Enqueue((originLineTable, originDocEntry));

                // do/while is fine because the queue always holds the origin on the first pass. It
                // ends once no row produces a new SboId, so cycles between documents cannot loop
                // forever.
                do
                {
                    (string tableName, int docEntry) = newRelatedDocQueue.Dequeue();

                    BufferedResultIterator baseDocumentResult = connection.RunQuery(
                        ("SELECT [BaseType], [BaseEntry] FROM [" + tableName + "] WHERE [BaseType] >- 1 AND [BaseEntry] IS NOT NULL AND [DocEntry] = ?")
                        .AddParams(docEntry));

                    if (!baseDocumentResult.Success)
                    {
                        return baseDocumentResult;
                    }

                    foreach (Row row in baseDocumentResult)
                    {
                        int type = row.Get("BaseType", 0);

                        // Base types outside the same-side DMS tables are ignored, which also cuts
                        // the walk off at them.
                        if (!relatedLineTables.ContainsKey(type))
                        {
                            continue;
                        }

                        int relDocEntry = row.Get("BaseEntry", 0);

                        Result<List<SboId>> sboIdsResult = GetSboIdsByDocEntryFieldAndObjType(relDocEntry, (QualaroObjTypes)type);

                        if (!sboIdsResult.Success)
                        {
                            return sboIdsResult;
                        }

                        List<SboId> sboIds = sboIdsResult.Value;
                        // A base entry that resolves to no SboId is skipped rather than treated as
                        // a failure.
                        if (sboIds.Count < 1)
                        {
                            continue;
                        }

                        // First element is the actual basedocument
                        if (relatedIds.Add(sboIds[0]))
                        {
                            // document was not present in the list
                            // Repeat with this new document!
                            newRelatedDocQueue.Enqueue((relatedLineTables[type], relDocEntry));
                        }
                    }
                } while (newRelatedDocQueue.Count > 0);

                // The forward walk starts from origin.ObjType, not oDrafts, because child lines
                // store the real object type in BaseType. It still uses the DocEntry resolved
                // above.
                Queue<(int objType, int docEntry)> possibleRelatedTypes = new Queue<(int objType, int docEntry)>();
                possibleRelatedTypes.Enqueue(((int)origin.ObjType, originDocEntry));

                StringBuilder query = new StringBuilder();
                // One SELECT per candidate line table, joined by UNION ALL. Every part repeats {0}
                // and {1}, and string.Format fills all of them. For example, two tables give two
                // SELECTs with the same BaseType and BaseEntry values.
                foreach (string lineTable in relatedLineTables.Values)
                {
                    if (query.Length > 0)
                    {
                        query.AppendLine().AppendLine("UNION ALL");
                    }

                    query.Append("SELECT [ObjType], [DocEntry] FROM [" + lineTable + "] WHERE [ObjType] IS NOT NULL AND [DocEntry] > 0 AND [BaseType] = '{0}' AND [BaseEntry] = {1}");
                }

                // Built once and reused for every dequeued document; only the two formatted values
                // change per pass.
                string queryFormat = query.ToString();

                do
                {
                    (int type, int entry) = possibleRelatedTypes.Dequeue();

                    // Both formatted values are ints, so the text inserted is only digits and an
                    // optional minus sign.
                    BufferedResultIterator relatedDocumentResult = connection.RunQuery((Query)string.Format(queryFormat, type, entry));

                    if (!relatedDocumentResult.Success)
                    {
                        return relatedDocumentResult;
                    }

                    foreach (Row row in relatedDocumentResult)
                    {
                        int type2 = row.Get("ObjType", 0);

                        // Children in tables outside the candidate set are neither returned nor
                        // followed.
                        if (!relatedLineTables.ContainsKey(type2))
                        {
                            continue;
                        }

                        int relDocEntry = row.Get("DocEntry", 0);

                        Result<List<SboId>> sboIdsResult = GetSboIdsByDocEntryFieldAndObjType(relDocEntry, (QualaroObjTypes)type2);

                        if (!sboIdsResult.Success)
                        {
                            return sboIdsResult;
                        }

                        List<SboId> sboIds = sboIdsResult.Value;
                        if (sboIds.Count < 1)
                        {
                            continue;
                        }

                        // First element is the actual basedocument
                        if (relatedIds.Add(sboIds[0]))
                        {
                            // document was not present in the list
                            // Repeat with this new document!
                            possibleRelatedTypes.Enqueue((type2, relDocEntry));
                        }
                    }
                } while (possibleRelatedTypes.Count > 0);

                return Result.SuccessResult;
            });

            // The list follows HashSet enumeration, not traversal order. It can hold documents of
            // types other than the origin's.
            return WrapOrLog(operation, relatedIds.ToList());
        }

        /// <summary>
        /// Gets all the SAP documents from the given container info whose status is <i>Open</i> for the given business partner.
        /// </summary>
        public Result<List<SboId>> GetPossibleBaseDocumentSboIds(QualaroObjTypes origin, string cardCode)
        {
            List<SboId> sboIds = new List<SboId>();

            // Select possible base documents
            List<QualaroObjTypes> baseObjectTypes = LookUp.GetBaseObjectTypesOfObjectType(origin, false, true);
            // No base types means no inner SELECT. Returning here also avoids running an empty
            // UNION.
            if (baseObjectTypes.Count == 0)
            {
                return Result.Wrap(sboIds);
            }

            List<Query> innerSelects = new List<Query>();

            foreach (QualaroObjTypes type in baseObjectTypes)
            {
                string tableName = LookUp.GetTableName(type);
                string cardCodeFieldName = LookUp.GetCustomerFieldName(type);
                string docEntryFieldName = LookUp.GetDocEntryFieldName(type);
                string docStatusFieldName = LookUp.GetDocStatusFieldName(type);

                // Each inner SELECT has exactly one placeholder, for the card code. Status 'O'
                // restricts the result to open documents.
                Query innerSelect = "SELECT [ObjType], [" + docEntryFieldName + "] FROM [" + tableName + "] WHERE [" + tableName + "].[" + cardCodeFieldName + "] = ? AND [" + tableName + "].[" + docStatusFieldName + "] = 'O'";

                // && binds tighter than ||, so this matches exactly two origin/base pairs: orders
                // from deliveries, and purchase delivery notes from purchase invoices.
                if (origin == QualaroObjTypes.oOrders && type == QualaroObjTypes.oDeliveryNotes
                    || origin == QualaroObjTypes.oPurchaseDeliveryNotes && type == QualaroObjTypes.oPurchaseInvoices)
                {
                    innerSelect.Append(" AND [" + tableName + "].[IsIns] = 'Y' ");
                }
                else if (type == QualaroObjTypes.oBlanketAgreement)
                {
                    // Blanket agreements hold both business partner sides. Purchase origins select
                    // BpType 'S', and every other origin selects 'C'.
                    if (LookUp.IsPurchaseObjectType((int)origin, false))
                    {
                        innerSelect.Append(" AND [" + tableName + "].[BpType] = 'S' ");
                    }
                    else
                    {
                        innerSelect.Append(" AND [" + tableName + "].[BpType] = 'C' ");
                    }
                }

                innerSelects.Add(innerSelect);
            }
            // UNION ALL keeps duplicate rows from different tables; nothing here removes them.
            Query fullQuery = (Query)string.Join(" UNION ALL ", innerSelects);

            // Add the parameter insertions needed ( Card Codes )
            for (int i = 0; i < baseObjectTypes.Count; i++)
            {
                fullQuery.AddParams(cardCode);
            }

            BufferedResultIterator basydocumentQueryResult = SapDatabase.RunQuery(fullQuery);
            // A successful query with zero rows still goes through WrapOrLog and returns the empty
            // list.
            if (!basydocumentQueryResult.Success || basydocumentQueryResult.RowCount == 0)
            {
                return WrapOrLog(basydocumentQueryResult, sboIds);
            }

            foreach (Row row in basydocumentQueryResult)
            {
                // Columns are read by position: 0 is ObjType and 1 is the doc entry field. The
                // entry becomes the string key of the SboId.
                sboIds.Add(new SboId((QualaroObjTypes)row.Get(0, 0), row.Get(1, 0).ToString()));
            }

            return Result.Wrap(sboIds);
        }

        /// <summary>
        /// <para>Retrieves all archives' metadata that have the given text within one or more of three fields:</para>
        /// <list type="bullet">
        /// <item>Reference</item>
        /// <item>Dictionary</item>
        /// <item>FileName</item>
        /// </list>
        /// </summary>
        /// <param name="searchString">String to search.</param>
        /// <param name="lastArchiveId">Last archive identifier used in search.</param>
        /// <param name="numberDocs">Number of max documents to direct search, will generate <paramref name="numberDocs"/> documents and save the last archive id</param>
        /// <param name="useFullText">If set to <c>true</c> if SAP HANA uses full text search; otherwise LIKE will be used</param>
        /// <param name="sboUser">Name of the SBO user to select only documents where the user has permission to use</param>
        /// <param name="isSuperUser">Is the user a super user; if it is then all documents will be selected regardless of permission</param>
        /// <param name="userGroupIds">User groups the user is associated with for searching permissions</param>
        /// <returns></returns>
        public Result<List<Document>> GetAllArchivesBySearchString(string searchString, ref int lastArchiveId, int numberDocs, bool useFullText, string sboUser, bool isSuperUser, List<int> userGroupIds)
        {
            if (string.IsNullOrWhiteSpace(searchString))
            {
                // A blank search fails instead of returning every archive.
                return new Result<List<Document>>(null, false, "search string is empty");
            }

            int startLastArcId;
            // -1 starts from the highest archive id. Any other value is passed on one lower; for
            // example, 120 continues from 119.
            if (lastArchiveId == -1)
            {
                ScalarResult<int> maxArchiveIdResult = GetMaxArchiveId();
                if (!maxArchiveIdResult.Success)
                {
                    return LogErrorGetResult<List<Document>>(maxArchiveIdResult);
                }

                startLastArcId = maxArchiveIdResult.Value;
            }
            else
            {
                startLastArcId = lastArchiveId - 1;
            }

            List<Document> documents = new List<Document>();

            Result<int> lastArchiveIdResult = AddDocumentsBySearchQuery(ref documents, searchString, startLastArcId, numberDocs, useFullText, sboUser, isSuperUser, userGroupIds);

            // On failure the ref parameter keeps the caller's value; it changes only after a
            // successful search.
            if (!lastArchiveIdResult.Success)
            {
                return new Result<List<Document>>(null, false, lastArchiveIdResult.Message, lastArchiveIdResult.Exception);
            }

            // The caller passes this value back on the next call to continue paging.
            lastArchiveId = lastArchiveIdResult.Value;

            return Result.Wrap(documents);
        }

        /// <summary>
        /// Searches the QUALARO tables for the given items.
        /// The binding string returned are the names of the fields that are used to identify data.
        /// </summary>
        /// <param name="searchValue">The search value.</param>
        /// <param name="type">Object to search for.</param>
        /// <param name="valueIsCode"><c>True</c> if the given value is the DocNum of a document or business partner, otherwise specifies the name of a document.</param>
        /// <param name="top">The maximum number of the entries to return</param>
        public Result<List<(string, string, SboId)>> SearchItem(string searchValue, QualaroObjTypes type, bool valueIsCode, uint top = 30)
        {
            // top is unsigned, so only 0 can reach this throw.
            if (top <= 0)
            {
                throw new ArgumentException("Cannot select top 0 entries", nameof(top));
            }

            string searchNameField = GetSearchNameField(type);
            string[] sboIdFields = GetPrimaryColumns(type);
            string fields = string.Join(",\r\n    ", sboIdFields.Select(key => "[" + key + "]"));
            // SQL Server puts DISTINCT before TOP, and the other database type expects TOP before
            // DISTINCT. top is inlined because it is a uint.
            Query query = (Query)(SapDatabase.DatabaseType == QualaroDbType.Mssql ?
                $"SELECT DISTINCT TOP {top}" :
                $"SELECT TOP {top} DISTINCT");

            // Product trees take their display name from the joined item master. They always
            // compare on the tree code, whatever valueIsCode says.
            if (type == QualaroObjTypes.oProductTrees)
            {
                query += "\r\n    " + fields + ",\r\n    [PT].[Code] AS [DocNum],\r\n    [I].[ItemName] AS [Name]\r\n" +
                    "FROM [OITT] AS [PT] \r\n" +
                    "INNER JOIN [OITM] AS [I] \r\n    " +
                        "ON [PT].[Code] = [I].[ItemCode] \r\n" +
                    "WHERE UPPER([PT].[Code]) LIKE UPPER( ? )";
            }
            else
            {
                string docNumField = LookUp.GetDocNumFieldName(type);
                string tableName = LookUp.GetTableName(type);

                // valueIsCode chooses between the number field and the display name field used for
                // the LIKE.
                string compareFieldName = valueIsCode ? docNumField : searchNameField;
                query += "\r\n    " + fields + ",\r\n    [" + docNumField + "] AS [DocNum],\r\n    [" + searchNameField + $"] AS [Name]\r\n" +
                    "FROM [" + tableName + "] \r\n" +
                    "WHERE UPPER([" + compareFieldName + "]) LIKE UPPER( ? )";
            }

            // The value is wrapped in % for a contains match. UPPER on both sides makes the
            // comparison case-insensitive.
            query.AddParams("%" + searchValue + "%");

            BufferedResultIterator searchResult = SapDatabase.RunQuery(query);
            if (!searchResult.Success)
            {
                return LogErrorGetResult<List<(string, string, SboId)>>(searchResult);
            }

            List<(string, string, SboId)> results = new List<(string, string, SboId)>();

            foreach (Row row in searchResult)
            {
                string name = row.Get("Name", null);
                string code = row.Get("DocNum", null);
                string[] ids = new string[sboIdFields.Length];
                for (int pkIndex = 0; pkIndex < sboIdFields.Length; pkIndex++)
                {
                    string primaryField = sboIdFields[pkIndex];
                    // Keys are collected in the same order as GetPrimaryColumns, which is the
                    // order SboId receives them.
                    ids[pkIndex] = row.Get(primaryField, null);
                }

                SboId newSboId = new SboId(type, ids);

                results.Add((name, code, newSboId));
            }

            return Result.Wrap(results);
        }
        #region Search

        /// <summary>
        /// Searches for entries in the QUALARO DMS database that contain textual information 
        /// on the object, based on search query and search filters.
        /// </summary>
        public Result<SearchResult[]> Search(
            Search search,
            string user,
            bool isSuperUser,
            List<int> userGroupIds)
        {
            // Drafts-only together with a non-draft object type can never match, so no query is
            // run. GetSearchResultsCount has the same check so count and results agree.
            if (search.ObjectType != null
                && search.IsDraftsOnly)
            {
                if (!LookUp.IsDraftObjType((QualaroObjTypes)search.ObjectType.Value))
                {
                    return Result.Wrap(new SearchResult[0]);
                }
            }

            // WHERE (1=1) lets every optional filter below start with AND.
            Query query =
            @"
SELECT
    -- archive information
    [A].[DocEntry],
    [A].[CreateDate],
    [A].[U_ArchiveTypeId],
    [A].[U_CategoryId],
    [C].[U_CategoryName],
    [B1].[U_DepartmentId],
    [D].[Name],
    [A].[U_Dictionary],
    [A].[U_Reference],

    -- document information
    [B1].[U_ObjType],
    [B1].[U_PrimaryKey1],
    [B1].[U_PrimaryKey2],
    [B1].[U_CardCode],
    [BP].[CardName]

FROM [@QUALARO_ARCHIVE] AS [A]
LEFT JOIN [@QUALARO_CATEGORY] AS [C]
    ON [A].[U_CategoryId] = [C].[DocEntry]
LEFT JOIN [@QUALARO_B1TOARCHIVE] AS [B1]
    ON [A].[DocEntry] = [B1].[U_ArchiveId]
LEFT JOIN [OUDP] AS [D]
    ON [B1].[U_DepartmentId] = [D].[Code]
LEFT JOIN [OCRD] AS [BP]
    ON [B1].[U_CardCode] = [CardCode]

WHERE (1=1)";

            // apply file-related search filters

            if (!Strings.IsNullOrWhiteSpace(search.Query))
            {
                // One pattern is bound three times, matching the three placeholders in order.
                string containsQuery = "%" + search.Query + "%";

                query +=
@"
    AND
    (
    [A].[U_Reference] LIKE ?
    OR
    [A].[U_Dictionary] LIKE ?
    OR
    [A].[U_FileName] LIKE ?
    )".AddParams(
                    containsQuery,
                    containsQuery,
                    containsQuery);
            }

            if (search.Category.HasValue)
            {
                query +=
@"
    AND
    [A].[U_CategoryId] = ?".AddParams(search.Category.Value);
            }

            if (search.Department.HasValue)
            {
                query +=
@"
    AND
    [B1].[U_DepartmentId] = ?".AddParams(search.Department.Value);
            }

            if (search.ObjectType != null)
            {
                query +=
@"
    AND
    [B1].[U_ObjType] = ?".AddParams(search.ObjectType.Value);
            }

            if (search.From != null)
            {
                query +=
@"
    AND
    [A].[CreateDate] >= ?".AddParams(search.From.Value.DateTime);
            }

            if (search.To != null)
            {
                query +=
@"
    AND
    [A].[CreateDate] <= ?".AddParams(search.To.Value.DateTime);
            }

            // Restrict search to drafts
            if (search.IsDraftsOnly)
            {
                // Get all draft type values and generate the parameter placeholders
                int[] enumDrafts = Enum.GetValues(typeof(QualaroObjTypes)).Cast<QualaroObjTypes>()
                    .Where(type => LookUp.IsDraftObjType(type)).Cast<int>().ToArray();

                // One placeholder per draft type; for example, three draft types give "?, ?, ?".
                string parameters = string.Join(", ", Enumerable.Range(0, enumDrafts.Length).Select(_ => "?"));

                query += (@"
    AND
    [B1].[U_ObjType] IN (" + parameters + ")").AddParams(enumDrafts);
            }

            // apply permission

            if (!isSuperUser)
            {
                // The permission clauses refer to the aliases A and B1, so these must match the
                // FROM clause above.
                Query permissionClauses = GeneratePermissionWhereClauses(user, userGroupIds, "A", "B1");
                query +=
@"
    " + permissionClauses;
            }

            // order by

            query +=
@"
ORDER BY [A].[DocEntry]";

            // paging

            if (search.Range != null)
            {
                // Paging relies on the ORDER BY above for a stable row order between pages.
                int from = search.Range.Value.From;
                int length = search.Range.Value.Length;

                // HANA takes LIMIT before OFFSET, so the parameters bind as (length, from); the
                // OFFSET/FETCH form binds (from, length). For example, From 40 and Length 20
                // return rows 41 to 60.
                if (SapDatabase.DatabaseType == QualaroDbType.Hana)
                {
                    query +=
    @"
LIMIT ? OFFSET ?".AddParams(
    length, from);
                }
                else
                {
                    query +=
    @"
OFFSET ? ROWS FETCH NEXT ? ROWS ONLY".AddParams(
    from, length);
                }
            }

            BufferedResultIterator searchResult = SapDatabase.RunQuery(query);
            if (!searchResult.Success)
            {
                return LogErrorGetResult<SearchResult[]>(searchResult);
            }

            List<SearchResult> results = new List<SearchResult>();

            foreach (Row row in searchResult)
            {
                int docEntry = row.Get("DocEntry", 0);
                DateTime createDate = row.Get("CreateDate", default(DateTime));
                ArchiveType archiveType = (ArchiveType)row.Get("U_ArchiveTypeId", 0);

                // Category is allowed to be null
                Category category = null;
                if (!row.IsNull("U_CategoryId"))
                {
                    category = new Category
                    {
                        Id = row.Get("U_CategoryId", 0),
                        Name = row.Get("U_CategoryName", null)
                    };
                }

                // Department is allowed to be null
                Department department = null;
                if (!row.IsNull("U_DepartmentId"))
                {
                    department = new Department
                    {
                        Id = row.Get("U_DepartmentId", 0)
                    };
                }

                Archive archive = new Archive(
                    docEntry,
                    createDate,
                    archiveType)
                {
                    Category = category,
                    Department = department,
                    Dictionary = row.Get("U_Dictionary", null),
                    Reference = row.Get("U_Reference", null),
                };

                // A null U_ObjType reads as 0 here, which ends up in the inbox branch below.
                QualaroObjTypes objType = (QualaroObjTypes)row.Get("U_ObjType", 0);
                if (objType < 0)
                {
                    // this is an inbox document, or of unknown origin
                    continue;
                }

                DocumentBase documentBase;
                // Rows with no object type or no first key have no SAP document and become inbox
                // entries.
                if (row.IsNull("U_ObjType") || row.IsNull("U_PrimaryKey1"))
                {
                    documentBase = Inbox.Document;
                }
                else
                {
                    if (objType == (QualaroObjTypes)0)
                    {
                        // inbox document
                        documentBase = Inbox.Document;
                    }
                    else
                    {
                        // Document from QUALARO_B1TOARCHIVE
                        string key1 = row.Get<string>("U_PrimaryKey1", null);
                        string key2 = row.Get<string>("U_PrimaryKey2", null);
                        SboId sboId = new SboId(objType, key1, key2);

                        // may be null
                        BusinessPartner businessPartner = null;
                        if (!row.IsNull("U_CardCode"))
                        {
                            string cardCode = row.Get<string>("U_CardCode", null);
                            string cardName = row.Get<string>("CardName", null);
                            businessPartner = new BusinessPartner(new SboId(QualaroObjTypes.oBusinessPartners, cardCode), cardName);
                        }

                        // A failed number lookup leaves Number at its default instead of failing
                        // the whole search.
                        string documentNumber = GetDocNum(sboId).ValueOrDefault();

                        documentBase = new SapDocument(sboId)
                        {
                            BusinessPartner = businessPartner,
                            Number = documentNumber
                        };
                    }
                }

                results.Add(new SearchResult(
                    archive,
                    documentBase));
            }

            // Fill in document creation dates
            foreach (SearchResult result in results)
            {
                // Inbox models cannot fetch dates
                DocumentBase documentBase = result.Document;
                // Inbox entries have no SAP table to read a date from.
                if (documentBase is Inbox)
                {
                    continue;
                }

                string tableName = LookUp.GetTableName(documentBase.Id.ObjType);
                string dateFieldName = LookUp.GetDateFieldName(documentBase.Id.ObjType);

                // Types without a date field keep CreationDate unset.
                if (Strings.IsNullOrEmpty(dateFieldName))
                {
                    continue;
                }

                Query primaryKeyWhere = GeneratePrimaryKeyWhereClause(documentBase.Id);
                Query query2 = (Query)("SELECT [" + dateFieldName + "] FROM [" + tableName + "] WHERE ") + primaryKeyWhere;

                // One query runs per result, and any failure aborts the whole search, discarding
                // results already built.
                QueryResult<Row> dateQueryResult = SapDatabase.RunFirstRowQuery(query2);

                if (!dateQueryResult.Success)
                {
                    return LogErrorGetResult<SearchResult[]>(dateQueryResult);
                }

                Row row = dateQueryResult.Value;
                documentBase.CreationDate = row.Get<DateTime?>(dateFieldName, default(DateTime?));
            }

            return Result.Wrap(results.ToArray());
        }

        /// <summary>
        /// Returns the number of results the search query would yield.
        /// </summary>
        public Result<int> GetSearchResultsCount(
            Search search,
            string user,
            bool isSuperUser,
            List<int> userGroupIds)
        {
            if (search.ObjectType != null && search.IsDraftsOnly)
            {
                if (!LookUp.IsDraftObjType((QualaroObjTypes)search.ObjectType.Value))
                {
                    return Result.Wrap(0);
                }
            }

            // Joins and filters mirror Search so the count matches its unpaged result. There is no
            // ORDER BY or paging here.
            Query query =
            @"
SELECT COUNT(*) AS [Count]
FROM [@QUALARO_ARCHIVE] AS [A]
LEFT JOIN [@QUALARO_CATEGORY] AS [C]
    ON [A].[U_CategoryId] = [C].[DocEntry]
LEFT JOIN [@QUALARO_B1TOARCHIVE] AS [B1]
    ON [A].[DocEntry] = [B1].[U_ArchiveId]
LEFT JOIN [OUDP] AS [D]
    ON [B1].[U_DepartmentId] = [D].[Code]
LEFT JOIN [OCRD] AS [BP]
    ON [B1].[U_CardCode] = [CardCode]

WHERE (1=1)";

            // apply file-related search filters

            if (!Strings.IsNullOrWhiteSpace(search.Query))
            {
                string containsQuery = "%" + search.Query + "%";

                query +=
@"
    AND
    (
    [A].[U_Reference] LIKE ?
    OR
    [A].[U_Dictionary] LIKE ?
    OR
    [A].[U_FileName] LIKE ?
    )".AddParams(
                    containsQuery,
                    containsQuery,
                    containsQuery);
            }

            if (search.Category.HasValue)
            {
                query +=
@"
    AND
    [A].[U_CategoryId] = ?".AddParams(search.Category.Value);
            }

            if (search.Department.HasValue)
            {
                query +=
@"
    AND
    [B1].[U_DepartmentId] = ?".AddParams(search.Department.Value);
            }

            if (search.ObjectType != null)
            {
                query +=
@"
    AND
    [B1].[U_ObjType] = ?".AddParams(search.ObjectType.Value);
            }

            if (search.From != null)
            {
                query +=
@"
    AND
    [A].[CreateDate] >= ?".AddParams(search.From.Value.DateTime);
            }

            if (search.To != null)
            {
                query +=
@"
    AND
    [A].[CreateDate] <= ?".AddParams(search.To.Value.DateTime);
            }

            // Restrict search to drafts
            if (search.IsDraftsOnly)
            {
                // Get all draft type values and generate the parameter placeholders
                int[] enumDrafts = Enum.GetValues(typeof(QualaroObjTypes)).Cast<QualaroObjTypes>()
                    .Where(type => LookUp.IsDraftObjType(type)).Cast<int>().ToArray();

                string parameters = string.Join(", ", Enumerable.Range(0, enumDrafts.Length).Select(_ => "?"));

                query += (@"
    AND
    [B1].[U_ObjType] IN (" + parameters + ")").AddParams(enumDrafts);
            }

            // apply permission

            if (!isSuperUser)
            {
                Query permissionClauses = GeneratePermissionWhereClauses(user, userGroupIds, "A", "B1");
                query +=
@"
    " + permissionClauses;
            }

            return WrapOrLogScalar(SapDatabase.RunScalarQuery<int>(query));
        }

        /// <summary>
        /// SQL select field used to fetch the name of an item based on its type.
        /// </summary>
        /// <remarks>
        /// From the SAP B1 documentation:
        /// Attribute
        /// The text displayed on the screen when the user uses various choose-from-list
        /// (CFL) functions. Usually, CFLs display the primary key and this attribute.
        /// This can always be configured from the SAP Business One Administration screen.
        /// </remarks>
        private string GetSearchNameField(QualaroObjTypes type)
        {
            // Unlisted types fall back to ItemName, so a type whose table lacks that column needs
            // its own case here.
            switch (type)
            {
                case QualaroObjTypes.oSerialNumbers:
                case QualaroObjTypes.oBatches:
                    return "DistNumber";
                case QualaroObjTypes.SAP_TASK:
                    return "Memo";
                case QualaroObjTypes.oContacts:
                    return "ClgCode";
                case QualaroObjTypes.oEmployeesInfo:
                    return "lastName";
                case QualaroObjTypes.oJournalEntries:
                    return "JrnlMemo";
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oInventoryGenEntry:
                    return "Ref2";
                case QualaroObjTypes.GRAPHIC_PRODUCT:
                    return "ItemCode";
                default:
                    return "ItemName";
            }
        }

        #endregion Search
    }
}
