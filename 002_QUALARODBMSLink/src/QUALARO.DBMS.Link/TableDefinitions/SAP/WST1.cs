/*
 * Names the WST1 table and its two columns as constants for WST1Row.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	public abstract class WST1: QUALARO.DBMS.Link.TableDefinitionBase {
		
		public const string TableName = "WST1";
		public const string UserID = nameof(UserID);
		public const string WstCode = nameof(WstCode);
	}
}
