using QUALARO.DBMS.Link;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
#if false // repeats PRTDOCTRANSFERRow of QUALARO/QUALARO.DBMS.Link/TableDefinitions/QUALAROConfig/PRTDOCTRANSFERRow.Generated.cs
	#region Row
	[Table(PRTDOCTRANSFER.TableName, "QUALARO.DMS Tracking Print", true, true, true, true, true, Table.ModificationPermission.Full)]
	public partial class PRTDOCTRANSFERRow : PRTDOCTRANSFER, INoObject
	{
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<DateTime> _date;
		private ValueColumn<string> _docSettingsCode;
		private ValueColumn<string> _log;
		private ValueColumn<int> _primaryKey1;
		private ValueColumn<int> _primaryKey2;
		private ValueColumn<string> _printer;
		private ValueColumn<PrintStatuses> _printStatus;
		private ValueColumn<short> _time;

		#region Override Properties
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); } }

		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { UpdateColumn(ref _s_Name, value); } }

		[Column("U_Date", false, true, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 2, false)]
		public ValueColumn<DateTime> Date { get { return _date; } set { UpdateColumn(ref _date, value); } }

		[Column("U_DocSettingsCode", false, true, OdbcType.NVarChar, 50, false, null, "DocSettingsCode", "3;0;8", 4, true)]
		public ValueColumn<string> DocSettingsCode { get { return _docSettingsCode; } set { UpdateColumn(ref _docSettingsCode, value); } }

		[Column("U_Log", false, true, OdbcType.NVarChar, 254, false, null, "Log", "0;0;254", 8, false)]
		public ValueColumn<string> Log { get { return _log; } set { UpdateColumn(ref _log, value); } }

		[Column("U_PrimaryKey1", false, true, OdbcType.Int, 4, false, null, "PrimaryKey1", "2;0;10", 5, false)]
		public ValueColumn<int> PrimaryKey1 { get { return _primaryKey1; } set { UpdateColumn(ref _primaryKey1, value); } }

		[Column("U_PrimaryKey2", false, true, OdbcType.Int, 4, false, null, "PrimaryKey2", "2;0;10", 6, false)]
		public ValueColumn<int> PrimaryKey2 { get { return _primaryKey2; } set { UpdateColumn(ref _primaryKey2, value); } }

		[Column("U_Printer", false, true, OdbcType.NVarChar, 100, false, null, "Printer", "0;0;100", 7, false)]
		public ValueColumn<string> Printer { get { return _printer; } set { UpdateColumn(ref _printer, value); } }

		[Column("U_PrintStatus", false, false, OdbcType.Int, 4, false, "-1", "PrintStatus", "2;0;10;0:Default Standard;1:Success;2:Failed;3:Document Not Found;4:Document Not Found;5:Printer Offline;6:Printer Not Found;7:No Printer Available;8:Print Layout Not Found;9:No Network Connection;10:Document Already Printed;11:No Grant for Printing;12:No Power or Printer is not connected", 3, false)]
		public ValueColumn<PrintStatuses> PrintStatus { get { return _printStatus; } set { UpdateColumn(ref _printStatus, value); } }

		[Column("U_Time", false, true, OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 3, false)]
		public ValueColumn<short> Time { get { return _time; } set { UpdateColumn(ref _time, value); } }
		#endregion

		public PRTDOCTRANSFERRow()
		{
			var columns = this.GetPropertyColumns();

			this.SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
			this.SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
			this.SetColumn(ref this._date, columns[nameof(Date)]);
			this.SetColumn(ref this._docSettingsCode, columns[nameof(DocSettingsCode)]);
			this.SetColumn(ref this._log, columns[nameof(Log)]);
			this.SetColumn(ref this._primaryKey1, columns[nameof(PrimaryKey1)]);
			this.SetColumn(ref this._primaryKey2, columns[nameof(PrimaryKey2)]);
			this.SetColumn(ref this._printer, columns[nameof(Printer)]);
			this.SetColumn(ref this._printStatus, columns[nameof(PrintStatus)]);
			this.SetColumn(ref this._time, columns[nameof(Time)]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._date, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docSettingsCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._log, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._primaryKey1, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._primaryKey2, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._printer, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._printStatus, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._time, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._s_Code, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._s_Name, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._date, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docSettingsCode, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._log, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._primaryKey1, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._primaryKey2, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._printer, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._printStatus, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._time, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public new PRTDOCTRANSFERRow Clone()
		{
			return Clone<PRTDOCTRANSFERRow>(this);
		}
		#region PrimaryKeys

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] { PRTDOCTRANSFER.S_Code };
		}

		public override string[] GetPrimaryKeys()
		{
			return new string[] { this._s_Code.Value };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				this.UpdateColumn(ref this._s_Code, keys[0], false);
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
			return false;
		}
	}
	#endregion
#endif

	#region Definition
	public abstract class PRTDOCTRANSFER : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_PRTDOCTRANSFER";
	
		public const string S_Code = "Code";
	
		public const string S_Name = "Name";
	
		public const string Date = "U_Date";
	
		public const string DocSettingsCode = "U_DocSettingsCode";
	
		public const string Log = "U_Log";
	
		public const string PrimaryKey1 = "U_PrimaryKey1";
	
		public const string PrimaryKey2 = "U_PrimaryKey2";
	
		public const string Printer = "U_Printer";
	
		public const string PrintStatus = "U_PrintStatus";
	
		public const string Time = "U_Time";
	
		protected PRTDOCTRANSFER()
		{
		}
	}
	#endregion
}
