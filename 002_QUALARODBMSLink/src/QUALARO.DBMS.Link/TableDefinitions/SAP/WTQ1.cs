/*
 * Names the WTQ1 table and its columns. The three user-defined constants hold U_-prefixed database
 * names, unlike the nameof-based key names.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	public abstract class WTQ1: QUALARO.DBMS.Link.TableDefinitionBase {
		
		public const string TableName = "WTQ1";
		public const string DocEntry = nameof(DocEntry);
		public const string LineNum = nameof(LineNum);
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
	}
}
