/*
 * Maps rows of the PCH1 table, titled A/P Invoice - Rows in its Table attribute, onto typed
 * ValueColumn fields, one field per column with a matching property. The Column attribute on each
 * property carries the column's database name, ODBC type and size. The constructor fetches the
 * column descriptions from GetPropertyColumns and binds each field to its own description.
 * UpdateColumnValues then loads values from a name-keyed dictionary, and GetColumnValues collects
 * them back out, both walking the same twenty fields in the same order. DocEntry and LineNum
 * together form the two-part primary key used by the key methods at the end.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Column names such as PCH1.DocEntry are constants reached through the PCH1 base, so the
    /// attributes and GetPrimaryKeyColumns use one spelling.
    /// </summary>
    [Table("PCH1", "A/P Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class PCH1Row : PCH1
    {
        /// <summary>
        /// Each field holds one column's value and is bound to its column description in the
        /// constructor. The property setters route every write through UpdateColumn instead of
        /// assigning the field directly.
        /// </summary>
        private ValueColumn<int> _baseLine;
        private ValueColumn<decimal> _baseQty;
        private ValueColumn<string> _currency;
        private ValueColumn<int> _docEntry;
        private ValueColumn<string> _dscription;
        private ValueColumn<string> _itemCode;
        private ValueColumn<int> _lineNum;
        private ValueColumn<LineStatuses> _lineStatus;
        private ValueColumn<decimal> _lineTotal;
        private ValueColumn<string> _objType;
        private ValueColumn<decimal> _price;
        private ValueColumn<decimal> _quantity;
        private ValueColumn<string> _subCatNum;
        private ValueColumn<int> _targetType;
        private ValueColumn<int> _trgetEntry;
        private ValueColumn<decimal> _qualaRo_BasePrice;
        private ValueColumn<decimal> _qualaRo_BaseQuantity;
        private ValueColumn<bool> _qualaRo_HasBasePrice;
        private ValueColumn<string> _unitMsr;
        private ValueColumn<string> _vendorNum;

        [Column(PCH1.BaseLine, false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
        public ValueColumn<int> BaseLine
        {
            get { return _baseLine; }
            set { UpdateColumn<int>(ref _baseLine, value); }
        }

        [Column(PCH1.BaseQty, false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
        public ValueColumn<decimal> BaseQty
        {
            get { return _baseQty; }
            set { UpdateColumn<decimal>(ref _baseQty, value); }
        }

        [Column(PCH1.Currency, false, true, OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
        public ValueColumn<string> Currency
        {
            get { return _currency; }
            set { UpdateColumn<string>(ref _currency, value); }
        }

        /// <summary>
        /// DocEntry and LineNum are the only columns here whose Column attribute has true as its
        /// second argument and false as its third. They are the same pair that GetPrimaryKeyColumns
        /// returns.
        /// </summary>
        [Column(PCH1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            set { UpdateColumn<int>(ref _docEntry, value); }
        }

        [Column(PCH1.Dscription, false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
        public ValueColumn<string> Dscription
        {
            get { return _dscription; }
            set { UpdateColumn<string>(ref _dscription, value); }
        }

        [Column(PCH1.ItemCode, false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
        public ValueColumn<string> ItemCode
        {
            get { return _itemCode; }
            set { UpdateColumn<string>(ref _itemCode, value); }
        }

        [Column(PCH1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum
        {
            get { return _lineNum; }
            set { UpdateColumn<int>(ref _lineNum, value); }
        }

        /// <summary>
        /// The ValidValue attributes pair the stored one-character codes "C" and "O" with
        /// LineStatuses.Closed and LineStatuses.Open. The column is declared NVarChar of length 1
        /// to hold them, and "O" is also the seventh Column argument.
        /// </summary>
        [Column(PCH1.LineStatus, false, true, OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
        [ValidValue("C", "Closed", LineStatuses.Closed)]
        [ValidValue("O", "Open", LineStatuses.Open)]
        public ValueColumn<LineStatuses> LineStatus
        {
            get { return _lineStatus; }
            set { UpdateColumn<LineStatuses>(ref _lineStatus, value); }
        }

        [Column(PCH1.LineTotal, false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
        public ValueColumn<decimal> LineTotal
        {
            get { return _lineTotal; }
            set { UpdateColumn<decimal>(ref _lineTotal, value); }
        }

        [Column(PCH1.ObjType, false, true, OdbcType.NVarChar, 20, true, "18", "Object Type", null, 78, false)]
        public ValueColumn<string> ObjType
        {
            get { return _objType; }
            set { UpdateColumn<string>(ref _objType, value); }
        }

        [Column(PCH1.Price, false, true, OdbcType.Decimal, 21, true, null, "Price", null, 14, false)]
        public ValueColumn<decimal> Price
        {
            get { return _price; }
            set { UpdateColumn<decimal>(ref _price, value); }
        }

        [Column(PCH1.Quantity, false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
        public ValueColumn<decimal> Quantity
        {
            get { return _quantity; }
            set { UpdateColumn<decimal>(ref _quantity, value); }
        }

        [Column(PCH1.SubCatNum, false, true, OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
        public ValueColumn<string> SubCatNum
        {
            get { return _subCatNum; }
            set { UpdateColumn<string>(ref _subCatNum, value); }
        }

        [Column(PCH1.TargetType, false, true, OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
        public ValueColumn<int> TargetType
        {
            get { return _targetType; }
            set { UpdateColumn<int>(ref _targetType, value); }
        }

        [Column(PCH1.TrgetEntry, false, true, OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
        public ValueColumn<int> TrgetEntry
        {
            get { return _trgetEntry; }
            set { UpdateColumn<int>(ref _trgetEntry, value); }
        }

        /// <summary>
        /// The three U_QUALARO_ columns are named by literal strings rather than PCH1 constants.
        /// They are the only columns in this class whose sixth Column argument is false, and they
        /// carry a semicolon-separated string as the ninth argument.
        /// </summary>
        [Column("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get { return _qualaRo_BasePrice; }
            set { UpdateColumn<decimal>(ref _qualaRo_BasePrice, value); }
        }

        /// <summary>
        /// This column is declared OdbcType.Numeric, while the other decimal columns use
        /// OdbcType.Decimal.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get { return _qualaRo_BaseQuantity; }
            set { UpdateColumn<decimal>(ref _qualaRo_BaseQuantity, value); }
        }

        /// <summary>
        /// A bool property backed by a one-character NVarChar column and marked with YesNo. Its
        /// Column attribute holds "N" in the slot where most columns have null.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get { return _qualaRo_HasBasePrice; }
            set { UpdateColumn<bool>(ref _qualaRo_HasBasePrice, value); }
        }

        /// <summary>
        /// The column name is the literal "unitMsr" rather than a PCH1 constant.
        /// </summary>
        [Column("unitMsr", false, true, OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
        public ValueColumn<string> UnitMsr
        {
            get { return _unitMsr; }
            set { UpdateColumn<string>(ref _unitMsr, value); }
        }

        [Column(PCH1.VendorNum, false, true, OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
        public ValueColumn<string> VendorNum
        {
            get { return _vendorNum; }
            set { UpdateColumn<string>(ref _vendorNum, value); }
        }

        /// <summary>
        /// Binds every field to its column description before any property is read.
        /// GetPropertyColumns is indexed by property name, and nameof keeps each lookup in step if
        /// a property is renamed. A field missing from this list is never bound by this
        /// constructor.
        /// </summary>
        public PCH1Row() : base()
        {
            var colmDict = GetPropertyColumns();
            SetColumn<int>(ref _baseLine, colmDict[nameof(BaseLine)]);
            SetColumn<decimal>(ref _baseQty, colmDict[nameof(BaseQty)]);
            SetColumn<string>(ref _currency, colmDict[nameof(Currency)]);
            SetColumn<int>(ref _docEntry, colmDict[nameof(DocEntry)]);
            SetColumn<string>(ref _dscription, colmDict[nameof(Dscription)]);
            SetColumn<string>(ref _itemCode, colmDict[nameof(ItemCode)]);
            SetColumn<int>(ref _lineNum, colmDict[nameof(LineNum)]);
            SetColumn<LineStatuses>(ref _lineStatus, colmDict[nameof(LineStatus)]);
            SetColumn<decimal>(ref _lineTotal, colmDict[nameof(LineTotal)]);
            SetColumn<string>(ref _objType, colmDict[nameof(ObjType)]);
            SetColumn<decimal>(ref _price, colmDict[nameof(Price)]);
            SetColumn<decimal>(ref _quantity, colmDict[nameof(Quantity)]);
            SetColumn<string>(ref _subCatNum, colmDict[nameof(SubCatNum)]);
            SetColumn<int>(ref _targetType, colmDict[nameof(TargetType)]);
            SetColumn<int>(ref _trgetEntry, colmDict[nameof(TrgetEntry)]);
            SetColumn<decimal>(ref _qualaRo_BasePrice, colmDict[nameof(QUALARO_BasePrice)]);
            SetColumn<decimal>(ref _qualaRo_BaseQuantity, colmDict[nameof(QUALARO_BaseQuantity)]);
            SetColumn<bool>(ref _qualaRo_HasBasePrice, colmDict[nameof(QUALARO_HasBasePrice)]);
            SetColumn<string>(ref _unitMsr, colmDict[nameof(UnitMsr)]);
            SetColumn<string>(ref _vendorNum, colmDict[nameof(VendorNum)]);
        }

        /// <summary>
        /// Fills each field from a dictionary of values, passing valuesAreDbValues unchanged to
        /// every call so all twenty columns are read in the same mode. A new column has to be added
        /// here as well as in the constructor and GetColumnValues, or loading skips it.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<int>(ref _baseLine, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _baseQty, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _currency, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _dscription, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _itemCode, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues<LineStatuses>(ref _lineStatus, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _lineTotal, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _objType, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _price, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _quantity, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _subCatNum, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _targetType, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _trgetEntry, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues<decimal>(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues<bool>(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _unitMsr, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _vendorNum, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // Builds a fresh dictionary on every call. AddColumnToDictionary adds one entry per
            // field, pairing the Column description with its value, over the same twenty fields as
            // UpdateColumnValues.
            Dictionary<string, (Column, object)> retVal = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary<int>(ref _baseLine, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _baseQty, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _currency, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _docEntry, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _dscription, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _itemCode, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _lineNum, retVal, valuesAreDbValues);
            AddColumnToDictionary<LineStatuses>(ref _lineStatus, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _lineTotal, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _objType, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _price, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _quantity, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _subCatNum, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _targetType, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _trgetEntry, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _qualaRo_BasePrice, retVal, valuesAreDbValues);
            AddColumnToDictionary<decimal>(ref _qualaRo_BaseQuantity, retVal, valuesAreDbValues);
            AddColumnToDictionary<bool>(ref _qualaRo_HasBasePrice, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _unitMsr, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _vendorNum, retVal, valuesAreDbValues);
            return retVal;
        }

        public PCH1Row Clone()
        {
            // Calls the base generic Clone with PCH1Row as the type argument, so callers get the
            // concrete row type back without a cast.
            return Clone<PCH1Row>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            // The order matters because GetPrimaryKeys and SetPrimaryKeys use the same one:
            // DocEntry first, then LineNum.
            return new string[] { PCH1.DocEntry, PCH1.LineNum };
        }

        public override string[] GetPrimaryKeys()
        {
            // Converts each key field's Value to a string. For DocEntry 42 and LineNum 3 the
            // result is {"42", "3"}.
            return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Rejects null or any count other than two before touching a field, so a call with one
            // or three keys leaves the row unchanged.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // keys[0] goes to DocEntry and keys[1] to LineNum. DocEntry is written first, so
                // if the LineNum update throws, DocEntry already holds the new value when the
                // failed Result comes back.
                UpdateColumn<int>(ref _docEntry, keys[0], false);
                UpdateColumn<int>(ref _lineNum, keys[1], false);
            }
            catch (Exception ex)
            {
                // Any exception from either update is returned as a failed Result instead of
                // propagating to the caller.
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Must equal the length of the arrays from GetPrimaryKeyColumns and GetPrimaryKeys and
            // the count that SetPrimaryKeys checks.
            return 2;
        }
    }
}
