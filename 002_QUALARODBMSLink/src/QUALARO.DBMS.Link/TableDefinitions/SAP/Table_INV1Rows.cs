/*
 * Maps one row of the INV1 invoice rows table onto twenty typed ValueColumn fields, keyed by
 * DocEntry and LineNum. Each public property's attribute describes its database column, and the
 * constructor binds every backing field to the entry GetPropertyColumns returns for its property.
 * UpdateColumnValues loads all twenty fields from a name/value dictionary and GetColumnValues
 * exports them into a new one, both in the same field order. A field added here therefore needs
 * matching lines in all three places. The key methods read and write DocEntry and LineNum as
 * strings, and Clone copies the row through the base class.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Uses the same table flags and ColumnsOnly permission as IGN1Row.
    /// </summary>
    [Table("INV1", "A/R Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class INV1Row : INV1
    {
        /// <summary>
        /// Outside the property getters, the backing fields are reached only by reference through
        /// SetColumn, UpdateColumn and the dictionary helpers, never by direct assignment.
        /// </summary>
        private ValueColumn<Int32> _baseLine;
        private ValueColumn<Decimal> _baseQty;
        private ValueColumn<String> _currency;
        private ValueColumn<Int32> _docEntry;
        private ValueColumn<String> _dscription;
        private ValueColumn<String> _itemCode;
        private ValueColumn<Int32> _lineNum;
        private ValueColumn<LineStatuses> _lineStatus;
        private ValueColumn<Decimal> _lineTotal;
        private ValueColumn<String> _objType;
        private ValueColumn<Decimal> _price;
        private ValueColumn<Decimal> _quantity;
        private ValueColumn<String> _subCatNum;
        private ValueColumn<Int32> _targetType;
        private ValueColumn<Int32> _trgetEntry;
        private ValueColumn<Decimal> _qualaRo_BasePrice;
        private ValueColumn<Decimal> _qualaRo_BaseQuantity;
        private ValueColumn<Boolean> _qualaRo_HasBasePrice;
        private ValueColumn<String> _unitMsr;
        private ValueColumn<String> _vendorNum;

        [Column("BaseLine", false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
        public ValueColumn<Int32> BaseLine
        {
            get { return _baseLine; }
            set { UpdateColumn(ref _baseLine, value); }
        }

        [Column("BaseQty", false, true, System.Data.Odbc.OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
        public ValueColumn<Decimal> BaseQty
        {
            get { return _baseQty; }
            set { UpdateColumn(ref _baseQty, value); }
        }

        [Column("Currency", false, true, System.Data.Odbc.OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
        public ValueColumn<String> Currency
        {
            get { return _currency; }
            set { UpdateColumn(ref _currency, value); }
        }

        /// <summary>
        /// DocEntry and LineNum are the only columns with the first flag true; they are the two
        /// columns GetPrimaryKeyColumns returns, and with U_QUALARO_HasBasePrice the only ones
        /// whose second flag is false.
        /// </summary>
        [Column("DocEntry", true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<Int32> DocEntry
        {
            get { return _docEntry; }
            set { UpdateColumn(ref _docEntry, value); }
        }

        [Column("Dscription", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
        public ValueColumn<String> Dscription
        {
            get { return _dscription; }
            set { UpdateColumn(ref _dscription, value); }
        }

        [Column("ItemCode", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
        public ValueColumn<String> ItemCode
        {
            get { return _itemCode; }
            set { UpdateColumn(ref _itemCode, value); }
        }

        [Column("LineNum", true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<Int32> LineNum
        {
            get { return _lineNum; }
            set { UpdateColumn(ref _lineNum, value); }
        }

        /// <summary>
        /// Stored as one letter with default "O". The ValidValue attributes pair "C" with Closed
        /// (0) and "O" with Open (1), so the enum numbers are not what the database holds.
        /// </summary>
        [Column("LineStatus", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
        [ValidValue("C", "Closed", LineStatuses.Closed)]
        [ValidValue("O", "Open", LineStatuses.Open)]
        public ValueColumn<LineStatuses> LineStatus
        {
            get { return _lineStatus; }
            set { UpdateColumn(ref _lineStatus, value); }
        }

        [Column("LineTotal", false, true, System.Data.Odbc.OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
        public ValueColumn<Decimal> LineTotal
        {
            get { return _lineTotal; }
            set { UpdateColumn(ref _lineTotal, value); }
        }

        [Column("ObjType", false, true, System.Data.Odbc.OdbcType.NVarChar, 20, true, "13", "Object Type", null, 78, false)]
        public ValueColumn<String> ObjType
        {
            get { return _objType; }
            set { UpdateColumn(ref _objType, value); }
        }

        [Column("Price", false, true, System.Data.Odbc.OdbcType.Decimal, 21, true, null, "Price after Discount", null, 14, false)]
        public ValueColumn<Decimal> Price
        {
            get { return _price; }
            set { UpdateColumn(ref _price, value); }
        }

        [Column("Quantity", false, true, System.Data.Odbc.OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
        public ValueColumn<Decimal> Quantity
        {
            get { return _quantity; }
            set { UpdateColumn(ref _quantity, value); }
        }

        [Column("SubCatNum", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
        public ValueColumn<String> SubCatNum
        {
            get { return _subCatNum; }
            set { UpdateColumn(ref _subCatNum, value); }
        }

        /// <summary>
        /// The default is written as the string "-1" although the column is an Int, the same string
        /// form every default in this class uses.
        /// </summary>
        [Column("TargetType", false, true, System.Data.Odbc.OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
        public ValueColumn<Int32> TargetType
        {
            get { return _targetType; }
            set { UpdateColumn(ref _targetType, value); }
        }

        [Column("TrgetEntry", false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
        public ValueColumn<Int32> TrgetEntry
        {
            get { return _trgetEntry; }
            set { UpdateColumn(ref _trgetEntry, value); }
        }

        /// <summary>
        /// The three QUALARO columns are the only ones with the sixth flag false and a non-null
        /// ninth argument. Their database names carry a U_ prefix that the property names drop.
        /// </summary>
        [Column("U_QUALARO_BasePrice", false, true, System.Data.Odbc.OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<Decimal> QUALARO_BasePrice
        {
            get { return _qualaRo_BasePrice; }
            set { UpdateColumn(ref _qualaRo_BasePrice, value); }
        }

        /// <summary>
        /// Declared as OdbcType.Numeric where the base price uses Decimal; both surface as
        /// ValueColumn&lt;Decimal&gt;.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", false, true, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<Decimal> QUALARO_BaseQuantity
        {
            get { return _qualaRo_BaseQuantity; }
            set { UpdateColumn(ref _qualaRo_BaseQuantity, value); }
        }

        /// <summary>
        /// Stored as a one-character NVarChar with default "N" but exposed as a Boolean; [YesNo]
        /// marks that pairing.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<Boolean> QUALARO_HasBasePrice
        {
            get { return _qualaRo_HasBasePrice; }
            set { UpdateColumn(ref _qualaRo_HasBasePrice, value); }
        }

        /// <summary>
        /// The column name is lowercase unitMsr, matching the INV1.UnitMsr constant, but the
        /// property is UnitMsr, so the constructor passes the literal "UnitMsr" rather than the
        /// constant.
        /// </summary>
        [Column("unitMsr", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
        public ValueColumn<String> UnitMsr
        {
            get { return _unitMsr; }
            set { UpdateColumn(ref _unitMsr, value); }
        }

        [Column("VendorNum", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
        public ValueColumn<String> VendorNum
        {
            get { return _vendorNum; }
            set { UpdateColumn(ref _vendorNum, value); }
        }
        /// <summary>
        /// Sixteen lookups use INV1 constants whose values equal the property names. The other four
        /// pass literal property names, because those constants hold different database column
        /// names.
        /// </summary>
        public INV1Row()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _baseLine, columns[INV1.BaseLine]);
            SetColumn(ref _baseQty, columns[INV1.BaseQty]);
            SetColumn(ref _currency, columns[INV1.Currency]);
            SetColumn(ref _docEntry, columns[INV1.DocEntry]);
            SetColumn(ref _dscription, columns[INV1.Dscription]);
            SetColumn(ref _itemCode, columns[INV1.ItemCode]);
            SetColumn(ref _lineNum, columns[INV1.LineNum]);
            SetColumn(ref _lineStatus, columns[INV1.LineStatus]);
            SetColumn(ref _lineTotal, columns[INV1.LineTotal]);
            SetColumn(ref _objType, columns[INV1.ObjType]);
            SetColumn(ref _price, columns[INV1.Price]);
            SetColumn(ref _quantity, columns[INV1.Quantity]);
            SetColumn(ref _subCatNum, columns[INV1.SubCatNum]);
            SetColumn(ref _targetType, columns[INV1.TargetType]);
            SetColumn(ref _trgetEntry, columns[INV1.TrgetEntry]);
            SetColumn(ref _qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
            SetColumn(ref _qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
            SetColumn(ref _qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
            SetColumn(ref _unitMsr, columns["UnitMsr"]);
            SetColumn(ref _vendorNum, columns[INV1.VendorNum]);
        }

        /// <summary>
        /// Loads all twenty fields from one dictionary under a single valuesAreDbValues flag,
        /// visiting them in declaration order, as GetColumnValues does.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _baseLine, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _baseQty, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _currency, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dscription, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineStatus, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _price, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _quantity, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _subCatNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _targetType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _trgetEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _unitMsr, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vendorNum, values, valuesAreDbValues);
        }

        /// <summary>
        /// A new dictionary is built on each call. The tuple element names differ from the declared
        /// return type only in case, which C# ignores for type identity.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var values = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _baseLine, values, valuesAreDbValues);
            AddColumnToDictionary(ref _baseQty, values, valuesAreDbValues);
            AddColumnToDictionary(ref _currency, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _dscription, values, valuesAreDbValues);
            AddColumnToDictionary(ref _itemCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineStatus, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineTotal, values, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, values, valuesAreDbValues);
            AddColumnToDictionary(ref _price, values, valuesAreDbValues);
            AddColumnToDictionary(ref _quantity, values, valuesAreDbValues);
            AddColumnToDictionary(ref _subCatNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _targetType, values, valuesAreDbValues);
            AddColumnToDictionary(ref _trgetEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            AddColumnToDictionary(ref _unitMsr, values, valuesAreDbValues);
            AddColumnToDictionary(ref _vendorNum, values, valuesAreDbValues);
            return values;
        }

        /// <summary>
        /// Returns the copy typed as INV1Row, so callers need no cast.
        /// </summary>
        public INV1Row Clone()
        {
            return Clone(this);
        }

        /// <summary>
        /// GetPrimaryKeys and SetPrimaryKeys share this DocEntry-then-LineNum order, so a change
        /// here means changing both.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { INV1.DocEntry, INV1.LineNum };
        }

        /// <summary>
        /// Each Int32 is formatted with ToString, so DocEntry 15 and LineNum 0 give {"15", "0"}.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
        }

        /// <summary>
        /// Callers pass the keys in GetPrimaryKeyColumns order. Errors come back as a failed Result
        /// rather than an exception.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, or any length but two, fails before either column changes.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // If the LineNum update throws, DocEntry has already been changed; the exception
                // is then wrapped into a failed Result with the message below.
                UpdateColumn(ref _docEntry, keys[0], false);
                UpdateColumn(ref _lineNum, keys[1], false);
            }
            catch(Exception ex)
            {
                return ResultExtensions.AsResult(ex, "Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Must stay equal to the length checked in SetPrimaryKeys and to the arrays returned
        /// above.
        /// </summary>
        public override Int32 GetPrimaryKeyCount()
        {
            return 2;
        }
    }
}
