/*
 * Declares the Behaviors enum, nested in the partial abstract OUTLOOKSETTINGS table definition.
 */
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract partial class OUTLOOKSETTINGS : TableDefinitionBase
	{
		public enum Behaviors
		{
			Automatic,
			Manually,
			PartiallyAutomatic
		}
	}
}
