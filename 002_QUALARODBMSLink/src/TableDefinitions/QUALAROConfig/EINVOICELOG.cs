/*
 * Holds the column names of the table @QUALARO_EINVOICELOG as string constants, so other code can
 * build queries against that table by name.
 */
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// The S_ constants name the Code and Name columns; the others carry the U_ prefix of user
    /// columns.
    /// </summary>
    public abstract class EINVOICELOG : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_EINVOICELOG";

        public const string S_Code = "Code";

        public const string S_Name = "Name";

        public const string ArchiveId = "U_ArchiveId";

        public const string Date = "U_Date";

        public const string Errorlog = "U_Errorlog";

        public const string Log = "U_Log";

        public const string ObjType = "U_ObjType";

        public const string PrimaryKey1 = "U_PrimaryKey1";

        public const string PrimaryKey2 = "U_PrimaryKey2";

        public const string Time = "U_Time";

        public const string Warninglog = "U_Warninglog";

    }

}
