using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class DRF3:TableDefinitionBase
	{
		/// <summary>
		/// Table Name as declared in the database
		/// </summary>
		public const string TableName = "DRF3";
		/// <summary>
		/// (Table Primary 1/2) Document Internal ID
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>false</nullable>
		/// <key>true</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Document Internal ID</friendlyName>
		/// <alias>DocEntry</alias>
		public const string DocEntry = "DocEntry";
		/// <summary>
		/// (Table Primary 2/2) Row Number
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>false</nullable>
		/// <key>true</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>line num</friendlyName>
		/// <alias>LineNum</alias>
		public const string LineNum = "LineNum";
		/// <summary>
		/// (Net Total)
		/// </summary>
		/// <unit>Amount</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Total</friendlyName>
		/// <alias>LineTotal</alias>
		public const string LineTotal = "LineTotal";
	}
	/// <summary>
	/// Table: DRF3
	/// </summary>
	/// <length>29</length>
	/// <immutable>false</immutable>
	/// <hasPermission>true</hasPermission>
	/// <modificationPermission>ColumnsOnly</modificationPermission>
	[Table(DRF3.TableName, "Draft - Freight", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class DRF3Row:DRF3
	{
		#region Fields
		//Fields should be ordered alphabetically.
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _lineTotal;
		#endregion
		#region Properties
		/// <summary>
		/// Document Internal ID
		/// </summary>
		[Column(DRF3.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public new ValueColumn<int> DocEntry
		{
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
		}
		/// <summary>
		/// Row Number
		/// </summary>
		[Column(DRF3.LineNum, true, false, OdbcType.Int, 4, true, "-1", "line num", null, 43, false)]
		public new ValueColumn<int> LineNum
		{
			get { return _lineNum; }
			set { UpdateColumn(ref _lineNum, value); }
		}
		/// <summary>
		/// Net Total
		/// </summary>
		[Column(DRF3.LineTotal, false, true, OdbcType.Decimal, 21, true, null, "Total", null, 2, false)]
		public new ValueColumn<decimal> LineTotal
		{
			get { return _lineTotal; }
			set { UpdateColumn(ref _lineTotal, value); }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Creates a new DRF3Row row with default values.
		/// </summary>
		public DRF3Row()
		{
			var properties = GetPropertyColumns();
			SetColumn(ref _docEntry, properties[DRF3.DocEntry]);
			SetColumn(ref _lineNum, properties[DRF3.LineNum]);
			SetColumn(ref _lineTotal, properties[DRF3.LineTotal]);
		}
		#endregion
		#region Updating
		/// <summary>
		/// Update the columns with property setters with the new value
		/// </summary>
		/// <param name="values">Dictionary of new values</param>
		/// <param name="valuesAreDbValues">Flag to tell whether the values are from the database or object values</param>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineTotal, values, valuesAreDbValues);
		}
		#endregion
		#region Set Values
		/// <summary>
		/// Gets the dictionary of Columns and their values to used when updating or adding the data base.
		/// </summary>
		/// <param name="valuesAreDbValues">Flag for whether the values are DB values.</param>
		/// <returns>A dictionary of the UDT user fields only and a valuetuple associaed with the underlying column object and the value</returns>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _docEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _lineNum, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _lineTotal, dictionary, valuesAreDbValues);
			return dictionary;
		}
		#endregion
		#region Clone
		/// <summary>
		/// Clones the Row
		/// </summary>
		/// <returns>Clone of the current row.</returns>
		public DRF3Row Clone()
		{
			return Clone<DRF3Row>(this);
		}
		#endregion	
		#region Primary Keys
		/// <summary>
		/// Gets the names (not the same as aliases) of the primary key columns for this table definition.
		/// </summary>
		/// <returns>the names (not the same as aliases) of the primary key columns for this table definition.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] {DRF3.DocEntry, DRF3.LineNum};
		}
		/// <summary>
		/// Gets the value of the primary keys for the current row.
		/// </summary>
		/// <returns>the current value of the primary keys for the current row.</returns>
		public override string[] GetPrimaryKeys()
		{
			return new [] {_docEntry.Value.ToString(), _lineNum.Value.ToString()};
		}
		/// <summary>
		/// Sets the value of the primary keys for the current row.  No validation is done to validate the keys against the database.
		/// </summary>
		/// <param name="keys">the value of the primary keys for the current row.</param>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 2) return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0], false);
				UpdateColumn(ref _lineNum, keys[1], false);
			}
			catch (Exception x)
			{
				return x.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		/// <summary>
		/// Gets the number of primary keys in the table definition.
		/// </summary>
		/// <returns>the number of primary keys in the table definition.</returns>
		public override int GetPrimaryKeyCount()
		{
			return 2;
		}
		#endregion
	}
}
