/*
 * Reads and writes settings rows, partner profile mappings and freight rows, and builds candidate
 * base-document lines for correcting drafts, as part of the partial DatabaseQueries class over
 * DatabaseController. Settings and freight rows go through the inherited generic Select, Insert
 * and Update helpers. Profile lookups, base-line candidates and business-partner data run
 * hand-built parameterized SQL through SapDatabase.RunQuery. Most methods pass outcomes to
 * WrapOrLog or LogErrorGetResult and hand the caller a Result instead of throwing. Freight
 * replacement deletes and reinserts on one ReadCommitted transaction, and shares the private
 * insert helper with the public bulk insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {
        /// <summary>
        /// Returns the first settings row. If the table is empty, it inserts a new row with code
        /// "-1" and returns that row. If the select fails, it returns a new unsaved row together
        /// with the failure, so callers always get a non-null row object to bind to.
        /// </summary>
        public Result<ADRSETTRow> GetGlobalAdcSettingsOrCreateEmpty()
        {
            var selectResult = SelectAllResults<ADRSETTRow>();

            if (!selectResult.Success)
            {
                return LogErrorGetResult(selectResult, new ADRSETTRow());
            }

            if (selectResult.Value.Count == 0)
            {
                // The new row is keyed "-1". The returned Result takes success, message and
                // exception from the insert, but newSetting itself is returned whether or not the
                // insert worked.
                var newSetting = new ADRSETTRow();
                newSetting.S_Code = "-1";

                var newRecord = Insert(newSetting, true);
                // The value WrapOrLog returns is not used; newRecord alone supplies the outcome
                // passed back below.
                this.WrapOrLog(newRecord);

                return new Result<ADRSETTRow>(newSetting, newRecord.Success, newRecord.Message, newRecord.Exception);
            }

            // If several rows exist, only the first one SelectAllResults returns is used.
            return Result.Wrap(selectResult.Value.FirstOrDefault());
        }

        /// <summary>
        /// Works as an upsert: it tries Update first and falls back to Insert only when the update
        /// succeeded but touched zero rows. A failed update returns at once without trying the
        /// insert.
        /// </summary>
        public Result SaveAdcSettings(ADRSETTRow setting)
        {
            var saveAdcSettings = Update(setting);
            if (!saveAdcSettings.Success)
            {
                return this.WrapOrLog(saveAdcSettings);
            }

            if (saveAdcSettings.AffectedRows == 0)
            {
                // The insert result replaces the update result, so the status returned below
                // reflects the insert.
                saveAdcSettings = Insert(setting, true);
            }

            return this.WrapOrLog(saveAdcSettings);
        }

        /// <summary>
        /// Null or empty input returns an empty string without calling Crypto, so an unset secret
        /// stays empty rather than being encrypted. Encrypt and decrypt must pass the same key for
        /// values to round-trip.
        /// </summary>
        public Result<string> EncryptClientSecret(string secret)
        {
            if (Strings.IsNullOrEmpty(secret))
            {
                return Result.Wrap(string.Empty);
            }

            return Crypto.EncryptString(secret, "<encryption-key>");
        }

        /// <summary>
        /// Mirrors EncryptClientSecret. Null or empty input yields an empty string; otherwise it
        /// decrypts with the same key that EncryptString receives.
        /// </summary>
        public Result<string> DecryptClientSecret(string encryptedSecret)
        {
            if (Strings.IsNullOrEmpty(encryptedSecret))
            {
                return Result.Wrap(string.Empty);
            }

            return Crypto.DecryptString(encryptedSecret, "<encryption-key>");
        }

        /// <summary>
        /// Finds the default profile for a mail address. The union combines global default profiles
        /// (Prio 1, empty CardCode) with partner-specific defaults (Prio 2) for partners whose OCRD
        /// mail, or any OCPR contact mail, matches. Sorting by Prio descending and taking TOP 1
        /// lets a partner default win over a global one. For example, global "G" plus partner "P"
        /// gives rows (2,P),(1,G), so P is returned.
        /// </summary>
        public Result<string> GetDefaultProfileByBpMail(string mailAddress)
        {
            string profileCode = null;

            // The address is bound twice because the statement has two ? placeholders, which ODBC
            // fills by position.
            Query SelectStmt = @"SELECT TOP 1 [ProfileCode]
            FROM
            (
                SELECT 1 AS [Prio]
                    , [T0].[Code] AS [ProfileCode]
                    , '' AS [CardCode]
                FROM [@QUALARO_ADRPROFILES] [T0]
                WHERE [T0].[U_AsDefault] = 'Y'

                UNION ALL

                SELECT DISTINCT 2 AS [Prio]
                    , [T1].[U_AdrProfileCode] AS [ProfileCode]
                    , [OCRD].[CardCode]
                FROM [OCRD]
                LEFT JOIN [OCPR] AS [OCPR] ON [OCPR].[CardCode] = [OCRD].[CardCode]
                LEFT JOIN [@QUALARO_ADRPROFSET] [T1] ON [T1].[U_CardCode] = [OCRD].[CardCode]
                WHERE [T1].[U_AsDefault] = 'Y' 
                    AND ([OCRD].[E_Mail] = ? OR [OCPR].[E_MailL] = ?)
            ) AS [DefaultProfile]
            ORDER BY [Prio] DESC".AddParams(mailAddress, mailAddress);

            var queryResult = SapDatabase.RunQuery(SelectStmt);
            if (queryResult.Success && queryResult.RowCount > 0)
            {
                // profileCode stays null when the query fails or finds no row, so callers must
                // treat null as "no default".
                profileCode = queryResult.First().Get(0, string.Empty);
            }

            return this.WrapOrLog(queryResult, profileCode);
        }

        /// <summary>
        /// Runs the same union as GetDefaultProfileByBpMail but returns every row, partner-specific
        /// (Prio 2) rows first. Global rows carry an empty CardCode. If the query fails, the list
        /// comes back empty.
        /// </summary>
        public Result<List<(int Prio, string CardCode, string ProfileCode)>> GetDefaultProfileByBpMailAllResults(string mailAddress)
        {
            List<(int Prio, string CardCode, string ProfileCode)> resultArray = new List<(int Prio, string CardCode, string ProfileCode)>();

            Query SelectStmt = @"SELECT [Prio]
                , [CardCode]
                , [ProfileCode]
            FROM
            (
                SELECT 1 AS [Prio]
                    , [T0].[Code] AS [ProfileCode]
                    , '' AS [CardCode]
                FROM [@QUALARO_ADRPROFILES] [T0]
                WHERE [T0].[U_AsDefault] = 'Y'

                UNION ALL

                SELECT DISTINCT 2 AS [Prio]
                    , [T1].[U_AdrProfileCode] AS [ProfileCode]
                    , [OCRD].[CardCode]
                FROM [OCRD]
                LEFT JOIN [OCPR] AS [OCPR] ON [OCPR].[CardCode] = [OCRD].[CardCode]
                LEFT JOIN [@QUALARO_ADRPROFSET] [T1] ON [T1].[U_CardCode] = [OCRD].[CardCode]
                WHERE [T1].[U_AsDefault] = 'Y' 
                    AND ([OCRD].[E_Mail] = ? OR [OCPR].[E_MailL] = ?)
            ) AS [DefaultProfile]
            ORDER BY [Prio] DESC".AddParams(mailAddress, mailAddress);

            var queryResult = SapDatabase.RunQuery(SelectStmt);
            if (queryResult.Success)
            {
                foreach (var row in queryResult)
                {
                    // Indexes follow the outer SELECT order (Prio, CardCode, ProfileCode), not the
                    // column order inside the union.
                    resultArray.Add((row.Get(0, 0), row.Get(1, (string)null), row.Get(2, (string)null)));
                }
            }

            return this.WrapOrLog(queryResult, resultArray);
        }

        /// <summary>
        /// For the given card codes, returns each partner profile setting whose search term occurs,
        /// ignoring case, in the dictionary text of archive archiveId. The LIKE pattern is built
        /// per dialect: '+' concatenation for MSSQL, '||' otherwise. Each card code gets its own ?
        /// placeholder. Parameters are bound as archiveId first, then the card codes, matching the
        /// placeholder order in the text. LEN &gt; 0 drops settings without a search term. The
        /// dictionary is cast to NVARCHAR(4000) before UPPER and LIKE.
        /// </summary>
        public Result<List<(string CardCode, string ProfileCode)>> GetDefaultProfileByDictionaryOfCardCodeListAndArchive(List<string> cardCodes, int archiveId)
        {
            List<(string CardCode, string ProfileCode)> resultArray = new List<(string CardCode, string ProfileCode)>();

            Query SelectStmt = (@"SELECT [OCRD].[CardCode]
	            , [T0].[U_AdrProfileCode] AS [ProfileCode]
            FROM [OCRD]
            LEFT JOIN [@QUALARO_ADRPROFSET] [T0] ON [T0].[U_CardCode] = [OCRD].[CardCode]
            INNER JOIN [@QUALARO_ARCHIVE] [T1] ON [T1].[DocEntry] = ? AND UPPER(CAST([T1].[U_Dictionary] AS NVARCHAR(4000))) LIKE "
                + (SapDatabase.DatabaseType == QualaroDbType.Mssql ? @" '%' + UPPER([T0].[U_SearchTerm]) + '%' " : @" '%' || UPPER([T0].[U_SearchTerm]) || '%' ")
                + @"
            WHERE [OCRD].[CardCode] IN ("+ string.Join(", ", cardCodes.Select(c => "?")) +@")                
                AND LEN([T0].[U_SearchTerm]) > 0").AddParams(archiveId, cardCodes);

            var queryResult = SapDatabase.RunQuery(SelectStmt);
            if (queryResult.Success)
            {
                foreach (var row in queryResult)
                {
                    resultArray.Add((row.Get(0, (string)null), row.Get(1, (string)null)));
                }
            }

            return this.WrapOrLog(queryResult, resultArray);
        }

        /// <summary>
        /// Lists the open lines of open documents of objType for cardCode and marks the ones the
        /// given draft lines already reference. LookUp supplies the header and row table names, so
        /// one statement serves every document kind. When showPossible is false and draft lines
        /// exist, only documents those lines reference are listed; otherwise every open document of
        /// the partner is a candidate.
        /// </summary>
        public Result<List<DraftCorrectionBaseLines>> GetDraftCorrectionBaseLinesCandidates(QualaroObjTypes objType, string cardCode, bool showPossible, List<DRF1Row> draftLinesWithBase)
        {

            List<DraftCorrectionBaseLines> resultArray = new List<DraftCorrectionBaseLines>();

            string documentTable = LookUp.GetTableName(objType);
            string documentRowTable = LookUp.GetTableRowName(objType);

            Query selectStatement = @"
            SELECT  [" + documentTable + @"].[ObjType]
                , [" + documentTable + @"].[DocEntry]
                , [" + documentTable + @"].[DocNum]
                , COALESCE([" + documentRowTable + @"].[ItemCode], '') AS [ItemCode]
                , COALESCE([" + documentRowTable + @"].[Dscription], '') AS [Dscription]
                , [" + documentRowTable + @"].[Quantity]
                , [" + documentRowTable + @"].[PriceBefDi]
                , [" + documentRowTable + @"].[DiscPrcnt]
                , COALESCE([" + documentRowTable + @"].[AcctCode], '') AS [AcctCode]
                , [" + documentRowTable + @"].[VatGroup] AS [VatGroup]
                , COALESCE([" + documentRowTable + @"].[OcrCode], '') AS [OcrCode]
                , COALESCE([" + documentRowTable + @"].[OcrCode2], '') AS [OcrCode2]
                , COALESCE([" + documentRowTable + @"].[OcrCode3], '') AS [OcrCode3]
                , COALESCE([" + documentRowTable + @"].[OcrCode4], '') AS [OcrCode4]
                , COALESCE([" + documentRowTable + @"].[OcrCode5], '') AS [OcrCode5]
                , [" + documentRowTable + @"].[LineNum]
                , [" + documentTable + @"].[CardCode]
                , [" + documentTable + @"].[CardName]
                , [" + documentRowTable + @"].[OpenQty]
                , [" + documentTable + @"].[NumAtCard]
                , COALESCE([" + documentRowTable + @"].[SubCatNum], '') AS [SubCatNum]
            FROM [" + documentTable + @"]
            INNER JOIN [" + documentRowTable + @"] ON [" + documentRowTable + @"].[DocEntry] = [" + documentTable + @"].[DocEntry]
            WHERE [" + documentTable + @"].[CardCode] = ? 
                AND [" + documentTable + @"].[DocStatus] = 'O' 
                AND [LineStatus] = 'O' 
            " + (!showPossible && draftLinesWithBase != null && draftLinesWithBase.Any() ? "AND [" + documentTable + @"].[DocEntry] IN (" + string.Join(", ", draftLinesWithBase.Select(b => b.BaseEntry.Value).Distinct()) + ")" : "") + @"
            ORDER BY [" + documentTable + @"].[DocEntry]
                , [" + documentRowTable + @"].[LineNum] ";

            // The card code fills the statement's single ? placeholder.
            selectStatement.AddParams(cardCode);

            var queryResult = SapDatabase.RunQuery(selectStatement);
            // A failed or empty query returns the empty list through WrapOrLog.
            if (!queryResult.Success || queryResult.RowCount == 0)
            {
                return this.WrapOrLog(queryResult, resultArray);
            }

            foreach (var row in queryResult)
            {
                // Indexes match the SELECT column order. COALESCE already turns null text columns
                // into '', so the null defaults matter only for the uncoalesced columns.
                DraftCorrectionBaseLines tempBaseDoc = new DraftCorrectionBaseLines()
                {
                    ObjectType = row.Get(0, (string)null),
                    DocEntry = row.Get(1, 0),
                    DocNum = row.Get(2, 0),
                    ItemCode = row.Get(3, (string)null),
                    ItemDescription = row.Get(4, (string)null),
                    Quantity = row.Get(5, 0m),
                    Price = row.Get(6, 0m),
                    Discount = row.Get(7, 0m),
                    AccountCode = row.Get(8, (string)null),
                    VatGroup = row.Get(9, (string)null),
                    OcrCode = row.Get(10, (string)null),
                    OcrCode2 = row.Get(11, (string)null),
                    OcrCode3 = row.Get(12, (string)null),
                    OcrCode4 = row.Get(13, (string)null),
                    OcrCode5 = row.Get(14, (string)null),
                    LineId = row.Get(15, 0),
                    CardCode = row.Get(16, (string)null),
                    CardName = row.Get(17, (string)null),
                    OpenQuantity = row.Get(18, 0m),
                    NumAtCard = row.Get(19, (string)null),
                    ItemCatalogNumber = row.Get(20, (string)null)
                };


                // A draft line matches a base line when its BaseEntry, its BaseType (compared as a
                // string with the ObjType column) and its BaseLine all equal the base line's
                // values. The first match wins.
                DRF1Row choosenLine = (draftLinesWithBase == null) ? null : draftLinesWithBase.
                        FirstOrDefault(b =>
                            (b.BaseEntry.Value == tempBaseDoc.DocEntry) &&
                            (b.BaseType.Value.ToString() == tempBaseDoc.ObjectType) &&
                            (b.BaseLine.Value == tempBaseDoc.LineId));

                // Matched lines take the draft's own quantity, price and discount and are flagged
                // as selected and existing.
                if (choosenLine != null)
                {
                    tempBaseDoc.Selected = true;
                    tempBaseDoc.Exists = true;
                    tempBaseDoc.DraftQuantity = (decimal)choosenLine.Quantity;
                    tempBaseDoc.DraftPrice = (decimal)choosenLine.Price;
                    tempBaseDoc.DraftDiscount = (decimal)choosenLine.DiscPrcnt;
                }
                else
                {
                    // Unmatched lines are prefilled from the base line: open quantity if nonzero,
                    // otherwise the full quantity. For example, OpenQty 0 and Quantity 5 gives
                    // DraftQuantity 5.
                    tempBaseDoc.DraftQuantity = (tempBaseDoc.OpenQuantity != 0) ? tempBaseDoc.OpenQuantity : tempBaseDoc.Quantity;
                    tempBaseDoc.DraftPrice = tempBaseDoc.Price;
                    tempBaseDoc.DraftDiscount = tempBaseDoc.Discount;
                }

                resultArray.Add(tempBaseDoc);
            }

            // Success is built directly rather than through WrapOrLog once every row has been
            // read.
            return new Result<List<DraftCorrectionBaseLines>>(resultArray, true, string.Empty, null);
        }

        /// <summary>
        /// Works like GetDraftCorrectionBaseLinesCandidates but is keyed by explicit document ids.
        /// It runs one query per SboId, using its ObjType for the table names and Key1 as DocEntry,
        /// and appends results in input order. No draft lines are matched, and documents with no
        /// open lines add nothing.
        /// </summary>
        public Result<List<DraftCorrectionBaseLines>> GetDraftCorrectionBaseLinesCandidatesBySboIds(List<SboId> sboIds)
        {
            List<DraftCorrectionBaseLines> resultArray = new List<DraftCorrectionBaseLines>();

            foreach (SboId item in sboIds)
            {
                string documentTable = LookUp.GetTableName(item.ObjType);
                string documentRowTable = LookUp.GetTableRowName(item.ObjType);

                Query selectStatement = @"
                SELECT  [" + documentTable + @"].[ObjType]
                    , [" + documentTable + @"].[DocEntry]
                    , [" + documentTable + @"].[DocNum]
                    , COALESCE([" + documentRowTable + @"].[ItemCode], '') AS [ItemCode]
                    , COALESCE([" + documentRowTable + @"].[Dscription], '') AS [Dscription]
                    , [" + documentRowTable + @"].[Quantity]                    
                    , [" + documentRowTable + @"].[PriceBefDi]
                    , [" + documentRowTable + @"].[DiscPrcnt]
                    , COALESCE([" + documentRowTable + @"].[AcctCode], '') AS [AcctCode]
                    , [" + documentRowTable + @"].[VatGroup] AS [VatGroup]
                    , COALESCE([" + documentRowTable + @"].[OcrCode], '') AS [OcrCode]
                    , COALESCE([" + documentRowTable + @"].[OcrCode2], '') AS [OcrCode2]
                    , COALESCE([" + documentRowTable + @"].[OcrCode3], '') AS [OcrCode3]
                    , COALESCE([" + documentRowTable + @"].[OcrCode4], '') AS [OcrCode4]
                    , COALESCE([" + documentRowTable + @"].[OcrCode5], '') AS [OcrCode5]
                    , [" + documentRowTable + @"].[LineNum]
                    , [" + documentTable + @"].[CardCode]
                    , [" + documentTable + @"].[CardName]
                    , [" + documentRowTable + @"].[OpenQty]
                    , [" + documentTable + @"].[NumAtCard]
                    , COALESCE([" + documentRowTable + @"].[SubCatNum], '') AS [SubCatNum]
                FROM [" + documentTable + @"]
                INNER JOIN [" + documentRowTable + @"] ON [" + documentRowTable + @"].[DocEntry] = [" + documentTable + @"].[DocEntry]
                WHERE [" + documentTable + @"].[DocEntry] = ? 
                    AND [" + documentTable + @"].[DocStatus] = 'O' 
                    AND [LineStatus] = 'O' 
                ORDER BY [" + documentTable + @"].[DocEntry]
                    , [" + documentRowTable + @"].[LineNum] ";

                selectStatement.AddParams(item.Key1);

                var queryResult = SapDatabase.RunQuery(selectStatement);
                if (!queryResult.Success)
                {
                    this.WrapOrLog(queryResult, resultArray);
                }
                else if (queryResult.RowCount == 0)
                {
                    continue;
                }

                foreach (var row in queryResult)
                {
                    DraftCorrectionBaseLines tempBaseDoc = new DraftCorrectionBaseLines()
                    {
                        ObjectType = row.Get(0, (string)null),
                        DocEntry = row.Get(1, 0),
                        DocNum = row.Get(2, 0),
                        ItemCode = row.Get(3, (string)null),
                        ItemDescription = row.Get(4, (string)null),
                        Quantity = row.Get(5, 0m),
                        Price = row.Get(6, 0m),
                        Discount = row.Get(7, 0m),
                        AccountCode = row.Get(8, (string)null),
                        VatGroup = row.Get(9, (string)null),
                        OcrCode = row.Get(10, (string)null),
                        OcrCode2 = row.Get(11, (string)null),
                        OcrCode3 = row.Get(12, (string)null),
                        OcrCode4 = row.Get(13, (string)null),
                        OcrCode5 = row.Get(14, (string)null),
                        LineId = row.Get(15, 0),
                        CardCode = row.Get(16, (string)null),
                        CardName = row.Get(17, (string)null),
                        OpenQuantity = row.Get(18, 0m),
                        NumAtCard = row.Get(19, (string)null),
                        ItemCatalogNumber = row.Get(20, (string)null)
                    };
                    
                    // Uses the same prefill rule as unmatched lines above: open quantity if
                    // nonzero, else the full quantity, plus the base price and discount.
                    tempBaseDoc.DraftQuantity = (tempBaseDoc.OpenQuantity != 0) ? tempBaseDoc.OpenQuantity : tempBaseDoc.Quantity;
                    tempBaseDoc.DraftPrice = tempBaseDoc.Price;
                    tempBaseDoc.DraftDiscount = tempBaseDoc.Discount;

                    resultArray.Add(tempBaseDoc);
                }
            }

            return new Result<List<DraftCorrectionBaseLines>>(resultArray, true, string.Empty, null);
        }

        /// <summary>
        /// Returns an iterator over business partners of one type with their billing ('B') address
        /// and country name. A partner is included when it is not frozen and is valid, when it is
        /// valid and today is inside its validity window, or when it is frozen and today is outside
        /// its freeze window. A partner with several billing addresses yields several rows; one
        /// with none still appears, with null address columns.
        /// </summary>
        public BufferedResultIterator GetBusinessPartnerDataForAdc4Sap(bool isPurchase, int timeOut)
        {
            Query queryStatement = @"SELECT  [OCRD].[CardCode]
                    , [OCRD].[CardName]                    
                    , [OCRD].[E_Mail]
                    , [OCRD].[Phone1]
                    , [OCRD].[DflAccount]
                    , [OCRD].[DflIBAN]
                    , [OCRD].[LicTradNum]
                    , [CRD1].[Country]
                    , [CRD1].[County]
                    , [CRD1].[Street]
                    , [CRD1].[StreetNo]
                    , [CRD1].[ZipCode]
                    , [CRD1].[City]
                    , [CRD1].[Address2]
                    , [CRD1].[Address3]
                    , [OCRY].[Name]
                FROM [OCRD] AS [OCRD]
                LEFT JOIN [CRD1] AS [CRD1] ON [CRD1].[CardCode] = [OCRD].[CardCode] AND [CRD1].[AdresType] = 'B'
                LEFT JOIN [OCRY] ON [OCRY].[Code] = [OCRD].[Country]
                WHERE (
	                ([OCRD].[frozenFor] = 'N' AND [OCRD].[validFor] = 'Y')
	                OR ([OCRD].[validFor] = 'Y' AND CAST(GETDATE() AS DATE) BETWEEN [OCRD].[validFrom] AND [OCRD].[validTo])
	                OR ([OCRD].[frozenFor] = 'Y' AND CAST(GETDATE() AS DATE) NOT BETWEEN [OCRD].[frozenFrom] AND [OCRD].[frozenTo])
                )";

            // The type filter is appended after the parenthesized OR group, so it applies to all
            // three branches: 'S' for purchase, 'C' otherwise.
            if (isPurchase)
            {
                queryStatement += @" AND [CardType] = 'S'";
            }
            else
            {
                queryStatement += @" AND [CardType] = 'C'";
            }

            // Timeouts are set on the statement before it runs; the caller then reads the returned
            // iterator.
            queryStatement.SetTimeouts(0, timeOut);

            return SapDatabase.RunQuery(queryStatement);
        }

        /// <summary>
        /// Fails before any query when the code is null or empty. Otherwise it binds the code as
        /// NVarChar to the ? in the WHERE fragment passed to SelectAllResultsWhere.
        /// </summary>
        public Result<List<ADRPRFSTFRGRow>> GetAdcFreights(string adcProfileSettingsCode)
        {
            if (String.IsNullOrEmpty(adcProfileSettingsCode))
            {
                return Result.Fail<List<ADRPRFSTFRGRow>>("No Code given", null);
            }
            
            Query query = "WHERE [U_AdrProfSetCode] = ?";            
            List<OdbcParameter> param = new List<OdbcParameter>();
            param.Add(new OdbcParameter("@AdcProfileSettingCode", OdbcType.NVarChar) { Value = adcProfileSettingsCode });            
            query.Append(param);

            var selectResult = SelectAllResultsWhere<ADRPRFSTFRGRow>(query);

            if (!selectResult.Success)
            {
                // On a failed select, only the message is carried over and the list is null.
                return Result.Fail<List<ADRPRFSTFRGRow>>(selectResult.Message, null);
            }

            return this.WrapOrLog(selectResult);
        }
        
        /// <summary>
        /// Replaces the freight rows of every profile setting code present in freights. It deletes
        /// all existing rows for those codes, then inserts the given rows. Both steps run on the
        /// same ReadCommitted transaction object, and codes not in the list are left untouched. A
        /// null or empty list fails with -3 before any database work.
        /// </summary>
        public Result UpdateAdcFreightsNew(List<ADRPRFSTFRGRow> freights)
        {
            if (freights == null || freights.Count == 0)
            {
                return Result.Fail<int>("No freights given", -3);
            }

            // Duplicate codes collapse so each gets one placeholder. For example, freights for
            // codes A, A and B give IN (?, ?) bound to A and B.
            List<String> distinctCodes = freights.Select(a => a.AdrProfSetCode.Value).Distinct().ToList();

            if (distinctCodes.Count > 0)
            {
                return RunInTransaction(SapDatabase, transaction =>
                {
                    Query deleteAdcFreightStatement = @"DELETE FROM [@QUALARO_ADRPRFSTFRG] 
                        WHERE [U_AdrProfSetCode] IN ( " + string.Join(", ", distinctCodes.Select(d => "?")) + " )";

                    foreach (var distinctCode in distinctCodes)
                    {
                        deleteAdcFreightStatement.AddParams(distinctCode);
                    }

                    var result = transaction.RunNonQuery(deleteAdcFreightStatement);

                    if (!result.Success)
                    {
                        // If the delete fails, this logged failure is returned and no inserts are
                        // attempted.
                        return LogErrorGetResult(result);
                    }

                    // Inserts go through the transaction object, so they run together with the
                    // delete above.
                    return AddNewAdcFreightsNew(freights, transaction);

                }, IsolationLevel.ReadCommitted);
            }
                        
            return Result.SuccessResult;
        }

        /// <summary>
        /// Inserts one freight row on its own, outside any transaction; null fails with -3.
        /// </summary>
        public Result AddNewAdcFreightNew(ADRPRFSTFRGRow adcFreight)
        {
            if (adcFreight == null)
            {
                return Result.Fail<int>("No Adc freight given", -3);
            }

            var insertResult = Insert(adcFreight, false);

            return this.WrapOrLog(insertResult);
        }

        /// <summary>
        /// The public bulk insert wraps the private helper in its own ReadCommitted transaction, so
        /// it is separate from the replacement path, which supplies its own transaction.
        /// </summary>
        public Result AddNewAdcFreightsNew(List<ADRPRFSTFRGRow> adcFreights)
        {
            if (adcFreights == null || adcFreights.Count == 0)
            {
                return Result.Fail<int>("No Adc freights given", -3);
            }

            return this.WrapOrLog(RunInTransaction(SapDatabase, transaction => AddNewAdcFreightsNew(adcFreights, transaction), IsolationLevel.ReadCommitted));
        }

        /// <summary>
        /// Inserts rows in list order on the given database object and stops at the first failure,
        /// returning that logged failure. What happens to rows already inserted then depends on the
        /// transaction the caller runs.
        /// </summary>
        private Result AddNewAdcFreightsNew(List<ADRPRFSTFRGRow> adcFreights, IDatabase database)
        {
            foreach (var adcFreight in adcFreights)
            {
                var result = Insert(adcFreight, false, database);
                if (!result.Success)
                {
                    return LogErrorGetResult(result);
                }
            }

            return Result.SuccessResult;
        }
    }
}
