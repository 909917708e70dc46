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
	/// Encapsulates SAP table PRQ1 - Purchase Request - Rows.
	/// </content>
	[Table("PRQ1", "Purchase Request - Rows", false, true, true, false, true, QUALARO.DBMS.Link.Table.ModificationPermission.ColumnsOnly)]
	public class PRQ1Row : PRQ1
	{
		/// <summary>
		/// Each field is bound to its column in the constructor. Adding a column means touching the
		/// field list, the properties, the constructor, UpdateColumnValues and GetColumnValues
		/// together.
		/// </summary>
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		/// <summary>
		/// This is stored as a one-character text column defaulting to "N". The YesNo attribute is
		/// what allows it to be typed as bool.
		/// </summary>
		private ValueColumn<bool> _qualaRo_HasBasePrice;

		/// <summary>
		/// Gets or sets the <c>DocEntry</c> column.
		/// </summary>
		/// <value>The <c>DocEntry</c> column.</value>
		/// <remarks>Internal Document ID</remarks>
		[Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Document ID", null, 0, false)]
		public ValueColumn<int> DocEntry { get => _docEntry; set => this.UpdateColumn(ref _docEntry, value); }

		/// <summary>
		/// Gets or sets the <c>LineNum</c> column.
		/// </summary>
		/// <value>The <c>LineNum</c> column.</value>
		/// <remarks>Row Number</remarks>
		[Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineNum { get => _lineNum; set => this.UpdateColumn(ref _lineNum, value); }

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
		/// Initializes a new instance of the <see cref="PRQ1Row" /> class.
		/// </summary>
		public PRQ1Row()
		{
			// The lookup key is the property name. For DocEntry and LineNum it equals the column
			// name, which is why the table constants can be used.
			var columns = GetPropertyColumns();
			this.SetColumn(ref this._docEntry, columns[PRQ1.DocEntry]);
			this.SetColumn(ref this._lineNum, columns[PRQ1.LineNum]);
			// The literal is the property name, not the "U_QUALARO_BasePrice" constant. The
			// constant would not find this entry.
			this.SetColumn(ref this._qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
			this.SetColumn(ref this._qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
			this.SetColumn(ref this._qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
		}

		/// <summary>
		/// Every column is listed once. A column missing here keeps its current value whatever the
		/// dictionary holds.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// valuesAreDbValues is passed unchanged to each column, so all of them interpret their
			// entry the same way.
			this.UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._lineNum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BasePrice, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BaseQuantity, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_HasBasePrice, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// The dictionary is fresh for every call and holds all five columns.
			var dict = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._docEntry, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._lineNum, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BasePrice, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BaseQuantity, dict, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_HasBasePrice, dict, valuesAreDbValues);
			return dict;
		}

		/// <summary>
		/// Creates a new <see cref="PRQ1Row" /> with safe copies of the values from this instance.
		/// </summary>
		/// <returns>A new <see cref="PRQ1Row" /> with safe copies of the values from this instance.</returns>
		public PRQ1Row Clone() => Clone<PRQ1Row>(this);

		/// <summary>
		/// Returns the names of all the primary key columns for this table.
		/// </summary>
		/// <returns>An array of the names of all the primary key columns for this table.</returns>
		public override string[] GetPrimaryKeyColumns() => new string[] { PRQ1.DocEntry, PRQ1.LineNum };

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
			// This guard runs before any assignment. Null or a count other than two returns a
			// failure with the row unchanged.
			if (keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// The keys are positional: DocEntry first, LineNum second, matching
				// GetPrimaryKeyColumns. Casting to object routes the string through the untyped
				// overload of UpdateColumn.
				this.UpdateColumn(ref this._docEntry, (object)keys[0], false);
				// If LineNum cannot take this value, DocEntry has already been changed and stays
				// changed.
				this.UpdateColumn(ref this._lineNum, (object)keys[1], false);
			}
			catch (Exception ex)
			{
				// The exception is turned into a failed Result, so callers must check the return
				// value rather than catch.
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
