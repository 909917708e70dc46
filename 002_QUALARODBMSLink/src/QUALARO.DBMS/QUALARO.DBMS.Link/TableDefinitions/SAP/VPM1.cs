namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;
	using static Table;

	public abstract class VPM1 : TableDefinitionBase
	{
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "VPM1";

		/// <summary>
		/// Document No.
		/// </summary>
		public const string DocNum = "DocNum";

		/// <summary>
		/// Line ID
		/// </summary>
		public const string LineID = "LineID";

		/// <summary>
		/// QUALARO.DMS File Id
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// QUALARO.DMS Id
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// QUALARO.DMS Print GUID
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		/// <summary>
		/// Protected constructor to avoid being able to instantiate this class
		/// </summary>
		protected VPM1()
		{
		}
	}
}
