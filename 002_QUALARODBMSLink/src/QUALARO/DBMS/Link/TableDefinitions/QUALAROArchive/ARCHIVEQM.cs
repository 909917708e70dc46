namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Represents an entry in the QUALARO.DMS QM for Archives (@QUALARO_ARCHIVEQM)
    /// </summary>
    public abstract class ARCHIVEQM : TableDefinitionBase
    {
        #region Fields
        /// <summary>
        /// The name of the Table in the database.
        /// </summary>
        public const string TableName = "@QUALARO_ARCHIVEQM";

        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_DocEntry = "DocEntry";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_LineId = "LineId";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_LogInst = "LogInst";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Object = "Object";

        /// <summary>
        /// The name of the Unchanged Archive Id column in the database.
        /// </summary>
        public const string ActualArchive = "U_ActualArchive";
        /// <summary>
        /// The name of the Creation Date column in the database.
        /// </summary>
        public const string CreateDate = "U_CreateDate";
        /// <summary>
        /// The name of the User Code of Initiator column in the database.
        /// </summary>
        public const string InitiatorUserCode = "U_InitiatorUserCode";
        /// <summary>
        /// The name of the Remark column in the database.
        /// </summary>
        public const string Remark = "U_Remark";
        /// <summary>
        /// The name of the Status column in the database.
        /// </summary>
        public const string Status = "U_Status";
        /// <summary>
        /// The name of the User Code of Target column in the database.
        /// </summary>
        public const string TargetUserCode = "U_TargetUserCode";
        /// <summary>
        /// The name if the System column in the database.
        /// </summary>
        public const string S_VisOrder = "VisOrder";

        /// <summary>
        /// The name of the column that represents the Archive id.
        /// </summary>
        public const string ArchiveId = S_DocEntry;
        /// <summary>
        /// The name of the column that represents the line id.
        /// </summary>
        public const string Id2 = S_LineId;
        #endregion
        #region Properties
        /// <summary>
        /// Gets the posible values for the code column Status
        /// </summary>
        public enum Statuses
        {
            /// <summary>
            /// 0:None
            /// </summary>
            None = 0,
            /// <summary>
            /// 1:Pending
            /// </summary>
            Pending = 1,
            /// <summary>
            /// 2:Approved
            /// </summary>
            Approved = 2,
            /// <summary>
            /// 3:Rejected
            /// </summary>
            Rejected = 3
        }
        #endregion
    }

}
