using System;
using System.Linq;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// Archive User Access Log<para />
    /// Static definitions for @QUALARO_USERACCARCH table<para />
    /// </summary>
    public abstract class USERACCARCH : TableDefinitionBase
    {
        /// <summary>
        /// The table name without quotes, i.e USERACCARCH
        ///
        /// You can use this when doing queries: "SELECT * from [@QUALARO_USERACCARCH]" (MSSQL)
        /// You can use this when doing queries: "SELECT * from &quot;@QUALARO_USERACCARCH&quot;" (OracleDB)
        /// </summary>
        public const string TableName = "@QUALARO_USERACCARCH";
        /// <summary>
        /// Alias for S_Code<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string S_Code = "Code";
        /// <summary>
        /// Alias for S_Name<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string S_Name = "Name";
        /// <summary>
        /// Alias for ArchivId<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string ArchivId = "U_ArchivId";
        /// <summary>
        /// Alias for Date<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string Date = "U_Date";
        /// <summary>
        /// Alias for TenantId<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string TenantId = "U_TenantId";
        /// <summary>
        /// Alias for Time<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string Time = "U_Time";
        /// <summary>
        /// Alias for Type<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string Type = "U_Type";
        /// <summary>
        /// Alias for User<para />
        /// This column should not be used directly, use its alias
        /// </summary>
        public const string User = "U_User";

        protected USERACCARCH()
        {
        }

    }
}
