/*
 * Maps one row of the employee roles table, where the employee number and a row number together
 * form the key and the role ID is the only non-key value. The constructor binds each ValueColumn
 * field to its column metadata, setters route through UpdateColumn, the two dictionary methods
 * copy all three fields in and out, and the key methods report empID and line in that order.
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
	/// Employee Roles
	/// </summary>
	[Table (TableName, "Employee Roles", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class HEM6Row : HEM6
	{
		#region Fields

		private ValueColumn<int>				_empID;
		/// <summary>
		/// A short, matching the SmallInt column; as the second key part it keeps several role rows
		/// for the same employee apart.
		/// </summary>
		private ValueColumn<short>				_line;
		private ValueColumn<int>				_roleID;

		#endregion
		
		#region Properties

		/// <summary>
		/// The Employee No.
		/// </summary>
		[Column ("empID", true, false, OdbcType.Int, 4, true, null, "Employee No.", null, 0, false)]
		public ValueColumn<int>				EmpID
			{
			get { return _empID; }
			set { UpdateColumn (ref _empID, value); }
			}

		/// <summary>
		/// Employee Role Row
		/// </summary>
		[Column ("line", true, false, OdbcType.SmallInt, 2, true, null, "Employee Role Row", null, 1, false)]
		public ValueColumn<short>				Line
			{
			get { return _line; }
			set { UpdateColumn (ref _line, value); }
			}

		/// <summary>
		/// Role ID
		/// </summary>
		[Column ("roleID", false, true, OdbcType.Int, 4, true, null, "Role ID", null, 2, false)]
		public ValueColumn<int>				RoleID
			{
			get { return _roleID; }
			set { UpdateColumn (ref _roleID, value); }
			}

		#endregion

		#region Constructors

		public HEM6Row ()
			{
#pragma warning disable 618
			// All three fields are looked up by property name through nameof, so renaming a
			// property changes its lookup key along with it.
			var columns = GetPropertyColumns ();

			SetColumn (ref _empID, columns[nameof (EmpID)]);
			SetColumn (ref _line, columns[nameof (Line)]);
			SetColumn (ref _roleID, columns[nameof (RoleID)]);
#pragma warning restore 618
			}
		
		#endregion

		#region Methods

		/// <inheritdoc />
		internal override void UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
			{
			UpdateColumnFromValues (ref _empID, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _line, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _roleID, values, valuesAreDbValues);
			
			}
 
		/// <inheritdoc />
		internal override Dictionary<string, (Column column, object value)> GetColumnValues (bool valuesAreDbValues)
			{
			var values = new Dictionary<string, (Column Column, object Value)> ();

			AddColumnToDictionary (ref _empID, values, valuesAreDbValues);
			AddColumnToDictionary (ref _line, values, valuesAreDbValues);
			AddColumnToDictionary (ref _roleID, values, valuesAreDbValues);

			return values;
			}

		/// <summary>
		/// Clone this row into a new instance
		/// </summary>
		/// <returns>A clone of this row</returns>
		public HEM6Row Clone ()
			{
			return Clone<HEM6Row> (this);
			}
		
		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns ()
			{
			return new [] { HEM6.EmpID, HEM6.Line };
			}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys ()
			{
			return new [] { _empID.Value.ToString (), _line.Value.ToString () };
			}

		/// <inheritdoc />
		public override Result SetPrimaryKeys (params string[] keys)
			{
			// Any array other than exactly two keys fails here with no field changed; otherwise
			// keys[0] sets empID and keys[1] sets line, and an exception thrown by either update
			// becomes a failed Result.
			if (keys == null || keys.Length != 2)
				return Result.Fail ("Invalid set of keys");

			try
				{
				UpdateColumn (ref _empID, keys[0], false);
				UpdateColumn (ref _line, keys[1], false);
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
