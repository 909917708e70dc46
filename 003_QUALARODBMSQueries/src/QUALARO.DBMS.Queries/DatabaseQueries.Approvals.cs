/*
 * Reads and changes the approval steps kept in [@QUALARO_ARCHIVEQM], where each step row carries
 * its archive id in DocEntry. The read methods decide an archive's approval state from the step
 * with the highest LineId. One method adds display names for the users on each step, and the
 * others delete all steps of an archive or move them to another archive id. Reads and writes go
 * through SapDatabase, or through a database the caller passes in, and every outcome is returned
 * as a Result, usually through WrapOrLog.
 */
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System.Linq;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries
    {
        /// <summary>
        /// Returns every approval step of the archive together with an initiator name and a target
        /// name, looked up by user code in the tuples from GetSapUsers (Item1 is compared with the
        /// code and Item2 is taken).
        /// </summary>
        public Result<List<(ARCHIVEQMRow Entry, string InitiatorUser, string TargetUser)>> GetAllQualaroApprovalStepsOfArchiveWithUserNames(int archiveId)
        {
            var result = new List<(ARCHIVEQMRow Entry, string InitiatorUser, string TargetUser)>();
            // The user list is fetched once for all steps. If that fetch fails or comes back
            // empty, both names stay empty strings rather than falling back to the codes.
            var userList = GetSapUsers();
            var originalResult = GetAllQualaroApprovalStepsOfArchive(archiveId);

            // When the step read fails or finds nothing, the empty list is returned with the
            // original success flag and message.
            if (!originalResult.Success || originalResult.Value.Count == 0)
                return WrapOrLog(originalResult, result);

            foreach (var entry in originalResult.Value)
            {
                string initiatorName = "";
                string targetName = "";

                if (userList.Success && userList.Value.Count > 0)
                {
                    // FirstOrDefault finds the user whose Item1 equals the step's code, and its
                    // Item2 becomes the name.
                    initiatorName = userList.Value.FirstOrDefault(u => u.Item1 == (string)entry.InitiatorUserCode).Item2;
                    targetName = userList.Value.FirstOrDefault(u => u.Item1 == (string)entry.TargetUserCode).Item2;
                }

                // A null name is replaced by the raw user code, so a step whose user is missing
                // from the list still shows something.
                result.Add((entry, initiatorName ?? entry.InitiatorUserCode.Value, targetName ?? entry.TargetUserCode.Value));
            }

            return WrapOrLog(originalResult, result);
        }

        /// <summary>
        /// Get if archive is in QUALARO Approval. Last step is taken to evaluate.
        /// </summary>
        /// <param name="archiveId">Archive ID to check</param>
        /// <param name="ignoreEndStatus">Any status other than none is considered as in QUALARO approval when true (Default)</param>
        /// <returns></returns>
        public Result<bool> IsInQualaroApproval(int archiveId, bool ignoreEndStatus = true)
        {
            // Loads every step row of the archive, so the last step can be chosen in memory.
            Database.Query query = "WHERE [DocEntry] = ? "
                .AddParams(archiveId);

            var result = WrapOrLog(SelectAllResultsWhere<ARCHIVEQMRow>(query));
            if (!result.Success) return new Result<bool>(false, false, result.Message, result.Exception);

            // An archive with no steps is a successful answer of false, not a failure.
            if (result.Value == null || result.Value.Count == 0) return new Result<bool>(false, true, string.Empty);

            // Aggregate keeps whichever row has the larger S_LineId; with LineIds 1, 3, 2 it keeps
            // the row with 3.
            ARCHIVEQMRow lastPresent = result.Value.Aggregate((i1, i2) => i1.S_LineId.Value > i2.S_LineId.Value ? i1 : i2);

            // With ignoreEndStatus set, any status except None counts as in approval; otherwise
            // only Pending counts.
            if (ignoreEndStatus)
                return new Result<bool>(lastPresent.Status.Value != ARCHIVEQM.Statuses.None, true, string.Empty);
            else
                return new Result<bool>(lastPresent.Status.Value == ARCHIVEQM.Statuses.Pending, true, string.Empty);
        }
        public Result<ARCHIVEQM.Statuses> GetQualaroApprovalStatus(int archiveId)
        {
            // Does the same last-step choice as IsInQualaroApproval, but in SQL: TOP 1 ordered by
            // LineId descending returns only the newest status.
            Database.Query query = "SELECT TOP 1 [U_Status] FROM [@QUALARO_ARCHIVEQM] WHERE [DocEntry] = ? ORDER BY [LineId] DESC"
                .AddParams(archiveId);

            Database.ScalarResult<string> result = SapDatabase.RunScalarQuery<string>(query);

            if (!result.Success) return new Result<ARCHIVEQM.Statuses>(default, false, result.Message, result.Exception);

            // The stored status text is converted to the Statuses enum, with default(Statuses)
            // passed as the fallback value.
            return Result.Wrap(ValidValue.FromDb(result.Value, default(ARCHIVEQM.Statuses)));
        }
        /// <summary>
        /// A caller may pass its own database so the delete runs inside that caller's transaction;
        /// with null the shared SapDatabase is used.
        /// </summary>
        public Result RemoveQualaroApprovalForArchive(int archiveId, Database.IDatabase database = null)
        {
            if (database != null)
            {
                return WrapOrLog(database.RunNonQuery("DELETE FROM [@QUALARO_ARCHIVEQM] WHERE [DocEntry] = ?"
                    .AddParams(archiveId)));
            }
            else
            {
                return WrapOrLog(SapDatabase.RunNonQuery("DELETE FROM [@QUALARO_ARCHIVEQM] WHERE [DocEntry] = ?"
                    .AddParams(archiveId)));
            }
        }

        public Result UpdateQualaroApprovalArchiveAllocation(int oldArchiveId, int newArchiveId)
        {
            // The parameters are in SQL order, new id for SET and then old id for WHERE, so every
            // step of the old archive moves to the new one.
            return WrapOrLog(SapDatabase.RunNonQuery("UPDATE [@QUALARO_ARCHIVEQM] SET [DocEntry] = ? WHERE [DocEntry] = ?"
                .AddParams(newArchiveId, oldArchiveId)));
        }
    }
}
