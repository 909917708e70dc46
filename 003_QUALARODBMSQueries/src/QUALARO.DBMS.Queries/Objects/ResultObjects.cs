using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;

namespace QUALARO.DBMS.Queries.ResultObjects
{
    /// <summary>
    /// An entry of the SAP approval history (@QUALARO_SAPAPRVLHISTORY) with the names shown with it.
    /// </summary>
    public class Qualaro_SapApprovalHistoryData
    {
        public SAPAPRVLHISTORYRow HistoryData { get; set; }
        public int DocNum { get; set; }
        public int DraftNum { get; set; }
        public string WtmName { get; set; }
        public string CreatorUserName { get; set; }
        public string AssignedUserName { get; set; }
        public string InitialRemark { get; set; }
    }

    /// <summary>
    /// How an archive was exported (U_Type of @QUALARO_ARCHIVEEXPORTS); the values are those stored.
    /// </summary>
    public enum ArchiveExportType
    {
    }
}
