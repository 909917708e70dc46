/*
 * Holds the mail settings table name and its column names as string constants. The row class
 * repeats these names in its Column attributes and reads S_Code in GetPrimaryKeyColumns, so a
 * rename must change both.
 */
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract class MAILSETTINGS : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_MAILSETTINGS";
		public const string S_Code = "Code";
		public const string S_Name = "Name";

		public const string QualaroMailSystem = "U_QualaroMailSystem";
		public const string MailSenderAddr = "U_MailSenderAddr";
		public const string MailSenderName = "U_MailSenderName";
		public const string MailServerAddress = "U_MailServerAddress";
		public const string MailServerPwd = "U_MailServerPwd";
		public const string MailServerUser = "U_MailServerUser";
		public const string Method = "U_Method";
	}

}
