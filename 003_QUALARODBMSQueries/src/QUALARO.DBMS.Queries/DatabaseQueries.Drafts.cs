using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries
    {
        /// <summary>
        /// Whether the draft waits in, or went through, an SAP approval procedure (WddStatus pending, approved or rejected).
        /// </summary>
        public Result<bool> IsDraftInApprovalProcess(string docEntry)
        {
            Query query = "SELECT 1 FROM [ODRF] WHERE [DocEntry] = ? AND [WddStatus] IN ('W', 'Y', 'N')";
            query.AddParams(docEntry);

            ScalarResult<int> result = SapDatabase.RunScalarQuery<int>(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, false);
            }
            return Result.Wrap(result.HasResult);
        }

        /// <summary>
        /// The DocEntries of the open drafts in an SAP approval procedure that point to the archive (U_CKSDMSID).
        /// </summary>
        public Result<List<string>> GetClaimingDraftsInApprovalProcess(int archiveId)
        {
            Query query = "SELECT [DocEntry] FROM [ODRF] WHERE [U_CKSDMSID] = ? AND [WddStatus] IN ('W', 'Y', 'N') AND [CANCELED] <> 'Y' AND [DocStatus] <> 'C'";
            query.AddParams(archiveId);

            BufferedResultIterator result = SapDatabase.RunQuery(query);
            if (!result.Success)
            {
                return LogErrorGetResult(result, new List<string>());
            }
            return Result.Wrap(result.Select(row => row.Get(0, 0).ToString()).ToList());
        }
    }
}
