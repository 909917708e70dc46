/*
 * Gives the @QUALARO_INSTALLPACKAGE table name and its column names as constants.
 * INSTALLPACKAGERow inherits them and uses S_Code, for instance, as its only primary key column
 * name.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    public abstract class INSTALLPACKAGE : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_INSTALLPACKAGE";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string Date = "U_Date";
        public const string InstallationDate = "U_InstallationDate";
        public const string InstallationTime = "U_InstallationTime";
        public const string Installed = "U_Installed";
        public const string SapUserCode = "U_SapUserCode";
        public const string Time = "U_Time";
        public const string Version = "U_Version";
        public const string WindowsUserName = "U_WindowsUserName";
    }
}
