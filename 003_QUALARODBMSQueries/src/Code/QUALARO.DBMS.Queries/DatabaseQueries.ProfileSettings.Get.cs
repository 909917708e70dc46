/*
 * Reads and writes rows of the @QUALARO_ADRPROFSET profile-setting table through SapDatabase,
 * binding every value as a positional ODBC parameter. One read path resolves a single settings row
 * through a five-tier fallback inside one SQL statement, enriched with the business partner's
 * currency and with values from the linked profile. A second read path loads a ProfileSettingData
 * for an exact card/package/profile match, can fall back to the card's '-1'/'-1' row, and then
 * attaches GL accounts, freights and ADC table headers. Saving goes through
 * AddUpdateProfileSetting, which finds an existing row by Code or by the card/package/profile
 * triple and then either updates that row or inserts a new one. After an insert,
 * GetProfileSettings reads the new row back to learn its generated Code, and that Code is stamped
 * on the child records before they are added.
 */
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using System;
using System.Data.Odbc;
using System.Linq;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    ///     Database queries defined for easier usage by other plugins
    /// </summary>
    public partial class DatabaseQueries : DatabaseController
    {
        #region GetDefaultProfileSettings
        /// <summary>
        ///     Method to execute query to get Default BP Profile Settings
        ///     Order:
        ///     1. @QUALARO_ADRPROFSET where CardCode, PackageCode, ProfileCode
        ///     2. @QUALARO_ADRPROFSET where CardCode, PackageCode, Profile = '-1'
        ///     3. @QUALARO_ADRPROFSET where CardCode, Package = '-1', Profile = '-1'
        ///     4. @QUALARO_ADRPROFSET where CardCode = '', Package, Profile
        ///     5. Default values of the @QUALARO_ADRPROFSET columns
        /// </summary>
        /// <returns>BufferedResultIterator containing adr profile settings</returns>
        public BufferedResultIterator GetDefaultProfileSettingsBufferedResultIterator(string cardCode, string profileCode, string packageCode)
        {
            // This row instance is used only for its column definitions, whose default values are
            // written as quoted literals into the fifth, always-present fallback tier of the
            // query.
            var adrc = new ADRPROFSETRow();
            // A HANA SELECT of constants needs a FROM clause, so the fallback tier reads from
            // DUMMY there and stays a bare SELECT on other database types. In the outer SELECT, a
            // ReferenceField of 'G' is replaced by the linked profile's own value, or stays 'G'
            // when that is NULL or no profile row joins. An empty or NULL CstmBaseRef is taken
            // from the profile. FatherCard is returned only when FatherType is 'D'. Currency and
            // ISOCurrCod come from the partner row and its currency row, with '' when either is
            // absent.
            var dummyTablePart = SapDatabase.DatabaseType == QualaroDbType.Hana
                                            ? "FROM [DUMMY]" : "";
            // Get profile setting from hierarchy
            var query = (@"SELECT TOP 1 
                    [RES].[Code]
                    , [RES].[U_CardCode]
                    , [RES].[U_AdrPackageCode]
                    , [RES].[U_AdrProfileCode]
                    , [RES].[U_Process] 
                    , [RES].[U_RequireBaseDoc]
                    , [RES].[U_BaseCorrect] 
                    , CASE [RES].[U_ReferenceField] 
                        WHEN 'G' THEN ISNULL([AP].[U_ReferenceField], 'G')
                        ELSE [RES].[U_ReferenceField] 
                    END AS [U_ReferenceField]
                    , [RES].[U_DecimalSeperator] 
                    , [RES].[U_AmountInGrossNet] 
                    , [RES].[U_DfltPrchsItmCde]
                    , [RES].[U_DfltPrchsItmNme]
                    , [RES].[U_DfltSalesItmCde] 
                    , [RES].[U_DfltSalesItmNme]
                    , [RES].[U_ServiceAccount]
                    , [RES].[U_ServiceDescription] 
                    , [RES].[U_SearchTerm] 
                    , [RES].[U_SapFreight1] 
                    , [RES].[U_SapFreight2]
                    , [RES].[U_SapFreight3] 
                    , CASE WHEN [FatherType] = 'D' THEN ISNULL([FatherCard], '') ELSE '' END AS [FatherCard]   
                    , ISNULL([OCRD].[Currency], '') AS [Currency]
                    , ISNULL([OCRN].[ISOCurrCod], '') AS [ISOCurrCod]
                    , [RES].[U_SinglePriceCalc] 
                    , [RES].[U_UserCodeOwner] 
                    , [RES].[U_UserGrpOwner] 
                    , [RES].[U_AsDefault] 
                    , [RES].[U_BseSrchTyp] 
                    , [RES].[U_CalcFacPrc] 
                    , [RES].[U_CalcFacQty] 
                    , [RES].[U_DfltWhs]
                    , ISNULL(NULLIF([RES].[U_CstmBaseRef], ''), [AP].[U_CstmBaseRef]) AS [U_CstmBaseRef]
                    , [RES].[Prio]
            FROM
            (
                SELECT [Code]
                    , [Name]
                    , [U_CardCode]
                    , [U_AdrPackageCode]
                    , [U_AdrProfileCode]
                    , [U_Process]
                    , [U_RequireBaseDoc]
                    , [U_BaseCorrect]
                    , [U_ReferenceField]
                    , [U_DecimalSeperator]
                    , [U_AmountInGrossNet]
                    , [U_DfltPrchsItmCde]
                    , [U_DfltPrchsItmNme]
                    , [U_DfltSalesItmCde]
                    , [U_DfltSalesItmNme]
                    , [U_ServiceAccount]
                    , [U_ServiceDescription]
                    , [U_SearchTerm]
                    , [U_SapFreight1]
                    , [U_SapFreight2]
                    , [U_SapFreight3]
                    , [U_SinglePriceCalc]
                    , [U_UserCodeOwner] 
                    , [U_UserGrpOwner] 
                    , [U_AsDefault] 
                    , [U_BseSrchTyp] 
                    , [U_CalcFacPrc] 
                    , [U_CalcFacQty] 
                    , [U_DfltWhs]
                    , [U_CstmBaseRef]
                    , 1 as [Prio]                             
                FROM [@QUALARO_ADRPROFSET]
                WHERE [U_CardCode] = ?
                    AND [U_AdrPackageCode] = ?
                    AND [U_AdrProfileCode] = ?

                UNION ALL  

                SELECT [Code]
                    , [Name]
                    , [U_CardCode]
                    , [U_AdrPackageCode]
                    , [U_AdrProfileCode]
                    , [U_Process]
                    , [U_RequireBaseDoc]
                    , [U_BaseCorrect]
                    , [U_ReferenceField]
                    , [U_DecimalSeperator]
                    , [U_AmountInGrossNet]
                    , [U_DfltPrchsItmCde]
                    , [U_DfltPrchsItmNme]
                    , [U_DfltSalesItmCde]
                    , [U_DfltSalesItmNme]
                    , [U_ServiceAccount]
                    , [U_ServiceDescription]
                    , [U_SearchTerm]
                    , [U_SapFreight1]
                    , [U_SapFreight2]
                    , [U_SapFreight3]
                    , [U_SinglePriceCalc]
                    , [U_UserCodeOwner] 
                    , [U_UserGrpOwner] 
                    , [U_AsDefault] 
                    , [U_BseSrchTyp] 
                    , [U_CalcFacPrc] 
                    , [U_CalcFacQty] 
                    , [U_DfltWhs]
                    , [U_CstmBaseRef]
	                , 2 as [Prio]
                FROM [@QUALARO_ADRPROFSET]
                WHERE [U_CardCode] = ?
                    AND [U_AdrPackageCode] = ?
                    AND [U_AdrProfileCode] = '-1'

                UNION ALL                 

                SELECT [Code]
                    , [Name]
                    , [U_CardCode]
                    , [U_AdrPackageCode]
                    , [U_AdrProfileCode]
                    , [U_Process]
                    , [U_RequireBaseDoc]
                    , [U_BaseCorrect]
                    , [U_ReferenceField]
                    , [U_DecimalSeperator]
                    , [U_AmountInGrossNet]
                    , [U_DfltPrchsItmCde]
                    , [U_DfltPrchsItmNme]
                    , [U_DfltSalesItmCde]
                    , [U_DfltSalesItmNme]
                    , [U_ServiceAccount]
                    , [U_ServiceDescription]
                    , [U_SearchTerm]
                    , [U_SapFreight1]
                    , [U_SapFreight2]
                    , [U_SapFreight3]
                    , [U_SinglePriceCalc]
                    , [U_UserCodeOwner] 
                    , [U_UserGrpOwner] 
                    , [U_AsDefault] 
                    , [U_BseSrchTyp] 
                    , [U_CalcFacPrc] 
                    , [U_CalcFacQty] 
                    , [U_DfltWhs]
                    , [U_CstmBaseRef]
	                , 3 as [Prio]
                FROM [@QUALARO_ADRPROFSET]
                WHERE [U_CardCode] = ?
                    AND [U_AdrPackageCode] = '-1' 
                    AND [U_AdrProfileCode] = '-1'

                UNION ALL

                SELECT [Code]
                    , [Name]
                    , [U_CardCode]
                    , [U_AdrPackageCode]
                    , [U_AdrProfileCode]
                    , [U_Process]
                    , [U_RequireBaseDoc]
                    , [U_BaseCorrect]
                    , [U_ReferenceField]
                    , [U_DecimalSeperator]
                    , [U_AmountInGrossNet]
                    , [U_DfltPrchsItmCde]
                    , [U_DfltPrchsItmNme]
                    , [U_DfltSalesItmCde]
                    , [U_DfltSalesItmNme]
                    , [U_ServiceAccount]
                    , [U_ServiceDescription]
                    , [U_SearchTerm]
                    , [U_SapFreight1]
                    , [U_SapFreight2]
                    , [U_SapFreight3]
                    , [U_SinglePriceCalc]
                    , [U_UserCodeOwner] 
                    , [U_UserGrpOwner] 
                    , [U_AsDefault] 
                    , [U_BseSrchTyp] 
                    , [U_CalcFacPrc] 
                    , [U_CalcFacQty] 
                    , [U_DfltWhs]
                    , [U_CstmBaseRef]
	                , 4 as [Prio]
                FROM [@QUALARO_ADRPROFSET]
                WHERE [U_CardCode] = ''
                    AND [U_AdrPackageCode] = ?                             
                    AND [U_AdrProfileCode] = ?

                UNION ALL
                
                SELECT '' AS [Code]
                    , '' AS [Name]
                    , '' AS [U_CardCode]
                    , '-1' AS [U_AdrPackageCode]
                    , '-1' AS [U_AdrProfileCode]
                    , '" + adrc.Process.Column.DefaultValue
                    + @"' AS [U_Process]
                    , '" + adrc.RequireBaseDoc.Column.DefaultValue
                    + @"' AS [U_RequireBaseDoc]
                    , '" + adrc.BaseCorrect.Column.DefaultValue
                    + @"' AS [U_BaseCorrect]
                    , '" + adrc.ReferenceField.Column.DefaultValue
                    + @"' AS [U_ReferenceField]
                    , '" + adrc.DecimalSeperator.Column.DefaultValue
                    + @"' AS [U_DecimalSeperator]
                    , '" + adrc.AmountInGrossNet.Column.DefaultValue
                    + @"' AS [U_AmountInGrossNet]
                    , '' AS [U_DfltPrchsItmCde]
                    , '' AS [U_DfltPrchsItmNme]
                    , '' AS [U_DfltSalesItmCde]
                    , '' AS [U_DfltSalesItmNme]
                    , '' AS [U_ServiceAccount]
                    , '' AS [U_ServiceDescription]
                    , '' AS [U_SearchTerm]
                    , '' AS [U_SapFreight1]
                    , '' AS [U_SapFreight2]
                    , '' AS [U_SapFreight3]
                    , '" + adrc.SinglePriceCalc.Column.DefaultValue
                    + @"' AS [U_SinglePriceCalc]
                    , '' AS [U_UserCodeOwner] 
                    , 0 AS [U_UserGrpOwner] 
                    , 'N' AS [U_AsDefault]
                    , '" + adrc.BseSrchTyp.Column.DefaultValue
                    + @"' AS [U_BseSrchTyp]
                    , null AS [U_CalcFacPrc] 
                    , null AS [U_CalcFacQty] 
                    , null AS [U_DfltWhs]
                    , null AS [U_CstmBaseRef]
                    , 5 as [Prio]
                " + dummyTablePart + @"

            ) AS [RES]
            LEFT JOIN [OCRD] AS [OCRD] ON [OCRD].[CardCode] = ?
            LEFT JOIN [OCRN] AS [OCRN] ON [OCRN].[CurrCode] = [OCRD].[Currency] 
            LEFT JOIN [@QUALARO_ADRPROFILES] AS [AP] ON [AP].[Code] = ?
            ORDER BY [RES].[Prio]")
                    .AddParams(cardCode, packageCode, profileCode, cardCode
                        , packageCode, cardCode, packageCode, profileCode
                        , cardCode, profileCode);
            // Each ? is bound by position, so the values must follow the placeholders from top to
            // bottom. Tier 1 takes card, package and profile; tier 2 takes card and package; tier
            // 3 takes card; tier 4 takes package and profile; the OCRD join takes card and the
            // profile join takes profile, ten values in all. Tier 5 always yields a row and TOP 1
            // orders by Prio, so the result holds one row. For example, with no row for this card
            // but a row for '' plus this package and profile, tier 4 (Prio 4) is returned.
            return SapDatabase.RunQuery(query);
        }

        /// <summary>
        ///     Method to execute query to get BP Profile Settings
        /// </summary>
        /// <returns>Adr Profile Settings list</returns>
        /// <param name="cardCode">BP Code</param>
        /// <param name="adrPackageCode">Adr Package Code</param>
        /// <param name="getProfileDefault">
        ///     specifies if default profile settings should be returned,
        ///     if no profile setting for cardcode, package and profile is found
        /// </param>
        public Result<ProfileSettingData> GetProfileSettings(string cardCode, string adrPackageCode
            , string adrProfileCode, bool getProfileDefault
            , out bool foundRow)
        {
            // Set when the data comes from the card-wide '-1'/'-1' row rather than an exact match,
            // which decides below whether Code, package and profile are copied.
            var isDefault = false;
            // Cleared up front so that every early return, including the table-definition failure,
            // reports that no row was found.
            foundRow = false;
            ProfileSettingData profileSettingData = new ProfileSettingData();
            // The table definition supplies the column defaults that are interpolated into the
            // COALESCE fallbacks below, so a NULL stored value reads back as that column's
            // declared default instead of NULL.
            var tableResult = TableDefinitionBase.GetTable("@QUALARO_ADRPROFSET");
            // Without the table definition no query is run, and the error result carries the
            // still-empty ProfileSettingData.
            if (!tableResult.Success)
                return LogErrorGetResult(tableResult, profileSettingData);
            var table = tableResult.Value;
            // Only an exact card/package/profile match qualifies here. NULL text columns become ''
            // or their table default, U_AsDefault becomes 'N', and U_UserGrpOwner becomes 0 so
            // that the integer read below succeeds. U_CardCode and U_CstmBaseRef are not selected,
            // so the CardCode and CustomBaseReferenceField properties are not filled by this
            // method.
            Query query = $@"SELECT [BpProfile].[Code]
                    , COALESCE([BpProfile].[U_AdrPackageCode], '') AS [U_AdrPackageCode]
                    , COALESCE([BpProfile].[U_AdrProfileCode], '') AS [U_AdrProfileCode]
                    , COALESCE([BpProfile].[U_Process], '{table.GetColumn("U_Process").DefaultValue}') AS [U_Process]
                    , COALESCE([BpProfile].[U_RequireBaseDoc], '{table.GetColumn("U_RequireBaseDoc").DefaultValue}') AS [U_RequireBaseDoc]
                    , COALESCE([BpProfile].[U_BaseCorrect], '{table.GetColumn("U_BaseCorrect").DefaultValue}') AS [U_BaseCorrect]
                    , COALESCE([BpProfile].[U_ReferenceField], '{table.GetColumn("U_ReferenceField").DefaultValue}') AS [U_ReferenceField]
                    , COALESCE([BpProfile].[U_DecimalSeperator], '{table.GetColumn("U_DecimalSeperator").DefaultValue}') AS [U_DecimalSeperator]
                    , COALESCE([BpProfile].[U_AmountInGrossNet], '{table.GetColumn("U_AmountInGrossNet").DefaultValue}') AS [U_AmountInGrossNet]
                    , COALESCE([BpProfile].[U_DfltPrchsItmCde], '') AS [U_DfltPrchsItmCde]
                    , COALESCE([BpProfile].[U_DfltPrchsItmNme], '') AS [U_DfltPrchsItmNme]
                    , COALESCE([BpProfile].[U_DfltSalesItmCde], '') AS [U_DfltSalesItmCde]
                    , COALESCE([BpProfile].[U_DfltSalesItmNme], '') AS [U_DfltSalesItmNme]
                    , COALESCE([BpProfile].[U_ServiceAccount], '') AS [U_ServiceAccount]
                    , COALESCE([BpProfile].[U_ServiceDescription], '') AS [U_ServiceDescription]
                    , COALESCE([BpProfile].[U_SearchTerm], '') AS [U_SearchTerm]
                    , COALESCE([BpProfile].[U_SapFreight1], '') AS [U_SapFreight1]
                    , COALESCE([BpProfile].[U_SapFreight2], '') AS [U_SapFreight2]
                    , COALESCE([BpProfile].[U_SapFreight3], '') AS [U_SapFreight3]
                    , COALESCE([BpProfile].[U_SinglePriceCalc], '') AS [U_SinglePriceCalc]
                    , COALESCE([BpProfile].[U_AsDefault], 'N') AS [U_AsDefault]
                    , COALESCE([BpProfile].[U_UserCodeOwner], '') AS [U_UserCodeOwner]
                    , COALESCE([BpProfile].[U_UserGrpOwner], 0) AS [U_UserGrpOwner]
                    , COALESCE([BpProfile].[U_BseSrchTyp], '{table.GetColumn("U_BseSrchTyp").DefaultValue}') AS [U_BseSrchTyp]
                    , COALESCE([BpProfile].[U_CalcFacPrc], '') AS [U_CalcFacPrc]
                    , COALESCE([BpProfile].[U_CalcFacQty], '') AS [U_CalcFacQty]
                    , COALESCE([BpProfile].[U_DfltWhs], '') AS [U_DfltWhs]
                FROM [@QUALARO_ADRPROFSET] AS [BpProfile]
                WHERE [BpProfile].[U_CardCode] = ? 
                    AND [BpProfile].[U_AdrPackageCode] = ? 
                    AND [BpProfile].[U_AdrProfileCode] = ?";
            // The three values are bound in placeholder order: card, package, profile.
            query.Param(new OdbcParameter("?CardCode", cardCode))
                .Param(new OdbcParameter("?Package", adrPackageCode))
                .Param(new OdbcParameter("?Profile", adrProfileCode));

            // The same Query object is reused for the fallback lookup, so its SQL text is built
            // only once.
            var result = SapDatabase.RunQuery(query);
            // A failed query is handled exactly like an empty result: both lead to the fallback or
            // to a null value, never to an error result from this branch.
            if (!result.Success || result.RowCount == 0)
            {
                foundRow = false;
                // Without the fallback option the caller receives a Result wrapping null, and
                // foundRow stays false.
                if (!getProfileDefault)
                    return Result.Wrap<ProfileSettingData>(null);

                // The first three values are removed before rebinding so that the same three
                // placeholders receive the fallback keys instead of accumulating six parameters.
                query.ClearParams();
                // The card is kept while package and profile both become '-1', selecting the
                // card-wide row. For example, card C1 with package P and profile X and no exact
                // row is retried as C1 / -1 / -1.
                query.Param(new OdbcParameter("?CardCode", cardCode))
                    .Param(new OdbcParameter("?Package", "-1"))
                    .Param(new OdbcParameter("?Profile", "-1"));
                result = SapDatabase.RunQuery(query);
                // A failure or empty result on the card-wide lookup also ends without an error.
                if (!result.Success || result.RowCount == 0)
                {
                    foundRow = false;
                    // When neither the exact row nor the card-wide row exists, the result wraps
                    // null.
                    return Result.Wrap<ProfileSettingData>(null);
                }

                // Reaching this point means the card-wide row was found, so its identity columns
                // will not be copied below.
                isDefault = true;
            }

            // Everything from reading the row through the child lookups runs inside this try, so a
            // bad column type or a throwing lookup becomes an error result.
            try
            {
                // The query has no ORDER BY, so if several rows share the same triple, this code
                // does not determine which one is used.
                var row = result.First();
                // The code is read on both paths but is stored only for an exact match.
                string code = row.Get<string>("Code");

                // On the fallback path, Code, AdrPackageCode and AdrProfileCode keep whatever the
                // new ProfileSettingData was constructed with, so the result does not carry the
                // '-1' row's identity. The child lookups below then receive that unchanged Code.
                if (!isDefault)
                {
                    profileSettingData.Code = code;
                    profileSettingData.AdrPackageCode = row.Get<string>("U_AdrPackageCode");
                    profileSettingData.AdrProfileCode = row.Get<string>("U_AdrProfileCode");
                }
                profileSettingData.Process = row.Get<string>("U_Process");
                profileSettingData.BaseDocumentRequired = row.Get<string>("U_RequireBaseDoc");
                profileSettingData.BaseCorrect = row.Get<string>("U_BaseCorrect");
                profileSettingData.ReferenceField = row.Get<string>("U_ReferenceField");
                profileSettingData.DecimalSeparator = row.Get<string>("U_DecimalSeperator");
                profileSettingData.AmountInGrossNet = row.Get<string>("U_AmountInGrossNet");
                profileSettingData.DefaultPurchaseItemCode = row.Get<string>("U_DfltPrchsItmCde");
                profileSettingData.DefaultPurchaseItemName = row.Get<string>("U_DfltPrchsItmNme");
                profileSettingData.DefaultSalesItemCode = row.Get<string>("U_DfltSalesItmCde");
                profileSettingData.DefaultSalesItemName = row.Get<string>("U_DfltSalesItmNme");
                profileSettingData.ServiceAccount = row.Get<string>("U_ServiceAccount");
                profileSettingData.ServiceDescription = row.Get<string>("U_ServiceDescription");
                profileSettingData.BusinessPartnerSearchTerm = row.Get<string>("U_SearchTerm");
                profileSettingData.SapFreight1 = row.Get<string>("U_SapFreight1");
                profileSettingData.SapFreight2 = row.Get<string>("U_SapFreight2");
                profileSettingData.SapFreight3 = row.Get<string>("U_SapFreight3");
                profileSettingData.SinglePriceCalculation = row.Get<string>("U_SinglePriceCalc");
                // Only the exact text "Y" gives true; 'N', '' or any other value gives false.
                profileSettingData.AsDefault = row.Get<string>("U_AsDefault") == "Y";
                profileSettingData.UserCodeOwner = row.Get<string>("U_UserCodeOwner");
                // This integer read depends on the COALESCE to 0 in the query, because a NULL
                // owner group would otherwise reach Get<int>.
                profileSettingData.UserGroupOwner = row.Get<int>("U_UserGrpOwner");
                profileSettingData.BaseSearchType = row.Get<string>("U_BseSrchTyp");
                // These two factors are read as text; the query maps NULL to ''.
                profileSettingData.CalcFacPrc = row.Get<string>("U_CalcFacPrc");
                profileSettingData.CalcFacQty = row.Get<string>("U_CalcFacQty");
                // DefaultWarehouse is the last scalar column; the three child collections are
                // loaded next using the Code set above.
                profileSettingData.DefaultWarehouse = row.Get<string>("U_DfltWhs");
                
                // A failed GL account lookup leaves AdrGlAccounts as constructed and does not fail
                // the load.
                var resultGlAccounts = GetGlAccountOfProfileSetting(profileSettingData.Code);
                // Only a successful lookup replaces the collection, so a failure is silent apart
                // from what the called method logs itself.
                if (resultGlAccounts.Success)
                    profileSettingData.AdrGlAccounts = resultGlAccounts.Value;

                // Get Freights
                var resultFreights = GetFreightsOfProfileSetting(profileSettingData.Code);
                // Freights follow the same rule: they are assigned only on success.
                if (resultFreights.Success)
                    profileSettingData.AdrFreights = resultFreights.Value;
                
                // Get Adc Table Headers
                var resultTableHeaders = GetAdcTableHeadersOfProfileSetting(profileSettingData.Code);
                // ADC table headers are also assigned only on success; their failure does not
                // affect foundRow or the returned value.
                if (resultTableHeaders.Success)
                    profileSettingData.AdcTableHeaders = resultTableHeaders.Value;

                // foundRow is set true for both the exact row and the card-wide fallback row, and
                // only here, so any exception above leaves it false.
                foundRow = true;
                // The wrapped object has been fully populated at this point, including any child
                // collections that loaded successfully.
                return Result.Wrap(profileSettingData);
            }
            catch (Exception ex)
            {
                // Log Exception
                Logger.Error("Failed loading Adr Profile Setting", ex);
                // The error result carries a null value rather than the partly filled
                // ProfileSettingData.
                return LogErrorGetResult<ProfileSettingData>(ex.AsResult("Failed loading Adr Profile Setting"), null);
            }
        }
        #endregion

        /// <summary>
        ///     Adds or Updates Profile Settings
        /// </summary>
        /// <returns>Result</returns>
        /// <param name="profileSettingData">Profile Setting Data</param>
        /// <param name="considerGlAccounts">specifies if glaccounts should be considered</param>
        public Result AddUpdateProfileSetting(ProfileSettingData profileSettingData
            , bool considerGlAccounts, bool considerFreights, bool considerTableHeaders = false)
        {
            // A null argument counts as nothing to save and is reported as success with a message,
            // not as a failure.
            if (profileSettingData == null)
                return new Result(true, "No Profile Setting given");

            // Check if a Profile Setting already exists for BP, Package and Profile
            Query checkQuery = @"SELECT TOP 1 [Code] 
            FROM [@QUALARO_ADRPROFSET] 
            WHERE [Code] = ? 
            OR ([U_CardCode] = ? 
                AND [U_AdrPackageCode] = ? 
                AND [U_AdrProfileCode] = ?)";
            // Null keys become empty strings so that every placeholder receives a value. A row
            // matches either by its Code or by the full card/package/profile triple. For example,
            // data with no Code for card C1, package P and profile X still finds an existing
            // C1/P/X row.
            checkQuery.Param((profileSettingData.Code ?? string.Empty).ToOdbc())
                .Param((profileSettingData.CardCode ?? string.Empty).ToOdbc())
                .Param((profileSettingData.AdrPackageCode ?? string.Empty).ToOdbc())
                .Param((profileSettingData.AdrProfileCode ?? string.Empty).ToOdbc());
            // Only the first column of the TOP 1 row is read, which is the existing row's Code.
            var checkResult = SapDatabase.RunScalarQuery<string>(checkQuery);
            // A failed existence check stops the save before anything is written.
            if (!checkResult.Success)
                return LogErrorGetResult(checkResult);
            
            // A null or empty scalar is treated as no existing row, which sends the save to the
            // insert path.
            if (!string.IsNullOrEmpty(checkResult.Value))
            {
                // Take over code of existing profile setting
                profileSettingData.Code = checkResult.Value;
                // The existing Code is copied onto the data first, so the update targets the row
                // that was found even when only the triple matched. The three consider flags are
                // passed only on this path; the insert path adds whatever child records are
                // present.
                return UpdateProfileSetting(profileSettingData, considerGlAccounts, considerFreights, considerTableHeaders);
            }

            // No existing row matched, so a new row is inserted and its children are added.
            return AddProfileSetting(profileSettingData);
        }
        
        

        /// <summary>
        ///     Adds Profile Settings
        /// </summary>
        /// <returns>Result</returns>
        /// <param name="profileSettingData">Profile Setting Data</param>
        public Result AddProfileSetting(ProfileSettingData profileSettingData)
        {
            // 1. Set Profile Setting itself
            Result result = InsertProfileSetting(profileSettingData);
            // If the insert fails, its result is returned as is and no child records are written.
            if (!result.Success)
                return result;

            // Get Code of Profile Setting
            var getRowResult = GetProfileSettings(profileSettingData.CardCode
                , profileSettingData.AdrPackageCode, profileSettingData.AdrProfileCode, false, out var hasRow);
            
                // The read-back uses the exact triple without fallback, only to learn the Code
                // generated inside the INSERT. If it finds nothing, the children are skipped while
                // the method still returns success.
                if (getRowResult.Success && getRowResult.Value != null)
                {
                    // The generated Code is written back onto the caller's object, so the caller
                    // can see it after the method returns.
                    profileSettingData.Code = getRowResult.Value.Code;
                    // 2. Add corresponding GL Accounts
                    if (profileSettingData.AdrGlAccounts?.Count > 0)
                    {
                        // Each GL account has its Code and Name cleared so that it is stored as a
                        // new record, and it is linked to the new parent Code.
                        foreach (var glAccount in profileSettingData.AdrGlAccounts)
                        {
                            glAccount.Code = string.Empty;
                            glAccount.Name = string.Empty;
                            glAccount.AdrProfileSettingCode = getRowResult.Value.Code;
                        }

                        // The return value of this call is not checked, so a failure to add GL
                        // accounts does not change the overall result.
                        AddGlAccountsToProfileSetting(profileSettingData.AdrGlAccounts);
                    }

                    // 3. Add corresponding Freights
                    if (profileSettingData.AdrFreights?.Count > 0)
                    {
                        // Freights are prepared the same way: their keys are cleared and their
                        // parent is set to the new Code.
                        foreach (var freight in profileSettingData.AdrFreights)
                        {
                            freight.Code = string.Empty;
                            freight.Name = string.Empty;
                            freight.AdrProfileSettingCode = getRowResult.Value.Code;
                        }

                        // As with the GL accounts, the result of adding freights is not inspected.
                        AddFreightsToProfileSetting(profileSettingData.AdrFreights);
                    }

                    // 4. Add corresponding Adc Table Headers if given
                    if (profileSettingData.AdcTableHeaders?.Count > 0)
                    {
                        // Only Item1 of each header tuple is changed: its S_Code is cleared and it
                        // is pointed at the new profile setting.
                        foreach (var adcTableHeader in profileSettingData.AdcTableHeaders)
                        {
                            adcTableHeader.Item1.S_Code = string.Empty;
                            adcTableHeader.Item1.AdcProfSetCode = getRowResult.Value.Code;
                        }

                        // The headers go through the shared add-or-update routine with false as
                        // its second argument, and its result is not inspected.
                        AddUpdateAdcTableHeadersOfProfileSettings(
                            profileSettingData.AdcTableHeaders, false);
                    }
                }


            // Success is returned whenever the insert itself succeeded, whatever happened with the
            // read-back and the child additions.
            return Result.SuccessResult;
        }

        /// <summary>
        ///     Method to execute insert query to add adr profile setting
        /// </summary>
        /// <param name="profileSettingData">Profile Setting Data</param>
        private Result InsertProfileSetting(ProfileSettingData profileSettingData)
        {
            // Exceptions from building the parameters or from running the statement are caught
            // below and turned into a result.
            try
            {
                // Code and Name both take MAX(CAST(Code AS INT)) + 1 over the table within the
                // same statement. Existing codes 1, 2 and 7 give 8, and an empty table gives 0 + 1
                // = 1. Every existing Code must cast to an integer for the statement to run, and
                // both subqueries read the same table, so Code and Name receive the same number.
                Query query = @"INSERT INTO [@QUALARO_ADRPROFSET]
                (
                    [Code]
                    , [Name]
                    , [U_CardCode]
                    , [U_AdrPackageCode]
                    , [U_AdrProfileCode]
                    , [U_Process]
                    , [U_RequireBaseDoc]
                    , [U_BaseCorrect]
                    , [U_ReferenceField]
                    , [U_DecimalSeperator]
                    , [U_AmountInGrossNet]
                    , [U_DfltPrchsItmCde]
                    , [U_DfltPrchsItmNme]
                    , [U_DfltSalesItmCde]
                    , [U_DfltSalesItmNme]
                    , [U_ServiceAccount]
                    , [U_ServiceDescription]
                    , [U_SearchTerm]
                    , [U_SapFreight1]
                    , [U_SapFreight2]
                    , [U_SapFreight3]
                    , [U_SinglePriceCalc]
                    , [U_AsDefault]
                    , [U_UserCodeOwner]
                    , [U_UserGrpOwner]
                    , [U_BseSrchTyp]
                    , [U_CalcFacPrc]
                    , [U_CalcFacQty]
                    , [U_DfltWhs]
                    , [U_CstmBaseRef]
                )
                VALUES
                (
                    (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPROFSET])
                    , (SELECT COALESCE(MAX(CAST([Code] AS INT)), 0) + 1 FROM [@QUALARO_ADRPROFSET])
                    , ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?
                )";
                // Values are bound by position in the column order from U_CardCode onward, so a
                // new column needs its Param at the matching position in this chain. Empty or null
                // SapFreight values are stored as '-1', and AsDefault is stored as 'Y' or 'N'.
                query.Param(profileSettingData.CardCode.ToOdbc())
                    .Param(profileSettingData.AdrPackageCode.ToOdbc())
                    .Param(profileSettingData.AdrProfileCode.ToOdbc())
                    .Param(profileSettingData.Process.ToOdbc())
                    .Param(profileSettingData.BaseDocumentRequired.ToOdbc())
                    .Param(profileSettingData.BaseCorrect.ToOdbc())
                    .Param(profileSettingData.ReferenceField.ToOdbc())
                    .Param(profileSettingData.DecimalSeparator.ToOdbc())
                    .Param(profileSettingData.AmountInGrossNet.ToOdbc())
                    .Param(profileSettingData.DefaultPurchaseItemCode.ToOdbc())
                    .Param(profileSettingData.DefaultPurchaseItemName.ToOdbc())
                    .Param(profileSettingData.DefaultSalesItemCode.ToOdbc())
                    .Param(profileSettingData.DefaultSalesItemName.ToOdbc())
                    .Param(profileSettingData.ServiceAccount.ToOdbc())
                    .Param(profileSettingData.ServiceDescription.ToOdbc())
                    .Param(profileSettingData.BusinessPartnerSearchTerm.ToOdbc())
                    .Param(string.IsNullOrEmpty(profileSettingData.SapFreight1)
                        ? "-1".ToOdbc() : profileSettingData.SapFreight1.ToOdbc())
                    .Param(string.IsNullOrEmpty(profileSettingData.SapFreight2)
                        ? "-1".ToOdbc() : profileSettingData.SapFreight2.ToOdbc())
                    .Param(string.IsNullOrEmpty(profileSettingData.SapFreight3)
                        ? "-1".ToOdbc() : profileSettingData.SapFreight3.ToOdbc())
                    .Param(profileSettingData.SinglePriceCalculation.ToOdbc())
                    .Param(profileSettingData.AsDefault
                        ? "Y".ToOdbc() : "N".ToOdbc())
                    .Param(profileSettingData.UserCodeOwner.ToOdbc())
                    .Param(profileSettingData.UserGroupOwner.ToOdbc())
                    .Param(profileSettingData.BaseSearchType.ToOdbc())
                    .Param(profileSettingData.CalcFacPrc.ToOdbc())
                    .Param(profileSettingData.CalcFacQty.ToOdbc())
                    .Param(profileSettingData.DefaultWarehouse.ToOdbc())
                    .Param(profileSettingData.CustomBaseReferenceField.ToOdbc());
                // The insert runs as a non-query, and no generated key comes back from it, which
                // is why the caller reads the row back afterwards.
                var result = SapDatabase.RunNonQuery(query);
                // WrapOrLog converts the database result into the Result returned to
                // AddProfileSetting.
                return WrapOrLog(result);
            }
            catch (Exception ex)
            {
                // The exception is logged here, and the caller then receives the result that
                // LogExceptionGetResult builds from it.
                Logger.Error("Exception in Saving Adr Profile Settings", ex);
                return LogExceptionGetResult(ex);
            }
        }
    }
}
