using System.Data.Odbc;
using System.Dynamic;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table: "HEM6" - "Employee Roles"
	/// </summary>
	public abstract class HEM6 : TableDefinitionBase
		{
		public const string TableName = "HEM6";

		#region Public Fields

		/// <summary>
		/// The Employee No.
		/// </summary>
		public const string EmpID = "empID";
		
		/// <summary>
		/// Employee Role Row
		/// </summary>
		public const string Line = "line";
		
		/// <summary>
		/// Role ID
		/// </summary>
		public const string RoleID = "roleID";
		
		#endregion
		}
}
