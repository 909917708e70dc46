/*
 * Maps one row of the user table "@QUALARO_EINVOICELOG" onto typed ValueColumn fields, one per
 * database column. The constructor binds each field to the entry GetPropertyColumns returns for
 * its property. After that, UpdateColumnValues loads values from a name-keyed dictionary and
 * GetColumnValues exports them, and both walk the same fixed list of fields. Code is the only key,
 * and Name is kept equal to it: the Code setter and SetPrimaryKeys write both fields, while the
 * Name setter rejects every write.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	[Table("@QUALARO_EINVOICELOG", "qualaro.eINVOICE log", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class EINVOICELOGRow : EINVOICELOG, INoObject
	{
		#region Value columns
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Code
		/// </summary>
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code
		{
			get { return _s_Code; }
			// Writes the same value into Name as well. Because the Name setter throws, this setter
			// and SetPrimaryKeys are the only ways shown to change Name.
			set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); }
		}


		private ValueColumn<string> _s_Name;
		/// <summary>
		/// Name
		/// </summary>
		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public new ValueColumn<string> S_Name
		{
			get { return _s_Name; }
			// Throws on every assignment, even one that repeats the current Code value, so callers
			// must set Code instead.
			set { throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }
		}


		private ValueColumn<int> _archiveId;
		/// <summary>
		/// Archive id
		/// </summary>
		[Column("U_ArchiveId", false, true, OdbcType.Int, 4, false, null, "Archive id", "2;0;11", 40, false)]
		public ValueColumn<int> ArchiveId
		{
			get { return _archiveId; }
			set { UpdateColumn(ref _archiveId, value); }
		}


		private ValueColumn<DateTime> _date;
		/// <summary>
		/// Date
		/// </summary>
		[Column("U_Date", false, false, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 10, false)]
		public ValueColumn<DateTime> Date
		{
			get { return _date; }
			set { UpdateColumn(ref _date, value); }
		}


		private ValueColumn<string> _errorlog;
		/// <summary>
		/// Error log
		/// </summary>
		[Column("U_Errorlog", false, true, OdbcType.NText, 1073741823, false, null, "Error log", "1;0;0", 32, false)]
		public ValueColumn<string> Errorlog
		{
			get { return _errorlog; }
			set { UpdateColumn(ref _errorlog, value); }
		}


		private ValueColumn<string> _log;
		/// <summary>
		/// Log
		/// </summary>
		[Column("U_Log", false, true, OdbcType.NText, 1073741823, false, null, "Log", "1;0;0", 30, false)]
		public ValueColumn<string> Log
		{
			get { return _log; }
			set { UpdateColumn(ref _log, value); }
		}


		private ValueColumn<int> _objType;
		/// <summary>
		/// Object type
		/// </summary>
		[Column("U_ObjType", false, false, OdbcType.Int, 4, false, null, "Object type", "2;0;10", 20, false)]
		public ValueColumn<int> ObjType
		{
			get { return _objType; }
			set { UpdateColumn(ref _objType, value); }
		}


		private ValueColumn<string> _primaryKey1;
		/// <summary>
		/// Primary key 1
		/// </summary>
		[Column("U_PrimaryKey1", false, false, OdbcType.NVarChar, 254, false, null, "Primary key 1", "0;0;254", 21, false)]
		public ValueColumn<string> PrimaryKey1
		{
			get { return _primaryKey1; }
			set { UpdateColumn(ref _primaryKey1, value); }
		}


		private ValueColumn<string> _primaryKey2;
		/// <summary>
		/// Primary key 2
		/// </summary>
		[Column("U_PrimaryKey2", false, true, OdbcType.NVarChar, 254, false, null, "Primary key 2", "0;0;254", 22, false)]
		public ValueColumn<string> PrimaryKey2
		{
			get { return _primaryKey2; }
			set { UpdateColumn(ref _primaryKey2, value); }
		}


		private ValueColumn<short> _time;
		/// <summary>
		/// Time
		/// </summary>
		[Column("U_Time", false, false, OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 11, false)]
		public ValueColumn<short> Time
		{
			get { return _time; }
			set { UpdateColumn(ref _time, value); }
		}


		private ValueColumn<string> _warninglog;
		/// <summary>
		/// Warning log
		/// </summary>
		[Column("U_Warninglog", false, true, OdbcType.NText, 1073741823, false, null, "Warning log", "1;0;0", 31, false)]
		public ValueColumn<string> Warninglog
		{
			get { return _warninglog; }
			set { UpdateColumn(ref _warninglog, value); }
		}

		#endregion
		#region Constructor
		public EINVOICELOGRow()
		{
			// The lookups below are keyed by property name. Renaming a property therefore means
			// changing its string here too.
			var columns = GetPropertyColumns();

			// A newly added column needs a line here, in UpdateColumnValues and in
			// GetColumnValues, or it is not bound, loaded or exported.
			SetColumn(ref this._s_Code, columns["S_Code"]);
			SetColumn(ref this._s_Name, columns["S_Name"]);
			SetColumn(ref this._archiveId, columns["ArchiveId"]);
			SetColumn(ref this._date, columns["Date"]);
			SetColumn(ref this._errorlog, columns["Errorlog"]);
			SetColumn(ref this._log, columns["Log"]);
			SetColumn(ref this._objType, columns["ObjType"]);
			SetColumn(ref this._primaryKey1, columns["PrimaryKey1"]);
			SetColumn(ref this._primaryKey2, columns["PrimaryKey2"]);
			SetColumn(ref this._time, columns["Time"]);
			SetColumn(ref this._warninglog, columns["Warninglog"]);

		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Passes valuesAreDbValues unchanged to every column, so all columns read the incoming
		/// dictionary the same way.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			// Name is loaded on its own, not copied from Code. A source whose Name differs from
			// its Code is taken as is.
			UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._archiveId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._date, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._errorlog, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._log, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._objType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._primaryKey1, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._primaryKey2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._time, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._warninglog, values, valuesAreDbValues);
		}
		internal override Dictionary<string, (Column column, Object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on each call, pairing each column's metadata with its
			// current value.
			var values = new Dictionary<string, (Column, Object)>();
			
			AddColumnToDictionary(ref this._s_Code, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_Name, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._archiveId, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._date, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._errorlog, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._log, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._objType, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._primaryKey1, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._primaryKey2, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._time, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._warninglog, values, valuesAreDbValues);

			return values;
		}

		public EINVOICELOGRow Clone()
		{
			// Delegates to the shared base helper and returns the copy typed as this row class.
			return TableDefinitionBase.Clone(this);
		}

        public override string[] GetPrimaryKeyColumns()
        {			
			// Code is the single key column, which matches GetPrimaryKeyCount returning 1 and
			// SetPrimaryKeys accepting one key.
			return new[] { EINVOICELOG.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {			
			// Reads the current Code value. Name is not listed because the setters keep it equal
			// to Code.
			return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
		{			
			// For example, SetPrimaryKeys("A1") proceeds. A null array, SetPrimaryKeys() or
			// SetPrimaryKeys("A1", "B2") returns a failed Result before any field is touched.
			if(keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// Code and Name receive the same key so the pair stays equal. This goes past the
				// Name property, whose setter would throw.
				UpdateColumn(ref _s_Code, keys[0], false);
				UpdateColumn(ref _s_Name, keys[0], false);
			}
			catch(Exception exception)
			{
				// An exception from either update is turned into a failed Result rather than
				// thrown, so callers must check the returned Result.
				return exception.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
        public override int GetPrimaryKeyCount()
        {
			// Must agree with the one-element arrays returned by GetPrimaryKeyColumns and
			// GetPrimaryKeys.
			return 1;
        }
		
        #endregion
		#region INoObject
		///	<inheritdoc/>		
		public bool UsesCodeAsName() { return true; }
		#endregion    
	}
}
