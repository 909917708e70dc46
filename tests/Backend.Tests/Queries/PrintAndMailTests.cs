/*
 * Checks the print queue, mail settings and the choice of e-invoice archive for a document through
 * one DatabaseQueries on the SAP database. Clean deletes every row the test writes and runs before
 * the test and in finally. The fixed keys are DocEntry 931400 and 931401, code T93014 and card
 * C93014. For the e-invoice part, an invoice gets two archived printouts, a pdf and an xml, each
 * linked to it with revision 0. The test then changes only the partner's U_QUALARO_ZUGFeVersn and
 * expects the other archive id.
 */
using System.Linq;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.SAP.Enumerations;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class PrintAndMailTests
    {
        /// <summary>
        /// One static connection, shared by Clean and the seeding statements.
        /// </summary>
        private static readonly Db Sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));

        private static void Clean()
        {
            Sap.RunNonQuery("DELETE FROM [@QUALARO_PRINTQUEUE] WHERE [U_DocEntry] = 931400");
            Sap.RunNonQuery("DELETE FROM [@QUALARO_MAILSETTINGS] WHERE [Code] = 'T93014'");
            Sap.RunNonQuery("DELETE FROM [OCRD] WHERE [CardCode] = 'C93014'");
            Sap.RunNonQuery("DELETE FROM [OINV] WHERE [DocEntry] = 931400");
            // Archive rows of both ids are cleared from all three linked tables in the same way.
            foreach (string table in new[] { "@QUALARO_ARCHIVE", "@QUALARO_B1TOARCHIVE", "@QUALARO_REVISIONARCHIVE" })
                Sap.RunNonQuery($"DELETE FROM [{table}] WHERE [DocEntry] IN (931400, 931401)");
        }

        // Job 14: a document queued for printing, loaded from the queue and removed; mail settings saved and read;
        // of an invoice printed as pdf and as xml, a partner on XRechnung 1.2.2 gets the xml as e-invoice, one on ZUGFeRD 2.0 the pdf.
        [Fact]
        public void QueuesPrintsSavesMailSettingsAndFindsTheEInvoiceOfThePartnersStandard()
        {
            var queries = StandIn.Queries();
            Clean();
            try
            {
                // Queued with type Fallback, then found by its DocEntry when the queue is loaded
                // with that same type.
                Assert.True(queries.AddToPrintQueue(13, 931400, "L93", "T93", "Printer 93", PrintQueueEntryType.Fallback).Success);
                PRINTQUEUERow queued = queries.LoadPrintQueue(PrintQueueEntryType.Fallback).Value.Single(r => r.DocEntry.Value == 931400);
                Assert.Equal(("L93", "Printer 93"), (queued.LayoutCode.Value, queued.Printer.Value));
                // Removal goes by the row's S_Code, read from the loaded entry. The load without
                // arguments is then expected not to list DocEntry 931400.
                Assert.True(queries.RemoveFromPrintQueue(queued.S_Code).Success);
                Assert.DoesNotContain(queries.LoadPrintQueue().Value, r => r.DocEntry.Value == 931400);

                var mail = new MAILSETTINGSRow { S_Code = "T93014", S_Name = "T93014", MailSenderAddr = "archive@example.com", Method = "1", QualaroMailSystem = true };
                // Saved under code T93014; only the sender address is read back, by that code.
                Assert.True(queries.SaveMailSettings(mail).Success);
                Assert.Equal("archive@example.com", queries.GetMailSettings("T93014").Value.MailSenderAddr.Value);

                Assert.True(Sap.RunNonQuery("INSERT INTO [OCRD] ([CardCode], [CardName], [CardType], [DocEntry], [U_QUALARO_ZUGFeVersn]) VALUES ('C93014', 'E-Invoice GmbH', 'C', 931400, '5')"));
                Assert.True(Sap.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [CardCode], [VatSumFC], [DiscSumFC], [DocCur], [DocRate], [DocTotal], [DocTotalFC]) VALUES (931400, 931400, 'C93014', 0, 0, 'EUR', 1, 119, 0)"));
                // Both archives get the same type, PdfPrintout, so only the file name extension
                // tells the pdf from the xml.
                foreach (var (archiveId, extension) in new[] { (931400, "pdf"), (931401, "xml") })
                {
                    Assert.True(Sap.RunNonQuery($"INSERT INTO [@QUALARO_ARCHIVE] ([DocEntry], [U_FileId], [U_ThumbnailId], [U_FileName], [U_ArchiveTypeId], [CreateDate]) VALUES ({archiveId}, 0, 0, 'invoice.{extension}', {(int)ArchiveType.PdfPrintout}, '2026-01-02')"));
                    Assert.True(Sap.RunNonQuery($"INSERT INTO [@QUALARO_B1TOARCHIVE] ([DocEntry], [U_ArchiveId], [U_ObjType], [U_PrimaryKey1]) VALUES ({archiveId}, {archiveId}, 13, '931400')"));
                    // Each archive gets a revision row with itself as U_BaseId and revision number
                    // 0.
                    Assert.True(Sap.RunNonQuery($"INSERT INTO [@QUALARO_REVISIONARCHIVE] ([DocEntry], [U_BaseId], [U_RevisionNumber]) VALUES ({archiveId}, {archiveId}, 0)"));
                }
                var invoice = new SboId(QualaroObjTypes.oInvoices, 931400);
                // With U_QUALARO_ZUGFeVersn '5', the xml archive 931401 is expected. After the
                // update to '2', the pdf 931400 is expected, so the partner's field alone changes
                // the pick.
                Assert.Equal(931401, queries.GetEInvoiceArchiveIdsForDocument(invoice).Value.Single().exportArchiveId);
                Assert.True(Sap.RunNonQuery("UPDATE [OCRD] SET [U_QUALARO_ZUGFeVersn] = '2' WHERE [CardCode] = 'C93014'"));
                Assert.Equal(931400, queries.GetEInvoiceArchiveIdsForDocument(invoice).Value.Single().exportArchiveId);
            }
            finally
            {
                Clean();
            }
        }
    }
}
