using System;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table "Payment Methods for Payment Wizard" (given name: OPYM)
	/// </summary>
	public abstract class OPYM : TableDefinitionBase
	{
		/// <summary>
		/// Table name = OPYM.
		/// </summary>
		public const string TableName = "OPYM";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Active, ColumnType = CHAR[1], columnName = Active.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Status of the Payment Method'.
		///<para></para>
		/// isValidValue is set, with values:
		///<para></para>
		/// 'N' = 'Inactive',
		///<para></para>
		/// 'Y' = 'Active'.
		/// </summary>
		public const string Active = "Active";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Description, ColumnType = CHAR[100], columnName = Descript.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Description'.
		/// </summary>
		public const string Descript = "Descript";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Payment Method Code, ColumnType = CHAR[15], columnName = PayMethCod.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Internal Numbering'.
		/// </summary>
		public const string PayMethCod = "PayMethCod";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Type, ColumnType = CHAR[1], columnName = Type.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Type'.
		///<para></para>
		/// isValidValue is set, with values:
		///<para></para>
		/// 'I' = 'Incoming',
		///<para></para>
		/// 'O' = 'Outgoing'.
		/// </summary>
		public const string Type = "Type";

		/// <summary>
		/// Abstract class, default constructor inheritance locked.
		/// </summary>
		protected OPYM()
		{
		}
		/// <summary>
		/// Valid enumeration counter-part of the 'Active'column's valid values
		///<para></para>
		/// 'N' = 'Inactive',
		///<para></para>
		/// 'Y' = 'Active'.
		/// </summary>
		public enum Actives
		{
			/// <summary>
			/// 'N'.
			/// </summary>
			Inactive,
			/// <summary>
			/// 'Y'.
			/// </summary>
			Active
		}
		/// <summary>
		/// Valid enumeration counter-part of the 'Type'column's valid values
		///<para></para>
		/// 'I' = 'Incoming',
		///<para></para>
		/// 'O' = 'Outgoing'.
		/// </summary>
		public enum Types
		{
			/// <summary>
			/// 'I'.
			/// </summary>
			Incoming,
			/// <summary>
			/// 'O'.
			/// </summary>
			Outgoing
		}
	}
}
