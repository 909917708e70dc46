/*
 * Holds the OITM table name and its column names as string constants so that other code can refer
 * to them by name. The abstract class adds no instance members to TableDefinitionBase, only these
 * constants.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	#region OITM

	public abstract class OITM : TableDefinitionBase
	{
		#region Constants
		public const string TableName = "OITM";
		public const string CardCode = "CardCode";
		public const string CreateDate = "CreateDate";
		public const string DocEntry = "DocEntry";
		public const string FrgnName = "FrgnName";
		public const string ItemCode = "ItemCode";
		public const string ItemName = "ItemName";
		public const string PrchseItem = "PrchseItem";
		public const string PurFactor1 = "PurFactor1";
		public const string PurFactor2 = "PurFactor2";
		public const string PurFactor3 = "PurFactor3";
		public const string PurFactor4 = "PurFactor4";
		public const string SalFactor1 = "SalFactor1";
		public const string SalFactor2 = "SalFactor2";
		public const string SalFactor3 = "SalFactor3";
		public const string SalFactor4 = "SalFactor4";
		public const string SellItem = "SellItem";
		/// <summary>
		/// These user-defined fields are exposed under names without the "U_" their column text
		/// starts with. Because they are public const, other assemblies see a changed value only
		/// after they are rebuilt.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		public const string QUALARO_PrFctr1 = "U_QUALARO_PrFctr1";
		public const string QUALARO_PrFctr2 = "U_QUALARO_PrFctr2";
		public const string QUALARO_SlFctr1 = "U_QUALARO_SlFctr1";
		public const string QUALARO_SlFctr2 = "U_QUALARO_SlFctr2";
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		public const string CKSDMSID = "U_CKSDMSID";
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		public const string UgpEntry = "UgpEntry";
		public const string UpdateDate = "UpdateDate";
		public const string UpdateTS = "UpdateTS";
		#endregion
	}

	#endregion
}
