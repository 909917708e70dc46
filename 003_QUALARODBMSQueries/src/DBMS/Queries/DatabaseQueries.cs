/*
 * Reads and updates the platform's company database and the add-on's own @QUALARO tables through
 * SapDatabase, and hands every outcome back as a Result. Most failures are logged through
 * LogErrorGetResult before they return. The data-ownership methods find the document owner and the
 * business-partner owner of objects. They build their SQL from the table and column names that
 * LookUp gives for each object type, and the list variant batches many ids into UNION queries over
 * one connection. The other regions read and write custom settings, departments, dictionaries,
 * distribution rules and archive documents.
 */
using System;
using System.Collections.Generic;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region Settings
        /// <summary>
        /// Reads every custom-settings row into a key/value map and skips rows it cannot use
        /// instead of failing. If the select fails, the empty dictionary goes back with the failed
        /// result, not null.
        /// </summary>
        public Result<Dictionary<string, string>> GetCustomSettings()
        {
            var settings = new Dictionary<string, string>();

            var rawSettingsResult = SelectAllResults<CUSTOMSETTINGSRow>();
            if (!rawSettingsResult.Success)
            {
                return LogErrorGetResult(rawSettingsResult, settings);
            }

            foreach (var raw in rawSettingsResult.Value)
            {
                // A row with a null key or a null value is logged with its code and left out, so
                // one bad row never stops the other settings from loading.
                if (raw.Key.IsNull)
                {
                    Logger.Warning($"Invalid key in @QUALARO_CUSTOMSETTINGS, code=\"{raw.S_Code.Value}\"");
                    continue;
                }
                if (raw.Value.IsNull)
                {
                    Logger.Warning($"Invalid value in @QUALARO_CUSTOMSETTINGS, code=\"{raw.S_Code.Value}\"");
                    continue;
                }
                // The first row for a key wins. For example, if rows with key "A" come back as "1"
                // then "2", the map keeps "1" and logs the second as a duplicate.
                if (settings.ContainsKey(raw.Key.Value))
                {
                    Logger.Warning($"Duplicate key \"{raw.Key.Value}\" in @QUALARO_CUSTOMSETTINGS, code=\"{raw.S_Code.Value}\"");
                    continue;
                }
                settings[raw.Key.Value] = raw.Value.Value;
            }

            return Result.Wrap(settings);
        }

        /// <summary>
        /// The key is bound as a parameter to the ? placeholder, not spliced into the SQL text. On
        /// a failed query the logged result carries a null string.
        /// </summary>
        public Result<string> GetCustomSetting(string key)
        {
            var query = new Query("SELECT [U_Value] FROM [@QUALARO_CUSTOMSETTINGS] WHERE [Name] = ?");
            query.AddParams(key);

            var result = SapDatabase.RunScalarQuery<string>(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, null as string);
            }

            return Result.Wrap(result.Value);
        }
        #endregion

        #region Data Ownership
        /// <summary>
        /// Only a DoFilter value of exactly "Y" yields true; any other value, including null, maps
        /// to false.
        /// </summary>
        public Result<bool> IsDataOwnershipActive() =>
            WrapOrLogScalar(
                SapDatabase.RunScalarQuery<string>("SELECT [DoFilter] FROM [CINF]"),
                v => v == "Y",
                false
            );

        /// <summary>
        /// Builds a fingerprint of the data-ownership setup by hashing the result of each of these
        /// five selects and joining the hashes. If the string differs from a stored one, one of the
        /// underlying tables has changed.
        /// </summary>
        public Result<string> GetDataOwnershipSettingsHash()
        {
            var queries = new[]
            {
                "SELECT [DoMngMth] FROM [OADM]",
                "SELECT [Object], [Active] FROM [ODOW]",
                "SELECT [empID], [manager], [dept], [branch], [userId] FROM [OHEM]",
                "SELECT [Object], [Peer], [Manager], [Subord], [Dept], [Branch], [Team], [Cmpny] FROM [HEM5]",
                "SELECT [empID], [teamID] FROM [HTM1]",
            };

            var output = new System.Text.StringBuilder();
            // All five queries share one connection from RunInConnection. A failure inside the
            // lambda comes back as connectionResult and is handled below.
            var connectionResult = RunInConnection(
                SapDatabase,
                sapConnection =>
                {
                    foreach (var queryString in queries)
                    {
                        var iterator = sapConnection.RunQuery(queryString);
                        if (!iterator.Success)
                        {
                            return LogErrorGetResult(iterator, null as string);
                        }
                        var hash = HashResult(iterator);
                        // The "X" format writes the hash in upper-case hex without padding, so the
                        // joined string has no fixed-width segments. Its parts depend on the order
                        // of the query array.
                        output.Append(hash.ToString("X"));
                    }
                    return Result.SuccessResult;
                }
            );
            if (!connectionResult.Success)
            {
                return LogErrorGetResult(connectionResult, null as string);
            }

            return Result.Wrap(output.ToString());
        }

        [Obsolete("Please use GetDataOwners instead")]
        public Result<int?> GetDataOwner(SboId sboId)
        {
            // Business partners pass this check even though they are not document-type objects.
            // Any other uncovered type gets result code -3 and a null owner.
            if (!LookUp.HasDocumentDataOwnership(sboId.ObjType) && sboId.ObjType != QualaroObjTypes.oBusinessPartners)
            {
                // Doesn't have data owner
                return Result.Create<int?>(-3, $"Object is not covered by data ownership: {sboId}", null);
            }
            var tableName = LookUp.GetTableName(sboId.ObjType);
            if (Strings.IsNullOrEmpty(tableName))
            {
                return Result.Fail<int?>($"Unable to determine table of object type: {sboId}", null);
            }
            var columnName = LookUp.GetDataOwnershipFieldName(sboId.ObjType);
            if (columnName is null)
            {
                return Result.Fail<int?>($"Unable to determine owner column of object type: {sboId}", null);
            }

            // The text ends at WHERE, and the primary-key condition is appended without a table
            // alias because the FROM clause names the table directly.
            var query = new Query($"SELECT [{columnName}] FROM [{tableName}] WHERE");
            query.Append(GeneratePrimaryKeyWhereClause(sboId, null));

            var queryResult = SapDatabase.RunScalarQuery<int?>(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, null as int?);
            }

            // HasResult tells a missing row (code -2) apart from a row whose owner column is NULL,
            // which succeeds with a null owner.
            if (!queryResult.HasResult)
            {
                return Result.Create<int?>(-2, $"Document doesn't exist: {sboId}", null);
            }

            return Result.Wrap(queryResult.IsNull ? null : queryResult.Value);
        }

        /// <summary>
        /// Returns the object's own owner and the owner of its business partner from OCRD. Either
        /// value is null when the object type has no such column or the stored value is NULL.
        /// </summary>
        public Result<(int? OwnerId, int? BpOwnerId)> GetDataOwners(SboId sboId)
        {
            var tableName = LookUp.GetTableName(sboId.ObjType);

            Query query;
            BufferedResultIterator queryResult;
            // For incoming and vendor payments, the own-owner column is always NULL. The partner
            // owner comes through a LEFT JOIN that matches only DocType 'C' or 'S', so payments of
            // other kinds still return a row with a null partner owner.
            if ((sboId.ObjType == QualaroObjTypes.oIncomingPayments) || (sboId.ObjType == QualaroObjTypes.oVendorPayments))
            {
                query = new Query($"SELECT NULL, [C].[OwnerCode] FROM [{tableName}] [O] LEFT JOIN [OCRD] [C] ON [O].[CardCode] = [C].[CardCode] AND [O].[DocType] in ('C','S')  ");
                query.Text("WHERE ").Append(GeneratePrimaryKeyWhereClause(sboId, "O"));
            }
            else
            {
                var columnName = LookUp.GetDataOwnershipFieldName(sboId.ObjType);
                var bpColumnName = LookUp.GetCustomerFieldName(sboId.ObjType);
                // With neither column known, the method succeeds with (null, null) and runs no
                // query.
                if (Strings.IsNullOrEmpty(columnName) && Strings.IsNullOrEmpty(bpColumnName))
                {
                    // No Data Ownership applies
                    return Result.Wrap<(int? OwnerId, int? BpOwnerId)>((null, null));
                }

                query = new Query("SELECT ");

                if (Strings.IsNullOrEmpty(columnName))
                {
                    query.Text("NULL");
                }
                else
                {
                    query.Text($"[O].[{columnName}]");
                }
                query.Text(", ");
                if (Strings.IsNullOrEmpty(bpColumnName))
                {
                    query.Text("NULL");
                }
                else
                {
                    query.Text("[C].[OwnerCode]");
                }
                // Both columns and the WHERE clause refer to the table through alias O, which
                // GeneratePrimaryKeyWhereClause is told to use.
                query.Text($" FROM [{tableName}] [O]").NewLine();

                // The INNER JOIN drops the row when the partner code has no match in OCRD. Such an
                // object then fails below with code -2, not with a null partner owner.
                if (!Strings.IsNullOrEmpty(bpColumnName))
                {
                    query.Text($"INNER JOIN [OCRD] [C]"
                        + $" ON [O].[{bpColumnName}]=[C].[CardCode]"
                    ).NewLine();
                }

                query.Text("WHERE ").Append(GeneratePrimaryKeyWhereClause(sboId, "O"));
            }

            queryResult = SapDatabase.RunQuery(query);
            if (!queryResult.Success)
            {
                return LogErrorGetResult<(int? OwnerId, int? BpOwnerId)>(queryResult, (null, null));
            }

            // Code -2 marks an id with no matching row, the same code GetDataOwner uses for a
            // missing document.
            if (queryResult.RowCount < 1)
            {
                return Result.Create<(int? OwnerId, int? BpOwnerId)>(-2, $"Cannot find matching entry for {sboId}", (null, null));
            }

            var ownerId = queryResult[0].Get<int?>(0, null);
            var bpOwnerId = queryResult[0].Get<int?>(1, null);

            return Result.Wrap((OwnerId: ownerId, BpOwnerId: bpOwnerId));
        }

        /// <summary>
        /// Resolves owners for many ids with few round trips. Each id becomes a one-row subquery
        /// tagged with its position. Up to 1000 subqueries are joined with UNION into one batch,
        /// and the Index column maps each returned row back to its id.
        /// </summary>
        public Result<List<(SboId Id, int? OwnerId, int? BpOwnerId)>> GetDataOwnersList(IEnumerable<SboId> ids)
        {
            // The list is pre-sized from the count when ids is a collection, otherwise from 16.
            var resultIds = new List<SboId>(((ids as ICollection<SboId>)?.Count) ?? 16);
            var batches = new List<Query>();
            using (var enumerator = ids.GetEnumerator())
            {
                var queryBuilder = new Query();
                int count = 0;
                while (enumerator.MoveNext())
                {
                    // A count of zero means a new batch starts, so a fresh builder opens the
                    // derived table.
                    if (count < 1)
                    {
                        queryBuilder = new Query("SELECT [F].[Owner], [F].[BpOwner], [F].[Index] FROM")
                            .NewLine()
                            .Text("(");
                    }

                    var sboId = enumerator.Current;
                    // The index is the id's position in the whole input, not within the batch. For
                    // example, the 1001st id gets index 1000 as the first subquery of the second
                    // batch.
                    var subQueryResult = GetSubQuery(sboId, resultIds.Count);
                    if (!subQueryResult.Success)
                    {
                        return LogErrorGetResult(subQueryResult, (null as List<(SboId Id, int? OwnerId, int? BpOwnerId)>));
                    }

                    if (count > 0)
                    {
                        // UNION removes duplicate rows, but the distinct Index on each subquery
                        // keeps every row, even when the same id appears twice.
                        queryBuilder.NewLine().Text("UNION");
                    }
                    queryBuilder
                        .NewLine()
                        .Append(subQueryResult.Value);
                    ++count;
                    resultIds.Add(sboId);
                    // At 1000 subqueries the batch is closed with its alias and ordering, and
                    // count resets so the next id starts a new builder.
                    if (count >= 1000)
                    {
                        queryBuilder
                            .NewLine()
                            .Text(") [F]")
                            .NewLine()
                            .Text("ORDER BY [F].[Index] ASC")
                            ;
                        batches.Add(queryBuilder);
                        count = 0;
                    }
                }
                // A partial last batch is closed here. Empty input produces no batches, and after
                // opening a connection the method returns an empty list.
                if (count > 0)
                {
                    queryBuilder
                        .NewLine()
                        .Text(") [F]")
                        .NewLine()
                        .Text("ORDER BY [F].[Index] ASC")
                        ;
                    batches.Add(queryBuilder);
                }
            }

            // One connection serves every batch and is disposed when the using block ends,
            // including on early returns.
            var connectionResult = SapDatabase.GetConnection();
            if (!connectionResult.Success)
            {
                return LogErrorGetResult(connectionResult, (null as List<(SboId Id, int? OwnerId, int? BpOwnerId)>));
            }
            using (var connection = connectionResult.Value)
            {
                var outputList =
                    new List<(SboId Id, int? OwnerId, int? BpOwnerId)>(resultIds.Count);
                foreach (var query in batches)
                {
                    // Rows are read lazily, so database errors can surface during enumeration
                    // rather than in Success.
                    using (var queryResult = connection.RunQueryLazy(query))
                    {
                        if (!queryResult.Success)
                        {
                            return LogErrorGetResult(queryResult, (null as List<(SboId Id, int? OwnerId, int? BpOwnerId)>));
                        }
                        // Any exception while reading rows becomes a failed result. The message
                        // points at the id after the last row read.
                        try
                        {
                            foreach (var row in queryResult)
                            {
                                var owner = row.Get<int?>(0, null);
                                var bpOwner = row.Get<int?>(1, null);
                                // An id whose subquery returns no row, such as an INNER JOIN miss,
                                // adds no entry, so the output can be shorter than the input. A
                                // row without an index falls back to -1, and the indexer then
                                // throws into the catch below.
                                var index = row.Get<int>(2, -1);
                                outputList.Add(
                                    (resultIds[index], owner, bpOwner)
                                );
                            }
                        }
                        catch (Exception e)
                        {
                            // We don't really know which exception happened
                            return e.AsResult<List<(SboId Id, int? OwnerId, int? BpOwnerId)>>(
                                $"Unexpected error after {outputList.Count} rows at id {resultIds[outputList.Count]}"
                            );
                        }
                    }
                }
                return Result.Wrap(outputList);
            }

            // Builds the subquery for one id and selects the Index, Owner and BpOwner columns that
            // the outer query reads by name.
            Result<Query> GetSubQuery(SboId sboId, int index)
            {
                var columnName = LookUp.GetDataOwnershipFieldName(sboId.ObjType);
                var bpColumnName = LookUp.GetCustomerFieldName(sboId.ObjType);
                // Without any ownership column, the subquery still selects one row from DUMMY, so
                // this position comes back with null owners.
                if (Strings.IsNullOrEmpty(columnName) && Strings.IsNullOrEmpty(bpColumnName))
                {
                    // No Data Ownership applies
                    return Result.Wrap(new Query("SELECT ").Text(index.ToString()).Text(" AS [Index], NULL AS [Owner], NULL AS [BpOwner] FROM DUMMY"));
                }

                var tableName = LookUp.GetTableName(sboId.ObjType);
                var query = new Query("SELECT ").Text(index.ToString()).Text(" AS [Index], ");

                if (Strings.IsNullOrEmpty(columnName))
                {
                    query.Text("NULL");
                }
                else
                {
                    query.Text($"[O].[{columnName}]");
                }
                query.Text(" AS [Owner], ");
                if (Strings.IsNullOrEmpty(bpColumnName))
                {
                    query.Text("NULL");
                }
                else
                {
                    query.Text("[C].[OwnerCode]");
                }
                query.Text($" AS [BpOwner] FROM [{tableName}] [O]").NewLine();

                if (!Strings.IsNullOrEmpty(bpColumnName))
                {
                    // Payments join OCRD with a LEFT JOIN limited to DocType 'C' or 'S', so they
                    // keep their row when there is no partner. Other types need a matching
                    // partner.
                    if ((sboId.ObjType == QualaroObjTypes.oIncomingPayments) || (sboId.ObjType == QualaroObjTypes.oVendorPayments))
                    {
                        query.Text($"LEFT JOIN [OCRD] [C]"
                            + $" ON [O].[{bpColumnName}]=[C].[CardCode] AND [O].[DocType] in ('C','S')"
                        ).NewLine();
                    }
                    else
                    {
                        query.Text($"INNER JOIN [OCRD] [C]"
                            + $" ON [O].[{bpColumnName}]=[C].[CardCode]"
                        ).NewLine();
                    }
                } 

                // If no primary-key condition can be built for any id, the whole list call fails
                // before a query runs.
                var whereResult = TryGeneratePrimaryKeyWhereClause(sboId, "O");
                if (!whereResult.Success)
                {
                    return Result.Fail<Query>(
                        $"Cannot generate PK condition for {sboId}: {whereResult.GetFormattedMessage()}",
                        null
                    );
                }

                query.Text("WHERE ").Append(whereResult.Value);

                return Result.Wrap(query);
            }

        }

        /// <summary>
        /// Loads the owner of every business partner, keyed by CardCode. Dictionary.Add throws on a
        /// null or repeated CardCode, and that exception is not turned into a Result.
        /// </summary>
        public Result<Dictionary<string, int?>> GetBusinessPartnerDataOwners()
        {
            var queryResult = SapDatabase.RunQuery("SELECT [CardCode], [OwnerCode] FROM [OCRD]");
            if (!queryResult.Success)
            {
                return LogErrorGetResult(queryResult, null as Dictionary<string, int?>);
            }

            var result = new Dictionary<string, int?>(queryResult.RowCount);
            foreach (var row in queryResult)
            {
                var cardCode = row.Get<string>("CardCode", null);
                var ownerCode = row.Get<int?>("OwnerCode", null);
                result.Add(cardCode, ownerCode);
            }
            return Result.Wrap(result);
        }
        #endregion

        #region Department Sync
        /// <summary>
        /// Loads all departments keyed by Code, read with default 0. Add throws if two rows give
        /// the same key.
        /// </summary>
        public Result<Dictionary<int, string>> GetDepartments()
        {
            var departments = new Dictionary<int, string>();
            var query = new Query("SELECT [Code], [Name] FROM [OUDP]");
            var sapResult = SapDatabase.RunQuery(query);
            if (!sapResult.Success)
            {
                return LogErrorGetResult(sapResult, null as Dictionary<int, string>);
            }

            foreach (var row in sapResult)
            {
                var depId = row.Get<int>("Code", 0);
                var depName = row.Get<string>("Name", null);
                departments.Add(depId, depName);
            }
            return Result.Wrap(departments);
        }

        /// <summary>
        /// Passes the scalar result straight to WrapOrLogScalar, which produces the returned name
        /// or failure.
        /// </summary>
        public Result<string> GetDepartmentName(int departmentId)
        {
            var query = new Query("SELECT [Name] FROM [OUDP] WHERE [Code] = ?")
                .AddParams(departmentId)
                ;
            var result = SapDatabase.RunScalarQuery<string>(query);
            return WrapOrLogScalar(result, false);
        }

        /// <summary>
        /// Finds the department stored for an archive entry. Because of the INNER JOIN, an entry
        /// without a department, or with a code missing from OUDP, gives "No match found".
        /// </summary>
        public Result<Department> GetDepartmentId(int archiveId)
        {
            var query = new Query("SELECT BA.[U_DepartmentId], D.[Name] FROM [@QUALARO_B1TOARCHIVE] BA \r\n"
                + "INNER JOIN [OUDP] D ON BA.[U_DepartmentId] = D.[Code] \r\n"
                + "WHERE BA.[U_ArchiveId] = ?")
                .AddParams(archiveId);
            var sapResult = SapDatabase.RunQuery(query);
            if (!sapResult.Success)
            {
                return LogErrorGetResult(sapResult, null as Department);
            }

            if (sapResult.RowCount < 1)
            {
                return Result.Fail<Department>("No match found", null);
            }

            // Only the first row is used. A null department column reads as short.MinValue.
            return Result.Wrap(new Department
            {
                Id = sapResult[0].Get<int>("U_DepartmentId", short.MinValue),
                Name = sapResult[0].Get<string>("Name", null),
            });
        }

        /// <summary>
        /// Sets or clears the department of one archive entry. A failed update is logged, and on
        /// success the raw result is returned.
        /// </summary>
        public Result SetDepartmentId(int archiveId, int? depId)
        {
            var query = new Query("UPDATE [@QUALARO_B1TOARCHIVE] SET [U_DepartmentId] = ? WHERE [U_ArchiveId] = ?")
                .AddParams(depId)
                .AddParams(archiveId);
            var sapResult = SapDatabase.RunNonQuery(query);
            if (!sapResult.Success)
            {
                return LogErrorGetResult(sapResult);
            }
            return sapResult;
        }

        public Result<bool> DoesDepartmentIdExistsInB1ToArchive(int departmentId)
        {
            var query = new Query($"SELECT COUNT([U_DepartmentId]) AS DocsNumber FROM [@QUALARO_B1TOARCHIVE] WHERE [U_DepartmentId] = ?")
                .AddParams(departmentId)
                ;
            return WrapOrLogScalar(
                SapDatabase.RunScalarQuery<int>(query),
                v => v > 0,
                false
            );
        }

        /// <summary>
        /// Works like the B1ToArchive check, but counts rows in the archive change log.
        /// </summary>
        public Result<bool> DoesDepartmentIdExistsInArchiveChangeLog(int departmentId)
        {
            var query = new Query("SELECT COUNT([U_DepartmentId]) AS DocsNumber FROM [@QUALARO_ARCHIVECHNGELOG] WHERE [U_DepartmentId] = ?")
                .AddParams(departmentId)
                ;
            return WrapOrLogScalar(
                SapDatabase.RunScalarQuery<int>(query),
                v => v > 0,
                false
            );
        }
        #endregion

        #region Dictionary
        /// <summary>
        /// A failed query or no matching DocEntry goes through WrapOrLogScalar. Otherwise the
        /// stored value, possibly null, is wrapped as a success.
        /// </summary>
        public Result<string> GetDictionary(int archiveId)
        {
            var query = new Query("SELECT [U_Dictionary] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? ")
                        .AddParams(archiveId);
            var result = SapDatabase.RunScalarQuery<string>(query);

            if (!result.Success || !result.HasResult)
            {
                return WrapOrLogScalar(result, false);
            }

            return Result.Wrap(result.Value);
        }

        public Result<string> GetDictionaryAttachment(int attachmentId)
        {
            var query = new Query("SELECT [U_Dictionary] FROM [@QUALARO_ATTACHMENTS] WHERE [DocEntry] = ? ")
                        .AddParams(attachmentId);
            var result = SapDatabase.RunScalarQuery<string>(query);

            if (!result.Success || !result.HasResult)
            {
                return WrapOrLogScalar(result, false);
            }
            return Result.Wrap(result.Value);
        }

        /// <summary>
        /// Also stamps UpdateDate with the database server's clock. The result returns unlogged, so
        /// the caller must check it.
        /// </summary>
        public Result SetDictionaryArchive(int archiveId, string dictionary)
        {
            var query = new Query("UPDATE [@QUALARO_ARCHIVE] SET [U_Dictionary] = ?, [UpdateDate] = GETDATE() WHERE [DocEntry] = ?")
                .AddParams(dictionary, archiveId);
            return SapDatabase.RunNonQuery(query);
        }

        /// <summary>
        /// Works like SetDictionaryArchive, but for attachment rows. The caller again gets the raw
        /// result.
        /// </summary>
        public Result SetDictionaryAttachment(int attachmentId, string dictionary)
        {
            var query = new Query("UPDATE [@QUALARO_ATTACHMENTS] SET [U_Dictionary] = ?, [UpdateDate] = GETDATE() WHERE [DocEntry] = ?")
            .AddParams(dictionary, attachmentId);
            return SapDatabase.RunNonQuery(query);
        }
        #endregion

        #region Distribution Rule Sync
        /// <summary>
        /// Loads only active distribution rules. A rule without a name gets its code as its name,
        /// and a repeated OcrCode would make Add throw.
        /// </summary>
        public Result<Dictionary<string, string>> GetDistributionRules()
        {
            var distributionRules = new Dictionary<string, string>();
            var query = new Query("SELECT [OcrCode], ISNULL([OcrName], [OcrCode]) FROM [OOCR] WHERE [Active] = 'Y' ORDER BY [OcrName]");
            var sapResult = SapDatabase.RunQuery(query);
            if (!sapResult.Success)
            {
                return LogErrorGetResult(sapResult, distributionRules);
            }

            foreach (var row in sapResult)
            {
                var distrId = row.Get<string>(0, null);
                var distrName = row.Get<string>(1, null);
                distributionRules.Add(distrId, distrName);
            }
            return Result.Wrap(distributionRules);
        }
        #endregion

        #region Document Building
        /// <summary>
        /// Loads documents one at a time in input order and stops at the first failure. Documents
        /// already loaded are dropped, and the failing message and exception are passed on.
        /// </summary>
        public Result<List<Document>> GetDocuments(System.Collections.Generic.IEnumerable<int> ids)
        {
            var documents = new System.Collections.Generic.List<Document>();
            foreach (var id in ids)
            {
                var documentResult = GetDocument(id);
                if (!documentResult.Success)
                {
                    return new Result<List<Document>>(null, false, documentResult.Message, documentResult.Exception);
                }
                documents.Add(documentResult.Value);
            }
            return Result.Wrap(documents);
        }

        /// <summary>
        /// Selects the document by DocEntry through alias A, then adds the platform-side data with
        /// FillSapB1DocumentData. A failure at either step fails the whole call.
        /// </summary>
        public Result<Document> GetDocument(int archiveId)
        {
            var whereClause = new Query(" [A].[DocEntry] = ? ")
            .AddParams(archiveId);
            var documentResult = GetDocument(whereClause, SapDatabase);

            if (!documentResult.Success)
            {
                return documentResult;
            }
            var document = documentResult.Value;

            var fillResult = FillSapB1DocumentData(document);
            if (!fillResult.Success)
            {
                return new Result<Document>(null, false, fillResult.Message, fillResult.Exception);
            }
            return Result.Wrap(document);
        }

        /// <summary>
        /// Finds every archive document linked to the given object through alias BA, using the
        /// given database instead of SapDatabase. Each document is filled with that object's data,
        /// and the first fill failure ends the call.
        /// </summary>
        internal Result<Document[]> GetDocuments(SboId sboId, IDatabase database)
        {
            var whereClause = GenerateB1ToArchiveIdWhereClause(sboId, "BA");
            var documentsResult = GetDocuments(whereClause, database);
            if (!documentsResult.Success)
            {
                return documentsResult;
            }
            foreach (var document in documentsResult.Value)
            {
                var fillResult = FillSapB1DocumentData(document, database, sboId);
                if (!fillResult.Success)
                {
                    return new Result<Document[]>(null, false, fillResult.Message, fillResult.Exception);
                }
            }
            return Result.Wrap(documentsResult.Value);
        }
        #endregion
    }
}
