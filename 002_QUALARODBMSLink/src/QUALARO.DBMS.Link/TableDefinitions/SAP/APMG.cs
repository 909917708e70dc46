namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using QUALARO.DBMS.Database;

	/// <summary>
	/// Definition of APMG (ETR Message Header - History)
	///
	/// This is the definition class for the APMG.
	/// </summary>
	public abstract class APMG : TableDefinitionBase
	{
		/// <summary>
		/// The name of the table.
		/// </summary>
		public const string TableName = "APMG";
		/// <summary>
		/// The name of the column that defines the Absolute Entry property.
		/// </summary>
		public const string AbsEntry = "AbsEntry";
		/// <summary>
		/// The name of the column that defines the Log Instance property.
		/// </summary>
		public const string LogInstanc = "LogInstanc";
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
