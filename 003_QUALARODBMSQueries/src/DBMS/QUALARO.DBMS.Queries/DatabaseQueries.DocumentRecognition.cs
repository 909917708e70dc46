/*
 * Data-access queries for document recognition, data-capture logs, recognition languages and
 * translations, item export and global data-capture settings. Each query result is wrapped in a
 * Result. Most methods build a Query with ? placeholders, add parameters in the same order as the
 * placeholders, and run it through SapDatabase or the generic Select/Insert/Update helpers. On
 * failure or an empty result they return WrapOrLog or LogErrorGetResult with a null, empty or
 * default value, so callers check Success before using Value. SetActiveAdcLanguages is the only
 * method here that groups several statements in one transaction. InsertAdcLog can join a
 * transaction the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries : DatabaseController
    {

        #region DOCUMENT RECOGNITION PROCESS QUERIES

        /// <summary>
        /// Returns the recognition-process row with the latest U_UpdateTime for the archive; TOP 1
        /// with ORDER BY DESC picks it. ISNULL turns a database null message into an empty string.
        /// </summary>
        public Result<DOCRECPRORow> GetNewestDocRecProForArchiveId(int archiveId)
        {
            Query query = "SELECT TOP 1 [Code]\r\n" +
                          "                , ISNULL([U_Msg], '') AS [U_Msg]\r\n" +
                          "                , [U_ApRecSetCode] \r\n" +
                          "                , [U_Status] \r\n" +
                          "                , [U_ErrorCode]\r\n" +
                          "                , [U_ArchiveId]\r\n" +
                          "                , [U_FileId]\r\n" +
                          "                , [U_SapJobId]\r\n" +
                          "                , [U_SapJobState]\r\n" +
                          "                , [U_UpdateTime]\r\n" +
                          "            FROM [@QUALARO_DOCRECPRO] \r\n" +
                          "            WHERE [U_ArchiveId] = ? \r\n" +
                          "            ORDER BY [U_UpdateTime] DESC";
            query.AddParams(archiveId);

            var result = SapDatabase.RunQuery(query);
            if (result.Success && result.RowCount > 0)
            {
                // Columns are read by position, so the indexes must follow the SELECT list order.
                // U_UpdateTime is selected only for the ordering and is not copied into the row.
                var row = result.First();
                return Result.Wrap(new DOCRECPRORow
                {
                    S_Code = row.Get<string>(0),
                    Msg = row.Get<string>(1),
                    ApRecSetCode = row.Get<short>(2),
                    Status = row.Get<short>(3),
                    ErrorCode = row.Get<string>(4),
                    ArchiveId = row.Get<int>(5),
                    FileId = row.Get<int>(6),
                    SapJobId = row.Get<string>(7),
                    SapJobState = row.Get<string>(8)
                });
            }
            
            // Reached on failure or when no row matches. Either way the value is null, and
            // WrapOrLog carries any failure.
            return WrapOrLog(result, (DOCRECPRORow) null);
        }

        /// <summary>
        /// Unlike GetNewestDocRecProForArchiveId, no ordering is applied, so with several rows for
        /// one archive the row returned is whichever the select yields first. The query holds only
        /// the WHERE clause, which SelectAllResultsWhere combines with its own select.
        /// </summary>
        public Result<DOCRECPRORow> GetDocumentRecognitionProcessRow(int archiveId)
        {
            Query query = "WHERE [U_ArchiveId] = ?";
            query.AddParams(archiveId);
            var result = SelectAllResultsWhere<DOCRECPRORow>(query);
            if (result.Success && result.Value != null && result.Value.Count > 0)
                return WrapOrLog(result, result.Value.First());
            return WrapOrLog(result, (DOCRECPRORow) null);
        }

        #endregion

        #region ACTIVE DATA CAPTURE QUERIES

        /// <summary>
        /// Finds the engine through the join chain: process row, then profile via U_ApRecSetCode,
        /// then package via U_PackageTyp. The nullable cast lets null mean no match or failure.
        /// </summary>
        public Result<ADRPACKAGES.Engines?> GetUsedAdcEgine(int archiveId)
        {
            Query query = "SELECT [U_Engine] \r\n" +
                          "            FROM [@QUALARO_DOCRECPRO] AS [DocRec]\r\n" +
                          "            INNER JOIN [@QUALARO_ADRPROFILES] AS [Profile] ON [Profile].[Code] = [DocRec].[U_ApRecSetCode]\r\n" +
                          "            INNER JOIN [@QUALARO_ADRPACKAGES] AS [Package] ON [Package].[Code] = [Profile].[U_PackageTyp]\r\n" +
                          "            WHERE [U_ArchiveId] = ?".AddParams(archiveId);
            var result = SapDatabase.RunQuery(query);
            if (result.Success && result.RowCount > 0)
                return Result.Wrap((ADRPACKAGES.Engines?) result.First().Get<ADRPACKAGES.Engines>(0));
            
            return WrapOrLog(result, (ADRPACKAGES.Engines?) null);
        }
        
        /// <summary>
        /// Same engine lookup, but it starts from a business object's keys in B1TOARCHIVE and joins
        /// to the process row by archive id. ObjType is passed as its integer value.
        /// </summary>
        public Result<ADRPACKAGES.Engines?> GetUsedAdcEgine(SboId sboId)
        {
            Query query = "SELECT [U_Engine] \r\n" +
                          "            FROM [@QUALARO_B1TOARCHIVE] AS [B1To]\r\n" +
                          "            INNER JOIN [@QUALARO_DOCRECPRO] AS [DocRec] ON [DocRec].[U_ArchiveId] = [B1To].[U_ArchiveId]\r\n" +
                          "            INNER JOIN [@QUALARO_ADRPROFILES] AS [Profile] ON [Profile].[Code] = [DocRec].[U_ApRecSetCode]\r\n" +
                          "            INNER JOIN [@QUALARO_ADRPACKAGES] AS [Package] ON [Package].[Code] = [Profile].[U_PackageTyp]\r\n" +
                          "            WHERE [U_PrimaryKey1] = ? AND [U_ObjType] = ?".AddParams(sboId.Key1, (int) sboId.ObjType);
            // The second key condition is appended only when present, and its parameter is added
            // after the first two, so parameter order still matches placeholder order.
            if (sboId.HasSecondKey())
            {
                query.Append(" AND [U_PrimaryKey2] = ?");
                query.AddParams(sboId.Key2);
            }
            var result = SapDatabase.RunQuery(query);
            if (result.Success && result.RowCount > 0)
                return Result.Wrap((ADRPACKAGES.Engines?) result.First().Get<ADRPACKAGES.Engines>(0));
            
            return WrapOrLog(result, (ADRPACKAGES.Engines?) null);
        }

        /// <summary>
        /// Archive ids of zero or below count as nothing to delete and return success without
        /// touching the database.
        /// </summary>
        public Result RemoveAdcLogsForArchiveId(int archiveId)
        {
            if (archiveId <= 0)
                return Result.SuccessResult;
            Query query = "DELETE FROM [@QUALARO_ADRLOG] \r\n" +
                          "                    WHERE [U_ArchiveId] = ? ";
            query.Param(archiveId.ToOdbc());
            var result = SapDatabase.RunNonQuery(query);
            if (!result.Success)
                return WrapOrLog(result);
            return Result.SuccessResult;
        }
        
        /// <summary>
        /// Always inserts a new log row and never updates one. Date and Time come from one
        /// DateTime.Now snapshot, so they agree. The optional transaction is passed to Insert so
        /// the row can join the caller's unit of work.
        /// </summary>
        public Result InsertAdcLog(int archiveId, int fileId, string log, string warnings, string errors, OdbcTransaction transaction = null)
        {
            var logData = new ADRLOGRow();
            var now = DateTime.Now;
            logData.Date = now;
            logData.Time = now.Time();
            logData.ArchiveId = archiveId;
            logData.FileId = fileId;
            logData.Log = log;
            logData.Warninglog = warnings;
            logData.Errorlog = errors;
            var result = Insert(logData, false, transaction);
            return WrapOrLog(result);
        }

        /// <summary>
        /// Moves every log row from one archive id to another. A zero on either side is a no-op
        /// success. Parameters are added new id first because the SET placeholder precedes the
        /// WHERE placeholder.
        /// </summary>
        public Result UpdateAdcLogAllocatedArchiveId(int oldArchiveId, int newArchiveId)
        {
            if (oldArchiveId == 0 || newArchiveId == 0)
                return Result.SuccessResult;
            Query query = "UPDATE [@QUALARO_ADRLOG] SET [U_ArchiveId] = ?\r\n" +
                          "                    WHERE [U_ArchiveId] = ? ";
            query.Param(newArchiveId.ToOdbc());
            query.Param(oldArchiveId.ToOdbc());
            var result = SapDatabase.RunNonQuery(query);
            if (!result.Success)
                return WrapOrLog(result);
            return Result.SuccessResult;
        }
        
        /// <summary>
        /// Updates the matching log row for the archive and file, or inserts one if none exists. A
        /// result code of -2 from SelectFirstResultWhere is treated as no matching row and leads to
        /// an insert. Any other failure is returned at once. On success the fetched row's three log
        /// texts and timestamp are overwritten and written back with Update.
        /// </summary>
        public Result AddUpdateAdcLogForArchiveId(int archiveId, int fileId, string error, string warning, string log)
        {
            Query query = " WHERE [U_ArchiveId] = ? AND [U_FileId] = ? ORDER BY [U_Date], [U_Time] DESC".AddParams(archiveId, fileId);
            var result = SelectFirstResultWhere<ADRLOGRow>(query);
            // Stops on real errors only. The -2 code must pass through to reach the insert branch
            // below.
            if (result.Code != -2 && !result.Success)
            {
                return WrapOrLog(result);
            }
            
            var now = DateTime.Now;
            if (result.Code == -2)
            {
                var logData = new ADRLOGRow();
                logData.ArchiveId = archiveId;
                logData.FileId = fileId;
                logData.Errorlog = error;
                logData.Log = log;
                logData.Warninglog = warning;
                logData.Date = now;
                logData.Time = now.Time();
                var insert = Insert(logData);
                return WrapOrLog(insert);
            }
            else
            {
                result.Value.Errorlog = error;
                result.Value.Warninglog = warning;
                result.Value.Log = log;
                result.Value.Date = now;
                result.Value.Time = now.Time();
                var update = Update(result.Value);
                return WrapOrLog(update);
            }
        }
        
        /// <summary>
        /// ISNULL maps a null U_FileId to 0, so fileId 0 matches rows stored without a file. A -2
        /// result, treated as not found, becomes a successful result with a null row rather than an
        /// error.
        /// </summary>
        public Result<ADRLOGRow> GetAdcLogsByArchive(int archiveId, int fileId)
        {
            Query query = " WHERE [U_ArchiveId] = ? AND ISNULL([U_FileId], 0) = ? ".AddParams(archiveId, fileId);
            var result = SelectFirstResultWhere<ADRLOGRow>(query);
            if (result.Code == -2)
            {
                return Result.Wrap((ADRLOGRow) null);
            }
            return WrapOrLog(result);
        }
        
        /// <summary>
        /// Unlike GetNewestDocRecProForArchiveId, columns here are read by name, so the SELECT
        /// order does not matter. The file filter uses the same null-as-zero rule as
        /// GetAdcLogsByArchive, and no ordering is applied.
        /// </summary>
        public Result<DOCRECPRORow> GetAdcDocumentCreationLogsByArchive(int archiveId, int fileId)
        {
            Query query = ("SELECT [Code]\r\n" +
                           "                , [U_ArchiveId]\r\n" +
                           "                , [U_FileId]\r\n" +
                           "                , ISNULL([U_Msg], '') AS [U_Msg]\r\n" +
                           "                , [U_ApRecSetCode] \r\n" +
                           "                , [U_Status] \r\n" +
                           "                , [U_ErrorCode] \r\n" +
                           "                , [U_SapJobState] \r\n" +
                           "                , [U_SapJobId] \r\n" +
                           "            FROM [@QUALARO_DOCRECPRO] \r\n" +
                           "            WHERE [U_ArchiveId] = ? \r\n" +
                           "                AND ISNULL([U_FileId], 0) = ? ").AddParams(archiveId, fileId);
            
            var result = SapDatabase.RunQuery(query);
            // An empty result without an exception counts as success with a null row.
            if (result.RowCount == 0 && result.Exception == null)
                return Result.Wrap((DOCRECPRORow) null);
            if (!result.Success && result.Exception != null)
                return WrapOrLog(result, (DOCRECPRORow) null);
            var row = result.First();
            return Result.Wrap(new DOCRECPRORow
            {
                S_Code = row.Get<string>("Code"),
                ArchiveId = row.Get<int>("U_ArchiveId"),
                FileId = row.Get<int>("U_FileId"),
                Msg = row.Get<string>("U_Msg"),
                ApRecSetCode = row.Get<short>("U_ApRecSetCode"),
                Status = row.Get<short>("U_Status"),
                ErrorCode = row.Get<string>("U_ErrorCode"),
                SapJobState = row.Get<string>("U_SapJobState"),
                SapJobId = row.Get<string>("U_SapJobId")
            });
        }
        
        /// <summary>
        /// Returns the active languages only. A code that Enum.TryParse cannot read is skipped
        /// silently. TryParse also accepts numeric strings, so integer codes parse to their enum
        /// values. If the select fails, an empty list is returned through LogErrorGetResult.
        /// </summary>
        public Result<List<AdcLanguage>> GetActiveAdcLanguages()
        {
            var languages = new List<AdcLanguage>();
            var langs = SelectAllResults<DOCRECLANRow>();
            if (!langs.Success)
                return LogErrorGetResult(langs, languages);
            foreach (var l in langs.Value.Where(l => l.Active))
            {
                if (Enum.TryParse<AdcLanguage>(l.S_Code, out var lang))
                    languages.Add(lang);
            }
            return Result.Wrap(languages);
        }

        /// <summary>
        /// Replaces the whole language table inside one ReadCommitted transaction. It deletes every
        /// row, then inserts one active row per language. The first failing delete or insert result
        /// is returned from the delegate, and later languages are not inserted.
        /// </summary>
        public Result SetActiveAdcLanguages(List<AdcLanguage> languages)
        {
            return WrapOrLog(RunInTransaction(SapDatabase, transaction =>
            {
                var delete = transaction.RunNonQuery("DELETE FROM [@QUALARO_DOCRECLAN]");
                if (!delete.Success)
                    return delete;
                // A null or empty list leaves the table empty after the delete, and still counts
                // as success.
                if (languages == null || languages.Count < 1)
                    return Result.SuccessResult;
                
                foreach (var lang in languages)
                {
                    var insert = Insert(new DOCRECLANRow
                    {
                        S_Code = lang.ToIntString(),
                        S_Name = AdcLanguageReflections.GetEnglishName(lang),
                        Active = true
                    }, true, transaction);
                    if (!insert.Success)
                        return insert;
                }

                return Result.SuccessResult;
            }, IsolationLevel.ReadCommitted));
        }
        
        /// <summary>
        /// Only the document type is a bound parameter. Languages are written into the IN list as
        /// their integer enum values; for example, languages with values 1 and 2 give IN (1, 2).
        /// Rows with a null U_Data are skipped, and no rows gives an empty list through WrapOrLog.
        /// </summary>
        public Result<List<string>> GetCustomDataLines(string adcDocType, params AdcLanguage[] languages)
        {
            var result = new List<string>();
            Query query = "SELECT * \r\n" +
                    "            FROM [@QUALARO_ADRTRANSLATIONS] \r\n" +
                    "            WHERE [U_AdrDocType] = ?\r\n" +
                    "            AND [U_Language] IN (" + string.Join(", ", languages.Select(a => ((int) a).ToString())) + ")";
            query.AddParams(adcDocType);
            var resp = SapDatabase.RunQuery(query);
            if (!resp.Success || resp.RowCount == 0)
                return WrapOrLog(resp, result);
            foreach (var row in resp)
            {
                if (!row.IsNull("U_Data"))
                    result.Add(row.Get<string>("U_Data"));
            }
            return Result.Wrap(result);
        }
        
        #endregion
        
        #region GENERAL

        /// <summary>
        /// Returns the raw query result and builds one of two query shapes. Without a base table,
        /// it lists every item master row flagged as a purchase item or a sales item, marked 'N'
        /// for IsCatalog. With a base table, it lists distinct items from the lines of documents
        /// that are not closed and are of item type 'I'.
        /// </summary>
        public Result GetItemsToExport(string baseTable, string baseTableLine, int timeOut, bool isPurchase)
        {
            Query query = "";
            if (Strings.IsNullOrEmpty(baseTable))
            {
                query = "SELECT [OITM].[ItemCode] \r\n" +
                        "                    , [OITM].[ItemName]\r\n" +
                        "                    , [OITM].[FrgnName]\r\n" +
                        "                    , 'N' AS [IsCatalog]\r\n" +
                        "                FROM [OITM] OITM";
                if (isPurchase)
                    query += " WHERE [OITM].[PrchseItem] = 'Y' ";
                else
                    query += " WHERE [OITM].[SellItem] = 'Y' ";
            }
            else
            {
                // Doubling ] keeps each name inside its bracketed identifier; for example, a]b
                // becomes [a]]b].
                baseTable = baseTable.Replace("]", "]]");
                baseTableLine = baseTableLine?.Replace("]", "]]");
                // When SubCatNum is non-empty it replaces ItemCode and IsCatalog is 'Y'. NULLIF
                // treats an empty SubCatNum like null, so those lines fall back to ItemCode with
                // 'N'.
                query = "SELECT DISTINCT ISNULL(NULLIF([" + baseTableLine + "].[SubCatNum], ''), [" + baseTableLine + "].[ItemCode]) AS [ItemCode]\r\n" +
                        "                    , [OITM].[ItemName]\r\n" +
                        "                    , [OITM].[FrgnName]\r\n" +
                        "                    , CASE WHEN  NULLIF([" + baseTableLine + "].[SubCatNum], '') IS NULL THEN 'N' ELSE 'Y' END AS [IsCatalog]\r\n" +
                        "                FROM [" + baseTable + "]\r\n" +
                        "                INNER JOIN [" + baseTableLine + "] ON [" + baseTable + "].[DocEntry] = [" + baseTableLine + "].[DocEntry]\r\n" +
                        "                INNER JOIN [OITM] ON [OITM].[ItemCode] = [" + baseTableLine + "].[ItemCode]\r\n" +
                        "                WHERE [" + baseTable + "].[DocStatus] != 'C'\r\n" +
                        "                    AND [" + baseTable + "].[DocType] = 'I'";
            }
            // The caller's timeOut is passed as the second timeout argument, with 0 as the first.
            query.SetTimeouts(0, timeOut);
            return SapDatabase.RunQuery(query);
        }

        #endregion

        #region Adc Connection

        /// <summary>
        /// Returns the first settings row, or null when the table is empty. If the select fails, a
        /// new empty ADRSETTRow is returned instead of null.
        /// </summary>
        public Result<ADRSETTRow> GetGlobalAdcSettings()
        {
            var result = SelectAllResults<ADRSETTRow>();
            if(!result.Success)
                return LogErrorGetResult(result, new ADRSETTRow());
            
            return Result.Wrap(result.Value.FirstOrDefault());
        }

        /// <summary>
        /// Pairs the first settings row with the company tax and VAT codes. The codes are looked up
        /// using the field names stored in that row. If the settings select or the tax lookup
        /// fails, an error is logged and an empty row with ("", "") is returned.
        /// </summary>
        public Result<KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>> GetGlobalAdcSettingsWithTax()
        {
            var result = SelectAllResults<ADRSETTRow>();
            if(!result.Success)
                return LogErrorGetResult(result, new KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>(new ADRSETTRow(), ("", "")));

            var adcSettings = result.Value.FirstOrDefault();
            if (adcSettings != null)
            {
                var taxAndVat = GetTaxDataOfCompany(adcSettings.FieldNameTAXCode, adcSettings.FieldNameVATCode);
                if (!taxAndVat.Success)
                {
                    return LogErrorGetResult(taxAndVat, new KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>(new ADRSETTRow(), ("", "")));
                }
                return new Result<KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>>(new KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>(adcSettings, (taxAndVat.Value.Item1, taxAndVat.Value.Item2)));
            }

            // With no settings row, the same empty default is returned as a plain result, without
            // logging an error.
            return new Result<KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>>(new KeyValuePair<ADRSETTRow, (string TaxCode, string VATCode)>(new ADRSETTRow(), ("", "")));
        }
        
        #endregion

    }
}
