namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using QUALARO.DBMS.Database;

	/// <summary>
	/// Definition of AJDT (Journal Entry - History)
	///
	/// This is the definition class for the AJDT.
	/// </summary>
	public abstract class AJDT : TableDefinitionBase
	{
		/// <summary>
		/// The name of the table.
		/// </summary>
		public const string TableName = "AJDT";
		/// <summary>
		/// The name of the column that defines the Log Instance property.
		/// </summary>
		public const string LogInstanc = "LogInstanc";
		/// <summary>
		/// The name of the column that defines the Transaction Number property.
		/// </summary>
		public const string TransId = "TransId";
		/// <summary>
		/// The name of the column that defines the QUALARO.DMS Barcode Id property.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// The name of the column that defines the QUALARO.DMS File Id property.
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// The name of the column that defines the QUALARO.DMS Id property.
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// The name of the column that defines the QUALARO.DMS Print GUID property.
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
	}
}
