using System.Data.Odbc;
using System.Dynamic;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table: "IGN1"
	/// </summary>
	public abstract class IGN1 : TableDefinitionBase
		{
		public const string TableName = "IGN1";

		#region Public Fields

		/// <summary>
		/// Document Internal ID
		/// </summary>
		public const string DocEntry = "DocEntry";
		
		/// <summary>
		/// Row Number
		/// </summary>
		public const string LineNum = "LineNum";
		
		/// <summary>
		/// Preis Basisbeleg
		/// </summary>
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
		
		/// <summary>
		/// ADC Base Quantity
		/// </summary>
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
		
		/// <summary>
		/// QUALARO_HasBasePrice
		/// </summary>
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
		
		#endregion
		}
}
