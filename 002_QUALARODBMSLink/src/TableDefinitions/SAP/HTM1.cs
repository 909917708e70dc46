using System.Data.Odbc;
using System.Dynamic;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table: "HTM1" - "Team Members"
	/// </summary>
	public abstract class HTM1 : TableDefinitionBase
		{
		public const string TableName = "HTM1";

		#region Public Fields

		/// <summary>
		/// Employee ID
		/// </summary>
		public const string EmpID = "empID";
		
		/// <summary>
		/// Team ID
		/// </summary>
		public const string TeamID = "teamID";
		
		#endregion
		}
}
