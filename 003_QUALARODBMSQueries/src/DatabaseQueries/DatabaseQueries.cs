/*
 * Reads archived documents and the SAP Business One records they are tied to, by composing SQL
 * text and mapping result rows into Document objects. GetDocuments joins an archive subquery with
 * a filtered SAP subquery on object type and primary keys, then appends filter and permission
 * conditions, and runs everything inside one SAP connection. It can then add journal entries
 * linked to business partners, which are selected by card code range or group. GetDocumentsArchive
 * and GetDocumentsWithoutLinks take WHERE text from the caller and append it as is.
 * GetArchivedDocument loads one archive record, and GetDocumentDates fills dates on a Document
 * that is passed in.
 */
using QUALARO.DBMS.Database;
using System.Collections.Generic;
using QUALARO.Logging;
using QUALARO.Globals.Utility;
using QUALARO.Globals.SAP.LookUp;
using QUALARO.DBMS.Link;
using System.Data.Odbc;
using System.Linq;
using QUALARO.Globals.SAP.Enumerations;
using System;
using static QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.B1TOARCHIVE;
using static QUALARO.DBMS.Link.TableDefinitions.SAP.ODRF;

namespace QUALARO.DBMS.Queries
{
  public partial class DatabaseQueries : DatabaseController
  {
    public Result<List<Document>> GetDocuments(DocumentFilter filter, string user, List<int> userGroupIds, bool isSuperUser = false, int top = -1, bool includeJournalEntriesOnBp = true)
    {
      //A user is needed only if we need to filter based on user and/or group
      if (user.IsNullOrWhiteSpace())
      {
        // The call fails only when the user is blank and there are no group ids as well. A blank
        // user with at least one group id continues, and this check ignores isSuperUser.
        if (userGroupIds is null || userGroupIds.Count == 0)
          return Result.Fail($"Parameter {nameof(user).QuoteOrNull()} and {nameof(userGroupIds).QuoteOrNull()} is null or whitespace", default(List<Document>));
      }

      // With top = 50 this produces "SELECT TOP 50". With top = 0 or the default -1 it produces an
      // empty string, so every matching row is returned.
      string TopSql = top > 0 ? $"TOP {top}" : "";
      Query query = $@"
SELECT {TopSql}
    [DOC].[ArchiveId],
    [DOC].[ArchiveTypeId],
    [DOC].[ArchiveDate],
    [DOC].[FileName],
    [DOC].[Dictionary],
    [DOC].[Reference],
    [DOC].[CategoryId],
    [DOC].[CategoryName],
    [DOC].[B1ToArchiveId],
    [DOC].[ObjType],
    [DOC].[PrimaryKey1],
    [DOC].[PrimaryKey2],
    [DOC].[ArchiveCardCode],
    [DOC].[UserCodeCreator],
    [DOC].[UserCodeOwner],
    [DOC].[UserCodeUpdate],
    [DOC].[UserAccessId],
    [DOC].[DepartmentId],
    [DOC].[LinkingId],
    [DOC].[NumberLinkings],
    [DOC].[RevisionBaseId],
    [DOC].[RevisionNumber],
    [DOC].[MaxRevisionNumber],
    [DOC].[UserGroupId],
    [DOC].[Remark],
    [SAP].[DocNum],
    [SAP].[CardCode] AS [SapCardCode],
    [SAP].[CardName] AS [SapCardName],
    [SAP].[SapReference],
    [SAP].[DocDate],
    [SAP].[DueDate],
    [SAP].[ContactCode],
    [SAP].[Project],
    [SAP].[VatSum],
    [SAP].[QualaroDmsId],
    [SAP].[ApprovalStatus],
    [DOC].[UserNameOwner]

FROM ( "; //Start Document archive Query
      // The archive subquery gets the alias DOC, and the filter is passed in so it can narrow the
      // archive rows before the join.
      query += GenerateArchiveSelect(filter);
      query += $@") [DOC]
JOIN ( "; //Start join with Sap Query
      query += GenerateFilteredSapB1DocumentsQuery(filter);

      // The COALESCE calls turn null keys into '', so a row with no PrimaryKey2 on either side
      // still joins. It also means a null on one side matches '' on the other.
      query += $@") AS [SAP]
    ON [SAP].[ObjType] = [DOC].[ObjType] AND COALESCE([SAP].[PrimaryKey1],'') = COALESCE([DOC].[PrimaryKey1],'') AND COALESCE([SAP].[PrimaryKey2],'') = COALESCE([DOC].[PrimaryKey2],'')
WHERE
"; // Start Where Filter Clauses
      // The WHERE keyword has already been written unconditionally, so this generated clause must
      // supply the condition text that follows it, using the DOC alias.
      query += GenerateDocumentFilterWhereClause(filter, "DOC");

      // Super users skip the permission clause, so their rows are limited only by the filter.
      if (!isSuperUser)
      {
        // These option values name the DOC columns that the permission clause checks against the
        // user and the groups.
        query += GeneratePermissionWhereClauses(user, userGroupIds, "DOC", "DOC", new PermissionWhereClauseOptions
        {
          CategoryIdAlias = "CategoryId",
          UserCodeOwnerAlias = "UserCodeOwner",
          UserAccessIdAlias = "UserAccessId",
          UserGroupIdAlias = "UserGroupId"
        });
      }

      // Newest archive date comes first, and ArchiveId breaks ties between documents archived at
      // the same moment.
      query += $@" ORDER BY [DOC].[ArchiveDate] DESC, [DOC].[ArchiveId] DESC ";

      // Arguments are evaluated left to right, so documents is read only after RunInConnection
      // returns. It holds the list only if the lambda has assigned it by then; otherwise null is
      // passed to WrapOrLog.
      List<Document> documents = null;
      return WrapOrLog(RunInConnection(base.SapDatabase, (sapConnection) =>
      {
        // The lazy iterator is disposed at the end of this block, so the rows are materialised
        // with ToList inside it. The journal entry query below runs on the same connection after
        // this.
        using (ActiveResultIterator iterator = sapConnection.RunQueryLazy(query))
        {
          // Returning the failed iterator ends the lambda with its error and leaves documents
          // null.
          if (iterator.Success == false) return iterator;

          // CardCode and CardName come from the SAP columns rather than from the archive. Missing
          // values fall back to defaults: DepartmentId to short.MinValue, UserAccessId to Others
          // and ApprovalStatus to Bost_Open.
          documents = iterator.Select(row => new Document()
          {
            ArchiveId = row.Get<int>("ArchiveId", 0),
            ArchiveTypeId = (ArchiveType)row.Get<int>("ArchiveTypeId", 0),
            ArchiveDate = row.Get<DateTime>("ArchiveDate", new DateTime()),
            FileName = row.Get<string>("FileName", null),
            Dictionary = row.Get<string>("Dictionary", null),
            Reference = row.Get<string>("Reference", null),
            CategoryId = row.Get<int>("CategoryId", 0),
            CategoryName = row.Get<string>("CategoryName", null),
            B1ToArchiveId = row.Get<int>("B1ToArchiveId", 0),
            ObjType = (QualaroObjTypes)row.Get<int>("ObjType", 0),
            PrimaryKey1 = row.Get<string>("PrimaryKey1", null),
            PrimaryKey2 = row.Get<string>("PrimaryKey2", null),
            // INFO: CardCode is preferred from SAP Result
            CardCode = row.Get<string>("SapCardCode", null),
            CardName = row.Get<string>("SapCardName", null),
            UserCodeCreator = row.Get<string>("UserCodeCreator", null),
            UserCodeOwner = row.Get<string>("UserCodeOwner", null),
            UserNameOwner = row.Get<string>("UserNameOwner", ""),
            UserCodeUpdate = row.Get<string>("UserCodeUpdate", null),
            UserAccessId = ValidValue.FromDb(row.Get<string>("UserAccessId", null), UserAccessIds.Others),
            RevisionBaseId = row.Get<int>("RevisionBaseId", 0),
            RevisionNumber = row.Get<int>("RevisionNumber", 0),
            MaxRevisionNumber = row.Get<int>("MaxRevisionNumber", 0),
            DepartmentId = row.Get<int>("DepartmentId", short.MinValue),
            DocNum = row.Get<string>("DocNum", null),
            SapReference = row.Get<string>("SapReference", null),
            DocumentDate = row.Get<DateTime>("DocDate", new DateTime()),
            DocumentDueDate = row.Get<DateTime>("DueDate", new DateTime()),
            LinkingId = row.Get<int?>("LinkingId", null),
            NumberLinkings = row.Get<int>("NumberLinkings", 0),
            ApprovalStatus = ValidValue.FromDb(row.Get<string>("ApprovalStatus", null), WddStatuses.Bost_Open),
            UserGroupId = row.Get<int>("UserGroupId", 0),
            Remark = row.Get<string>("Remark", null),

          }).ToList();
        }

        //we still need to add the Journal Entries that is "hidden" on sap
        if (includeJournalEntriesOnBp)
        {
          // Journal entries are added only when the filter names no specific SboId and the object
          // type is either unset or journal entries.
          if (filter.SboId == null && (filter.ObjectType is null || filter.ObjectType.Value == QualaroObjTypes.oJournalEntries))
          {
            // A business partner criterion is also required, because it is the only way to pick
            // which journal entries to add.
            if (!filter.CardCodeFrom.IsNullOrWhiteSpace()
              || !filter.CardCodeTo.IsNullOrWhiteSpace()
              || filter.CardGroup is not null)
            {
              // Filter values go in through AddParams as ? placeholders instead of being written
              // into the SQL text.
              Query queryReferenceJESql = $"SELECT [CardCode] FROM [OCRD] WHERE ";

              // This flag records whether a card code condition was written, so the group
              // condition knows it needs a leading AND. For example, From "C100", To "C200" and
              // Group 5 produce [CardCode]>=? AND [CardCode]<=? AND [GroupCode]=? with parameters
              // C100, C200 and 5.
              bool containsCardCodeStart = true;
              if (!filter.CardCodeFrom.IsNullOrWhiteSpace())
              {
                queryReferenceJESql
                  .Text($"[", "CardCode", "]>=?")
                  .AddParams(filter.CardCodeFrom);
                if (!filter.CardCodeTo.IsNullOrWhiteSpace())
                {
                  queryReferenceJESql
                    .Text($" AND [", "CardCode", "]<=?")
                    .AddParams(filter.CardCodeTo);
                }
              }
              else if (!filter.CardCodeTo.IsNullOrWhiteSpace())
              {
                queryReferenceJESql
                  .Text($"[", "CardCode", "]<=?")
                  .AddParams(filter.CardCodeTo);
              }
              else
              {
                // When both card codes are blank, the enclosing condition guarantees CardGroup is
                // set, so the WHERE clause is never left empty.
                containsCardCodeStart = false;
              }

              if (filter.CardGroup is not null)
              {
                if (containsCardCodeStart == true)
                {
                  queryReferenceJESql.Text($" AND ");
                }
                queryReferenceJESql
                  .Text($"[", "GroupCode", "]=?")
                  .AddParams(filter.CardGroup.Value);
              }

              // This query is buffered, unlike the lazy main query, so its rows stay available
              // after it has run.
              BufferedResultIterator referenceJIterator = sapConnection.RunQuery(queryReferenceJESql);
              if (referenceJIterator.Success == false) return referenceJIterator;

              // CardCode is the only column selected, so its index is 0.
              const int CardCodeIndex = 0;
              var cardCodes = referenceJIterator.Select(r => r.Get<string>(CardCodeIndex, null));

              Result<List<Document>> result = GetJournalEntryDocumentsAssociatedWithCardCodes(cardCodes, sapConnection);
              // On failure the main documents have already been assigned, but this failed result
              // becomes the lambda's result.
              if (result.Success == false) return result;

              // Journal entry documents are appended after the sorted main rows and are not
              // re-sorted, so the final list is not fully ordered by ArchiveDate.
              documents.AddRange(result.Value);
            }
          }
        }

        return Result.SuccessResult;

      }), documents);
    }

    /// <summary>
    /// The archive select runs without a filter and is wrapped as DOC, so the caller's WHERE text
    /// must refer to [DOC] columns. CardCode comes from ArchiveCardCode because there is no SAP
    /// join here, and SAP fields such as DocNum and CategoryName are left unset.
    /// </summary>
    public Result<List<Document>> GetDocumentsArchive(Query where, OdbcTransaction transaction = null)
    {
      Query query = $@"SELECT * 
FROM 
( 
    {GenerateArchiveSelect()}
) [DOC]
";
      if (where != null)
      {
        // The caller's text is placed directly after the WHERE keyword and ends with a line break,
        // so the query stays valid if more text is appended.
        query += "WHERE  " + where + Environment.NewLine;
      }

      // When no rows match, an empty list is returned rather than null.
      var documents = new List<Document>();

      // Passing the optional transaction lets this read run inside the caller's transaction.
      using (var iterator = base.SapDatabase.RunQueryLazy(query, transaction))
      {
        if (iterator.Success == false)
        {
          // The failure is logged and returned with a null list.
          return LogErrorGetResult(iterator, default(List<Document>));
        }

        foreach (var row in iterator)
        {
          var document = new Document
          {
            ArchiveId = row.Get<int>("ArchiveId", 0),
            ArchiveTypeId = (ArchiveType)row.Get<int>("ArchiveTypeId", 0),
            ArchiveDate = row.Get<DateTime>("ArchiveDate", new DateTime()),
            FileName = row.Get<string>("FileName", null),
            Dictionary = row.Get<string>("Dictionary", null),
            Reference = row.Get<string>("Reference", null),
            CategoryId = row.Get<int>("CategoryId", 0),
            B1ToArchiveId = row.Get<int>("B1ToArchiveId", 0),
            ObjType = (QualaroObjTypes)row.Get<int>("ObjType", 0),
            PrimaryKey1 = row.Get<string>("PrimaryKey1", null),
            PrimaryKey2 = row.Get<string>("PrimaryKey2", null),

            CardCode = row.Get<string>("ArchiveCardCode", null),

            UserCodeCreator = row.Get<string>("UserCodeCreator", null),
            UserCodeOwner = row.Get<string>("UserCodeOwner", null),
            UserNameOwner = row.Get<string>("UserNameOwner", ""),
            UserCodeUpdate = row.Get<string>("UserCodeUpdate", null),
            UserAccessId = ValidValue.FromDb(row.Get<string>("UserAccessId", null), UserAccessIds.Others),
            RevisionBaseId = row.Get<int>("RevisionBaseId", 0),
            RevisionNumber = row.Get<int>("RevisionNumber", 0),
            MaxRevisionNumber = row.Get<int>("MaxRevisionNumber", 0),
            DepartmentId = row.Get<int>("DepartmentId", short.MinValue),
            UserGroupId = row.Get<int>("UserGroupId", 0),
            Remark = row.Get<string>("Remark", null),
          };


          documents.Add(document);
        }
      }

      return Result.Wrap(documents);
    }

    /// <summary>
    /// This method reads the archive tables directly instead of going through
    /// GenerateArchiveSelect. The where string is appended as is and must use the aliases defined
    /// here, such as A, BA, RA, AL and SAP.
    /// </summary>
    public Result<List<Document>> GetDocumentsWithoutLinks(string where, OdbcTransaction transaction = null)
    {
      var query = @"
SELECT 
[A].[DocEntry] AS [ArchiveId],
[A].[U_ArchiveTypeId],
[A].[CreateDate],
[A].[UpdateDate],
[A].[U_FileName],
[A].[U_Dictionary],
[A].[U_Reference],
[A].[U_CategoryId],
[DT].[U_CategoryName],
[BA].[DocEntry],
[BA].[U_ObjType],
[BA].[U_PrimaryKey1],
[BA].[U_PrimaryKey2],
[BA].[U_CardCode],
[BA].[U_UserCodeCreator],
[BA].[U_UserCodeOwner],
[BA].[U_UserCodeUpdate],
[BA].[U_UserAccessId],
[RA].[U_BaseId],
[RA].[U_RevisionNumber],
[BA].[U_DepartmentId],
[DP].[Name],
COALESCE(CAST([SAP].[DocNumInt] AS NVARCHAR(254)), [SAP].[DocNumString]) AS [DocNum],
[SAP].[CardCode],
[SAP].[SapReference],
[SAP].[DocDate],
[SAP].[DueDate],
[SAP].[UpdateDate],
[SAP].[UpdateTime],
[SAP].[VatSum],
[SAP].[QualaroDmsId],
[SAP].[ApprovalStatus],
[BA].[U_UserGroupId],
[A].[Remark],
[OUSR].[U_NAME] AS [UserNameOwner]
FROM [@QUALARO_ARCHIVE] [A]
LEFT JOIN [@QUALARO_B1TOARCHIVE] [BA] ON [A].[DocEntry] = [BA].[U_ArchiveId]
LEFT JOIN [@QUALARO_REVISIONARCHIVE] [RA] ON [A].[DocEntry] = [RA].[DocEntry]
LEFT JOIN [@QUALARO_ARCHIVETYPE] [AT] ON [A].[DocEntry] = [AT].[DocEntry]
LEFT JOIN [@QUALARO_CATEGORY] [DT] ON [A].[U_CategoryId] = [DT].[DocEntry]
LEFT JOIN [OUDP] [DP] ON [BA].[U_DepartmentId] = [DP].[Code]
LEFT JOIN [@QUALARO_ARCHIVELINKINGS] [AL] ON [AL].[U_B1ToArchiveId] = [BA].[DocEntry] 
LEFT JOIN [OUSR] [OUSR] ON [OUSR].[USER_CODE] = [BA].[U_UserCodeOwner]
LEFT JOIN 
    (
            -- join data from SAP B1 Tables                
";
      // The SAP union query is inserted without any filter, so the ON condition and the caller's
      // WHERE text do all the narrowing.
      query += GenerateSapB1DocumentUnionQuery();
      // A SAP row matches either the document's direct B1TOARCHIVE link or one of its
      // ARCHIVELINKINGS rows. Together with the LEFT JOIN on AL, one archive can therefore yield
      // several rows.
      query += @"
    ) AS [SAP]
    ON 
           ( [SAP].[ObjType] = [BA].[U_ObjType]      AND [SAP].[PrimaryKey1] = [BA].[U_PrimaryKey1]     AND COALESCE([SAP].[PrimaryKey2],'') = COALESCE([BA].[U_PrimaryKey2],'')   ) 
        OR ( [SAP].[ObjType] = [AL].[U_ObjType]  AND [SAP].[PrimaryKey1] = [AL].[U_PrimaryKey1] AND COALESCE([SAP].[PrimaryKey2],'') = COALESCE([AL].[U_PrimaryKey2],'') )  
";

      if (where != null)
      {
        query += "WHERE  " + where + Environment.NewLine;
      }

      var documents = new List<Document>();

      using (var iterator = base.SapDatabase.RunQueryLazy(query, transaction))
      {
        if (iterator.Success == false)
        {
          return LogErrorGetResult(iterator, default(List<Document>));
        }

        foreach (var row in iterator)
        {
          // The indexes follow the SELECT order: 2 is CreateDate, used as ArchiveDate, 22 is
          // DocNum and 23 is the SAP CardCode. Indexes 3, 13, 21 and 28–30 are read into nothing
          // here, so adding a column earlier in the SELECT shifts every later index.
          var document = new Document
          {
            ArchiveId = row.Get<int>(0, 0),
            ArchiveTypeId = (ArchiveType)row.Get<int>(1, 0),
            ArchiveDate = row.Get<DateTime>(2, new DateTime()),
            FileName = row.Get<string>(4, null),
            Dictionary = row.Get<string>(5, null),
            Reference = row.Get<string>(6, null),
            CategoryId = row.Get<int>(7, 0),
            CategoryName = row.Get<string>(8,null),
            B1ToArchiveId = row.Get<int>(9, 0),
            ObjType = (QualaroObjTypes)row.Get<int>(10, 0),
            PrimaryKey1 = row.Get<string>(11, null),
            PrimaryKey2 = row.Get<string>(12, null),

            UserCodeCreator = row.Get<string>(14, null),
            UserCodeOwner = row.Get<string>(15, null),
            UserCodeUpdate = row.Get<string>(16, null),
            UserAccessId = ValidValue.FromDb(row.Get<string>(17, null), UserAccessIds.Others),
            RevisionBaseId = row.Get<int>(18, 0),
            RevisionNumber = row.Get<int>(19, 0),
            DepartmentId = row.Get<int>(20, short.MinValue),
            DocNum = row.Get<string>(22, null),
            CardCode = row.Get<string>(23, null),
            SapReference = row.Get<string>(24, null),
            DocumentDate = row.Get<DateTime>(25, new DateTime()),
            DocumentDueDate = row.Get<DateTime>(26, new DateTime()),
            UpdateDate = row.Get<DateTime>(27, new DateTime()),
            ApprovalStatus = ValidValue.FromDb(row.Get<string>(31, null), WddStatuses.Bost_Open),
            UserGroupId = row.Get<int>(32, 0),
            Remark = row.Get<string>(33, null),
            UserNameOwner = row.Get<string>("UserNameOwner", ""),
          };


          documents.Add(document);
        }
      }

      return Result.Wrap(documents);
    }

    public Result<Document> GetArchivedDocument(int archiveId)
    {
      // Passing null makes the private overload pick the database itself.
      return GetArchivedDocument(archiveId, null);
    }

    private Result<Document> GetArchivedDocument(int archiveId, IDatabase database)
    {
      if (database == null)
      {
        // The database is chosen by the name of the link table it holds.
        database = GetDatabase("@QUALARO_B1TOARCHIVE");
      }

      // The INNER JOIN means an archive with no B1TOARCHIVE row is reported as not found.
      Query query = @"
SELECT [BA].[U_ObjType]
    , [BA].[U_PrimaryKey1]
    , [BA].[U_PrimaryKey2]
    , [A].[U_ArchiveTypeId]
    , [A].[U_CategoryId]
    , [A].[U_Reference]
    , [A].[U_Dictionary]
    , [BA].[U_CardCode]
    , [BA].[U_UserCodeOwner]
    , [BA].[U_UserCodeUpdate]
    , [BA].[U_UserAccessId]
    , [BA].[U_DepartmentId]
    , [BA].[U_UserGroupId]
    , [OUSR].[U_NAME] AS [UserNameOwner]
FROM [@QUALARO_ARCHIVE] A 
INNER JOIN [@QUALARO_B1TOARCHIVE] BA ON A.[DocEntry] = BA.[U_ArchiveId] 
LEFT JOIN [OUSR] AS [OUSR] ON [OUSR].[USER_CODE] = [BA].[U_UserCodeOwner]
WHERE A.[DocEntry] = ?";

      query.AddParams(archiveId);

      var result = database.RunQuery(query);
      if (result.Success == false)
      {
        return LogErrorGetResult(result, default(Document));
      }
      // Exactly one row is required. An archive linked to several B1TOARCHIVE rows produces the
      // "Multiple" failure.
      if (result.RowCount == 0)
      {
        return Result.Fail($"Archive id {archiveId} not found", default(Document));
      }
      else if (result.RowCount > 1)
      {
        return Result.Fail($"Multiple archive ids {archiveId} found", default(Document));
      }
      else
      {
        var row = result[0];
        // ArchiveId is taken from the parameter. Fields not selected, such as FileName, dates and
        // revision data, keep their Document defaults.
        return Result.Wrap(new Document
        {
          ArchiveId = archiveId,
          ObjType = (QualaroObjTypes)row.Get<int>(0, 0),
          PrimaryKey1 = row.Get<string>(1, null),
          PrimaryKey2 = row.Get<string>(2, null),
          ArchiveTypeId = (ArchiveType)row.Get<int>(3, 0),
          CategoryId = row.Get<int>(4, 0),
          Reference = row.Get<string>(5, null),
          Dictionary = row.Get<string>(6, null),
          CardCode = row.Get<string>(7, null),
          UserCodeOwner = row.Get<string>(8, null),
          UserCodeUpdate = row.Get<string>(9, null),
          UserAccessId = ValidValue.FromDb(row.Get<string>(10, null), UserAccessIds.Others),
          DepartmentId = row.Get<int>(11, short.MinValue),
          UserGroupId = row.Get<int>(12, 0),
          UserNameOwner = row.Get<string>("UserNameOwner", ""),
        });
      }
    }

    /// <summary>
    /// The table and field names are looked up per ObjType, and PrimaryKey1 is matched against the
    /// doc entry field. The dates are written into the passed document instead of being returned.
    /// </summary>
    public Result GetDocumentDates(Document document)
    {
      var objType = document.ObjType;
      var tableName = LookUp.GetTableName(objType);
      var docEntryField = LookUp.GetDocEntryFieldName(objType);
      var docDateField = LookUp.GetDateFieldName(objType);
      var docDateDueField = LookUp.GetDateDueFieldName(objType);

      Query query = $"SELECT [{docDateField}], [{docDateDueField}] FROM [{tableName}] WHERE [{docEntryField}] = ?";
      query.AddParams(document.PrimaryKey1);

      var result = SapDatabase.RunQuery(query);
      // A successful query with no rows is returned as it is, so the caller sees success while the
      // document's dates stay unchanged.
      if (result.Success == false || result.RowCount == 0)
      {
        return result;
      }

      var row = result[0];

      document.DocumentDate = row.Get<DateTime>(0, new DateTime());
      document.DocumentDueDate = row.Get<DateTime>(1, new DateTime());

      return Result.SuccessResult;
    }

    #region  -- Helper	

    /// <summary>
    /// Card codes are first resolved into journal entry references. Each reference is then loaded
    /// through the GetDocuments overload that takes a database, and the method stops at the first
    /// failure.
    /// </summary>
    internal Result<List<Document>> GetJournalEntryDocumentsAssociatedWithCardCodes(IEnumerable<string> cardCodes, IDatabase database)
    {
      var references = GetJournalEntryIdsAssociatedWithCardCodes(cardCodes, database);
      if (references.Success == false)
      {
        return Result.Fail(references.GetFormattedMessage(), default(List<Document>));
      }

      List<Document> documents = new List<Document>();
      foreach (var reference in references.Value)
      {
        // INFO: These reference numbers are comming from the journal entry table
        Result<Document[]> archived = GetDocuments(reference, database);
        if (archived.Success == false)
        {
          return Result.Fail(archived.GetFormattedMessage(), default(List<Document>));
        }

        // Only references that have archived documents add anything to the list.
        if (archived.Value.Length >= 1) documents.AddRange(archived.Value);
      }

      return Result.Wrap(documents);
    }
    #endregion

  }
}
