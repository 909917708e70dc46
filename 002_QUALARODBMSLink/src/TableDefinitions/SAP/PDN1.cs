using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Collections.ObjectModel;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Defines the table PDN1.
    /// </summary>
    public abstract class PDN1 : TableDefinitionBase
    {
        #region Constants
        /// <summary>
        /// Constant for the name of the table, "PDN1".
        /// </summary>
        public const string TableName = "PDN1";
        /// <summary>
        /// Constant for the name of the column BaseLine.
        /// </summary>
        public const string BaseLine = "BaseLine";
        /// <summary>
        /// Constant for the name of the column BaseQty.
        /// </summary>
        public const string BaseQty = "BaseQty";
        /// <summary>
        /// Constant for the name of the column Currency.
        /// </summary>
        public const string Currency = "Currency";
        /// <summary>
        /// Constant for the name of the column DocEntry.
        /// </summary>
        public const string DocEntry = "DocEntry";
        /// <summary>
        /// Constant for the name of the column Dscription.
        /// </summary>
        public const string Dscription = "Dscription";
        /// <summary>
        /// Constant for the name of the column ItemCode.
        /// </summary>
        public const string ItemCode = "ItemCode";
        /// <summary>
        /// Constant for the name of the column LineNum.
        /// </summary>
        public const string LineNum = "LineNum";
        /// <summary>
        /// Constant for the name of the column LineStatus.
        /// </summary>
        public const string LineStatus = "LineStatus";
        /// <summary>
        /// Constant for the name of the column LineTotal.
        /// </summary>
        public const string LineTotal = "LineTotal";
        /// <summary>
        /// Constant for the name of the column ObjType.
        /// </summary>
        public const string ObjType = "ObjType";
        /// <summary>
        /// Constant for the name of the column Price.
        /// </summary>
        public const string Price = "Price";
        /// <summary>
        /// Constant for the name of the column Quantity.
        /// </summary>
        public const string Quantity = "Quantity";
        /// <summary>
        /// Constant for the name of the column SubCatNum.
        /// </summary>
        public const string SubCatNum = "SubCatNum";
        /// <summary>
        /// Constant for the name of the column TargetType.
        /// </summary>
        public const string TargetType = "TargetType";
        /// <summary>
        /// Constant for the name of the column TrgetEntry.
        /// </summary>
        public const string TrgetEntry = "TrgetEntry";
        /// <summary>
        /// Constant for the name of the column U_QUALARO_BasePrice.
        /// </summary>
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        /// <summary>
        /// Constant for the name of the column U_QUALARO_BaseQuantity.
        /// </summary>
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        /// <summary>
        /// Constant for the name of the column U_QUALARO_HasBasePrice.
        /// </summary>
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
        /// <summary>
        /// Constant for the name of the column unitMsr.
        /// </summary>
        public const string UnitMsr = "unitMsr";
        /// <summary>
        /// Constant for the name of the column VendorNum.
        /// </summary>
        public const string VendorNum = "VendorNum";
        #endregion Constants

        #region Enumerations
        /// <summary>
        /// Valid values for the LineStatus
        /// </summary>
        public enum LineStatuses
        {
            /// <summary>
            /// Closed
            /// </summary>
            Closed,
            /// <summary>
            /// Open
            /// </summary>
            Open
        }
        #endregion Enumerations
    }

    /// <summary>
    /// A row from table PDN1.
    /// </summary>
    [Table(TableName, "Goods Receipt PO - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class PDN1Row : PDN1
    {
        #region Variables
        private ValueColumn<int> _baseLine;
        private ValueColumn<decimal> _baseQty;
        private ValueColumn<string> _currency;
        private ValueColumn<int> _docEntry;
        private ValueColumn<string> _dscription;
        private ValueColumn<string> _itemCode;
        private ValueColumn<int> _lineNum;
        private ValueColumn<PDN1.LineStatuses> _lineStatus;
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
        #endregion Variables

        #region Properties
        /// <summary>
        /// Gets or sets the Base Row column. Type is int.
        /// </summary>
        [Column(PDN1.BaseLine, false, true, OdbcType.Int, 4, true, null, "Base Row", null, 7, false)]
        public ValueColumn<int> BaseLine { get => _baseLine; set => UpdateColumn(ref _baseLine, value); }
        /// <summary>
        /// Gets or sets the Base Quantity column. Type is decimal.
        /// </summary>
        [Column(PDN1.BaseQty, false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 111, false)]
        public ValueColumn<decimal> BaseQty { get => _baseQty; set => UpdateColumn(ref _baseQty, value); }
        /// <summary>
        /// Gets or sets the Price Currency column. Type is string.
        /// </summary>
        [Column(PDN1.Currency, false, true, OdbcType.NVarChar, 3, true, null, "Price Currency", null, 15, false)]
        public ValueColumn<string> Currency { get => _currency; set => UpdateColumn(ref _currency, value); }
        /// <summary>
        /// Gets or sets the Document Internal ID column. Type is int.
        /// </summary>
        [Column(PDN1.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry { get => _docEntry; set => UpdateColumn(ref _docEntry, value); }
        /// <summary>
        /// Gets or sets the Item/Service Description column. Type is string.
        /// </summary>
        [Column(PDN1.Dscription, false, true, OdbcType.NVarChar, 100, true, null, "Item/Service Description", null, 10, false)]
        public ValueColumn<string> Dscription { get => _dscription; set => UpdateColumn(ref _dscription, value); }
        /// <summary>
        /// Gets or sets the Item No. column. Type is string.
        /// </summary>
        [Column(PDN1.ItemCode, false, true, OdbcType.NVarChar, 50, true, null, "Item No.", null, 9, false)]
        public ValueColumn<string> ItemCode { get => _itemCode; set => UpdateColumn(ref _itemCode, value); }
        /// <summary>
        /// Gets or sets the Row Number column. Type is int.
        /// </summary>
        [Column(PDN1.LineNum, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum { get => _lineNum; set => UpdateColumn(ref _lineNum, value); }
        /// <summary>
        /// Gets or sets the Row Status column. Type is PDN1.LineStatuses.
        /// </summary>
        [Column(PDN1.LineStatus, false, true, OdbcType.NVarChar, 1, true, "O", "Row Status", null, 8, false)]
        [ValidValue("C", "Closed", LineStatuses.Closed)]
        [ValidValue("O", "Open", LineStatuses.Open)]
        public ValueColumn<PDN1.LineStatuses> LineStatus { get => _lineStatus; set => UpdateColumn(ref _lineStatus, value); }
        /// <summary>
        /// Gets or sets the Row Total column. Type is decimal.
        /// </summary>
        [Column(PDN1.LineTotal, false, true, OdbcType.Decimal, 21, true, null, "Row Total", null, 18, false)]
        public ValueColumn<decimal> LineTotal { get => _lineTotal; set => UpdateColumn(ref _lineTotal, value); }
        /// <summary>
        /// Gets or sets the Object Type column. Type is string.
        /// </summary>
        [Column(PDN1.ObjType, false, true, OdbcType.NVarChar, 20, true, "20", "Object Type", null, 78, false)]
        public ValueColumn<string> ObjType { get => _objType; set => UpdateColumn(ref _objType, value); }
        /// <summary>
        /// Gets or sets the Price column. Type is decimal.
        /// </summary>
        [Column(PDN1.Price, false, true, OdbcType.Decimal, 21, true, null, "Price", null, 14, false)]
        public ValueColumn<decimal> Price { get => _price; set => UpdateColumn(ref _price, value); }
        /// <summary>
        /// Gets or sets the Quantity column. Type is decimal.
        /// </summary>
        [Column(PDN1.Quantity, false, true, OdbcType.Decimal, 21, true, null, "Quantity", null, 11, false)]
        public ValueColumn<decimal> Quantity { get => _quantity; set => UpdateColumn(ref _quantity, value); }
        /// <summary>
        /// Gets or sets the Customer/Vendor Cat. No. column. Type is string.
        /// </summary>
        [Column(PDN1.SubCatNum, false, true, OdbcType.NVarChar, 50, true, null, "Customer/Vendor Cat. No.", null, 36, false)]
        public ValueColumn<string> SubCatNum { get => _subCatNum; set => UpdateColumn(ref _subCatNum, value); }
        /// <summary>
        /// Gets or sets the Target Document Type column. Type is int.
        /// </summary>
        [Column(PDN1.TargetType, false, true, OdbcType.Int, 4, true, "-1", "Target Document Type", null, 2, false)]
        public ValueColumn<int> TargetType { get => _targetType; set => UpdateColumn(ref _targetType, value); }
        /// <summary>
        /// Gets or sets the Target Document Internal ID column. Type is int.
        /// </summary>
        [Column(PDN1.TrgetEntry, false, true, OdbcType.Int, 4, true, null, "Target Document Internal ID", null, 3, false)]
        public ValueColumn<int> TrgetEntry { get => _trgetEntry; set => UpdateColumn(ref _trgetEntry, value); }
        /// <summary>
        /// Gets or sets the Preis Basisbeleg column. Type is decimal.
        /// </summary>
        [Column(PDN1.QUALARO_BasePrice, false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<decimal> QUALARO_BasePrice { get => _qualaRo_BasePrice; set => UpdateColumn(ref _qualaRo_BasePrice, value); }
        /// <summary>
        /// Gets or sets the ADC Base Quantity column. Type is decimal.
        /// </summary>
        [Column(PDN1.QUALARO_BaseQuantity, false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity { get => _qualaRo_BaseQuantity; set => UpdateColumn(ref _qualaRo_BaseQuantity, value); }
        /// <summary>
        /// Gets or sets the QUALARO_HasBasePrice column. Type is bool.
        /// </summary>
        [Column(PDN1.QUALARO_HasBasePrice, false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice { get => _qualaRo_HasBasePrice; set => UpdateColumn(ref _qualaRo_HasBasePrice, value); }
        /// <summary>
        /// Gets or sets the Unit column. Type is string.
        /// </summary>
        [Column(PDN1.UnitMsr, false, true, OdbcType.NVarChar, 100, true, null, "Unit", null, 123, false)]
        public ValueColumn<string> UnitMsr { get => _unitMsr; set => UpdateColumn(ref _unitMsr, value); }
        /// <summary>
        /// Gets or sets the Vendor Catalog No. column. Type is string.
        /// </summary>
        [Column(PDN1.VendorNum, false, true, OdbcType.NVarChar, 50, true, null, "Vendor Catalog No.", null, 22, false)]
        public ValueColumn<string> VendorNum { get => _vendorNum; set => UpdateColumn(ref _vendorNum, value); }
        #endregion Properties
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PDN1Row() : base()
        {
            ReadOnlyDictionary<string, Column> columns = this.GetPropertyColumns();
            SetColumn(ref _baseLine, columns[PDN1.BaseLine]);
            SetColumn(ref _baseQty, columns[PDN1.BaseQty]);
            SetColumn(ref _currency, columns[PDN1.Currency]);
            SetColumn(ref _docEntry, columns[PDN1.DocEntry]);
            SetColumn(ref _dscription, columns[PDN1.Dscription]);
            SetColumn(ref _itemCode, columns[PDN1.ItemCode]);
            SetColumn(ref _lineNum, columns[PDN1.LineNum]);
            SetColumn(ref _lineStatus, columns[PDN1.LineStatus]);
            SetColumn(ref _lineTotal, columns[PDN1.LineTotal]);
            SetColumn(ref _objType, columns[PDN1.ObjType]);
            SetColumn(ref _price, columns[PDN1.Price]);
            SetColumn(ref _quantity, columns[PDN1.Quantity]);
            SetColumn(ref _subCatNum, columns[PDN1.SubCatNum]);
            SetColumn(ref _targetType, columns[PDN1.TargetType]);
            SetColumn(ref _trgetEntry, columns[PDN1.TrgetEntry]);
            SetColumn(ref _qualaRo_BasePrice, columns["QUALARO_BasePrice"]);
            SetColumn(ref _qualaRo_BaseQuantity, columns["QUALARO_BaseQuantity"]);
            SetColumn(ref _qualaRo_HasBasePrice, columns["QUALARO_HasBasePrice"]);
            SetColumn(ref _unitMsr, columns["UnitMsr"]);
            SetColumn(ref _vendorNum, columns[PDN1.VendorNum]);
        }
        #endregion Constructor

        #region Override Methods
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
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column col, object value)> dictionary = new Dictionary<string, (Column col, object value)>();
            AddColumnToDictionary(ref _baseLine, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _baseQty, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _currency, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _dscription, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _itemCode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lineStatus, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lineTotal, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _price, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _quantity, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _subCatNum, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _targetType, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _trgetEntry, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _unitMsr, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _vendorNum, dictionary, valuesAreDbValues);
            return dictionary;
        }
        /// <summary>
        /// Create a deep copy of this object
        /// </summary>
        /// <returns>The "clone"</returns>
        public PDN1Row Clone()
        {
            return Clone(this);
        }
        /// <summary>
        /// Returns the columns making up the primary key
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { PDN1.DocEntry, PDN1.LineNum };
        }
        /// <summary>
        /// Returns the values of the primary key columns as strings
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString() };
        }
        /// <summary>
        /// Sets the values of the fields making up the primary key
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _docEntry, (object)keys[0], false);
                UpdateColumn(ref _lineNum, (object)keys[1], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Returns the number of columns holding the primary key. Should never be 0.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 2;
        }
        #endregion Override Methods
    }
}
