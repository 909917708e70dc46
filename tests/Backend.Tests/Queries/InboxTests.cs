/*
 * Checks the inbox, search, document and linked-document queries against the SAP database using
 * rows seeded with raw SQL. Each test clears a fixed DocEntry range and one business partner,
 * inserts its own archives and SAP documents, runs the queries from StandIn.Queries(), and clears
 * the range again in finally, so a failing assertion leaves no rows behind. Archive writes the
 * three rows that make up one archive, and the assertions depend on the ids it derives.
 */
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.SAP.Enumerations;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    /// <summary>
    /// Sharing the StandIn collection keeps xUnit from running these tests in parallel with the
    /// others that use the same databases.
    /// </summary>
    [Collection(StandIn.Collection)]
    public class InboxTests
    {
        /// <summary>
        /// Every DocEntry these tests insert falls in 910100–910199, so deleting that range from
        /// each table is enough to clean up.
        /// </summary>
        private static readonly string[] Tables = { "@QUALARO_ARCHIVE", "@QUALARO_B1TOARCHIVE", "@QUALARO_REVISIONARCHIVE", "ODRF", "OINV", "INV1", "ORDR" };

        private static void Remove(Db db)
        {
            foreach (string table in Tables)
                db.RunNonQuery($"DELETE FROM [{table}] WHERE [DocEntry] BETWEEN 910100 AND 910199");
            // OCRD is keyed by CardCode rather than DocEntry, so the one partner seeded here is
            // removed by its code.
            db.RunNonQuery("DELETE FROM [OCRD] WHERE [CardCode] = 'C91102'");
        }

        /// <summary>
        /// One archive is an archive row, a link row owned by u91t, and a revision row whose base
        /// is the archive itself. The link row's DocEntry is id + 50, so archive 910103 gets link
        /// 910153.
        /// </summary>
        private static void Archive(Db db, int id, int objType, string key1)
        {
            db.RunNonQuery("INSERT INTO [@QUALARO_ARCHIVE] ([DocEntry], [U_FileId], [U_ThumbnailId], [U_FileName], [U_ModuleType]) VALUES (?, 0, 0, 'inbox.pdf', 0)".AddParams(id));
            db.RunNonQuery("INSERT INTO [@QUALARO_B1TOARCHIVE] ([DocEntry], [U_ArchiveId], [U_ObjType], [U_PrimaryKey1], [U_UserAccessId], [U_UserCodeOwner]) VALUES (?, ?, ?, ?, 'P', 'u91t')".AddParams(id + 50, id, objType, key1));
            db.RunNonQuery("INSERT INTO [@QUALARO_REVISIONARCHIVE] ([DocEntry], [U_BaseId], [U_RevisionNumber]) VALUES (?, ?, 1)".AddParams(id, id));
        }

        // Job 10: an archive in the inbox, one linked to a draft and one linked to an invoice; each inbox lists its own,
        // the pages count the inbox and the draft's archive, a search for drafts finds the draft's archive, and the invoice's
        // archive is read with the invoice's data and its link.
        [Fact]
        public void InboxesListTheirArchivesAndTheLinkedOneIsReadWithItsSapData()
        {
            var db = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            // Clears anything left over from an earlier run before seeding.
            Remove(db);
            try
            {
                // Object type 0 with an empty key means this archive is not linked to any SAP
                // document, so only GetInboxDocuments should list it.
                Archive(db, 910101, 0, "");
                Archive(db, 910102, (int)QualaroObjTypes.oDrafts, "910102");
                Archive(db, 910103, (int)QualaroObjTypes.oInvoices, "910103");
                db.RunNonQuery("INSERT INTO [ODRF] ([DocEntry], [DocNum], [DocType], [ObjType], [DocDueDate], [CardCode], [CardName], [VatSumFC], [DiscSum], [DiscSumFC], [DocCur], [DocTotal], [DocTotalFC], [WddStatus], [DocStatus]) VALUES (910102, 102, 'I', '18', '2026-04-01', 'C91101', 'Draft Partner', 0, 0, 0, 'EUR', 50, 0, '-', 'O')");
                db.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [DocDate], [DocDueDate], [CardCode], [CardName], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC], [DocStatus], [CANCELED], [ObjType], [DocType]) VALUES (910103, 103, '2026-01-02', '2026-02-02', 'C91102', 'Invoice Partner', 0, 0, 'EUR', 1, 119, 0, 'O', 'N', '13', 'I')");
                db.RunNonQuery("INSERT INTO [OCRD] ([CardCode], [CardName], [CardType], [DocEntry]) VALUES ('C91102', 'Invoice Partner', 'C', 910103)");
                var queries = StandIn.Queries();

                // 910100 and 910199 bound the archive ids, which keeps unrelated archives out of
                // the result.
                Assert.Equal(new[] { 910101 }, queries.GetInboxDocuments("u91t", 910100, 910199, null).Value.Select(d => d.ArchiveId));
                var drafts = queries.GetDmsInboxDocumentsLinkedToDrafts("u91t", 910100, 910199, null).Value;
                Assert.Equal(new[] { (910102, "910102", "C91101") }, drafts.Select(d => (d.ArchiveId, d.PrimaryKey1, d.CardCode)));
                // With 10 archives per page, page 1 holds the inbox archive and the draft's
                // archive, but not the invoice's.
                Assert.Equal(new[] { 910101, 910102 }, queries.GetInboxPages("u91t", 10, null, false).Value.Pages[1]);
                var draftSearch = new Search { ObjectType = (int)QualaroObjTypes.oDrafts, IsDraftsOnly = true };
                Assert.Contains(910102, queries.Search(draftSearch, "u91t", true, null).Value.Select(r => r.Archive.Id));
                Assert.True(queries.GetSearchResultsCount(draftSearch, "u91t", true, null).Value > 0);

                Document invoice = queries.GetDocuments(new[] { 910103 }).Value.Single();
                // 910153 is the invoice archive's link id from Archive (910103 + 50). DocNum is
                // compared as a string.
                Assert.Equal((QualaroObjTypes.oInvoices, "C91102", "Invoice Partner", "103", 910153), (invoice.ObjType, invoice.CardCode, invoice.CardName, invoice.DocNum, invoice.B1ToArchiveId));

                // an invoice not yet committed is read within the caller's transaction
                using (var connection = new OdbcConnection(StandIn.ConnectionString(StandIn.SapDatabase)))
                {
                    // The row inserted next is never committed. The query only finds it because it
                    // is handed this transaction, and disposing the uncommitted transaction rolls
                    // the insert back.
                    connection.Open();
                    using OdbcTransaction transaction = connection.BeginTransaction();
                    using (var insert = new OdbcCommand("INSERT INTO [OINV] ([DocEntry], [DocNum], [CardCode], [ObjType], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC]) VALUES (910104, 104, 'C91104', '13', 0, 0, 'EUR', 1, 10, 0)", connection, transaction))
                        insert.ExecuteNonQuery();
                    Assert.Equal("C91104", queries.GetSapB1Documents(new[] { new SboId(QualaroObjTypes.oInvoices, 910104) }, transaction).Value.Single()?.CardCode);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the next run starts from an empty range.
                Remove(db);
            }
        }

        // Job 10: an invoice whose line is based on an order; each finds the other as its linked SAP document.
        [Fact]
        public void AnInvoiceAndItsBaseOrderFindEachOtherAsLinkedDocuments()
        {
            var db = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            Remove(db);
            try
            {
                db.RunNonQuery("INSERT INTO [ORDR] ([DocEntry], [DocNum], [CardCode], [ObjType], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC]) VALUES (910111, 111, 'C91102', '17', 0, 0, 'EUR', 1, 10, 0)");
                db.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [CardCode], [ObjType], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC]) VALUES (910112, 112, 'C91102', '13', 0, 0, 'EUR', 1, 10, 0)");
                // BaseType 17 with BaseEntry 910111 ties this invoice line to the order seeded
                // above, and that is the only link between the two documents.
                db.RunNonQuery("INSERT INTO [INV1] ([DocEntry], [LineNum], [ObjType], [BaseType], [BaseEntry]) VALUES (910112, 0, '13', 17, 910111)");
                var queries = StandIn.Queries();

                var order = new SboId(QualaroObjTypes.oOrders, 910111);
                var invoice = new SboId(QualaroObjTypes.oInvoices, 910112);
                // The link is found from both sides: the invoice finds the order it is based on,
                // and the order finds the invoice built from it.
                Assert.Equal(new[] { order }, queries.GetLinkedSapDocuments(invoice).Value);
                Assert.Equal(new[] { invoice }, queries.GetLinkedSapDocuments(order).Value);
            }
            finally
            {
                Remove(db);
            }
        }
    }
}
