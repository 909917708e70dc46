using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Interfaces;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.Attributes;
using QUALARO.DBMS.Link.Definitions;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract class OUTLOOKSETTINGS : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_OUTLOOKSETTINGS";
		public const string S_Code = "Code";
		public const string S_Name = "Name";

		public const string Behavior = "U_Behavior";
		public const string DefaultCustomer = "U_DefaultCustomer";

		public enum Behaviors
		{
			Automatic,
			Manually,
			PartiallyAutomatic
		}
	}
}
