using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>Base class to be used for UDT @QUALARO_VERSIONS in the code</summary>
	public abstract class VERSIONS : TableDefinitionBase
	{
		/// <summary>Table name in the database</summary>
		public const string TableName = "@QUALARO_VERSIONS";

		/// <summary>Property name for the column Code: Code</summary>
		public const string S_Code = "Code";

		/// <summary>Property name for the column Name: Name</summary>
		public const string S_Name = "Name";

		/// <summary>Property name for the column Date: Update Date</summary>
		public const string Date = "U_Date";

		/// <summary>Property name for the column ProductName: Product Name</summary>
		public const string ProductName = "U_ProductName";

		/// <summary>Property name for the column Time: Update Time</summary>
		public const string Time = "U_Time";

		/// <summary>Property name for the column Version: Product Version</summary>
		public const string Version = "U_Version";

	}

	/// <summary>
	/// Base class to be used for UDT @QUALARO_VERSIONS in the code
	/// </summary>
	[Table(TableName, "QUALARO.DMS QUALARO Versions", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class VERSIONSRow : VERSIONS, INoObject
	{
		/// <summary>
		/// Name has no setter of its own: the S_Code setter writes both fields, so Code and Name
		/// always carry the same value when set through the properties.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<DateTime> _date;
		private ValueColumn<string> _productName;
		private ValueColumn<Int16> _time;
		private ValueColumn<string> _version;


		/// <summary>Code : Code (QUALARO Versions)</summary>
		[Column(VERSIONS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get => _s_Code; set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); } }

		/// <summary>Name : Name (QUALARO Versions)</summary>
		[Column(VERSIONS.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public new ValueColumn<string> S_Name { get => _s_Name; set => throw new InvalidOperationException($@"Cannot set explicit value for column ""{VERSIONS.S_Name}"", it must be identical to ""{VERSIONS.S_Code}"""); }

		/// <summary>Date : Update Date</summary>
		[Column(VERSIONS.Date, false, true, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 2, false)]
		public ValueColumn<DateTime> Date { get => _date; set => UpdateColumn(ref _date, value); }

		/// <summary>ProductName : Product Name</summary>
		[Column(VERSIONS.ProductName, false, true, OdbcType.NVarChar, 254, false, null, "ProductName", "0;0;254", 4, false)]
		public ValueColumn<string> ProductName { get => _productName; set => UpdateColumn(ref _productName, value); }

		/// <summary>Time : Update Time</summary>
		[Column(VERSIONS.Time, false, true, OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 3, false)]
		public ValueColumn<Int16> Time { get => _time; set => UpdateColumn(ref _time, value); }

		/// <summary>Version : Product Version</summary>
		[Column(VERSIONS.Version, false, true, OdbcType.NVarChar, 254, false, null, "Product Version", "0;0;254", 5, false)]
		public ValueColumn<string> Version { get => _version; set => UpdateColumn(ref _version, value); }

		/// <summary>
		/// Creates a new instance of this class
		/// </summary>
		public VERSIONSRow()
		{
			// The lookup is keyed by property name, such as "S_Code", not by column name; renaming
			// a property without changing its key here makes the indexer throw
			// KeyNotFoundException.
			ReadOnlyDictionary<string, Column> PropertyColumns = GetPropertyColumns();
			SetColumn(ref _s_Code, PropertyColumns["S_Code"]);
			SetColumn(ref _s_Name, PropertyColumns["S_Name"]);
			SetColumn(ref _date, PropertyColumns["Date"]);
			SetColumn(ref _productName, PropertyColumns["ProductName"]);
			SetColumn(ref _time, PropertyColumns["Time"]);
			SetColumn(ref _version, PropertyColumns["Version"]);
		}

		/// <summary>
		/// Every backing field is passed in turn, so a column added to the class must also be added
		/// here or it is never refreshed.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _productName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _version, values, valuesAreDbValues);
		}

		/// <summary>
		/// Each column is added in the same order as the fields are declared.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column Column, object Value)> dictionary = new Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Name, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _date, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _productName, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _time, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _version, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Clones the object
		/// </summary>
		public new VERSIONSRow Clone() => TableDefinitionBase.Clone<VERSIONSRow>(this);

		/// <inheritdoc/>
		public override string[] GetPrimaryKeyColumns()
		{
			// Only Code forms the key; Name is not listed because it must equal Code.
			return new string[]{
				VERSIONS.S_Code,
			};
		}

		/// <inheritdoc/>
		public override string[] GetPrimaryKeys()
		{
			// One entry, matching GetPrimaryKeyCount and the single key SetPrimaryKeys accepts.
			return new string[] { _s_Code.Value };
		}

		/// <inheritdoc/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Null or any count other than one fails before any column is touched.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				// Name is written through its field alongside Code, because the S_Name property
				// setter always throws.
				UpdateColumn(ref _s_Code, keys[0], false);
				UpdateColumn(ref _s_Name, keys[0], false);
			}
			catch (Exception ex)
			{
				// If the Name update throws, Code already holds the new key when this result is
				// returned.
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <inheritdoc/>
		public override int GetPrimaryKeyCount() => 1;

		/// <inheritdoc/>
		public bool UsesCodeAsName() => true;

	}
}
