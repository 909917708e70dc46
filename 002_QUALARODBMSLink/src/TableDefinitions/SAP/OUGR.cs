/*
 * Holds the OUGR table name and its column names as string constants, including the user-defined
 * U_QUALARO_AsFolder column.
 */
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OUGR : TableDefinitionBase
	{
		public const string TableName = "OUGR";

		public const string GroupDec = "GroupDec";

		public const string GroupId = "GroupId";

		public const string GroupName = "GroupName";

		public const string QUALARO_AsFolder = "U_QUALARO_AsFolder";
	}
}
