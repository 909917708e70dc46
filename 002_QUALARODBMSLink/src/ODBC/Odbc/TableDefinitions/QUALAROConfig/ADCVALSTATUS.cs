using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCVALSTATUS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCVALSTATUS";

        #region S-Columns

        /// <summary>Canceled<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_Canceled = "Canceled";
        /// <summary>Code<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u> Primary<br/><u>Mandatory:</u> True</para></summary>
        public const string S_Code = "Code";
        /// <summary>Date<para><u>Type:</u> date<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_CreateDate = "CreateDate";
        /// <summary>Time<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_CreateTime = "CreateTime";
        /// <summary>Data Source<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_DataSource = "DataSource";
        /// <summary>Document Entry<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_DocEntry = "DocEntry";
        /// <summary>Log Instance<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_LogInst = "LogInst";
        /// <summary>Name<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><u>Unique Constraint: 1</u><br/><u>Mandatory:</u> True</para></summary>
        public const string S_Name = "Name";
        /// <summary>Object Type<para><u>Type:</u> nvarchar (20)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_Object = "Object";
        /// <summary>Transferred<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_Transfered = "Transfered";
        #endregion

        #region U-Columns

        /// <summary>Status Code<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string DisplayCode = "U_DisplayCode";
        /// <summary>Is Active<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string IsActive = "U_IsActive";
        /// <summary>Is Preset<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string IsPreset = "U_IsPreset";
        /// <summary>Priiority<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string Priority = "U_Priority";
        /// <summary>Query<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string Query = "U_Query";
        /// <summary>Remark<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string Remark = "U_Remark";
        /// <summary>Status Type<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string StatusType = "U_StatusType";
        /// <summary>Version<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string Version = "U_Version";
        #endregion

        #region Others

        /// <summary>Date<para><u>Type:</u> date<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_UpdateDate = "UpdateDate";
        /// <summary>Time<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_UpdateTime = "UpdateTime";
        /// <summary>Instance<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string S_UserSign = "UserSign";
        /// <summary>Error Code<para><u>Type:</u>  <br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string ErrorCode = "Code";
        #endregion
    }
}
