/*
 * Reads and updates SAP draft documents (ODRF with its rows and approval tables), the link table
 * that ties archive ids to SAP objects, the e-invoice log, and the file store in the Qualaro
 * database. Each method returns a Result, stops at the first failed step, and passes that failure
 * on, usually after logging it. The two static SQL fragments give drafts and link rows the same
 * ObjType/PrimaryKey1/PrimaryKey2 shape so GetDraftExtData can join them. GetDeletedArchives finds
 * link rows whose target row no longer exists, and ResurrectDeletedArchives relinks them.
 * InsertIntoFiles stores file content once per distinct byte sequence, found by SHA1 and then
 * confirmed by comparing content.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.Globals.SAP;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Projects each draft into the key shape of the link table: object type 112 as a constant,
        /// DocEntry cast to NVARCHAR(50) so it compares with the text column U_PrimaryKey1, and
        /// PrimaryKey2 as '' so it matches COALESCE(U_PrimaryKey2,''). HasBase is 'Y' when at least
        /// one DRF1 row of the draft has a BaseEntry.
        /// </summary>
        private static readonly string SelectDraftsData = @"
                SELECT
                    112 AS [ObjType],
                    CAST([ODRF].[DocEntry] AS NVARCHAR(50)) AS [PrimaryKey1],
                    '' AS [PrimaryKey2],
                    [ODRF].[U_CKSDMSID] AS [CKSDMSID],
                    [ODRF].[WddStatus] AS [ApprovalStatus],
                    [ODRF].[DocNum],
                    [ODRF].[DocTotal],
                    [ODRF].[CardCode],
                    [ODRF].[CardName],
                    [ODRF].[NumAtCard],
                    [ODRF].[DocCur],
                    [ODRF].[DocType],
                    [ODRF].[DocEntry],
                    [ODRF].[DocDate],
                    [ODRF].[DocStatus],
                    CASE WHEN EXISTS (SELECT 1 FROM [DRF1] WHERE [DRF1].[DocEntry] = [ODRF].[DocEntry] AND [DRF1].[BaseEntry] IS NOT NULL) THEN 'Y' ELSE 'N' END AS [HasBase]
                FROM [ODRF]
            ";

        // 1: linked to a draft, 2: inbox archive a draft points to (U_CKSDMSID), 3: linked to another draft type, 4: inbox, 0: linked to an SAP object
        private static readonly string SelectDocLinkTypeQuery = @"
                SELECT
                    [B1].[U_ArchiveId] AS [ArchiveId],
                    CASE
                        WHEN [B1].[U_ObjType] = 112 THEN 1
                        WHEN [B1].[U_ObjType] = 0 AND EXISTS (SELECT 1 FROM [ODRF] WHERE [ODRF].[U_CKSDMSID] = [B1].[U_ArchiveId]) THEN 2
                        WHEN [B1].[U_ObjType] IN (123, 140, 1179) THEN 3
                        WHEN [B1].[U_ObjType] = 0 THEN 4
                        ELSE 0
                    END AS [DocLinkType]
                FROM [@QUALARO_B1TOARCHIVE] AS [B1]
            ";

        /// <summary>
        /// Repoints every draft returned by GetDraftsByQualaroDmsId to the archive id that
        /// GetDraftsNewestRemainingArchiveId reports for it. There is no surrounding transaction,
        /// so a failure part-way returns a failed result while drafts handled earlier stay updated.
        /// The value is false when no draft was returned and true once at least one draft has been
        /// written.
        /// </summary>
        public Result<bool> RemoveUpdateDraftQualaroDmsIdUdfs( int archiveId, string properOwnerDraftDocEntry = "0" )
        {
            Result<List<string>> draftGetter = GetDraftsByQualaroDmsId( archiveId, properOwnerDraftDocEntry );
            if( !draftGetter.Success )
            {
                return new Result<bool>( false, false, draftGetter.Message, draftGetter.Exception );
            }
            List<string> drafts = draftGetter.Value;
            bool DraftsHaveBeenUpdated = false;
            foreach( var draft in drafts )
            {
                Result<int> remainingArchiveIdGetter = GetDraftsNewestRemainingArchiveId( draft, archiveId );
                if( !remainingArchiveIdGetter.Success )
                {
                    return new Result<bool>( false, false, remainingArchiveIdGetter.Message, remainingArchiveIdGetter.Exception );
                }
                int remainingArchiveId = remainingArchiveIdGetter.Value;
                var draftDocEntryUpdater = UpdateDraftQualaroDmsId( draft, remainingArchiveId );
                if( !draftDocEntryUpdater.Success )
                {
                    return new Result<bool>( false, false, draftDocEntryUpdater.Message, draftDocEntryUpdater.Exception );
                }
                DraftsHaveBeenUpdated = true;
            }
            return Result.Wrap( DraftsHaveBeenUpdated );
        }
        /// <summary>
        /// The value is true only when the scalar read back is 1, which the query yields when a
        /// draft with this DocEntry exists.
        /// </summary>
        public Result<bool> CheckIfDraftDocumentExistsWithDocEntry(string docEntry)
        {
            var query = "SELECT 1 FROM [ODRF] WHERE [DocEntry] = ?".AddParams(docEntry);
            var result = SapDatabase.RunScalarQuery<int>(query);
            return WrapOrLog( result, result.Value == 1 );
        }

        /// <summary>
        /// OWDD links to the draft through DraftEntry from SAP 9.3 PL3 on and through DocEntry
        /// before that. The chosen name is returned through the out parameter so the caller can
        /// join on the same column. ROW_NUMBER ranks the WDD1 rows of each approval: rows with a
        /// remark first, then by newest UpdateDate and UpdateTime. Row 1 therefore carries the
        /// latest non-empty step remark, and COALESCE falls back to the OWDD header remark when the
        /// step has none. Only draft approvals (IsDraft = 'Y') are selected.
        /// </summary>
        private static string SelectApprovalRemarks(out string draftFieldName, SapLookUp lookUp)
        {
            draftFieldName = "DraftEntry";

            if( lookUp.SapVersion < SapLookUp.SAP_9_3_PL3 )
            {
                draftFieldName = "DocEntry";
            }

            return $@"SELECT [OWDD].[{ draftFieldName }]
                    , COALESCE([WDD1].[Remarks], [OWDD].[Remarks]) AS [Remarks]
                    , ROW_NUMBER() OVER(PARTITION BY [WDD1].[WddCode] ORDER BY CASE WHEN [WDD1].[Remarks] IS NULL THEN 0 ELSE 1 END DESC, [WDD1].[UpdateDate] DESC, [WDD1].[UpdateTime] DESC) AS [RowNumber]
                FROM [OWDD]
                INNER JOIN [WDD1] ON [WDD1].[WddCode] = [OWDD].[WddCode]
                WHERE [OWDD].[IsDraft] = 'Y' ";
        }

        /// <summary>
        /// Finds the single draft that best matches the archive id and returns its SboId, its
        /// U_CKSDMSID, its approval status and its DocNum. A missing draft gives a successful
        /// result with a null value, and a query failure gives a logged failed result.
        /// </summary>
        [Obsolete("Old inbox")]
        internal Result<DraftExtData> GetDraftExtData(int archiveId)
        {
            // The link row must be of kind 1 (linked to a draft) or kind 2 (inbox archive that a
            // draft's U_CKSDMSID points to). A draft joins either through its U_CKSDMSID or
            // through matching object keys. ORDER BY puts a direct key match first, then the
            // highest keys, so TOP 1 picks that row. Example: an inbox link row (U_ObjType 0)
            // referenced by one draft joins only through CKSDMSID and gives DirectAssignment 0.
            Query query = $@"
SELECT TOP 1
    [D].[ObjType],
    [D].[PrimaryKey1],
    [D].[PrimaryKey2],
    [D].[CKSDMSID],
    [D].[ApprovalStatus],
    [D].[DocNum],
    CASE WHEN ([BA].[U_ObjType] = [D].[ObjType] AND [BA].[U_PrimaryKey1] = [D].[PrimaryKey1] AND COALESCE([BA].[U_PrimaryKey2],'') = [D].[PrimaryKey2])
		THEN 1 
		ELSE 0 
	END AS [DirectAssignment]
FROM [@QUALARO_B1TOARCHIVE] AS [BA]
JOIN ( {SelectDocLinkTypeQuery} ) AS [DLT] ON [DLT].[ArchiveId] = [BA].[U_ArchiveId]
    AND [DLT].[DocLinkType] IN (1,2)
JOIN ( {SelectDraftsData} ) AS [D] ON [D].[CKSDMSID] = [BA].[U_ArchiveId]
    OR 
    ( 
        [BA].[U_ObjType] = [D].[ObjType]
        AND
        [BA].[U_PrimaryKey1] = [D].[PrimaryKey1]
        AND
        COALESCE([BA].[U_PrimaryKey2],'') = [D].[PrimaryKey2]
    )
WHERE [BA].[U_ArchiveId] = ?
ORDER BY [DirectAssignment] DESC, [D].[PrimaryKey1] DESC, [D].[PrimaryKey2] DESC
";
            // Binds the single placeholder in the WHERE clause.
            query.AddParams(archiveId);

            BufferedResultIterator result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult<DraftExtData>(result, null);
            }
            if (result.RowCount < 1)
            {
                // no data found
                return new Result<DraftExtData>(null, true, null, null);
            }

            DraftExtData ded = new DraftExtData();

            Row row = result[0];
            {
                // Column 0 is the constant 112 from SelectDraftsData, so the SboId is always of
                // the draft type.
                QualaroObjTypes objType = (QualaroObjTypes)row.Get<int>(0, 0);

                string key1 = row.Get<string>(1, null);
                string key2 = row.Get<string>(2, null);

                ded.Id = new SboId(objType, key1, key2);
            }

            ded.QualaroDmsId = row.Get<int>(3, 0);
            // Maps the WddStatus text to the enum, passing Without as the fallback when the column
            // is null or holds an unknown value.
            ded.ApprovalStatus = ValidValue.FromDb<ODRF.WddStatuses>(row.Get<string>(4, null), ODRF.WddStatuses.Without);
            ded.DocNum = row.Get<string>(5, null);

            return Result.Wrap( ded );
        }

        /// <summary>
        /// Reads the draft key of an object whose table definition implements IDraftKeyColumn; any
        /// other type fails with "not a draft type". The SboId keys are loaded into the definition
        /// before Refresh, because Refresh uses them to select the row. Only the draft-key column
        /// is read, and the value is then taken from the definition. Every failure returns 0 as the
        /// value.
        /// </summary>
        public Result<int> GetDraftKey(SboId sboId)
        {
            Result<TableDefinitionBase> tableGetter = GetTableRow( sboId.ObjType );
            if( !tableGetter.Success )
            {
                return LogErrorGetResult( tableGetter, 0 );
            }
            TableDefinitionBase tableDefinition = tableGetter.Value;

            IDraftKeyColumn draftKeyColumn = tableDefinition as IDraftKeyColumn;
            if( draftKeyColumn == null )
            {
                return Result.Fail( $"{ sboId.ObjType } is not a draft type", 0 );
            }
            {
                Result r = tableDefinition.SetPrimaryKeys( sboId.Keys );
                if( !r.Success )
                {
                    return LogErrorGetResult( r, 0 );
                }
            }
            Result<int> res;
            {
                QueryResult result = Refresh( tableDefinition, draftKeyColumn.GetDraftKeyColumn());
                res = WrapOrLog( result, draftKeyColumn.GetDraftKey());
            }
            return res;
        }

        /// <summary>
        /// Turns the draft key into an SboId of type oDrafts, with the key as text in Key1. On
        /// failure the value is SboId.Inbox, carrying the error message and exception.
        /// </summary>
        public Result<SboId> GetDraftSboId(SboId id)
        {
            var draftKeyResult = GetDraftKey(id);
            if (!draftKeyResult.Success)
            {
                return new Result<SboId>(SboId.Inbox, false, draftKeyResult.Message, draftKeyResult.Exception);
            }

            var primaryKey = draftKeyResult.Value.ToString();

            return Result.Wrap(new SboId(QualaroObjTypes.oDrafts, primaryKey));
        }

        /// <summary>
        /// HasResult is used rather than the value, so a DocEntry that does not exist also gives
        /// false, the same as an open draft.
        /// </summary>
        public Result<bool> IsDraftCanceledOrClosed(string docEntry)
        {
            Query query = "SELECT 1 FROM [ODRF] WHERE [DocEntry]= ? AND ([CANCELED]='Y' OR [DocStatus]='C')";
            query.AddParams(docEntry);

            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, false);
            }
            return Result.Wrap(result.HasResult);
        }

        /// <summary>
        /// Counts drafts of any status whose U_CKSDMSID equals the archive id. On failure the count
        /// is 0 and the error is logged.
        /// </summary>
        public Result<int> CountDrafts(int archiveId)
        {
            Query query = @"SELECT COUNT(*) FROM [ODRF] WHERE [U_CKSDMSID] = ?";
            query.AddParams( archiveId );

            var result = SapDatabase.RunScalarQuery<int>( query );
            if( result.Success )
            {
                return Result.Wrap( result.Value );
            }
            return LogErrorGetResult<int>( result, 0 );
        }

        /// <summary>
        /// Same count as CountDrafts, restricted to open drafts (DocStatus 'O').
        /// </summary>
        public Result<int> CountOpenDrafts(int archiveId)
        {
            Query query = @"SELECT COUNT(*) FROM [ODRF] WHERE [DocStatus] = 'O' AND [U_CKSDMSID] = ?";
            query.AddParams(archiveId);

            var result = SapDatabase.RunScalarQuery<int>(query);
            if (result.Success)
            {
                return Result.Wrap(result.Value);
            }
            return LogErrorGetResult<int>(result, 0);
        }

        /// <summary>
        /// Decides from the linked object type: oDrafts means true, and any other non-zero type
        /// means false. Type 0 (no object) falls back to CountDrafts. Example: an inbox archive
        /// with ObjType 0 that two drafts reference through U_CKSDMSID gives a count of 2, so the
        /// result is true.
        /// </summary>
        public Result<bool> IsDraft(int archiveId)
        {
            Result<QualaroObjTypes> objTypeResult = GetObjType(archiveId);
            if (!objTypeResult.Success)
            {
                return LogErrorGetResult(objTypeResult, false);
            }
            QualaroObjTypes objType = objTypeResult.Value;
            if (objType == QualaroObjTypes.oDrafts)
            {
                return Result.Wrap(true);
            }
            if (objType != (QualaroObjTypes)0)
            {
                return Result.Wrap(false);
            }

            // ObjType is undefined, check for drafts with matching QualaroDmsId
            var countGetter = CountDrafts( archiveId );
            if( !countGetter.Success )
            {
                return LogErrorGetResult( countGetter, false );
            }
            if( countGetter.Value > 0 )
            {
                return Result.Wrap( true );
            }
            return Result.Wrap( false );
        }

        /// <summary>
        /// Handles each link row whose object row no longer exists, together with its sibling
        /// archive ids. A sibling referenced by exactly one object through its QualaroDmsId is
        /// moved onto that object. Any other count, zero or several, resets the link to Inbox. The
        /// results of the move and the reset are not checked. A failed sibling lookup drops that
        /// archive and goes on with the rest. A failed object lookup ends the method, while the
        /// siblings already handled keep their changes.
        /// </summary>
        public Result ResurrectDeletedArchives( QualaroObjTypes objType )
        {
            Result<List<int>> deletedArchives = GetDeletedArchives( objType );
            if( !deletedArchives.Success )
            {
                return LogErrorGetResult( deletedArchives );
            }
            List<int> archiveIdsToRestore = deletedArchives.Value;
            
            while( archiveIdsToRestore.Count > 0 )
            {
                // Takes the head of the list; entries are later removed by value.
                int archiveId = archiveIdsToRestore.First();

                Result<List<int>> archiveIdsGetter = GetSiblingArchiveIds(archiveId, true);
                if(!archiveIdsGetter.Success)
                {
                    LogErrorGetResult(archiveIdsGetter);
                    // Removing the archive that failed keeps the while loop from picking it up
                    // again.
                    archiveIdsToRestore.Remove(archiveId);
                    continue;
                }

                foreach(int siblingArchiveId in archiveIdsGetter.Value)
                {
                    Result<List<SboId>> sboIdGetter = GetSboIdsByQualaroDmsId( siblingArchiveId );
                    if( !sboIdGetter.Success )
                    {
                        return LogErrorGetResult( sboIdGetter );
                    }
                    var sboIds = sboIdGetter.Value;

                    if( sboIds.Count == 1 )
                    {
                        var soundDocument = sboIds[0];
                        TryMoveArchiveFromDraftToDocument( siblingArchiveId, soundDocument );
                    }
                    else
                    {
                        // if there are several linked documents or drafts, then leave it as inbox.
                        UpdateB1ToArchive( siblingArchiveId, SboId.Inbox, "", "" );
                    }

                    // List.Remove drops the first equal entry and does nothing for a sibling id
                    // that was not in the list.
                    archiveIdsToRestore.Remove(siblingArchiveId);
                }
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Select all archive ids where the primary keys do not have corresponding rows in the table.
        /// </summary>
        public Result<List<int>> GetDeletedArchives( QualaroObjTypes objType )
        {
            // A failed table lookup yields an empty list, while a failed query below yields null.
            Result<Table> tableGetter = GetTable( objType );
            if( !tableGetter.Success )
            {
                return LogErrorGetResult<List<int>>( tableGetter, new List<int>() );
            }
            var primaryColumns = tableGetter.Value.GetPrimaryColumns()
                                      .Select( c => c.Name )
                                      .ToArray();
            {
                // LEFT JOIN matches primary column i to U_PrimaryKey{i+1}. For columns DocEntry
                // and LineNum the ON clause becomes U_PrimaryKey1=DocEntry AND
                // U_PrimaryKey2=LineNum. The table and column names come from the table definition
                // and are inlined, because a placeholder cannot stand for an identifier.
                Query query = $@"
SELECT [BA].[U_ArchiveId]
FROM [@QUALARO_B1TOARCHIVE] [BA] 
LEFT JOIN [{tableGetter.Value.Name}] [T1] ON [BA].[U_ObjType]=? AND { primaryColumns.Select( ( k, i ) => $"[BA].[U_PrimaryKey{i + 1}]=[T1].[{k}]" ).Join( " AND " ) }";
                // With no matching row the first primary column is NULL, which marks the link as
                // deleted. The object type is bound twice, once for the ON clause and once for
                // WHERE, in the order the placeholders appear.
                query += $" WHERE [BA].[U_ObjType]=? AND [T1].[{primaryColumns[0] }] IS NULL";
                query.AddParams( (int)objType, (int)objType );

                BufferedResultIterator qdr = SapDatabase.RunQuery( query );
                if( !qdr.Success )
                {
                    return LogErrorGetResult<List<int>>( qdr, null );
                }

                var res = new List<int>();
                foreach( Row row in qdr )
                {
                    int archiveId = row.Get<int>( 0, 0 );
                    res.Add( archiveId );
                }

                return Result.Wrap(res);
            }
        }

        /// <summary>
        /// Returns the DRF1 rows of one draft that carry a BaseEntry, the same condition behind
        /// HasBase in SelectDraftsData.
        /// </summary>
        public Result<List<QUALARO.DBMS.Link.TableDefinitions.SAP.DRF1Row>> GetDraftRowsWithBaseReferenceByDocEntry(int docEntry)
        {
            var query = " WHERE [DocEntry] = ? AND [BaseEntry] IS NOT NULL ".AddParams(docEntry);
            return WrapOrLog(SelectAllResultsWhere<QUALARO.DBMS.Link.TableDefinitions.SAP.DRF1Row>( query ));
        }

        /// <summary>
        /// Get drafts that are open, approved, created with ADC and assigned to archive.
        /// </summary>
        public Result<List<int>> GetApprovedDocumentDraftsCreatedWithAdc()
        {
            // On query failure this empty list is returned as the value next to the error.
            var res = new List<int>();
            // A draft qualifies only if it has a link row of type 112 keyed by its DocEntry as
            // text, an ADC record for that archive, and an approval in OWDD joined on
            // ODRF.draftKey. It must also be open, have WddStatus and OWDD status 'Y', and have a
            // non-null, non-zero U_CKSDMSID.
            Query query =
@"SELECT [ODRF].[DocEntry] 
            FROM [ODRF]
            INNER JOIN [@QUALARO_B1TOARCHIVE] [B1] ON [B1].[U_ObjType] = 112 AND [U_PrimaryKey1] = CAST([ODRF].[DocEntry] AS NVARCHAR(50))
            INNER JOIN [@QUALARO_DOCRECPRO] [Adc] ON [Adc].[U_ArchiveId] = [B1].[U_ArchiveId]
            INNER JOIN [OWDD] [OWDD] ON [OWDD].[DraftEntry] = [ODRF].[draftKey]
            WHERE [ODRF].[DocStatus] = 'O' AND [ODRF].[WddStatus] = 'Y' AND [OWDD].[Status] = 'Y' AND ISNULL([ODRF].[U_CKSDMSID], 0) != 0";

            BufferedResultIterator results = SapDatabase.RunQuery(query);
            if (!results.Success)
            {
                return LogErrorGetResult(results, res);
            }
            foreach (Row row in results)
            {
                res.Add(row.Get<int>(0, 0));
            }
            return Result.Wrap(res);
        }

        /// <summary>
        /// Writes one log row stamped with the current local date and with a time value from the
        /// Time() extension. The document is identified by the object type and both SboId keys. The
        /// insert runs inside the given transaction when one is passed.
        /// </summary>
        public Result InsertEInvoiceLog(SboId sboId, string log, string warnings, string errors, int archiveId, OdbcTransaction transaction = null)
        {
            QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.EINVOICELOGRow row = new QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.EINVOICELOGRow();
            DateTime date = DateTime.Now;
            row.Date = (ValueColumn<DateTime>)date;
            row.Time = (ValueColumn<short>)date.Time();
            row.Log = (ValueColumn<string>)log;
            row.Warninglog = (ValueColumn<string>)warnings;
            row.Errorlog = (ValueColumn<string>)errors;
            row.ArchiveId = (ValueColumn<int>)archiveId;
            // primary keys
            row.ObjType = (ValueColumn<int>)(int)sboId.ObjType;
            row.PrimaryKey1 = (ValueColumn<string>)sboId.Key1;
            row.PrimaryKey2 = (ValueColumn<string>)sboId.Key2;
            return Insert( row, false, transaction );
        }

        /// <summary>
        /// Deletes every log row of the document. COALESCE on both sides lets a null Key2 match a
        /// stored null or ''.
        /// </summary>
        public Result DeleteEInvoiceLog(SboId sboId, OdbcTransaction transaction = null)
        {
            Query query = "DELETE FROM [@QUALARO_EINVOICELOG] WHERE [U_ObjType] = ? AND [U_PrimaryKey1] = ? AND COALESCE([U_PrimaryKey2],'') = COALESCE(?,'')";

            query.AddParams( (int)sboId.ObjType, sboId.Key1, sboId.Key2 );

            return SapDatabase.RunNonQuery(query, transaction);
        }

        /// <summary>
        /// Returns all log rows of the document, newest first by date and then by time. Columns are
        /// read by name, and missing values fall back to 0, null or the default DateTime. A query
        /// failure returns a null list.
        /// </summary>
        public Result<List<EINVOICELOGRow>> GetEInvoiceLog(SboId sboId)
        {
            Query query = "SELECT * FROM [@QUALARO_EINVOICELOG] WHERE [U_ObjType] = ? AND [U_PrimaryKey1] = ? AND COALESCE([U_PrimaryKey2],'') = COALESCE(?,'') ORDER BY [U_Date] desc, [U_Time] desc";

            query.AddParams((int)sboId.ObjType, sboId.Key1, sboId.Key2);

            BufferedResultIterator result = SapDatabase.RunQuery(query);

            if (!result.Success)
            {
                return LogErrorGetResult(result, (List<EINVOICELOGRow>)null);
            }

            // Build result

            List<EINVOICELOGRow> res = new List<EINVOICELOGRow>();

            foreach (Row row in result)
            {
                EINVOICELOGRow item = new EINVOICELOGRow();
                item.ArchiveId = (ValueColumn<int>)row.Get( "U_ArchiveId", 0 );

                item.ObjType = (ValueColumn<int>)row.Get("U_ObjType", 0);
                item.PrimaryKey1 = (ValueColumn<string>)row.Get("U_PrimaryKey1", null);
                item.PrimaryKey2 = (ValueColumn<string>)row.Get("U_PrimaryKey2", null);

                item.Log = (ValueColumn<string>)row.Get( "U_Log", null );

                item.Warninglog = (ValueColumn<string>)row.Get( "U_Warninglog", null );
                item.Errorlog = (ValueColumn<string>)row.Get( "U_Errorlog", null );

                item.S_Code = (ValueColumn<string>)row.Get( "Code", null );

                item.Date = (ValueColumn<DateTime>)row.Get( "U_Date", new DateTime() );
                item.Time = (ValueColumn<short>)row.Get( "U_Time", (short)0 );


                res.Add(item);
            }

            return Result.Wrap(res);
        }
        /// <summary>
        /// Uses the same document filter as GetEInvoiceLog and DeleteEInvoiceLog.
        /// </summary>
        public Result<int> CountEInvoiceLog(SboId sboId)
        {
            Query query = "SELECT COUNT(*) FROM [@QUALARO_EINVOICELOG] WHERE [U_ObjType] = ? AND [U_PrimaryKey1] = ? AND COALESCE([U_PrimaryKey2],'') = COALESCE(?,'')";

            query.AddParams((int)sboId.ObjType, sboId.Key1, sboId.Key2);

            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, 0);
            }

            return Result.Wrap( result.Value );
        }

        /// <summary>
        /// For four add-on object types the incoming value is treated as a DocNum and turned into
        /// the DocEntry of the matching user table. For every other type the value is returned
        /// unchanged, without querying. The table name is inlined only from the fixed constants
        /// below.
        /// </summary>
        public Result<string> GetDocEntryFromExternalObject(QualaroObjTypes objectType, string docEntry)
        {
            string tableName;
            switch (objectType)
            {
                case QualaroObjTypes.ObjectIDG_Quarenia_Sendegebuehr:
                    {
                        tableName = "@IAG_RAT0";
                    }
                    break;
                case QualaroObjTypes.ObjectIDG_Refinanzierung:
                    {
                        tableName = "@IAG_WAS0";
                    }
                    break;
                case QualaroObjTypes.ObjectOperationalLease:
                    {
                        tableName = "@OSC_LO_PLDG";
                    }
                    break;
                case QualaroObjTypes.ObjectIAG_Mietvertrag:
                    {
                        tableName = "@VERTRAG";
                    }
                    break;
                default:
                    {
                        // nothing special to do
                        return Result.Wrap(docEntry);
                    }
            }

            Query query = "SELECT [DocEntry] FROM [" + tableName + "] WHERE [DocNum] = ?";
            query.AddParams(docEntry);
            ScalarResult<string> queryResult = SapDatabase.RunScalarQuery<string>(query);

            return WrapOrLogScalar(queryResult, false);
        }

        /// <summary>
        /// Runs the overload inside a ReadCommitted transaction on the Qualaro database and
        /// captures its out parameter. That value is returned through WrapOrLog together with the
        /// transaction result.
        /// </summary>
        internal Result<int> InsertIntoFiles(byte[] data)
        {
            int fileId = 0;
            Result insertInto = RunInTransaction( QualaroDatabase, transaction =>
            {
                return InsertIntoFiles( data, transaction, out fileId );
            }, IsolationLevel.ReadCommitted );
            return WrapOrLog( insertInto, fileId );
        }
        /// <summary>
        /// Returns the DocEntry of a stored file with identical bytes, or inserts the data and
        /// returns the new DocEntry. Rows are first narrowed down by SHA1 and then confirmed by
        /// content. fileId stays -1 when hashing or encoding fails and is 0 while the lookup runs.
        /// </summary>
        internal Result InsertIntoFiles(byte[] data, IDatabase database, out int fileId)
        {
            fileId = -1;
            Result<string> hash = Memory.GetSha1(data);
            if (!hash.Success)
            {
                return hash;
            }
            string fileHash = hash.Value;

            var fileThumbnailConverter = FileThumbnailConverter;
            Result<string> encodeDataResult = fileThumbnailConverter.Encode(data);
            if (!encodeDataResult.Success)
            {
                return encodeDataResult;
            }
            string dbData = encodeDataResult.Value;

            fileId = 0;

            // The lazy reader is disposed when the using block ends, before the insert reuses the
            // same database.
            using( var activeResult = database.RunQueryLazy( "SELECT [DocEntry], [U_File], [Remark] FROM [@QUALARO_FILES] WHERE [U_SHA1]=?".AddParams( fileHash ) ) )
            {
                if( !activeResult.Success )
                {
                    return activeResult;
                }
                foreach( Row row in activeResult )
                {
                    string format = row.Get<string>("Remark", null);
                    string file = row.Get<string>("U_File", null);

                    // A row stored in the converter's own format is compared as encoded text,
                    // because equal bytes encode to the same string.
                    if( fileThumbnailConverter.Format.Equals( format ) )
                    {
                        if( dbData.Equals( file ) )
                        {
                            // match
                        }
                        else
                        {
                            // same format, but different file content. Can't be a match.
                            continue;
                        }
                    }
                    else
                    {
                        // different format, need to decode the file

                        Result<byte[]> decodeDataResult = BinaryStringConverter.Decode(file, format);
                        if (!decodeDataResult.Success)
                        {
                            return decodeDataResult;
                        }
                        byte[] thisData = decodeDataResult.Value;

                        // Comparing lengths first skips rows of a different size and keeps the
                        // index loop inside both arrays.
                        bool match = data.Length == thisData.Length;
                        if (!match)
                        {
                            continue;
                        }
                        // The "&& match" condition stops the loop at the first byte that differs.
                        for (int index = 0; index < data.Length && match; index++)
                        {
                            if (data[index] != thisData[index])
                            {
                                match = false;
                            }
                        }

                        if( !match )
                        {
                            continue;
                        }
                    }

                    // match
                    fileId = row.Get<int>("DocEntry", 0);
                    return Result.SuccessResult;
                }
            }

            var insertObj = new QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.FILESRow
            {
                Format = fileThumbnailConverter.Format,
                File = dbData,
                SHA1 = fileHash,
            };
            // The insert runs on the caller's database, so it belongs to the same transaction as
            // the lookup above.
            var result = Insert(insertObj, false, database );
            if (!result.Success)
            {
                return result;
            }

            // Rows with this hash but different content can already exist, so MAX picks the
            // highest DocEntry among them instead of expecting a single row.
            var scalarResult = database
                .RunScalarQuery<int>( "SELECT MAX([DocEntry]) FROM [@QUALARO_FILES] WHERE [U_SHA1]=?".AddParams( fileHash ) );
            if( !scalarResult.Success )
            {
                return scalarResult;
            }
            fileId = scalarResult.Value;
            return Result.SuccessResult;
        }
        /// <summary>
        /// After the hash is cleared, the U_SHA1 lookup in InsertIntoFiles no longer finds this
        /// row, so later identical data is stored as a new row.
        /// </summary>
        internal Result ClearHashOfFile( int fileId, IDatabase database )
        {
            // note: avoid updating any other parameters, otherwise a ContextFinalization SBO Callback might be triggered and throw an error
            Query query = "UPDATE [@QUALARO_FILES] SET [U_SHA1]='' WHERE [DocEntry]=?".AddParams( fileId );
            return database.RunNonQuery( query );
        }
        /// <summary>
        /// In one ReadCommitted transaction, reads the file row, requires exactly one row, decodes
        /// U_File using the format kept in Remark, and writes back the new SHA1. The hash is
        /// returned, or an empty string when any step fails, in which case the update is not
        /// reached.
        /// </summary>
        internal Result<string> RegenerateHashOfFile(int fileId)
        {
            string hash = string.Empty;
            Result res = RunInTransaction(QualaroDatabase, (QUALARO.DBMS.Database.Transaction qualaroTransaction) =>
            {
                Logger.Trace(string.Format("Regenerating hash of file id {0}", fileId));
                BufferedResultIterator bufferedResult = qualaroTransaction.RunQuery(("SELECT [U_File], [Remark] FROM [@QUALARO_FILES] WHERE [DocEntry]=?").AddParams(fileId));
                if (!bufferedResult.Success)
                {
                    return bufferedResult;
                }
                if (bufferedResult.RowCount < 1)
                {
                    return Result.Fail(string.Format("File id {0} does not exist", fileId));
                }
                if (bufferedResult.RowCount > 1)
                {
                    return Result.Fail(string.Format("File id {0} is not unique ({1} rows found)", fileId, bufferedResult.RowCount));
                }
                Result<byte[]> file = BinaryStringConverter.Decode(bufferedResult[0].Get<string>("U_File", null), bufferedResult[0].Get<string>("Remark", null));
                if (!file.Success)
                {
                    return file;
                }
                Result<string> hashResult = Memory.GetSha1(file.Value);
                if (!hashResult.Success)
                {
                    return hashResult;
                }
                hash = hashResult.Value;
                return qualaroTransaction.RunNonQuery(("UPDATE [@QUALARO_FILES] SET [U_SHA1]=? WHERE [DocEntry]=?").AddParams(hashResult.Value, fileId));
            }, IsolationLevel.ReadCommitted);
            return WrapOrLog(res, hash);
        }

        /// <summary>
        /// Reads the file content without an outer ODBC transaction.
        /// </summary>
        public Result<byte[]> GetFile(int fileId)
        {
            return SelectFromFiles( fileId, (OdbcTransaction)null );
        }
        /// <summary>
        /// Wraps the optional ODBC transaction, which may be null, in a Transaction on the Qualaro
        /// database and hands the call to the matching overload.
        /// </summary>
        internal Result<byte[]> SelectFromFiles( int fileId, OdbcTransaction transaction = null )
        {
            return SelectFromFiles( fileId, new Transaction( QualaroDatabase, transaction ) );
        }
    }
}
