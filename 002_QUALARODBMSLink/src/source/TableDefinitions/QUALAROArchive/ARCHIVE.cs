/*
 * Gathers the archive table's name and its column names as string constants for other code to
 * refer to. The class is abstract and adds no behaviour of its own. Its protected constructor only
 * chains to TableDefinitionBase, so it can be used only as a base for a derived type.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// This class is used for automatically created code.\n
    /// Do not update this code
    /// </summary>
    public abstract class ARCHIVE : TableDefinitionBase
    {
        // Constant values
        public const string TableName = "@QUALARO_ARCHIVE";
        /// <summary>
        /// Each constant's value is the exact column name, not the constant's own name. The S_
        /// constants hold names without a U_ prefix, while ArchiveTypeId through ThumbnailId
        /// include it. Changing a value changes which column every caller addresses.
        /// </summary>
        public const string S_Canceled = "Canceled";
        public const string S_CreateDate = "CreateDate";
        public const string S_CreateTime = "CreateTime";
        public const string S_Creator = "Creator";
        public const string S_DataSource = "DataSource";
        public const string S_DocEntry = "DocEntry";
        public const string S_DocNum = "DocNum";
        public const string S_Handwrtten = "Handwrtten";
        public const string S_Instance = "Instance";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";
        public const string S_Period = "Period";
        public const string S_Remark = "Remark";
        public const string S_RequestStatus = "RequestStatus";
        public const string S_Series = "Series";
        public const string S_Status = "Status";
        public const string S_Transfered = "Transfered";
        public const string ArchiveTypeId = "U_ArchiveTypeId";
        public const string CategoryId = "U_CategoryId";
        public const string Dictionary = "U_Dictionary";
        public const string FileId = "U_FileId";
        public const string FileName = "U_FileName";
        public const string Language = "U_Language";
        public const string ModuleType = "U_ModuleType";
        public const string PdfType = "U_PdfType";
        public const string QmEndDate = "U_QmEndDate";
        public const string QmReminderDays = "U_QmReminderDays";
        public const string QmReminderRelevant = "U_QmReminderRelevant";
        public const string QmStartDate = "U_QmStartDate";
        public const string Reference = "U_Reference";
        public const string ThumbnailId = "U_ThumbnailId";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";

        // Aliases
        public const string CreationDate = "CreateDate";
        public const string CreationTime = "CreateTime";
        public const string Id = "DocEntry";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTime = "UpdateTime";

        /// <summary>
        /// Protected, so only derived classes can create an instance; nothing is passed to the base
        /// constructor.
        /// </summary>
        protected ARCHIVE() : base()
        {
        }
    }
}
