using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using System.Linq.Expressions;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    public abstract class B1TOARCHIVE : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_B1TOARCHIVE";
        /// <summary>Canceled</summary>
        public const string S_Canceled = "Canceled";
        /// <summary>Create Date</summary>
        public const string S_CreateDate = "CreateDate";
        /// <summary>Create Time</summary>
        public const string S_CreateTime = "CreateTime";
        /// <summary>Creator</summary>
        public const string S_Creator = "Creator";
        /// <summary>Data Source</summary>
        public const string S_DataSource = "DataSource";
        /// <summary>DocEntry</summary>
        public const string S_DocEntry = "DocEntry";
        /// <summary>DocNum</summary>
        public const string S_DocNum = "DocNum";
        /// <summary>Handwrtten</summary>
        public const string S_Handwrtten = "Handwrtten";
        /// <summary>Instance</summary>
        public const string S_Instance = "Instance";
        public const string S_LogInst = "LogInst";
        /// <summary>Object Type</summary>
        public const string S_Object = "Object";
        /// <summary>Period</summary>
        public const string S_Period = "Period";
        /// <summary>Remarks</summary>
        public const string S_Remark = "Remark";
        /// <summary>Approval Status</summary>
        public const string S_RequestStatus = "RequestStatus";
        /// <summary>Series</summary>
        public const string S_Series = "Series";
        public const string S_Status = "Status";
        /// <summary>Transfered</summary>
        public const string S_Transfered = "Transfered";
        /// <summary>B1 To Archive Id</summary>
        public const string ArchiveId = "U_ArchiveId";
        /// <summary>Business Partner Code</summary>
        public const string CardCode = "U_CardCode";
        /// <summary>Department Id</summary>
        public const string DepartmentId = "U_DepartmentId";
        /// <summary>Object Type</summary>
        public const string ObjType = "U_ObjType";
        /// <summary>Primary Key 1</summary>
        public const string PrimaryKey1 = "U_PrimaryKey1";
        /// <summary>Primary Key 2</summary>
        public const string PrimaryKey2 = "U_PrimaryKey2";
        /// <summary>User Access Id</summary>
        public const string UserAccessId = "U_UserAccessId";
        /// <summary>User Code Creator</summary>
        public const string UserCodeCreator = "U_UserCodeCreator";
        /// <summary>User Code Owner</summary>
        public const string UserCodeOwner = "U_UserCodeOwner";
        /// <summary>User Code Update</summary>
        public const string UserCodeUpdate = "U_UserCodeUpdate";
        /// <summary>User Group Id</summary>
        public const string UserGroupId = "U_UserGroupId";
        /// <summary>Update Date</summary>
        public const string S_UpdateDate = "UpdateDate";
        /// <summary>Update Time</summary>
        public const string S_UpdateTime = "UpdateTime";
        /// <summary>User Signature</summary>
        public const string S_UserSign = "UserSign";
        public const string B1ToArchiveId = "DocEntry";
        public enum UserAccessIds
        {
            Inactive = 0,
            Internal = 1,
            Public = 2,
            Private = 3,
            // no stored code: fallbacks of ValidValue.FromDb for an unknown code
            Others = 4,
            DareToRead = 5,
            SameDepartmentOrGroup = 6,
            UserGroup = 7,
        }
    }
}
