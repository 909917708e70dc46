/*
 * Maps one row of the RDN1 table onto a typed object. The abstract RDN1 class holds the stored
 * column names as constants. RDN1Row binds five ValueColumn fields to their metadata and exposes
 * them as properties. DocEntry and LineNum form the primary key and are passed as strings in that
 * order. Bulk loading, bulk reading and each setter act on the same fields by reference through
 * TableDefinitionBase helpers. A field bound in the constructor is therefore only loaded and read
 * back if it is also listed in UpdateColumnValues and GetColumnValues.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;

//generated Code  18.01.2018 08:44:54
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	///	 	Returns - Rows.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public abstract class RDN1 : TableDefinitionBase
	{
		/// <summary>
		///	 The table name (without prefix).
		/// </summary>
		public const string TableName = "RDN1";

			/// <summary>
		///	 	Document DocEntry.
		/// </summary>
		public const string DocEntry = "DocEntry";
			/// <summary>
		///	 	Row Number LineNum.
		/// </summary>
		public const string LineNum = "LineNum";
					/// <summary>
		///	 	U_QUALARO_BasePrice.
		/// </summary>
		public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
			/// <summary>
		///	 	U_QUALARO_BaseQuantity.
		/// </summary>
		public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
			/// <summary>
		///	 	U_QUALARO_HasBasePrice.
		/// </summary>
		public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
	
/// <summary>
///		Initializes a new instance of the RDN1 class.
/// </summary>
		protected RDN1()
			: base()
		{
		}
	}
	/// <summary>
	///	 	Returns - Rows.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[TableAttribute("RDN1", "Returns - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class RDN1Row : RDN1
	{

		#region [Constructors]
		/// <summary>
		/// Initializes a new instance of the RDN1 class.
		/// </summary>
		public RDN1Row()
			: base()
		{
			// The lookups use property names. "QUALARO_BasePrice" finds the property, while the
			// constant QUALARO_BasePrice holds the stored name "U_QUALARO_BasePrice". The key
			// fields can use their constants only because DocEntry and LineNum are spelled the
			// same either way.
			var properties = this.GetPropertyColumns();
			this.SetColumn(ref this._docEntry, properties[RDN1.DocEntry]);
            this.SetColumn(ref this._lineNum, properties[RDN1.LineNum]);
            this.SetColumn(ref this._qualaRo_BasePrice, properties["QUALARO_BasePrice"]);
            this.SetColumn(ref this._qualaRo_BaseQuantity, properties["QUALARO_BaseQuantity"]);
            this.SetColumn(ref this._qualaRo_HasBasePrice, properties["QUALARO_HasBasePrice"]);
                    }
		#endregion
		#region [Methods: Instance]
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.UpdateColumnValues(IDictionary{String, Object}, Boolean)"/>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Every field gets the same values dictionary and flag, in the constructor's order. A
			// field left out here would never be refreshed by this method.
			this.UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._lineNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._qualaRo_BasePrice, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._qualaRo_BaseQuantity, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._qualaRo_HasBasePrice, values, valuesAreDbValues);
        }
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.GetColumnValues(Boolean)"/>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A fresh dictionary is built per call from the same five fields, so it shows their
			// state at the moment of the call.
			var result = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._docEntry, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._lineNum, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_BasePrice, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_BaseQuantity, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_HasBasePrice, result, valuesAreDbValues);
            return result;
		}
		/// <summary>
		///	    Clones this instance.
		/// </summary>
		/// <returns>
		///	A new object with the values of this instance; or <c>null</c> if cloning fails.
		/// </returns>
		public RDN1Row Clone()
		{
			return TableDefinitionBase.Clone(this);
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyColumns()"/>
		public override string[] GetPrimaryKeyColumns()
		{
			// Uses the RDN1 constants, which equal their property names. The order DocEntry, then
			// LineNum, is the one GetPrimaryKeys and SetPrimaryKeys follow.
			return new[] { RDN1.DocEntry,RDN1.LineNum };
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeys()"/>
		public override string[] GetPrimaryKeys()
		{
			// Example: DocEntry 57 and LineNum 0 give { "57", "0" }. Both values are read from the
			// fields' Value at call time.
			return new[] { this._docEntry.Value .ToString ()
			,this._lineNum.Value .ToString () 
			};
		}
		/// <seealso cref="TableDefinitionBase.SetPrimaryKeys(String[])"/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// The count is checked against 2, the same number GetPrimaryKeyCount returns. A null
			// array or a wrong length fails without changing either field.
			if (keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// The text keys are passed to UpdateColumn for the int columns. If keys[1] cannot
				// be applied, keys[0] has already been set and stays set, and the exception is
				// returned as a failed Result.
				this.UpdateColumn(ref this._docEntry, keys[0]);
				this.UpdateColumn(ref this._lineNum, keys[1]);
			}
			catch(Exception ex)
			{
				return  ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyCount()"/>
		public override int GetPrimaryKeyCount()
		{
			return 2;
		}
		#endregion
		#region [Properties: Instance]
		/// <summary>
		///	 	Document Internal ID
		/// </summary>
		[ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get { return this._docEntry; }
			set { this.UpdateColumn(ref this._docEntry, value); }
		}
		private ValueColumn<int> _docEntry;
		/// <summary>
		///	 	Row Number LineNum
		/// </summary>
		[ColumnAttribute("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineNum
		{
			get { return this._lineNum; }
			set { this.UpdateColumn(ref this._lineNum, value); }
		}
		private ValueColumn<int> _lineNum;
		/// <summary>
		///	 	Preis Basisbeleg
		/// </summary>
		[ColumnAttribute("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public ValueColumn<decimal> QUALARO_BasePrice
		{
			// Like every setter here, this assignment goes through UpdateColumn with the field
			// passed by ref, so the base class may replace or change the field.
			get { return this._qualaRo_BasePrice; }
			set { this.UpdateColumn(ref this._qualaRo_BasePrice, value); }
		}
		private ValueColumn<decimal> _qualaRo_BasePrice;
		/// <summary>
		///	 	ADC Base Quantity
		/// </summary>
		[ColumnAttribute("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
		public ValueColumn<decimal> QUALARO_BaseQuantity
		{
			get { return this._qualaRo_BaseQuantity; }
			set { this.UpdateColumn(ref this._qualaRo_BaseQuantity, value); }
		}
		private ValueColumn<decimal> _qualaRo_BaseQuantity;
		/// <summary>
		///	 	QUALARO_HasBasePrice
		/// </summary>
		[ColumnAttribute("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
		[YesNo]
		public ValueColumn<bool> QUALARO_HasBasePrice
		{
			get { return this._qualaRo_HasBasePrice; }
			// This bool property is backed by a one-character NVarChar column with default "N",
			// marked with the YesNo attribute.
			set { this.UpdateColumn(ref this._qualaRo_HasBasePrice, value); }
		}
		private ValueColumn<bool> _qualaRo_HasBasePrice;
		#endregion
	}
}
