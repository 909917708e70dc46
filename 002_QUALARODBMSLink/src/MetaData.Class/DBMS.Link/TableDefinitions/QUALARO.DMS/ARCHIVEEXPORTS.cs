/*
 * Holds the @QUALARO_ARCHIVEEXPORTS table name and its column names as compile-time constants, so
 * code can refer to columns by constant instead of literal strings. The class is abstract and has
 * only a protected constructor, so it can only be used through its constants or a derived class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    public abstract class ARCHIVEEXPORTS : TableDefinitionBase
    {
        #region Static Definitions

        public const String TableName = "@QUALARO_ARCHIVEEXPORTS";
        public const String S_Canceled = "Canceled";
        public const String S_CreateDate = "CreateDate";
        public const String S_CreateTime = "CreateTime";
        public const String S_Creator = "Creator";
        public const String S_DataSource = "DataSource";
        public const String S_DocEntry = "DocEntry";
        public const String S_DocNum = "DocNum";
        public const String S_Handwrtten = "Handwrtten";
        public const String S_Instance = "Instance";
        public const String S_LogInst = "LogInst";
        public const String S_Object = "Object";
        public const String S_Period = "Period";
        public const String S_Remark = "Remark";
        public const String S_RequestStatus = "RequestStatus";
        public const String S_Series = "Series";
        public const String S_Status = "Status";
        public const String S_Transfered = "Transfered";
        /// <summary>
        /// The next four constants drop the S_ prefix from their names, but their values keep the
        /// U_ prefix; for example, ArchiveId holds "U_ArchiveId".
        /// </summary>
        public const String ArchiveId = "U_ArchiveId";
        public const String TenantId = "U_TenantId";
        public const String Type = "U_Type";
        public const String User = "U_User";
        public const String S_UpdateDate = "UpdateDate";
        public const String S_UpdateTime = "UpdateTime";
        public const String S_UserSign = "UserSign";
        /// <summary>
        /// CreateDate and CreateTime hold the same values as S_CreateDate and S_CreateTime, so
        /// either name gives the same column.
        /// </summary>
        public const String CreateDate = "CreateDate";
        public const String CreateTime = "CreateTime";

        /// <summary>
        /// Id holds the same value as S_DocEntry.
        /// </summary>
        public const String Id = "DocEntry";

        #endregion Static Definitions

        protected ARCHIVEEXPORTS() { }
    }
}
