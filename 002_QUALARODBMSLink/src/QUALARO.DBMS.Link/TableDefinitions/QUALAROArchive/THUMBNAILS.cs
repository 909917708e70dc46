// ReSharper disable once CheckNamespace
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    #region Abstractions
    public abstract class THUMBNAILS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_THUMBNAILS";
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
        /// <summary>
        /// SHA1 and Thumbnail are the only user columns here, which is why their values carry the
        /// U_ prefix.
        /// </summary>
        public const string SHA1 = "U_SHA1";
        public const string Thumbnail = "U_Thumbnail";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";
        /// <summary>
        /// Format and Id are aliases, not separate columns: Format resolves to "Remark" and Id to
        /// "DocEntry", the same names as S_Remark and S_DocEntry.
        /// </summary>
        public const string Format = S_Remark;
        public const string Id = S_DocEntry;
    }
    #endregion
}
