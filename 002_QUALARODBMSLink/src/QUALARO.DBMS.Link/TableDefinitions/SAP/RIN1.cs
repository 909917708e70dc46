using QUALARO.Globals.Utility;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;

//generated Code  18.01.2018 08:44:54
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	///	 	Table RIN1.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public abstract class RIN1 : TableDefinitionBase
	{
		/// <summary>
		///	 The table name (without prefix).
		/// </summary>
		public const string TableName = "RIN1";

			/// <summary>
		///	 	Document DocEntry.
		/// </summary>
		public const string DocEntry = "DocEntry";
			/// <summary>
		///	 	Row Number LineNum.
		/// </summary>
		public const string LineNum = "LineNum";
					/// <summary>
		///	 	U_QUALARO_BasePrice.
		/// </summary>
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
			/// <summary>
		///	 	U_QUALARO_BaseQuantity.
		/// </summary>
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
			/// <summary>
		///	 	U_QUALARO_HasBasePrice.
		/// </summary>
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
	
/// <summary>
///		Initializes a new instance of the RIN1 class.
/// </summary>
		protected RIN1()
			: base()
		{
		}
	}
}
