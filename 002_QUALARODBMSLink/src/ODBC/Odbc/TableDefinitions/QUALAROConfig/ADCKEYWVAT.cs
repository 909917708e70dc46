using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCKEYWVAT : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADCKEYWVAT";

        #region S-Columns

        /// <summary>Code<para><u>Type:</u> nvarchar (50)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u> Primary<br/><u>Mandatory:</u> True</para></summary>
        public const string S_Code = "Code";
        /// <summary>Name<para><u>Type:</u> nvarchar (100)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><u>Unique Constraint: 1</u><br/><u>Mandatory:</u> True</para></summary>
        public const string S_Name = "Name";
        #endregion

        #region U-Columns

        /// <summary><para><u>Type:</u> nvarchar (85)<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string VatGroup = "U_VatGroup";
        /// <summary><para><u>Type:</u> int<br /><u>Mandatory by Database for insert:</u> false<br /><u>Key:</u><br/><u>Mandatory:</u> False</para></summary>
        public const string VisOrder = "U_VisOrder";
        #endregion

        #region Others

        #endregion

    }
}
