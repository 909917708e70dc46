/*
 * Reads and writes ADC profile rows in the profiles table, along with the rows that hang off them.
 * One method updates a single profile and then saves its package field mappings and functions.
 * Others delete a profile and its dependent rows in child-first order, delete every profile of a
 * package, replace the whole profile table, switch the default profile, and load profile settings
 * with their GL accounts, freights and table headers attached. Every method reports through Result
 * values, and failures pass through WrapOrLog. Multi-statement writes run either in a transaction
 * the method opens itself, in one the caller hands in, or through RunInTransaction.
 */
namespace QUALARO.DBMS.Queries
{
    using System.Linq;
    using QUALARO.DBMS.Database;
    using QUALARO.DBMS.Link;
    using QUALARO.DBMS.Link.TableDefinitions;
    using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
    using QUALARO.Globals.Utility;

    public partial class DatabaseQueries
    {
        /// <summary>
        /// Updates one existing profile, found by its Code, and then saves the package's field
        /// mappings and functions if there are any. The parameter array must stay in the same order
        /// as the SET list, with Code added last for the WHERE clause. Booleans are stored as
        /// "Y"/"N" and enums as their integer values.
        /// </summary>
        public Result UpdateAdcProfile(ProfileData adcProfileData)
        {
            var query = (Query)@"UPDATE [@QUALARO_ADRPROFILES] 
            SET [Name] = ?
                , [U_AdrDoc] = ?
                , [U_PackageTyp] = ? 
                , [U_IsPurchase] = ? 
                , [U_TrgObjTyp] = ? 
                , [U_VerticalLineRmvl] = ? 
                , [U_CapturePages] = ? 
                , [U_MinHorizntlLgt] = ? 
                , [U_MaxPixelWidth] = ? 
                , [U_MaxPixelHeight] = ? 
                , [U_MaxPixelCount] = ? 
                , [U_AsDefault] = ? 
                , [U_ItemFuzzy] = ? 
                , [U_IfBpCatalog] = ? 
                , [U_IfItmMaster] = ? 
                , [U_IfBarcode] = ? 
                , [U_IfMnfctCode] = ? 
                , [U_ItemExportMode] = ?
                , [U_UserCodeOwner] = ?
                , [U_UserGrpOwner] = ?
                , [U_SapRecTyp] = ?
                , [U_IsActive] = ?
                , [U_JrnlMemo] = ?
                , [U_DocDateMode] = ?
                , [U_DueDateMode] = ?
                , [U_ReferenceField] = ?
                , [U_CstmBaseRef] = ?
            WHERE [Code] = ?";

            // An empty or null BaseDocumentTableName is stored as NULL rather than as an empty
            // string. Note that the U_VerticalLineRmvl column receives MinimumVerticalLineLength.
            query.AddParams(new object[]{ adcProfileData.Name,
                Strings.IsNullOrEmpty(adcProfileData.BaseDocumentTableName) ? null : adcProfileData.BaseDocumentTableName,
                adcProfileData.PackageData.Code,
                adcProfileData.IsPurchase,
                adcProfileData.TargetObjectType,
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
                Enums.ToInt(adcProfileData.ItemExportMode),
                adcProfileData.UserCodeOwner,
                adcProfileData.UserGroupOwner,
                Enums.ToInt(adcProfileData.SapRecType),
                adcProfileData.IsActive ? "Y" : "N",
                adcProfileData.JournalMemo,
                Enums.ToInt(adcProfileData.DocDateMode),
                Enums.ToInt(adcProfileData.DueDateMode),
                ValidValue.ToDb(adcProfileData.BaseReferenceField, (string)null),
                adcProfileData.CustomBaseReferenceField,
                adcProfileData.Code
            });

            var res = SapDatabase.RunNonQuery(query);

            // Exactly one row must match the Code. For example, a Code that does not exist gives 0
            // affected rows, which is reported as a failure even though the statement itself ran.
            if (res.Success && res.AffectedRows != 1)
            {
                return Result.Fail($"Unexpected Rows were affected {res.AffectedRows}");
            }

            // When the update fails, the field mappings and functions are left untouched, and the
            // result of running the same query through RunQuery is returned instead.
            if (!res.Success)
            {
                var r1 = SapDatabase.RunQuery(query);
                return WrapOrLog(r1);
            }
            
            // Field mappings are saved only when the list is non-null and non-empty. No
            // transaction spans the profile update and these saves.
            if (adcProfileData.PackageData.FieldMappings != null && adcProfileData.PackageData.FieldMappings.Count > 0)
            {
                var r2 = SavePackageFieldMappings(adcProfileData.PackageData.FieldMappings);

                if (!r2.Success)
                {
                    return WrapOrLog(r2);
                }
            }
            
            // Functions follow the same rule: a null or empty list skips the save. The first
            // failing save ends the method with that save's result.
            if (adcProfileData.PackageData.Functions != null && adcProfileData.PackageData.Functions.Count > 0)
            {
                var r2 = SavePackageFunctions(adcProfileData.PackageData.Functions);

                if (!r2.Success)
                {
                    return WrapOrLog(r2);
                }
            }
            
            // Success returns the result of the profile update itself, not the results of the
            // mapping or function saves.
            return WrapOrLog(res);
        }

        /// <summary>
        /// Deletes a profile and all rows that depend on it, one statement at a time. If no
        /// transaction is passed in, the method opens its own at ReadCommitted, sets Commit to
        /// true, clears it if any delete throws, and disposes it in finally. If the caller supplies
        /// a transaction, the method never changes its Commit flag and never disposes it, so the
        /// caller decides the outcome.
        /// </summary>
        public Result DeleteAdcProfile(string adcProfileCode, Transaction transaction = null)
        {
            // This flag is recorded before the transaction variable is reassigned, because the
            // null check alone could not tell the two cases apart afterward.
            bool selfCreatedTransaction = transaction == null;

            if (transaction == null)
            {
                var transactionResult = SapDatabase.GetTransaction(System.Data.IsolationLevel.ReadCommitted);

                if (!transactionResult.Success)
                {
                    return LogErrorGetResult(transactionResult);
                }

                transaction = transactionResult.Value;

                transaction.Commit = true;
            }

            try
            {               
                var query = (Query)@"DELETE FROM [@QUALARO_ADCFIELDMAP]
                WHERE [U_ProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                // Throw() turns a failed Result into an exception, so the first failing delete
                // jumps to the catch block and skips all the remaining deletes.
                transaction.RunNonQuery(query).Throw();

                query = (Query)@"DELETE FROM [@QUALARO_ADCFUNCTIONS]
                WHERE [U_ProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();

                // The three set-child tables are reached only through a join on the profile-set
                // rows. They must therefore be deleted before the profile sets are removed further
                // down; otherwise the join would match nothing and these rows would be left
                // behind.
                query = (Query)@"DELETE T0 
                FROM [@QUALARO_ADRPRFSTFRG] T0
                INNER JOIN [@QUALARO_ADRPROFSET] T1 ON T1.[Code] = T0.[U_AdrProfSetCode]
                WHERE T1.[U_AdrProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();

                query = (Query)@"DELETE T0
                FROM [@QUALARO_ADRPRFSTACC] T0
                INNER JOIN [@QUALARO_ADRPROFSET] T1 ON T1.[Code] = T0.[U_AdrProfSetCode]
                WHERE T1.[U_AdrProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();

                // This table is linked by U_AdcProfSetCode rather than U_AdrProfSetCode, which is
                // the column the two deletes above use.
                query = (Query)@"DELETE T0
                FROM [@QUALARO_ADCPRFSTTHS] T0
                INNER JOIN [@QUALARO_ADRPROFSET] T1 ON T1.[Code] = T0.[U_AdcProfSetCode]
                WHERE T1.[U_AdrProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();
                
                query = (Query)@"DELETE FROM [@QUALARO_ADRPROFSET]
                WHERE [U_AdrProfileCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();

                // Rows here are matched on U_ApRecSetCode against the profile code itself.
                query = (Query)@"DELETE FROM [@QUALARO_DOCRECPRO]
                WHERE [U_ApRecSetCode] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();

                // The profile row is deleted last, after every table that refers to it.
                query = (Query)@"DELETE FROM [@QUALARO_ADRPROFILES]
                WHERE [Code] = ?";
                query.AddParams(new string[]{ adcProfileCode });
                transaction.RunNonQuery(query).Throw();
            }
            catch (System.Exception ex)
            {
                // The Commit flag is withdrawn only for a transaction this method created; a
                // caller's transaction keeps whatever flag the caller set.
                if (selfCreatedTransaction)
                {
                    transaction.Commit = false;
                }

                return WrapOrLog(ex.AsResult());
            }
            finally
            {
                if (selfCreatedTransaction && transaction != null)
                {
                    transaction.Dispose();
                }
            }
            
            return Result.SuccessResult;
        }

        /// <summary>Deletes all ADC profiles that use the given package.</summary>
        /// <param name="packageCode">The package to be used.</param>
        private Result DeleteAdcProfilesByPackage(string packageCode, Transaction transaction)
        {
            var res = GetAdcProfileCodesByPackageCode(packageCode, transaction);

            if (!res.Success)
            {
                return res;
            }

            foreach (var c in res.Value)
            {
                var subRes = DeleteAdcProfile(c, transaction);

                if (!subRes.Success)
                {
                    return subRes;
                }
            }

            return Result.SuccessResult;
        }

        /// <summary>Gets the codes of all ADC profiles that use the given package.</summary>
        /// <param name="packageCode">The package to be used.</param>
        public Result<System.Collections.Generic.List<string>> GetAdcProfileCodesByPackageCode(string packageCode, Transaction transaction = null)
        {            
            var codes = new System.Collections.Generic.List<string>();

            var q = @"SELECT [Code] FROM [@QUALARO_ADRPROFILES] WHERE [U_PackageTyp] = ?".AddParams(
                new string[]{ packageCode }
            );
            
            BufferedResultIterator resultIterator;

            if (transaction != null)
            {
                resultIterator = transaction.RunQuery(q);                
            }
            else 
            {
                resultIterator = SapDatabase.RunQuery(q);
            }
            
            if (!resultIterator.Success)
            {
                // On failure, the empty list is returned together with the wrapped failure, so
                // callers always receive a non-null list.
                return WrapOrLog(resultIterator, codes); // Still return empty list
            }

            foreach (var row in resultIterator)
            {
                // A NULL Code comes back as null and is still added to the list.
                codes.Add(row.Get("Code", default(string)));
            }

            return Result.Wrap(codes);
        }

        /// <summary>Deletes package values mappings by package code.</summary>
        /// <param name="packageCode">The codes used.</param>
        private Result DeleteAdcPackageValueMappings(string packageCode, Transaction transaction)
        {
            var q = @"DELETE FROM [@QUALARO_ADRPCKGVLMPS] 
            WHERE [U_PackageCode] = ?".AddParams(packageCode);
            
            var res = transaction.RunNonQuery(q);

            return WrapOrLog(res);
        }

        /// <summary>Deletes field mapping rows for a given package.</summary>
        /// <param name="packageCode">The package to be used.</param>
        /// <param name="transaction">Transaction to use.</param>
        internal Result DeleteAdcPackageFieldMappings(string packageCode, Transaction transaction)
        {                            
            var q = @"DELETE FROM [@QUALARO_ADCFIELDMAP] 
            WHERE [U_PackageCode] = ?".AddParams(packageCode);
            
            var res = transaction.RunNonQuery(q);
            
            return WrapOrLog(res);
        }

        /// <summary>Saves all ADC Profiles.</summary>
        /// <remarks>First clears all entries in the ADRPROFILES table.</remarks>
        /// <param name="adcProfileData">Profile data to be saved.</param>
        public Result SaveAdcProfiles(ProfileData[] adcProfileData)
        {   
            return WrapOrLog(RunInTransaction(SapDatabase, transaction => 
            {
            var query = (Query)@"DELETE FROM [@QUALARO_ADRPROFILES]";
            
            var res = transaction.RunNonQuery(query);

            if (!res.Success)
            {
                return WrapOrLog(res);
            }
            
            // There are 29 columns and 29 placeholders, and they must stay paired with the 29
            // parameters added below. Unlike the update, this insert also writes U_IsDefault.
            query = (Query)@"INSERT INTO [@QUALARO_ADRPROFILES] 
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
                VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ? ,?, ?, ?, ?)";

            // Names are made unique by adding leading underscores. For example, three profiles all
            // named "A" are saved as "A", "_A" and "__A". The renaming is written back into the
            // passed array elements.
            var uniqueNames = new System.Collections.Generic.HashSet<string>();

            for (var i = 0; i < adcProfileData.Length; i++)
            {
                while (uniqueNames.Contains(adcProfileData[i].Name))
                {
                    adcProfileData[i].Name = "_" + adcProfileData[i].Name;
                }

                uniqueNames.Add(adcProfileData[i].Name);

                // The same query object is reused for every row, so the previous row's parameters
                // must be cleared before new ones are added.
                query.ClearParams();
                
                var p = adcProfileData[i];

                query.AddParams(new object[]{ i,
                    p.Name,                     
                    p.BaseDocumentTableName,
                    p.PackageData.Code,
                    p.IsPurchase,
                    p.TargetObjectType,
                    p.IsDefault ? "Y" : "N",
                    p.MinimumVerticalLineLength,
                    p.CapturePages,
                    p.MinimumHorizontalLineLength,
                    p.MaximumPixelWidth,
                    p.MaximumPixelHeight,
                    p.MaximumPixelCount,
                    p.AsDefault ? "Y" : "N",
                    p.UseItemFuzzySearch ? "Y" : "N",
                    p.ItemFuzzySearchIncludeBpCatalog ? "Y" : "N",
                    p.ItemFuzzySearchIncludeItemMaster ? "Y" : "N",
                    p.ItemFuzzySearchIncludeItemBarcode ? "Y" : "N",
                    p.ItemFuzzySearchIncludeManufacturerCode ? "Y" : "N",
                    Enums.ToInt(p.ItemExportMode),
                    p.UserCodeOwner,
                    p.UserGroupOwner,
                    Enums.ToInt(p.SapRecType),
                    p.IsActive ? "Y" : "N",
                    p.JournalMemo,
                    Enums.ToInt(p.DocDateMode),
                    Enums.ToInt(p.DueDateMode),
                    ValidValue.ToDb(p.BaseReferenceField, (string)null),
                    p.CustomBaseReferenceField
                });

                res = transaction.RunNonQuery(query);

                if (!res.Success)
                {
                    return WrapOrLog(res);
                }
            }
            
            return Result.SuccessResult;
            }));
        }

        /// <summary>Sets the profile as the default.</summary>
        /// <remarks>Clears the default flag of all profiles. After that sets the flag for the given profile code only.</remarks>
        /// <param name="profileCode">Profile code to be set as default.</param>
        public Result SetProfileAsDefault(string profileCode)
        {
            // Clears U_AsDefault on every profile and then sets it on the given Code, both in one
            // transaction. The order matters: clearing last would leave no default at all. If the
            // Code matches no row, the second update still succeeds, and afterward no profile is
            // the default.
            return WrapOrLog(RunInTransaction(SapDatabase, transaction => 
            {
                var disableAllDefaultsQuery = (Query)"UPDATE [@QUALARO_ADRPROFILES] SET [U_AsDefault] = 'N'";
                var enableDefaultQuery = @"UPDATE [@QUALARO_ADRPROFILES] SET [U_AsDefault] = 'Y' WHERE [Code] = ?"
                    .AddParams(profileCode);

                var disableAllDefaultsRes = transaction.RunNonQuery(disableAllDefaultsQuery);

                if (!disableAllDefaultsRes.Success)
                {
                    return WrapOrLog(disableAllDefaultsRes);
                }

                var enableDefaultRes = transaction.RunNonQuery(enableDefaultQuery);

                if (!enableDefaultRes.Success)
                {
                    return WrapOrLog(enableDefaultRes);
                }

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Returns the Code of a profile marked as default. A failed query or zero matching rows
        /// gives an empty string. Without an ORDER BY, the first row that is read is returned if
        /// several rows are flagged.
        /// </summary>
        public Result<string> GetProfileAsDefaultResult()
        {
            var q = (Query)"SELECT [Code] FROM [@QUALARO_ADRPROFILES] WHERE [U_AsDefault] = 'Y'";
            var res = SapDatabase.RunQuery(q);

            if (!res.Success || res.RowCount == 0)
            {
                return WrapOrLog(res, string.Empty);
            }

            var row = res.First();

            // A NULL Code column comes back as null, not as an empty string.
            return WrapOrLog(res, row.Get<string>("Code", null));
        }
        
        /// <summary>Gets profile setting data.</summary>
        public Result<ProfileSettingData> GetDefaultProfileSettings(
            string cardCode, 
            string adrProfileCode, 
            string adrPackageCode, 
            bool emptyCode = false)
        {
            var data = new ProfileSettingData();

            // Only the first row of the iterator is used.
            var resultIterator = GetDefaultProfileSettingsBufferedResultIterator(cardCode, adrProfileCode, adrPackageCode);
            
            if (!(resultIterator.Success && resultIterator.RowCount > 0))
            {
                // With a failed query or no rows, an empty ProfileSettingData is returned together
                // with the iterator's outcome.
                return WrapOrLog(resultIterator, data); // Still return an empty object          
            }
            
            var row = resultIterator.First();

            // Code is assigned unless emptyCode is set and Prio is above 1. For example, with
            // emptyCode set, a row with Prio 1 still sets Code, while a row with Prio 3 does not.
            // A missing Prio reads as 0, so Code is set.
            if (!emptyCode || row.Get("Prio", 0) <= 1)
            {
                data.Code = row.Get("Code", null as string);
            }

            data.CardCode = row.Get("U_CardCode", null as string);
            data.AdrPackageCode = row.Get("U_AdrPackageCode", null as string);
            data.AdrProfileCode = row.Get("U_AdrProfileCode", null as string);
            data.Process = row.Get("U_Process", null as string);
            data.BaseDocumentRequired = row.Get("U_RequireBaseDoc", null as string);
            data.BaseCorrect = row.Get("U_BaseCorrect", null as string);
            data.ReferenceField = row.Get("U_ReferenceField", null as string);
            data.DecimalSeparator = row.Get("U_DecimalSeperator", null as string);
            data.AmountInGrossNet = row.Get("U_AmountInGrossNet", null as string);

            data.DefaultPurchaseItemCode = row.Get("U_DfltPrchsItmCde", null as string);
            data.DefaultPurchaseItemName = row.Get("U_DfltPrchsItmNme", null as string);
            data.DefaultSalesItemCode = row.Get("U_DfltSalesItmCde", null as string);
            data.DefaultSalesItemName = row.Get("U_DfltSalesItmNme", null as string);
            data.ServiceAccount = row.Get("U_ServiceAccount", null as string);
            data.ServiceDescription = row.Get("U_ServiceDescription", null as string);
            data.BusinessPartnerSearchTerm = row.Get("U_SearchTerm", null as string);
            data.SapFreight1 = row.Get("U_SapFreight1", null as string);
            data.SapFreight2 = row.Get("U_SapFreight2", null as string);
            data.SapFreight3 = row.Get("U_SapFreight3", null as string);
            data.SinglePriceCalculation = row.Get("U_SinglePriceCalc", null as string);
            data.UserCodeOwner = row.Get("U_UserCodeOwner", null as string);
            // UserGroupOwner is read as an integer, with 0 when the value is missing; the other
            // settings are read as strings.
            data.UserGroupOwner = row.Get("U_UserGrpOwner", 0);
            // AsDefault is true only for the exact value "Y"; "N", null or any other value gives
            // false.
            data.AsDefault = row.Get("U_AsDefault", null as string) == "Y";
            data.BaseSearchType = row.Get("U_BseSrchTyp", null as string);
            data.CalcFacQty = row.Get("U_CalcFacQty", null as string);
            data.CalcFacPrc = row.Get("U_CalcFacPrc", null as string);
            data.DefaultWarehouse = row.Get("U_DfltWhs", null as string);
            data.CustomBaseReferenceField = row.Get("U_CstmBaseRef", null as string);
            
            // The three child lookups all use data.Code, so when Code was not assigned above they
            // run with whatever Code the new object holds. A failed lookup is ignored, and that
            // property keeps its existing value.
            var glAccountResult = GetGlAccountOfProfileSetting(data.Code);

            if (glAccountResult.Success)
            {
                data.AdrGlAccounts = glAccountResult.Value;
            }

            var freightsResult = GetFreightsOfProfileSetting(data.Code);

            if (freightsResult.Success)
            {
                data.AdrFreights = freightsResult.Value;
            }

            var adcTableHeadersResult = GetAdcTableHeadersOfProfileSetting(data.Code);

            if (adcTableHeadersResult.Success)
            {
                data.AdcTableHeaders = adcTableHeadersResult.Value;
            }

            // The settings are returned wrapped as a success, even if any of the three child
            // lookups failed.
            return Result.Wrap(data);
        }
    }
}
