using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class DPO1:TableDefinitionBase
	{
		/// <summary>
		/// Table Name as declared in the database
		/// </summary>
		public const string TableName = "DPO1";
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
		public const string LineNum = "LineNum";
		/// <summary>
		/// (Base Price)
		/// </summary>
		/// <unit>Amount</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Preis Basisbeleg</friendlyName>
		/// <alias>QUALARO_BasePrice</alias>
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
		/// <summary>
		/// (Base Quantity)
		/// </summary>
		/// <unit>Quantity</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>ADC Base Quantity</friendlyName>
		/// <alias>QUALARO_BaseQuantity</alias>
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
		/// <summary>
		/// (Has Base Price)
		/// </summary>
		/// <length>1</length>
		/// <nullable>false</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>True</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>QUALARO_HasBasePrice</friendlyName>
		/// <alias>QUALARO_HasBasePrice</alias>
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
	}
	/// <summary>
	/// Table: DPO1
	/// </summary>
	/// <length>29</length>
	/// <immutable>false</immutable>
	/// <hasPermission>true</hasPermission>
	/// <modificationPermission>ColumnsOnly</modificationPermission>
	[Table(DPO1.TableName, "A/P Down Payment - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class DPO1Row:DPO1
	{
		#region Fields
		//Fields should be ordered alphabetically.
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		private ValueColumn<bool> _qualaRo_HasBasePrice;
		#endregion
		#region Properties
		/// <summary>
		/// Document Internal ID
		/// </summary>
		[Column(DPO1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public new ValueColumn<int> DocEntry
		{
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
		}
		/// <summary>
		/// Row Number
		/// </summary>
		[Column(DPO1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public new ValueColumn<int> LineNum
		{
			get { return _lineNum; }
			set { UpdateColumn(ref _lineNum, value); }
		}
		/// <summary>
		/// Base Price
		/// </summary>
		[Column(DPO1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public new ValueColumn<decimal> QUALARO_BasePrice
		{
			get { return _qualaRo_BasePrice; }
			set { UpdateColumn(ref _qualaRo_BasePrice, value); }
		}
		/// <summary>
		/// Base Quantity
		/// </summary>
		[Column(DPO1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public new ValueColumn<decimal> QUALARO_BaseQuantity
		{
			get { return _qualaRo_BaseQuantity; }
			set { UpdateColumn(ref _qualaRo_BaseQuantity, value); }
		}
		/// <summary>
		/// Has Base Price
		/// </summary>
		[Column(DPO1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo]
		public new ValueColumn<bool> QUALARO_HasBasePrice
		{
			get { return _qualaRo_HasBasePrice; }
			set { UpdateColumn(ref _qualaRo_HasBasePrice, value); }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Creates a new DPO1Row row with default values.
		/// </summary>
		public DPO1Row()
		{
			var properties = GetPropertyColumns();
			SetColumn(ref _docEntry, properties[DPO1.DocEntry]);
			SetColumn(ref _lineNum, properties[DPO1.LineNum]);
			SetColumn(ref _qualaRo_BasePrice, properties[nameof(QUALARO_BasePrice)]);
			SetColumn(ref _qualaRo_BaseQuantity, properties[nameof(QUALARO_BaseQuantity)]);
			SetColumn(ref _qualaRo_HasBasePrice, properties[nameof(QUALARO_HasBasePrice)]);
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
			UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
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
			AddColumnToDictionary(ref _qualaRo_BasePrice, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BaseQuantity, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_HasBasePrice, dictionary, valuesAreDbValues);
			return dictionary;
		}
		#endregion
		#region Clone
		/// <summary>
		/// Clones the Row
		/// </summary>
		/// <returns>Clone of the current row.</returns>
		public DPO1Row Clone()
		{
			return Clone<DPO1Row>(this);
		}
		#endregion	
		#region Primary Keys
		/// <summary>
		/// Gets the names (not the same as aliases) of the primary key columns for this table definition.
		/// </summary>
		/// <returns>the names (not the same as aliases) of the primary key columns for this table definition.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] {DPO1.DocEntry, DPO1.LineNum};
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
