/*
 * Reads and updates business partner, batch, bank, barcode and permission data in SAP tables and
 * QUALARO user tables for the rest of the program. Each method builds a Query with "?"
 * placeholders, fills them through AddParams, runs it on SapDatabase (or on a database chosen by
 * GetDatabase), and wraps the outcome in a Result, logging failures through LogErrorGetResult or
 * WrapOrLog. Because several queries are assembled piece by piece with +=, parameters must be
 * added in the same order as their placeholders appear in the final text. A few methods call each
 * other: GetObjTypesOfCustomer merges in GetObjTypesOfCustomerLinks, the public UpdateCardCode
 * delegates to a private overload, and the private GetPermittedCategories picks one of its public
 * overloads.
 */
#pragma warning disable IDE1006 // benennungsstile

using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Filter for swiftnums
        /// </summary>
        /// <param name="swiftNumber"></param>
        /// <returns></returns>
        public QueryResult<ODSCRow> GetBankBySwiftNumber(string swiftNumber)
        {
            // Exact match on SwiftNum; only the first matching ODSC row is returned.
            return SelectFirstResultWhere<ODSCRow>("WHERE [SwiftNum] = ? ".AddParams(new string[] { swiftNumber }));
        }


        /// <summary>
        /// Resolves a barcode sequence number in two stages: first the QUALARO_BARCODESEQS row
        /// whose Code is the number, returned directly if it holds a document entry; otherwise a
        /// barcode id built from that row is searched in the tables of purchase and sales object
        /// types. If nothing matches, the result carries objType and the string form of
        /// defaultDocNum.
        /// </summary>
        public Result<SboId> GetSboIdByBarcodeSequence( int barcodeSequence, QualaroObjTypes objType)
        {
            string searchCode =barcodeSequence.ToString();
            // Stays empty when no sequence row exists, so the table search then looks for an empty
            // barcode id.
            string barcodeId = string.Empty;
            // -1 marks "no document entry"; it also becomes the key of the fallback SboId, which
            // then carries "-1".
            int defaultDocNum = -1;
            var query = new Query(
                @"SELECT [U_ObjType]
                , [U_B1DocEntry]
                , [U_SeriesCode]
                , [U_FiscalYear]
                , [U_Sequence]
            FROM [@QUALARO_BARCODESEQS] 
            WHERE [Code] = ?");

            query.AddParams(new string[] { searchCode });
            var sequenceResult = SapDatabase.RunQuery(query);
            if (!sequenceResult.Success)
            {
                return LogErrorGetResult<SboId>(sequenceResult, default);
            }

            // Only the first row is used if the query returns several.
            if (sequenceResult.RowCount > 0)
            {
                var res = sequenceResult.First();
                var uObjType = res.Get<int>("U_ObjType", 0);
                // A missing entry reads as -1, which sends the method on to the table search
                // below.
                defaultDocNum = res.Get<int>("U_B1DocEntry", -1);
                var seriesCode = res.Get<string>("U_SeriesCode", null);
                var fiscalYear = res.Get<string>("U_FiscalYear", null);
                var sequence = res.Get<string>("U_Sequence", null);

                // Example: series "S1", sequence "17" and fiscal year "Y1" give "S1.17.Y1"; null
                // parts concatenate as empty text, giving ".." when all three are null.
                barcodeId = seriesCode + "." + sequence + "." + fiscalYear;

                // A stored document entry wins, and its object type comes from the row, not from
                // the objType argument.
                if (defaultDocNum != -1)
                {
                    return Result.Wrap(new SboId((QualaroObjTypes)uObjType, defaultDocNum.ToString()));
                }
            }


            QualaroObjTypes[] searchTypes;
            // A positive, defined objType limits the search to that one type; anything else tries
            // every value of the enum, and the first type with a matching row wins.
            if (objType > 0 && Enums.IsDefined<QualaroObjTypes>((int)objType))
            {
                searchTypes = new QualaroObjTypes[] { objType };
            }
            else
            {
                searchTypes = (QualaroObjTypes[])typeof(QualaroObjTypes).GetEnumValues();
            }

            foreach (QualaroObjTypes type in searchTypes)
            {

                int sboObjTypeId = (int)type;
                // Only purchase or sales object types that are not banking objects have a table
                // searched; all other types are passed over.
                if ((LookUp.IsPurchaseObjectType(sboObjTypeId, true) || LookUp.IsSalesObjectType(sboObjTypeId, true)) && !LookUp.IsBankingObject(sboObjTypeId))
                {
                    string tableName = LookUp.GetTableName(type);
                    // Types without a known table name are skipped rather than failing the search.
                    if (tableName == null)
                    {
                        continue;
                    }
                    var getTableRes = TableDefinitionBase.GetTable(tableName);
                    // The table is queried only when LogFailedGetSuccess reports success for the
                    // table definition; otherwise the loop moves on to the next type.
                    if (LogFailedGetSuccess(getTableRes))
                    {

                        var pKeys = getTableRes.Value.GetPrimaryColumns();
                        string[] primaryKeys = pKeys.Select(c => c.Name).ToArray();
                        // Example: keys DocEntry and LineNum give "[DocEntry], [LineNum]". Table
                        // and column names are spliced into the SQL text; only the barcode id is a
                        // parameter.
                        string primaryKeysJoined = Strings.Join(primaryKeys.Select(n => "[" + n + "]"), ", ");
                        // Sorting by the first primary key descending makes the first row the one
                        // with the highest key value.
                        var query2 = new Query(@"SELECT " + primaryKeysJoined + @"
                    FROM [" + tableName + @"] 
                    WHERE [U_QUALARO_BarcodeID] = ? 
                    ORDER BY [" + primaryKeys[0] + "] DESC ");
                        query2.AddParams(new string[] { barcodeId });
                        var queryResult = SapDatabase.RunFirstRowQuery(query2);

                        // A failure without an exception is treated as "no row in this table" and
                        // the search continues with the next type.
                        if (!queryResult.Success && queryResult.Exception == null)
                        {
                            continue;
                        }

                        // A failure with an exception ends the search, returning SboId.Inbox as
                        // the value.
                        if (!queryResult.Success)
                        {
                           return LogErrorGetResult<SboId>(queryResult, SboId.Inbox);
                        }

                        // Every selected column is read as a string, in primary key order, to
                        // build a possibly composite SboId.
                        string[] primaryValues = new string[queryResult.Value.FieldCount];
                        for (int i = 0; i < queryResult.Value.FieldCount; i++)
                        {
                            primaryValues[i] = queryResult.Value.Get<string>(i, null);
                        }

                        return Result.Wrap(new SboId(type, primaryValues));
                    }
                }
            }
            //if not found return default SboObj
            return Result.Wrap(new SboId(objType, defaultDocNum.ToString()));
        }

        /// <summary>
        /// Lists an item's batches from OBTN as oBatches SboIds keyed by AbsEntry; an item without
        /// batches gives an empty list.
        /// </summary>
        public Result<List<SboId>> GetBatchesWithItemCode(string itemCode)
        {
            var query = new Query(
                @"SELECT [AbsEntry] FROM [OBTN] WHERE [ItemCode] = ?");
            query.AddParams(itemCode);
            var batchResult = SapDatabase.RunQuery(query);

            if (!batchResult.Success)
            {
                return LogErrorGetResult<List<SboId>>(batchResult, default);
            }
            List<SboId> ids = new List<SboId>();
            foreach (var row in batchResult)
            {
                // A null AbsEntry reads as 0 and becomes the key "0".
                string batchNumber = row.Get<int>(0, 0).ToString();
                SboId newId = new SboId(QualaroObjTypes.oBatches, batchNumber);
                ids.Add(newId);
            }

            return Result.Wrap(ids);
        }

        /// <summary>
        /// Finds archive ids linked to the item's batches: QUALARO_B1TOARCHIVE rows of type
        /// oBatches whose first primary key equals a batch AbsEntry.
        /// </summary>
        public Result<List<int>> GetArchivedBatchesWithItemCode(string itemCode)
        {
            var query = new Query(
@"
SELECT
[BA].[U_ArchiveId]
FROM
[@QUALARO_B1TOARCHIVE] AS [BA]
JOIN [OBTN] [B] ON [BA].[U_ObjType] = ? AND [BA].[U_PrimaryKey1] = [B].[AbsEntry]
WHERE [ItemCode] = ?");
            // Order matches the placeholders: the object type in the JOIN first, then the item
            // code in the WHERE.
            query.AddParams((int)QualaroObjTypes.oBatches, itemCode);
            var batchResult = SapDatabase.RunQuery(query);

            if (!batchResult.Success)
            {
                return LogErrorGetResult<List<int>>(batchResult, default);
            }
            List<int> archiveIds = new List<int>();
            foreach (var row in batchResult)
            {
                int archiveId = row.Get<int>(0, 0);
                archiveIds.Add(archiveId);
            }

            return Result.Wrap(archiveIds);
        }

        public Result<int> CountBatchesInArchive(string itemCode)
        {
            // Same join as GetArchivedBatchesWithItemCode, but the object type is written into the
            // text as a number; a batch linked to several archive rows is counted once per row.
            Query query = new Query(
                $@"SELECT COUNT(1) 
            FROM [OBTN] [BAT] 
            INNER JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [BA].[U_ObjType] = {(int)QualaroObjTypes.oBatches} AND [BAT].[AbsEntry] = [BA].[U_PrimaryKey1]
            WHERE [BAT].[ItemCode] = ?");
            query.AddParams(itemCode);
            var result = SapDatabase.RunScalarQuery<int>(query);
            return WrapOrLogScalar(result);
        }

        public Result UpdateCardCode(int archiveId, string cardCode)
        {
            // Passes a null database so the private overload picks the one for
            // QUALARO_B1TOARCHIVE, and logs a failure through WrapOrLog.
            return WrapOrLog(UpdateCardCode(archiveId, cardCode, null));
        }

        /// <summary>
        /// Lets a caller supply its own IDatabase; a null database is replaced by the one
        /// GetDatabase returns for the archive table.
        /// </summary>
        private Result UpdateCardCode(int archiveId, string cardCode, IDatabase database)
        {
            if (database == null)
            {
                database = GetDatabase("@QUALARO_B1TOARCHIVE");
            }
            Query query = new Query(
                $@"UPDATE [@QUALARO_B1TOARCHIVE] SET [U_CardCode] = ? WHERE [U_ArchiveId] = ?");
            // Card code first for SET, then archive id for WHERE; every row with that archive id
            // is updated.
            query.AddParams(cardCode, archiveId);
            return database.RunNonQuery(query);
        }


        /// <summary>
        /// Collects the distinct object types of archive entries assigned to a card code; users who
        /// are not super users only see entries the permission clauses allow, and includeLinks adds
        /// types reached through archive linkings.
        /// </summary>
        public Result<List<int>> GetObjTypesOfCustomer(string cardCode, string sboUser, bool isSuperUser, List<int> userGroupIds, bool includeLinks = true)
        {
            Query query = new Query(@"
SELECT DISTINCT [BA].[U_ObjType] 
FROM [@QUALARO_B1TOARCHIVE] AS BA
JOIN [@QUALARO_ARCHIVE] [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]");
            // The WHERE part is appended before any permission clauses so those clauses follow it
            // in the final text.
            query += new Query($@"WHERE [BA].[U_CardCode] = ?  ");
            query.AddParams(new string[] { cardCode, });

            if (!isSuperUser)
            {
                query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            var getResult = SapDatabase.RunQuery(query);
            if (!getResult.Success)
            {
                return LogErrorGetResult<List<int>>(getResult, default);
            }
            List<int> objTypeIds = new List<int>();

            foreach (var row in getResult)
            {
                objTypeIds.Add(row.Get<int>(0, 0));
            }

            if (includeLinks)
            {
                // The same user, super user flag and groups are passed on, so linked types are
                // filtered by the same permissions.
                var addToResult = GetObjTypesOfCustomerLinks(cardCode, sboUser, isSuperUser, userGroupIds);
                if (!addToResult.Success)
                {
                    // A failed link query fails the whole call with a null value, keeping the link
                    // query's message and exception.
                    return new Result<List<int>>(null, false, addToResult.Message, addToResult.Exception);
                }

                if (addToResult.Value != null)
                {
                    // Union drops duplicates while keeping first-seen order, e.g. [13, 17] with
                    // [17, 15] gives [13, 17, 15].
                    objTypeIds = objTypeIds.Union(addToResult.Value).ToList();
                }
            }

            return Result.Wrap(objTypeIds);
        }

        /// <summary>
        /// Finds the object types of archive entries linked to the card code through linking rows
        /// whose own U_ObjType is '2' and whose first primary key is the card code.
        /// </summary>
        private Result<List<int>> GetObjTypesOfCustomerLinks(string cardCode, string sboUser, bool isSuperUser, List<int> userGroupIds)
        {
            Query query = new Query(@"
SELECT DISTINCT [BA].[U_ObjType]
FROM [@QUALARO_ARCHIVELINKINGS] [AL]
JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [AL].[U_B1ToArchiveId] = [BA].[DocEntry]
INNER JOIN [@QUALARO_ARCHIVE] [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]
");
            // The card code is the only parameter; the '2' filter is literal text.
            query += new Query($@"WHERE [AL].[U_ObjType] = '2' AND  [AL].[U_PrimaryKey1] = ? ");
            query.AddParams(new string[] { cardCode, });

            if (!isSuperUser)
            {
                query += GeneratePermissionWhereClauses(sboUser, userGroupIds, "A", "BA");
            }

            var getResult = SapDatabase.RunQuery(query);
            if (!getResult.Success)
            {
                return LogErrorGetResult<List<int>>(getResult, default);
            }
            List<int> objTypeIds = new List<int>();

            foreach (var row in getResult)
            {
                objTypeIds.Add(row.Get<int>(0, 0));
            }

            return Result.Wrap(objTypeIds);
        }


        /// <summary>
        /// Returns the raw U_QUALARO_MailOrPrint value of the partner as the scalar query delivers
        /// it; a failed query is logged and yields the default value.
        /// </summary>
        public Result<string> GetBusinessPartnerMailOrPrint(string cardCode)
        {
            Query query = new Query(
                @"SELECT [U_QUALARO_MailOrPrint] FROM [OCRD] WHERE [CardCode] = ?");
            query.AddParams(cardCode);
            var mailOrPrint = SapDatabase.RunScalarQuery<string>(query);
            if (!mailOrPrint.Success)
            {
                return LogErrorGetResult<string>(mailOrPrint, default);
            }
            return Result.Wrap(mailOrPrint.Value);
        }

        /// <summary>
        /// Returns the Business partners card name
        /// </summary>
        /// <param name="cardCode">Card code to select the name for</param>
        /// <returns>Card name.</returns>
        public Result<string> GetCardNameByCardCode(string cardCode)
        {
            // Null or empty codes fail at once with "" as value, without touching the database.
            if (string.IsNullOrEmpty(cardCode))
            {
                return Result.Fail<string>("CardCode is empty", "");
            }

            Query query = new Query(
                @"SELECT [CardName] FROM OCRD WHERE [CardCode] = ?");
            query.AddParams(cardCode);
            var name = SapDatabase.RunScalarQuery<string>(query);
            if (!name.Success)
            {
                return LogErrorGetResult<string>(name, default);
            }
            return Result.Wrap(name.Value);
        }
        /// <summary>
        /// Grabs an OCRDRow from the DB.
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns>BusinessPartner entity</returns>
        public QueryResult<OCRDRow> GetBusinessPartner(string cardCode)
        {
            // First OCRD row with that card code.
            return SelectFirstResultWhere<OCRDRow>("WHERE [CardCode] = ? ".AddParams(cardCode));
        }

        /// <summary>
        /// Gets all business partners whose e-mail or contact e-mail matches the passed string.
        /// </summary>
        /// <param name="eMail"></param>
        /// <returns>BusinessPartner entity</returns>
        public Result<List<OCRDRow>> GetBusinessPartnersByEmail(string eMail)
        {
            // Case-insensitive match on the partner's own e-mail or any contact person's e-mail;
            // since the join has no DISTINCT, one partner can appear once per joined contact row.
            Query query = new Query(
                @"
SELECT
    [BP].*
FROM [OCRD] AS [BP]
LEFT OUTER JOIN [OCPR] AS [CP]
    ON [BP].[CardCode] = [CP].[CardCode]
WHERE 
    LOWER([BP].[E_Mail]) = LOWER( ? ) 
    OR
    LOWER([CP].[E_MailL]) = LOWER( ? )");

            // The same address fills both placeholders.
            query.AddParams(eMail, eMail);
            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                LogErrorGetResult(result);
            }

            List<OCRDRow> list = new List<OCRDRow>();
            foreach (Row row in result)
            {
                // Only CardCode, CardName, E_Mail and DocEntry are copied, though the query reads
                // every OCRD column.
                OCRDRow bp = new OCRDRow()
                {
                    CardCode = row.Get<string>(nameof(OCRDRow.CardCode), null),
                    CardName = row.Get<string>(nameof(OCRDRow.CardName), null),
                    E_Mail = row.Get<string>(nameof(OCRDRow.E_Mail), null),
                    DocEntry = row.Get<int>(nameof(OCRDRow.DocEntry), 0)
                };
                list.Add(bp);
            }

            return Result.Wrap(list);
        }

        /// <summary>
        /// Returns all business partners valid for the passed SAP Document type.
        /// </summary>
        /// <param name="objectType"> Find business partners for this Sap object type</param>
        /// <param name="value">Search for CardCode if <paramref name="valueIsCardName"/> is <see langword="false"/></param>
        /// <param name="valueIsCardName">If <see langword="true"/>, search for <paramref name="value"/> in SAPs CardName; otherwise search for <paramref name="value"/> in SAPs CardCode</param>
        /// <returns>Formatted list of <see cref="OCRDRow.DocEntry"/>, <see cref="OCRDRow.CardCode"/> or <see cref="OCRDRow.CardName"/> sorted by <paramref name="objectType"/>. Display string: <see cref="OCRDRow.DocEntry"/> - <see cref="OCRDRow.CardName"/>, QueryResult</returns>
        public Result<List<OCRDRow>> GetBusinessPartnersFromObjectTypeByCardName(QualaroObjTypes objectType, string value, bool valueIsCardName = false, uint top = 30)
        {
            // top is unsigned, so only 0 reaches this check.
            if (top <= 0)
            {
                throw new ArgumentException("Cannot select top 0 entries", nameof(top));
            }

            // The row limit is written into the text; DISTINCT keeps one row per partner even if
            // it has many documents of the type.
            Query query = new Query($"SELECT DISTINCT TOP {top}");
            string tableName = LookUp.GetTableName(objectType);
            // The document table and its customer column come from LookUp, and the join keeps only
            // partners that appear on at least one document of that type.
            string customerFieldName = LookUp.GetCustomerFieldName(objectType);
            string valueFieldName = valueIsCardName ? "CardName" : "CardCode";

            // A null CardName becomes '' in the result set.
            query += new Query(@"
    [BP].[DocEntry],
    [BP].[CardCode],
    COALESCE([BP].[CardName], '') AS [CardName]
FROM [OCRD] AS [BP]
JOIN [" + tableName + @"] AS [T] 
    ON [BP].[CardCode] = [T].[" + customerFieldName + @"]
WHERE UPPER([BP].[" + valueFieldName + @"]) LIKE");
            // MSSQL joins strings with +, the other database type with ||; either way value "ab"
            // becomes LIKE '%AB%', a case-insensitive substring match.
            if (SapDatabase.DatabaseType == QualaroDbType.Mssql)
            {
                query += new Query(" '%' + UPPER( ? ) + '%'");
            }
            else
            {
                query += new Query(" '%' || UPPER( ? ) || '%'");
            }

            query.AddParams(value);
            var result = SapDatabase.RunQuery(query);

            if (!result.Success)
            {
                return LogErrorGetResult<List<OCRDRow>>(result);
            }

            List<OCRDRow> resultList = new List<OCRDRow>();

            foreach (var line in result)
            {
                resultList.Add(new OCRDRow()
                {
                    DocEntry = line.Get<int>(nameof(OCRDRow.DocEntry), 0),
                    CardCode = line.Get<string>(nameof(OCRDRow.CardCode), null),
                    CardName = line.Get<string>(nameof(OCRDRow.CardName), null)
                });
            }

            return Result.Wrap(resultList);
        }

        /// <summary>
        /// Updates the send eInvoice flag for a business partner. E-Invoice will be generated when set to true
        /// </summary>
        /// <param name="cardCode"></param>
        /// <param name="sendEInvoice"></param>
        /// <returns></returns>
        public Result UpdateSendEInvoiceFlag(string cardCode, bool sendEInvoice)
        {
            var query = new Query("UPDATE [OCRD] SET [U_QUALARO_Send_eINV] = ? WHERE [CardCode] = ?");
            // The bool is converted with ToOdbc before binding; the update affects every row with
            // that card code.
            query.AddParams(sendEInvoice.ToOdbc(), cardCode);
            return SapDatabase.RunNonQuery(query);
        }

        /// <summary>
        /// Gets the send eInvoice flag for a business partner. E-Invoice will be generated when set to true
        /// </summary>
        /// <param name="cardCode"></param>
        public Result<bool> GetSendEInvoiceFlag(string cardCode)
        {
            var query = new Query("SELECT [U_QUALARO_Send_eINV] FROM [OCRD] WHERE [CardCode] = ?");
            query.AddParams(cardCode);
            var result = SapDatabase.RunScalarQuery<string>(query);

            if (!result.Success)
            {
                // Failures are returned as false without logging.
                return Result.Fail(result.Message, false);
            }

            // Only exactly "Y" means true; null, "N" or any other text reads as false.
            return Result.Wrap(result.Value == "Y");
        }

        /// <summary>
        /// Returns a list of all ItemCodes and their matching catalognumber for the passed BP
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns>List of (Code, CatalogCode)</returns>
        public Result<List<(string code, string catalogCode)>> GetItemCatalogNumberFromBusinessPartner(string cardCode)
        {
            // The same empty list is returned when the query fails and when it finds no rows;
            // WrapOrLog decides success from the iterator.
            var returnValue = new List<(string, string)>();
            var query = @"SELECT [ItemCode]
	            , [Substitute]
            FROM [OSCN]
            WHERE [CardCode] = ?".AddParams(cardCode);

            var iteratorResult = SapDatabase.RunQuery(query);

            if (!iteratorResult.Success || iteratorResult.RowCount == 0)
            {
                return WrapOrLog(iteratorResult, returnValue);
            }

            foreach (Row row in iteratorResult)
            {
                // Null codes or catalog numbers become empty strings.
                returnValue.Add((row.Get(0, string.Empty), row.Get(1, string.Empty)));
            }

            return WrapOrLog(iteratorResult, returnValue);
        }


        /// <summary>
        /// Retrieves any business partner registered to the given IBAN.
        /// </summary>
        /// <param name="iban">IBAN to search for. Exact match.</param>
        /// <param name="onlyActive">Set to true to filter only active business partners.</param>
        /// <param name="cardType">Filter results by card type, e.g. Customer. If left null or empty, no filter will be applied.</param>
        /// <returns></returns>
        public Result<Dictionary<string, string>> GetBusinessPartnerByIban(string iban, bool onlyActive, string cardType = "", string cardCode = "")
        {
            // Keyed by CardCode with CardName as value; Add throws on a repeated code, and the
            // catch below turns that into a failed result.
            var returnValue = new Dictionary<string, string>();

            try
            {
                var getBpByIbanQuery = new Query(@"SELECT DISTINCT [OCRB].[CardCode]
                    , [OCRD].[CardName] 
                FROM [OCRB] 
                INNER JOIN [OCRD] ON [OCRD].[CardCode] = [OCRB].[CardCode] 
                WHERE [OCRB].[IBAN] = ?");
                getBpByIbanQuery.AddParams(iban);

                // Optional filters are appended in a fixed order, each adding its parameter right
                // after its placeholder so the two stay aligned.
                if (onlyActive)
                {
                    getBpByIbanQuery += @" AND [OCRD].[validFor] = 'Y'";
                }

                if (!Strings.IsNullOrEmpty(cardType))
                {
                    getBpByIbanQuery += @" AND [OCRD].[CardType] = ?";
                    getBpByIbanQuery.AddParams(cardType);
                }

                if (!Strings.IsNullOrEmpty(cardCode))
                {
                    getBpByIbanQuery += @" AND [OCRD].[CardCode] = ?";
                    getBpByIbanQuery.AddParams(cardCode);
                }

                BufferedResultIterator getBpByNumberResult = SapDatabase.RunQuery(getBpByIbanQuery);

                if (!getBpByNumberResult.Success)
                {
                    return WrapOrLog(getBpByNumberResult, returnValue);
                }

                foreach (Row row in getBpByNumberResult)
                {
                    returnValue.Add(row.Get<string>(0), row.Get<string>(1));
                }

                // Success with an empty message, without going through WrapOrLog.
                return new Result<Dictionary<string, string>>(returnValue, true, string.Empty, null);
            }
            catch (Exception e)
            {
                // Any exception becomes a logged failed Result that still carries the entries
                // collected so far.
                return WrapOrLog(e.AsResult(returnValue));
            }
        }

        /// <summary>
        /// Retrieves any business partner registered to the given bank account.
        /// </summary>
        /// <param name="account">Bank account to search for. Exact match.</param>
        /// <param name="onlyActive">Set to true to filter only active business partners.</param>
        /// <param name="cardType">Filter results by card type, e.g. Customer. If left null or empty, no filter will be applied.</param>
        /// <returns></returns>
        public Result<Dictionary<string, string>> GetBusinessPartnerByBankAccount(string account, bool onlyActive, string cardType = "", string cardCode = "")
        {
            // Same as GetBusinessPartnerByIban, but matches OCRB.Account instead of IBAN.
            var returnValue = new Dictionary<string, string>();

            try
            {
                var getBpByAccountQuery = new Query(@"SELECT DISTINCT [OCRB].[CardCode]
                    , [OCRD].[CardName] 
                FROM [OCRB] 
                INNER JOIN [OCRD] ON [OCRD].[CardCode] = [OCRB].[CardCode] 
                WHERE [OCRB].[Account] = ?");
                getBpByAccountQuery.AddParams(account);

                if (onlyActive)
                {
                    getBpByAccountQuery += @" AND [OCRD].[validFor] = 'Y'";
                }

                if (!Strings.IsNullOrEmpty(cardType))
                {
                    getBpByAccountQuery += @" AND [OCRD].[CardType] = ?";
                    getBpByAccountQuery.AddParams(cardType);
                }

                if (!Strings.IsNullOrEmpty(cardCode))
                {
                    getBpByAccountQuery += @" AND [OCRD].[CardCode] = ?";
                    getBpByAccountQuery.AddParams(cardCode);
                }

                BufferedResultIterator getBpByNumberResult = SapDatabase.RunQuery(getBpByAccountQuery);
                if (!getBpByNumberResult.Success)
                {
                    return WrapOrLog(getBpByNumberResult, returnValue);
                }

                foreach (Row row in getBpByNumberResult)
                {
                    returnValue.Add(row.Get<string>(0), row.Get<string>(1));
                }

                return new Result<Dictionary<string, string>>(returnValue, true, string.Empty, null);
            }
            catch (Exception e)
            {
                return WrapOrLog(e.AsResult(returnValue));
            }
        }

        /// <summary>
        /// Returns the raw iterator without logging, so callers must check Success themselves. The
        /// LEFT JOINs keep the partner even when its payment terms have no cash discount, leaving
        /// those columns null.
        /// </summary>
        public BufferedResultIterator GetBusinessPartnerAdcData(string cardCode, ADRPROFILES.DueDateModes dueDateMode)
        {
            Query query = new Query(
                @"SELECT TOP 1 [OCRD].[CardCode]
, [OCDC].[Code]
, [OCDC].[BaseDate]
, [OCRD].[LicTradNum]
, [CDC1].[CdcCode]
, [CDC1].[NumOfDays]
, [CDC1].[Discount]
FROM [OCRD] AS [OCRD]
LEFT JOIN [OCTG] AS [OCTG] ON [OCTG].[GroupNum] = [OCRD].[GroupNum]
LEFT JOIN [OCDC] AS [OCDC] ON [OCDC].[Code] = [OCTG].[DiscCode]
LEFT JOIN [CDC1] AS [CDC1] ON [CDC1].[CdcCode] = [OCDC].[Code]
WHERE [OCRD].[CardCode] = ?");
            query.AddParams(cardCode);

            // With EarliestCashDiscount, TOP 1 picks the discount line with the fewest days; in
            // other modes there is no ORDER BY, so which CDC1 line comes back is left to the
            // database.
            if (dueDateMode == ADRPROFILES.DueDateModes.EarliestCashDiscount)
            {
                query += " ORDER BY [CDC1].[NumOfDays]";
            }


            return SapDatabase.RunQuery(query);
        }

        /// <summary>
        /// A user code takes priority, then a non-empty group list; with neither, the user code
        /// overload runs with the null or empty code.
        /// </summary>
        private Result<List<int>> GetPermittedCategories(string userCode, IReadOnlyCollection<int> userGroupIds)
        {
            if (!Strings.IsNullOrEmpty(userCode))
            {
                return GetPermittedCategories(userCode);
            }
            else if (userGroupIds != null && userGroupIds.Count > 0)
            {
                return GetPermittedCategories(userGroupIds);
            }
            else
            {
                return GetPermittedCategories(userCode);
            }
        }

        /// <summary>
        /// Returns all QUALARO Document Types the passed user code can see
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns>List of Integer Document Codes</returns>
        public Result<List<int>> GetPermittedCategories(string userCode)
        {
            // Category ids where the user, directly or through any group, has a permission value
            // below 3; UNION plus the outer DISTINCT return each id once, and userCode fills both
            // placeholders.
            Query query = @"
SELECT DISTINCT [Category] FROM
    (
	SELECT [UCP].[U_CategoryId] AS [Category]
	FROM [@QUALARO_USRCATPRMSSNS] AS [UCP]
	INNER JOIN [OUSR] AS [User]
        ON [User].[USERID] = [UCP].[U_USERID]
	WHERE [User].[USER_CODE] = ?
	    AND [UCP].[U_Permission] <3

	UNION
	SELECT [GCP].[U_CategoryId] AS [Category]
	    FROM [@QUALARO_GRPCATPRMSSNS] AS [GCP]
	INNER JOIN [USR7]
        ON [USR7].[GroupId] = [GCP].[U_GroupId]
	INNER JOIN [OUSR]
        ON [OUSR].[USERID] = [USR7].[UserId]
	WHERE
        [OUSR].[USER_CODE] = ?
	    AND
        [GCP].[U_Permission] <3
    ) AS [Docs]".AddParams(userCode, userCode);

            var result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult<List<int>>(result, null);
            }

            var categories = new List<int>();
            foreach (Row row in result)

            {
                // Null categories are skipped rather than read as 0.
                if (!row.IsNull(0))
                {
                    try
                    {
                        categories.Add(row.Get("Category", 0));
                    }
                    catch (Exception e)
                    {
                        // A read error ends the loop and returns a logged failure holding the
                        // categories read so far.
                        return WrapOrLog(e.AsResult("Error while reading permitted document types for user (usercode) " + userCode, categories));
                    }
                }
            }

            return Result.Wrap(categories);
        }
    }
}
