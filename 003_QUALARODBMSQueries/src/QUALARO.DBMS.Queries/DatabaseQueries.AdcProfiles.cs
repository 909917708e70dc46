/*
 * Loads recognition profiles, each joined with its package, into ProfileData objects, and can add
 * package value mappings, field mappings and function scripts to each one through other methods of
 * this class. It also builds code-to-name lookups for profiles and packages, finds which profile
 * and base document a recognized archive file used, and inserts new profiles with a code made in
 * SQL. Each method builds a Query and runs it through SapDatabase. On failure it returns
 * LogErrorGetResult holding the empty collection or string built so far; on success it wraps the
 * value with Result.Wrap or WrapOrLog. The methods keep no state between calls.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Runtime.CompilerServices;
using QUALAROConfig = QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// A non-empty profileCode filters by profile and wins over package; package filters only
        /// when profileCode is null or empty; with both empty every profile is returned. The three
        /// load flags each start extra per-profile queries. noFileData only changes the SELECT
        /// list.
        /// </summary>
        public Result<ProfileData[]> LoadAdcProfiles(bool loadPackageMappings, string profileCode, string package
            , bool loadFieldMappings, bool loadFunctionData, bool noFileData = false)
        {
            List<ProfileData> profiles = new List<ProfileData>();

            // The INNER JOIN drops any profile whose U_PackageTyp matches no package row. The LEFT
            // JOIN to OUSR keeps profiles with no owner user, and their UserNameOwner then comes
            // back empty from the database. When noFileData is true, U_FileData is selected as the
            // literal '', so PackageData.FileData holds no stored file content.
            Query query = @"SELECT [Rec].[Code]
                , [Rec].[Name]
                , [Rec].[U_AdrDoc]
                , [Rec].[U_IsPurchase]
                , [Rec].[U_TrgObjTyp]
                , [Rec].[U_IsDefault]
                , COALESCE([Rec].[U_VerticalLineRmvl], 0) AS [U_VerticalLineRmvl]
                , [Rec].[U_CapturePages]
                , [Rec].[U_MinHorizntlLgt]
                , [Rec].[U_MaxPixelWidth]
                , [Rec].[U_MaxPixelHeight]
                , [Rec].[U_MaxPixelCount]
                , [Rec].[U_LastExportDate]
                , [Rec].[U_LastExportTime]
                , [Rec].[U_AsDefault]
                , [Rec].[U_ItemFuzzy]
                , [Rec].[U_IfBpCatalog]
                , [Rec].[U_IfItmMaster]
                , [Rec].[U_IfMnfctCode]
                , [Rec].[U_IfBarcode]
                , [Rec].[U_ItemExportMode]
                , [Rec].[U_UserCodeOwner]
                , [Rec].[U_UserGrpOwner]
                , [Rec].[U_SapRecTyp]
                , [Rec].[U_IsActive]
                , [Rec].[U_JrnlMemo]
                , [Rec].[U_DueDateMode]
                , [Rec].[U_DocDateMode]
                , [Rec].[U_ReferenceField]
                , [Rec].[U_CstmBaseRef]
                , [Pack].[U_Engine]
                , [Pack].[U_QualaroSrchFld]
                , [Pack].[U_TblHdrSrch]
                , COALESCE([Pack].[Code], '') AS [PackageCode]
                , COALESCE([Pack].[Name], '') AS [PackageName]
                , [Pack].[U_RecType]
                , [Pack].[U_IsPrice]
                , [Pack].[U_IsPaymnt]
                , [Pack].[U_SupBseObjs]
                , [Pack].[U_SupTgtObjs]
                , [Pack].[U_FileName]
                , " + (noFileData ? "''" : "[Pack].[U_FileData]") + @" AS [U_FileData]
                , [Pack].[U_Version]
                , [OUSR].[U_NAME] AS [UserNameOwner]
            FROM [@QUALARO_ADRPROFILES] AS [Rec]
            INNER JOIN [@QUALARO_ADRPACKAGES] AS [Pack] ON [Pack].[Code] = [Rec].[U_PackageTyp]
            LEFT JOIN [OUSR] AS [OUSR] ON [OUSR].[USER_CODE] = [Rec].[U_UserCodeOwner]";

            // This chain must test the same conditions in the same order as the one that adds
            // parameters below. The query has at most one ? placeholder, and it must receive
            // exactly one matching value.
            if (!string.IsNullOrEmpty(profileCode))
            {
                query += " WHERE [Rec].[Code] = ?";
            }
            else if (!string.IsNullOrEmpty(package))
            {
                query += " WHERE [Pack].[Code] = ?";
            }
            // The cast sorts codes as numbers, so "2" comes before "10". Sorted as text, "10"
            // would come before "2".
            query += " ORDER BY CAST([Rec].[Code] AS INT)";

            if (!string.IsNullOrEmpty(profileCode))
            {
                query.Param(profileCode.ToOdbc(OdbcType.NVarChar));
            }
            else if (!string.IsNullOrEmpty(package))
            {
                query.Param(package.ToOdbc(OdbcType.NVarChar));
            }


            // The buffered iterator carries its own Success flag. It is checked before any rows
            // are read.
            BufferedResultIterator reader = SapDatabase.RunQuery(query);

            if (!reader.Success)
            {
                // The failed result carries an empty array, never a partial list.
                return LogErrorGetResult(reader, profiles.ToArray());
            }

            foreach (Row dbRow in reader)
            {
                // A NULL or non-numeric U_TrgObjTyp makes TryParse fail, which leaves
                // targetObjectType at 0.
                int.TryParse(dbRow.Get<string>(QUALAROConfig.ADRPROFILES.TrgObjTyp), out int targetObjectType);
                var supportedBaseObjectTableNamesValue = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.SupBseObjs);
                var supportedTargetObjectTypesValue = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.SupTgtObjs);
                // Both package columns hold ';'-separated lists. For example, "A;B" becomes the
                // strings A and B, and "22;20" becomes the integers 22 and 20.
                var baseDocumentTableNames = Strings.SplitMultiValueStringToStringList(supportedBaseObjectTableNamesValue, ';', true);
                var targetObjectTypes = Strings.SplitMultiValueStringToIntList(supportedTargetObjectTypesValue, ';');

                // Yes/no columns count as true only when they equal "Y" exactly, so NULL, "N" or
                // "y" all give false. IsPurchase stays as the raw string. Integer and enum reads
                // pass a second argument as the value to use by default. A NULL export date
                // becomes DateTime.MinValue and a NULL export time becomes 0. The package columns
                // are read by the aliases given in the SELECT.
                ProfileData profile = new ProfileData
                {
                    Code = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Code),
                    Name = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Name),
                    BaseDocumentTableName = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.AdrDoc),
                    IsActive = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IsActive) == "Y",
                    IsPurchase = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IsPurchase),                    
                    TargetObjectType = targetObjectType,
                    IsDefault = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IsDefault) == "Y",
                    MinimumVerticalLineLength = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.VerticalLineRmvl, 0),
                    CapturePages = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.CapturePages),
                    MinimumHorizontalLineLength = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.MinHorizntlLgt, 0),
                    MaximumPixelWidth = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.MaxPixelWidth, 0),
                    MaximumPixelHeight = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.MaxPixelHeight, 0),
                    MaximumPixelCount = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.MaxPixelCount, 0),
                    LastExportDate = dbRow.IsNull(QUALAROConfig.ADRPROFILES.LastExportDate) ? DateTime.MinValue : dbRow.Get<DateTime>(QUALAROConfig.ADRPROFILES.LastExportDate),
                    LastExportTime = dbRow.IsNull(QUALAROConfig.ADRPROFILES.LastExportTime) ? (short)0 : dbRow.Get<short>(QUALAROConfig.ADRPROFILES.LastExportTime),
                    AsDefault = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.AsDefault) == "Y",
                    UseItemFuzzySearch = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.ItemFuzzy) == "Y",
                    ItemFuzzySearchIncludeBpCatalog = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IfBpCatalog) == "Y",
                    ItemFuzzySearchIncludeItemMaster = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IfItmMaster) == "Y",
                    ItemFuzzySearchIncludeManufacturerCode = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IfMnfctCode) == "Y",
                    ItemFuzzySearchIncludeItemBarcode = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.IfBarcode) == "Y",
                    ItemExportMode = dbRow.Get(QUALAROConfig.ADRPROFILES.ItemExportMode, AdcItemExportModes.ItemCode),
                    UserCodeOwner = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.UserCodeOwner),
                    UserGroupOwner = dbRow.Get<int>(QUALAROConfig.ADRPROFILES.UserGrpOwner, 0),
                    SapRecType = dbRow.Get(QUALAROConfig.ADRPROFILES.SapRecTyp, QUALAROConfig.ADRPROFILES.SapRecTyps.None),
                    JournalMemo = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.JrnlMemo),
                    DueDateMode = dbRow.Get(QUALAROConfig.ADRPROFILES.DueDateMode, QUALAROConfig.ADRPROFILES.DueDateModes.SAPDefault),
                    DocDateMode = dbRow.Get(QUALAROConfig.ADRPROFILES.DocDateMode, QUALAROConfig.ADRPROFILES.DocDateModes.RecognitionDateUpdated),
                    BaseReferenceField = ValidValue.FromDb<QUALAROConfig.ADRPROFILES.ReferenceFields>(dbRow.Get<string>(QUALAROConfig.ADRPROFILES.ReferenceField)),
                    CustomBaseReferenceField = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.CstmBaseRef),
                    UserNameOwner = dbRow.Get<string>("UserNameOwner"),
                    PackageData = new PackageData
                    {
                        Code = dbRow.Get<string>("PackageCode"),
                        Name = dbRow.Get<string>("PackageName"),
                        FileData = dbRow.Get<string>("U_FileData"),
                        FileName = dbRow.Get<string>("U_FileName"),
                        Version = dbRow.Get<string>("U_Version"),
                        RecType = dbRow.Get<string>("U_RecType"),
                        IsPrice = dbRow.Get<string>("U_IsPrice"),
                        IsPayment = dbRow.Get<string>("U_IsPaymnt"),
                        SupportedBaseObjectTableNames = baseDocumentTableNames,
                        SupportedTargetObjectTypes = targetObjectTypes,
                        HasQualaroSearchField = dbRow.Get<string>("U_QualaroSrchFld") == "Y",
                        Engine = dbRow.Get(QUALAROConfig.ADRPACKAGES.Engine, QUALAROConfig.ADRPACKAGES.Engines.XSRV),
                        DoTableHeaderSearch = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.TblHdrSrch) == "Y"
                    }
                };

                // Value mappings load once for each profile, so a package shared by several
                // profiles is queried again for each of them. No result from this call is checked
                // here.
                if (loadPackageMappings)
                {
                    LoadPackageValueMappings(profile.PackageData);
                }

                if (loadFieldMappings)
                {
                    // A failure is logged through WrapOrLog and then discarded. The profile is
                    // still added with FieldMappings left unset, and the method as a whole still
                    // reports success.
                    Result<List<QUALAROConfig.ADCFIELDMAPRow>> fieldMappings = LoadPackageFieldMappings(profile.PackageData.Code, profile.Code, false);

                    if (!fieldMappings.Success)
                    {
                        WrapOrLog(fieldMappings);
                    }
                    else
                    {
                        profile.PackageData.FieldMappings = fieldMappings.Value;
                    }
                }

                if (loadFunctionData)
                {
                    // As with field mappings, a failed function load is only logged. The profile
                    // is kept without Functions assigned.
                    Result<List<QUALAROConfig.ADCFUNCTIONSRow>> functionScripts = LoadPackageFunctions(profile.PackageData.Code, profile.Code, false);

                    if (!functionScripts.Success)
                    {
                        WrapOrLog(functionScripts);
                    }
                    else
                    {
                        profile.PackageData.Functions = functionScripts.Value;
                    }
                }

                profiles.Add(profile);
            }

            // The array keeps the query's order, which is by numeric profile code.
            return Result.Wrap(profiles.ToArray());
        }


        /// <summary>
        /// Passes a null package filter and never loads function data. If no profile matches, the
        /// result succeeds with a null Value. If profileCode is empty, the underlying query returns
        /// every profile, and the one with the lowest numeric code is returned. On failure, the
        /// message and exception are copied into a failed result with a null value.
        /// </summary>
        public Result<ProfileData> LoadAdcProfile(bool loadPackageMappings, string profileCode, bool noFileData = false, bool loadFieldMappings = false)
        {
            var profileResults = LoadAdcProfiles(loadPackageMappings, profileCode, null, loadFieldMappings, false, noFileData);

            if (profileResults.Success)
            {
                return Result.Wrap(profileResults.Value.FirstOrDefault());
            }

            return new Result<ProfileData>(null, false, profileResults.Message, profileResults.Exception);
        }

        /// <summary>
        /// Builds a code-to-name map of profiles, limited to one package when adcPackageCode is
        /// non-empty. Here the rows are ordered by Code as text, unlike the numeric cast used
        /// elsewhere in this class.
        /// </summary>
        public Result<Dictionary<string, string>> LoadAdrProfilesValidValues(string adcPackageCode)
        {
            Dictionary<string, string> validValues = new Dictionary<string, string>();

            Query query = @"SELECT [Profile].[Code]
                , [Profile].[Name]                                   
            FROM [@QUALARO_ADRPROFILES] AS [Profile]";

            if (!string.IsNullOrEmpty(adcPackageCode))
            {
                query += " WHERE [Profile].[U_PackageTyp] = ?";
            }

            query += " ORDER BY [Profile].[Code]";

            if (!string.IsNullOrEmpty(adcPackageCode))
            {
                // ODBC binds ? placeholders by position, so the name given to this parameter does
                // not choose its slot.
                query.Param(new OdbcParameter("?Package", adcPackageCode));
            }


            BufferedResultIterator reader = SapDatabase.RunQuery(query);

            if (!reader.Success)
            {
                return LogErrorGetResult(reader, validValues);
            }

            foreach (Row dbRow in reader)
            {
                string code = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Code);
                string name = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Name);

                // Rows with an empty code are skipped. Dictionary.Add would throw if the same code
                // came back twice.
                if (!string.IsNullOrEmpty(code))
                {
                    validValues.Add(code, name);
                }
            }

            return Result.Wrap(validValues);
        }

        /// <summary>
        /// Reads every package, including its file data, ordered by numeric code. U_QualaroSrchFld
        /// and U_TblHdrSrch are not selected, so those properties keep their default values. Unlike
        /// LoadAdcProfiles, Engine is read here with no default value. No mappings or functions are
        /// loaded.
        /// </summary>
        public Result<List<PackageData>> LoadAdcPackages()
        {
            List<PackageData> packages = new List<PackageData>();

            Query query = @"SELECT [Code]
                , [Name]
                , [U_FileName]
                , [U_FileData]
                , [U_Version]
                , [U_RecType]
                , [U_IsPrice]
                , [U_IsPaymnt]
                , [U_SupBseObjs]
                , [U_SupTgtObjs]
                , [U_Engine]
            FROM [@QUALARO_ADRPACKAGES]
            ORDER BY CAST([Code] AS INT)";


            BufferedResultIterator reader = SapDatabase.RunQuery(query);

            if (!reader.Success)
            {
                return LogErrorGetResult(reader, packages);
            }

            foreach (Row dbRow in reader)
            {
                var supportedBaseObjectTableNamesValue = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.SupBseObjs);
                var supportedTargetObjectTypesValue = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.SupTgtObjs);
                var baseDocumentTableNames = Strings.SplitMultiValueStringToStringList(supportedBaseObjectTableNamesValue, ';', true);
                var targetObjectTypes = Strings.SplitMultiValueStringToIntList(supportedTargetObjectTypesValue, ';');


                PackageData package = new PackageData
                {
                    Code = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.S_Code),
                    Name = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.S_Name),
                    FileData = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.FileData),
                    FileName = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.FileName),
                    Version = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.Version),
                    RecType = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.RecType),
                    IsPrice = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.IsPrice),
                    IsPayment = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.IsPaymnt),
                    Engine = dbRow.Get<QUALAROConfig.ADRPACKAGES.Engines>(QUALAROConfig.ADRPACKAGES.Engine),
                    SupportedBaseObjectTableNames = baseDocumentTableNames,
                    SupportedTargetObjectTypes = targetObjectTypes,

                };

                packages.Add(package);
            }

            return Result.Wrap(packages);
        }
        /// <summary>
        /// Same code-to-name shape as LoadAdrProfilesValidValues, but for packages, with no filter
        /// and a numeric sort.
        /// </summary>
        public Result<Dictionary<string, string>> LoadAdcPackagesValidValues()
        {
            Dictionary<string, string> validValues = new Dictionary<string, string>();

            Query query = @"SELECT [Code]
                , [Name]
            FROM [@QUALARO_ADRPACKAGES]
            ORDER BY CAST([Code] AS INT)";

            BufferedResultIterator reader = SapDatabase.RunQuery(query);

            if (!reader.Success)
            {
                return LogErrorGetResult(reader, validValues);
            }

            foreach (Row dbRow in reader)
            {
                string code = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.S_Code);
                string name = dbRow.Get<string>(QUALAROConfig.ADRPACKAGES.S_Name);

                if (!string.IsNullOrEmpty(code))
                {
                    validValues.Add(code, name);
                }
            }

            return Result.Wrap(validValues);
        }

        /// <summary>
        /// Runs two lookups in turn. First it reads the profile code stored for the archive and
        /// file pair, then it reads that profile's package code and base document table. The base
        /// document table is the returned value; the profile and package codes come back through
        /// the out parameters.
        /// </summary>
        public Result<string> GetRecognitionBaseCode(int archiveId, int fileId, out string adcProfileCode, out string adcPackageCode)
        {
            // Both out parameters are set at the start so they hold an empty string on every early
            // return.
            adcProfileCode = string.Empty;
            adcPackageCode = string.Empty;

            Query query = @"SELECT [U_ApRecSetCode] 
            FROM [@QUALARO_DOCRECPRO] 
            WHERE [U_ArchiveId] = ? 
                AND [U_FileId] = ? ";

            query.Param(archiveId.ToOdbc(OdbcType.Int));
            query.Param(fileId.ToOdbc(OdbcType.Int));

            // U_FileId is compared with = ?, so rows whose file id is NULL never match here.
            ScalarResult<string> profileCodeResult = SapDatabase.RunScalarQuery<string>(query);
            if (!profileCodeResult.Success)
            {
                return LogErrorGetResult(profileCodeResult, string.Empty);
            }

            adcProfileCode = profileCodeResult.Value;

            query = @"SELECT [U_PackageTyp]
                , [U_AdrDoc] 
            FROM [@QUALARO_ADRPROFILES] 
            WHERE [Code] = ?";

            // The same Query object is reused. Without clearing, the two integer parameters from
            // the first lookup would still come before the profile code.
            query.ClearParams();
            query.Param(adcProfileCode.ToOdbc(OdbcType.NVarChar));

            BufferedResultIterator reader = SapDatabase.RunQuery(query);

            // A missing profile row is treated as a failure. In that case adcProfileCode keeps the
            // code found by the first lookup, while adcPackageCode stays empty.
            if (!reader.Success || reader.RowCount == 0)
            {
                return LogErrorGetResult(reader, string.Empty);
            }

            Row rowResult = reader.First();

            adcPackageCode = rowResult.Get<string>("U_PackageTyp");

            return Result.Wrap(rowResult.Get<string>("U_AdrDoc"));
        }

        /// <summary>
        /// Returns every profile as code, name and raw target object type text, in numeric code
        /// order.
        /// </summary>
        [Obsolete("Use New GetAdcProfileNames with no parameter thanks.")]
        public Result<List<(string code, string name, string targetObjectType)>> LoadAdcProfileNames(bool onlyLicensed)
        {
            List<(string code, string name, string targetObjectType)> profileNames = new List<(string code, string name, string targetObjectType)>();

            Query query = @"SELECT [Code]
                , [Name] 
                , [U_TrgObjTyp]
            FROM [@QUALARO_ADRPROFILES]
            ORDER BY CAST([Code] AS INT)";


            BufferedResultIterator reader = SapDatabase.RunQuery(query);
            if (!reader.Success)
            {
                return LogErrorGetResult(reader, profileNames);
            }

            foreach (Row dbRow in reader)
            {
                string code = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Code);
                string name = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Name);
                string targetObjectType = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.TrgObjTyp);

                profileNames.Add((code, name, targetObjectType));
            }

            return Result.Wrap(profileNames);
        }

        /// <summary>
        /// The join adds each profile's package engine, so profiles without a matching package are
        /// left out. onlyActive keeps only rows whose U_IsActive is "Y". Sorting by engine first
        /// and then by numeric code groups the list by engine. The engine read uses XSRV as its
        /// default.
        /// </summary>
        public Result<List<(string code, string name, string targetObjectType, QUALAROConfig.ADRPACKAGES.Engines engine)>> GetAdcProfileNames(bool onlyActive)
        {
            List<(string code, string name, string targetObjectType, QUALAROConfig.ADRPACKAGES.Engines engine)> profileNames
                = new List<(string code, string name, string targetObjectType, QUALAROConfig.ADRPACKAGES.Engines engine)>();

            Query query = @"SELECT [Prof].[Code]
                , [Prof].[Name] 
                , [Prof].[U_TrgObjTyp]
                , [Pack].[U_Engine]
            FROM [@QUALARO_ADRPROFILES] [Prof]
            INNER JOIN [@QUALARO_ADRPACKAGES] [Pack] ON [Pack].[Code] = [Prof].[U_PackageTyp]";

            if (onlyActive)
            {
                query.Append(" WHERE [Prof].[U_IsActive] = 'Y'");
            }

            query.Append(" ORDER BY [Pack].[U_Engine], CAST([Prof].[Code] AS INT)");

            BufferedResultIterator reader = SapDatabase.RunQuery(query);
            if (!reader.Success)
            {
                return LogErrorGetResult(reader, profileNames);
            }

            foreach (Row dbRow in reader)
            {
                string code = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Code);
                string name = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.S_Name);
                string targetObjectType = dbRow.Get<string>(QUALAROConfig.ADRPROFILES.TrgObjTyp);
                var engine = dbRow.Get(QUALAROConfig.ADRPACKAGES.Engine, QUALAROConfig.ADRPACKAGES.Engines.XSRV);

                profileNames.Add((code, name, targetObjectType, engine));
            }

            return Result.Wrap(profileNames);
        }

        /// <summary>
        /// archiveId and fileId are ints, so they are formatted straight into the SQL text. ISNULL
        /// turns a NULL file id into 0, so fileId 0 also matches rows with no file id. The cast to
        /// NVARCHAR(50) makes the scalar come back as a string.
        /// </summary>
        public Result<string> GetAdcProfileCodeForArchiveId(int archiveId, int fileId)
        {
            Query query = $@"SELECT CAST([{QUALAROConfig.DOCRECPRO.ApRecSetCode}] AS NVARCHAR(50))
                FROM [@QUALARO_DOCRECPRO] 
                WHERE [{QUALAROConfig.DOCRECPRO.ArchiveId}] = {archiveId}
                    AND ISNULL([{QUALAROConfig.DOCRECPRO.FileId}], 0) = {fileId}";

            return WrapOrLogScalar(SapDatabase.RunScalarQuery<string>(query));
        }

        /// <summary>
        /// Only inserts; it never updates an existing profile, and it ignores any Code set on
        /// adcProfileData. The new code is computed inside the INSERT: 0 for an empty table,
        /// otherwise the highest numeric code plus one. For example, existing codes 0, 1 and 5 give
        /// 6. If MAX yields NULL while rows exist, COALESCE makes the code 1.
        /// </summary>
        public Result SaveAdcProfile(ProfileData adcProfileData)
        {
            Query query = @"INSERT INTO [@QUALARO_ADRPROFILES] 
                ([Code]
                    , [Name]
                    , [U_AdrDoc]
                    , [U_PackageTyp]
                    , [U_IsPurchase]
                    , [U_TrgObjTyp]
                    , [U_IsDefault]
                    , [U_VerticalLineRmvl]
                    , [U_CapturePages]
                    , [U_MinHorizntlLgt]
                    , [U_MaxPixelWidth]
                    , [U_MaxPixelHeight]
                    , [U_MaxPixelCount]
                    , [U_AsDefault]
                    , [U_ItemFuzzy]
                    , [U_IfBpCatalog]
                    , [U_IfItmMaster]
                    , [U_IfBarcode]
                    , [U_IfMnfctCode]
                    , [U_ItemExportMode]
                    , [U_UserCodeOwner]
                    , [U_UserGrpOwner]
                    , [U_SapRecTyp]
                    , [U_IsActive]
                    , [U_JrnlMemo]
                    , [U_DocDateMode]
                    , [U_DueDateMode]
                    , [U_ReferenceField]
                    , [U_CstmBaseRef]
                ) 
                VALUES
                ((SELECT CASE WHEN COUNT(1) = 0 THEN 0 ELSE COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 END FROM [@QUALARO_ADRPROFILES])
                , ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

            // Values bind by position and must follow the column list exactly. Note that
            // U_IfBarcode comes before U_IfMnfctCode there, and U_DocDateMode before
            // U_DueDateMode. Flags are written as "Y"/"N", which LoadAdcProfiles reads back. Enums
            // are stored through ToInt or ToDb, and an empty base document table name is stored as
            // NULL.
            query.AddParams(
                adcProfileData.Name,
                adcProfileData.BaseDocumentTableName.IsNullOrEmpty() ? null : adcProfileData.BaseDocumentTableName,
                adcProfileData.PackageData.Code,
                adcProfileData.IsPurchase,
                adcProfileData.TargetObjectType,
                adcProfileData.IsDefault ? "Y" : "N",
                adcProfileData.MinimumVerticalLineLength,
                adcProfileData.CapturePages,
                adcProfileData.MinimumHorizontalLineLength,
                adcProfileData.MaximumPixelWidth,
                adcProfileData.MaximumPixelHeight,
                adcProfileData.MaximumPixelCount,
                adcProfileData.AsDefault ? "Y" : "N",
                adcProfileData.UseItemFuzzySearch ? "Y" : "N",
                adcProfileData.ItemFuzzySearchIncludeBpCatalog ? "Y" : "N",
                adcProfileData.ItemFuzzySearchIncludeItemMaster ? "Y" : "N",
                adcProfileData.ItemFuzzySearchIncludeItemBarcode ? "Y" : "N",
                adcProfileData.ItemFuzzySearchIncludeManufacturerCode ? "Y" : "N",
                adcProfileData.ItemExportMode.ToInt(),
                adcProfileData.UserCodeOwner,
                adcProfileData.UserGroupOwner,
                adcProfileData.SapRecType.ToInt(),
                adcProfileData.IsActive ? "Y" : "N",
                adcProfileData.JournalMemo,
                adcProfileData.DocDateMode.ToInt(),
                adcProfileData.DueDateMode.ToInt(),
                adcProfileData.BaseReferenceField.ToDb(),
                adcProfileData.CustomBaseReferenceField
            );

            // The result of the non-query is wrapped, or logged if it failed, and then returned.
            return WrapOrLog(SapDatabase.RunNonQuery(query));
        }
    }
}
