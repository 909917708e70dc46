/*
 * Abstract base holding the OINC table name and its column names as constants; OINCRow derives
 * from it and uses these names in its Column attributes.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OINC : TableDefinitionBase
	{
		public const string TableName = "OINC";

		#region Columns

		public const string DocEntry = "DocEntry";

		public const string DraftKey = "DraftKey";

		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		public const string CKSDMSID = "U_CKSDMSID";

		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		#endregion Columns

		protected OINC() { }
	}
}
