/*
 * Maps one row of the team members table, which holds nothing but its two-part key of team ID and
 * employee ID. Fields are bound to column metadata in the constructor and copied through
 * dictionaries as in the other row classes, but the key methods put teamID first even though empID
 * is declared first.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Dynamic;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Team Members
	/// </summary>
	[Table (TableName, "Team Members", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class HTM1Row : HTM1
	{
		#region Fields

		private ValueColumn<int>				_empID;
		private ValueColumn<int>				_teamID;

		#endregion
		
		#region Properties

		/// <summary>
		/// Employee ID
		/// </summary>
		[Column ("empID", true, false, OdbcType.Int, 4, true, null, "Employee ID", null, 2, false)]
		public ValueColumn<int>				EmpID
			{
			get { return _empID; }
			set { UpdateColumn (ref _empID, value); }
			}

		/// <summary>
		/// Team ID
		/// </summary>
		[Column ("teamID", true, false, OdbcType.Int, 4, true, null, "Team ID", null, 0, false)]
		public ValueColumn<int>				TeamID
			{
			get { return _teamID; }
			set { UpdateColumn (ref _teamID, value); }
			}

		#endregion

		#region Constructors

		public HTM1Row ()
			{
#pragma warning disable 618
			var columns = GetPropertyColumns ();

			SetColumn (ref _empID, columns[nameof (EmpID)]);
			SetColumn (ref _teamID, columns[nameof (TeamID)]);
#pragma warning restore 618
			}
		
		#endregion

		#region Methods

		/// <inheritdoc />
		internal override void UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
			{
			UpdateColumnFromValues (ref _empID, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _teamID, values, valuesAreDbValues);
			
			}
 
		/// <inheritdoc />
		internal override Dictionary<string, (Column column, object value)> GetColumnValues (bool valuesAreDbValues)
			{
			var values = new Dictionary<string, (Column Column, object Value)> ();

			AddColumnToDictionary (ref _empID, values, valuesAreDbValues);
			AddColumnToDictionary (ref _teamID, values, valuesAreDbValues);

			return values;
			}

		/// <summary>
		/// Clone this row into a new instance
		/// </summary>
		/// <returns>A clone of this row</returns>
		public HTM1Row Clone ()
			{
			return Clone<HTM1Row> (this);
			}
		
		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns ()
			{
			// The key order is teamID, then empID, the reverse of the field declarations;
			// GetPrimaryKeys and SetPrimaryKeys use the same positions.
			return new [] { HTM1.TeamID, HTM1.EmpID };
			}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys ()
			{
			// Example: team 3 with employee 15 gives { "3", "15" }.
			return new [] { _teamID.Value.ToString (), _empID.Value.ToString () };
			}

		/// <inheritdoc />
		public override Result SetPrimaryKeys (params string[] keys)
			{
			if (keys == null || keys.Length != 2)
				return Result.Fail ("Invalid set of keys");

			try
				{
				// keys[0] is the team ID, so passing { employee, team } would store the two values
				// swapped. An exception from either call is returned as a failed Result instead of
				// being thrown.
				UpdateColumn (ref _teamID, keys[0], false);
				UpdateColumn (ref _empID, keys[1], false);
				}
			catch (Exception e)
				{
				return e.AsResult ("Unable to set all keys");
				}

			return Result.SuccessResult;
			}

		/// <inheritdoc />
		public override int GetPrimaryKeyCount ()
			{
			return 2;
			}

		#endregion
	}
}
