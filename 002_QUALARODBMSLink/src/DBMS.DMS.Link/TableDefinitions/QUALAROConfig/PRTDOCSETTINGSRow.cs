/*
 * Mirrors the print document settings table, @QUALARO_PRTDOCSETTINGS, as a row object with seven
 * typed columns. Construction binds every ValueColumn field to its Column metadata. After that,
 * UpdateColumnValues loads the fields from a dictionary and GetColumnValues produces one. The key
 * is the single Code column, and Name is held equal to it by the Code setter and by
 * SetPrimaryKeys. Time is held as a short to match its SmallInt column, while the other numeric
 * columns are int.
 */
using QUALARO.DBMS.Link;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	#region Row
	/// <summary>
	/// Same attribute shape as the print queue row, with the table name taken from the
	/// PRTDOCSETTINGS constant.
	/// </summary>
	[Table(PRTDOCSETTINGS.TableName, "QUALARO.DMS Print Doc. Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class PRTDOCSETTINGSRow : PRTDOCSETTINGS, INoObject
	{
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<DateTime> _date;
		private ValueColumn<int> _docTotal;
		private ValueColumn<int> _objType;
		/// <summary>
		/// A short rather than an int, because the Column attribute on Time declares
		/// OdbcType.SmallInt with size 2.
		/// </summary>
		private ValueColumn<short> _time;
		private ValueColumn<int> _totalPrint;

		#region Override Properties
		/// <summary>
		/// Assigning Code copies the value into Name as well, keeping both columns equal when the
		/// key is changed here.
		/// </summary>
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); } }

		/// <summary>
		/// The getter works, but any set throws, since Name is always derived from Code.
		/// </summary>
		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); } }

		[Column("U_Date", false, true, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 2, false)]
		public ValueColumn<DateTime> Date { get { return _date; } set { UpdateColumn(ref _date, value); } }

		[Column("U_DocTotal", false, true, OdbcType.Int, 4, false, null, "DocTotal", "2;0;10", 5, false)]
		public ValueColumn<int> DocTotal { get { return _docTotal; } set { UpdateColumn(ref _docTotal, value); } }

		[Column("U_ObjType", false, true, OdbcType.Int, 4, false, null, "ObjType", "2;0;10", 4, false)]
		public ValueColumn<int> ObjType { get { return _objType; } set { UpdateColumn(ref _objType, value); } }

		[Column("U_Time", false, true, OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 3, false)]
		public ValueColumn<short> Time { get { return _time; } set { UpdateColumn(ref _time, value); } }

		[Column("U_TotalPrint", false, true, OdbcType.Int, 4, false, null, "TotalPrint", "2;0;10", 6, false)]
		public ValueColumn<int> TotalPrint { get { return _totalPrint; } set { UpdateColumn(ref _totalPrint, value); } }
		#endregion

		public PRTDOCSETTINGSRow()
		{
			// Column metadata for every property, looked up below by property name; binding
			// happens once per instance, before any caller can reach the update or read methods.
			var columns = this.GetPropertyColumns();

			this.SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
			this.SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
			this.SetColumn(ref this._date, columns[nameof(Date)]);
			this.SetColumn(ref this._docTotal, columns[nameof(DocTotal)]);
			this.SetColumn(ref this._objType, columns[nameof(ObjType)]);
			this.SetColumn(ref this._time, columns[nameof(Time)]);
			this.SetColumn(ref this._totalPrint, columns[nameof(TotalPrint)]);
		}

		/// <summary>
		/// Loads all seven fields from the given dictionary, one helper call per field; a column
		/// added later must be listed here as well as in the constructor and in GetColumnValues.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._date, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docTotal, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._objType, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._time, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._totalPrint, values, valuesAreDbValues);
		}

		/// <summary>
		/// Returns a new dictionary built from all seven fields, the counterpart of
		/// UpdateColumnValues.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._s_Code, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._s_Name, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._date, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docTotal, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._objType, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._time, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._totalPrint, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Typed clone that hides the inherited Clone, so the copy comes back as a
		/// PRTDOCSETTINGSRow.
		/// </summary>
		public new PRTDOCSETTINGSRow Clone()
		{
			return Clone<PRTDOCSETTINGSRow>(this);
		}
		#region PrimaryKeys

		public override string[] GetPrimaryKeyColumns()
		{
			// The type prefix is needed: an unqualified S_Code here would be the ValueColumn
			// property, not the constant that holds Code.
			return new string[] { PRTDOCSETTINGS.S_Code };
		}

		public override string[] GetPrimaryKeys()
		{
			// One-element array holding the current Code value.
			return new string[] { this._s_Code.Value };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Rejects a null array and any length other than one with a failed Result, leaving the
			// columns untouched.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// Both columns take the same key; an exception from either write is returned as a
				// failed Result.
				this.UpdateColumn(ref this._s_Code, keys[0], false);
				this.UpdateColumn(ref this._s_Name, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
		#endregion

		public bool UsesCodeAsName()
		{
			// True for this table, matching the rule that Name copies Code.
			return true;
		}
	}
	#endregion

	#region Definition
	/// <summary>
	/// Constants for the table name and its column names; the protected constructor leaves
	/// construction to derived row types.
	/// </summary>
	public abstract class PRTDOCSETTINGS : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_PRTDOCSETTINGS";
	
		public const string S_Code = "Code";
	
		public const string S_Name = "Name";
	
		public const string Date = "U_Date";
	
		public const string DocTotal = "U_DocTotal";
	
		public const string ObjType = "U_ObjType";
	
		public const string Time = "U_Time";
	
		public const string TotalPrint = "U_TotalPrint";
	


		protected PRTDOCSETTINGS()
		{
		}
	}
	#endregion
}
