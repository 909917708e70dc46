using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;


namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Meta-data for @QUALARO_BARCODESEQS
	/// </summary>
	
	public abstract class BARCODESEQS: TableDefinitionBase
	{
		/// <summary>
		/// Table name
		/// </summary>
		public new const string TableName = "@QUALARO_BARCODESEQS";
		
		/// <summary>
		/// Column \"Code\"
		/// </summary> 
		public const string S_Code = "Code";
		
		/// <summary>
		/// Column \"Name\"
		/// </summary> 
		public const string S_Name = "Name";

		/// <summary>
		/// Column \"LineId\" is not present here since it is not defined as a user field for this table
		/// </summary>		
		
				/// <summary>
		/// User field \"B1DocEntry\"
		/// </summary>		
		public const string B1DocEntry = "U_B1DocEntry";
		
				/// <summary>
		/// User field \"Creator\"
		/// </summary>		
		public const string Creator = "U_Creator";
		
				/// <summary>
		/// User field \"FiscalYear\"
		/// </summary>		
		public const string FiscalYear = "U_FiscalYear";
		
				/// <summary>
		/// User field \"ObjType\"
		/// </summary>		
		public const string ObjType = "U_ObjType";
		
				/// <summary>
		/// User field \"Sequence\"
		/// </summary>		
		public const string Sequence = "U_Sequence";
		
				/// <summary>
		/// User field \"SeriesCode\"
		/// </summary>		
		public const string SeriesCode = "U_SeriesCode";
		
				/// <summary>
		/// User field \"Status\"
		/// </summary>		
		public const string Status = "U_Status";
		
				/// <summary>
		/// Used in Status
		/// </summary>
		public enum Statuses
		{ 
			/// <summary>
			/// Stored values are letters, not ordinals: C, N, P and R. PrintFailed is stored as
			/// "N", because "P" belongs to Printed. The column attribute carries "R", the Reserved
			/// value. Map by attribute only.
			/// </summary>
			Completed = 0,
			PrintFailed = 1,
			Printed = 2,
			Reserved = 3
		}
		
				/// <summary>
		/// Construction is done through the concrete class only
		/// </summary>
		protected BARCODESEQS()
		{
		}
	}
	
	/// <summary>
	/// Table row for table BARCODESEQS
	/// </summary>
	[Table(name: TableName, description: "QUALARO.DMS Sequences for Barcodes", canInsert: true, canSelect: true, canUpdate: true, canDelete: true, autoGeneratePrimaryKeys: true)]
	public class BARCODESEQSRow: BARCODESEQS, INoObject
	{
		/// <summary>
		/// Name mirrors Code. The S_Code setter copies the value into _s_Name, and the S_Name
		/// setter always throws.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;		
				/// <summary>
				/// These fields are declared alphabetically. The numbers near the end of each
				/// Column attribute use a different order (SeriesCode 2, FiscalYear 3, Sequence 4,
				/// Status 5, B1DocEntry 6, ObjType 7, Creator 8). Keep those numbers when moving
				/// declarations.
				/// </summary>
				private ValueColumn<int> _b1DocEntry;
						private ValueColumn<string> _creator;
						private ValueColumn<int> _fiscalYear;
						private ValueColumn<string> _objType;
						private ValueColumn<int> _sequence;
						private ValueColumn<string> _seriesCode;
						private ValueColumn<Statuses> _status;
				/// <summary>
		/// Column \"Code\"
		/// </summary> 
		[Column(BARCODESEQS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get => _s_Code; set { UpdateColumn(ref _s_Code,  value); UpdateColumn(ref _s_Name, value); } }
		
		/// <summary>
		/// Column \"Name\"
		/// </summary> 
		[Column(BARCODESEQS.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get => _s_Name; set => throw new InvalidOperationException($"Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }

		// LineId unregistered by config 		
						/// <summary>
		/// User field \"B1DocEntry\" descriptor
		/// </summary>
		[Column(BARCODESEQS.B1DocEntry, false, true, OdbcType.Int, 4, false, null, "B1DocEntry", "2;0;11", 6, false)]
		public ValueColumn<int> B1DocEntry { get => _b1DocEntry; set => UpdateColumn(ref _b1DocEntry, value); }
						/// <summary>
		/// User field \"Creator\" descriptor
		/// </summary>
		[Column(BARCODESEQS.Creator, false, true, OdbcType.NVarChar, 50, false, null, "Creator", "0;0;50", 8, false)]
		public ValueColumn<string> Creator { get => _creator; set => UpdateColumn(ref _creator, value); }
						/// <summary>
		/// User field \"FiscalYear\" descriptor
		/// </summary>
		[Column(BARCODESEQS.FiscalYear, false, true, OdbcType.Int, 4, false, null, "FiscalYear", "2;0;11", 3, false)]
		public ValueColumn<int> FiscalYear { get => _fiscalYear; set => UpdateColumn(ref _fiscalYear, value); }
						/// <summary>
		/// User field \"ObjType\" descriptor
		/// </summary>
		[Column(BARCODESEQS.ObjType, false, false, OdbcType.NVarChar, 20, false, "-1", "ObjType", "0;0;20", 7, false)]
		public ValueColumn<string> ObjType { get => _objType; set => UpdateColumn(ref _objType, value); }
						/// <summary>
		/// User field \"Sequence\" descriptor
		/// </summary>
		[Column(BARCODESEQS.Sequence, false, true, OdbcType.Int, 4, false, null, "Sequence", "2;0;11", 4, false)]
		public ValueColumn<int> Sequence { get => _sequence; set => UpdateColumn(ref _sequence, value); }
						/// <summary>
		/// User field \"SeriesCode\" descriptor
		/// </summary>
		[Column(BARCODESEQS.SeriesCode, false, true, OdbcType.NVarChar, 50, false, null, "SeriesCode", "0;0;50", 2, false)]
		public ValueColumn<string> SeriesCode { get => _seriesCode; set => UpdateColumn(ref _seriesCode, value); }
						/// <summary>
		/// User field \"Status\" descriptor
		/// </summary>
		[Column(BARCODESEQS.Status, false, false, OdbcType.Char, 1, false, "R", "Status", "0;0;1", 5, false)]
				[ValidValue(dbValue: "C", description: "Completed", value:Statuses.Completed)]
				[ValidValue(dbValue: "N", description: "PrintFailed", value:Statuses.PrintFailed)]
				[ValidValue(dbValue: "P", description: "Printed", value:Statuses.Printed)]
				[ValidValue(dbValue: "R", description: "Reserved", value:Statuses.Reserved)]
		public ValueColumn<Statuses> Status { get => _status; set => UpdateColumn(ref _status, value); }
		
		/// <summary>
		/// Default constructor that links all columns defined above to this instance
		/// </summary>
		public BARCODESEQSRow()
		{
			// Every field must be linked to its column before use. The dictionary is keyed by
			// property name via nameof, so a new user field needs an entry here.
			var columns = GetPropertyColumns();
			SetColumn(ref _s_Code, columns[nameof(S_Code)]);
			SetColumn(ref _s_Name, columns[nameof(S_Name)]);
						SetColumn(ref _b1DocEntry, columns[nameof(B1DocEntry)]);
						SetColumn(ref _creator, columns[nameof(Creator)]);
						SetColumn(ref _fiscalYear, columns[nameof(FiscalYear)]);
						SetColumn(ref _objType, columns[nameof(ObjType)]);
						SetColumn(ref _sequence, columns[nameof(Sequence)]);
						SetColumn(ref _seriesCode, columns[nameof(SeriesCode)]);
						SetColumn(ref _status, columns[nameof(Status)]);
					}
		
		/// <summary>
		/// Updates all columns from the supplied dictionary. Entries that do not map to columns for this table
		/// will be ignored or will throw exceptions if strict checking is done.
		/// </summary>
		/// <param name="values">The dictionary of column names and their values</param>
		/// <param name="valuesAreDbValues">Set if values are strings from or for the database (if false then a transformation to the appropriate type will be attempted)</param>
		/// <exception cref="FormatException">If a needed value transformation is not possible</exception>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// These calls go through field references, so Name takes whatever the dictionary holds
			// without passing the throwing S_Name setter. Fields whose names are not in the
			// dictionary are handled as the summary describes.
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _b1DocEntry, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _creator, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _fiscalYear, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _sequence, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _seriesCode, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _status, values, valuesAreDbValues);
					}
		
		/// <summary>
		/// Returns the values for all columns as a set of key-value pairs.
		/// </summary>
		/// <param name="valuesAreDbValues">Set if values are strings from or for the database (if false then the values will need transformation before use)</param>
		/// <returns></returns>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			// Name is returned next to Code. Callers therefore see all nine columns, including
			// both key-related ones.
			var outcome = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _s_Code, outcome, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Name, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _b1DocEntry, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _creator, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _fiscalYear, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _objType, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _sequence, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _seriesCode, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _status, outcome, valuesAreDbValues);
						return outcome;
		}
		
		/// <summary>
		/// Makes a copy of this BARCODESEQS instance that can be changed independently where both entities share the same set of column instances.
		/// </summary>
		/// <returns></returns>
		public BARCODESEQSRow Clone()
		{
			return Clone<BARCODESEQSRow>(this);
		}
		
		#region Key support
		/// <summary>
		/// Returns all primary key names and any alternative keys (e.g. if probing of appropriate key values are needed) when supported.
		/// The returned key settings must correspond 1-1 when passed to SetPrimaryKeys.
		/// </summary>
		/// <returns>A string containing all key names (or null if this table has no keys or primary keys are not fully implemented)</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			// Only Code is a key column. Sequence, SeriesCode, FiscalYear and ObjType are plain
			// user fields, not part of the key.
			return new string[] { BARCODESEQS.S_Code };
		}
		
		/// <summary>
		/// Gets the value of all keys from this instance in the same order as the column names returned by GetPrimaryKeys.
		/// </summary>
		/// <returns></returns>
		public override string[] GetPrimaryKeys()
		{
			// The array order must match GetPrimaryKeyColumns.
			return new string[] { _s_Code.Value };
		}
		
		/// <summary>
		/// Sets all primary keys in the same order as the column names returned by GetPrimaryKeys.
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly one key is required. Null or a wrong count returns a failed Result and does
			// not throw.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			
			try
			{
				// The key is written to both Code and Name to keep them equal. A failure on Name
				// leaves Code already changed, and the exception is turned into a failed Result.
				UpdateColumn(ref _s_Code, (object)keys[0], false);
				UpdateColumn(ref _s_Name, (object)keys[0], false);
			}
			catch(Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			
			return Result.SuccessResult;
		}
		
		/// <summary>
		/// Probes and returns the number of primary key components for this table or -1 if this is unknown for the table.
		/// </summary>
		/// <returns></returns>
		public override int GetPrimaryKeyCount()
		{
			// This must equal the length of the key arrays.
			return 1;
		}
		#endregion
		
		#region Command Generator Hints
		
		/// <summary>
		/// Returns whether or not to assign a unique value to Name when inserting this object to the database
		/// since SAP might not allow Name to be NULL or empty string. Returning true allows the command generator
		/// to produce valid SQL as long as the concrete table extends the HasNames interface.
		/// </summary>
		/// <returns></returns>
		public bool UsesCodeAsName()
		{
			// This is true because Name is always driven from Code in this row type.
			return true;
		}
		#endregion
	}
}
