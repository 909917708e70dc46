using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;


namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Meta-data for @QUALARO_ADRTRANSLATIONS
	/// </summary>
	
	public abstract class ADRTRANSLATIONS: TableDefinitionBase
	{
		/// <summary>
		/// Table name
		/// </summary>
		public new const string TableName = "@QUALARO_ADRTRANSLATIONS";
		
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
		/// User field \"AdrDocType\"
		/// </summary>		
		public const string AdrDocType = "U_AdrDocType";
		
				/// <summary>
		/// Used in AdrDocType
		/// </summary>
		public enum AdrDocTypes
		{ 
			/// <summary>
			/// Enum ordinals are not the stored values. The ValidValue attributes on AdrDocType map
			/// each member to its database string, so DocTypeInv (0) is stored as "1" and
			/// ServiceDate (8) as "9". Never cast a member to int to get its database value.
			/// </summary>
			DocTypeInv = 0,
			DocTypeGor = 1,
			DueDate = 2,
			InvoiceNum = 3,
			KidNum = 4,
			MonthName = 5,
			OrderNum = 6,
			PayTarget = 7,
			ServiceDate = 8
		}
		
				/// <summary>
		/// User field \"Data\"
		/// </summary>		
		public const string Data = "U_Data";
		
				/// <summary>
		/// User field \"Language\"
		/// </summary>		
		public const string Language = "U_Language";
		
				/// <summary>
		/// Used in Language
		/// </summary>
		public enum Languages
		{ 
			/// <summary>
			/// Ordinals do not follow the stored language codes, which are not contiguous. English
			/// is 5 here but is stored as "3", and French is 2 but is stored as "22". Only the
			/// ValidValue attributes on Language give the mapping, so a new member needs a matching
			/// attribute.
			/// </summary>
			Hebrew = 0,
			Dutch = 1,
			French = 2,
			Spanish = 3,
			Czech = 4,
			English = 5,
			Polish = 6,
			German = 7
		}
		
				/// <summary>
		/// Construction is done through the concrete class only
		/// </summary>
		protected ADRTRANSLATIONS()
		{
		}
	}
	
	/// <summary>
	/// Table row for table ADRTRANSLATIONS
	/// </summary>
	[Table(name: TableName, description: "QUALARO.DMS ADR Translations", canInsert: true, canSelect: true, canUpdate: true, canDelete: true, autoGeneratePrimaryKeys: true)]
	public class ADRTRANSLATIONSRow: ADRTRANSLATIONS, INoObject
	{
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Name is never set on its own. The S_Code setter writes the same value into _s_Name, and
		/// the S_Name setter always throws. This keeps Name identical to Code.
		/// </summary>
		private ValueColumn<string> _s_Name;		
				private ValueColumn<AdrDocTypes> _adrDocType;
						private ValueColumn<string> _data;
						private ValueColumn<Languages> _language;
				/// <summary>
		/// Column \"Code\"
		/// </summary> 
		[Column(ADRTRANSLATIONS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get => _s_Code; set { UpdateColumn(ref _s_Code,  value); UpdateColumn(ref _s_Name, value); } }
		
		/// <summary>
		/// Column \"Name\"
		/// </summary> 
		[Column(ADRTRANSLATIONS.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get => _s_Name; set => throw new InvalidOperationException($"Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }

		// LineId unregistered by config 		
						/// <summary>
		/// User field \"AdrDocType\" descriptor
		/// </summary>
		[Column(ADRTRANSLATIONS.AdrDocType, false, true, OdbcType.NVarChar, 2, false, null, "AdrDocType", "0;0;2", 2, false)]
				[ValidValue(dbValue: "1", description: "DocTypeInv", value:AdrDocTypes.DocTypeInv)]
				[ValidValue(dbValue: "2", description: "DocTypeGor", value:AdrDocTypes.DocTypeGor)]
				[ValidValue(dbValue: "3", description: "DueDate", value:AdrDocTypes.DueDate)]
				[ValidValue(dbValue: "4", description: "InvoiceNum", value:AdrDocTypes.InvoiceNum)]
				[ValidValue(dbValue: "5", description: "KidNum", value:AdrDocTypes.KidNum)]
				[ValidValue(dbValue: "6", description: "MonthName", value:AdrDocTypes.MonthName)]
				[ValidValue(dbValue: "7", description: "OrderNum", value:AdrDocTypes.OrderNum)]
				[ValidValue(dbValue: "8", description: "PayTarget", value:AdrDocTypes.PayTarget)]
				[ValidValue(dbValue: "9", description: "ServiceDate", value:AdrDocTypes.ServiceDate)]
		public ValueColumn<AdrDocTypes> AdrDocType { get => _adrDocType; set => UpdateColumn(ref _adrDocType, value); }
						/// <summary>
		/// User field \"Data\" descriptor
		/// </summary>
		[Column(ADRTRANSLATIONS.Data, false, true, OdbcType.NText, 1073741823, false, null, "Data", "1;0;0", 4, false)]
		public ValueColumn<string> Data { get => _data; set => UpdateColumn(ref _data, value); }
						/// <summary>
		/// User field \"Language\" descriptor
		/// </summary>
		[Column(ADRTRANSLATIONS.Language, false, true, OdbcType.NVarChar, 2, false, null, "Language", "0;0;2", 3, false)]
				[ValidValue(dbValue: "1", description: "Hebrew", value:Languages.Hebrew)]
				[ValidValue(dbValue: "16", description: "Dutch", value:Languages.Dutch)]
				[ValidValue(dbValue: "22", description: "French", value:Languages.French)]
				[ValidValue(dbValue: "23", description: "Spanish", value:Languages.Spanish)]
				[ValidValue(dbValue: "26", description: "Czech", value:Languages.Czech)]
				[ValidValue(dbValue: "3", description: "English", value:Languages.English)]
				[ValidValue(dbValue: "5", description: "Polish", value:Languages.Polish)]
				[ValidValue(dbValue: "9", description: "German", value:Languages.German)]
		public ValueColumn<Languages> Language { get => _language; set => UpdateColumn(ref _language, value); }
		
		/// <summary>
		/// Default constructor that links all columns defined above to this instance
		/// </summary>
		public ADRTRANSLATIONSRow()
		{
			// Each backing field must be linked to its column here before any property or key
			// method uses it. Lookups go by property name via nameof, so renaming a property keeps
			// the key in step.
			var columns = GetPropertyColumns();
			SetColumn(ref _s_Code, columns[nameof(S_Code)]);
			SetColumn(ref _s_Name, columns[nameof(S_Name)]);
						SetColumn(ref _adrDocType, columns[nameof(AdrDocType)]);
						SetColumn(ref _data, columns[nameof(Data)]);
						SetColumn(ref _language, columns[nameof(Language)]);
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
			// These calls update the fields by reference, so Name is filled straight from the
			// dictionary. The throwing S_Name setter is not involved.
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _adrDocType, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _data, values, valuesAreDbValues);
						UpdateColumnFromValues(ref _language, values, valuesAreDbValues);
					}
		
		/// <summary>
		/// Returns the values for all columns as a set of key-value pairs.
		/// </summary>
		/// <param name="valuesAreDbValues">Set if values are strings from or for the database (if false then the values will need transformation before use)</param>
		/// <returns></returns>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			// Name goes into the result next to Code, so callers get both columns even though they
			// hold the same value.
			var outcome = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _s_Code, outcome, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Name, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _adrDocType, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _data, outcome, valuesAreDbValues);
						AddColumnToDictionary(ref _language, outcome, valuesAreDbValues);
						return outcome;
		}
		
		/// <summary>
		/// Makes a copy of this ADRTRANSLATIONS instance that can be changed independently where both entities share the same set of column instances.
		/// </summary>
		/// <returns></returns>
		public ADRTRANSLATIONSRow Clone()
		{
			return Clone<ADRTRANSLATIONSRow>(this);
		}
		
		#region Key support
		/// <summary>
		/// Returns all primary key names and any alternative keys (e.g. if probing of appropriate key values are needed) when supported.
		/// The returned key settings must correspond 1-1 when passed to SetPrimaryKeys.
		/// </summary>
		/// <returns>A string containing all key names (or null if this table has no keys or primary keys are not fully implemented)</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			// There is one key column, Code. Its position must match the arrays from
			// GetPrimaryKeys and the argument order of SetPrimaryKeys.
			return new string[] { ADRTRANSLATIONS.S_Code };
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
			// Exactly one key is accepted. Null, an empty array or two or more keys return a
			// failed Result instead of throwing.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			
			// The key goes into Name as well as Code to keep them equal. Any exception becomes a
			// failed Result. If the Name update throws, Code has already been changed.
			try
			{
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
			// This must match the length of the arrays returned by GetPrimaryKeyColumns and
			// GetPrimaryKeys.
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
			// This returns true because this row type always drives Name from Code.
			return true;
		}
		#endregion
	}
}
