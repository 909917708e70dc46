/*
 * Seeds SAP master data and documents, then checks DatabaseQueries look-ups of partners, items,
 * banks, payment terms, projects and drafts, and the resolution of a barcode sequence to its
 * document. Both tests share Clean, which deletes every row either test can leave. It runs before
 * each test and in its finally block, so the fixed keys 931700 and 931701 stay free. In the
 * barcode test, the document's U_QUALARO_BarcodeID is set to the series code, sequence and fiscal
 * year joined by dots. These are the same three values the sequence row holds.
 */
using System.Linq;
using QUALARO.Globals.SAP.Enumerations;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class SapLookUpQueriesTests
    {
        /// <summary>
        /// One static connection, shared by Clean and the seeding of both tests.
        /// </summary>
        private static readonly Db Sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));

        private static void Clean()
        {
            Sap.RunNonQuery("DELETE FROM [OCRD] WHERE [CardCode] = 'C93017'");
            Sap.RunNonQuery("DELETE FROM [OITM] WHERE [ItemCode] = 'I93017'");
            Sap.RunNonQuery("DELETE FROM [ODSC] WHERE [BankCode] = 'T93017'");
            Sap.RunNonQuery("DELETE FROM [OCTG] WHERE [GroupNum] = 9317");
            Sap.RunNonQuery("DELETE FROM [OPRJ] WHERE [PrjCode] IN ('P93017V', 'P93017X')");
            Sap.RunNonQuery("DELETE FROM [ODRF] WHERE [DocEntry] = 931700");
            Sap.RunNonQuery("DELETE FROM [DRF1] WHERE [DocEntry] = 931700");
            Sap.RunNonQuery("DELETE FROM [OINV] WHERE [DocEntry] = 931700");
            Sap.RunNonQuery("DELETE FROM [OPCH] WHERE [DocEntry] = 931700");
            // Barcode sequence rows of both tests, keyed by their Code strings.
            Sap.RunNonQuery("DELETE FROM [@QUALARO_BARCODESEQS] WHERE [Code] IN ('931700', '931701')");
        }

        // Job 17: a business partner, an item, a bank and payment terms looked up from seeded SAP rows;
        // GetProjects(onlyIsValidDate) lists the valid project only; a draft with its line that has a base document.
        [Fact]
        public void LooksUpPartnerItemBankPaymentTermsProjectsAndADraft()
        {
            var queries = StandIn.Queries();
            Clean();
            try
            {
                Assert.True(Sap.RunNonQuery("INSERT INTO [OCRD] ([CardCode], [CardName], [CardType], [DocEntry]) VALUES ('C93017', 'Partner 93', 'S', 931700)"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [OITM] ([ItemCode], [ItemName]) VALUES ('I93017', 'Item 93')"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [ODSC] ([BankCode], [BankName], [CountryCod], [AbsEntry]) VALUES ('T93017', 'Bank 93', 'DE', 931700)"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [OCTG] ([GroupNum], [PymntGroup]) VALUES (9317, '30 days 93')"));
                // One project valid far ahead and one long expired, so a date filter has to keep
                // one and drop the other.
                Assert.True(Sap.RunNonQuery("INSERT INTO [OPRJ] ([PrjCode], [PrjName], [ValidTo]) VALUES ('P93017V', 'Valid', '2999-01-01'), ('P93017X', 'Expired', '2000-01-01')"));
                // The draft sits in ODRF with ObjType '18', and GetDraft is expected to report it
                // as oPurchaseInvoices.
                Assert.True(Sap.RunNonQuery("INSERT INTO [ODRF] ([DocEntry], [DocNum], [DocType], [ObjType], [DocDate], [DocDueDate], [CardCode], [CardName], [VatSum], [VatSumFC], [DiscSum], [DiscSumFC], [DocCur], [DocTotal], [DocTotalFC]) VALUES (931700, 931700, 'I', '18', '2026-01-02', '2026-02-02', 'C93017', 'Partner 93', 19, 0, 0, 0, 'EUR', 119, 0)"));
                // Row LineNum 0 carries base type, entry and line, while row LineNum 1 has NULL
                // base fields. So only LineNum 0 counts as having a base reference.
                Assert.True(Sap.RunNonQuery("INSERT INTO [DRF1] ([DocEntry], [LineNum], [BaseType], [BaseEntry], [BaseLine], [ItemCode], [Quantity], [LineTotal]) VALUES (931700, 0, 22, 931700, 0, 'I93017', 2, 100), (931700, 1, NULL, NULL, NULL, 'I93017', 1, 0)"));

                Assert.Equal("Partner 93", queries.GetBusinessPartner("C93017").Value.CardName.Value);
                Assert.Equal("Item 93", queries.GetItemData("I93017").Value.ItemName.Value);
                Assert.Equal("Bank 93", queries.GetBankByCode("T93017").Value.BankName.Value);
                // The payment terms come as a map from GroupNum to the PymntGroup text.
                Assert.Equal("30 days 93", queries.GetPaymentTerms().Value[9317]);
                var projects = queries.GetProjects(false, true).Value;
                // Both keys are checked in one assertion: the project whose ValidTo lies ahead is
                // listed, and the expired one is not.
                Assert.True(projects.ContainsKey("P93017V") && !projects.ContainsKey("P93017X"));

                var draft = queries.GetDraft(931700).Value;
                Assert.Equal(("C93017", 119m, QualaroObjTypes.oPurchaseInvoices), (draft.CardCode, draft.DocTotal, draft.ObjectType));
                // Single() also proves that the row with NULL base fields is left out.
                Assert.Equal(0, queries.GetDraftRowsWithBaseReferenceByDocEntry(931700).Value.Single().LineNum.Value);
            }
            finally
            {
                Clean();
            }
        }

        // Job 17: a barcode sequence that holds no DocEntry finds its document by the barcode id (series.sequence.year), also
        // when no object type is given and the document is of a later type than the first searched.
        [Fact]
        public void FindsTheDocumentOfABarcodeSequenceWithoutDocEntry()
        {
            var queries = StandIn.Queries();
            Clean();
            try
            {
                // The invoice carries barcode id 'S93.17.2026'. Sequence row 931700 holds S93,
                // 2026 and 17, but no column names the invoice's DocEntry.
                Assert.True(Sap.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC], [U_QUALARO_BarcodeID]) VALUES (931700, 931700, 0, 0, 'EUR', 1, 0, 0, 'S93.17.2026')"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [@QUALARO_BARCODESEQS] ([Code], [Name], [U_SeriesCode], [U_FiscalYear], [U_Sequence], [U_ObjType]) VALUES ('931700', '931700', 'S93', 2026, 17, '13')"));

                var found = queries.GetSboIdByBarcodeSequence(931700, QualaroObjTypes.oInvoices).Value;
                // Asked with oInvoices, the document is found with key "931700".
                Assert.Equal((QualaroObjTypes.oInvoices, "931700"), (found.ObjType, found.Key1));

                // The purchase invoice reuses DocEntry 931700 but has sequence 18, so only the
                // barcode id tells it apart from the invoice.
                Assert.True(Sap.RunNonQuery("INSERT INTO [OPCH] ([DocEntry], [DocNum], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC], [U_QUALARO_BarcodeID]) VALUES (931700, 931700, 0, 0, 'EUR', 1, 0, 0, 'S93.18.2026')"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [@QUALARO_BARCODESEQS] ([Code], [Name], [U_SeriesCode], [U_FiscalYear], [U_Sequence], [U_ObjType]) VALUES ('931701', '931701', 'S93', 2026, 18, '18')"));
                // With 0 as the object type, the test expects the search to go past invoices and
                // find the purchase invoice by 'S93.18.2026'.
                found = queries.GetSboIdByBarcodeSequence(931701, 0).Value;
                Assert.Equal((QualaroObjTypes.oPurchaseInvoices, "931700"), (found.ObjType, found.Key1));
            }
            finally
            {
                Clean();
            }
        }
    }
}
