using QUALARO.Globals.Utility;
using System.Data.Odbc;


namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Meta-data for @QUALARO_DMSSCANSETT
	/// </summary>
	
	public abstract class DMSSCANSETT: TableDefinitionBase
	{
		/// <summary>
		/// Table name
		/// </summary>
		public new const string TableName = "@QUALARO_DMSSCANSETT";
		
		/// <summary>
		/// Column \"Code\"
		/// </summary> 
		public const string S_Code = "Code";
		
		/// <summary>
		/// Column \"Name\"
		/// </summary> 
		public const string S_Name = "Name";

		/// <summary>
		/// Column \"LineId\" is not present here since it is not defined as a user field for this table
		/// </summary>		
		
				/// <summary>
		/// User field \"ColorToScan\"
		/// </summary>		
		public const string ColorToScan = "U_ColorToScan";
		
				/// <summary>
		/// User field \"Dpi\"
		/// </summary>		
		public const string Dpi = "U_Dpi";
		
				/// <summary>
		/// Construction is done through the concrete class only
		/// </summary>
		protected DMSSCANSETT()
		{
		}
	}
}
