/*
 * Reads and writes several databases through the DatabaseController base: schema checks and
 * primary-key creation, disk-space figures, the eInvoice tax category on tax codes,
 * user-defined-field checks, user-table codes, unit-group rows and archive user codes. It also
 * keeps a thumbnail store that holds each image only once. Thumbnails live in the Qualaro database
 * and are found by SHA1 hash, while the archive and attachment rows that point to them live in the
 * SAP database. Some thumbnail operations therefore run in a transaction on one or both databases.
 * Errors come back as Result objects, usually logged through WrapOrLog or LogErrorGetResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.OVTG;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        #region General Methods

        /// <summary>
        /// Checks if the given table has a primary key, otherwise it will add it
        /// </summary>
        /// <param name="tablesToCheck">The table and the columns that must be used to create the key. If empty, it will not run</param>
        /// <param name="database">The database to operate on</param>
        /// <returns>The result</returns>
        public Result CheckAndTryAddTablePrimaryKey(Dictionary<string, string[]> tablesToCheck, IDatabase database)
        {
            // Starts as success. Each check failure or key creation overwrites it, and a table
            // that already has a key leaves it unchanged, so the outcome of the last table that
            // failed or was altered is returned.
            var result = Result.SuccessResult;
            // Skips entries with a null or empty table name or an empty column list; an empty
            // dictionary returns success at once.
            foreach (var kvp in tablesToCheck.Where(t => !t.Key.IsNullOrEmpty() && t.Value.Length > 0))
            {
                Query query;
                // The two branches differ only in how they read the catalog. On Hana the
                // CONSTRAINTS view is limited to the schema named after the database; otherwise
                // INFORMATION_SCHEMA is matched by table name only.
                if (database.GetDatabaseType() == QualaroDbType.Hana)
                {
                    query = "SELECT [COLUMN_NAME] \r\nFROM [CONSTRAINTS] \r\nWHERE [SCHEMA_NAME] = ?\r\nAND [TABLE_NAME] = ? \r\nAND [IS_PRIMARY_KEY] = 'TRUE'".AddParams(database.GetDatabaseName(), kvp.Key);
                    var queryResult = database.RunQuery(query);
                    if (!queryResult.Success)
                    {
                        result = WrapOrLog(queryResult);
                        continue;
                    }

                    // Any row returned means a primary key already exists, so the table is left
                    // untouched.
                    if (queryResult.RowCount > 0) continue;

                    // For table "@QUALARO_X" with columns ["Code"] this builds "ALTER TABLE
                    // [@QUALARO_X] ADD CONSTRAINT KQUALARO_X_PR PRIMARY KEY([Code])". The "@" is
                    // stripped because it only belongs in the table name.
                    var addPrimaryQuery = "ALTER TABLE [" + kvp.Key + "] ADD CONSTRAINT K" + kvp.Key.Replace("@", "") + "_PR PRIMARY KEY(" +
                                          string.Join(", ", kvp.Value.Select(f => "["
                                                                                   + f + "]")) + ")";
                    result = WrapOrLog(database.RunNonQuery(addPrimaryQuery));
                }
                else
                {
                    query = "SELECT [C].[COLUMN_NAME] \r\nFROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS [T]  \r\nJOIN INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE AS [C] ON [C].[CONSTRAINT_NAME] = [T].[CONSTRAINT_NAME]  \r\nWHERE [C].[TABLE_NAME] = ?\r\nAND [T].[CONSTRAINT_TYPE] = 'PRIMARY KEY'".AddParams(kvp.Key);
                    var queryResult = database.RunQuery(query);
                    if (!queryResult.Success)
                    {
                        result = WrapOrLog(queryResult);
                        continue;
                    }

                    if (queryResult.RowCount > 0) continue;

                    var addPrimaryQuery = "ALTER TABLE [" + kvp.Key + "] ADD CONSTRAINT K" + kvp.Key.Replace("@", "") + "_PR PRIMARY KEY(" +
                                          string.Join(", ", kvp.Value.Select(f => "["
                                                                                   + f + "]")) + ")";
                    result = WrapOrLog(database.RunQuery(addPrimaryQuery));
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the disk space of the database disks
        /// </summary>
        /// <param name="database">The database to get info from</param>
        public Result<List<DiskSpaceInfo>> GetDatabaseDiskSpace(Database.Database database)
        {
            // Any database type other than Mssql takes the Hana-style branch reading SYS.M_DISKS.
            if (database.DatabaseType == QualaroDbType.Mssql)
            {
                // DISTINCT and GROUP BY collapse many database files on one volume into one row
                // per mount point.
                var query = new Query("SELECT distinct(volume_mount_point), total_bytes, available_bytes\r\nFROM sys.master_files AS f CROSS APPLY \r\n  sys.dm_os_volume_stats(f.database_id, f.file_id)\r\ngroup by volume_mount_point, total_bytes, \r\n  available_bytes order by 1");

                var rsIter = database.RunQuery(query);
                if (!rsIter.Success) return LogErrorGetResult<List<DiskSpaceInfo>>(rsIter);

                var results = new List<DiskSpaceInfo>();
                foreach (var row in rsIter)
                {
                    var info = new DiskSpaceInfo();
                    info.VolumeMountPoint = row.Get<string>(0);
                    // Missing or null sizes fall back to 0 rather than failing the row.
                    info.TotalBytes = row.Get(1, 0L);
                    info.AvailableBytes = row.Get(2, 0L);

                    results.Add(info);
                }

                return Result.Wrap(results);
            }
            else
            {
                var query = new Query("SELECT \"MOUNT_SOURCE\", \"TOTAL_SIZE\", \"USED_SIZE\" FROM \"SYS\".\"M_DISKS\" GROUP BY \"MOUNT_SOURCE\", \"TOTAL_SIZE\", \"USED_SIZE\"");

                var rsIter = database.RunQuery(query);
                if (!rsIter.Success) return LogErrorGetResult<List<DiskSpaceInfo>>(rsIter);

                var results = new List<DiskSpaceInfo>();
                foreach (var row in rsIter)
                {
                    var info = new DiskSpaceInfo();
                    info.VolumeMountPoint = row.Get<string>(0);
                    info.TotalBytes = row.Get(1, 0L);
                    long used = row.Get(2, 0L);
                    // M_DISKS reports used size, not free space, so free space is derived: a total
                    // of 500 and used of 120 give 380 available.
                    info.AvailableBytes = info.TotalBytes - used;

                    results.Add(info);
                }

                return Result.Wrap(results);
            }
        }

        #endregion General Methods

        #region eInvoice

        /// <summary>
        /// Gets the eInvoice tax category for the given tax code
        /// </summary>
        /// <param name="taxCode">The tax code to get data for</param>
        public Result<QUALARO_eINV_TaxCats> GetQualaroEInvoiceTaxCategory(string taxCode)
        {
            var query = new Query("SELECT [U_QUALARO_eINV_TaxCat] FROM [OVTG] WHERE [Code] = ?");
            query.AddParams(taxCode);
            var queryResult = SapDatabase.RunScalarQuery<string>(query);
            // A missing tax code is reported as -1 before Success is checked. A query failure with
            // a result gives -2, with the query message.
            if (!queryResult.HasResult)
            {
                return Result.Create<QUALARO_eINV_TaxCats>(-1, $"Tax code {taxCode} was not found", default);
            }
            if (!queryResult.Success)
            {
                LogErrorGetResult<string>(queryResult);
                return Result.Create<QUALARO_eINV_TaxCats>(-2, queryResult.Message, default);
            }

            // Converts the stored field value to the enum, passing default as the fallback.
            return Result.Wrap(ValidValue.FromDb<QUALARO_eINV_TaxCats>(queryResult.Value, default));
        }

        /// <summary>
        /// Sets the eInvoice tax category for the given tax code
        /// </summary>
        /// <param name="taxCode">The tax code to update</param>
        /// <param name="taxCategory">The value to set</param>
        public Result SetQualaroEInvoiceTaxCategory(string taxCode, QUALARO_eINV_TaxCats taxCategory)
        {
            var query = new Query("UPDATE [OVTG] SET [U_QUALARO_eINV_TaxCat] = ? WHERE [Code] = ?");
            var data = ValidValue.ToDb<QUALARO_eINV_TaxCats>(taxCategory);
            query.AddParams(data, taxCode);
            var queryResult = SapDatabase.RunNonQuery(query);
            if (!queryResult.Success)
            {
                // Return codes: -3 when the update fails, -1 when no row matched, -2 when more
                // than one row was changed.
                return LogErrorGetResult(-3, queryResult);
            }

            if (queryResult.AffectedRows < 1)
            {
                return Result.Create(-1, $"Nothing updated. Tax code {taxCode} was not found");
            }

            if (queryResult.AffectedRows > 1)
            {
                return Result.Create(-2, $"Found multiple archive ids {taxCode}");
            }

            return Result.SuccessResult;
        }

        #endregion eInvoice

        #region Thumbnails

        /// <summary>
        /// Runs the insert-or-reuse logic in a ReadCommitted transaction on the Qualaro database.
        /// The id leaves the lambda through the captured local.
        /// </summary>
        internal Result<int> InsertIntoThumbnails(byte[] data)
        {
            var thumbnailId = 0;
            var result = RunInTransaction(QualaroDatabase, transaction => InsertIntoThumbnails(data, transaction, out thumbnailId), IsolationLevel.ReadCommitted);
            return WrapOrLog(result, thumbnailId);
        }

        /// <summary>
        /// Inserts the thumbnail and returns the id through <paramref name="thumbnailId"/>
        /// </summary>
        /// <param name="data">The data of the thumbnail</param>
        /// <param name="database">The database to operate on</param>
        /// <param name="thumbnailId">Set to the id of the inserted thumbnail, or to the id of the existing thumbnail if no insertion was necessary.</param>
        internal Result InsertIntoThumbnails(byte[] data, IDatabase database, out int thumbnailId)
        {
            // Stays -1 if hashing or encoding fails, and becomes 0 once the duplicate search
            // starts. A caller can thus tell an early failure from a later one.
            thumbnailId = -1;

            // Generate hash first
            var hashResult = Memory.GetSha1(data);
            if (!hashResult.Success) return hashResult;
            var hash = hashResult.Value;

            // Read once so that the format used for the comparison below is the same one that
            // encodes and stores the new row.
            var converter = FileThumbnailConverter;

            var convertResult = converter.Encode(data);
            if (!convertResult.Success) return convertResult;

            var thumbnail = convertResult.Value;

            thumbnailId = 0;
            // Here we check if it already exists
            var searchQuery = "SELECT [DocEntry], [U_Thumbnail], [Remark] FROM [@QUALARO_THUMBNAILS] WHERE [U_SHA1]=?".AddParams(hash);
            // The lazy iterator is disposed by the using block, including on the early returns
            // inside the loop.
            using (var resultIterator = database.RunQueryLazy(searchQuery))
            {
                if (!resultIterator.Success) return resultIterator;
                // Several rows may share a hash. Each is checked until one holds the same bytes,
                // so a hash collision alone never reuses a row.
                foreach (var row in resultIterator)
                {
                    var foundFormat = row.Get<string>("Remark");
                    var foundThumbnail = row.Get<string>("U_Thumbnail");

                    // First check if the format is the same, if not the SHA1 is no longer valid (either from this function or a function like ClearHashOfThumbnail)
                    // In this case we cannot compare the data directly, so we need to decode the thumbnail from the row and compare the bytes
                    if (converter.Format.Equals(foundFormat))
                    {
                        // Same format means the same bytes give the same encoded string, so
                        // comparing strings is enough.
                        if (!thumbnail.Equals(foundThumbnail)) continue;
                    }
                    else
                    {
                        // For another stored format the row is decoded and compared byte by byte.
                        // A failed decode aborts the whole insert instead of skipping the row.
                        var decodeResult = BinaryStringConverter.Decode(foundThumbnail, foundFormat);
                        if (!decodeResult.Success) return decodeResult;
                        var decodedData = decodeResult.Value;

                        var areEqual = data.Length == decodedData.Length;
                        if (!areEqual) continue;
                        for (var i = 0; i < data.Length && areEqual; i++)
                        {
                            if (data[i] != decodedData[i]) areEqual = false;
                        }

                        if (!areEqual) continue;
                    }

                    // Reuses the existing row; nothing is inserted.
                    thumbnailId = row.Get<int>("DocEntry");
                    // Found a match
                    return Result.SuccessResult;
                }
            }

            var insertRow = new THUMBNAILSRow()
            {
                Format = converter.Format,
                Thumbnail = thumbnail,
                SHA1 = hash
            };

            var insertResult = Insert(insertRow, false, database);
            if (!insertResult.Success) return insertResult;

            // The DocEntry column is not auto-increment, so we cannot use LastInsertId, so we need to do a search ourselves
            var searchDocEntryResult = database.RunScalarQuery<int>("SELECT MAX([DocEntry]) FROM [@QUALARO_THUMBNAILS] WHERE [U_SHA1]=?".AddParams(hash));
            if (!searchDocEntryResult.Success) return searchDocEntryResult;

            thumbnailId = searchDocEntryResult.Value;

            return Result.SuccessResult;
        }

        /// <summary>
        /// Recomputes the SHA1 from the decoded stored bytes, not the encoded string, and writes it
        /// back. This gives a cleared or stale hash a value again for duplicate lookups. Exactly
        /// one row must match the id.
        /// </summary>
        internal Result<string> RegenerateHashOfThumbnail(int thumbnailId)
        {
            var hash = string.Empty;
            return WrapOrLog(RunInTransaction(QualaroDatabase, qualaroTransaction =>
            {
                Logger.Trace($"Regenerating hash of thumbnail id {thumbnailId}");
                var queryResult = qualaroTransaction.RunQuery("SELECT [U_Thumbnail], [Remark] FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry]=?".AddParams(thumbnailId));
                if (!queryResult.Success) return queryResult;
                if (queryResult.RowCount < 1) return Result.Fail($"Thumbnail id {thumbnailId} does not exist");
                if (queryResult.RowCount > 1) return Result.Fail($"Thumbnail id {thumbnailId} is not unique ({queryResult.RowCount} rows found)");

                var decodeResult = BinaryStringConverter.Decode(queryResult[0].Get<string>("U_Thumbnail"), queryResult[0].Get<string>("Remark"));
                if (!decodeResult.Success) return decodeResult;

                var hashResult = Memory.GetSha1(decodeResult.Value);
                if (!hashResult.Success) return hashResult;
                hash = hashResult.Value;

                return qualaroTransaction.RunNonQuery("UPDATE [@QUALARO_THUMBNAILS] SET [U_SHA1]=? WHERE [DocEntry]=?".AddParams(hashResult.Value, thumbnailId));
            }, IsolationLevel.ReadCommitted), hash);
        }

        internal Result ClearHashOfThumbnail(int thumbnailId, IDatabase database)
        {
            // An empty hash takes the row out of SHA1 matching in InsertIntoThumbnails, and
            // DeleteThumbnailIfUnused leaves such rows alone.
            return database.RunNonQuery("UPDATE [@QUALARO_THUMBNAILS] SET [U_SHA1]='' WHERE [DocEntry]=?".AddParams(thumbnailId));
        }

        /// <summary>
        /// Returns true only when the thumbnail row still exists afterwards because it is
        /// referenced, or because its delete failed. Ids below 1, unknown ids, empty hashes and
        /// successful deletes give false.
        /// </summary>
        internal Result<bool> DeleteThumbnailIfUnused(int thumbnailId)
        {
            if (thumbnailId < 1) return Result.Wrap(false);

            var thumbnailIsPartOfTable = false;
            // Uses transactions on both databases: the references are counted in SAP, and the row
            // is deleted in Qualaro.
            return WrapOrLog(RunInTransaction(QualaroDatabase, SapDatabase, (qualaroTransaction, sapTransaction) =>
            {
                var searchHashResult = qualaroTransaction.RunScalarQuery<string>("SELECT [U_SHA1] FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry]=?".AddParams(thumbnailId));
                if (!searchHashResult.Success) return searchHashResult;
                // An unknown id counts as nothing to delete, not as an error.
                if (!searchHashResult.HasValue) return Result.SuccessResult;

                // If the the hash is empty, we cannot check it. Then again, no primary key generated from this library can be empty.
                if (searchHashResult.Value.IsNullOrEmpty()) return Result.SuccessResult;
                // Set before the reference check so that every later return, except a successful
                // delete, reports the row as kept.
                thumbnailIsPartOfTable = true;
                // Returns 1 if any archive or attachment row still points at this thumbnail, else
                // 0.
                var result = sapTransaction.RunScalarQuery<int>("SELECT " +
                                                                "CASE WHEN EXISTS (" +
                                                                " SELECT 1 FROM [@QUALARO_ARCHIVE] WHERE [U_ThumbnailId] = ?" +
                                                                " UNION SELECT 1 FROM [@QUALARO_ATTACHMENTS] WHERE [U_ThumbnailId] = ?" +
                                                                " ) THEN 1 ELSE 0 END FROM DUMMY".AddParams(thumbnailId, thumbnailId));

                if (!result.Success) return result;
                if (!result.HasValue) return new QueryResult(false, "Scalar query had no result", null, result.Query);
                // Still referenced, so the row is kept.
                if (result.Value > 0) return Result.SuccessResult;
                // We found no more thumbnails, purge it
                var deleteResult = qualaroTransaction.RunNonQuery("DELETE FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry]=?".AddParams(thumbnailId));
                // Cleared only on success; a failed delete reports the row as still present.
                if (deleteResult.Success) thumbnailIsPartOfTable = false;

                return deleteResult;
            }, IsolationLevel.ReadCommitted), thumbnailIsPartOfTable);
        }

        internal Result<byte[]> GetThumbnail(int thumbnailId)
        {
            return GetThumbnail(thumbnailId, QualaroDatabase);
        }

        /// <summary>
        /// Gets the raw thumbnail data of a thumbnail as base64
        /// </summary>
        /// <param name="thumbnailId">The thumbnail id</param>
        public Result<string> GetThumbnailAsBase64(int thumbnailId)
        {
            // Unlike GetThumbnail, there is no guard for ids below 1; such an id is reported as
            // having no entries.
            var query = new Query("SELECT [U_Thumbnail], [Remark] FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry]=?").AddParams(thumbnailId);
            var rsIt = QualaroDatabase.RunQuery(query);
            if (!rsIt.Success) return LogErrorGetResult<string>(rsIt);
            if (rsIt.RowCount < 1)
            {
                return Result.Fail<string>($"No entries for thumbnail id {thumbnailId}");
            }

            if (rsIt.RowCount > 1)
            {
                return Result.Fail<string>($"Multiple entries for thumbnail id {thumbnailId} ({rsIt.RowCount} rows)");
            }

            var data = rsIt[0].Get<string>("U_Thumbnail");
            var converter = BinaryStringConverter.GetConverter(rsIt[0].Get<string>("Remark"));
            // Data stored in Base64 is returned as it is, without a decode and re-encode.
            if (converter.Format == "Base64") return Result.Wrap(data);

            var decodeResult = converter.Decode(data);
            if (!decodeResult.Success) return LogErrorGetResult<string>(decodeResult);

            // Conversion exceptions are turned into a failed result with this message.
            var base64Result = Result.Wrap("Failed to convert thumbnail data to Base64", () => Convert.ToBase64String(decodeResult.Value));
            return WrapOrLog(base64Result);
        }

        /// <summary>
        /// Gets the thumbnail for the given archive id as base64
        /// </summary>
        /// <param name="archiveId">The id of the archive</param>
        /// <returns>The thumbnail id and the thumbnail as a base64 string, for an invalid archive id the id will be 0 and the string will be null</returns>
        public Result<(int, string)> GetThumbnailOfArchiveAsBase64(int archiveId)
        {
            // Ids below 1 return success with (0, null) and run no query.
            if (archiveId < 1) return Result.Wrap<(int, string)>((0, null));
            // The thumbnails table is addressed by its Qualaro database name, so this single query
            // on the SAP connection joins both databases.
            var query = "\r\nSELECT \r\n    [T].[DocEntry],\r\n    [T].[U_Thumbnail],\r\n    [T].[Remark]\r\nFROM [@QUALARO_ARCHIVE] AS [A]\r\nLEFT JOIN [" + QualaroDatabase.DbName + "].[dbo].[@QUALARO_THUMBNAILS] AS [T]\r\n    ON [T].[DocEntry] = [A].[U_ThumbnailId]\r\nWHERE [A].[DocEntry] = ?".AddParams(archiveId);

            var qRes = SapDatabase.RunFirstRowQuery(query);
            if (!qRes.Success) return LogErrorGetResult<(int, string)>(qRes);

            var decodeResult = BinaryStringConverter.Decode(qRes.Value.Get<string>("U_Thumbnail"), qRes.Value.Get<string>("Remark"));
            if (!decodeResult.Success) return LogErrorGetResult<(int, string)>(decodeResult);

            var base64Result = Result.Wrap("Unable to convert to Base64", () => Convert.ToBase64String(decodeResult.Value));
            if (!base64Result.Success) return LogErrorGetResult<(int, string)>(base64Result);

            // The returned id is the thumbnail's DocEntry, not the archive id.
            return Result.Wrap((qRes.Value.Get<int>("DocEntry"), base64Result.Value));
        }

        internal Result<byte[]> GetThumbnail(int thumbnailId, IDatabase qualaroDatabase)
        {
            // Ids below 1 mean "no thumbnail" and give a successful null result, not an error.
            if (thumbnailId < 1) return Result.Wrap<byte[]>(null);
            var query = new Query("SELECT [U_Thumbnail], [Remark] FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry]=?");
            query.AddParams(thumbnailId);
            var rsIt = qualaroDatabase.RunQuery(query);
            if (!rsIt.Success) return LogErrorGetResult<byte[]>(rsIt);
            if (rsIt.RowCount < 1)
            {
                return Result.Fail<byte[]>($"No entries for thumbnail id {thumbnailId}");
            }

            if (rsIt.RowCount > 1)
            {
                return Result.Fail<byte[]>($"Multiple entries for thumbnail id {thumbnailId} ({rsIt.RowCount} rows)");
            }

            // Decodes using the format recorded in the row's Remark column.
            return BinaryStringConverter.Decode(rsIt[0].Get<string>("U_Thumbnail"), rsIt[0].Get<string>("Remark"));
        }

        public Result<byte[]> GetThumbnailOfArchive(int archiveId)
        {
            // Unlike GetThumbnailOfArchiveAsBase64, an invalid id is an error here.
            if (archiveId < 1) return Result.Fail<byte[]>($"Invalid archive id: {archiveId}");
            var archiveQuery = "SELECT [U_ThumbnailId] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry]=?".AddParams(archiveId);
            var archiveRes = SapDatabase.RunScalarQuery<int>(archiveQuery);
            // A missing archive row or a null thumbnail id ends here; an id of 0 goes on and gives
            // a null thumbnail.
            if (!archiveRes.HasValue) return LogScalarErrorGetResult<int, byte[]>(archiveRes);
            return GetThumbnail(archiveRes.Value);
        }

        public Result<byte[]> GetThumbnailOfAttachment(int attachmentId)
        {
            if (attachmentId < 1) return Result.Fail<byte[]>($"Invalid attachment id: {attachmentId}");
            var attQuery = "SELECT [U_ThumbnailId] FROM [@QUALARO_ATTACHMENTS] WHERE [DocEntry]=?".AddParams(attachmentId);
            var attRes = SapDatabase.RunScalarQuery<int>(attQuery);
            if (!attRes.HasValue) return LogScalarErrorGetResult<int, byte[]>(attRes);
            return GetThumbnail(attRes.Value);
        }

        #endregion Thumbnails

        #region SAP Methods

        /// <summary>
        /// Checks if the udf CKSDMSID exists for the table
        /// </summary>
        /// <param name="tableName">The table or row to check</param>
        public Result<bool> CheckIfUdfQualaroDmsIdExistsInTable(string tableName)
        {
            // Forwards to the string overload with the UDF name "CKSDMSID".
            return CheckIfUdfExists(tableName, "CKSDMSID");
        }

        public Result<bool> CheckIfUdfExists(Globals.SAP.Enumerations.QualaroObjTypes objType, string udfName, bool checkRow = false)
        {
            // checkRow picks the row table name from LookUp instead of the header table name.
            var tableName = checkRow ? LookUp.GetTableRowName(objType) : LookUp.GetTableName(objType);
            return CheckIfUdfExists(tableName, udfName);
        }

        public Result<bool> CheckIfUdfExists(string tableName, string udfName)
        {
            // CUFD lists user-defined fields by table and alias, so any matching row means the
            // field exists.
            var result = CheckIfHasResult("SELECT 1 FROM [CUFD] WHERE [TableID] = ? AND [AliasID] = ?".AddParams(tableName, udfName));
            return WrapOrLog(result);
        }

        /// <summary>
        /// Gets the next avaible table code of a user table
        /// </summary>
        /// <param name="userTableName">The raw name of the table</param>
        /// <returns>A string like '0000000001' if no users are present or the last code was not interpret able as an integer</returns>
        public string GetNextUserTableCode(string userTableName)
        {
            var lastKey = string.Empty;
            // MAX on the Code column. The padded numeric codes made below sort correctly as text
            // because they all have the same length.
            var lastKeyResult = SapDatabase.RunScalarQuery<string>(new Query("SELECT MAX([Code]) FROM [" + userTableName + "]"));
            // A failed query is logged and treated like an empty table, not returned as an error.
            LogFailedGetSuccess(lastKeyResult);
            if (lastKeyResult.HasResult && !lastKeyResult.IsNull)
            {
                lastKey = lastKeyResult.Value;
            }

            // "0000000041" parses to 41 and becomes "0000000042". An empty, non-numeric or
            // larger-than-int code such as "9999999999" fails to parse and gives "0000000000".
            if (int.TryParse(lastKey, out var number))
            {
                number++;
                lastKey = number.ToString("0000000000");
            }
            else
            {
                lastKey = "0000000000";
            }

            return lastKey;
        }

        /// <summary>
        /// Gets all the unit group definitions 
        /// </summary>
        /// <returns>An result object that after <see cref="QueryResult.Success"/> will contain <see cref="QueryResult{T}.Value"/></returns>
        public QueryResult<List<UGP1Row>> GetUnitGroupDetails()
        {
            return SelectAllResults<UGP1Row>();
        }

        /// <summary>
        /// Gets all the unit group definitions for a group
        /// </summary>
        /// <returns>An result object that after <see cref="QueryResult.Success"/> will contain <see cref="QueryResult{T}.Value"/></returns>
        public QueryResult<List<UGP1Row>> GetUnitGroupDetailsOfUnitGroup(int ugpEntry)
        {
            // Filters UGP1 rows by the unit group entry only; the next method also filters by
            // unit.
            return SelectAllResultsWhere<UGP1Row>("WHERE [UgpEntry] = ?".AddParams(ugpEntry));
        }

        /// <summary>
        /// Gets the unit group details for a given unit group and unit
        /// </summary>
        /// <returns>An result object that after <see cref="QueryResult.Success"/> will contain <see cref="QueryResult{T}.Value"/></returns>
        public QueryResult<List<UGP1Row>> GetUnitGroupDetailsForGroupAndUnit(int unitGroupEntry, int uomEntry)
        {
            return SelectAllResultsWhere<UGP1Row>("WHERE [UgpEntry] = ? AND [UomEntry] = ?".AddParams(unitGroupEntry, uomEntry));
        }

        public Result<string> GetUserCodeCreator(int archiveId)
        {
            // The join to the archive table means only link rows whose archive still exists are
            // counted.
            var userCodeQuery = new Query("SELECT BA.[U_UserCodeCreator] FROM [@QUALARO_B1TOARCHIVE] BA INNER JOIN [@QUALARO_ARCHIVE] A ON BA.[U_ArchiveId] = A.[DocEntry] WHERE A.[DocEntry] = ? ");
            userCodeQuery.AddParams(archiveId);
            var userCodeResult = SapDatabase.RunScalarQuery<string>(userCodeQuery);
            // Only a failed query is an error; when no link row matches, the scalar's Value is
            // wrapped as it is.
            if (!userCodeResult.Success) return LogErrorGetResult<string>(userCodeResult);
            return Result.Wrap(userCodeResult.Value);
        }

        public Result<string> GetUserCodeOwner(int archiveId)
        {
            // Same lookup as GetUserCodeCreator, but reads the owner column.
            var userCodeQuery = new Query("SELECT [U_UserCodeOwner] FROM [@QUALARO_B1TOARCHIVE] BA INNER JOIN [@QUALARO_ARCHIVE] A ON BA.[U_ArchiveId] = A.[DocEntry] WHERE A.[DocEntry] = ? ");
            userCodeQuery.AddParams(archiveId);
            var userCodeResult = SapDatabase.RunScalarQuery<string>(userCodeQuery);
            if (!userCodeResult.Success) return LogErrorGetResult<string>(userCodeResult);
            return Result.Wrap(userCodeResult.Value);
        }

        #endregion SAP Methods
    }
}
