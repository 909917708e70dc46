namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Represents an entry in the QUALARO.DMS ArchiveType (@QUALARO_ARCHIVETYPE)
    /// </summary>
    public abstract class ARCHIVETYPE : TableDefinitionBase
    {
        #region Fields
        /// <summary>
        /// The name of the Table in the database.
        /// </summary>
        public const string TableName = "@QUALARO_ARCHIVETYPE";

        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Canceled = "Canceled";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_CreateDate = "CreateDate";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_CreateTime = "CreateTime";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Creator = "Creator";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_DataSource = "DataSource";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_DocEntry = "DocEntry";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_DocNum = "DocNum";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Handwrtten = "Handwrtten";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Instance = "Instance";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_LogInst = "LogInst";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Object = "Object";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Period = "Period";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Remark = "Remark";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_RequestStatus = "RequestStatus";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Series = "Series";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Status = "Status";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_Transfered = "Transfered";

        /// <summary>
        /// The name of the Archive type name column in the database.
        /// </summary>
        public const string ArchiveTypeName = "U_ArchiveTypeName";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_UpdateDate = "UpdateDate";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_UpdateTime = "UpdateTime";
        /// <summary>
        /// The name of the System column in the database.
        /// </summary>
        public const string S_UserSign = "UserSign";
        /// <summary>
        /// The name of the column that represents the id.
        /// </summary>
        public const string Id = S_DocEntry;
        #endregion
    }


}
