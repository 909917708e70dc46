/*
 * Archives files against seeded invoices and checks the stored data, attachments, revisions,
 * links, transfers and moves out of the inbox. SeedInvoices registers the archivable object types
 * and inserts invoices 920001 and 920002. AddArchive wraps the long AddArchive call with a fixed
 * card, type and user. RemoveArchives deletes everything an archive id brings along, in an order
 * where each lookup still finds its rows. Each test collects the ids it creates and removes them
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.SAP.Enumerations;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class ArchiveTests
    {
        private static readonly SboId Invoice = new SboId(QualaroObjTypes.oInvoices, 920001);
        private static readonly SboId SecondInvoice = new SboId(QualaroObjTypes.oInvoices, 920002);

        /// <summary>
        /// Each access builds a new Db for the SAP database.
        /// </summary>
        private static Db Sap => new Db(StandIn.ConnectionString(StandIn.SapDatabase));

        private static void SeedInvoices(DatabaseQueries queries)
        {
            // the object types that can hold archives, as the add-on registers them
            Assert.True(queries.CheckObjTypes().Success);
            // Removing first lets a rerun insert after a failed run.
            RemoveInvoices();
            foreach (int docEntry in new[] { 920001, 920002 })
                Assert.True(Sap.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [CardCode], [CardName], [DocTotal], [DocStatus], [CANCELED], [ObjType]) VALUES (?, ?, 'C92001', N'Archiv GmbH', 119, 'O', 'N', '13')".AddParams(docEntry, docEntry)));
        }

        private static void RemoveInvoices() => Sap.RunNonQuery("DELETE FROM [OINV] WHERE [DocEntry] IN (920001, 920002)");

        private static int AddArchive(DatabaseQueries queries, byte[] file, SboId id, byte[] thumbnail = null)
        {
            // Value is the new archive id.
            return queries.AddArchive(file, "t92.pdf", id, "C92001", ArchiveType.Default, "T92", thumbnail, null, DateTime.Now, 0, "manager", "manager").Value;
        }

        /// <summary>
        /// Removes archives with their links, revisions, attachments, files and thumbnails.
        /// </summary>
        private static void RemoveArchives(IEnumerable<int> archiveIds)
        {
            Db sap = Sap, qualaro = new Db(StandIn.ConnectionString(StandIn.QualaroDatabase));
            foreach (int id in archiveIds)
            {
                // UNION ALL collects the file and thumbnail ids of the archive and of each of its
                // attachments; columns 0 and 1 are read below.
                foreach (var row in sap.RunQuery("SELECT [U_FileId], [U_ThumbnailId] FROM [@QUALARO_ARCHIVE] WHERE [DocEntry] = ? UNION ALL SELECT [U_FileId], [U_ThumbnailId] FROM [@QUALARO_ATTACHMENTS] WHERE [U_ArchiveId] = ?".AddParams(id, id)))
                {
                    // Files and thumbnails live in the second database, so they are deleted
                    // through its own connection.
                    qualaro.RunNonQuery("DELETE FROM [@QUALARO_FILES] WHERE [DocEntry] = ?".AddParams(row.Get(0, 0)));
                    qualaro.RunNonQuery("DELETE FROM [@QUALARO_THUMBNAILS] WHERE [DocEntry] = ?".AddParams(row.Get(1, 0)));
                }
                // Links are found through the B1TOARCHIVE rows, so they must go before those rows
                // are deleted.
                sap.RunNonQuery("DELETE FROM [@QUALARO_ARCHIVELINKINGS] WHERE [U_B1ToArchiveId] IN (SELECT [DocEntry] FROM [@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId] = ?)".AddParams(id));
                // The archive row goes last, after the lookup above has read its file and
                // thumbnail ids.
                foreach (string where in new[] { "[@QUALARO_B1TOARCHIVE] WHERE [U_ArchiveId]", "[@QUALARO_ATTACHMENTS] WHERE [U_ArchiveId]", "[@QUALARO_REVISIONARCHIVE] WHERE [DocEntry]", "[@QUALARO_ARCHIVE] WHERE [DocEntry]" })
                    sap.RunNonQuery($"DELETE FROM {where} = ?".AddParams(id));
            }
        }

        // Job 9: an invoice's PDF/A-2b file and its thumbnail are archived and come back byte for byte from the QUALARO database;
        // an attachment (found as the invoice's latest), a revision and a link to a second invoice are added; TransferArchive
        // copies the archive with its attachment, a sibling of the first; AddArchive with no data fails.
        [Fact]
        public void ArchivesAnInvoiceWithAttachmentRevisionAndLinkAndTransfersIt()
        {
            var queries = StandIn.Queries();
            SeedInvoices(queries);
            // The bytes carry the PDF/A part 2 and conformance B markers that IsArchivePdfa is
            // expected to find; the Guid makes each run's file unique.
            byte[] file = Encoding.ASCII.GetBytes("%PDF-1.7 <pdfaid:part>2</pdfaid:part><pdfaid:conformance>B</pdfaid:conformance> " + Guid.NewGuid());
            byte[] thumbnail = Guid.NewGuid().ToByteArray();
            // archiveIds gathers every archive created, so finally removes them all; it holds the
            // original, then the revision, then the transferred copy.
            var archiveIds = new List<int> { AddArchive(queries, file, Invoice, thumbnail) };
            int archiveId = archiveIds[0];
            try
            {
                Assert.Equal(file, queries.GetFileOfArchive(archiveId).Value.File);
                Assert.Equal(thumbnail, queries.GetThumbnailOfArchive(archiveId).Value);
                Assert.True(queries.IsArchivePdfa(archiveId).Value);

                int attachmentId = queries.AddAttachment(archiveId, Guid.NewGuid().ToByteArray(), "t92.txt", "T92", null).Value;
                Assert.Equal(attachmentId, Assert.Single(queries.GetDocumentLatestArchiveAttachments(Invoice).Value).Id);

                archiveIds.Add(queries.AddRevision(Guid.NewGuid().ToByteArray(), "t92-2.pdf", archiveId, "T92", "manager", null, DateTime.Now, 0).Value);
                // At this point archiveIds holds the archive and its revision, which are both
                // expected, in order, among the revision ids.
                Assert.Equal(archiveIds, queries.GetAllRevisionIds(archiveId, "manager", true, new List<int>()).Value.OrderBy(id => id));

                // The links hang on the B1TOARCHIVE row, not on the archive itself.
                int b1ToArchiveId = queries.GetB1ToArchiveRowByArchiveId(archiveId).Value.S_DocEntry.Value;
                Assert.True(queries.AddArchiveLinking(new List<SboId> { SecondInvoice }, new List<SboId>(), b1ToArchiveId, "manager").Success);
                Assert.Equal(SecondInvoice, Assert.Single(queries.GetAllLinkingsToB1ToArchive(b1ToArchiveId).Value));

                Assert.True(queries.TransferArchive(archiveId, StandIn.Queries()).Success);
                // The copy is taken to be the newest archive, the one with the highest id.
                archiveIds.Add(queries.GetMaxArchiveId().Value);
                Assert.Equal(file, queries.GetFileOfArchive(archiveIds[2]).Value.File);
                Assert.Single(queries.GetAttachments(archiveIds[2]).Value);
                Assert.Contains(archiveIds[2], queries.GetSiblingArchiveIds(archiveId).Value);

                // A null file makes the add fail.
                Assert.False(queries.AddArchive(null, "t92.pdf", Invoice, "C92001", ArchiveType.Default, "T92", null, null, DateTime.Now, 0, "manager", "manager").Success);
            }
            finally
            {
                RemoveArchives(archiveIds);
                RemoveInvoices();
            }
        }

        // Job 9: inbox archives read back as SboId.Inbox; one moves to a journal entry, one to an invoice with the add-on's
        // archive field (CUFD), which then holds the archive id.
        [Fact]
        public void MovesInboxArchivesToAJournalEntryAndAnInvoice()
        {
            var queries = StandIn.Queries();
            SeedInvoices(queries);
            Sap.RunNonQuery("DELETE FROM [CUFD] WHERE [TableID] = 'OINV' AND [FieldID] = 9200");
            // Registers OINV's user field with the alias CKSDMSID, which is read below as
            // U_CKSDMSID.
            Assert.True(Sap.RunNonQuery("INSERT INTO [CUFD] ([TableID], [FieldID], [AliasID]) VALUES ('OINV', 9200, 'CKSDMSID')"));
            int toJournal = AddArchive(queries, Guid.NewGuid().ToByteArray(), SboId.Inbox);
            int toInvoice = AddArchive(queries, Guid.NewGuid().ToByteArray(), SboId.Inbox);
            try
            {
                Assert.Equal(SboId.Inbox, queries.GetSboId(toJournal).Value);
                var journalEntry = new SboId(QualaroObjTypes.oJournalEntries, 920001);
                // The Result's Value reports whether the move happened.
                Assert.True(queries.TryMoveArchiveToJournalEntry(toJournal, journalEntry).Value);
                Assert.Equal(journalEntry, queries.GetSboId(toJournal).Value);

                Assert.True(queries.TryMoveArchiveFromDraftToDocument(toInvoice, SecondInvoice).Success);
                Assert.Equal(SecondInvoice, queries.GetSboId(toInvoice).Value);
                // The move also writes the archive id into the invoice's user field.
                Assert.Equal(toInvoice, Sap.RunScalarQuery<int>("SELECT [U_CKSDMSID] FROM [OINV] WHERE [DocEntry] = 920002").Value);
            }
            finally
            {
                RemoveArchives(new[] { toJournal, toInvoice });
                Sap.RunNonQuery("DELETE FROM [CUFD] WHERE [TableID] = 'OINV' AND [FieldID] = 9200");
                RemoveInvoices();
            }
        }
    }
}
