/*
 * Reads and writes the SAP database, and an optional second Qualaro database, for the rest of the
 * program. The SAP version, either given or read once from CINF, selects a SapLookUp that maps
 * object types to table names. Generic methods load, upsert, insert and replace rows of
 * TableDefinitionBase row types through the inherited Insert, Update, Refresh and RunInTransaction
 * helpers. Package methods write a package row and then its value mappings, field mappings and
 * functions as separate statements on SapDatabase. Most public methods pass their outcome through
 * WrapOrLog before returning it, and GetWithExternalOrSelf builds a second instance aimed at the
 * external database when one is configured.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.OPCH;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.ORIN;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.ORPC;
using QUALARO.Globals.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Threading;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// The windowed MAX repeats the highest revision number of each base id on every row of
        /// that base. For example, base 7 with revisions 1, 2 and 3 gives three rows that all carry
        /// MaxRevisionNumber 3, so the latest revision is the row where RevisionNumber equals
        /// MaxRevisionNumber. The text has no WHERE or ORDER BY of its own.
        /// </summary>
        internal string SelectRevisionArchive = @"
                SELECT
                    [U_BaseId] AS [RevisionBaseId],
                    [DocEntry] AS [RevisionId],
                    [U_RevisionNumber] AS [RevisionNumber],
                    MAX([U_RevisionNumber]) OVER (PARTITION BY [U_BaseId]) AS [MaxRevisionNumber] 
                FROM [@QUALARO_REVISIONARCHIVE] 
            ";

        /// <summary>
        /// Set once in a constructor and not changed afterwards. GetTable and GetTableRow resolve
        /// table names through it, and GetWithExternalOrSelf hands its SapVersion to the new
        /// instance so that instance skips the CINF query.
        /// </summary>
        public SapLookUp LookUp { get; }

        private BinaryStringConverter _fileThumbnailConverter;

        public BinaryStringConverter FileThumbnailConverter
        {
            // CompareExchange with null for both the value and the comparand is an atomic read
            // that never changes the field. When no converter was set, or null was set, the getter
            // returns BinaryStringConverter.Default, so assigning null restores the default.
            get => Interlocked.CompareExchange(ref _fileThumbnailConverter, null, null) ?? BinaryStringConverter.Default;
            set => Interlocked.Exchange(ref _fileThumbnailConverter, value);
        }

        const int CoresuiteBlobColumnCharacterCount = 20000;
        const int CoresuiteBlobColumnCount = 40;

        /// <summary>
        /// Takes the SAP version as given and makes no database round trip, which is why
        /// GetWithExternalOrSelf calls this overload.
        /// </summary>
        public DatabaseQueries(Logging.Logger logger, int sapVersion, string connectionStringSap, string connectionStringQualaro = null) : base(logger, connectionStringSap, connectionStringQualaro)
        {
            LookUp = SapLookUp.GetLookUp(sapVersion);
        }

        public DatabaseQueries(Logging.Logger logger, string connectionStringSap, string connectionStringQualaro = null) : base(logger, connectionStringSap, connectionStringQualaro)
        {
            // Detects the version from the SAP CINF table. A query that returns no value aborts
            // construction with a DatabaseException tagged SapConnection, which carries the
            // underlying exception.
            ScalarResult<int> versionResult = SapDatabase.RunScalarQuery<int>(@"SELECT [Version] FROM [CINF]");
            if (!versionResult.HasValue)
            {
                throw new DatabaseException("Unable to detect SAP version of " + SapDatabase?.DbName.QuoteOrNull(), DatabaseException.ErrorCodes.SapConnection, versionResult.Exception);
            }

            LookUp = SapLookUp.GetLookUp(versionResult.Value);
        }

        /// <summary>
        /// Succeeds with this instance when no external connection string is stored, so callers can
        /// use the returned value either way. Every failure path returns a failed Result whose
        /// value is null.
        /// </summary>
        public Result<DatabaseQueries> GetWithExternalOrSelf(string odbcDriverOverwrite = null)
        {
            Result<string> connectionStringResult = GetQualaroConnectionString();
            if (!connectionStringResult.Success)
            {
                return LogErrorGetResult(connectionStringResult, (DatabaseQueries)null);
            }

            if (Strings.IsNullOrWhiteSpace(connectionStringResult.Value))
            {
                return new Result<DatabaseQueries>(this, true, "No external connection string found");
            }

            // Decrypts the stored connection string with a fixed key. The stored value itself is
            // passed as the default.
            string qualaroConnectionString = Crypto.DecryptStringWithDefault(connectionStringResult.Value, "ENCRYPTION_KEY_PLACEHOLDER", connectionStringResult.Value);
            if (odbcDriverOverwrite != null)
            {
                try
                {
                    // Parses the string, swaps only the Driver, and rebuilds it. A parse error is
                    // returned as a failed Result, and the driver name is attached to the
                    // exception data so the log shows which override failed.
                    ConnectionString qualaroConnectionStringInstance = new ConnectionString(qualaroConnectionString);
                    qualaroConnectionStringInstance.Driver = odbcDriverOverwrite;
                    qualaroConnectionString = qualaroConnectionStringInstance.GetValidConnectionString();
                }
                catch (Exception ex)
                {
                    ex.Data["ODBC Driver Overwrite"] = odbcDriverOverwrite.QuoteOrNull();
                    return LogExceptionGetResult(ex, (DatabaseQueries)null);
                }
            }

            Database.Database qualaroDatabase = new Database.Database(qualaroConnectionString);
            // Opens a test connection before any instance is built, so a bad driver or bad
            // credentials show up as a failed Result here.
            Result testConnectionResult = qualaroDatabase.TestConnection();
            if (!testConnectionResult.Success)
            {
                return LogErrorGetResult(testConnectionResult, (DatabaseQueries)null);
            }

            // The new instance reuses this instance's SAP version and SAP connection string, and
            // only the Qualaro database differs. An exception thrown by the constructor becomes a
            // failed Result with the given message.
            return Result.Wrap(errorMessage: "Unable to create new instance", () => new DatabaseQueries(Logger, LookUp.SapVersion, SapDatabase.ConnectionString, qualaroDatabase.ConnectionString));
        }

        /// <summary>
        /// Returns a failed Result when the lookup has no table name for the object type, which
        /// covers a null, empty or blank name. This method does not pass its result through
        /// WrapOrLog.
        /// </summary>
        private Result<Link.Table> GetTable(QualaroObjTypes objType)
        {
            string tableName = LookUp.GetTableName(objType);
            if (Strings.IsNullOrWhiteSpace(tableName))
            {
                return Result.Fail(errorMessage: $"No table known for ObjType: {objType}", (Link.Table)null);
            }

            return TableDefinitionBase.GetTable(tableName);
        }

        /// <summary>
        /// Same name resolution as GetTable, but this one returns a row instance and passes the
        /// result through WrapOrLog.
        /// </summary>
        private Result<TableDefinitionBase> GetTableRow(QualaroObjTypes objType)
        {
            string tableName = LookUp.GetTableName(objType);
            if (Strings.IsNullOrWhiteSpace(tableName))
            {
                return Result.Fail(errorMessage: $"No table known for ObjType: {objType}", (TableDefinitionBase)null);
            }

            var result = TableDefinitionBase.GetTableRow(tableName);
            return WrapOrLog(result);
        }

        /// <summary>
        /// Hands the row and the chosen column names to the inherited Refresh.
        /// </summary>
        public Result UpdateFromTable<T>(T tableRow, params string[] columns) where T : TableDefinitionBase, new()
            => WrapOrLog(Refresh(tableRow, columns));

        /// <summary>
        /// Builds a WHERE clause from the filter's columns that were explicitly set, in ascending
        /// order of Item1, and adds one parameter per column in that same order. For example,
        /// setting Code and Name yields "WHERE [Code]=? AND [Name]=?" with two parameters. With no
        /// column set, an empty Query is used instead of a bare "WHERE ".
        /// </summary>
        public Result<List<T>> LoadFromTable<T>(T filter) where T : TableDefinitionBase, new()
        {
            var values = filter.GetColumnValues(true);
            Query query = "WHERE ";
            bool hasClause = false;
            foreach (var entry in values.OrderBy(p => p.Value.Item1))
            {
                if (filter.WasColumnSet(entry.Key))
                {
                    if (hasClause)
                    {
                        query.Text(" AND ");
                    }

                    // Item2 supplies the parameter value and the column name goes with it.
                    query.Text($"[{entry.Key}]=?").AddParams((entry.Value.Item2, entry.Key));
                    hasClause = true;
                }
            }

            return WrapOrLog(SelectAllResultsWhere<T>(hasClause ? query : new Query()));
        }

        public Result<List<T>> LoadFromTable<T>() where T : TableDefinitionBase, new()
            => WrapOrLog(SelectAllResults<T>());

        /// <summary>
        /// Upserts one row inside a ReadCommitted transaction. It first checks for a row with the
        /// same primary keys, then updates that row, or inserts a new one when none matches and
        /// insertIfMissing is true.
        /// </summary>
        public Result UpdateTable<T>(T tableRow, bool insertIfMissing) where T : TableDefinitionBase, new()
        {
            Link.Table table = tableRow.GetTable();
            Result runTransactionResult = RunInTransaction(GetDatabase(table), transaction =>
            {
                string whereClause = string.Join(" AND ", tableRow.GetPrimaryKeyColumns().Select(c => $"[{c}]=?"));
                // Placeholders come from GetPrimaryKeyColumns and values from GetPrimaryKeys, so
                // the code relies on both returning keys in the same order.
                Query hasResultQuery = ($"SELECT 1 FROM [{table.Name}] WHERE " + whereClause).AddParams(tableRow.GetPrimaryKeys());
                QueryResult<bool> hasResult = CheckIfHasResult(hasResultQuery, transaction);
                if (!hasResult.Success)
                {
                    return hasResult;
                }

                if (hasResult.Value)
                {
                    return Update(tableRow, transaction);
                }
                else
                {
                    if (insertIfMissing)
                    {
                        // completeFill is true only for tables that do not generate their own
                        // primary keys.
                        return Insert(tableRow, !table.AutoGeneratePrimaryKeys, transaction);
                    }
                }

                // Reached only when no row matches and insertIfMissing is false. The failure is
                // returned as the result of the transaction body.
                return Result.Fail(errorMessage: "Unable to update row: Primary keys had no match in table");
            }, IsolationLevel.ReadCommitted);
            return WrapOrLog(runTransactionResult);
        }

        public Result InsertIntoTable<T>(T tableRow) where T : TableDefinitionBase, new()
            => WrapOrLog(Insert(tableRow));

        /// <summary>
        /// Deletes every row of T's table and then inserts the given rows, all in one ReadCommitted
        /// transaction. An empty list leaves the table empty, and the first failing delete or
        /// insert stops the work and its result is returned.
        /// </summary>
        public Result ReplaceTable<T>(List<T> tableRows) where T : TableDefinitionBase, new()
        {
            Result<Link.Table> getTableResult = TableDefinitionBase.GetTable(typeof(T));
            if (!getTableResult.Success)
            {
                return LogErrorGetResult(getTableResult);
            }

            Link.Table table = getTableResult.Value;
            Result runTransactionResult = RunInTransaction(GetDatabase(table), transaction =>
            {
                CommandResult deleteResult = transaction.RunNonQuery(new Query($"DELETE FROM [{table.Name}]"));
                if (!deleteResult.Success)
                {
                    return deleteResult;
                }

                foreach (T row in tableRows)
                {
                    CommandResult insertResult = Insert(row, transaction);
                    if (!insertResult.Success)
                    {
                        return insertResult;
                    }
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted);
            return WrapOrLog(runTransactionResult);
        }

        public Result AddArchiveUserAccess(ArchiveAccessType accessType, int archivId, string userName, string tenantName)
        {
            // Uses one DateTime value so the stored date and time-of-day come from the same
            // instant.
            DateTime now = DateTime.Now;
            DBMS.Link.TableDefinitions.QUALAROConfig.USERACCARCHRow row = new USERACCARCHRow()
            {
                Date = now,
                Time = now.Time(),
                ArchivId = archivId,
                Type = (int)accessType,
                User = userName,
                TenantId = tenantName
            };
            // The access type enum is stored as its integer value, and the row is inserted with
            // completeFill false.
            CommandResult commandResult = Insert(row, completeFill: false);
            return WrapOrLog(commandResult);
        }

        public Result SetQualaroDbVersion(Version version)
        {
            // Stores the version as its string form together with a local creation timestamp.
            var row = new DBVERSIONRow()
            {
                Version = version.ToString(),
                CreationDate = DateTime.Now
            };
            CommandResult commandResult = Insert(row, completeFill: false);
            return WrapOrLog(commandResult);
        }

        public Result SyncPdfaTypes()
        {
            Result runTransactionResult = RunInTransaction(SapDatabase, transaction =>
            {
                BufferedResultIterator queryResult = transaction.RunQuery(new Query(@"SELECT [DocEntry] FROM [@QUALARO_PDFTYPES]"));
                if (!queryResult.Success)
                {
                    return queryResult;
                }

                BufferedResultIterator pdfTypes = queryResult;
                foreach (PdfaFormats pdfaFormat in Enums.GetValues<PdfaFormats>())
                {
                    // Compares the first column of each existing row with the enum's integer
                    // value.
                    bool exists = pdfTypes.Any(r => r.Get<int>(0) == (int)pdfaFormat);
                    if (!exists)
                    {
                        string pdfTypeName;
                        switch (pdfaFormat)
                        {
                            case PdfaFormats.PDF1A: pdfTypeName = "PDF/A-1a"; break;
                            case PdfaFormats.PDF1B: pdfTypeName = "PDF/A-1b"; break;

                            case PdfaFormats.PDF2A: pdfTypeName = "PDF/A-2a"; break;
                            case PdfaFormats.PDF2B: pdfTypeName = "PDF/A-2b"; break;
                            case PdfaFormats.PDF2U: pdfTypeName = "PDF/A-2u"; break;

                            case PdfaFormats.PDF3A: pdfTypeName = "PDF/A-3a"; break;
                            case PdfaFormats.PDF3B: pdfTypeName = "PDF/A-3b"; break;
                            case PdfaFormats.PDF3U: pdfTypeName = "PDF/A-3u"; break;
                            // Enum values without a name here skip to the next format, so they are
                            // never inserted.
                            default: continue;
                        }

                        var row = new PDFTYPESRow()
                        {
                            Id = (int)pdfaFormat,
                            Type = pdfTypeName,
                        };

                        CommandResult insertResult = Insert(row, completeFill: true, transaction);
                        if (!insertResult.Success)
                        {
                            return insertResult;
                        }
                    }
                }

                return Result.SuccessResult;
            }, isolationLevel: IsolationLevel.ReadCommitted);
            return WrapOrLog(runTransactionResult);
        }

        public Result<PackageData> LoadPackageData(string code)
        {
            // Created up front so every return path, including failures, hands back a non-null
            // PackageData.
            PackageData packageData = new PackageData();

            if (string.IsNullOrEmpty(code))
            {
                return Result.Fail("No code given", packageData);
            }

            Query query = new Query($@"SELECT [Code]
                , [Name]
                , [U_FileName]
                , [U_FileData]
                , [U_RecType]
                , [U_Version]
                , [U_IsPrice]
                , [U_IsPaymnt]
                , [U_QualaroSrchFld]
                , [U_Engine]
                , [U_TblHdrSrch]
            FROM [@QUALARO_ADRPACKAGES] 
            WHERE [Code] = ? 
            ORDER BY CAST([Code] AS INT)");
            query.Param(new OdbcParameter("@Code", code));
            BufferedResultIterator result = SapDatabase.RunQuery(query);
            // A failed query, or a code that matches no row, returns the empty PackageData through
            // WrapOrLog.
            if (!result.Success || result.RowCount == 0)
            {
                return WrapOrLog(result, packageData);
            }

            // Only the first row is used, and fields are filled only when its Code is non-empty.
            Row row = result.First();

            if (!string.IsNullOrEmpty(row.Get<string>("Code")))
            {
                packageData.Code = row.Get<string>("Code");
                packageData.Name = row.Get<string>("Name");

                packageData.RecType = row.Get<string>("U_RecType");
                packageData.FileName = row.Get<string>("U_FileName");
                packageData.FileData = row.Get<string>("U_FileData");

                packageData.Version = row.Get<string>("U_Version");

                packageData.IsPrice = row.Get<string>("U_IsPrice");
                packageData.IsPayment = row.Get<string>("U_IsPaymnt");
                // Only the exact value "Y" maps to true. Null or any other value gives false.
                packageData.HasQualaroSearchField = row.Get<string>("U_QualaroSrchFld") == "Y";
                packageData.DoTableHeaderSearch = row.Get<string>("U_TblHdrSrch") == "Y";

                packageData.Engine = row.Get<ADRPACKAGES.Engines>("U_Engine");
            }

            return Result.Wrap(packageData);
        }

        public Result AddAdcPackageToUdt(PackageData packageData)
        {
            // Code is generated in SQL as the largest numeric Code plus one, or 1 for an empty
            // table. For example, existing codes 1, 2 and 5 give 6. The remaining twelve values
            // are positional parameters, in the order the Param calls add them.
            Query query = new Query(@"INSERT INTO [@QUALARO_ADRPACKAGES] 
                ([Code]
                , [Name]
                , [U_RecType]
                , [U_FileData]
                , [U_FileName]
                , [U_Version]
                , [U_IsPrice]
                , [U_IsPaymnt]
                , [U_SupBseObjs]
                , [U_SupTgtObjs]
                , [U_QualaroSrchFld]
                , [U_Engine]
                , [U_TblHdrSrch])
                VALUES 
                (
                (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPACKAGES]) 
                , ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)");

            query.Param(new OdbcParameter("@Name", packageData.Name));
            // Null optional strings are stored as empty strings, and the two price and payment
            // flags default to "N".
            query.Param(new OdbcParameter("@RecType", packageData.RecType ?? ""));
            query.Param(new OdbcParameter("@FileData", packageData.FileData ?? ""));
            query.Param(new OdbcParameter("@FileName", packageData.FileName ?? ""));
            query.Param(new OdbcParameter("@Version", packageData.Version ?? ""));
            query.Param(new OdbcParameter("@IsPrice", packageData.IsPrice ?? "N"));
            query.Param(new OdbcParameter("@IsPayment", packageData.IsPayment ?? "N"));
            // List values are joined with ";" into a single column.
            query.Param(new OdbcParameter("@SupBase", string.Join(";", packageData.SupportedBaseObjectTableNames)));
            query.Param(new OdbcParameter("@SupTarget", string.Join(";", packageData.SupportedTargetObjectTypes)));
            query.Param(new OdbcParameter("@QualaroSrchFld", packageData.HasQualaroSearchField ? "Y" : "N"));
            query.Param(new OdbcParameter("@Engine", (int)packageData.Engine));
            query.Param(new OdbcParameter("@DoTabHeader", packageData.DoTableHeaderSearch ? "Y" : "N"));

            CommandResult queryResult = SapDatabase.RunNonQuery(query);
            if (!queryResult.Success)
            {
                return WrapOrLog(queryResult, "");
            }

            if (queryResult.AffectedRows > 0)
            {
                // The generated Code is read back by package name, because the insert computed it
                // inside SQL and did not return it.
                Result<string> codeResult = GetAdcPackageCodeByName(packageData.Name);
                if (!codeResult.Success)
                {
                    return Result.Fail(codeResult.Message);
                }

                string code = codeResult.Value;

                if (string.IsNullOrEmpty(code))
                {
                    return Result.Fail("No Entry found in Packages");
                }

                // The generated code is copied back onto the caller's object, and the child rows
                // below are tied to this value.
                packageData.Code = code;

                //save all value mappings to package
                if (packageData.PackageValueMappings != null && packageData.PackageValueMappings.Count > 0)
                {
                    // Code and Name both receive the same generated number: 0 when the table is
                    // empty, otherwise the largest numeric Code plus one. For example, an empty
                    // table gets 0 for the first mapping and 1 for the next.
                    query = new Query(@"INSERT INTO [@QUALARO_ADRPCKGVLMPS]
                    ([Code], [Name], [U_Name] ,[U_Value], [U_PackageCode])
                    VALUES
                    (
                        (SELECT CASE WHEN COUNT(1) = 0 THEN 0 ELSE COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 END FROM [@QUALARO_ADRPCKGVLMPS]), 
                        (SELECT CASE WHEN COUNT(1) = 0 THEN 0 ELSE COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 END FROM [@QUALARO_ADRPCKGVLMPS]), 
                        ?, ?, ?
                    )");
                    foreach (var mapping in packageData.PackageValueMappings)
                    {
                        // The same query text is reused for every mapping, so the previous
                        // mapping's parameters are cleared first.
                        query.ClearParams();
                        query.Param(new OdbcParameter("@Name", mapping.Name.Value));
                        query.Param(new OdbcParameter("@Value", mapping.Value.Value));
                        query.Param(new OdbcParameter("@PackageCode", code));

                        var queryResult2 = SapDatabase.RunNonQuery(query);
                        if (!queryResult2.Success)
                        {
                            // A failed mapping insert is only logged, and the loop moves on to the
                            // remaining mappings.
                            Logger.Error(queryResult2.Message, queryResult2.Exception);
                        }
                    }
                }

                if (packageData.FieldMappings != null && packageData.FieldMappings.Count > 0)
                {
                    foreach (ADCFIELDMAPRow adcfieldmaprow in packageData.FieldMappings)
                    {
                        // Each field mapping row is stamped with the new package code before it is
                        // inserted.
                        adcfieldmaprow.PackageCode = code;
                        CommandResult commandResult = Insert(adcfieldmaprow);
                        if (!commandResult.Success)
                        {
                            // A failure goes through WrapOrLog, but its result is discarded and
                            // the loop carries on, so the method can still return success.
                            WrapOrLog(commandResult);
                        }
                    }
                }

                if (packageData.Functions != null && packageData.Functions.Count > 0)
                {
                    foreach (ADCFUNCTIONSRow adcfunctionsrow in packageData.Functions)
                    {
                        adcfunctionsrow.PackageCode = code;
                        CommandResult commandResult = Insert(adcfunctionsrow);
                        if (!commandResult.Success)
                        {
                            WrapOrLog(commandResult);
                        }
                    }
                }
                return Result.SuccessResult;
            }

            // Reached when the package insert succeeded but affected no rows.
            return Result.Fail("Failed");
        }

        /// <summary>
        /// Updates an existing package by Code, then replaces its value mappings and saves its
        /// field mappings and functions. Name is not changed by the UPDATE.
        /// </summary>
        public Result UpdatePackage(PackageData packageData)
        {
            if (packageData == null || string.IsNullOrEmpty(packageData.Code))
            {
                return Result.Fail("No package or package with no code given");
            }

            // Unlike the insert path, null strings here are passed through without defaults. The
            // twelve parameters are positional, with Code last for the WHERE clause.
            Query query = new Query(@"UPDATE [@QUALARO_ADRPACKAGES] SET 
                    [U_RecType] = ?
                    , [U_FileData] = ?
                    , [U_FileName] = ?
                    , [U_Version] = ?
                    , [U_IsPrice] = ?
                    , [U_IsPaymnt] = ?
                    , [U_SupBseObjs] = ?
                    , [U_SupTgtObjs] = ?
                    , [U_QualaroSrchFld] = ?
                    , [U_Engine] = ?
                    , [U_TblHdrSrch] = ?
                WHERE [Code] = ?");

            query.Param(new OdbcParameter("@RecType", packageData.RecType));
            query.Param(new OdbcParameter("@FileData", packageData.FileData));
            query.Param(new OdbcParameter("@FileName", packageData.FileName));
            query.Param(new OdbcParameter("@Version", packageData.Version));
            query.Param(new OdbcParameter("@IsPrice", packageData.IsPrice));
            query.Param(new OdbcParameter("@IsPayment", packageData.IsPayment));
            query.Param(new OdbcParameter("@SupBase", string.Join(";", packageData.SupportedBaseObjectTableNames)));
            query.Param(new OdbcParameter("@SupTarget", string.Join(";", packageData.SupportedTargetObjectTypes)));
            query.Param(new OdbcParameter("@QualaroSrchFld", packageData.HasQualaroSearchField ? "Y" : "N"));
            query.Param(new OdbcParameter("@Engine", (int)packageData.Engine));
            query.Param(new OdbcParameter("@DoTabHeader", packageData.DoTableHeaderSearch ? "Y" : "N"));
            query.Param(new OdbcParameter("@Code", packageData.Code));

            CommandResult queryResult = SapDatabase.RunNonQuery(query);
            if (!queryResult.Success)
            {
                return WrapOrLog(queryResult);
            }

            // Stops before any mapping is touched when no package row has this Code.
            if (queryResult.AffectedRows < 1)
            {
                return Result.Fail("No row affected to update");
            }

            //delete all old value mappings
            query = new Query(@"DELETE FROM [@QUALARO_ADRPCKGVLMPS]
            WHERE [U_PackageCode] = ?");
            // AddParams supplies the package code for the single placeholder.
            query.ClearParams();
            query.AddParams(packageData.Code);

            CommandResult queryResult2 = SapDatabase.RunNonQuery(query);
            if (!queryResult2.Success)
            {
                return WrapOrLog(queryResult2);
            }

            //save all value mappings to package
            if (packageData.PackageValueMappings != null && packageData.PackageValueMappings.Count > 0)
            {
                // In this path the first mapping on an empty table gets Code 1, because there is
                // no COUNT check as in AddAdcPackageToUdt.
                query = new Query(@"INSERT INTO [@QUALARO_ADRPCKGVLMPS]
                ([Code]
                    , [Name]
                    , [U_Name]
                    , [U_Value]
                    , [U_PackageCode]
                )
                VALUES
                ((SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPCKGVLMPS])
                , (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPCKGVLMPS])
                , ?, ?, ?)");

                foreach (var mapping in packageData.PackageValueMappings)
                {
                    query.ClearParams();
                    query.Param(new OdbcParameter("@Name", mapping.Name.Value));
                    query.Param(new OdbcParameter("@Value", mapping.Value.Value));
                    query.Param(new OdbcParameter("@PackageCode", packageData.Code));

                    CommandResult queryResult3 = SapDatabase.RunNonQuery(query);
                    // Each insert result goes through WrapOrLog and is then discarded, so one
                    // failed mapping neither stops the loop nor the method.
                    WrapOrLog(queryResult3);
                }
            }

            if (packageData.FieldMappings != null && packageData.FieldMappings.Count > 0)
            {
                // Called only for a non-empty list, so a package with no field mappings keeps
                // whatever field mappings it already has. The same holds for functions below.
                SavePackageFieldMappingByPackageCode(packageData.Code, packageData.FieldMappings);
            }

            if (packageData.Functions != null && packageData.Functions.Count > 0)
            {
                SavePackageFunctionsByPackageCode(packageData.Code, packageData.Functions);
            }

            return Result.SuccessResult;
        }
    }
}
