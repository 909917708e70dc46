/*
 * Seeds a draft with a pending SAP approval and an invoice made from it, then checks the approval
 * snapshots and the archive's own approval steps. Seeded lists every table the test writes to,
 * directly or through the queries. Each entry completes "DELETE FROM " into a statement, run
 * before and after the test. The numbers 940 and 94000x keep these rows apart from other data.
 */
using System.Linq;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    [Collection(StandIn.Collection)]
    public class ApprovalTests
    {
        /// <summary>
        /// Each entry is a table and a WHERE clause; the last two cover rows that the queries add,
        /// not the seed inserts.
        /// </summary>
        private static readonly string[] Seeded =
        {
            "[ODRF] WHERE [DocEntry] = 940001", "[OINV] WHERE [DocEntry] = 940002", "[OWDD] WHERE [WddCode] = 940001", "[WDD1] WHERE [WddCode] = 940001",
            "[OUSR] WHERE [USERID] = 940", "[OWTM] WHERE [WtmCode] = 940", "[@QUALARO_SAPAPRVLHISTORY] WHERE [U_WddCode] = 940001",
            "[@QUALARO_ARCHIVEQM] WHERE [DocEntry] = 940001",
        };

        // Job 13: snapshots of the SAP approval of a draft, each with the next LogInst, read back for the draft and for the
        // invoice made from it; QUALARO approval steps of an archive added, their status read, then removed.
        [Fact]
        public void SapApprovalSnapshotsAndQualaroApprovalSteps()
        {
            var sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            // Clears the leftovers of an earlier failed run so the inserts do not hit existing
            // keys.
            foreach (string rows in Seeded)
                sap.RunNonQuery("DELETE FROM " + rows);
            try
            {
                // draft 940001 waits for u94a's approval (template 940); invoice 940002 was made from it
                foreach (string row in new[]
                {
                    "[OUSR] ([USERID], [INTERNAL_K], [USER_CODE], [U_NAME]) VALUES (940, 940, 'u94a', 'User A')",
                    "[OWTM] ([WtmCode], [Name]) VALUES (940, 'T94 approval')",
                    "[ODRF] ([DocEntry], [DocNum], [ObjType], [DocDueDate], [CardName], [DocCur]) VALUES (940001, 940001, '112', '2026-12-31', 'C94', 'EUR')",
                    "[OWDD] ([WddCode], [WtmCode], [DocEntry], [ObjType], [IsDraft], [DraftEntry], [DraftType], [Remarks]) VALUES (940001, 940, 940001, '13', 'Y', 940001, '112', 'T94 please')",
                    "[WDD1] ([WddCode], [StepCode], [UserID], [Status], [UserSign]) VALUES (940001, 1, 940, 'W', 940)",
                    "[OINV] ([DocEntry], [DocNum], [ObjType], [DocDueDate], [CardName], [DocCur], [draftKey]) VALUES (940002, 940002, '13', '2026-12-31', 'C94', 'EUR', 940001)",
                })
                    Assert.True(sap.RunNonQuery("INSERT INTO " + row));
                var queries = StandIn.Queries();

                Assert.True(queries.AddSapApprovalSnapshotOfDocument(940001, 112));
                // A second snapshot of the same draft is added, not replaced, and gets the next
                // LogInst.
                Assert.True(queries.AddSapApprovalSnapshotOfDocument(940001, 112));

                var ofDraft = queries.GetQualaroSapApprovalHistoryOfDocument(940001, 112).Value;
                Assert.Equal(new[] { 1, 2 }, ofDraft.Select(h => h.HistoryData.LogInst.Value));
                // Each snapshot joins the template name from OWTM, the user name of WDD1's UserID
                // from OUSR and the remark from OWDD; the waiting step ('W') reads back as
                // Pending.
                Assert.All(ofDraft, h => Assert.Equal((940001, "T94 approval", "User A", "T94 please", SAPAPRVLHISTORY.Statuses.Pending),
                    (h.DraftNum, h.WtmName, h.AssignedUserName, h.InitialRemark, h.HistoryData.Status.Value)));
                // The invoice is found through its draftKey 940001, so it sees both snapshots,
                // each reporting its own DocNum 940002.
                var ofInvoice = queries.GetQualaroSapApprovalHistoryOfDocument(940002, 13).Value;
                Assert.Equal(new[] { (1, 940002), (2, 940002) }, ofInvoice.Select(h => (h.HistoryData.LogInst.Value, h.DocNum)));

                Assert.True(queries.AddQualaroApprovalEntry(940001, "u94a", "u94b", ARCHIVEQM.Statuses.Pending, "T94 check"));
                Assert.True(queries.AddQualaroApprovalEntry(940001, "u94b", "u94a", ARCHIVEQM.Statuses.Approved, "T94 fine"));
                Assert.Equal(2, queries.GetAllQualaroApprovalStepsOfArchive(940001).Value.Count);
                // After a Pending entry and then an Approved entry, the status read is Approved.
                Assert.Equal(ARCHIVEQM.Statuses.Approved, queries.GetQualaroApprovalStatus(940001).Value);
                Assert.True(queries.IsInQualaroApproval(940001).Value);
                Assert.True(queries.RemoveQualaroApprovalForArchive(940001));
                // Removal clears every step, so the archive is no longer in approval.
                Assert.False(queries.IsInQualaroApproval(940001).Value);
            }
            finally
            {
                foreach (string rows in Seeded)
                    sap.RunNonQuery("DELETE FROM " + rows);
            }
        }
    }
}
