using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class DRF1:TableDefinitionBase
	{
		/// <summary>
		/// Table Name as declared in the database
		/// </summary>
		public const string TableName = "DRF1";
		/// <summary>
		/// (Account Code)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>15</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Account Code</friendlyName>
		/// <alias>AcctCode</alias>
		public const string AcctCode = "AcctCode";
		/// <summary>
		/// (Base Document Internal ID)
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Base Document Internal ID</friendlyName>
		/// <alias>BaseEntry</alias>
		public const string BaseEntry = "BaseEntry";
		/// <summary>
		/// (Base Row)
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Base Row</friendlyName>
		/// <alias>BaseLine</alias>
		public const string BaseLine = "BaseLine";
		/// <summary>
		/// (Base Document Type)
		/// </summary>
		/// <unit>Number</unit>
		/// <length>4</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>False</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Base Document Type</friendlyName>
		/// <alias>BaseType</alias>
		public const string BaseType = "BaseType";
		/// <summary>
		/// (Discount % per Row)
		/// </summary>
		/// <unit>Percent</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Discount % per Row</friendlyName>
		/// <alias>DiscPrcnt</alias>
		public const string DiscPrcnt = "DiscPrcnt";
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
		/// (Item/Service Description)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>100</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Item/Service Description</friendlyName>
		/// <alias>Dscription</alias>
		public const string Dscription = "Dscription";
		/// <summary>
		/// (Item Number)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>50</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Item No.</friendlyName>
		/// <alias>ItemCode</alias>
		public const string ItemCode = "ItemCode";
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
		/// <friendlyName>Row Number</friendlyName>
		/// <alias>LineNum</alias>
		public const string LineNum = "LineNum";
		/// <summary>
		/// (Row Total)
		/// </summary>
		/// <unit>Amount</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <alias>LineTotal</alias>
		public const string LineTotal = "LineTotal";
		/// <summary>
		/// (Price)
		/// </summary>
		/// <unit>Amount</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Price</friendlyName>
		/// <alias>Price</alias>
		public const string Price = "Price";
		/// <summary>
		/// (Quantity)
		/// </summary>
		/// <unit>Quantity</unit>
		/// <length>21</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>False</isSystemField>
		/// <friendlyName>Quantity</friendlyName>
		/// <alias>Quantity</alias>
		public const string Quantity = "Quantity";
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
		/// <summary>
		/// (Tax Group)
		/// </summary>
		/// <unit>Alphanumeric</unit>
		/// <length>8</length>
		/// <nullable>true</nullable>
		/// <key>false</key>
		/// <exists>True</exists>
		/// <monitor>True</monitor>
		/// <hasValidValues>False</hasValidValues>
		/// <isSystemField>True</isSystemField>
		/// <friendlyName>Tax Definition</friendlyName>
		/// <alias>VatGroup</alias>
		public const string VatGroup = "VatGroup";
	}
	/// <summary>
	/// Table: DRF1
	/// </summary>
	/// <length>29</length>
	/// <immutable>false</immutable>
	/// <hasPermission>true</hasPermission>
	/// <modificationPermission>ColumnsOnly</modificationPermission>
	[Table(DRF1.TableName, "Draft - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class DRF1Row:DRF1
	{
		#region Fields
		//Fields should be ordered alphabetically.
		private ValueColumn<string> _acctCode;
		private ValueColumn<int> _baseEntry;
		private ValueColumn<int> _baseLine;
		private ValueColumn<int> _baseType;
		private ValueColumn<decimal> _discPrcnt;
		private ValueColumn<int> _docEntry;
		private ValueColumn<string> _dscription;
		private ValueColumn<string> _itemCode;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _lineTotal;
		private ValueColumn<decimal> _price;
		private ValueColumn<decimal> _quantity;
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		private ValueColumn<bool> _qualaRo_HasBasePrice;
		private ValueColumn<string> _vatGroup;
		#endregion
		#region Properties
		/// <summary>
		/// Account Code
		/// </summary>
		[Column(DRF1.AcctCode, false, true, OdbcType.NVarChar, 15, true, null, "Account Code", null, 28, false)]
		public new ValueColumn<string> AcctCode
		{
			get { return _acctCode; }
			set { UpdateColumn(ref _acctCode, value); }
		}
		/// <summary>
		/// Base Document Internal ID
		/// </summary>
		[Column(DRF1.BaseEntry, false, true, OdbcType.Int, 4, true, null, "Base Document Internal ID", null, 6, false)]
		public new ValueColumn<int> BaseEntry
		{
			get { return _baseEntry; }
			set { UpdateColumn(ref _baseEntry, value); }
		}
		/// <summary>
		/// Base Row
		/// </summary>
		[Column(DRF1.BaseLine, false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
		public new ValueColumn<int> BaseLine
		{
			get { return _baseLine; }
			set { UpdateColumn(ref _baseLine, value); }
		}
		/// <summary>
		/// Base Document Type
		/// </summary>
		[Column(DRF1.BaseType, false, true, OdbcType.Int, 4, true, "-1", "Base Document Type", null, 5, false)]
		public new ValueColumn<int> BaseType
		{
			get { return _baseType; }
			set { UpdateColumn(ref _baseType, value); }
		}
		/// <summary>
		/// Discount % per Row
		/// </summary>
		[Column(DRF1.DiscPrcnt, false, true, OdbcType.Decimal, 21, true, null, "Discount % per Row", null, 17, false)]
		public new ValueColumn<decimal> DiscPrcnt
		{
			get { return _discPrcnt; }
			set { UpdateColumn(ref _discPrcnt, value); }
		}
		/// <summary>
		/// Document Internal ID
		/// </summary>
		[Column(DRF1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public new ValueColumn<int> DocEntry
		{
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
		}
		/// <summary>
		/// Item/Service Description
		/// </summary>
		[Column(DRF1.Dscription, false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
		public new ValueColumn<string> Dscription
		{
			get { return _dscription; }
			set { UpdateColumn(ref _dscription, value); }
		}
		/// <summary>
		/// Item Number
		/// </summary>
		[Column(DRF1.ItemCode, false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
		public new ValueColumn<string> ItemCode
		{
			get { return _itemCode; }
			set { UpdateColumn(ref _itemCode, value); }
		}
		/// <summary>
		/// Row Number
		/// </summary>
		[Column(DRF1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public new ValueColumn<int> LineNum
		{
			get { return _lineNum; }
			set { UpdateColumn(ref _lineNum, value); }
		}
		/// <summary>
		/// Row Total
		/// </summary>
		[Column(DRF1.LineTotal, false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
		public new ValueColumn<decimal> LineTotal
		{
			get { return _lineTotal; }
			set { UpdateColumn(ref _lineTotal, value); }
		}
		/// <summary>
		/// Price
		/// </summary>
		[Column(DRF1.Price, false, true, OdbcType.Decimal, 21, true, null, "Price", null, 14, false)]
		public new ValueColumn<decimal> Price
		{
			get { return _price; }
			set { UpdateColumn(ref _price, value); }
		}
		/// <summary>
		/// Quantity
		/// </summary>
		[Column(DRF1.Quantity, false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
		public new ValueColumn<decimal> Quantity
		{
			get { return _quantity; }
			set { UpdateColumn(ref _quantity, value); }
		}
		/// <summary>
		/// Base Price
		/// </summary>
		[Column(DRF1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public new ValueColumn<decimal> QUALARO_BasePrice
		{
			get { return _qualaRo_BasePrice; }
			set { UpdateColumn(ref _qualaRo_BasePrice, value); }
		}
		/// <summary>
		/// Base Quantity
		/// </summary>
		[Column(DRF1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public new ValueColumn<decimal> QUALARO_BaseQuantity
		{
			get { return _qualaRo_BaseQuantity; }
			set { UpdateColumn(ref _qualaRo_BaseQuantity, value); }
		}
		/// <summary>
		/// Has Base Price
		/// </summary>
		[Column(DRF1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo]
		public new ValueColumn<bool> QUALARO_HasBasePrice
		{
			get { return _qualaRo_HasBasePrice; }
			set { UpdateColumn(ref _qualaRo_HasBasePrice, value); }
		}
		/// <summary>
		/// Tax Group
		/// </summary>
		[Column(DRF1.VatGroup, false, true, OdbcType.NVarChar, 8, true, null, "Tax Definition", null, 45, false)]
		public new ValueColumn<string> VatGroup
		{
			get { return _vatGroup; }
			set { UpdateColumn(ref _vatGroup, value); }
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Creates a new DRF1Row row with default values.
		/// </summary>
		public DRF1Row()
		{
			var properties = GetPropertyColumns();
			SetColumn(ref _acctCode, properties[DRF1.AcctCode]);
			SetColumn(ref _baseEntry, properties[DRF1.BaseEntry]);
			SetColumn(ref _baseLine, properties[DRF1.BaseLine]);
			SetColumn(ref _baseType, properties[DRF1.BaseType]);
			SetColumn(ref _discPrcnt, properties[DRF1.DiscPrcnt]);
			SetColumn(ref _docEntry, properties[DRF1.DocEntry]);
			SetColumn(ref _dscription, properties[DRF1.Dscription]);
			SetColumn(ref _itemCode, properties[DRF1.ItemCode]);
			SetColumn(ref _lineNum, properties[DRF1.LineNum]);
			SetColumn(ref _lineTotal, properties[DRF1.LineTotal]);
			SetColumn(ref _price, properties[DRF1.Price]);
			SetColumn(ref _quantity, properties[DRF1.Quantity]);
			SetColumn(ref _qualaRo_BasePrice, properties[nameof(QUALARO_BasePrice)]);
			SetColumn(ref _qualaRo_BaseQuantity, properties[nameof(QUALARO_BaseQuantity)]);
			SetColumn(ref _qualaRo_HasBasePrice, properties[nameof(QUALARO_HasBasePrice)]);
			SetColumn(ref _vatGroup, properties[DRF1.VatGroup]);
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
			UpdateColumnFromValues(ref _acctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _baseEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _baseLine, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _baseType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _discPrcnt, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dscription, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _itemCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineTotal, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _price, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _quantity, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _vatGroup, values, valuesAreDbValues);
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
			AddColumnToDictionary(ref _acctCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _baseEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _baseLine, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _baseType, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _discPrcnt, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _dscription, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _itemCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _lineNum, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _lineTotal, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _price, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _quantity, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BasePrice, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BaseQuantity, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_HasBasePrice, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _vatGroup, dictionary, valuesAreDbValues);
			return dictionary;
		}
		#endregion
		#region Clone
		/// <summary>
		/// Clones the Row
		/// </summary>
		/// <returns>Clone of the current row.</returns>
		public DRF1Row Clone()
		{
			return Clone<DRF1Row>(this);
		}
		#endregion	
		#region Primary Keys
		/// <summary>
		/// Gets the names (not the same as aliases) of the primary key columns for this table definition.
		/// </summary>
		/// <returns>the names (not the same as aliases) of the primary key columns for this table definition.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] {DRF1.DocEntry, DRF1.LineNum};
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
