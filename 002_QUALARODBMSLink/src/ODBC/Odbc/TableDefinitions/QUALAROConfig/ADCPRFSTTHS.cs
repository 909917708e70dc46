using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCPRFSTTHS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCPRFSTTHS";

        #region S-Columns

        /// <summary>Code<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u> Primary<br/><u>Mandatory:</u> True</para></summary>
        public const string S_Code = "Code";
        /// <summary>Name<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><u>Unique Constraint: 1</u><br/><u>Mandatory:</u> True</para></summary>
        public const string S_Name = "Name";
        #endregion

        #region U-Columns

        /// <summary>ADC Profile Settings Code<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string AdcProfSetCode = "U_AdcProfSetCode";
        /// <summary>Column Header<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string ColumnHeader = "U_ColumnHeader";
        /// <summary>End at segment border<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string EndSgmntBrd = "U_EndSgmntBrd";
        /// <summary>Iris Field Name<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string FieldName = "U_FieldName";
        /// <summary>Iris Table Name<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string IrisTable = "U_IrisTable";
        /// <summary>Left Open<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string LeftOpen = "U_LeftOpen";
        /// <summary>Order<para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string Order = "U_Order";
        /// <summary>Right Open<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string RightOpen = "U_RightOpen";
        /// <summary>Start at segment border<para><u>Type:</u> nvarchar (1)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string StartSgmntBrd = "U_StartSgmntBrd";
        #endregion

        #region Others

        #endregion

    }
}
