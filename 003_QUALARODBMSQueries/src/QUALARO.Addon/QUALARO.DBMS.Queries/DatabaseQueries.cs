/*
 * Loads archived document records and turns them into Document objects, then optionally fills them
 * with details from the SAP business object each one is attached to. GetDocuments adds a caller's
 * condition to a fixed join of the archive, assignment, revision, category and user tables, and
 * maps each row; GetDocument narrows that result to zero or one match. FillSapB1DocumentData finds
 * a document's SboId, looks up the SAP record and copies it onto the document.
 * GenerateArchiveSelect builds a wider select that combines main assignments with linked
 * documents, and the filter builders produce parenthesized, parameterized predicates for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link;
using QUALARO.Logging;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// The caller's Query, with its parameters, is appended as the whole WHERE clause, so it
        /// must reference the aliases A, BA, RA, RAM, CAT or OUSR. Because BA and RA are inner
        /// joins, archive rows with no assignment or revision row are left out. An archive entry
        /// with several assignment rows yields one Document per assignment. In the RAM subquery the
        /// window MAX runs over the whole revision table, grouped by base id: for revisions 1, 2
        /// and 3 sharing one base, every row gets MaxRevisionNumber 3.
        /// </summary>
        internal Result<Document[]> GetDocuments(Query where, IDatabase database)
        {
            Query sql =
@"
SELECT 
    [A].[DocEntry],
    [A].[U_ArchiveTypeId],
    [A].[CreateDate],
    [A].[UpdateDate],
    [A].[U_FileName],
    [A].[U_Dictionary],
    [A].[U_Reference],
    [A].[U_CategoryId],
    [CAT].[U_CategoryName],
    [BA].[DocEntry] AS [B1ToArchiveId],
    [BA].[U_ObjType],
    [BA].[U_PrimaryKey1],
    [BA].[U_PrimaryKey2],
    [BA].[U_CardCode],
    [BA].[U_UserCodeCreator],
    [BA].[U_UserCodeOwner],
    [BA].[U_UserCodeUpdate],
    [BA].[U_UserAccessId],
    [RA].[U_BaseId],
    [RA].[U_RevisionNumber],
    [RAM].[MaxRevisionNumber],
    [BA].[U_DepartmentId],
    [BA].[U_UserGroupId],
    [A].[U_ModuleType],
    [A].[Remark],
    [OUSR].[U_NAME]
FROM [@QUALARO_ARCHIVE] [A]
JOIN [@QUALARO_B1TOARCHIVE] [BA] 
    ON [A].[DocEntry] = [BA].[U_ArchiveId]
JOIN [@QUALARO_REVISIONARCHIVE] [RA] 
    ON [A].[DocEntry] = [RA].[DocEntry]
LEFT JOIN 
    (
    SELECT 
        [DocEntry], 
        MAX([U_RevisionNumber]) OVER (PARTITION BY [U_BaseId]) AS [MaxRevisionNumber] 
    FROM [@QUALARO_REVISIONARCHIVE]
    ) [RAM] 
    ON [RAM].[DocEntry] = [RA].[DocEntry]
LEFT JOIN [@QUALARO_CATEGORY] [CAT] 
    ON [A].[U_CategoryId] = [CAT].[DocEntry]
LEFT JOIN [OUSR] [OUSR] ON [OUSR].[USER_CODE] = [BA].[U_UserCodeOwner]
WHERE  " + where;

            BufferedResultIterator iterator = database.RunQuery(sql);

            // A failed query is logged and its failure is returned with a null value.
            if (!iterator.Success)
            {
                return LogErrorGetResult<Document[]>(iterator, null);
            }

            // No match is still a success: callers get an empty array, not null.
            if (iterator.RowCount == 0)
            {
                // return empty array
                return Result.Wrap(new Document[] { });
            }

            // The array is sized from RowCount, so the loop below must yield exactly that many
            // rows.
            Document[] results = new Document[iterator.RowCount];

            int i = 0;

            foreach (Row row in iterator)
            {
                // Missing integers default to 0, except DepartmentId, which defaults to
                // short.MinValue so that "no department" differs from department 0. UserNameOwner
                // becomes an empty string when the LEFT JOIN finds no matching user. UserAccessId
                // is read through ValidValue.FromDb, with SameDepartmentOrGroup passed as its
                // default.
                Document document =
                    new Document
                    {
                        ArchiveId = row.Get<int>("DocEntry", 0),
                        ArchiveTypeId = (ArchiveType)row.Get<int>("U_ArchiveTypeId", 0),
                        ArchiveDate = row.Get<DateTime>("CreateDate"),
                        UpdateDate = row.Get<DateTime>("UpdateDate"),
                        FileName = row.Get<string>("U_FileName"),
                        Dictionary = row.Get<string>("U_Dictionary"),
                        Reference = row.Get<string>("U_Reference"),
                        CategoryId = row.Get<int>("U_CategoryId", 0),
                        CategoryName = row.Get<string>("U_CategoryName"),
                        B1ToArchiveId = row.Get<int>("B1ToArchiveId", 0),
                        ObjType = (Globals.SAP.Enumerations.QualaroObjTypes)row.Get<int>("U_ObjType", 0),
                        PrimaryKey1 = row.Get<string>("U_PrimaryKey1"),
                        PrimaryKey2 = row.Get<string>("U_PrimaryKey2"),
                        CardCode = row.Get<string>("U_CardCode"),
                        UserCodeCreator = row.Get<string>("U_UserCodeCreator"),
                        UserCodeOwner = row.Get<string>("U_UserCodeOwner"),
                        UserNameOwner = row.Get<string>("U_NAME", ""),
                        UserCodeUpdate = row.Get<string>("U_UserCodeUpdate"),
                        UserAccessId = ValidValue.FromDb(row.Get<string>("U_UserAccessId"), B1TOARCHIVE.UserAccessIds.SameDepartmentOrGroup),
                        RevisionBaseId = row.Get<int>("U_BaseId", 0),
                        RevisionNumber = row.Get<int>("U_RevisionNumber", 0),
                        MaxRevisionNumber = row.Get<int>("MaxRevisionNumber", 0),
                        DepartmentId = row.Get<int>("U_DepartmentId", short.MinValue),
                        UserGroupId = row.Get<int>("U_UserGroupId", 0),
                        ModuleType = (ModuleType)row.Get<int>("U_ModuleType", 0),
                        Remark = row.Get<string>("Remark")
                    };

                results[i++] = document;
            }

            return Result.Wrap(results);
        }

        /// <summary>
        /// Runs GetDocuments and reduces the result to one document. A failure is passed on with a
        /// null value. Two or more matches count as an error. Zero matches is a success whose Value
        /// is null, so callers must check for null before using it.
        /// </summary>
        internal Result<Document> GetDocument(Query where, IDatabase database)
        {
            Result<Document[]> documentsResult = GetDocuments(where, database);

            if (!documentsResult.Success)
            {
                return documentsResult.ChangeValue<Document>(null);
            }

            if (documentsResult.Value.Length > 1)
            {
                return Result.Fail<Document>("Found more than one matching document");
            }

            if (documentsResult.Value.Length == 0)
            {
                return Result.Wrap<Document>(null);
            }

            return Result.Wrap(documentsResult.Value[0]);
        }

        /// <summary>
        /// Fills the documents in list order and stops at the first failure. Documents before that
        /// point are already filled; later ones are left unchanged.
        /// </summary>
        private Result FillSapB1DocumentData(List<Document> docs)
        {
            foreach (Document doc in docs)
            {
                Result result = FillSapB1DocumentData(doc);
                
                if (!result.Success)
                {
                    return result;
                }
            }

            return Result.SuccessResult;
        }

        private Result FillSapB1DocumentData(Document document)
        {
            // Uses the SapDatabase connection to look up the SboId.
            return FillSapB1DocumentData(document, SapDatabase);
        }

        /// <summary>
        /// A null document throws instead of returning a failed Result. When no sboId is passed, it
        /// is looked up from the document's ArchiveId using the given database, and a failed lookup
        /// is returned as is.
        /// </summary>
        private Result FillSapB1DocumentData(Document document, IDatabase database, SboId? sboId = null)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document), "Document cannot be null");
            }

            SboId sboIdToUse;

            if (!sboId.HasValue)
            {
                Result<SboId> sboIdResult = GetSboId(document.ArchiveId, database);

                if (!sboIdResult.Success)
                {
                    return sboIdResult;
                }

                sboIdToUse = sboIdResult.Value;
            }
            else
            {
                sboIdToUse = sboId.Value;
            }

            // only query Sap if there is an object type
            if (sboIdToUse.ObjType > 0)
            {
                Result<SapB1Document> sapDocInfo = GetSapB1Document(sboIdToUse);

                if (!sapDocInfo.Success)
                {
                    return sapDocInfo;
                }

                // A missing SAP record is not an error; the document is simply left as it was.
                if (sapDocInfo.Value == null)
                {
                    return Result.SuccessResult;
                }

                document.Copy(sapDocInfo.Value);
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Both UNION branches get their own WHERE predicate. Parameters are added in text order:
        /// the assignment filter's first, then the linking filter's. This matches the order of the
        /// placeholders. A null filter gives (1=1) in both branches, which selects every row. The
        /// output columns are renamed so that GenerateDocumentFilterWhereClause can refer to them
        /// through one alias.
        /// </summary>
        private Query GenerateArchiveSelect(DocumentFilter filter = null)
        {
            Query sql = 
@"
-- START GenerateArchiveSelect
SELECT 
[A].[DocEntry] AS [ArchiveId],
[A].[U_ArchiveTypeId] AS [ArchiveTypeId],
[A].[CreateDate] AS [ArchiveDate],
[A].[U_FileName] AS [FileName],
[A].[U_Dictionary] AS [Dictionary],
[A].[U_Reference] AS [Reference],
[A].[U_CategoryId] AS [CategoryId],
[CAT].[U_CategoryName] AS [CategoryName],
[BAL].[B1ToArchiveId],
[BAL].[ObjType],
[BAL].[PrimaryKey1],
[BAL].[PrimaryKey2],
[BAL].[ArchiveCardCode],
[BAL].[UserCodeCreator],
[BAL].[UserCodeOwner],
[BAL].[UserCodeUpdate],
[BAL].[UserAccessId],
[BAL].[DepartmentId],
[BAL].[LinkingId],
[BAL].[NumberLinkings],
[RA].[U_BaseId] AS [RevisionBaseId],
[RA].[U_RevisionNumber] AS [RevisionNumber],
MAX([RA].[U_RevisionNumber]) OVER (PARTITION BY [RA].[U_BaseId]) AS [MaxRevisionNumber],
[BAL].[UserGroupId],
[A].[Remark],
[OUSR].[U_NAME] AS [UserNameOwner]
FROM [@QUALARO_ARCHIVE] [A]
JOIN
    (
        -- main assigned document
        SELECT 
            [BA].[U_ArchiveId] AS [ArchiveId],
            [BA].[DocEntry] AS [B1ToArchiveId],
            [BA].[U_ObjType] AS [ObjType],
            [BA].[U_PrimaryKey1] AS [PrimaryKey1],
            [BA].[U_PrimaryKey2] AS [PrimaryKey2],
            [BA].[U_CardCode] AS [ArchiveCardCode],
            [BA].[U_UserCodeCreator] AS [UserCodeCreator],
            [BA].[U_UserCodeOwner] AS [UserCodeOwner],
            [BA].[U_UserCodeUpdate] AS [UserCodeUpdate],
            [BA].[U_UserAccessId] AS [UserAccessId],
            [BA].[U_DepartmentId] AS [DepartmentId],
            NULL AS [LinkingId],
            (SELECT COUNT(1) FROM [@QUALARO_ARCHIVELINKINGS] [AL] WHERE [BA].[DocEntry] = [AL].[U_B1ToArchiveId]) AS [NumberLinkings],
            [BA].[U_UserGroupId] AS [UserGroupId]
        FROM
            [@QUALARO_B1TOARCHIVE] [BA]   
        WHERE " + GenerateB1ToArchiveFilterWhereQuery(filter, "BA") +
@"
        UNION ALL

        --  linked documents
        SELECT 
            [RA2].[DocEntry] AS [ArchiveId],
            0 AS [B1ToArchiveId],
            [AL].[U_ObjType] AS [ObjType],
            [AL].[U_PrimaryKey1] AS [PrimaryKey1],
            [AL].[U_PrimaryKey2] AS [PrimaryKey2],
            [BA].[U_CardCode] AS [SapCardCode],
            [BA].[U_UserCodeCreator] AS [UserCodeCreator],
            [BA].[U_UserCodeOwner] AS [UserCodeOwner],
            [BA].[U_UserCodeUpdate] AS [UerCodeUpdate],
            [BA].[U_UserAccessId] AS [UserAccessId],
            [BA].[U_DepartmentId] AS [DepartmentId],
            [AL].[DocEntry] AS [LinkingId],
            0 AS [NumberLinkings],
            [BA].[U_UserGroupId] AS [UserGroupId]
        FROM
            [@QUALARO_ARCHIVELINKINGS] [AL]
            JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [BA].[DocEntry] = [AL].[U_B1ToArchiveId]
            JOIN [@QUALARO_REVISIONARCHIVE] [RA1] ON [RA1].[DocEntry] = [BA].[U_ArchiveId]         -- get all revisions
            JOIN [@QUALARO_REVISIONARCHIVE] [RA2] ON [RA1].[U_BaseId] = [RA2].[U_BaseId]           -- with same base id
        WHERE " + GenerateB1ToArchiveAndArchiveLinkingsFilterWhereQuery(filter, "BA", "AL") +
@"
    ) AS [BAL]
    ON [BAL].[ArchiveId] = [A].[DocEntry] 
JOIN [@QUALARO_REVISIONARCHIVE] [RA] ON [A].[DocEntry] = [RA].[DocEntry]
LEFT JOIN [@QUALARO_CATEGORY] [CAT] ON [A].[U_CategoryId] = [CAT].[DocEntry]
LEFT JOIN [OUSR] AS [OUSR] ON [OUSR].[USER_CODE] = [BAL].[UserCodeOwner]
-- END GenerateArchiveSelect  
";

            return sql;
        }

        /// <summary>
        /// Works on the renamed columns of GenerateArchiveSelect, so alias must name that select
        /// wrapped as a subquery. The filter is dereferenced without a null check. The leading
        /// (1=1) lets every condition start with AND, and an empty filter leaves just ( (1=1) ).
        /// </summary>
        private Query GenerateDocumentFilterWhereClause(DocumentFilter filter, string alias)
        {
            Query query = " ( (1=1) ";

            if (filter.ArchiveIdFrom.HasValue)
            {
                query += " AND [" + alias + "].[ArchiveId] >= ? ";
                query.AddParams(filter.ArchiveIdFrom.Value);
            }

            if (filter.ArchiveIdTo.HasValue)
            {
                query += " AND [" + alias + "].[ArchiveId] <= ? ";
                query.AddParams(filter.ArchiveIdTo.Value);
            }

            // ObjectType and ObjectTypes are applied separately and joined by AND, so both must
            // hold when both are set.
            if (filter.ObjectType.HasValue)
            {
                query += " AND [" + alias + "].[ObjType] = ? ";
                query.AddParams((int)filter.ObjectType.Value);
            }

            if (filter.ObjectTypes != null && filter.ObjectTypes.Count > 0)
            {
                string placeholderList = Query.PlaceholderList(filter.ObjectTypes.Count);
                query += " AND [" + alias + "].[ObjType] IN (" + placeholderList + ") ";

                // Each type is bound as its integer in string form, one value per placeholder from
                // PlaceholderList.
                foreach (Globals.SAP.Enumerations.QualaroObjTypes objectType in filter.ObjectTypes)
                {
                    query.AddParams(objectType.ToIntString());
                }
            }

            // A category of 0 or less means no category filter.
            if (filter.Category.HasValue && filter.Category.Value > 0)
            {
                query += " AND [" + alias + "].[CategoryId] = ? ";
                query.AddParams(filter.Category.Value);
            }

            // An archive type of 0 or less means no archive-type filter.
            if (filter.ArchiveType.HasValue && (int)filter.ArchiveType.Value > 0)
            {
                query += " AND [" + alias + "].[ArchiveTypeId] = ? ";
                query.AddParams((int)filter.ArchiveType.Value);
            }

            // Both date bounds drop the time of day. From is inclusive at midnight, and To becomes
            // "before midnight of the next day", so any time on the To day still matches.
            if (filter.ArchiveDateFrom.HasValue)
            {
                query += " AND [" + alias + "].[ArchiveDate] >= ? ";
                query.AddParams(filter.ArchiveDateFrom.Value.Date);
            }

            if (filter.ArchiveDateTo.HasValue)
            {
                query += " AND [" + alias + "].[ArchiveDate] < ? ";
                query.AddParams(filter.ArchiveDateTo.Value.Date.AddDays(1));
            }

            // show only linked or only unlinked documents
            if (filter.ShowLinkedDocuments.HasValue)
            {
                // Linked rows come only from the second UNION branch (LinkingId set). Unlinked
                // rows are the main assignments.
                query += " AND [" + alias + "].[LinkingId] ";
                query += filter.ShowLinkedDocuments.Value ? " IS NOT NULL" : " IS NULL ";
            }

            // COALESCE treats a NULL key and an empty-string key as equal, so an SboId with a null
            // Key2 matches rows whose PrimaryKey2 is NULL or ''.
            if (filter.SboId.HasValue)
            {
                query += " AND [" + alias + "].[ObjType] = ? ";
                query += " AND COALESCE([" + alias + "].[PrimaryKey1],'') = COALESCE(?,'') ";
                query += " AND COALESCE([" + alias + "].[PrimaryKey2],'') = COALESCE(?,'') ";
                query.AddParams(filter.SboId.Value.ObjType, filter.SboId.Value.Key1, filter.SboId.Value.Key2);
            }

            query += " ) ";

            return query;
        }

        /// <summary>
        /// Applies the archive id range, object type(s) and SboId to the raw assignment columns.
        /// Category, archive type, date and linking conditions are not applied here.
        /// </summary>
        private Query GenerateB1ToArchiveFilterWhereQuery(DocumentFilter filter, string alias)
        {
            Query query = " ( (1=1) ";

            // if filter is null, cls for no filter testing
            if (filter != null)
            {
                if (filter.ArchiveIdFrom.HasValue)
                {
                    query += " AND [" + alias + "].[U_ArchiveId] >= ? ";
                    query.AddParams(filter.ArchiveIdFrom.Value);
                }

                if (filter.ArchiveIdTo.HasValue)
                {
                    query += " AND [" + alias + "].[U_ArchiveId] <= ? ";
                    query.AddParams(filter.ArchiveIdTo.Value);
                }

                if (filter.ObjectType.HasValue)
                {
                    query += " AND [" + alias + "].[U_ObjType] = ? ";
                    query.AddParams((int)filter.ObjectType.Value);
                }

                if (filter.ObjectTypes != null && filter.ObjectTypes.Count > 0)
                {
                    string placeholderList = Query.PlaceholderList(filter.ObjectTypes.Count);
                    query += " AND [" + alias + "].[U_ObjType] IN (" + placeholderList + ") ";

                    foreach (Globals.SAP.Enumerations.QualaroObjTypes objectType in filter.ObjectTypes)
                    {
                        query.AddParams(objectType.ToIntString());
                    }
                }

                if (filter.SboId.HasValue)
                {
                    query += " AND [" + alias + "].[U_ObjType] = ? ";
                    query += " AND COALESCE([" + alias + "].[U_PrimaryKey1],'') = COALESCE(?,'') ";
                    query += " AND COALESCE([" + alias + "].[U_PrimaryKey2],'') = COALESCE(?,'') ";
                    query.AddParams(filter.SboId.Value.ObjType, filter.SboId.Value.Key1, filter.SboId.Value.Key2);
                }
            }

            query += " ) ";

            return query;
        }

        /// <summary>
        /// The archive id range is checked against the assignment's archive (b1Alias), not against
        /// the expanded revisions. Object type(s) and SboId are checked against the linking row, so
        /// linked documents are chosen by the object they are linked to, not by their own
        /// assignment.
        /// </summary>
        private Query GenerateB1ToArchiveAndArchiveLinkingsFilterWhereQuery(DocumentFilter filter, string b1Alias, string linkingAlias)
        {
            Query query = " ( (1=1) ";

            // if filter is null, cls for no filter testing
            if (filter != null)
            {
                if (filter.ArchiveIdFrom.HasValue)
                {
                    query += " AND [" + b1Alias + "].[U_ArchiveId] >= ? ";
                    query.AddParams(filter.ArchiveIdFrom.Value);
                }

                if (filter.ArchiveIdTo.HasValue)
                {
                    query += " AND [" + b1Alias + "].[U_ArchiveId] <= ? ";
                    query.AddParams(filter.ArchiveIdTo.Value);
                }

                if (filter.ObjectType.HasValue)
                {
                    query += " AND [" + linkingAlias + "].[U_ObjType] = ? ";
                    query.AddParams((int)filter.ObjectType.Value);
                }

                if (filter.ObjectTypes != null && filter.ObjectTypes.Count > 0)
                {
                    string placeholderList = Query.PlaceholderList(filter.ObjectTypes.Count);
                    query += " AND [" + linkingAlias + "].[U_ObjType] IN (" + placeholderList + ") ";

                    foreach (Globals.SAP.Enumerations.QualaroObjTypes objectType in filter.ObjectTypes)
                    {
                        query.AddParams(objectType.ToIntString());
                    }
                }

                if (filter.SboId.HasValue)
                {
                    query += " AND [" + linkingAlias + "].[U_ObjType] = ? ";
                    query += " AND COALESCE([" + linkingAlias + "].[U_PrimaryKey1],'') = COALESCE(?,'') ";
                    query += " AND COALESCE([" + linkingAlias + "].[U_PrimaryKey2],'') = COALESCE(?,'') ";
                    query.AddParams(filter.SboId.Value.ObjType, filter.SboId.Value.Key1, filter.SboId.Value.Key2);
                }
            }

            query += " ) ";

            return query;
        }
    }
}
