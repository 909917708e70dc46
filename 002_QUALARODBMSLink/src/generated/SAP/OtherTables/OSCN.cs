/*
 * Holds the OSCN table name and its three column names as constants for inheriting row classes.
 */
#nullable enable

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OSCN : TableDefinitionBase
	{
		public const string TableName = "OSCN";

		public const string CardCode = "CardCode";
		public const string ItemCode = "ItemCode";
		public const string Substitute = "Substitute";
	}
}
