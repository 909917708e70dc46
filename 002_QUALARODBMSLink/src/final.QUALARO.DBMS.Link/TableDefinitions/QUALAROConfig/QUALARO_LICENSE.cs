/*
 * Declares only the name constants of the @QUALARO_LICENSE table: its Code and Name columns, and
 * its U_ fields such as U_CloudExpiressDate, U_CloudLicState, U_LicFile and U_Time.
 */
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract class LICENSE : TableDefinitionBase
	{
		#region Constants
		public const string TableName = "@QUALARO_LICENSE";
		public const string S_Code = "Code";
		public const string S_Name = "Name";
		public const string CloudExpiressDate = "U_CloudExpiressDate";
		public const string CloudLicState = "U_CloudLicState";
		public const string Date = "U_Date";
		public const string LicFile = "U_LicFile";
		public const string LicFolder = "U_LicFolder";
		public const string Time = "U_Time";
		#endregion
	}
}
