using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;


namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Meta-data for @QUALARO_BARCODECALI
	/// </summary>
	
	public abstract class BARCODECALI: TableDefinitionBase
	{
		/// <summary>
		/// Table name
		/// </summary>
		public new const string TableName = "@QUALARO_BARCODECALI";
		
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
		/// User field \"BarcodeType\"
		/// </summary>		
		public const string BarcodeType = "U_BarcodeType";
		
				/// <summary>
		/// Used in BarcodeType
		/// </summary>
		public enum BarcodeTypes
		{ 
			/// <summary>
			/// Ordinals are not stored. The ValidValue attributes map QrCode to "1" and Code39 to
			/// "2", and the column attribute carries "1", the QrCode value. Keep the attributes in
			/// step when adding a member.
			/// </summary>
			QrCode = 0,
			Code39 = 1
		}
		
				/// <summary>
		/// User field \"Dpi\"
		/// </summary>		
		public const string Dpi = "U_Dpi";
		
				/// <summary>
		/// Construction is done through the concrete class only
		/// </summary>
		protected BARCODECALI()
		{
		}
	}
	
	/// <summary>
	/// Table row for table BARCODECALI
	/// </summary>
	[Table(name: TableName, description: "QUALARO.DMS Barcode Calibration", canInsert: true, canSelect: true, canUpdate: true, canDelete: true, autoGeneratePrimaryKeys: true)]
	public class BARCODECALIRow: BARCODECALI, INoObject
	{
		/// <summary>
		/// As in the other Code-keyed tables, Name mirrors Code. The S_Code setter copies into
		/// _s_Name, and the S_Name setter always throws.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;		
				private ValueColumn<BarcodeTypes> _barcodeType;
						private ValueColumn<int> _dpi;
				/// <summary>
		/// Column \"Code\"
		/// </summary> 
		[Column(BARCODECALI.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get => _s_Code; set { UpdateColumn(ref _s_Code,  value); UpdateColumn(ref _s_Name, value); } }
		
		/// <summary>
		/// Column \"Name\"
		/// </summary> 
		[Column(BARCODECALI.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get => _s_Name; set => throw new InvalidOperationException($"Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }

		// LineId unregistered by config 		
						/// <summary>
		/// User field \"BarcodeType\" descriptor
		/// </summary>
		[Column(BARCODECALI.BarcodeType, false, false, OdbcType.Char, 1, false, "1", "BarcodeType", "0;0;1", 3, false)]
				[ValidValue(dbValue: "1", description: "QrCode", value:BarcodeTypes.QrCode)]
				[ValidValue(dbValue: "2", description: "Code39", value:BarcodeTypes.Code39)]
		public ValueColumn<BarcodeTypes> BarcodeType { get => _barcodeType; set => UpdateColumn(ref _barcodeType, value); }
						/// <summary>
		/// User field \"Dpi\" descriptor
		/// </summary>
		[Column(BARCODECALI.Dpi, false, true, OdbcType.Int, 4, false, null, "Dpi", "2;0;11", 2, false)]
		public ValueColumn<int> Dpi { get => _dpi; set => UpdateColumn(ref _dpi, value); }
		
		/// <summary>
		/// Default constructor that links all columns defined above to this instance
		/// </summary>
		public BARCODECALIRow()
		{
			// All columns are linked by property name before the row is used. A new column needs a
			// field, a property and a line here.
			var columns = GetPropertyColumns();
			SetColumn(ref _s_Code, columns[nameof(S_Code)]);
			SetColumn(ref _s_Name, columns[nameof(S_Name)]);
						SetColumn(ref _barcodeType, columns[nameof(BarcodeType)]);
						SetColumn(ref _dpi, columns[nameof(Dpi)]);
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
			// Name is read from the dictionary by field reference, so the throwing S_Name setter
			// is bypassed.
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _barcodeType, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _dpi, values, valuesAreDbValues);
					}
		
		/// <summary>
		/// Returns the values for all columns as a set of key-value pairs.
		/// </summary>
		/// <param name="valuesAreDbValues">Set if values are strings from or for the database (if false then the values will need transformation before use)</param>
		/// <returns></returns>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var outcome = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _s_Code, outcome, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Name, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _barcodeType, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _dpi, outcome, valuesAreDbValues);
						return outcome;
		}
		
		/// <summary>
		/// Makes a copy of this BARCODECALI instance that can be changed independently where both entities share the same set of column instances.
		/// </summary>
		/// <returns></returns>
		public BARCODECALIRow Clone()
		{
			return Clone<BARCODECALIRow>(this);
		}
		
		#region Key support
		/// <summary>
		/// Returns all primary key names and any alternative keys (e.g. if probing of appropriate key values are needed) when supported.
		/// The returned key settings must correspond 1-1 when passed to SetPrimaryKeys.
		/// </summary>
		/// <returns>A string containing all key names (or null if this table has no keys or primary keys are not fully implemented)</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			// Code is the only key column, in the same position as in GetPrimaryKeys and
			// SetPrimaryKeys.
			return new string[] { BARCODECALI.S_Code };
		}
		
		/// <summary>
		/// Gets the value of all keys from this instance in the same order as the column names returned by GetPrimaryKeys.
		/// </summary>
		/// <returns></returns>
		public override string[] GetPrimaryKeys()
		{
			return new string[] { _s_Code.Value };
		}
		
		/// <summary>
		/// Sets all primary keys in the same order as the column names returned by GetPrimaryKeys.
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Anything other than exactly one key fails without throwing.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			
			try
			{
				// Code and Name get the same key so they stay identical. An exception on Name
				// leaves Code already updated, and the caller sees only the failed Result.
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
			// This must equal the length of the key arrays above.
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
			// This is true because Name always equals Code for this row type.
			return true;
		}
		#endregion
	}
}
