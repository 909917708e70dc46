/*
 * Maps one row of the @QUALARO_PRINTQUEUE table to typed ValueColumn fields and back. The
 * constructor binds each field to the Column entry that GetPropertyColumns returns for its
 * property. After that, UpdateColumnValues fills the fields from a name/value dictionary and
 * GetColumnValues collects them into a new one. Code and Name are kept equal: the Code setter and
 * SetPrimaryKeys write both, and the Name setter refuses any value. The abstract PRINTQUEUE base
 * only carries the table and column names as constants.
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
	/// Row type for the print queue table, keyed by Code alone; the table name comes from the base
	/// constant, so the attribute and the definition share one string.
	/// </summary>
	[Table(PRINTQUEUE.TableName, "QUALARO.DMS Archive Print Queue", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class PRINTQUEUERow : PRINTQUEUE, INoObject
	{
		/// <summary>
		/// The base helpers take these fields by ref, which is why they are fields and not
		/// auto-properties; every one of them is bound in the constructor before any other member
		/// can run.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<DateTime> _date;
		private ValueColumn<int> _docEntry;
		private ValueColumn<string> _documentCode;
		private ValueColumn<PrintQueueEntryType> _entryType;
		private ValueColumn<string> _layoutCode;
		private ValueColumn<int> _objType;
		private ValueColumn<string> _printer;

		#region Override Properties
		/// <summary>
		/// Setting Code also writes the same value into Name, so the two stay equal whenever the
		/// key is changed through this setter.
		/// </summary>
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); } }

		/// <summary>
		/// Name has no value of its own to set; it only follows Code, and any assignment throws
		/// InvalidOperationException.
		/// </summary>
		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); } }

		[Column("U_Date", false, true, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 5, false)]
		public ValueColumn<DateTime> Date { get { return _date; } set { UpdateColumn(ref _date, value); } }

		[Column("U_DocEntry", false, false, OdbcType.Int, 4, false, "0", "DocEntry", "2;0;11", 3, false)]
		public ValueColumn<int> DocEntry { get { return _docEntry; } set { UpdateColumn(ref _docEntry, value); } }

		[Column("U_DocumentCode", false, true, OdbcType.NVarChar, 4, false, null, "DocumentCode", "0;0;4", 6, false)]
		public ValueColumn<string> DocumentCode { get { return _documentCode; } set { UpdateColumn(ref _documentCode, value); } }

		[Column("U_EntryType", false, false, OdbcType.Int, 4, false, "0", "EntryType", "2;0;11", 8, false)]
		public ValueColumn<PrintQueueEntryType> EntryType { get { return _entryType; } set { UpdateColumn(ref _entryType, value); } }

		[Column("U_LayoutCode", false, true, OdbcType.NVarChar, 8, false, null, "LayoutCode", "0;0;8", 4, false)]
		public ValueColumn<string> LayoutCode { get { return _layoutCode; } set { UpdateColumn(ref _layoutCode, value); } }

		[Column("U_ObjType", false, false, OdbcType.Int, 4, false, "0", "ObjType", "2;0;11", 2, false)]
		public ValueColumn<int> ObjType { get { return _objType; } set { UpdateColumn(ref _objType, value); } }

		[Column("U_Printer", false, true, OdbcType.NVarChar, 100, false, null, "Printer", "0;0;100", 7, false)]
		public ValueColumn<string> Printer { get { return _printer; } set { UpdateColumn(ref _printer, value); } }
		#endregion

		public PRINTQUEUERow()
		{
			// The map is looked up by property name, which is why each call below uses nameof of
			// the property rather than the database column constant.
			var columns = this.GetPropertyColumns();

			this.SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
			this.SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
			this.SetColumn(ref this._date, columns[nameof(Date)]);
			this.SetColumn(ref this._docEntry, columns[nameof(DocEntry)]);
			this.SetColumn(ref this._documentCode, columns[nameof(DocumentCode)]);
			this.SetColumn(ref this._entryType, columns[nameof(EntryType)]);
			this.SetColumn(ref this._layoutCode, columns[nameof(LayoutCode)]);
			this.SetColumn(ref this._objType, columns[nameof(ObjType)]);
			this.SetColumn(ref this._printer, columns[nameof(Printer)]);
		}

		/// <summary>
		/// Copies values from the dictionary into every field, passing valuesAreDbValues unchanged
		/// to each helper call; a new column must be listed here, in the constructor and in
		/// GetColumnValues, or it is silently skipped.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._date, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._documentCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._entryType, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._layoutCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._objType, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._printer, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a fresh dictionary on each call from all nine fields, the reverse of
		/// UpdateColumnValues; each entry pairs a Column with its value.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._s_Code, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._s_Name, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._date, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docEntry, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._documentCode, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._entryType, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._layoutCode, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._objType, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._printer, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Hides the base Clone with a typed version, so callers get a PRINTQUEUERow without
		/// casting.
		/// </summary>
		public new PRINTQUEUERow Clone()
		{
			return Clone<PRINTQUEUERow>(this);
		}
		#region PrimaryKeys

		public override string[] GetPrimaryKeyColumns()
		{
			// Qualified with PRINTQUEUE because inside this class S_Code names the ValueColumn
			// property, which hides the inherited constant; the result is the database column name
			// Code.
			return new string[] { PRINTQUEUE.S_Code };
		}

		public override string[] GetPrimaryKeys()
		{
			// Returns the current Code value as the only key; Name is not reported because it
			// mirrors Code.
			return new string[] { this._s_Code.Value };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array, or any count other than one, fails before either column is touched.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// Code and Name are written with the same key to keep the pair equal; an exception
				// from either write becomes a failed Result instead of propagating.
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
			// Fixed at one, in step with the single column returned by GetPrimaryKeyColumns.
			return 1;
		}
		#endregion

		public bool UsesCodeAsName()
		{
			// Reports true to match the Code/Name coupling enforced by the setters above.
			return true;
		}
	}
	#endregion

	#region Definition
	/// <summary>
	/// Holds the table and column names as constants that can be read without a row instance; the
	/// protected constructor leaves construction to derived row types.
	/// </summary>
	public abstract class PRINTQUEUE : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_PRINTQUEUE";
	
		public const string S_Code = "Code";
	
		public const string S_Name = "Name";
	
		public const string Date = "U_Date";
	
		public const string DocEntry = "U_DocEntry";
	
		public const string DocumentCode = "U_DocumentCode";
	
		public const string EntryType = "U_EntryType";
	
		public const string LayoutCode = "U_LayoutCode";
	
		public const string ObjType = "U_ObjType";
	
		public const string Printer = "U_Printer";
	


		protected PRINTQUEUE()
		{
		}
	}
	#endregion
}
