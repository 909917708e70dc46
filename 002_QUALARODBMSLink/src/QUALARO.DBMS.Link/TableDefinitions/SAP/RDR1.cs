/*
 * Maps one row of the RDR1 table onto a typed object with twenty ValueColumn fields. The abstract
 * RDR1 class holds the stored column names as constants, plus the LineStatuses enum. RDR1Row binds
 * the fields to metadata in its constructor and exposes them as properties. DocEntry and LineNum
 * form the primary key and are exchanged as strings in that order. UpdateColumnValues,
 * GetColumnValues and each setter reach the fields by reference through TableDefinitionBase
 * helpers. The constructor and both bulk methods list the same twenty fields in the same order, so
 * all three must change together when a column is added or removed.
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
	///	 	Sales Order - Rows.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public abstract class RDR1 : TableDefinitionBase
	{
		/// <summary>
		///	 The table name (without prefix).
		/// </summary>
		public const string TableName = "RDR1";

		/// <summary>
		///	 	Base Row BaseLine.
		/// </summary>
		public const string BaseLine = "BaseLine";
			/// <summary>
		///	 	Base Quantity BaseQty.
		/// </summary>
		public const string BaseQty = "BaseQty";
			/// <summary>
		///	 	Price Currency Currency.
		/// </summary>
		public const string Currency = "Currency";
				/// <summary>
		///	 	Document Internal ID DocEntry.
		/// </summary>
		public const string DocEntry = "DocEntry";
			/// <summary>
		///	 	Item/Service Description Dscription.
		/// </summary>
		public const string Dscription = "Dscription";
			/// <summary>
		///	 	Item No. ItemCode.
		/// </summary>
		public const string ItemCode = "ItemCode";
			/// <summary>
		///	 	Row Number LineNum.
		/// </summary>
		public const string LineNum = "LineNum";
			/// <summary>
		///	 	Row Status LineStatus.
		/// </summary>
		public const string LineStatus = "LineStatus";
			/// <summary>
		///	 	Row Total LineTotal.
		/// </summary>
		public const string LineTotal = "LineTotal";
			/// <summary>
		///	 	Object Type ObjType.
		/// </summary>
		public const string ObjType = "ObjType";
			/// <summary>
		///	 	Unit Price Price.
		/// </summary>
		public const string Price = "Price";
			/// <summary>
		///	 	Quantity Quantity.
		/// </summary>
		public const string Quantity = "Quantity";
			/// <summary>
		///	 	Customer/Vendor Cat. No. SubCatNum.
		/// </summary>
		public const string SubCatNum = "SubCatNum";
			/// <summary>
		///	 	Target Document Type TargetType.
		/// </summary>
		public const string TargetType = "TargetType";
			/// <summary>
		///	 	Target Document Internal ID TrgetEntry.
		/// </summary>
		public const string TrgetEntry = "TrgetEntry";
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
		///	 	Unit unitMsr.
		/// </summary>
		public const string UnitMsr = "unitMsr";
			/// <summary>
		///	 	Vendor Catalog No. VendorNum.
		/// </summary>
		public const string VendorNum = "VendorNum";

		/// <summary>
		///	 	(C)losed; (O)pen.
		/// </summary>
		public enum LineStatuses { 
						/// <summary>
			///	 	Closed
			/// </summary>
			Closed = 0,
			/// <summary>
			///	 	Open
			/// </summary>
			Open = 1
		}
			
/// <summary>
///		Initializes a new instance of the RDR1 class.
/// </summary>
		protected RDR1()
			: base()
		{
		}
	}
	/// <summary>
	///	 	Sales Order - Rows.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[TableAttribute("RDR1", "Sales Order - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class RDR1Row : RDR1
	{

		#region [Constructors]
		/// <summary>
		/// Initializes a new instance of the RDR1 class.
		/// </summary>
		public RDR1Row()
			: base()
		{
			// The twenty bindings follow the stored column names in alphabetical order, ignoring
			// case; U_QUALARO_ sorts before unitMsr because the underscore ranks below a letter.
			// Both bulk methods keep the same order, so a new column slots in at the same place in
			// all three lists.
			var properties = this.GetPropertyColumns();
			this.SetColumn(ref this._baseLine, properties[RDR1.BaseLine]);
            this.SetColumn(ref this._baseQty, properties[RDR1.BaseQty]);
            this.SetColumn(ref this._currency, properties[RDR1.Currency]);
            this.SetColumn(ref this._docEntry, properties[RDR1.DocEntry]);
            this.SetColumn(ref this._dscription, properties[RDR1.Dscription]);
            this.SetColumn(ref this._itemCode, properties[RDR1.ItemCode]);
            this.SetColumn(ref this._lineNum, properties[RDR1.LineNum]);
            this.SetColumn(ref this._lineStatus, properties[RDR1.LineStatus]);
            this.SetColumn(ref this._lineTotal, properties[RDR1.LineTotal]);
            this.SetColumn(ref this._objType, properties[RDR1.ObjType]);
            this.SetColumn(ref this._price, properties[RDR1.Price]);
            this.SetColumn(ref this._quantity, properties[RDR1.Quantity]);
            this.SetColumn(ref this._subCatNum, properties[RDR1.SubCatNum]);
            this.SetColumn(ref this._targetType, properties[RDR1.TargetType]);
            this.SetColumn(ref this._trgetEntry, properties[RDR1.TrgetEntry]);
            // The custom columns are looked up by property name, such as "QUALARO_BasePrice".
            // Their constants hold the U_-prefixed stored names and would not match.
            this.SetColumn(ref this._qualaRo_BasePrice, properties["QUALARO_BasePrice"]);
            this.SetColumn(ref this._qualaRo_BaseQuantity, properties["QUALARO_BaseQuantity"]);
            this.SetColumn(ref this._qualaRo_HasBasePrice, properties["QUALARO_HasBasePrice"]);
            // The key is the property name "UnitMsr". The constant RDR1.UnitMsr holds the stored
            // spelling "unitMsr", so it is not used for this lookup, unlike the constants on the
            // other built-in columns, whose values equal their property names.
            this.SetColumn(ref this._unitMsr, properties["UnitMsr"]);
            this.SetColumn(ref this._vendorNum, properties[RDR1.VendorNum]);
        }
		#endregion
		#region [Methods: Instance]
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.UpdateColumnValues(IDictionary{String, Object}, Boolean)"/>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Each of the twenty fields receives the same values dictionary and valuesAreDbValues
			// flag. The flag passes through unchanged, so its effect is decided inside
			// UpdateColumnFromValues.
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
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.GetColumnValues(Boolean)"/>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on every call. A field bound in the constructor but left
			// out of these twenty calls would not appear in the result.
			var result = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._baseLine, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._baseQty, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._currency, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._docEntry, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._dscription, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._itemCode, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._lineNum, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._lineStatus, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._lineTotal, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._objType, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._price, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._quantity, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._subCatNum, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._targetType, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._trgetEntry, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_BasePrice, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_BaseQuantity, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_HasBasePrice, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._unitMsr, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._vendorNum, result, valuesAreDbValues);
            return result;
		}
		/// <summary>
		///	    Clones this instance.
		/// </summary>
		/// <returns>
		///	A new object with the values of this instance; or <c>null</c> if cloning fails.
		/// </returns>
		public RDR1Row Clone()
		{
			// Returns RDR1Row directly and leaves the copying to the shared
			// TableDefinitionBase.Clone.
			return TableDefinitionBase.Clone(this);
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyColumns()"/>
		public override string[] GetPrimaryKeyColumns()
		{
			// DocEntry comes before LineNum. GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount
			// all assume this two-column order.
			return new[] { RDR1.DocEntry,RDR1.LineNum };
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeys()"/>
		public override string[] GetPrimaryKeys()
		{
			// For DocEntry 310 and LineNum 2 the result is { "310", "2" }. Values are read from
			// each field's Value at call time, not stored separately.
			return new[] { this._docEntry.Value .ToString ()
			,this._lineNum.Value .ToString () 
			};
		}
		/// <seealso cref="TableDefinitionBase.SetPrimaryKeys(String[])"/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array or any length other than 2 returns a failed Result before either field
			// is touched. For example, { "310" } fails here.
			if (keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// keys[0] goes to DocEntry and keys[1] to LineNum, matching GetPrimaryKeyColumns.
				// If the LineNum update throws after DocEntry was set, DocEntry keeps its new
				// value and the caller sees only the failed Result.
				this.UpdateColumn(ref this._docEntry, keys[0]);
				this.UpdateColumn(ref this._lineNum, keys[1]);
			}
			catch(Exception ex)
			{
				return  ex.AsResult("Unable to set all keys");
			}
			// Reached only when both updates returned without throwing.
			return Result.SuccessResult;
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyCount()"/>
		public override int GetPrimaryKeyCount()
		{
			// Must equal the length of the GetPrimaryKeyColumns array and the length checked in
			// SetPrimaryKeys.
			return 2;
		}
		#endregion
		#region [Properties: Instance]
		/// <summary>
		///	 	Base Row
		/// </summary>
		[ColumnAttribute("BaseLine", false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
		public ValueColumn<int> BaseLine
		{
			get { return this._baseLine; }
			// Every setter in this class passes its field by ref to UpdateColumn instead of
			// assigning it, so the base class decides how the new value is stored.
			set { this.UpdateColumn(ref this._baseLine, value); }
		}
		private ValueColumn<int> _baseLine;
		/// <summary>
		///	 	Base Quantity
		/// </summary>
		[ColumnAttribute("BaseQty", false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
		public ValueColumn<decimal> BaseQty
		{
			get { return this._baseQty; }
			set { this.UpdateColumn(ref this._baseQty, value); }
		}
		private ValueColumn<decimal> _baseQty;
		/// <summary>
		///	 	Price Currency
		/// </summary>
		[ColumnAttribute("Currency", false, true, OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
		public ValueColumn<string> Currency
		{
			// The attribute limits Currency to three characters. The property itself is a plain
			// string, so that length is declared to the base class rather than checked in this
			// file.
			get { return this._currency; }
			set { this.UpdateColumn(ref this._currency, value); }
		}
		private ValueColumn<string> _currency;
		/// <summary>
		///	 	Document Internal ID
		/// </summary>
		[ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			// DocEntry and LineNum are the only properties whose ColumnAttribute second argument
			// is true. They are also the two columns GetPrimaryKeyColumns returns.
			get { return this._docEntry; }
			set { this.UpdateColumn(ref this._docEntry, value); }
		}
		private ValueColumn<int> _docEntry;
		/// <summary>
		///	 	Item/Service Description
		/// </summary>
		[ColumnAttribute("Dscription", false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
		public ValueColumn<string> Dscription
		{
			get { return this._dscription; }
			set { this.UpdateColumn(ref this._dscription, value); }
		}
		private ValueColumn<string> _dscription;
		/// <summary>
		///	 	Item No.
		/// </summary>
		[ColumnAttribute("ItemCode", false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
		public ValueColumn<string> ItemCode
		{
			get { return this._itemCode; }
			set { this.UpdateColumn(ref this._itemCode, value); }
		}
		private ValueColumn<string> _itemCode;
		/// <summary>
		///	 	Row Number LineNum
		/// </summary>
		[ColumnAttribute("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineNum
		{
			// LineNum is the second key column. Two RDR1Row objects with equal DocEntry and
			// LineNum give equal GetPrimaryKeys arrays.
			get { return this._lineNum; }
			set { this.UpdateColumn(ref this._lineNum, value); }
		}
		private ValueColumn<int> _lineNum;
		/// <summary>
		///	 	Row Status
		/// </summary>
		[ColumnAttribute("LineStatus", false, true, OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
		[ValidValue("C", "Closed", RDR1.LineStatuses.Closed)]
		[ValidValue("O", "Open", RDR1.LineStatuses.Open)]
		public ValueColumn<LineStatuses> LineStatus
		{
			// The property is typed by LineStatuses, while the column is NVarChar of length 1. The
			// ValidValue attributes pair "C" with Closed and "O" with Open, and the attribute
			// default "O" is the letter listed for Open.
			get { return this._lineStatus; }
			set { this.UpdateColumn(ref this._lineStatus, value); }
		}
		private ValueColumn<LineStatuses> _lineStatus;
		/// <summary>
		///	 	Row Total
		/// </summary>
		[ColumnAttribute("LineTotal", false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
		public ValueColumn<decimal> LineTotal
		{
			// LineTotal, Price and Quantity are separate decimal columns. Nothing in this class
			// computes one from the others, so each is set on its own.
			get { return this._lineTotal; }
			set { this.UpdateColumn(ref this._lineTotal, value); }
		}
		private ValueColumn<decimal> _lineTotal;
		/// <summary>
		///	 	Object Type
		/// </summary>
		[ColumnAttribute("ObjType", false, true, OdbcType.NVarChar, 20, true, "17", "Object Type", null, 78, false)]
		public ValueColumn<string> ObjType
		{
			// The attribute gives ObjType a default text value. The property is a plain string
			// with no ValidValue attributes, so this file sets no list of allowed values.
			get { return this._objType; }
			set { this.UpdateColumn(ref this._objType, value); }
		}
		private ValueColumn<string> _objType;
		/// <summary>
		///	 	Unit Price
		/// </summary>
		[ColumnAttribute("Price", false, true, OdbcType.Decimal, 21, true, null, "Unit Price", null, 14, false)]
		public ValueColumn<decimal> Price
		{
			get { return this._price; }
			set { this.UpdateColumn(ref this._price, value); }
		}
		private ValueColumn<decimal> _price;
		/// <summary>
		///	 	Quantity
		/// </summary>
		[ColumnAttribute("Quantity", false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
		public ValueColumn<decimal> Quantity
		{
			get { return this._quantity; }
			set { this.UpdateColumn(ref this._quantity, value); }
		}
		private ValueColumn<decimal> _quantity;
		/// <summary>
		///	 	Customer/Vendor Cat. No.
		/// </summary>
		[ColumnAttribute("SubCatNum", false, true, OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
		public ValueColumn<string> SubCatNum
		{
			get { return this._subCatNum; }
			set { this.UpdateColumn(ref this._subCatNum, value); }
		}
		private ValueColumn<string> _subCatNum;
		/// <summary>
		///	 	Target Document Type
		/// </summary>
		[ColumnAttribute("TargetType", false, true, OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
		public ValueColumn<int> TargetType
		{
			// TargetType is an int column whose attribute default is the text "-1". That default
			// is declared in ColumnAttribute, not set in this file.
			get { return this._targetType; }
			set { this.UpdateColumn(ref this._targetType, value); }
		}
		private ValueColumn<int> _targetType;
		/// <summary>
		///	 	Target Document Internal ID
		/// </summary>
		[ColumnAttribute("TrgetEntry", false, true, OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
		public ValueColumn<int> TrgetEntry
		{
			// The property keeps the stored column's spelling, TrgetEntry, which is also the value
			// of its constant and the key used in the constructor.
			get { return this._trgetEntry; }
			set { this.UpdateColumn(ref this._trgetEntry, value); }
		}
		private ValueColumn<int> _trgetEntry;
		/// <summary>
		///	 	Preis Basisbeleg
		/// </summary>
		[ColumnAttribute("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
		public ValueColumn<decimal> QUALARO_BasePrice
		{
			// The two numeric U_QUALARO_ columns differ in ODBC type, Decimal here and Numeric for
			// QUALARO_BaseQuantity, yet both are exposed as decimal.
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
			// A bool property over an NVarChar(1) column with default "N", marked YesNo. This is
			// the same layout as QUALARO_HasBasePrice in RDN1.
			get { return this._qualaRo_HasBasePrice; }
			set { this.UpdateColumn(ref this._qualaRo_HasBasePrice, value); }
		}
		private ValueColumn<bool> _qualaRo_HasBasePrice;
		/// <summary>
		///	 	Unit
		/// </summary>
		[ColumnAttribute("unitMsr", false, true, OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
		public ValueColumn<string> UnitMsr
		{
			// The stored name keeps the lower-case spelling "unitMsr", while the property is
			// UnitMsr. This mismatch is why the constructor looks it up by "UnitMsr" rather than
			// by the constant.
			get { return this._unitMsr; }
			set { this.UpdateColumn(ref this._unitMsr, value); }
		}
		private ValueColumn<string> _unitMsr;
		/// <summary>
		///	 	Vendor Catalog No.
		/// </summary>
		[ColumnAttribute("VendorNum", false, true, OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
		public ValueColumn<string> VendorNum
		{
			// VendorNum and SubCatNum share type and size, NVarChar of 50, but they are separate
			// columns, each bound and read through its own field.
			get { return this._vendorNum; }
			set { this.UpdateColumn(ref this._vendorNum, value); }
		}
		private ValueColumn<string> _vendorNum;
		#endregion
	}
}
