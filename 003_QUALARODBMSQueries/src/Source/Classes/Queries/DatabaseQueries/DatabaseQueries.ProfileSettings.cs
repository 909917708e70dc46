using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link;
using System.Collections.Generic;
using QUALARO.Logging;
using System;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Partial class responsible for handling Adress Profile Settings and Queries
    /// </summary>
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Updates the Profile Setting and its related entities based on the provided flags.
        /// </summary>
        /// <param name="profileSettingData">The profile setting data to update.</param>
        /// <param name="considerGlAccounts">Whether to update the G/L accounts.</param>
        /// <param name="considerFreights">Whether to update the freights.</param>
        /// <param name="considerTableHeaders">Whether to update the table headers.</param>
        /// <returns>Returns a Result indicating success or failure with details.</returns>
        public Result UpdateProfileSetting(ProfileSettingData profileSettingData, bool considerGlAccounts = false, bool considerFreights = false, bool considerTableHeaders = false)
        {
            // Validate input to ensure the profile setting data is not null
            if (profileSettingData == null)
            {
                return Result.Fail("No Profile Setting given");
            }

            // Placeholders bind by position: the 28 SET values must be added below in this exact
            // column order, and [Code] for the WHERE clause must be added last.
            Query query = @"UPDATE [@QUALARO_ADRPROFSET]
            SET
                [U_CardCode] = ?
                , [U_AdrPackageCode] = ?
                , [U_AdrProfileCode] = ?
                , [U_Process] = ?
                , [U_RequireBaseDoc] = ?
                , [U_BaseCorrect] = ?
                , [U_ReferenceField] = ?
                , [U_DecimalSeperator] = ?
                , [U_AmountInGrossNet] = ?
                , [U_DfltPrchsItmCde] = ?
                , [U_DfltPrchsItmNme] = ?
                , [U_DfltSalesItmCde] = ?
                , [U_DfltSalesItmNme] = ?
                , [U_ServiceAccount] = ?
                , [U_ServiceDescription] = ?
                , [U_SearchTerm] = ?
                , [U_SapFreight1] = ?
                , [U_SapFreight2] = ?
                , [U_SapFreight3] = ?
                , [U_SinglePriceCalc] = ?
                , [U_AsDefault] = ?
                , [U_UserCodeOwner] = ?
                , [U_UserGrpOwner] = ?
                , [U_BseSrchTyp] = ?
                , [U_CalcFacPrc] = ?
                , [U_CalcFacQty] = ?
                , [U_DfltWhs] = ?
                , [U_CstmBaseRef] = ?
            WHERE [Code] = ?";

            query.Param(profileSettingData.CardCode.ToOdbc());
            query.Param(profileSettingData.AdrPackageCode.ToOdbc());
            query.Param(profileSettingData.AdrProfileCode.ToOdbc());
            query.Param(profileSettingData.Process.ToOdbc());
            query.Param(profileSettingData.BaseDocumentRequired.ToOdbc());
            query.Param(profileSettingData.BaseCorrect.ToOdbc());
            query.Param(profileSettingData.ReferenceField.ToOdbc());
            query.Param(profileSettingData.DecimalSeparator.ToOdbc());
            query.Param(profileSettingData.AmountInGrossNet.ToOdbc());
            query.Param(profileSettingData.DefaultPurchaseItemCode.ToOdbc());
            query.Param(profileSettingData.DefaultPurchaseItemName.ToOdbc());
            query.Param(profileSettingData.DefaultSalesItemCode.ToOdbc());
            query.Param(profileSettingData.DefaultSalesItemName.ToOdbc());
            query.Param(profileSettingData.ServiceAccount.ToOdbc());
            query.Param(profileSettingData.ServiceDescription.ToOdbc());
            query.Param(profileSettingData.BusinessPartnerSearchTerm.ToOdbc());
            // An empty or null freight is stored as "-1" rather than as an empty string. The three
            // freight slots are handled the same way.
            query.Param(string.IsNullOrEmpty(profileSettingData.SapFreight1) ? "-1".ToOdbc() : profileSettingData.SapFreight1.ToOdbc());
            query.Param(string.IsNullOrEmpty(profileSettingData.SapFreight2) ? "-1".ToOdbc() : profileSettingData.SapFreight2.ToOdbc());
            query.Param(string.IsNullOrEmpty(profileSettingData.SapFreight3) ? "-1".ToOdbc() : profileSettingData.SapFreight3.ToOdbc());
            query.Param(profileSettingData.SinglePriceCalculation.ToOdbc());
            // The flag is stored as 'Y'/'N', the same values SetProfileAsDefaultForBusinessPartner
            // writes.
            query.Param(profileSettingData.AsDefault ? "Y".ToOdbc() : "N".ToOdbc());
            query.Param(profileSettingData.UserCodeOwner.ToOdbc());
            query.Param(profileSettingData.UserGroupOwner.ToOdbc());
            query.Param(profileSettingData.BaseSearchType.ToOdbc());
            query.Param(profileSettingData.CalcFacPrc.ToOdbc());
            query.Param(profileSettingData.CalcFacQty.ToOdbc());
            query.Param(profileSettingData.DefaultWarehouse.ToOdbc());
            query.Param(profileSettingData.CustomBaseReferenceField.ToOdbc());
            // This binds the key of the row to update. It has to stay the final parameter to match
            // the WHERE placeholder.
            query.Param(new System.Data.Odbc.OdbcParameter("?Code", profileSettingData.Code));

            // Execute the query to update the main profile setting data in the database
            CommandResult result = SapDatabase.RunNonQuery(query);

            // If the main update fails, return the failure result
            if (!result.Success)
                return result;

            // Update G/L accounts if the flag is set
            if (considerGlAccounts)
            {
                // A non-empty list replaces the stored G/L accounts. A null or empty list removes
                // all of them (see below), so passing no accounts with the flag set clears them.
                if (profileSettingData.AdrGlAccounts?.Count > 0)
                {
                    // Each account is stamped with this setting's code. The replace step deletes
                    // by that code, and the inserts link to this setting.
                    profileSettingData.AdrGlAccounts.ForEach(a => a.AdrProfileSettingCode = profileSettingData.Code);
                    Result glResult = UpdateGlAccountsOfProfileSetting(profileSettingData.AdrGlAccounts);
                    if (!glResult.Success)
                        return glResult;
                }

                // This is the null or empty case. RemoveGlAccounts deletes nothing when Code is
                // itself null or empty.
                if (profileSettingData.AdrGlAccounts == null || profileSettingData.AdrGlAccounts.Count == 0)
                {
                    Result glResult = RemoveGlAccounts(profileSettingData.Code);
                    if (!glResult.Success)
                        return glResult;
                }
            }

            // Update freights if the flag is set
            if (considerFreights)
            {
                if (profileSettingData.AdrFreights?.Count > 0)
                {
                    // Each freight is stamped with this setting's code, for the same reason as the
                    // G/L accounts.
                    profileSettingData.AdrFreights.ForEach(a => a.AdrProfileSettingCode = profileSettingData.Code);
                    Result freightResult = UpdateFreightsOfProfileSetting(profileSettingData.AdrFreights);
                    if (!freightResult.Success)
                        return freightResult;
                }

                if (profileSettingData.AdrFreights == null || profileSettingData.AdrFreights.Count == 0)
                {
                    Result freightResult = RemoveFreights(profileSettingData.Code);
                    if (!freightResult.Success)
                        return freightResult;
                }
            }

            // Update table headers if the flag is set
            if (considerTableHeaders)
            {
                if (profileSettingData.AdcTableHeaders?.Count > 0)
                {
                    // The given headers are removed first and then added or updated from the same
                    // list. A failure in either step stops the update.
                    Result remResult = RemoveAdcTableHeaders(profileSettingData.AdcTableHeaders);
                    if (!remResult.Success)
                        return remResult;
                    remResult = AddUpdateAdcTableHeadersOfProfileSettings(profileSettingData.AdcTableHeaders);
                    if (!remResult.Success)
                        return remResult;
                }
                // With no headers given, every header stored under this setting code is removed.
                if (profileSettingData.AdcTableHeaders == null || profileSettingData.AdcTableHeaders.Count == 0)
                {
                    Result thResult = RemoveAdcTableHeadersOfAdcProfileSettingsCode(profileSettingData.Code);
                    if (!thResult.Success)
                        return thResult;
                }
            }

            // Return success if all operations complete without errors
            return Result.SuccessResult;
        }

        /// <summary>
        /// Removes the Adress Profile Setting with all its children by ProfileSettingData.
        /// </summary>
        /// <param name="profileSettingData">The Adress Profile Setting.</param>
        public Result Remove(ProfileSettingData profileSettingData)
        {
            // Prepare the SQL query to delete the profile setting by code
            Query query = @"DELETE FROM [@QUALARO_ADRPROFSET] WHERE [Code] = ?";
            // A null code is bound as an empty string. The child removals below then do nothing,
            // because they skip a null or empty code.
            query.AddParams(profileSettingData.Code ?? string.Empty);

            // Execute the DELETE operation for the profile setting
            CommandResult delResult = SapDatabase.RunNonQuery(query);

            // If deletion fails, return the failure result
            if (!delResult.Success)
                return delResult;

            // Remove associated G/L accounts
            Result glResult = RemoveGlAccounts(profileSettingData.Code);
            // Each delete runs on its own. If a child removal fails, the parent row is already
            // deleted when the failure is returned.
            if (!glResult.Success)
                return glResult;

            // Remove associated Freights
            Result freightResult = RemoveFreights(profileSettingData.Code);
            if (!freightResult.Success)
                return freightResult;

            // Remove associated Table Headers
            Result thResult = RemoveAdcTableHeadersOfAdcProfileSettingsCode(profileSettingData.Code);
            if (!thResult.Success)
                return thResult;

            // Return success result if all deletions complete successfully.
            return Result.SuccessResult;
        }

        /// <summary>
        /// Retrieves from the server the flag if the prices given are in net or gross values.
        /// </summary>
        /// <param name="cardCode">The Id to search for.</param>
        /// <param name="adrProfileCode">The profile code.</param>
        /// <param name="adrPackageCode">The package code.</param>
        /// <returns>The flag with true for gross and false for net.</returns>
        public ScalarResult<string> GetAdcNetGrossSetting(string cardCode, string adrProfileCode, string adrPackageCode)
        {
            // "N" is the fallback for every early exit and for a failed query.
            string defaultValue = "N";

            if (string.IsNullOrEmpty(cardCode))
            {
                // A missing card code is not an error: the fallback is returned with success set
                // to true.
                return new ScalarResult<string>(defaultValue, true, "No Card code given");
            }

            // Load the table definition to read the column default
            Result<Table> tableResult = TableDefinitionBase.GetTable("@QUALARO_ADRPROFSET");
            // The column default from the table definition is the last fallback of the COALESCE.
            // It is written into the SQL text as a literal, not bound.
            if (!tableResult.Success)
                return new ScalarResult<string>(defaultValue, tableResult.Success, tableResult.Message, tableResult.Exception);

            Table table = tableResult.Value;

            // Assemble the query
            Query query =
                $@"SELECT COALESCE([AP1].[U_AmountInGrossNet]
                , [AP2].[U_AmountInGrossNet]
                , [AP3].[U_AmountInGrossNet]
                , [AP4].[U_AmountInGrossNet]
                , '{table.GetColumn("U_AmountInGrossNet").DefaultValue}')
                FROM [OCRD] 
                LEFT JOIN [@QUALARO_ADRPROFSET] [AP1] ON [AP1].[U_CardCode] = [OCRD].[CardCode] AND [AP1].[U_AdrPackageCode] = ? AND [AP1].[U_AdrProfileCode] = ?
                LEFT JOIN [@QUALARO_ADRPROFSET] [AP2] ON [AP2].[U_CardCode] = [OCRD].[CardCode] AND [AP2].[U_AdrPackageCode] = ? AND [AP2].[U_AdrProfileCode] = '-1' 
                LEFT JOIN [@QUALARO_ADRPROFSET] [AP3] ON [AP3].[U_CardCode] = [OCRD].[CardCode] AND [AP3].[U_AdrPackageCode] = '-1' AND [AP3].[U_AdrProfileCode] = '-1' 
                LEFT JOIN [@QUALARO_ADRPROFSET] [AP4] ON [AP4].[U_CardCode] = '' AND [AP4].[U_AdrPackageCode] = ? AND [AP4].[U_AdrProfileCode] = ?
                WHERE [OCRD].[CardCode] = ?";

            // The order must match the placeholders: package, profile (AP1), package (AP2),
            // package, profile (AP4), card. Null codes are bound as empty strings.
            query.AddParams(
                (adrPackageCode ?? string.Empty).ToOdbc(),
                (adrProfileCode ?? string.Empty).ToOdbc(),
                (adrPackageCode ?? string.Empty).ToOdbc(),
                (adrPackageCode ?? string.Empty).ToOdbc(),
                (adrProfileCode ?? string.Empty).ToOdbc(),
                cardCode.ToOdbc()
            );

            ScalarResult<string> result = SapDatabase.RunScalarQuery<string>(query);

            if (!result.Success)
                return new ScalarResult<string>(defaultValue, false, result.Message, result.Exception, $"{query}");

            return result;
        }

        /// <summary>
        /// Retrieves the reference field based on the given business partner, adress profile, and package.
        /// Reads the value from the QUALARO_ADRPROFSET Table following hierarchical rules.
        /// </summary>
        /// <param name="cardCode">The Card code to filter by.</param>
        /// <param name="adrProfileCode">The AdrProfile Code to filter by.</param>
        /// <param name="adrPackageCode">The AdrPackage Code to filter by.</param>
        /// <returns>
        /// Result of the reference field with an outcome.
        /// </returns>
        public Result<string> GetAdcReferenceField(string cardCode, string adrProfileCode, string adrPackageCode)
        {
            // Assemble the query
            Query query =
                @"SELECT TOP 2 [U_ReferenceField]
                , [Prio] 
            FROM
            (
                SELECT [U_ReferenceField]
                    , 1 AS [Prio] 
                FROM [@QUALARO_ADRPROFSET] 
                WHERE [U_CardCode] = ? 
                    AND [U_AdrPackageCode] = ?
                    AND [U_AdrProfileCode] = ?
                UNION ALL
                SELECT [U_ReferenceField]
                    , 2 AS [Prio] 
                FROM [@QUALARO_ADRPROFSET] 
                WHERE [U_CardCode] = ?
                    AND [U_AdrPackageCode] = ?
                    AND [U_AdrProfileCode] = '-1'
                UNION ALL
                SELECT [U_ReferenceField]
                    , 3 AS [Prio] 
                FROM [@QUALARO_ADRPROFSET]
                WHERE [U_CardCode] = ?
                    AND [U_AdrPackageCode] = '-1' 
                    AND [U_AdrProfileCode] = '-1'
                UNION ALL
                SELECT [U_ReferenceField]
                    , 0 AS [Prio] 
                FROM [@QUALARO_ADRPROFILES]
                WHERE [Code] = ?
            ) AS [RES]
            ORDER BY [RES].[Prio]";

            // The last parameter is the profile code, bound to [@QUALARO_ADRPROFILES].[Code], not
            // to a setting column.
            query.AddParams(
                cardCode.ToOdbc(),
                adrPackageCode.ToOdbc(),
                adrProfileCode.ToOdbc(),
                cardCode.ToOdbc(),
                adrPackageCode.ToOdbc(),
                cardCode.ToOdbc(),
                adrProfileCode.ToOdbc()
            );

            // Run the query and wrap the result
            BufferedResultIterator result = SapDatabase.RunQuery(query);
            if (!result.Success)
                return WrapOrLog<string>(result, "");

            // Extract the reference field and priority from the query result
            Dictionary<int, string> values = new Dictionary<int, string>();
            // Rows are keyed by Prio. A Prio value may appear at most once in the two rows,
            // because Dictionary.Add throws on a repeated key.
            foreach (Row row in result)
                values.Add(row.Get<int>(1, 0), row.Get<string>(0));

            // If there's a valid reference field prioritized, return it
            var value = values.FirstOrDefault(k => k.Key > 0);
            // If no setting row exists, or its value maps to the default ReferenceFields value,
            // the profile's own field (Prio 0) is used. If that is absent too, an empty string is
            // returned.
            if (value.Equals(default(KeyValuePair<int, string>)) || ValidValue.FromDb<ADRPROFSET.ReferenceFields>(value.Value, default) == default(ADRPROFSET.ReferenceFields))
                return WrapOrLog<string>(result, values.ContainsKey(0) ? values[0] : "");

            return WrapOrLog<string>(result, value.Value);
        }

        /// <summary>
        /// Sets all the Profiles of the given Business partner to not default to set the given profile to default for the given business partner
        /// </summary>
        /// <param name="cardCode">The CardCode of the Business Partner to modify</param>
        /// <param name="profileCode">The code of the profile to set as default</param>
        /// <returns>Result of the database selection</returns>
        public Result SetProfileAsDefaultForBusinessPartner(string cardCode, string profileCode)
        {
            // Both updates run through one transaction callback. The first failing step returns
            // its result and stops.
            return WrapOrLog(RunInTransaction(SapDatabase, (transaction) =>
            {
                // Reset has to run before set. In the other order, the reset would clear the 'Y'
                // just written.
                Query resetDefaultQuery = "UPDATE [@QUALARO_ADRPROFSET] SET [U_AsDefault] = 'N' WHERE [U_CardCode] = ?".AddParams(cardCode);
                // If no setting of this card has the given profile code, this matches nothing.
                // Every setting of the card is then left at 'N' and success is still returned.
                Query setDefaultQuery = "UPDATE [@QUALARO_ADRPROFSET] SET [U_AsDefault] = 'Y' WHERE [U_AdrProfileCode] = ? AND [U_CardCode] = ?".AddParams(profileCode, cardCode);

                CommandResult resetDefaultResult = transaction.RunNonQuery(resetDefaultQuery);
                if (!resetDefaultResult.Success)
                    return WrapOrLog(resetDefaultResult);

                CommandResult setDefaultResult = transaction.RunNonQuery(setDefaultQuery);
                if (!setDefaultResult.Success)
                    return WrapOrLog(setDefaultResult);

                return Result.SuccessResult;
            }));
        }

        /// <summary>
        /// Retrieves the G/L accounts for the specified profile from Adress Profile Settings.
        /// </summary>
        /// <param name="profileSettingCode">The code of the profile setting for which to retrieve the G/L accounts.</param>
        /// <returns>A Result containing a list of G/L accounts if successful, otherwise a Result containing the exception.</returns>
        public Result<List<AdcGlAccountData>> GetGlAccountOfProfileSetting(string profileSettingCode)
        {
            List<AdcGlAccountData> entities = new List<AdcGlAccountData>();
            try
            {
                Query query = @"SELECT *
                FROM [@QUALARO_ADRPRFSTACC]
                WHERE [U_AdrProfSetCode] = ?";
                query.Param(profileSettingCode.ToOdbc());

                BufferedResultIterator result = SapDatabase.RunQuery(query);
                // An empty result returns the default value (null), not an empty list. Callers
                // must handle both.
                if (!result.Success || result.RowCount == 0)
                    return WrapOrLog<List<AdcGlAccountData>>(result, default);

                // Columns are read by position from SELECT *: Code, Name, U_AdrProfSetCode,
                // U_AcctCode, U_AcctDscription. Reordering the table columns would shift these
                // fields.
                foreach (Row row in result)
                    entities.Add(new AdcGlAccountData()
                    {
                        Code = row.Get<string>(0),
                        Name = row.Get<string>(1),
                        AdrProfileSettingCode = row.Get<string>(2),
                        AccountCode = row.Get<string>(3),
                        AccountDescription = row.Get<string>(4),
                    });

                return entities.Wrap();
            }
            catch (Exception e)
            {
                Logger.Error("Exception in Loading Adr Profile Setting G/L Accounts for Code " + profileSettingCode, e);
                return new Result<List<AdcGlAccountData>>(null, false, "Exception in Loading Adr Profile Setting G/L Accounts for Code ---" + profileSettingCode + e.Message, e);
            }
        }

        /// <summary>
        /// Adds the provided G/L accounts to the profile setting in Adress Profile Settings.
        /// </summary>
        /// <param name="glAccounts">A list of G/L accounts to add to the profile.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result AddGlAccountsToProfileSetting(List<AdcGlAccountData> glAccounts)
        {
            // An empty Code or Name is replaced by the highest existing numeric Code plus one. For
            // example, existing codes 1 to 7 give 8 for both. Every Code in the table must cast to
            // INT for this subquery to run.
            Query query = @"INSERT INTO [@QUALARO_ADRPRFSTACC]
            (
                [Code]
                , [Name]
                , [U_AdrProfSetCode]
                , [U_AcctCode]
                , [U_AcctDscription]
            )
            VALUES
            (
                COALESCE(NULLIF(?, ''), (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPRFSTACC]))
                , COALESCE(NULLIF(?, ''), (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPRFSTACC]))
                ,?, ?, ?
            )";

            try
            {
                // Rows are inserted one at a time, so each generated code sees the rows inserted
                // before it. A failure part way leaves the earlier rows in place.
                foreach (AdcGlAccountData curr in glAccounts)
                {
                    // A null Code or Name is bound as '' so that NULLIF turns it into NULL and the
                    // generated code applies.
                    query.AddParams(curr.Code ?? string.Empty, curr.Name ?? string.Empty, curr.AdrProfileSettingCode, curr.AccountCode, curr.AccountDescription);
                    CommandResult cResult = SapDatabase.RunNonQuery(query);
                    // Exactly one row must be inserted per account. Anything else counts as a
                    // failure.
                    if (!cResult.Success || cResult.AffectedRows != 1)
                        return LogErrorGetResult<bool>(cResult);
                    // The same Query is reused for every account, so its parameters are cleared
                    // before the next account binds its own.
                    query.ClearParams();
                }

                return Result.SuccessResult;
            }
            catch (Exception exception)
            {
                Logger.Error("Failed adding new Adr Profile Setting G/L Accounts", exception);
                return new Result(false, "Failed adding new Adr Profile Setting G/L Accounts --- " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Updates the G/L accounts for multiple profiles by first clearing old accounts and then adding new ones.
        /// </summary>
        /// <param name="glAccounts">A list of G/L accounts to update.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result UpdateGlAccountsOfProfileSetting(List<AdcGlAccountData> glAccounts)
        {
            // These are the distinct parent codes in the list. All existing accounts of those
            // parents are deleted, and the list is inserted in their place.
            List<string> profileSettingCodes = glAccounts.Select(a => a.AdrProfileSettingCode).Distinct().ToList();

            // With an empty list, no delete runs and the insert loop adds nothing.
            if (profileSettingCodes.Count > 0)
            {
                string removeQuery = @"DELETE FROM [@QUALARO_ADRPRFSTACC]
                    WHERE [U_AdrProfSetCode] IN (";
                // One placeholder is added per parent code. For example, two codes give "IN (?,
                // ?)".
                removeQuery += string.Join(", ", profileSettingCodes.Select(d => "?"));
                removeQuery += ")";

                // A null parent code is bound as an empty string.
                CommandResult deleteResult = SapDatabase.RunNonQuery(removeQuery.AddParams(profileSettingCodes.Select(d => d ?? string.Empty).ToArray()));
                if (!deleteResult.Success)
                    return WrapOrLog(deleteResult);
            }

            Result insertResult = AddGlAccountsToProfileSetting(glAccounts);
            return WrapOrLog(insertResult);
        }

        /// <summary>
        /// Removes all G/L accounts for the specified profile from Adress Profile Settings container.
        /// </summary>
        /// <param name="adrProfileSettingsCode">The code of the profile whose G/L accounts are to be removed.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result RemoveGlAccounts(string adrProfileSettingsCode)
        {
            // A null or empty code deletes nothing and reports success. This keeps rows with an
            // empty parent code from being removed.
            if (!string.IsNullOrEmpty(adrProfileSettingsCode))
            {
                Query query = @"DELETE FROM [@QUALARO_ADRPRFSTACC]
                    WHERE [U_AdrProfSetCode] = ?";
                query.AddParams(adrProfileSettingsCode);

                return SapDatabase.RunNonQuery(query);
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Retrieves the  Freights for the specified profile from Adress Profile Settings.
        /// </summary>
        /// <param name="profileSettingCode">The code of the profile setting for which to retrieve the freights.</param>
        /// <returns>A Result containing a list of freights if successful, otherwise a Result containing the exception.</returns>
        public Result<List<AdcFreightData>> GetFreightsOfProfileSetting(string profileSettingCode)
        {
            List<AdcFreightData> entities = new List<AdcFreightData>();
            try
            {
                Query query = @"SELECT *
                FROM [@QUALARO_ADRPRFSTFRG]
                WHERE [U_AdrProfSetCode] = ?";
                query.Param(profileSettingCode.ToOdbc());

                BufferedResultIterator result = SapDatabase.RunQuery(query);
                // An empty result returns the default value (null), not an empty list.
                if (!result.Success || result.RowCount == 0)
                    return WrapOrLog<List<AdcFreightData>>(result, default);

                // Columns are read by position: Code, Name, U_AdrProfSetCode, U_SapFreightItem,
                // U_SapFreight.
                foreach (Row row in result)
                    entities.Add(new AdcFreightData()
                    {
                        Code = row.Get<string>(0),
                        Name = row.Get<string>(1),
                        AdrProfileSettingCode = row.Get<string>(2),
                        SapFreightItem = row.Get<string>(3),
                        SapFreight = row.Get<string>(4),
                    });

                return entities.Wrap();
            }
            catch (Exception e)
            {
                Logger.Error("Exception in Loading Adr Profile Setting Freights for Code " + profileSettingCode, e);
                return new Result<List<AdcFreightData>>(null, false, "Exception in Loading Adr Profile Setting Freights for Code ---" + profileSettingCode + e.Message, e);
            }
        }

        /// <summary>
        /// Adds the provided  Freights to the profile setting in Adress Profile Settings.
        /// </summary>
        /// <param name="freights">A list of  Freights to add to the profile.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result AddFreightsToProfileSetting(List<AdcFreightData> freights)
        {
            // Code and Name are generated the same way as for G/L accounts, from the highest
            // numeric Code in the freight table.
            Query query = @"INSERT INTO [@QUALARO_ADRPRFSTFRG]
            (
                [Code]
                , [Name]
                , [U_AdrProfSetCode]
                , [U_SapFreightItem]
                , [U_SapFreight]
            )
            VALUES
            (
                COALESCE(NULLIF(?, ''), (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPRFSTFRG]))
                , COALESCE(NULLIF(?, ''), (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPRFSTFRG]))
                ,?, ?, ?
            )";

            try
            {
                foreach (AdcFreightData curr in freights)
                {
                    // A null Code or Name is bound as '' so that the generated code applies. The
                    // Query is reused per freight and cleared after each insert.
                    query.AddParams(curr.Code ?? string.Empty, curr.Name ?? string.Empty, curr.AdrProfileSettingCode, curr.SapFreightItem, curr.SapFreight);
                    CommandResult cResult = SapDatabase.RunNonQuery(query);
                    if (!cResult.Success)
                        return LogErrorGetResult(cResult);
                    // A successful command that did not insert exactly one row is returned as a
                    // failure without logging.
                    if (cResult.AffectedRows != 1)
                        return new Result(false, cResult.Message, cResult.Exception);
                    query.ClearParams();
                }

                return Result.SuccessResult;
            }
            catch (Exception exception)
            {
                Logger.Error("Failed adding new Adr Profile Setting Freights", exception);
                return new Result(false, "Failed adding new Adr Profile Setting Freights --- " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Updates the  Freights for  Freights profiles by first clearing old freights and then adding new ones.
        /// </summary>
        /// <param name="freights">A list of  Freights to update.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result UpdateFreightsOfProfileSetting(List<AdcFreightData> freights)
        {
            // All freights of the distinct parent codes in the list are deleted before the list is
            // inserted. An empty list skips the delete.
            List<string> profileSettingCodes = freights.Select(a => a.AdrProfileSettingCode).Distinct().ToList();

            if (profileSettingCodes.Count > 0)
            {
                string removeQuery = @"DELETE FROM [@QUALARO_ADRPRFSTFRG]
                    WHERE [U_AdrProfSetCode] IN (";
                removeQuery += string.Join(", ", profileSettingCodes.Select(d => "?"));
                removeQuery += ")";

                CommandResult deleteResult = SapDatabase.RunNonQuery(removeQuery.AddParams(profileSettingCodes.Select(d => d ?? string.Empty).ToArray()));
                if (!deleteResult.Success)
                    return WrapOrLog(deleteResult);
            }

            Result insertResult = AddFreightsToProfileSetting(freights);
            return WrapOrLog(insertResult);
        }

        /// <summary>
        /// Removes all Freights for the specified profile from Adress Profile Settings container.
        /// </summary>
        /// <param name="adrProfileSettingsCode">The code of the profile whose freights are to be removed.</param>
        /// <returns>A Result indicating success or failure of the operation.</returns>
        public Result RemoveFreights(string adrProfileSettingsCode)
        {
            // A null or empty code deletes nothing and reports success.
            if (!string.IsNullOrEmpty(adrProfileSettingsCode))
            {
                Query query = @"DELETE FROM [@QUALARO_ADRPRFSTFRG]
                    WHERE [U_AdrProfSetCode] = ?";
                query.AddParams(adrProfileSettingsCode);

                return SapDatabase.RunNonQuery(query);
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Retrieves the  Table headers for the specified profile from Adress Profile Settings.
        /// </summary>
        /// <param name="profileSettingCode">The code of the profile setting for which to retrieve the table headers.</param>
        /// <returns>A Result containing a list of table headers.</returns>
        public Result<List<(ADCPRFSTTHSRow header, string isKey)>> GetAdcTableHeadersOfProfileSetting(string profileSettingCode)
        {
            List<(ADCPRFSTTHSRow, string)> resultTableHeaders = new List<(ADCPRFSTTHSRow, string)>();

            QueryResult<List<ADCPRFSTTHSRow>> tableHeaders = SelectAllResultsWhere<ADCPRFSTTHSRow>(@"WHERE [U_AdcProfSetCode] = ?".AddParams(profileSettingCode));

            foreach (ADCPRFSTTHSRow row in tableHeaders.Value)
            {
                // Every header is returned with its key flag set to "N".
                resultTableHeaders.Add((row, "N"));
            }

            return WrapOrLog(tableHeaders, resultTableHeaders);
        }
    }
}
