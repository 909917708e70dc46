namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using System.Linq;
	using QUALARO.Globals.Utility;
	using QUALARO.DBMS.Link;

	/// <content>
	/// Encapsulates SAP table QUT1 - Sales Quotation - Rows.
	/// </content>
	[Table("QUT1", "Sales Quotation - Rows", false, true, true, false, true, QUALARO.DBMS.Link.Table.ModificationPermission.ColumnsOnly)]
	public class QUT1Row : QUT1
	{
		/// <summary>
		/// The constructor, UpdateColumnValues and GetColumnValues each list these fields one by
		/// one. A field missing from any of those three is left out of that path without any error.
		/// </summary>
		private ValueColumn<int> _baseLine;
		private ValueColumn<decimal> _baseQty;
		private ValueColumn<string> _currency;
		private ValueColumn<int> _docEntry;
		private ValueColumn<string> _dscription;
		private ValueColumn<string> _itemCode;
		private ValueColumn<int> _lineNum;
		/// <summary>
		/// In the database this column holds the text "C" or "O". The ValidValue attributes map
		/// those codes to this enum, so the enum's 0 and 1 are not the stored values. The column
		/// default "O" corresponds to Open.
		/// </summary>
		private ValueColumn<QUT1.LineStatuses> _lineStatus;
		private ValueColumn<decimal> _lineTotal;
		private ValueColumn<string> _objType;
		private ValueColumn<decimal> _price;
		private ValueColumn<decimal> _quantity;
		private ValueColumn<string> _subCatNum;
		/// <summary>
		/// This int column declares its default as the text "-1" in its Column attribute.
		/// </summary>
		private ValueColumn<int> _targetType;
		private ValueColumn<int> _trgetEntry;
		/// <summary>
		/// Both custom quantities are decimal here, even though this column is declared Decimal and
		/// the next one Numeric.
		/// </summary>
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		/// <summary>
		/// This is a one-character text column defaulting to "N". The YesNo attribute on the
		/// property is what lets it be read as a bool.
		/// </summary>
		private ValueColumn<bool> _qualaRo_HasBasePrice;
		/// <summary>
		/// The database column name is lowercase "unitMsr", while the property is UnitMsr. Code
		/// that looks this column up by property name must use the capitalised form.
		/// </summary>
		private ValueColumn<string> _unitMsr;
		private ValueColumn<string> _vendorNum;

		/// <summary>
		/// Gets or sets the <c>BaseLine</c> column.
		/// </summary>
		/// <value>The <c>BaseLine</c> column.</value>
		/// <remarks>Base Row</remarks>
		[Column("BaseLine", false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
		public ValueColumn<int> BaseLine { get => _baseLine; set => this.UpdateColumn(ref _baseLine, value); }

		/// <summary>
		/// Gets or sets the <c>BaseQty</c> column.
		/// </summary>
		/// <value>The <c>BaseQty</c> column.</value>
		/// <remarks>Base Quantity</remarks>
		[Column("BaseQty", false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
		public ValueColumn<decimal> BaseQty { get => _baseQty; set => this.UpdateColumn(ref _baseQty, value); }

		/// <summary>
		/// Gets or sets the <c>Currency</c> column.
		/// </summary>
		/// <value>The <c>Currency</c> column.</value>
		/// <remarks>Price Currency</remarks>
		[Column("Currency", false, true, OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
		public ValueColumn<string> Currency { get => _currency; set => this.UpdateColumn(ref _currency, value); }

		/// <summary>
		/// Gets or sets the <c>DocEntry</c> column.
		/// </summary>
		/// <value>The <c>DocEntry</c> column.</value>
		/// <remarks>Document Internal ID</remarks>
		[Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int> DocEntry { get => _docEntry; set => this.UpdateColumn(ref _docEntry, value); }

		/// <summary>
		/// Gets or sets the <c>Dscription</c> column.
		/// </summary>
		/// <value>The <c>Dscription</c> column.</value>
		/// <remarks>Item/Service Description</remarks>
		[Column("Dscription", false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
		public ValueColumn<string> Dscription { get => _dscription; set => this.UpdateColumn(ref _dscription, value); }

		/// <summary>
		/// Gets or sets the <c>ItemCode</c> column.
		/// </summary>
		/// <value>The <c>ItemCode</c> column.</value>
		/// <remarks>Item No.</remarks>
		[Column("ItemCode", false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
		public ValueColumn<string> ItemCode { get => _itemCode; set => this.UpdateColumn(ref _itemCode, value); }

		/// <summary>
		/// Gets or sets the <c>LineNum</c> column.
		/// </summary>
		/// <value>The <c>LineNum</c> column.</value>
		/// <remarks>Row Number</remarks>
		[Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineNum { get => _lineNum; set => this.UpdateColumn(ref _lineNum, value); }

		/// <summary>
		/// Gets or sets the <c>LineStatus</c> column.
		/// </summary>
		/// <value>The <c>LineStatus</c> column.</value>
		/// <remarks>Row Status</remarks>
		[Column("LineStatus", false, true, OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
		[ValidValue("C", "Closed", QUT1.LineStatuses.Closed)]
		[ValidValue("O", "Open", QUT1.LineStatuses.Open)]
		public ValueColumn<QUT1.LineStatuses> LineStatus { get => _lineStatus; set => this.UpdateColumn(ref _lineStatus, value); }

		/// <summary>
		/// Gets or sets the <c>LineTotal</c> column.
		/// </summary>
		/// <value>The <c>LineTotal</c> column.</value>
		/// <remarks>Row Total</remarks>
		[Column("LineTotal", false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
		public ValueColumn<decimal> LineTotal { get => _lineTotal; set => this.UpdateColumn(ref _lineTotal, value); }

		/// <summary>
		/// Gets or sets the <c>ObjType</c> column.
		/// </summary>
		/// <value>The <c>ObjType</c> column.</value>
		/// <remarks>Object Type</remarks>
		[Column("ObjType", false, true, OdbcType.NVarChar, 20, true, "23", "Object Type", null, 78, false)]
		public ValueColumn<string> ObjType { get => _objType; set => this.UpdateColumn(ref _objType, value); }

		/// <summary>
		/// Gets or sets the <c>Price</c> column.
		/// </summary>
		/// <value>The <c>Price</c> column.</value>
		/// <remarks>Price</remarks>
		[Column("Price", false, true, OdbcType.Decimal, 21, true, null, "Price", null, 14, false)]
		public ValueColumn<decimal> Price { get => _price; set => this.UpdateColumn(ref _price, value); }

		/// <summary>
		/// Gets or sets the <c>Quantity</c> column.
		/// </summary>
		/// <value>The <c>Quantity</c> column.</value>
		/// <remarks>Quantity</remarks>
		[Column("Quantity", false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
		public ValueColumn<decimal> Quantity { get => _quantity; set => this.UpdateColumn(ref _quantity, value); }

		/// <summary>
		/// Gets or sets the <c>SubCatNum</c> column.
		/// </summary>
		/// <value>The <c>SubCatNum</c> column.</value>
		/// <remarks>Customer/Vendor Cat. No.</remarks>
		[Column("SubCatNum", false, true, OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
		public ValueColumn<string> SubCatNum { get => _subCatNum; set => this.UpdateColumn(ref _subCatNum, value); }

		/// <summary>
		/// Gets or sets the <c>TargetType</c> column.
		/// </summary>
		/// <value>The <c>TargetType</c> column.</value>
		/// <remarks>Target Document Type</remarks>
		[Column("TargetType", false, true, OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
		public ValueColumn<int> TargetType { get => _targetType; set => this.UpdateColumn(ref _targetType, value); }

		/// <summary>
		/// Gets or sets the <c>TrgetEntry</c> column.
		/// </summary>
		/// <value>The <c>TrgetEntry</c> column.</value>
		/// <remarks>Target Document Internal ID</remarks>
		[Column("TrgetEntry", false, true, OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
		public ValueColumn<int> TrgetEntry { get => _trgetEntry; set => this.UpdateColumn(ref _trgetEntry, value); }

		/// <summary>
		/// Gets or sets the <c>U_QUALARO_BasePrice</c> column.
		/// </summary>
		/// <value>The <c>U_QUALARO_BasePrice</c> column.</value>
		/// <remarks>Preis Basisbeleg</remarks>
		[Column("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public ValueColumn<decimal> QUALARO_BasePrice { get => _qualaRo_BasePrice; set => this.UpdateColumn(ref _qualaRo_BasePrice, value); }

		/// <summary>
		/// Gets or sets the <c>U_QUALARO_BaseQuantity</c> column.
		/// </summary>
		/// <value>The <c>U_QUALARO_BaseQuantity</c> column.</value>
		/// <remarks>ADC Base Quantity</remarks>
		[Column("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public ValueColumn<decimal> QUALARO_BaseQuantity { get => _qualaRo_BaseQuantity; set => this.UpdateColumn(ref _qualaRo_BaseQuantity, value); }

		/// <summary>
		/// Gets or sets the <c>U_QUALARO_HasBasePrice</c> column.
		/// </summary>
		/// <value>The <c>U_QUALARO_HasBasePrice</c> column.</value>
		/// <remarks>UDF: QUALARO_HasBasePrice</remarks>
		[Column("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo]
		public ValueColumn<bool> QUALARO_HasBasePrice { get => _qualaRo_HasBasePrice; set => this.UpdateColumn(ref _qualaRo_HasBasePrice, value); }

		/// <summary>
		/// Gets or sets the <c>unitMsr</c> column.
		/// </summary>
		/// <value>The <c>unitMsr</c> column.</value>
		/// <remarks>Unit</remarks>
		[Column("unitMsr", false, true, OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
		public ValueColumn<string> UnitMsr { get => _unitMsr; set => this.UpdateColumn(ref _unitMsr, value); }

		/// <summary>
		/// Gets or sets the <c>VendorNum</c> column.
		/// </summary>
		/// <value>The <c>VendorNum</c> column.</value>
		/// <remarks>Vendor Catalog No.</remarks>
		[Column("VendorNum", false, true, OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
		public ValueColumn<string> VendorNum { get => _vendorNum; set => this.UpdateColumn(ref _vendorNum, value); }

		/// <summary>
		/// Initializes a new instance of the <see cref="QUT1Row" /> class.
		/// </summary>
		public QUT1Row()
		{
			// This map is keyed by property name. Most properties here share their column's name,
			// so the table constants work as keys; the exceptions below use literals.
			var columns = GetPropertyColumns();
			this.SetColumn(ref this._baseLine, columns[QUT1.BaseLine]);
			this.SetColumn(ref this._baseQty, columns[QUT1.BaseQty]);
			this.SetColumn(ref this._currency, columns[QUT1.Currency]);
			this.SetColumn(ref this._docEntry, columns[QUT1.DocEntry]);
			this.SetColumn(ref this._dscription, columns[QUT1.Dscription]);
			this.SetColumn(ref this._itemCode, columns[QUT1.ItemCode]);
			this.SetColumn(ref this._lineNum, columns[QUT1.LineNum]);
			this.SetColumn(ref this._lineStatus, columns[QUT1.LineStatus]);
			this.SetColumn(ref this._lineTotal, columns[QUT1.LineTotal]);
			this.SetColumn(ref this._objType, columns[QUT1.ObjType]);
			this.SetColumn(ref this._price, columns[QUT1.Price]);
			this.SetColumn(ref this._quantity, columns[QUT1.Quantity]);
			this.SetColumn(ref this._subCatNum, columns[QUT1.SubCatNum]);
			this.SetColumn(ref this._targetType, columns[QUT1.TargetType]);
			this.SetColumn(ref this._trgetEntry, columns[QUT1.TrgetEntry]);
			// These three keys are property names. The matching constants carry the U_ prefix and
			// would not be found.
			this.SetColumn(ref this._qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
			this.SetColumn(ref this._qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
			this.SetColumn(ref this._qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
			// The key is the property name "UnitMsr". QUT1.UnitMsr holds the column name
			// "unitMsr", so the constant cannot be used here.
			this.SetColumn(ref this._unitMsr, columns["UnitMsr"]);
			this.SetColumn(ref this._vendorNum, columns[QUT1.VendorNum]);
		}

		/// <summary>
		/// All twenty columns are read from the same dictionary with one valuesAreDbValues flag. A
		/// column absent from this list is never updated by it.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._baseLine, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._baseQty, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._currency, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._dscription, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._itemCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._lineNum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._lineStatus, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._lineTotal, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._objType, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._price, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._quantity, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._subCatNum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._targetType, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._trgetEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BasePrice, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BaseQuantity, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_HasBasePrice, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._unitMsr, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._vendorNum, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on every call. It holds every column listed, keys
			// included, so it describes the whole row.
			var dict = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._baseLine, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._baseQty, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._currency, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docEntry, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._dscription, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._itemCode, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._lineNum, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._lineStatus, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._lineTotal, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._objType, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._price, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._quantity, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._subCatNum, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._targetType, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._trgetEntry, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BasePrice, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BaseQuantity, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_HasBasePrice, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._unitMsr, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._vendorNum, dict, valuesAreDbValues);
			return dict;
		}

		/// <summary>
		/// Creates a new <see cref="QUT1Row" /> with safe copies of the values from this instance.
		/// </summary>
		/// <returns>A new <see cref="QUT1Row" /> with safe copies of the values from this instance.</returns>
		public QUT1Row Clone() => Clone<QUT1Row>(this);

		/// <summary>
		/// Returns the names of all the primary key columns for this table.
		/// </summary>
		/// <returns>An array of the names of all the primary key columns for this table.</returns>
		public override string[] GetPrimaryKeyColumns() => new string[] { QUT1.DocEntry, QUT1.LineNum };

		/// <summary>
		/// Returns an array of all primary key values as strings.
		/// </summary>
		/// <returns>An array of all primary key values.</returns>
		public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };

		/// <summary>
		/// Sets the primary key.
		/// </summary>
		/// <param name="keys">
		/// THe values of the primary keys formatted in the row order of the keys (in schema order)  versus the
		/// row number in the query results because decompisition of multi-line tables may alter the order of returned rows.
		/// </param>
		/// <returns>
		/// Success if all keys were set accordingly, not success otherwise.  This operation
		/// will fail if the number of keys provided is not the same as <c>GetPrimaryKeyCount()</c>.
		/// <para>
		/// NOTE: This method does a function invokation which causes the underlying data to marked
		/// as modified, therefore it is important to ensure the data is correct if this method succeeds.
		/// </para>
		/// </returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// This guard runs before any column changes. A null array, or anything other than
			// exactly two keys, returns a failure with the row untouched.
			if (keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// Keys are positional: index 0 is DocEntry and index 1 is LineNum, the same order
				// as GetPrimaryKeyColumns. The object cast picks the overload that accepts an
				// untyped value, so each int column receives the raw string.
				this.UpdateColumn(ref this._docEntry, (object)keys[0], false);
				// If this assignment throws, the DocEntry value set on the previous line remains.
				// Nothing here restores it.
				this.UpdateColumn(ref this._lineNum, (object)keys[1], false);
			}
			catch (Exception ex)
			{
				// Any exception from either key is returned as a failed Result, not rethrown.
				// Callers only learn of the failure through the return value.
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <summary>
		/// Get the number of primary keys for this table.
		/// </summary>
		/// <returns>The number of primary keys for this table.</returns>
		public override int GetPrimaryKeyCount() => 2;
	}
}
