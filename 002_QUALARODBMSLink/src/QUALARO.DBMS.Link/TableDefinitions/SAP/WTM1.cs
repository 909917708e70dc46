/*
 * Names the WTM1 table and its two columns as constants for WTM1Row.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	public abstract class WTM1: QUALARO.DBMS.Link.TableDefinitionBase {
		
		public const string TableName = "WTM1";
		public const string UserID = nameof(UserID);
		public const string WtmCode = nameof(WtmCode);
	}
}
