/*
 * Writes and reads print statistics, records of archives sent by mail, per-user mail settings and
 * the table of registered object types, and finds SAP documents that have no archive link. Several
 * writes run inside RunInTransaction on SapDatabase, and failures go through WrapOrLog or
 * LogErrorGetResult, so callers get a failed Result instead of an exception. InsertLogs writes a
 * header row and then reads the highest settings code in the same transaction to tie its detail
 * rows to it. The not-archived lookups turn a filter into a Query condition, and GetNotArchived
 * joins the document table against the archive link table. CheckObjTypes brings the object type
 * table in line with the enum and two fixed entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.TableDefinitionBase;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region Statistics

        /// <summary>
        /// Writes one header row and then one detail row per transfer log, all in a single
        /// ReadCommitted transaction. If any insert fails, the lambda returns that failed result at
        /// once and no later detail rows are inserted. An empty TransferLogs collection writes only
        /// the header.
        /// </summary>
        public Result InsertLogs(PrintDocSettingsLog settings)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                var header = new PRTDOCSETTINGSRow
                {
                    Date = settings.TimeStamp.Date,
                    Time = settings.TimeStamp.Time(),
                    ObjType = (int)settings.ObjectType,
                    DocTotal = settings.DocumentsTotal,
                    TotalPrint = settings.DocumentsDispatched
                };
                var result = Insert(header, transaction);
                if (!result.Success) return result;
                // Runs on the same transaction, so it sees the header inserted just above. The
                // code relies on that header having the highest settings code, because every
                // detail row is linked to this value.
                var resultMax = GetMaxSettingsCode(false, transaction);
                if (!resultMax.Success) return resultMax;
                var maxCode = resultMax.Value;
                foreach(var transferLog in settings.TransferLogs)
                {
                    var detail = new PRTDOCTRANSFERRow
                    {
                        DocSettingsCode = maxCode.ToString(),
                        Date = transferLog.TimeStamp.Date,
                        Time = transferLog.TimeStamp.Time(),
                        PrimaryKey1 = transferLog.SboId.Key1,
                        PrimaryKey2 = transferLog.SboId.Key2,
                        Printer = transferLog.PrinterName,
                        PrintStatus = (short)transferLog.PrintCode,
                        Log = transferLog.Log
                    };
                    result = Insert(detail, transaction);
                    if (!result.Success) return result;
                }
                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }

        #endregion

        #region MailedArchives

        /// <summary>
        /// Stores one row per sent archive and is not wrapped in a transaction. CreateDate comes
        /// from the local clock, converted through GetDbDateTime.
        /// </summary>
        public Result AddMailSentArchiveId(int archiveId, string receiverMailAddress, string senderUserCode, bool sentBySmtp)
        {
            var mail = new MAILEDARCHIVESRow
            {
                ArchiveId = archiveId,
                SentTo = receiverMailAddress,
                SentBy = senderUserCode,
                Smtp = sentBySmtp,
                CreateDate = GetDbDateTime( DateTime.Now )
            };
            return WrapOrLog(Insert(mail));
        }

        public Result<bool> WasArchiveIdSentByMail(int archiveId)
        {
            // Only whether a row exists matters, so the query selects the constant 1 and reads
            // HasResult, not the value. Several rows for the same archive still give true.
            var mailedResult = SapDatabase.RunScalarQuery<int>(new Query(@"SELECT 1 FROM [@QUALARO_MAILEDARCHIVES] WHERE [U_ArchiveId]=?").AddParams(new object[] { archiveId }));
            // On a query failure the error is logged and false is returned as the value.
            if (!mailedResult.Success) return LogErrorGetResult(mailedResult, false);
            return Result.Wrap(mailedResult.HasResult);
        }

        #endregion

        #region MailSettings

        public Result<List<MAILEDARCHIVESRow>> GetMailedArchivesForReceiver(string receiver)
        {
            // LOWER on the column and ToLowerInvariant on the argument make the database
            // comparison case-insensitive. The % wildcards on both sides let the receiver appear
            // anywhere in the stored list.
            var rs = SelectAllResultsWhere<MAILEDARCHIVESRow>(new Query("WHERE LOWER([U_SentTo]) LIKE ?").AddParams(new object[] { $"%{receiver.ToLowerInvariant()}%" }));
            if (!rs.Success) return LogErrorGetResult(rs, (List<MAILEDARCHIVESRow>)null);
            // The capacity is set to the pre-filtered count, which is an upper bound on the number
            // of rows kept.
            List<MAILEDARCHIVESRow> finalList = new List<MAILEDARCHIVESRow>(rs.Value.Count);
            const StringComparison comparison = StringComparison.InvariantCultureIgnoreCase;
            foreach(var mail in rs.Value)
            {
                // Only the first case-insensitive occurrence is examined, and its neighbours
                // decide whether the row is kept.
                int idx = mail.SentTo.Value.IndexOf(receiver, comparison);
                if(idx >= 0)
                {
                    // A match at index 0 has no character before it, so only the character after
                    // it is checked.
                    if (idx > 0)
                    {
                        char before = mail.SentTo.Value[idx - 1];
                        // Only ';', ',' or a space count as address separators, so a letter or dot
                        // next to the match means the match is part of a longer address.
                        if (!(before == ';' || before == ',' || before == ' '))
                            continue;
                    }
                    // A match that ends at the last character has nothing after it and passes this
                    // check.
                    if((idx + receiver.Length) < mail.SentTo.Value.Length)
                    {
                        char after = mail.SentTo.Value[idx + receiver.Length];
                        if (!(after == ';' || after == ',' || after == ' '))
                            continue;
                    }
                    finalList.Add(mail);
                }
            }
            return Result.Wrap(finalList);
        }

        /// <summary>
        /// Replaces any stored settings with the same name: it deletes by S_Name and then inserts.
        /// The delete runs in its own transaction and the insert runs outside it, so the two steps
        /// are not one unit. If the delete fails, nothing is inserted.
        /// </summary>
        public Result SaveMailSettings(MAILSETTINGSRow mailSettings)
        {
            var result = DeleteMailSettingsByName(mailSettings.S_Name);
            if (!result.Success) return LogErrorGetResult(result);
            return WrapOrLog(Insert(mailSettings));
        }

        /// <summary>
        /// Builds a settings row with the internal mail system turned off and Method set to "1".
        /// Sender address and name stay null when they are not supplied. It inserts without
        /// deleting first, unlike SaveMailSettings.
        /// </summary>
        public Result AddDefaultMailSettings(string userCode, string email = null, string name = null)
        {
            var settings = new MAILSETTINGSRow();
            settings.QualaroMailSystem = false;
            settings.Method = "1";
            settings.MailSenderAddr = email;
            settings.S_Name = userCode;
            settings.MailSenderName = name;
            return WrapOrLog(Insert(settings));
        }

        public Result DeleteMailSettingsByName(string name)
            {
                return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
                {
                    var deleteSql = new Query(@"DELETE FROM [@QUALARO_MAILSETTINGS] WHERE [Name] = ?")
                        .AddParams(new[] { name });
                    var result = transaction.RunNonQuery(deleteSql);
                    if (!result.Success) return result;
                    return Result.SuccessResult;
                }, IsolationLevel.ReadCommitted));
            }

        /// <summary>
        /// A null or whitespace name uses the always-true clause WHERE (1 = 1), so the first row of
        /// the table is returned. A given name matches the [Name] column exactly.
        /// </summary>
        public Result<MAILSETTINGSRow> GetMailSettings(string name = null)
        {
            Query whereClauses = Strings.IsNullOrWhiteSpace(name) ? new Query("WHERE (1 = 1)") : new Query("WHERE [Name] = ? ").AddParams(new[] { name });
            var result = SelectFirstResultWhere<MAILSETTINGSRow>(whereClauses);
            // A failure code of -2 is passed through unchanged, and every other failure code
            // becomes -1. An empty MAILSETTINGSRow is returned as the value so callers do not get
            // null.
            if (!result.Success)
                return LogErrorGetResult(result.Code == -2 ? -2 : -1, result, new MAILSETTINGSRow());
            return Result.Wrap(result.Value);
        }

        #endregion

        #region Types - Type Management

            internal Result<HashSet<SboId>> GetNotArchived(QualaroObjTypes objType, Query whereClauses, OdbcTransaction transaction)
            {
                var idList = new HashSet<SboId>();
                string docTable = LookUp.GetTableName(objType);
                if (String.IsNullOrWhiteSpace(docTable)) return Result.Wrap(idList);
                var docTableDefinitionResult = TableDefinitionBase.GetTable(docTable);
                if (!docTableDefinitionResult.Success) return LogErrorGetResult(docTableDefinitionResult, (HashSet<SboId>)null);
                string[] docPrimary = docTableDefinitionResult.Value.GetPrimaryColumns().Select(c => c.Name).ToArray();
                string docKey1 = $"[{docTable}].[{docPrimary[0]}]";
                // For a single-key table the second column is the literal NULL and the join
                // matches on key 1 only. For example, a table T keyed by DocEntry gives SELECT
                // [T].[DocEntry], NULL.
                string docKey2 = docPrimary.Length > 1 ? $"[{docTable}].[{docPrimary[1]}]" : "NULL";
                Query docsNotArchivedSql = new Query($@"
SELECT  {docKey1}, {docKey2}
FROM [{docTable}]
LEFT JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [BA].[U_ObjType] = ? AND [BA].[U_PrimaryKey1] = {docKey1}{(docPrimary.Length > 1 ? $" AND [BA].[U_PrimaryKey2] = {docKey2}" : String.Empty)}
LEFT JOIN [@QUALARO_ARCHIVE] [A] ON [A].[DocEntry] = [BA].[U_ArchiveId]
WHERE [BA].[DocEntry] IS NULL
");
                // The object type is the only ? in the text so far, and it is added before the
                // caller's condition is appended, which keeps the positional parameters in order.
                docsNotArchivedSql.AddParams(new object[] { (int)objType });
                // The parentheses keep an OR inside the caller's condition from escaping the
                // preceding AND. The condition must refer to the document table by its bare name,
                // as the filter generators receive it.
                docsNotArchivedSql += " AND ( " + whereClauses + " ) ";
                var docsRs = SapDatabase.RunQuery(docsNotArchivedSql, transaction);
                if (!docsRs.Success) return LogErrorGetResult(docsRs, (HashSet<SboId>)null);
                // Keys are read as strings whatever their column type. The HashSet drops any
                // repeated key pair.
                foreach (var r in docsRs)
                {
                    string k1 = r.Get<string>(0);
                    string k2 = r.Get<string>(1);
                    var sboId = new SboId(objType, k1, k2);
                    idList.Add(sboId);
                }
                return Result.Wrap(idList);
            }

            /// <summary>
            /// Rejects filters it cannot turn into SQL: a missing object type, a card code range,
            /// or a card group. From and To count as a range only when they differ, so equal values
            /// or both null pass. Every set field then appends " AND " plus its fragment to the
            /// neutral " (1 = 1) " base.
            /// </summary>
            public Result<List<SboId>> GetNotArchivedDocumentIds(SapB1DocumentFilter filter)
            {
                if (!filter.ObjectType.HasValue) return Result.Fail(@"GetNotArchivedDocumentIds does not support filter without object type", (List<SboId>)null);
                if (filter.CardCodeFrom != filter.CardCodeTo) return Result.Fail(@"GetNotArchivedDocumentIds does not support card code range", (List<SboId>)null);
                if (filter.CardGroup.HasValue) return Result.Fail(@"GetNotArchivedDocumentIds does not support card group", (List<SboId>)null);
                string table = LookUp.GetTableName(filter.ObjectType.Value);
                Query condition = new Query(" (1 = 1) ");
                if (!String.IsNullOrWhiteSpace(filter.CardCodeFrom))
                    condition += new Query(@" AND ") + GenerateCardCodeFilter(table, filter.CardCodeFrom);
                if (!String.IsNullOrWhiteSpace(filter.DocNumFrom) ||
                    !String.IsNullOrWhiteSpace(filter.DocNumTo))
                    condition += new Query(@" AND ") + GenerateDocNumFilter(table, filter.DocNumFrom, filter.DocNumTo);
                if (filter.DueDateFrom.HasValue || filter.DueDateTo.HasValue)
                    condition += new Query(@" AND ") + GenerateDocumentDueDateFilter(table, filter.DueDateFrom, filter.DueDateTo, null);
                if (filter.DocumentDateFrom.HasValue || filter.DocumentDateTo.HasValue)
                    condition += new Query(@" AND ") + GenerateDocumentDateFilter(table, filter.DocumentDateFrom, filter.DocumentDateTo);
                if (filter.DocumentProperties.HasValue)
                    condition += new Query(@" AND ") + GenerateDocPropsFilter(table, filter.DocumentProperties.Value);
                if (!String.IsNullOrWhiteSpace(filter.DocStatus))
                    condition += new Query(@" AND ") + GenerateDocStatusFilter(table, filter.DocStatus);
                if (!String.IsNullOrWhiteSpace(filter.Printed))
                    condition += new Query(@" AND ") + GeneratePrintedFilter(table, filter.Printed);
                if (!String.IsNullOrWhiteSpace(filter.Canceled))
                    condition += new Query(@" AND ") + GenerateCanceledFilter(table, filter.Canceled);
                if(filter.SalesPerson.HasValue)
                    condition += new Query(@" AND ") + GenerateSalesPersonFilter(table, filter.SalesPerson.Value);

                // A null transaction is passed, so the query runs outside any transaction.
                var idListResult = GetNotArchived(filter.ObjectType.Value, condition, null);
                if (!idListResult.Success)
                    return new Result<List<SboId>>(null, false, idListResult.Message, idListResult.Exception);
                // The order of the returned ids comes from the HashSet and carries no meaning.
                return Result.Wrap(idListResult.Value.ToList());
            }

            /// <summary>
            /// Returns all documents that are in the system, but are not archived.
            /// </summary>
            /// <returns>A list of Sap B1 documents that are in the system, but not archived.</returns>
            public Result<List<SapB1Document>> GetNotArchivedDocuments(SapB1DocumentFilter filter)
            {
                // These checks repeat those in GetNotArchivedDocumentIds so the error messages
                // name this method. The ids found are then loaded as full documents by
                // GetSapB1Documents.
                if (!filter.ObjectType.HasValue) return Result.Fail(@"GetNotArchivedDocuments does not support filter without object type", (List<SapB1Document>)null);
                if (filter.CardCodeFrom != filter.CardCodeTo) return Result.Fail(@"GetNotArchivedDocuments does not support card code range", (List<SapB1Document>)null);
                if (filter.CardGroup.HasValue) return Result.Fail(@"GetNotArchivedDocuments does not support card group", (List<SapB1Document>)null);
                var idListResult = GetNotArchivedDocumentIds(filter);
                if (!idListResult.Success) return new Result<List<SapB1Document>>(null, false, idListResult.Message, idListResult.Exception);
                return GetSapB1Documents(idListResult.Value);
            }
            /// <summary>
            /// Finds unarchived documents of one business partner across every registered document
            /// type that has a customer field. A single filter object is reused, and only its
            /// ObjectType changes on each pass.
            /// </summary>
            public Result<List<SapB1Document>> GetNotArchivedDocumentsOfBusinessPartner(string cardCode, DateTime? docDateFrom, DateTime? docDateTo, DocProps? docProps)
            {
                SapB1DocumentFilter filter = new SapB1DocumentFilter();
                filter.CardCodeFrom = cardCode;
                filter.CardCodeTo = cardCode;
                filter.DocumentDateFrom = docDateFrom;
                filter.DocumentDateTo = docDateTo;
                filter.DocumentProperties = docProps;

                // The type list comes from [@QUALARO_OBJTYPES], already limited to types that
                // LookUp treats as DMS documents.
                var objTypesListResult = GetDmsObjTypesList();
                if (!objTypesListResult.Success) return new Result<List<SapB1Document>>(null, false, objTypesListResult.Message, objTypesListResult.Exception);

                List<SapB1Document> allDocs = new List<SapB1Document>();
                foreach (QualaroObjTypes objType in objTypesListResult.Value)
                {
                    if (!String.IsNullOrWhiteSpace(LookUp.GetCustomerFieldName(objType)))
                    {
                        filter.ObjectType = objType;

                        var docsResult = GetNotArchivedDocuments(filter);
                        // The first failing type ends the search, and documents already collected
                        // are discarded.
                        if (!docsResult.Success)
                            return docsResult;

                        allDocs.AddRange(docsResult.Value);
                    }
                }
                return Result.Wrap(allDocs);
            }

            public Result CheckObjTypes()
            {
                var objTypesResult = GetObjTypes();
                if (!objTypesResult.Success)
                    return objTypesResult;
                // The dictionary is read once before any change. Each key is handled once per
                // pass, so it does not need refreshing during the loops.
                var objTypesDict = objTypesResult.Value;
                foreach((int key, string name) in new (int key, string name)[] { (0, @"Inbox"), (-1, @"GlobalArchiv") })
                {
                    Result result;
                    if(!objTypesDict.TryGetValue((QualaroObjTypes)key, out string objTypeName))
                        result = InsertObjType((QualaroObjTypes)key, name);
                    else if (objTypeName != name)
                        result = UpdateObjType((QualaroObjTypes)key, name);
                    else continue;
                    if (!result.Success)
                        return result;
                }
                foreach (QualaroObjTypes objType in Enum.GetValues(typeof(QualaroObjTypes)))
                {
                    if (LookUp.IsDmsDocument(objType))
                    {
                        Result result;
                        if (!objTypesDict.ContainsKey(objType))
                            result = InsertObjType(objType, objType.ToString());
                        else if (objTypesDict.ContainsKey(objType) && objTypesDict[objType] != objType.ToString())
                            result = UpdateObjType(objType, objType.ToString());
                        else continue;
                        if (!result.Success)
                            return result;
                    }
                    else
                    {
                        if (objTypesDict.ContainsKey(objType))
                        {
                            var result = DeleteObjType(objType);
                            if (!result.Success)
                                return result;
                        }
                    }
                }
                return Result.SuccessResult;
            }

            /// <summary>
            /// The row is found by [DocEntry], which holds the enum's integer value. It runs on the
            /// given transaction, or on none when null.
            /// </summary>
            internal Result DeleteObjType(QualaroObjTypes objType, OdbcTransaction transaction = null)
            {
                Query deleteObjTypeSql = new Query(@"DELETE FROM [@QUALARO_OBJTYPES] WHERE [DocEntry]= ?");
                deleteObjTypeSql.AddParams(new object[] { (int)objType });
                return SapDatabase.RunNonQuery(deleteObjTypeSql, transaction);
            }

            /// <summary>
            /// When no database is given, it uses the one GetDatabase returns for the object type
            /// table. AddOrUpdateObjType passes its transaction here, so the statement then runs
            /// inside that transaction.
            /// </summary>
            internal Result UpdateObjType(QualaroObjTypes objType, string name, IDatabase database = null)
            {
                if (database == null)
                    database = GetDatabase(@"@QUALARO_OBJTYPES");
                Query updateObjTypeSql = new Query(@"UPDATE [@QUALARO_OBJTYPES] SET [U_Name] = ? WHERE [DocEntry] = ?");
                updateObjTypeSql.AddParams(new object[] { name, (int)objType });
                return database.RunNonQuery(updateObjTypeSql);
            }

            internal Result InsertObjType(QualaroObjTypes objType, string name, IDatabase database = null)
            {
                if (database == null)
                    database = GetDatabase(@"@QUALARO_OBJTYPES");
                // [DocEntry] is set explicitly to the enum's integer, which is why the other
                // object type methods can look rows up by (int)objType.
                Query insertObjTypeSql = new Query(@"INSERT INTO [@QUALARO_OBJTYPES] ([DocEntry], [U_Name]) VALUES (?, ?)");
                insertObjTypeSql.AddParams(new object[] { (int)objType, name });
                return database.RunNonQuery(insertObjTypeSql);
            }

            /// <summary>
            /// Checks for the row and then updates or inserts it within one ReadCommitted
            /// transaction, so the check and the write share a transaction.
            /// </summary>
            public Result AddOrUpdateObjType(QualaroObjTypes objType, string name)
            {
                return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
                {
                    Result<bool> rs = DoesObjectTypeExist(objType, transaction);
                    if (!rs.Success) return LogErrorGetResult(rs);
                    if (rs.Value) return UpdateObjType(objType, name, transaction);
                    else return InsertObjType(objType, name, transaction);
                }, IsolationLevel.ReadCommitted));
            }

        #endregion

        #region B1 Ids

            public Result<SboId> GetSboId(int archiveId) => GetSboId(archiveId, null);

            /// <summary>
            /// Requires exactly one link row for the archive id. No row gives a failure carrying
            /// the query message, and several rows give a failure with "Multiple archive ids". In
            /// both cases the value is an SboId with type 0 and null keys.
            /// </summary>
            internal Result<SboId> GetSboId(int archiveId, IDatabase database)
            {
                if (database == null)
                    database = GetDatabase(@"@QUALARO_B1TOARCHIVE");
                Query findSql = new Query(@"SELECT [U_ObjType], [U_PrimaryKey1], [U_PrimaryKey2] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ?");
                findSql.AddParams(new object[] { archiveId });

                var rs = database.RunQuery(findSql);
                if (!rs.Success) return LogErrorGetResult<SboId>(rs, new SboId(0, null, null));
                if (rs.RowCount == 0) return new Result<SboId>(new SboId(0, null, null), false, rs.Message);
                if (rs.RowCount > 1) return new Result<SboId>(new SboId(0, null, null), false, @"Multiple archive ids", null);
                var row = rs.First();
                int objType = row.Get(0, 0);
                string key1 = row.Get<string>(1);
                string key2 = row.Get<string>(2);
                return Result.Wrap(new SboId((QualaroObjTypes)objType, key1, key2));
            }

            /// <summary>
            /// Queries the Dictionary for all DMS Document Types.
            /// </summary>
            /// <returns>All registerd Document Object Types and their names.</returns>
            public Result<Dictionary<QualaroObjTypes, string>> GetObjTypes()
            {
                // Maps each stored type to its stored name. CheckObjTypes compares these names
                // with the names it expects.
                Dictionary<QualaroObjTypes, string> objTypes = new Dictionary<QualaroObjTypes, string>();
                Query objSql = new Query("SELECT [DocEntry], [U_Name] FROM [@QUALARO_OBJTYPES] ORDER BY [U_Name] DESC");
                // The ORDER BY does not matter here, because the rows go into a dictionary keyed
                // by type.
                var rs = SapDatabase.RunQuery(objSql);
                if (!rs.Success) return LogErrorGetResult(rs, (Dictionary<QualaroObjTypes, string>)null);
                foreach (var row in rs)
                {
                    QualaroObjTypes objType = (QualaroObjTypes)row.Get(0, 0);
                    string name = row.Get<string>(1);
                    objTypes.Add(objType, name);
                }
                return Result.Wrap(objTypes);
            }

            /// <summary>
            /// Returns all Document Object Types that are actual Documents in SAP.
            /// </summary>
            /// <returns>A list containing all document Object Types as QualaroObjTypes.</returns>
            public Result<List<QualaroObjTypes>> GetDmsObjTypesList()
            {
                // Reads every stored type in ascending order and keeps only those
                // LookUp.IsDmsDocument accepts. The fixed entries added by CheckObjTypes are kept
                // only if LookUp accepts them too.
                Query readSql = new Query(@"SELECT [DocEntry] FROM [@QUALARO_OBJTYPES] ORDER BY [DocEntry] ASC ");
                var rs = SapDatabase.RunQuery(readSql);
                if (!rs.Success) return LogErrorGetResult(rs, (List<QualaroObjTypes>)null);
                List<QualaroObjTypes> typeList = new List<QualaroObjTypes>();
                foreach (var r in rs)
                {
                    QualaroObjTypes type = (QualaroObjTypes)r.Get(0, 0);
                    if (LookUp.IsDmsDocument(type))
                        typeList.Add(type);
                }
                return Result.Wrap(typeList);
            }

            /// <summary>
            /// Gets the name of the object type, if it is in the [@QUALARO_OBJTYPES] table.
            /// </summary>
            /// <param name="objType">The <see cref="QualaroObjTypes" /> type to get the name for.</param>
            /// <returns>The name of the object type.</returns>
            public Result<string> GetObjTypeName(QualaroObjTypes objType)
            {
                var readSql = new Query(@"SELECT [U_Name] FROM [@QUALARO_OBJTYPES] WHERE [DocEntry]=?").AddParams(new object[] { (int)objType });
                var rs = SapDatabase.RunScalarQuery<string>(readSql);
                // The scalar result and its failure logging are handled by WrapOrLogScalar.
                return WrapOrLogScalar(rs, allowDbNull: false);
            }

            /// <summary>
            /// The public overload passes a null transaction to the overload that
            /// AddOrUpdateObjType calls with its own transaction.
            /// </summary>
            public Result<bool> DoesObjectTypeExist(QualaroObjTypes objectType)
            {
                return DoesObjectTypeExist(objectType, null);
            } 
        #endregion
    }
}
