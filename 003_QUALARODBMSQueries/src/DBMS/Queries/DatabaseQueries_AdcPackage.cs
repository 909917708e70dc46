/*
 * Reads and writes the mapping data attached to ADC packages in the SAP database: value mappings,
 * field mappings and function rows, plus package lookup and deletion. Rows whose profile code is
 * "-1" act as package-level defaults. The load methods return those defaults after the profile's
 * own rows, with their S_Code cleared. The save methods choose insert or update for each row by
 * whether S_Code is empty, all inside one transaction. The ...ByPackageCode methods tie these
 * together: they load the existing rows for each of the package's profiles plus "-1", merge the
 * incoming rows in, and pass the merged list to the save methods.
 */
using QUALARO.Globals.SAP;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using PackageValueMapping = QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig.ADRPCKGVLMPSRow;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Appends one ADRPCKGVLMPS row per database row, ordered by Code, to
        /// packageData.PackageValueMappings, taking U_Name as Name and U_Value as Value. The list
        /// is created only when a first row arrives, so with no rows a null list stays null. Rows
        /// already in the list are kept, so a second call adds the same entries again.
        /// </summary>
        public Result LoadPackageValueMappings(PackageData packageData)
        {
            Query SELECT_LINE =
                @"SELECT [Code]
                    , [Name]
                    , [U_Name]
                    , [U_Value]
                    , [U_PackageCode]
                FROM [@QUALARO_ADRPCKGVLMPS] 
                WHERE [U_PackageCode] = ?
                ORDER BY [Code]";

            // The single positional ? placeholder is bound to packageData.Code.
            SELECT_LINE.Param(new OdbcParameter("@PackageCode", packageData.Code));

            BufferedResultIterator valueMappings = SapDatabase.RunQuery(SELECT_LINE);

            // On a failed query nothing is added to packageData and the wrapped failure is
            // returned.
            if (!valueMappings.Success)
            {
                return WrapOrLog(valueMappings);
            }

            foreach (Row valueMappingsRow in valueMappings)
            {
                string code = valueMappingsRow.Get<string>("Code");
                string name = valueMappingsRow.Get<string>("U_Name");
                string value = valueMappingsRow.Get<string>("U_Value");

                if (packageData.PackageValueMappings is null)
                {
                    packageData.PackageValueMappings = new List<PackageValueMapping>();
                }

                packageData.PackageValueMappings.Add(
                    new PackageValueMapping
                    {
                        S_Code = code,
                        Name = name,
                        Value = value
                    }
                );
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Returns field-mapping rows for one package, either across all profiles or for one
        /// profile together with the "-1" defaults. The rows can be narrowed to a single
        /// U_Direction; a null or empty directionFilter adds no direction condition.
        /// </summary>
        public Result<List<ADCFIELDMAPRow>> LoadPackageFieldMappings(string packageCode, string profileCode, bool ignoreProfileCode, string directionFilter = "")
        {
            string sortOrder = " ORDER BY CAST([U_PackageCode] AS INT), CAST([U_ProfileCode] AS INT), [U_Direction], [U_SortOrder]";

            // Placeholders are positional, so the AddParams calls below must follow the order in
            // which they appear: package code, then profile code when present, then direction.
            Query query = " WHERE [U_PackageCode] = ? " + (ignoreProfileCode ? "" : " AND ([U_ProfileCode] = ? OR [U_ProfileCode] = '-1')");

            if (!Strings.IsNullOrEmpty(directionFilter))
            {
                query += " AND [U_Direction] = ?";
            }

            if (ignoreProfileCode)
            {
                query.AddParams(packageCode);
            }
            else
            {
                query.AddParams(packageCode, profileCode);
            }

            if (!Strings.IsNullOrEmpty(directionFilter))
            {
                query.AddParams(directionFilter);
            }

            // ORDER BY goes after all WHERE conditions and has no placeholder, so the bound
            // parameters still line up. CAST to INT sorts codes numerically, so "-1" defaults come
            // before "2", and "10" comes after "2".
            query += sortOrder;

            QueryResult<List<ADCFIELDMAPRow>> qrResult = SelectAllResultsWhere<ADCFIELDMAPRow>(query);

            if (!qrResult.Success)
            {
                return WrapOrLog(qrResult);
            }

            // When a profile is given, the rows are reordered: the profile's own rows first, then
            // the "-1" defaults. For profile "5" with sorted rows [-1:A, 5:B], the result is [5:B,
            // -1:A], and A's S_Code is emptied.
            if (qrResult.Value.Count > 0 && !ignoreProfileCode)
            {
                List<ADCFIELDMAPRow> assignedFieldMappings = new List<ADCFIELDMAPRow>();
                assignedFieldMappings.AddRange(
                    qrResult.Value.Where(x => x.ProfileCode.Value != "-1")
                );

                // Clearing S_Code makes SavePackageFieldMappings take the insert path for these
                // rows instead of updating the shared default row. This edits the row objects held
                // in qrResult.
                foreach (ADCFIELDMAPRow fieldMap in qrResult.Value.Where(x => x.ProfileCode.Value == "-1"))
                {
                    fieldMap.S_Code = string.Empty;

                    assignedFieldMappings.Add(fieldMap);
                }

                return Result.Wrap(assignedFieldMappings);
            }

            // Reached when the profile is ignored or nothing matched; the list is returned in its
            // SQL order.
            return WrapOrLog(qrResult);
        }

        /// <summary>
        /// Applies the same filtering and reordering as LoadPackageFieldMappings to function rows,
        /// with no direction filter and Name as the last sort key.
        /// </summary>
        public Result<List<ADCFUNCTIONSRow>> LoadPackageFunctions(string packageCode, string profileCode, bool ignoreProfileCode)
        {
            Query query = " WHERE [U_PackageCode] = ? " + (ignoreProfileCode ? "" : " AND ([U_ProfileCode] = ? OR [U_ProfileCode] = '-1')");

            if (ignoreProfileCode)
            {
                query.AddParams(packageCode);
            }
            else
            {
                query.AddParams(packageCode, profileCode);
            }

            string sortOrder = " ORDER BY CAST([U_PackageCode] AS INT), CAST([U_ProfileCode] AS INT), [Name]";

            query += sortOrder;

            QueryResult<List<ADCFUNCTIONSRow>> qrResult = SelectAllResultsWhere<ADCFUNCTIONSRow>(query);

            if (!qrResult.Success)
            {
                return WrapOrLog(qrResult);
            }

            if (qrResult.Value.Count > 0 && !ignoreProfileCode)
            {
                List<ADCFUNCTIONSRow> assignedFunctions = new List<ADCFUNCTIONSRow>();
                assignedFunctions.AddRange(
                    qrResult.Value.Where(x => x.ProfileCode.Value != "-1")
                );

                // As with field mappings, default rows lose their S_Code, so a later save inserts
                // them.
                foreach (ADCFUNCTIONSRow function in qrResult.Value.Where(x => x.ProfileCode.Value == "-1"))
                {
                    function.S_Code = string.Empty;

                    assignedFunctions.Add(function);
                }

                return Result.Wrap(assignedFunctions);
            }

            return WrapOrLog(qrResult);
        }

        /// <summary>
        /// Writes every row in one RunInTransaction call: a row with an empty S_Code is inserted,
        /// otherwise it is updated by its code. The loop stops at the first failed command and
        /// returns that result to RunInTransaction. An empty list leads straight to success.
        /// </summary>
        public Result SavePackageFieldMappings(List<ADCFIELDMAPRow> fieldMappings)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                foreach (ADCFIELDMAPRow fieldMapping in fieldMappings)
                {
                    if (string.IsNullOrEmpty(fieldMapping.S_Code.Value))
                    {
                        CommandResult insertResult = Insert(fieldMapping, transaction);

                        if (!insertResult.Success)
                        {
                            return insertResult;
                        }
                    }
                    else
                    {
                        CommandResult updateResult = Update(fieldMapping, transaction);

                        if (!updateResult.Success)
                        {
                            return updateResult;
                        }
                    }
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Spreads the incoming field mappings onto every profile of the package and onto the "-1"
        /// defaults. If the package has no field mappings at all, the incoming list is first saved
        /// unchanged. After that, each profile's rows are matched against the incoming ones and
        /// updated or added, and everything is written in one final save.
        /// </summary>
        internal Result SavePackageFieldMappingByPackageCode(string packageCode, List<ADCFIELDMAPRow> fieldMappings)
        {
            Result<List<ADCFIELDMAPRow>> rQuery = LoadPackageFieldMappings(packageCode, string.Empty, true, "");

            if (!rQuery.Success)
            {
                return WrapOrLog(rQuery);
            }

            // A non-empty load, or a successful first save below, leaves success true, so the
            // block after it runs on every path that has not already returned.
            bool success = rQuery.Value.Count != 0;

            if (!success)
            {
                Result saveResult = SavePackageFieldMappings(fieldMappings);

                if (!saveResult.Success)
                {
                    return WrapOrLog(saveResult);
                }
                else
                {
                    success = true;
                }
            }

            if (success)
            {
                Result<List<string>> adcProfileCodesResult = GetAdcProfileCodesByPackageCode(packageCode);
                if (!adcProfileCodesResult.Success)
                {
                    return WrapOrLog(adcProfileCodesResult);
                }

                // Distinct drops repeated profile codes, and "-1" is appended so the package
                // defaults get the same treatment as real profiles.
                List<string> adcProfileCodes = adcProfileCodesResult.Value.Distinct().Select(e => e).ToList();
                adcProfileCodes.Add("-1");

                List<ADCFIELDMAPRow> fieldMappingsToSave = new List<ADCFIELDMAPRow>();

                foreach (string profileCode in adcProfileCodes)
                {
                    // Each load returns that profile's rows plus the defaults, with the defaults'
                    // S_Code emptied. Only rows whose ProfileCode equals the current code are
                    // matched below.
                    Result<List<ADCFIELDMAPRow>> rFieldMappingsQuery = LoadPackageFieldMappings(packageCode, profileCode, false);

                    if (!rFieldMappingsQuery.Success)
                    {
                        return WrapOrLog(rFieldMappingsQuery);
                    }

                    foreach (ADCFIELDMAPRow fieldMapping in fieldMappings)
                    {
                        // A match needs the same AdcField, the same AdcCsv and exactly the current
                        // profile code. In the "-1" pass the matched rows come from the load with
                        // their S_Code already empty, so saving them takes the insert path.
                        List<ADCFIELDMAPRow> existingFieldMapping = rFieldMappingsQuery.Value.Where(e => e.AdcField.Value == fieldMapping.AdcField && e.AdcCsv.Value == fieldMapping.AdcCsv.Value && e.ProfileCode.Value == profileCode).ToList();

                        if (existingFieldMapping.Any())
                        {
                            foreach (ADCFIELDMAPRow field in existingFieldMapping)
                            {
                                // Only SortOrder and TrainArea are taken from the incoming
                                // mapping. The existing row keeps its code, direction, SAP field,
                                // query and UDF flags.
                                field.SortOrder = fieldMapping.SortOrder.Value;
                                field.TrainArea = fieldMapping.TrainArea.Value;

                                fieldMappingsToSave.Add(field);
                            }

                            continue;
                        }

                        // With no match for this profile, a new row is built from the incoming
                        // mapping with this profile code swapped in. It keeps the incoming S_Code,
                        // so it is inserted when that code is empty and otherwise saved as an
                        // update of that code.
                        ADCFIELDMAPRow adcFieldMap = new ADCFIELDMAPRow
                        {
                            S_Code = fieldMapping.S_Code,
                            PackageCode = fieldMapping.PackageCode.Value,
                            ProfileCode = profileCode,
                            Direction = fieldMapping.Direction.Value,
                            AdcField = fieldMapping.AdcField.Value,
                            AdcCsv = fieldMapping.AdcCsv.Value,
                            SapField = fieldMapping.SapField.Value,
                            Query = fieldMapping.Query.Value,
                            SortOrder = fieldMapping.SortOrder.Value,
                            TrainArea = fieldMapping.TrainArea.Value,
                            IsHeadUdf = fieldMapping.IsHeadUdf.Value,
                            IsRowUdf = fieldMapping.IsRowUdf.Value
                        };

                        fieldMappingsToSave.Add(adcFieldMap);
                    }
                }

                // The rows for all profiles go into one SavePackageFieldMappings call, so they
                // share a transaction. With nothing queued, no save is made.
                if (fieldMappingsToSave.Count > 0)
                {
                    return WrapOrLog(SavePackageFieldMappings(fieldMappingsToSave));
                }

                return Result.SuccessResult;
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Function counterpart of SavePackageFieldMappings: an empty S_Code inserts, otherwise the
        /// row is updated, and the loop stops at the first failed command inside one transaction.
        /// </summary>
        public Result SavePackageFunctions(List<ADCFUNCTIONSRow> functions)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                foreach (ADCFUNCTIONSRow function in functions)
                {
                    if (string.IsNullOrEmpty(function.S_Code.Value))
                    {
                        CommandResult insertResult = Insert(function, transaction);

                        if (!insertResult.Success)
                        {
                            return insertResult;
                        }
                    }
                    else
                    {
                        CommandResult updateResult = Update(function, transaction);

                        if (!updateResult.Success)
                        {
                            return updateResult;
                        }
                    }
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Function counterpart of SavePackageFieldMappingByPackageCode: saves the new functions
        /// unchanged when the package has none. It then matches by FuncId for each profile and
        /// "-1", updating or adding rows and saving them together.
        /// </summary>
        internal Result SavePackageFunctionsByPackageCode(string packageCode, List<ADCFUNCTIONSRow> newFunctions)
        {
            Result<List<ADCFUNCTIONSRow>> rQuery = LoadPackageFunctions(packageCode, string.Empty, true);

            if (!rQuery.Success)
            {
                return WrapOrLog(rQuery);
            }

            bool success = rQuery.Value.Count != 0;

            if (!success)
            {
                Result saveResult = SavePackageFunctions(newFunctions);

                if (!saveResult.Success)
                {
                    return WrapOrLog(saveResult);
                }
                else
                {
                    success = true;
                }
            }

            if (success)
            {
                Result<List<string>> adcProfileCodesResult = GetAdcProfileCodesByPackageCode(packageCode);
                if (!adcProfileCodesResult.Success)
                {
                    return WrapOrLog(adcProfileCodesResult);
                }

                List<string> adcProfileCodes = adcProfileCodesResult.Value.Distinct().Select(e => e).ToList();
                adcProfileCodes.Add("-1");

                List<ADCFUNCTIONSRow> functionsToSave = new List<ADCFUNCTIONSRow>();

                foreach (string profileCode in adcProfileCodes)
                {
                    Result<List<ADCFUNCTIONSRow>> rFunctionsQuery = LoadPackageFunctions(packageCode, profileCode, false);

                    if (!rFunctionsQuery.Success)
                    {
                        return WrapOrLog(rFunctionsQuery);
                    }

                    foreach (ADCFUNCTIONSRow newFunction in newFunctions)
                    {
                        // Functions match on FuncId and the exact profile code only.
                        List<ADCFUNCTIONSRow> existingField = rFunctionsQuery.Value.Where(e => e.FuncId.Value == newFunction.FuncId.Value && e.ProfileCode.Value == profileCode).ToList();

                        if (existingField.Any())
                        {
                            foreach (ADCFUNCTIONSRow function in existingField)
                            {
                                // Only CanDo is copied onto an existing function; its name and
                                // code stay as loaded.
                                function.CanDo = newFunction.CanDo.Value;

                                functionsToSave.Add(function);
                            }

                            continue;
                        }

                        // The new row takes this pass's profile code and the incoming S_Code,
                        // which decides insert or update when it is saved.
                        ADCFUNCTIONSRow adcFunction = new ADCFUNCTIONSRow
                        {
                            S_Code = newFunction.S_Code,
                            PackageCode = newFunction.PackageCode.Value,
                            ProfileCode = profileCode,
                            S_Name = newFunction.S_Name.Value,
                            CanDo = newFunction.CanDo.Value,
                            FuncId = newFunction.FuncId.Value
                        };

                        functionsToSave.Add(adcFunction);
                    }
                }

                if (functionsToSave.Count > 0)
                {
                    return WrapOrLog(SavePackageFunctions(functionsToSave));
                }

                return Result.SuccessResult;
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Looks up the package Code by its Name with a scalar query. A query failure and a missing
        /// row both return a failed result whose value is an empty string.
        /// </summary>
        public Result<string> GetAdcPackageCodeByName(string packageName)
        {
            Query query = "SELECT [Code] FROM [@QUALARO_ADRPACKAGES] WHERE [Name] = ?";
            query.AddParams(packageName);

            ScalarResult<string> sqResult = SapDatabase.RunScalarQuery<string>(query);

            if (!sqResult.Success)
            {
                return WrapOrLog(sqResult, "");
            }

            string code = sqResult.Value;

            // HasResult tells a query that ran but found no row apart from a failed query; the
            // failure message is fixed text.
            if (!sqResult.HasResult)
            {
                return Result.Fail("Entry not found in Packages", "");
            }
            else
            {
                return Result.Wrap(code);
            }
        }

        /// <summary>
        /// Removes only the package row, outside any transaction. Profiles, logs and mappings that
        /// point at it are left in place; AdvancedAdcPackageDeletion removes those as well.
        /// </summary>
        public Result DeleteAdcPackage(string packageCode)
        {
            Query query = "DELETE FROM [@QUALARO_ADRPACKAGES] WHERE [Code] = ?";
            query.AddParams(packageCode);

            CommandResult cmdResult = SapDatabase.RunNonQuery(query);

            return WrapOrLog(cmdResult);
        }

        /// <summary>
        /// Deletes a package and its dependent rows in one transaction, stopping at the first
        /// failed step. A null or empty code returns success without touching the database.
        /// </summary>
        public Result AdvancedAdcPackageDeletion(string code)
        {
            if (Strings.IsNullOrEmpty(code))
            {
                return Result.SuccessResult;
            }

            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                // Logs are found through a join on the profiles table, so this step must run
                // before the profiles are deleted. Run afterwards, the join would match nothing
                // and the logs would remain.
                Result deleteLogResult = DeleteAdcLogs(code, transaction);
                if (!deleteLogResult.Success) { return deleteLogResult; }

                Result deleteProfileResult = DeleteAdcProfilesByPackage(code, transaction);
                if (!deleteProfileResult.Success) { return deleteProfileResult; }

                Result deleteValueMapping = DeleteAdcPackageValueMappings(code, transaction);
                if (!deleteValueMapping.Success) { return deleteValueMapping; }

                Result deleteFieldMappings = DeleteAdcPackageFieldMappings(code, transaction);
                if (!deleteFieldMappings.Success) { return deleteFieldMappings; }

                // The package row goes last, after the rows that reference its code.
                Result deleteResult = DeleteAdcPackage(code, transaction);
                if (!deleteResult.Success) { return deleteResult; }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Runs the same delete as the public DeleteAdcPackage, but on the caller's transaction.
        /// </summary>
        Result DeleteAdcPackage(string packageCode, Transaction transaction)
        {
            Query cmd = "DELETE FROM [@QUALARO_ADRPACKAGES] WHERE [Code] = ?"
                .AddParams(packageCode);

            CommandResult result = transaction.RunNonQuery(cmd);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Deletes DOCRECPRO rows whose U_ApRecSetCode is the Code of a profile whose U_PackageTyp
        /// equals the package code. The subquery collects those codes first, then the outer DELETE
        /// removes them.
        /// </summary>
        Result DeleteAdcLogs(string packageCode, Transaction transaction)
        {
            Query query = ("DELETE FROM [@QUALARO_DOCRECPRO]"
                + " WHERE [Code] IN"
                + " ("
                + "     SELECT [T0].[Code]"
                + "     FROM [@QUALARO_DOCRECPRO] AS [T0]"
                + "     INNER JOIN [@QUALARO_ADRPROFILES] [Profiles]"
                + "         ON [Profiles].[Code] = [T0].[U_ApRecSetCode]"
                + "     WHERE [Profiles].[U_PackageTyp] = ? "
                + " )")
                .AddParams(packageCode);

            CommandResult result = transaction.RunNonQuery(query);

            return WrapOrLog(result);
        }

        /// <summary>
        /// Forwards to the fuller LoadAdcProfiles overload with both extra flags set to false.
        /// </summary>
        public Result<ProfileData[]> LoadAdcProfiles(bool loadPackageMappings, string profileCode, string package, bool noFileData = false)
        {
            return LoadAdcProfiles(loadPackageMappings, profileCode, package, false, false, noFileData);
        }
    }
}
