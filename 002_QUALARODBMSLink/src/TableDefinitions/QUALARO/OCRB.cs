/*
 * Holds the OCRB table name and its column names as constants for the row class built on it.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using QUALARO.DBMS.Database;

	public abstract class OCRB : TableDefinitionBase
	{
		public const string		TableName			= "OCRB" ;
		public const string		Account				= "Account" ;
		public const string		BankCode			= "BankCode" ;
		public const string		CardCode			= "CardCode" ;
		public const string		Country				= "Country" ;
		public const string		IBAN				= "IBAN" ;
		/// <summary>
		/// Holds the full U_-prefixed column name.
		/// </summary>
		public const string		QUALARO_MICRTRANSIT		= "U_QUALARO_MICRTRANSIT" ;

		protected OCRB ()
		{
		}
	}
}
