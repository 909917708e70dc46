/*
 * Reads archive, revision and SAP document data through SapDatabase and turns the rows into
 * Document objects, key tuples or id lists, each wrapped in a Result. SQL text is assembled on
 * Query objects, and AddParams binds values to positional ? markers in the order they appear. When
 * a query fails, LogErrorGetResult or WrapOrLog returns a fallback value (an empty list, false or
 * null) together with the failure. Several methods chain together:
 * GetEInvoiceArchiveIdsForDocument uses GetCardCode, a scalar OCRD lookup, GetSupportedExtensions
 * and GetPrintedArchiveIds, and the two public e-invoice getters share one private query builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.OCRD;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.OINV;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Returns up to maxAmountDocuments archive entries, newest DocEntry first, each at its
        /// highest revision and with no SAP document key (ObjType 0 and an empty PrimaryKey1).
        /// userCode and userGroupIds narrow the result to what a user or group may see.
        /// </summary>
        public Result<List<Document>> GetUnassignedDocuments(string userCode, int maxAmountDocuments, List<int> userGroupIds)
        {
            var documents = new List<Document>();

            // The window MAX gives every row the top revision of its U_BaseId, and the outer WHERE
            // keeps only the row that has it. For example, base 7 with revisions 1, 2 and 3 yields
            // only the revision 3 row. The text ends on that outer WHERE so the optional filters
            // below can be appended with AND.
            Query query = $@"
SELECT TOP {maxAmountDocuments} * 
FROM (
    SELECT A.[U_FileName]
        , [A].[DocEntry]
        , [A].[CreateDate]
        , [A].[UpdateDate]
        , [A].[U_Dictionary]
        , [A].[U_Reference]
        , [BA].[U_UserCodeCreator]     
        , [BA].[U_ArchiveId]
        , [BA].[U_UserCodeOwner] 
        , [RA].[U_BaseId]
        , [RA].[U_RevisionNumber]
        , MAX([RA].[U_RevisionNumber]) OVER(PARTITION BY [RA].[U_BaseId]) AS [MaxRevisionNumber]
        , [BA].[U_UserGroupId]
        , [OUSR].[U_NAME] AS [UserNameOwner]
    FROM [@QUALARO_ARCHIVE] [A] 
    JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [A].[DocEntry] = [BA].[U_ArchiveId] 
    JOIN [@QUALARO_REVISIONARCHIVE] [RA] ON [RA].[DocEntry] = [A].[DocEntry]
    LEFT JOIN [OUSR] AS [OUSR] ON [OUSR].[USER_CODE] = [BA].[U_UserCodeOwner]
    WHERE ((COALESCE([BA].[U_PrimaryKey1], '') = '' AND [BA].[U_ObjType] = 0) OR ([BA].[U_ArchiveId] IS NULL)) 
) AS [T1] WHERE [T1].[MaxRevisionNumber] = [T1].[U_RevisionNumber]              

";
            // There are three filter cases. With both a user and groups, rows owned by the user or
            // unowned rows in one of the groups are kept. With groups only, just the unowned rows
            // in those groups are kept. With a user only, just the user's rows are kept. With
            // neither, no filter is added. For example, groups [3,5] produce "IN (3,5)".
            if (!Strings.IsNullOrWhiteSpace(userCode) && userGroupIds != null && userGroupIds.Count > 0)
            {
                // In SQL, AND binds tighter than OR, so this reads as owner = user OR (no owner
                // AND group in list). The outer parentheses keep the whole condition joined to the
                // revision filter.
                query += " AND ([T1].[U_UserCodeOwner] = ? \r\n                    OR COALESCE([T1].[U_UserCodeOwner], '') = '' AND [T1].[U_UserGroupId] IN (" + Strings.Join(userGroupIds.Select(u => $"{u}"), ",") + "))";
                query.AddParams(userCode);
            }
            else if (Strings.IsNullOrWhiteSpace(userCode) && userGroupIds != null && userGroupIds.Count > 0)
            {
                query += " AND COALESCE([T1].[U_UserCodeOwner], '') = '' AND [T1].[U_UserGroupId] IN (" + Strings.Join(userGroupIds.Select(u => $"{u}"), ",") + ")";
            }
            else if (!Strings.IsNullOrWhiteSpace(userCode) && (userGroupIds == null || userGroupIds.Count == 0))
            {
                query += " AND [T1].[U_UserCodeOwner] = ? ";
                query.AddParams(userCode);
            }
            // The ORDER BY must come after every filter. Sorting by DocEntry descending makes TOP
            // keep the highest DocEntry values.
            query += " ORDER BY [DocEntry] DESC";

            // The loop below enumerates the lazy result once and may stop before its end.
            var result = SapDatabase.RunQueryLazy(query);
            if (!result.Success) return LogErrorGetResult(result, documents);

            int readCount = 0;

            // Loop over the records of the query.
            foreach (Row dbData in result)
            {
                Document document = new Document();
                document.FileName = dbData.Get("U_FileName", (string)null);
                document.ArchiveId = dbData.Get("DocEntry", 0);
                document.ArchiveDate = dbData.Get("CreateDate", default(DateTime));
                document.UpdateDate = dbData.Get("UpdateDate", default(DateTime));
                document.Dictionary = dbData.Get("U_Dictionary", (string)null);
                document.Reference = dbData.Get("U_Reference", (string)null);

                document.RevisionBaseId = dbData.Get("U_BaseId", 0);

                document.RevisionNumber = dbData.Get("U_RevisionNumber", 0);
                document.MaxRevisionNumber = dbData.Get("MaxRevisionNumber", 0);

                // Rows with a NULL U_ArchiveId are read and counted but never added to the list.
                if (!dbData.IsNull("U_ArchiveId"))
                {
                    document.UserCodeCreator = dbData.Get("U_UserCodeCreator", (string)null);
                    document.UserCodeOwner = dbData.Get("U_UserCodeOwner", (string)null);
                    document.UserNameOwner = dbData.Get("UserNameOwner", "");
                    document.UserGroupId = dbData.Get("U_UserGroupId", 0);
                    documents.Add(document);
                }

                // readCount includes skipped rows, so the loop stops after maxAmountDocuments rows
                // read even if fewer were added.
                readCount++;
                if (readCount == maxAmountDocuments) break;
            }

            return Result.Wrap(documents);
        }

        /// <summary>
        /// Only incoming and vendor payments are looked up. Any other object type returns a
        /// successful empty string without running a query.
        /// </summary>
        public Result<string> GetPaymentsDocType(SboId sboId)
        {
            if (sboId.ObjType != QualaroObjTypes.oIncomingPayments && sboId.ObjType != QualaroObjTypes.oVendorPayments)
            {
                return Result.Wrap(string.Empty);
            }

            string tableName = LookUp.GetTableName(sboId.ObjType);
            // The table comes from the object type, and GeneratePrimaryKeyWhereClause supplies the
            // condition that selects this one document.
            Query query = $"SELECT [DocType] FROM [{tableName}] WHERE " + GeneratePrimaryKeyWhereClause(sboId);
            var docTypeResult = SapDatabase.RunScalarQuery<string>(query);

            return this.WrapOrLogScalar(docTypeResult, false);
        }

        /// <summary>
        /// Runs a caller-built query and maps each known column name onto a Document. Unknown
        /// columns are ignored, so the query may select any subset of fields in any order.
        /// </summary>
        public Result<List<Document>> GetArchiveOfCustomQuery(Query query)
        {
            var documents = new List<Document>();

            // An empty or whitespace query produces a failed result with an empty list and the
            // message "No Query", and the database is not touched.
            if (string.IsNullOrWhiteSpace(query.GetQuery()))
            {
                return this.WrapOrLog<List<Document>>(new Result<List<Document>>(documents, false, "No Query"));
            }

            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return this.WrapOrLog<List<Document>>(new Result<List<Document>>(documents, result.Success, result.Message, result.Exception));
            }

            foreach (Row dbData in result)
            {
                Document document = new Document();
                for (int i = 0; i < dbData.FieldCount; i++)
                {
                    // Matching is by column name, not position. Both "LinkingId" and "LinkId" fill
                    // LinkingId. NULL values become DateTime.MinValue, 0 or an empty string,
                    // depending on the field.
                    switch (dbData.GetColumnName(i))
                    {
                        case "ArchiveDate":
                            document.ArchiveDate = !dbData.IsNull("ArchiveDate") ? dbData.Get("ArchiveDate", default(DateTime)) : DateTime.MinValue;
                            break;
                        case "ArchiveId":
                            document.ArchiveId = !dbData.IsNull("ArchiveId") ? dbData.Get("ArchiveId", 0) : 0;
                            break;
                        case "U_ArchiveTypeId":
                            // U_ArchiveTypeId and U_ObjType are read by index and cast straight to
                            // their enums, with 0 used as the default.
                            document.ArchiveTypeId = (ArchiveType)dbData.Get(i, 0);
                            break;
                        case "U_PrimaryKey1":
                            document.PrimaryKey1 = !dbData.IsNull("U_PrimaryKey1") ? dbData.Get("U_PrimaryKey1", (string)null) : string.Empty;
                            break;
                        case "U_PrimaryKey2":
                            document.PrimaryKey2 = !dbData.IsNull("U_PrimaryKey2") ? dbData.Get("U_PrimaryKey2", (string)null) : string.Empty;
                            break;
                        case "U_CategoryName":
                            document.CategoryName = !dbData.IsNull("U_CategoryName") ? dbData.Get("U_CategoryName", (string)null) : string.Empty;
                            break;
                        case "U_CategoryId":
                            document.CategoryId = !dbData.IsNull("U_CategoryId") ? dbData.Get("U_CategoryId", 0) : 0;
                            break;
                        case "U_FileName":
                            document.FileName = !dbData.IsNull("U_FileName") ? dbData.Get("U_FileName", (string)null) : string.Empty;
                            break;
                        case "U_RevisionNumber":
                            document.RevisionNumber = !dbData.IsNull("U_RevisionNumber") ? dbData.Get("U_RevisionNumber", 0) : 0;
                            break;
                        case "U_ObjType":
                            document.ObjType = (QualaroObjTypes)dbData.Get(i, 0);
                            break;
                        case "U_Reference":
                            document.Reference = !dbData.IsNull("U_Reference") ? dbData.Get("U_Reference", (string)null) : string.Empty;
                            break;
                        case "U_UserCodeOwner":
                            document.UserCodeOwner = !dbData.IsNull("U_UserCodeOwner") ? dbData.Get("U_UserCodeOwner", (string)null) : string.Empty;
                            break;
                        case "U_UserCodeCreator":
                            document.UserCodeCreator = dbData.Get(i, string.Empty);
                            break;
                        case "LinkingId":
                        case "LinkId":
                            document.LinkingId = dbData.Get<int?>(i, null);
                            break;
                        case "U_UserGroupId":
                            document.UserGroupId = !dbData.IsNull("U_UserGroupId") ? dbData.Get("U_UserGroupId", 0) : 0;
                            break;
                        case "MaxRevisionNumber":
                            document.MaxRevisionNumber = !dbData.IsNull("MaxRevisionNumber") ? dbData.Get("MaxRevisionNumber", 0) : 0;
                            break;
                    }
                }

                // A row is kept only when ArchiveId is positive, ObjType is above 0 and
                // PrimaryKey1 is non-empty. A query that omits ArchiveId, U_ObjType or
                // U_PrimaryKey1 therefore returns an empty list.
                if (document.ArchiveId > 0 && document.ObjType > 0 && !string.IsNullOrEmpty(document.PrimaryKey1))
                {
                    documents.Add(document);
                }
            }

            return Result.Wrap(documents);
        }

        /// <summary>
        /// Ids that are zero or negative are dropped. A failed query or one with no rows goes
        /// through WrapOrLog with an empty array.
        /// </summary>
        public Result<int[]> GetMissingSapOwnersInCategoryPermissions(string sapTable, string sapOwnerIdField, string ownerIdField,
            string categoryPermissionTable)
        {
            //This gets all owner ids of the SAP table that are not in the category permission table

            var missingOwners = new List<int>();

            // The table and column names are placed into the SQL text inside brackets, so these
            // arguments must be identifiers, not values.
            Query query = $@"SELECT [{sapTable}].[{sapOwnerIdField}] 
            FROM [{sapTable}] 
            WHERE [{sapTable}].[{sapOwnerIdField}] NOT IN (SELECT [OPP].[{ownerIdField}] FROM [{categoryPermissionTable}] AS [OPP])";

            var result = SapDatabase.RunQuery(query);
            if (!result.Success || result.RowCount == 0) return this.WrapOrLog(result, missingOwners.ToArray());

            foreach (Row dbData in result)
            {
                // The value is read by the same column name the SELECT used. A NULL or missing
                // value gives 0, which the check below discards.
                int ownerId = dbData.Get(sapOwnerIdField, 0);
                if (ownerId > 0)
                {
                    missingOwners.Add(ownerId);
                }
            }

            return Result.Wrap(missingOwners.ToArray());
        }

        /// <summary>
        /// Returns the first column of every row in sapTable. NULL values are logged and skipped. A
        /// failed or empty query returns the empty list with the query's success flag and message.
        /// </summary>
        public Result<List<int>> GetOwnerIdsOfDynamicTable(string sapOwnerIdField, string sapTable)
        {
            var ownerIds = new List<int>();

            Query query = $"SELECT [{sapOwnerIdField}] FROM [{sapTable}];";

            var result = SapDatabase.RunQuery(query);
            if (!result.Success || result.RowCount == 0) return this.WrapOrLog(new Result<List<int>>(ownerIds, result.Success, result.Message, result.Exception));

            foreach (var dbData in result)
            {
                if (!dbData.IsNull(0))
                {
                    ownerIds.Add(dbData.Get(0, 0));
                }
                else
                {
                    Logger.Error($"Error reading user id from {sapTable}");
                }
            }

            return Result.Wrap(ownerIds);
        }


        /// <summary>
        /// This wrapper and the invoice wrapper below differ only in the object type they pass to
        /// the shared builder.
        /// </summary>
        public Result<List<(SboId creditNoteId, QUALARO_ZUGFeVersns invoiceStandard, bool sendEInvoice)>> GetCreditNoteDocumentsToSend(
            DateTime? minDocumentDate = null, DateTime? maxDocumentDate = null)
        {
            return GetEInvoiceMarkedDocumentsToSend(QualaroObjTypes.oCreditNotes, minDocumentDate, maxDocumentDate);
        }
        public Result<List<(SboId invoiceId, QUALARO_ZUGFeVersns invoiceStandard, bool sendEInvoice)>> GetSalesInvoiceDocumentsToSend(
            DateTime? minDocumentDate = null, DateTime? maxDocumentDate = null)
        {
            return GetEInvoiceMarkedDocumentsToSend(QualaroObjTypes.oInvoices, minDocumentDate, maxDocumentDate);
        }

        /// <summary>
        /// Selects documents whose own send flag is 'Y' or 'G', or 'B' when the business partner's
        /// flag is 'Y'. The OCRD join by CardCode also supplies the partner's invoice standard.
        /// Results are ordered by document date, oldest first.
        /// </summary>
        private Result<List<(SboId sboId, QUALARO_ZUGFeVersns invoiceStandard, bool sendEInvoice)>> GetEInvoiceMarkedDocumentsToSend(QualaroObjTypes qualaroObjectType,
            DateTime? minDocumentDate = null, DateTime? maxDocumentDate = null)
        {
            string tableName = LookUp.GetTableName(qualaroObjectType);

            Query query =
                $@"SELECT [Document].[DocEntry]
                , [BP].[U_QUALARO_ZUGFeVersn]
                , [Document].[U_QUALARO_Send_eINV]
            FROM [{tableName}] [Document]
            INNER JOIN [OCRD] [BP] ON [BP].[CardCode] = [Document].[CardCode]
            WHERE 
            (
                [Document].[U_QUALARO_Send_eINV] = 'Y'
                OR [Document].[U_QUALARO_Send_eINV] = 'G'
                OR ([Document].[U_QUALARO_Send_eINV] = 'B' AND [BP].[U_QUALARO_Send_eINV] = 'Y')
            )";

            if (minDocumentDate.HasValue)
            {
                // The lower bound uses only the date part and is inclusive, so any time of day in
                // the argument is ignored.
                query.NewLine().Text($"AND [Document].[DocDate]>=?").AddParams(minDocumentDate.Value.Date);
            }

            if (maxDocumentDate.HasValue)
            {
                // The upper bound is moved to the next day and made exclusive, so a maximum of day
                // D becomes DocDate < D+1 and covers all of day D. The + form returns a Query,
                // which is why it is reassigned. Its parameter follows the minimum date in ?
                // order.
                query = query + $" AND [Document].[DocDate] < ? ".AddParams((maxDocumentDate.Value.Date).AddDays(1));
            }

            // ORDER BY is appended last, after both optional date filters.
            query.NewLine().Text("ORDER BY [Document].[DocDate] ASC");


            var result = SapDatabase.RunQuery(query);
            var list = new List<(SboId sboId, QUALARO_ZUGFeVersns invoiceStandard, bool sendEInvoice)>();
            if (!result.Success)
            {
                return LogErrorGetResult(result, list);
            }

            foreach (Row dbData in result)
            {
                // DocEntry is read as a string and becomes the key of the SboId.
                var sboId = new SboId(qualaroObjectType, dbData.Get("DocEntry", (string)null));
                var invoiceStandard = dbData.GetEnum("U_QUALARO_ZUGFeVersn", QUALARO_ZUGFeVersns.QUALARO_None);
                // sendEInvoice compares the document's own flag with Yes, not the partner's flag.
                // Rows chosen through the partner rule therefore carry the document's value.
                var sendEInvoice = dbData.GetEnum("U_QUALARO_Send_eINV", QUALARO_Send_eINVs.No) == QUALARO_Send_eINVs.Yes;
                list.Add((sboId, invoiceStandard, sendEInvoice));
            }

            return Result.Wrap(list);
        }

        /// <summary>
        /// Only invoices and credit notes are accepted; other types fail before any query. The
        /// document's customer decides the invoice standard, and that standard decides which file
        /// extensions GetPrintedArchiveIds matches.
        /// </summary>
        public Result<List<(int exportArchiveId, DateTime archiveDate)>> GetEInvoiceArchiveIdsForDocument(SboId sboId)
        {
            if (sboId.ObjType != QualaroObjTypes.oInvoices && sboId.ObjType != QualaroObjTypes.oCreditNotes)
            {
                return Result.Fail<List<(int, DateTime)>>($"ObjType {sboId.ObjType} is not a supported eINVOICE type", null);
            }
            var customerResult = GetCardCode(sboId);
            if (!customerResult.Success) return LogErrorGetResult<List<(int, DateTime)>>(customerResult, null);
            var cardCode = customerResult.Value;

            Query versionQuery = "SELECT [U_QUALARO_ZUGFeVersn] FROM [OCRD] WHERE [CardCode]=?".AddParams(cardCode);
            var versionResult = SapDatabase.RunScalarQuery<string>(versionQuery);
            if (!versionResult.Success) return LogErrorGetResult<List<(int, DateTime)>>(versionResult, null);


            // The stored OCRD string becomes the version enum, falling back to QUALARO_None. That
            // value decides between the xml and pdf extensions.
            var extensions = GetSupportedExtensions(ValidValue.FromDb(versionResult.Value, QUALARO_ZUGFeVersns.QUALARO_None));
            var idResult = GetPrintedArchiveIds(sboId, extensions);
            return this.WrapOrLog(idResult);
        }

        public List<string> GetSupportedExtensions(QUALARO_ZUGFeVersns version)
        {
            // This relies on the enum order. Every version from ZUGFeRD211XRechnung122 to
            // XRechnung22, inclusive, maps to xml, and everything else, including QUALARO_None,
            // maps to pdf. Both letter cases are returned.
            if (version >= QUALARO_ZUGFeVersns.ZUGFeRD211XRechnung122 && version <= QUALARO_ZUGFeVersns.XRechnung22)
            {
                return new List<string> { "xml", "XML" };
            }

            return new List<string> { "pdf", "PDF" };
        }

        /// <summary>
        /// Loads the document's full row, then fills a query template. {Table} and {ObjectType} are
        /// replaced as plain text. Each custom column placeholder naming an existing column becomes
        /// a ? bound to that column's value.
        /// </summary>
        public Result<Query> ReplacePlaceholdersWithDocumentValues(string query, SboId sboId)
        {
            string tableName = LookUp.GetTableName(sboId.ObjType);
            if (Strings.IsNullOrWhiteSpace(tableName))
            {
                // If the object type has no known table, the method fails before reading any row.
                return Result.Fail<Query>($"Unknown table for type {sboId.ObjType} ({(int)sboId.ObjType})", null);
            }
            Query getFields = $"SELECT * FROM [{tableName}] WHERE " + GeneratePrimaryKeyWhereClause(sboId);
            var rowResult = SapDatabase.RunFirstRowQuery(getFields);
            if (!rowResult.Success) return LogErrorGetResult<Query>(rowResult, null);
            var row = rowResult.Value;

            query = query.Replace("{Table}", tableName);
            // The object type is written as its integer text, not its enum name.
            query = query.Replace("{ObjectType}", Enums.ToIntString(sboId.ObjType));

            var parameters = new List<object>();
            query = RegexPatterns.CustomColumnPlaceholderPattern.Replace(query, match =>
            {
                string fieldName = match.Groups["field"].Value;
                // A placeholder whose field is not a column of the row stays in the text unchanged
                // and adds no parameter.
                if (!row.HasColumn(fieldName)) return match.Value;

                // Parameters are collected in match order, left to right, which keeps them aligned
                // with the ? markers that replace the placeholders.
                parameters.Add((row.GetObject(fieldName), fieldName));
                return "?";
            });

            return Result.Wrap(query.AddParams(parameters.ToArray()));
        }

        /// <summary>
        /// lines stays null and the result is false when the object type has no row table, or when
        /// the query fails, which is also logged. On success, lines holds the rows sorted by
        /// LineNum and the result is true.
        /// </summary>
        public Result<bool> TryGetLines(SboId id, out DocumentLine[] lines)
        {
            lines = null;
            string rowTable = LookUp.GetTableRowName(id.ObjType);
            if (rowTable == null) return Result.Wrap(false);

            // The first primary column links line rows to their document, and it is compared
            // against id.Key1.
            string[] primaryColumns = GetPrimaryColumns(id.ObjType);
            // LineTotal is the foreign-currency total when that is non-zero, otherwise the stored
            // line total. The left join leaves AcctName NULL when no OACT account matches.
            Query query = (@"
SELECT
    [" + primaryColumns[0] + @"],
	[L].[LineNum],
	[L].[ItemCode],
	[L].[Dscription],
	[L].[AcctCode],
	[A].[AcctName],
	[L].[Price],
	[L].[Quantity],
	CASE WHEN [L].[TotalFrgn] != 0 THEN [L].[TotalFrgn] ELSE [L].[LineTotal] END AS [LineTotal],
	[L].[DiscPrcnt],
	[L].[VatGroup]
FROM [" + rowTable + @"] AS [L]
LEFT JOIN [OACT] AS [A]
	ON [A].[AcctCode] = [L].[AcctCode]
WHERE [L].[" + primaryColumns[0] + "] = ?").AddParams(id.Key1);

            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, false);
            }

            lines = result.Select(row => new DocumentLine()
            {
                DocEntry = row.Get(primaryColumns[0], 0),
                LineNumber = row.Get("LineNum", 0),
                ItemCode = row.Get("ItemCode", (string)null),
                Description = row.Get("Dscription", (string)null),
                AccountCode = row.Get("AcctCode", (string)null),
                AccountName = row.Get("AcctName", (string)null),
                UnitPrice = row.Get("Price", decimal.Zero),
                Quantity = row.Get("Quantity", 0f),
                LineTotal = row.Get("LineTotal", decimal.Zero),
                DiscountPercentage = row.Get("DiscPrcnt", 0f),
                VatGroup = row.Get("VatGroup", (string)null)
            }).OrderBy(line => line.LineNumber).ToArray();
            return Result.Wrap(true);
        }

        /// <summary>
        /// For VAT object types, returns (document, archive) pairs for linked archives that have no
        /// mailed entry. Other types return a successful empty list without a query.
        /// </summary>
        public Result<List<(SboId sboId, int archiveId)>> GetNotMailSentDocumentsWithArchive(QualaroObjTypes qualaroObjectType, DateTime? dateFrom,
            bool onlyPrintedArchives)
        {
            var toProcess = new List<(SboId sboId, int archiveId)>();
            if (!LookUp.IsVatObjTyp(qualaroObjectType)) return Result.Wrap(toProcess);
            string tableName = LookUp.GetTableName(qualaroObjectType);

            // DocEntry is cast to text so it can be compared with the text key U_PrimaryKey1. The
            // left join combined with IS NULL keeps only archives that have no row in the mailed
            // table.
            Query query = $@"SELECT [BA].[U_PrimaryKey1]
                , [BA].[U_ArchiveId]
            FROM [{tableName}] AS [SAP]
            INNER JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [SAP].[ObjType] = [BA].[U_ObjType] AND CAST([SAP].[DocEntry] AS NVARCHAR(50)) = [BA].[U_PrimaryKey1]
            INNER JOIN [@QUALARO_ARCHIVE] AS [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]
            LEFT JOIN [@QUALARO_MAILEDARCHIVES] AS [Mailed] ON [Mailed].[U_ArchiveId] = [BA].[U_ArchiveId]
            WHERE [BA].[U_ObjType] = ? AND [Mailed].[DocEntry] IS NULL".AddParams((int)qualaroObjectType);
            if (dateFrom.HasValue)
            {
                // The start date uses only its date part and is inclusive.
                query.NewLine().Text(" AND [SAP].[DocDate] >= ?").AddParams(dateFrom.Value.Date);
            }

            if (onlyPrintedArchives)
            {
                // When requested, only archives of type Printed are kept; otherwise every archive
                // type qualifies.
                query.NewLine().Text(" AND [A].[U_ArchiveTypeId] = ?").AddParams((int)ArchiveType.Printed);
            }

            var result = SapDatabase.RunQuery(query);
            if (!result.Success) return LogErrorGetResult(result, toProcess);

            foreach (Row dbData in result)
            {
                var sboId = new SboId(qualaroObjectType, dbData.Get("U_PrimaryKey1", (string)null));
                int archiveId = dbData.Get("U_ArchiveId", 0);
                toProcess.Add((sboId, archiveId));
            }

            return Result.Wrap(toProcess);
        }

        /// <summary>
        /// Returns draft DocEntry values whose U_CKSDMSID equals archiveId, excluding
        /// properOwnerDraftDocEntry. ISNULL treats a missing id as 0, so an archiveId of 0 also
        /// matches drafts that have no id.
        /// </summary>
        private Result<List<string>> GetDraftsByQualaroDmsId(int archiveId, string properOwnerDraftDocEntry = "0")
        {
            var draftIds = new List<string>();

            Query query = "SELECT [DocEntry] FROM [ODRF] WHERE ISNULL([U_CKSDMSID],0)=" +
                                                      " ? AND [DocEntry]<> ?";
            query.AddParams(archiveId, properOwnerDraftDocEntry);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success) return LogErrorGetResult<List<string>>(result, null);

            foreach (Row dbData in result)
            {
                string draftDocEntry = dbData.Get(0, (string)null);
                draftIds.Add(draftDocEntry);
            }


            return Result.Wrap(draftIds);
        }

        private Result<int> GetDraftsNewestRemainingArchiveId(string draftDocEntry, int archiveIdToDelete)
        {
            // The draft is passed on as a (oDrafts, DocEntry) pair to the general
            // newest-remaining-archive lookup.
            return GetNewestRemainingArchiveId((QualaroObjTypes.oDrafts, draftDocEntry), archiveIdToDelete);
        }

        /// <summary>
        /// Points the draft at archiveId and clears U_CKSDMSFILEID in a single update, returning
        /// the non-query result.
        /// </summary>
        private Result UpdateDraftQualaroDmsId(string draftDocEntry, int archiveId)
        {
            Query query = @"UPDATE [ODRF] SET [U_CKSDMSID]= ? , [U_CKSDMSFILEID]=NULL WHERE [DocEntry]= ?";
            // The parameter order must follow the ? markers: archiveId for SET, then draftDocEntry
            // for WHERE.
            query.AddParams(archiveId, draftDocEntry);
            return SapDatabase.RunNonQuery(query);
        }
    }
}
