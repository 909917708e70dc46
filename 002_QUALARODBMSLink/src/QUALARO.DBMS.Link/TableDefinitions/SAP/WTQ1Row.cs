/*
 * Gives WTQ1 a typed row pairing the DocEntry/LineNum key with three user-defined columns: a
 * decimal base price, a decimal base quantity and a yes/no flag. Fields are bound to attribute
 * metadata in the constructor and loaded by UpdateColumnValues. GetColumnValues gathers them, and
 * the key methods use the order DocEntry then LineNum. The table is marked as not insertable.
 */
using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	[Table(WTQ1.TableName, "Inventory Transfer Request - Rows", canInsert: false, canSelect: true, canUpdate: true, canDelete: true)]
	public class WTQ1Row: WTQ1 {

		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		private ValueColumn<bool> _qualaRo_HasBasePrice;

		[Column(nameof(DocEntry), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Internal Document ID", null, 0)]
		public ValueColumn<int> DocEntry {
			get {
				return _docEntry;
			}
			set {
				UpdateColumn(ref _docEntry, value);
			}
		}

		[Column(nameof(LineNum), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Row Number", null, 1)]
		public ValueColumn<int> LineNum {
			get {
				return _lineNum;
			}
			set {
				UpdateColumn(ref _lineNum, value);
			}
		}

		/// <summary>
		/// The attribute takes its name from the U_-prefixed WTQ1 constant, while the constructor
		/// indexes the column map by the unprefixed property name through nameof.
		/// </summary>
		[Column(WTQ1.QUALARO_BasePrice, false, true, System.Data.Odbc.OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275)]
		public ValueColumn<decimal> QUALARO_BasePrice {
			get {
				return _qualaRo_BasePrice;
			}
			set {
				UpdateColumn(ref _qualaRo_BasePrice, value);
			}
		}

		/// <summary>
		/// Declared as Numeric rather than Decimal like the base price, though both are held as
		/// decimal with size 21.
		/// </summary>
		[Column(WTQ1.QUALARO_BaseQuantity, false, true, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289)]
		public ValueColumn<decimal> QUALARO_BaseQuantity {
			get {
				return _qualaRo_BaseQuantity;
			}
			set {
				UpdateColumn(ref _qualaRo_BaseQuantity, value);
			}
		}

		/// <summary>
		/// A bool stored in a one-character NVarChar, marked YesNo, with default "N". Unlike the
		/// other two user-defined columns, its second flag is false.
		/// </summary>
		[Column(WTQ1.QUALARO_HasBasePrice, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276)]
		[YesNo]
		public ValueColumn<bool> QUALARO_HasBasePrice {
			get {
				return _qualaRo_HasBasePrice;
			}
			set {
				UpdateColumn(ref _qualaRo_HasBasePrice, value);
			}
		}

		/// <summary>
		/// Key columns are looked up through WTQ1 constants and the user-defined ones through
		/// nameof, so a property rename carries into the lookup.
		/// </summary>
		public WTQ1Row() {
			var columns = GetPropertyColumns();
			SetColumn(ref _docEntry, columns[WTQ1.DocEntry]);
			SetColumn(ref _lineNum, columns[WTQ1.LineNum]);
			SetColumn(ref _qualaRo_BasePrice, columns[nameof(QUALARO_BasePrice)]);
			SetColumn(ref _qualaRo_BaseQuantity, columns[nameof(QUALARO_BaseQuantity)]);
			SetColumn(ref _qualaRo_HasBasePrice, columns[nameof(QUALARO_HasBasePrice)]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
			var colValues = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _docEntry, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _lineNum, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BasePrice, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BaseQuantity, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_HasBasePrice, colValues, valuesAreDbValues);
			return colValues;
		}

		public WTQ1Row Clone() {
			return Clone<WTQ1Row>(this);
		}

		/// <summary>
		/// The order DocEntry, LineNum is shared by GetPrimaryKeys and SetPrimaryKeys.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() {
			return new string[] { WTQ1.DocEntry, WTQ1.LineNum };
		}

		/// <summary>
		/// DocEntry 120 and LineNum 0 yield {"120", "0"}.
		/// </summary>
		public override string[] GetPrimaryKeys() {
			return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
		}

		/// <summary>
		/// Fails on a null or non-two-element array before parsing. A conversion exception becomes
		/// a failed Result, and a DocEntry set before LineNum fails is not reset.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) {
			if (keys == null || keys.Length != GetPrimaryKeyCount()) return Result.Fail("Invalid set of keys");
			try {
				UpdateColumn(ref _docEntry, keys[0], false);
				UpdateColumn(ref _lineNum, keys[1], false);
			}catch(System.Exception e) {
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount() {
			return 2;
		}
	}
}
