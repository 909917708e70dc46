/*
 * Describes the OEI1 table, labelled as the rows of an outgoing excise invoice, with a two-part
 * key of DocEntry and LineNum plus three user-defined fields. OEI1 holds the column-name
 * constants. OEI1Row keeps one ValueColumn per column, binds them in its constructor, and
 * exchanges values with its base through UpdateColumnValues and GetColumnValues. The key methods
 * always handle both key parts in the order DocEntry, then LineNum.
 */
#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;

	public abstract class OEI1 : TableDefinitionBase
	{
		public const string TableName = "OEI1";
		public const string DocEntry = "DocEntry";
		public const string LineNum = "LineNum";
		/// <summary>
		/// User-defined columns carry a U_ prefix in these constants, while the property names
		/// leave it off.
		/// </summary>
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";

		protected OEI1()
		{
		}
	}

	[Table(TableName, "Outgoing Excise Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OEI1Row : OEI1
	{
	#region Property Columns
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _lineNum;
		private ValueColumn<decimal> _qualaRo_BasePrice;
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		private ValueColumn<bool> _qualaRo_HasBasePrice;

		[Column(OEI1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int> DocEntry
        {
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
        }
		[Column(OEI1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineNum
        {
			get { return _lineNum; }
			set { UpdateColumn(ref _lineNum, value); }
        }
		[Column(OEI1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public ValueColumn<decimal> QUALARO_BasePrice
        {
			get { return _qualaRo_BasePrice; }
			set { UpdateColumn(ref _qualaRo_BasePrice, value); }
        }
		[Column(OEI1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public ValueColumn<decimal> QUALARO_BaseQuantity
        {
			get { return _qualaRo_BaseQuantity; }
			set { UpdateColumn(ref _qualaRo_BaseQuantity, value); }
        }
		/// <summary>
		/// Declared as a one-character text column but exposed as a bool through YesNo, with "N"
		/// passed as its default.
		/// </summary>
		[Column(OEI1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo()]
		public ValueColumn<bool> QUALARO_HasBasePrice
        {
			get { return _qualaRo_HasBasePrice; }
			set { UpdateColumn(ref _qualaRo_HasBasePrice, value); }
        }
	#endregion
		public OEI1Row()
		{
			var columns = GetPropertyColumns();

			SetColumn(ref _docEntry, columns[OEI1.DocEntry]);
			SetColumn(ref _lineNum, columns[OEI1.LineNum]);
			// These three lookups use the property names, for example "QUALARO_BasePrice", and not
			// the U_-prefixed constants passed to the Column attributes. Renaming a property means
			// changing its string here too.
			SetColumn(ref _qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
			SetColumn(ref _qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
			SetColumn(ref _qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
		}
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column column, object value)>();

			AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
			AddColumnToDictionary(ref _lineNum, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BasePrice, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);

			return values;
		}

		public OEI1Row Clone()
		{
			return Clone<OEI1Row>(this);
		}
	#region Primary Keys
		public override string[] GetPrimaryKeyColumns()
		{
			// The order matters: GetPrimaryKeys and SetPrimaryKeys use the same position for each
			// part, with DocEntry first and LineNum second.
			return new[] { OEI1.DocEntry, OEI1.LineNum };
		}
		public override string[] GetPrimaryKeys()
		{
			// For example, DocEntry 15 and LineNum 2 give ["15", "2"].
			return new[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
		}
		/// <summary>
		/// Requires exactly two keys. They are applied one after the other, so if updating LineNum
		/// throws, DocEntry already holds its new value when the failed Result comes back.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 2)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0], false);
				UpdateColumn(ref _lineNum, keys[1], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		/// <summary>
		/// Matches the two entries returned by GetPrimaryKeyColumns.
		/// </summary>
		public override int GetPrimaryKeyCount() => 2;
	#endregion
	}
}
#pragma warning restore 1591
