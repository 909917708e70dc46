/*
 * Abstract TableDefinitionBase subclass that only names the OINS table and nine of its columns as
 * string constants. Five of the names are lower-case as written, and the four custom ones carry
 * the "U_" prefix.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OINS : TableDefinitionBase
	{
		public const string TableName = "OINS";

		#region Columns

		public const string CreateDate = "createDate";

		public const string Customer = "customer";

		public const string InsID = "insID";

		public const string InternalSN = "internalSN";

		public const string ItemName = "itemName";

		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		public const string CKSDMSID = "U_CKSDMSID";

		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		#endregion Columns

		protected OINS() { }
	}
}
