/*
 * Maps one row of the employee data ownership authorization table onto typed column wrappers,
 * keyed by employee number and object number. Each field holds a ValueColumn that the constructor
 * binds to column metadata from GetPropertyColumns, and each property setter routes through
 * UpdateColumn instead of assigning the field. UpdateColumnValues and GetColumnValues move all
 * nine fields into and out of dictionaries, and the primary-key methods use the same two key
 * positions, so an array read from GetPrimaryKeys can be passed back to SetPrimaryKeys.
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
	/// Employee Data Ownership Authorization
	/// </summary>
	[Table (TableName, "Employee Data Ownership Authorization", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class HEM5Row : HEM5
	{
		#region Fields

		/// <summary>
		/// Seven of the nine fields hold a per-area authorization level as an enum; only _empID and
		/// _object carry identity, and together they form the primary key.
		/// </summary>
		private ValueColumn<Branchs>				_branch;
		private ValueColumn<Cmpnys>				_cmpny;
		private ValueColumn<Depts>				_dept;
		private ValueColumn<int>				_empID;
		private ValueColumn<Managers>				_manager;
		private ValueColumn<string>			_object;
		private ValueColumn<Peers>				_peer;
		private ValueColumn<Subords>				_subord;
		private ValueColumn<Teams>				_team;

		#endregion
		
		#region Properties

		/// <summary>
		/// Gets or Sets the Branch
		/// </summary>
		[Column (HEM5.Branch, false, true, OdbcType.NVarChar, 1, true, "N", "Branch Authorization", null, 6, false)]
		[ValidValue ("F", "Full", Branchs.Full)]
		[ValidValue ("N", "None", Branchs.None)]
		[ValidValue ("R", "Read Only", Branchs.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Branchs.UndefinedType)]
		public ValueColumn<Branchs>				Branch
			{
			// The getter returns the ValueColumn wrapper itself, not its value. The ValidValue
			// attributes above pair the one-character codes F, N, R and U with Branchs members,
			// and "N", the code for None, is also the text given in the Column attribute; the
			// other enum properties follow the same pattern.
			get { return _branch; }
			// The field is passed by ref so UpdateColumn can write the result back into the field
			// itself rather than into a copy.
			set { UpdateColumn (ref _branch, value); }
			}

		/// <summary>
		/// Gets or Sets the Company
		/// </summary>
		[Column (HEM5.Cmpny, false, true, OdbcType.NVarChar, 1, true, "N", "Company Authorization", null, 9, false)]
		[ValidValue ("F", "Full", Cmpnys.Full)]
		[ValidValue ("N", "None", Cmpnys.None)]
		[ValidValue ("R", "Read Only", Cmpnys.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Cmpnys.UndefinedType)]
		public ValueColumn<Cmpnys>				Cmpny
			{
			get { return _cmpny; }
			set { UpdateColumn (ref _cmpny, value); }
			}

		/// <summary>
		/// Gets or Sets the Department
		/// </summary>
		[Column (HEM5.Dept, false, true, OdbcType.NVarChar, 1, true, "N", "Department Authorization", null, 5, false)]
		[ValidValue ("F", "Full", Depts.Full)]
		[ValidValue ("N", "None", Depts.None)]
		[ValidValue ("R", "Read Only", Depts.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Depts.UndefinedType)]
		public ValueColumn<Depts>				Dept
			{
			get { return _dept; }
			set { UpdateColumn (ref _dept, value); }
			}

		/// <summary>
		/// Employee No.
		/// </summary>
		[Column ("empID", true, false, OdbcType.Int, 4, true, null, "Employee No.", null, 0, false)]
		public ValueColumn<int>				EmpID
			{
			get { return _empID; }
			set { UpdateColumn (ref _empID, value); }
			}

		/// <summary>
		/// Gets or Sets the Manager
		/// </summary>
		[Column (HEM5.Manager, false, true, OdbcType.NVarChar, 1, true, "N", "Manager Authorization", null, 3, false)]
		[ValidValue ("F", "Full", Managers.Full)]
		[ValidValue ("N", "None", Managers.None)]
		[ValidValue ("R", "Read Only", Managers.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Managers.UndefinedType)]
		public ValueColumn<Managers>				Manager
			{
			get { return _manager; }
			set { UpdateColumn (ref _manager, value); }
			}

		/// <summary>
		/// The Object Number
		/// </summary>
		[Column (HEM5.Object, true, false, OdbcType.NVarChar, 20, true, null, "The Object Number", null, 1, false)]
		public ValueColumn<string>			Object
			{
			get { return _object; }
			// Object is the second key column, an NVarChar of size 20 held as a string, so
			// GetPrimaryKeys can return its value without conversion.
			set { UpdateColumn (ref _object, value); }
			}

		/// <summary>
		/// Gets or Sets the Peer
		/// </summary>
		[Column (HEM5.Peer, false, true, OdbcType.NVarChar, 1, true, "N", "Peer Authorization", null, 2, false)]
		[ValidValue ("F", "Full", Peers.Full)]
		[ValidValue ("N", "None", Peers.None)]
		[ValidValue ("R", "Read Only", Peers.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Peers.UndefinedType)]
		public ValueColumn<Peers>				Peer
			{
			get { return _peer; }
			set { UpdateColumn (ref _peer, value); }
			}

		/// <summary>
		/// Gets or Sets the Subordinate
		/// </summary>
		[Column (HEM5.Subord, false, true, OdbcType.NVarChar, 1, true, "N", "Subordinate Authorization", null, 4, false)]
		[ValidValue ("F", "Full", Subords.Full)]
		[ValidValue ("N", "None", Subords.None)]
		[ValidValue ("R", "Read Only", Subords.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Subords.UndefinedType)]
		public ValueColumn<Subords>				Subord
			{
			get { return _subord; }
			set { UpdateColumn (ref _subord, value); }
			}

		/// <summary>
		/// Gets or Sets the Team
		/// </summary>
		[Column (HEM5.Team, false, true, OdbcType.NVarChar, 1, true, "N", "Team Authorization", null, 7, false)]
		[ValidValue ("F", "Full", Teams.Full)]
		[ValidValue ("N", "None", Teams.None)]
		[ValidValue ("R", "Read Only", Teams.ReadOnly)]
		[ValidValue ("U", "Undefined Type", Teams.UndefinedType)]
		public ValueColumn<Teams>				Team
			{
			get { return _team; }
			set { UpdateColumn (ref _team, value); }
			}

		#endregion

		#region Constructors

		public HEM5Row ()
			{
#pragma warning disable 618
			var columns = GetPropertyColumns ();

			SetColumn (ref _branch, columns[HEM5.Branch]);
			SetColumn (ref _cmpny, columns[HEM5.Cmpny]);
			SetColumn (ref _dept, columns[HEM5.Dept]);
			// The lookup key here is the property name "EmpID" produced by nameof, not an HEM5
			// constant as on the neighboring lines.
			SetColumn (ref _empID, columns[nameof (EmpID)]);
			SetColumn (ref _manager, columns[HEM5.Manager]);
			SetColumn (ref _object, columns[HEM5.Object]);
			SetColumn (ref _peer, columns[HEM5.Peer]);
			SetColumn (ref _subord, columns[HEM5.Subord]);
			SetColumn (ref _team, columns[HEM5.Team]);
#pragma warning restore 618
			}
		
		#endregion

		#region Methods

		/// <inheritdoc />
		internal override void UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
			{
			// A new column needs a line here as well as in GetColumnValues and the constructor;
			// valuesAreDbValues is passed unchanged to every call.
			UpdateColumnFromValues (ref _branch, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _cmpny, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _dept, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _empID, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _manager, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _object, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _peer, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _subord, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _team, values, valuesAreDbValues);
			
			}
 
		/// <inheritdoc />
		internal override Dictionary<string, (Column column, object value)> GetColumnValues (bool valuesAreDbValues)
			{
			// The dictionary is created per call, so callers can add or remove entries without
			// changing the row's fields.
			var values = new Dictionary<string, (Column Column, object Value)> ();

			AddColumnToDictionary (ref _branch, values, valuesAreDbValues);
			AddColumnToDictionary (ref _cmpny, values, valuesAreDbValues);
			AddColumnToDictionary (ref _dept, values, valuesAreDbValues);
			AddColumnToDictionary (ref _empID, values, valuesAreDbValues);
			AddColumnToDictionary (ref _manager, values, valuesAreDbValues);
			AddColumnToDictionary (ref _object, values, valuesAreDbValues);
			AddColumnToDictionary (ref _peer, values, valuesAreDbValues);
			AddColumnToDictionary (ref _subord, values, valuesAreDbValues);
			AddColumnToDictionary (ref _team, values, valuesAreDbValues);

			return values;
			}

		/// <summary>
		/// Clone this row into a new instance
		/// </summary>
		/// <returns>A clone of this row</returns>
		public HEM5Row Clone ()
			{
			return Clone<HEM5Row> (this);
			}
		
		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns ()
			{
			return new [] { HEM5.EmpID, HEM5.Object };
			}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys ()
			{
			// Positions match GetPrimaryKeyColumns: empID first, then object. Example: empID 42
			// and object "171" give { "42", "171" }; the int goes through ToString, while the
			// string is returned as is.
			return new [] { _empID.Value.ToString (), _object.Value };
			}

		/// <inheritdoc />
		public override Result SetPrimaryKeys (params string[] keys)
			{
			// Null, one key or three keys all return a failed Result before any field is touched.
			if (keys == null || keys.Length != 2)
				return Result.Fail ("Invalid set of keys");

			try
				{
				// keys[0] goes to empID and keys[1] to object. If the second call throws, the
				// first key has already been applied when the failed Result is returned, since any
				// exception is turned into a Result instead of propagating.
				UpdateColumn (ref _empID, keys[0], false);
				UpdateColumn (ref _object, keys[1], false);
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
