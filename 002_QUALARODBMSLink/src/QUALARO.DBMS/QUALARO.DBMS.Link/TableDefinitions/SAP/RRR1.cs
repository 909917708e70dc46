/*
 * Maps one RRR1 row onto typed ValueColumn fields that the TableDefinitionBase helpers read and
 * write. The constructor binds each backing field to its Column metadata from GetPropertyColumns.
 * Property setters and UpdateColumnValues then push new values into those fields, and
 * GetColumnValues reads them all back out into a dictionary. GetPrimaryKeyColumns, GetPrimaryKeys,
 * SetPrimaryKeys and GetPrimaryKeyCount all share one positional contract: DocEntry first, LineNum
 * second. Every other member works on the fields the constructor binds, so that binding must
 * happen first.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;
    using QUALARO.Globals.Utility;

    /// <summary>
    /// RRR1Row extends RRR1, whose name constants (RRR1.DocEntry, RRR1.LineNum and the rest) key
    /// the constructor's column lookups and the list returned by GetPrimaryKeyColumns.
    /// </summary>
    [Table(RRR1.TableName, "Return Request - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class RRR1Row : RRR1
    {
        /// <summary>
        /// Each backing field is bound to its Column metadata in the constructor and exposes its
        /// current value through .Value, as GetPrimaryKeys shows. In this class a field is changed
        /// only by being passed by ref to a base helper, never by direct assignment.
        /// </summary>
        private ValueColumn<int> _baseLine;
        private ValueColumn<decimal> _baseQty;
        private ValueColumn<string> _currency;
        private ValueColumn<int> _docEntry;
        private ValueColumn<string> _dscription;
        private ValueColumn<string> _itemCode;
        private ValueColumn<int> _lineNum;
        /// <summary>
        /// The enum type sits over a one-character NVarChar column; the ValidValue attributes on
        /// the LineStatus property pair each stored code with an enum member.
        /// </summary>
        private ValueColumn<RRR1.LineStatuses> _lineStatus;
        private ValueColumn<decimal> _lineTotal;
        private ValueColumn<string> _objType;
        private ValueColumn<decimal> _price;
        private ValueColumn<decimal> _quantity;
        private ValueColumn<string> _subCatNum;
        private ValueColumn<int> _targetType;
        private ValueColumn<int> _trgetEntry;
        /// <summary>
        /// The three QUALARO fields back user columns whose database names carry a U_ prefix that
        /// their property names drop.
        /// </summary>
        private ValueColumn<decimal> _qualaRo_BasePrice;
        private ValueColumn<decimal> _qualaRo_BaseQuantity;
        private ValueColumn<bool> _qualaRo_HasBasePrice;
        /// <summary>
        /// The database column is spelled unitMsr, but the property is UnitMsr, and the constructor
        /// looks it up by the property spelling.
        /// </summary>
        private ValueColumn<string> _unitMsr;
        private ValueColumn<string> _vendorNum;

        [Column("BaseLine", false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
        public ValueColumn<int> BaseLine
        {
            get
            {
                return _baseLine;
            }
            set
            {
                // Setters hand the incoming ValueColumn and the backing field, by ref, to
                // UpdateColumn rather than assigning it. Every property below follows the same
                // pattern, so a new column needs the same setter shape.
                UpdateColumn(ref this._baseLine, value);
            }
        }

        [Column("BaseQty", false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
        public ValueColumn<decimal> BaseQty
        {
            get
            {
                return _baseQty;
            }
            set
            {
                UpdateColumn(ref this._baseQty, value);
            }
        }

        [Column("Currency", false, true, OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
        public ValueColumn<string> Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                UpdateColumn(ref this._currency, value);
            }
        }

        /// <summary>
        /// DocEntry and LineNum are the only columns here with true as the attribute's second
        /// argument, and they are exactly the two columns GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                UpdateColumn(ref this._docEntry, value);
            }
        }

        [Column("Dscription", false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
        public ValueColumn<string> Dscription
        {
            get
            {
                return _dscription;
            }
            set
            {
                UpdateColumn(ref this._dscription, value);
            }
        }

        [Column("ItemCode", false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
        public ValueColumn<string> ItemCode
        {
            get
            {
                return _itemCode;
            }
            set
            {
                UpdateColumn(ref this._itemCode, value);
            }
        }

        /// <summary>
        /// Second half of the composite key. Only the pair of DocEntry and LineNum together picks
        /// out one row.
        /// </summary>
        [Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum
        {
            get
            {
                return _lineNum;
            }
            set
            {
                UpdateColumn(ref this._lineNum, value);
            }
        }

        /// <summary>
        /// The single stored character maps to the enum: "C" reads as Closed and "O" as Open. The
        /// column width of 1 matches these codes.
        /// </summary>
        [Column("LineStatus", false, true, OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
        [ValidValue("C", "Closed", LineStatuses.Closed)]
        [ValidValue("O", "Open", LineStatuses.Open)]
        public ValueColumn<RRR1.LineStatuses> LineStatus
        {
            get
            {
                return _lineStatus;
            }
            set
            {
                UpdateColumn(ref this._lineStatus, value);
            }
        }

        [Column("LineTotal", false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
        public ValueColumn<decimal> LineTotal
        {
            get
            {
                return _lineTotal;
            }
            set
            {
                UpdateColumn(ref this._lineTotal, value);
            }
        }

        [Column("ObjType", false, true, OdbcType.NVarChar, 20, true, "13", "Object Type", null, 78, false)]
        public ValueColumn<string> ObjType
        {
            get
            {
                return _objType;
            }
            set
            {
                UpdateColumn(ref this._objType, value);
            }
        }

        [Column("Price", false, true, OdbcType.Decimal, 21, true, null, "Price after Discount", null, 14, false)]
        public ValueColumn<decimal> Price
        {
            get
            {
                return _price;
            }
            set
            {
                UpdateColumn(ref this._price, value);
            }
        }

        [Column("Quantity", false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
        public ValueColumn<decimal> Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                UpdateColumn(ref this._quantity, value);
            }
        }

        [Column("SubCatNum", false, true, OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
        public ValueColumn<string> SubCatNum
        {
            get
            {
                return _subCatNum;
            }
            set
            {
                UpdateColumn(ref this._subCatNum, value);
            }
        }

        [Column("TargetType", false, true, OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
        public ValueColumn<int> TargetType
        {
            get
            {
                return _targetType;
            }
            set
            {
                UpdateColumn(ref this._targetType, value);
            }
        }

        [Column("TrgetEntry", false, true, OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
        public ValueColumn<int> TrgetEntry
        {
            get
            {
                return _trgetEntry;
            }
            set
            {
                UpdateColumn(ref this._trgetEntry, value);
            }
        }

        /// <summary>
        /// Database name U_QUALARO_BasePrice; the property drops the U_ prefix, and so does its
        /// constructor lookup key.
        /// </summary>
        [Column("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get
            {
                return _qualaRo_BasePrice;
            }
            set
            {
                UpdateColumn(ref this._qualaRo_BasePrice, value);
            }
        }

        /// <summary>
        /// Declared with OdbcType.Numeric, unlike the OdbcType.Decimal of the other decimal
        /// columns, though the CLR type is decimal in both cases.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get
            {
                return _qualaRo_BaseQuantity;
            }
            set
            {
                UpdateColumn(ref this._qualaRo_BaseQuantity, value);
            }
        }

        /// <summary>
        /// Stored as a one-character NVarChar yet exposed as bool. The YesNo attribute marks this
        /// column, and the field's type argument is bool in SetColumn, UpdateColumnFromValues and
        /// AddColumnToDictionary alike.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get
            {
                return _qualaRo_HasBasePrice;
            }
            set
            {
                UpdateColumn(ref this._qualaRo_HasBasePrice, value);
            }
        }

        [Column("unitMsr", false, true, OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
        public ValueColumn<string> UnitMsr
        {
            get
            {
                return _unitMsr;
            }
            set
            {
                UpdateColumn(ref this._unitMsr, value);
            }
        }

        [Column("VendorNum", false, true, OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
        public ValueColumn<string> VendorNum
        {
            get
            {
                return _vendorNum;
            }
            set
            {
                UpdateColumn(ref this._vendorNum, value);
            }
        }

        /// <summary>
        /// Runs the base constructor first, then binds all twenty fields. Because
        /// ReadOnlyDictionary's indexer throws KeyNotFoundException for an absent key, a property
        /// with no entry in the map makes construction throw.
        /// </summary>
        public RRR1Row() : base()
        {
            // The map is fetched once and reused for every lookup below.
            ReadOnlyDictionary<string, Column> propertyColumns = base.GetPropertyColumns();
            SetColumn<int>(ref this._baseLine, propertyColumns[RRR1.BaseLine]);
            SetColumn<decimal>(ref this._baseQty, propertyColumns[RRR1.BaseQty]);
            SetColumn<string>(ref this._currency, propertyColumns[RRR1.Currency]);
            SetColumn<int>(ref this._docEntry, propertyColumns[RRR1.DocEntry]);
            SetColumn<string>(ref this._dscription, propertyColumns[RRR1.Dscription]);
            SetColumn<string>(ref this._itemCode, propertyColumns[RRR1.ItemCode]);
            SetColumn<int>(ref this._lineNum, propertyColumns[RRR1.LineNum]);
            SetColumn<LineStatuses>(ref this._lineStatus, propertyColumns[RRR1.LineStatus]);
            SetColumn<decimal>(ref this._lineTotal, propertyColumns[RRR1.LineTotal]);
            SetColumn<string>(ref this._objType, propertyColumns[RRR1.ObjType]);
            SetColumn<decimal>(ref this._price, propertyColumns[RRR1.Price]);
            SetColumn<decimal>(ref this._quantity, propertyColumns[RRR1.Quantity]);
            SetColumn<string>(ref this._subCatNum, propertyColumns[RRR1.SubCatNum]);
            SetColumn<int>(ref this._targetType, propertyColumns[RRR1.TargetType]);
            SetColumn<int>(ref this._trgetEntry, propertyColumns[RRR1.TrgetEntry]);
            // Every lookup key equals the property name. Where a class constant is used, it holds
            // that same name. Literals appear for the QUALARO properties and UnitMsr, whose
            // property names differ from the database names U_QUALARO_BasePrice and unitMsr.
            SetColumn<decimal>(ref this._qualaRo_BasePrice, propertyColumns["QUALARO_BasePrice"]);
            SetColumn<decimal>(ref this._qualaRo_BaseQuantity, propertyColumns["QUALARO_BaseQuantity"]);
            SetColumn<bool>(ref this._qualaRo_HasBasePrice, propertyColumns["QUALARO_HasBasePrice"]);
            SetColumn<string>(ref this._unitMsr, propertyColumns["UnitMsr"]);
            SetColumn<string>(ref this._vendorNum, propertyColumns[RRR1.VendorNum]);
        }

        /// <summary>
        /// Passes the same values dictionary and valuesAreDbValues flag unchanged to
        /// UpdateColumnFromValues for each of the twenty fields, in field declaration order. Any
        /// field added to the class must also be added here, or it will not be refreshed.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<int>(ref this._baseLine, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._baseQty, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._currency, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref this._docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._dscription, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._itemCode, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref this._lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues<RRR1.LineStatuses>(ref this._lineStatus, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._lineTotal, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._objType, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._price, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._quantity, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._subCatNum, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref this._targetType, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref this._trgetEntry, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref this._qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues<bool>(ref this._qualaRo_HasBasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._unitMsr, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref this._vendorNum, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, so the caller gets its own instance. Each entry
        /// pairs a column's Column metadata with its value, as produced by AddColumnToDictionary
        /// with the forwarded flag.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> columns = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary<int>(ref this._baseLine, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._baseQty, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._currency, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref this._docEntry, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._dscription, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._itemCode, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref this._lineNum, columns, valuesAreDbValues);
            AddColumnToDictionary<RRR1.LineStatuses>(ref this._lineStatus, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._lineTotal, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._objType, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._price, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._quantity, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._subCatNum, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref this._targetType, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref this._trgetEntry, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._qualaRo_BasePrice, columns, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref this._qualaRo_BaseQuantity, columns, valuesAreDbValues);
            AddColumnToDictionary<bool>(ref this._qualaRo_HasBasePrice, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._unitMsr, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref this._vendorNum, columns, valuesAreDbValues);
            return columns;
        }

        /// <summary>
        /// Delegates to the generic base Clone with the concrete type, so callers get an RRR1Row
        /// back without casting.
        /// </summary>
        public RRR1Row Clone()
        {
            return Clone<RRR1Row>(this);
        }

        /// <summary>
        /// The order here is the contract for GetPrimaryKeys and SetPrimaryKeys: index 0 is
        /// DocEntry, index 1 is LineNum.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
				RRR1.DocEntry,
                RRR1.LineNum
			};
        }

        /// <summary>
        /// Converts each key value with ToString in key-column order; for example, DocEntry 512 and
        /// LineNum 3 give {"512", "3"}.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _docEntry.Value.ToString(),
                _lineNum.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or any length but two fails before any column is touched; for example,
            // {"512"} returns Result.Fail and the row is unchanged.
            if (keys == null
                || keys.Length != 2)
            {
                return Result.Fail("Invalid set of keys");
            }

            try
            {
				// Keys are applied in order through the string overload of UpdateColumn. If
				// keys[1] throws, DocEntry already holds keys[0] and is not reset, even though the
				// call reports failure.
				UpdateColumn(ref _docEntry, keys[0], false);
				UpdateColumn(ref _lineNum, keys[1], false);
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown; they come back to the caller as a failed Result
                // carrying this message.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Must stay equal to the lengths of the arrays from GetPrimaryKeyColumns and
        /// GetPrimaryKeys and to the length SetPrimaryKeys checks.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 2;
        }
    }
}
