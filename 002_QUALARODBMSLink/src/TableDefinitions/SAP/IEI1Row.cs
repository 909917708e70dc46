/*
 * Maps one row of the incoming excise invoice rows table, keyed by document internal ID and row
 * number, with three extra fields for a base price, a base quantity and a flag. The constructor
 * binds each field to column metadata, setters go through UpdateColumn, UpdateColumnValues and
 * GetColumnValues copy all five fields through dictionaries, and the key methods report DocEntry
 * before LineNum.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Dynamic;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Incoming Excise Invoice - Rows
	/// </summary>
	[Table (TableName, "Incoming Excise Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class IEI1Row : IEI1
	{
		#region Fields

		private ValueColumn<int>				_docEntry;
		private ValueColumn<int>				_lineNum;
		/// <summary>
		/// The two decimal fields differ in database type: the price maps to OdbcType.Decimal and
		/// the quantity to OdbcType.Numeric, both with size 21.
		/// </summary>
		private ValueColumn<decimal>				_qualaRo_BasePrice;
		private ValueColumn<decimal>				_qualaRo_BaseQuantity;
		/// <summary>
		/// A C# bool kept in a one-character NVarChar column; the [YesNo] attribute on its property
		/// marks that pairing, and "N" is the text given with it in the Column attribute.
		/// </summary>
		private ValueColumn<bool>				_qualaRo_HasBasePrice;

		#endregion
		
		#region Properties

		/// <summary>
		/// Document Internal ID
		/// </summary>
		[Column (IEI1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int>				DocEntry
			{
			get { return _docEntry; }
			set { UpdateColumn (ref _docEntry, value); }
			}

		/// <summary>
		/// Row Number
		/// </summary>
		[Column (IEI1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int>				LineNum
			{
			get { return _lineNum; }
			set { UpdateColumn (ref _lineNum, value); }
			}

		/// <summary>
		/// Preis Basisbeleg
		/// </summary>
		[Column (IEI1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public ValueColumn<decimal>				QUALARO_BasePrice
			{
			get { return _qualaRo_BasePrice; }
			set { UpdateColumn (ref _qualaRo_BasePrice, value); }
			}

		/// <summary>
		/// ADC Base Quantity
		/// </summary>
		[Column (IEI1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public ValueColumn<decimal>				QUALARO_BaseQuantity
			{
			get { return _qualaRo_BaseQuantity; }
			set { UpdateColumn (ref _qualaRo_BaseQuantity, value); }
			}

		/// <summary>
		/// QUALARO_HasBasePrice
		/// </summary>
		[Column (IEI1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo]
		public ValueColumn<bool>				QUALARO_HasBasePrice
			{
			get { return _qualaRo_HasBasePrice; }
			set { UpdateColumn (ref _qualaRo_HasBasePrice, value); }
			}

		#endregion

		#region Constructors

		public IEI1Row ()
			{
#pragma warning disable 618
			// DocEntry and LineNum are looked up with IEI1 constants, the three extra fields with
			// their property names from nameof; each key must match one in columns for its field
			// to be bound.
			var columns = GetPropertyColumns ();

			SetColumn (ref _docEntry, columns[IEI1.DocEntry]);
			SetColumn (ref _lineNum, columns[IEI1.LineNum]);
			SetColumn (ref _qualaRo_BasePrice, columns[nameof (QUALARO_BasePrice)]);
			SetColumn (ref _qualaRo_BaseQuantity, columns[nameof (QUALARO_BaseQuantity)]);
			SetColumn (ref _qualaRo_HasBasePrice, columns[nameof (QUALARO_HasBasePrice)]);
#pragma warning restore 618
			}
		
		#endregion

		#region Methods

		/// <inheritdoc />
		internal override void UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
			{
			// All five fields are read from the same dictionary, in the same order GetColumnValues
			// writes them.
			UpdateColumnFromValues (ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _qualaRo_BasePrice, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			UpdateColumnFromValues (ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
			
			}
 
		/// <inheritdoc />
		internal override Dictionary<string, (Column column, object value)> GetColumnValues (bool valuesAreDbValues)
			{
			var values = new Dictionary<string, (Column Column, object Value)> ();

			AddColumnToDictionary (ref _docEntry, values, valuesAreDbValues);
			AddColumnToDictionary (ref _lineNum, values, valuesAreDbValues);
			AddColumnToDictionary (ref _qualaRo_BasePrice, values, valuesAreDbValues);
			AddColumnToDictionary (ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
			AddColumnToDictionary (ref _qualaRo_HasBasePrice, values, valuesAreDbValues);

			return values;
			}

		/// <summary>
		/// Clone this row into a new instance
		/// </summary>
		/// <returns>A clone of this row</returns>
		public IEI1Row Clone ()
			{
			return Clone<IEI1Row> (this);
			}
		
		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns ()
			{
			return new [] { IEI1.DocEntry, IEI1.LineNum };
			}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys ()
			{
			// Example: DocEntry 1050 with LineNum 0 gives { "1050", "0" }; a row number of zero is
			// returned as "0", not dropped.
			return new [] { _docEntry.Value.ToString (), _lineNum.Value.ToString () };
			}

		/// <inheritdoc />
		public override Result SetPrimaryKeys (params string[] keys)
			{
			// Only an array of exactly two keys is accepted. keys[0] goes to DocEntry and keys[1]
			// to LineNum, and an exception from either update is returned as a failed Result with
			// the message "Unable to set all keys".
			if (keys == null || keys.Length != 2)
				return Result.Fail ("Invalid set of keys");

			try
				{
				UpdateColumn (ref _docEntry, keys[0], false);
				UpdateColumn (ref _lineNum, keys[1], false);
				}
			catch (Exception e)
				{
				return e.AsResult ("Unable to set all keys");
				}

			return Result.SuccessResult;
			}

		/// <inheritdoc />
		public override int GetPrimaryKeyCount ()
			{
			return 2;
			}

		#endregion
	}
}
