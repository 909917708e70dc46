/*
 * Describes the delivery rows table DLN1 as a typed row object with twenty columns. The abstract
 * DLN1 base holds the table name, the column-name constants and the LineStatuses enum. DLN1Row
 * keeps one private ValueColumn per column and binds each in the constructor from
 * GetPropertyColumns. It moves values in and out through UpdateColumnValues and GetColumnValues
 * and exposes a two-part key of DocEntry and LineNum. Most columns are marked readOnly. The three
 * U_QUALARO user fields are not, so they are the columns an update through this definition can
 * change. Each column appears in five places that must be kept in step: the field, the property,
 * the constructor, UpdateColumnValues and GetColumnValues.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    #region DLN1

    /// <summary>
    /// Abstract holder for names shared by DLN1Row; it keeps no row state of its own.
    /// </summary>
    public abstract class DLN1 : TableDefinitionBase
    {
        public const string TableName = "DLN1";
        public const string BaseLine = "BaseLine";
        public const string BaseQty = "BaseQty";
        public const string Currency = "Currency";
        public const string DocEntry = "DocEntry";
        public const string Dscription = "Dscription";
        public const string ItemCode = "ItemCode";
        public const string LineNum = "LineNum";
        public const string LineStatus = "LineStatus";
        public const string LineTotal = "LineTotal";
        public const string ObjType = "ObjType";
        public const string Price = "Price";
        public const string Quantity = "Quantity";
        public const string SubCatNum = "SubCatNum";
        public const string TargetType = "TargetType";
        public const string TrgetEntry = "TrgetEntry";
        /// <summary>
        /// These three constants hold the full column names with the U_ prefix. The constructor
        /// does not use them as lookup keys; it uses the property names instead.
        /// </summary>
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
        /// <summary>
        /// The column name is lowercase "unitMsr" while the property is UnitMsr, so the constructor
        /// looks it up as "UnitMsr", not by this constant.
        /// </summary>
        public const string UnitMsr = "unitMsr";
        public const string VendorNum = "VendorNum";

        /// <summary>
        /// Protected, so instances exist only as derived rows such as DLN1Row.
        /// </summary>
        protected DLN1()
        {
        }

        /// <summary>
        /// Typed form of the one-character LineStatus column. The ValidValue attributes on
        /// LineStatus pair "C" with Closed and "O" with Open.
        /// </summary>
        public enum LineStatuses
        {
            Closed = 0,
            Open = 1,
        }
    }

    #endregion DLN1

    #region DLN1Row

    /// <summary>
    /// The table attribute sets canInsert and canDelete to false and canSelect and canUpdate to
    /// true.
    /// </summary>
    [Table(DLN1.TableName, "Delivery - Rows", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, true, Table.ModificationPermission.ColumnsOnly)]
    public class DLN1Row : DLN1
    {
        #region Column Definitions

        /// <summary>
        /// Field order here is the order used by the constructor, UpdateColumnValues and
        /// GetColumnValues; keeping it the same in all three makes a missed column easy to spot.
        /// </summary>
        private ValueColumn<System.Int32> _baseLine;
        private ValueColumn<System.Decimal> _baseQty;
        private ValueColumn<System.String> _currency;
        private ValueColumn<System.Int32> _docEntry;
        private ValueColumn<System.String> _dscription;
        private ValueColumn<System.String> _itemCode;
        private ValueColumn<System.Int32> _lineNum;
        /// <summary>
        /// Holds the enum rather than the raw "C"/"O" text stored in the database column.
        /// </summary>
        private ValueColumn<LineStatuses> _lineStatus;
        private ValueColumn<System.Decimal> _lineTotal;
        private ValueColumn<System.String> _objType;
        private ValueColumn<System.Decimal> _price;
        private ValueColumn<System.Decimal> _quantity;
        private ValueColumn<System.String> _subCatNum;
        private ValueColumn<System.Int32> _targetType;
        private ValueColumn<System.Int32> _trgetEntry;
        private ValueColumn<System.Decimal> _qualaRo_BasePrice;
        private ValueColumn<System.Decimal> _qualaRo_BaseQuantity;
        /// <summary>
        /// Boolean in code, stored as a one-character NVarChar column with default "N".
        /// </summary>
        private ValueColumn<System.Boolean> _qualaRo_HasBasePrice;
        private ValueColumn<System.String> _unitMsr;
        private ValueColumn<System.String> _vendorNum;

        #endregion Column Definitions

        #region Properties

        /// <summary>
        /// Each property pairs a Column attribute (name, key flag, nullability, ODBC type and size,
        /// read-only flag, default) with a ValueColumn field of the matching CLR type.
        /// </summary>
        [Column(DLN1.BaseLine, isPrimary: false, canBeNull: true, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Base Row", b1MetaData: null, weight: 7, unique: false)]
        public ValueColumn<System.Int32> BaseLine
        {
            get => _baseLine;
            // Setters hand the field by reference to UpdateColumn, which may change or replace the
            // stored column object.
            set => UpdateColumn(ref _baseLine, value);
        }
        [Column(DLN1.BaseQty, isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: true, defaultValue: null, description: "Base Quantity", b1MetaData: null, weight: 111, unique: false)]
        public ValueColumn<System.Decimal> BaseQty
        {
            get => _baseQty;
            set => UpdateColumn(ref _baseQty, value);
        }
        [Column(DLN1.Currency, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 3, readOnly: true, defaultValue: null, description: "Price Currency", b1MetaData: null, weight: 15, unique: false)]
        public ValueColumn<System.String> Currency
        {
            get => _currency;
            set => UpdateColumn(ref _currency, value);
        }
        /// <summary>
        /// First of the two key columns, flagged isPrimary and not nullable. It must match index 0
        /// in GetPrimaryKeyColumns.
        /// </summary>
        [Column(DLN1.DocEntry, isPrimary: true, canBeNull: false, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Document Internal ID", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<System.Int32> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }
        [Column(DLN1.Dscription, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 100, readOnly: true, defaultValue: null, description: "Item/Service Description", b1MetaData: null, weight: 10, unique: false)]
        public ValueColumn<System.String> Dscription
        {
            get => _dscription;
            set => UpdateColumn(ref _dscription, value);
        }
        [Column(DLN1.ItemCode, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 50, readOnly: true, defaultValue: null, description: "Item No.", b1MetaData: null, weight: 9, unique: false)]
        public ValueColumn<System.String> ItemCode
        {
            get => _itemCode;
            set => UpdateColumn(ref _itemCode, value);
        }
        /// <summary>
        /// Second key column, index 1 in the key methods; DocEntry and LineNum together identify
        /// one row.
        /// </summary>
        [Column(DLN1.LineNum, isPrimary: true, canBeNull: false, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Row Number", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<System.Int32> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }
        /// <summary>
        /// The stored text is limited to one character and defaults to "O". Per the ValidValue
        /// attributes, "C" maps to LineStatuses.Closed (0) and "O" to LineStatuses.Open (1).
        /// </summary>
        [Column(DLN1.LineStatus, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 1, readOnly: true, defaultValue: "O", description: "Row Status", b1MetaData: null, weight: 8, unique: false)]
        [ValidValue("C", "Closed", LineStatuses.Closed)]
        [ValidValue("O", "Open", LineStatuses.Open)]
        public ValueColumn<LineStatuses> LineStatus
        {
            get => _lineStatus;
            set => UpdateColumn(ref _lineStatus, value);
        }
        [Column(DLN1.LineTotal, isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: true, defaultValue: null, description: "Row Total", b1MetaData: null, weight: 18, unique: false)]
        public ValueColumn<System.Decimal> LineTotal
        {
            get => _lineTotal;
            set => UpdateColumn(ref _lineTotal, value);
        }
        /// <summary>
        /// The default is written as text because the column is NVarChar.
        /// </summary>
        [Column(DLN1.ObjType, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 20, readOnly: true, defaultValue: "15", description: "Object Type", b1MetaData: null, weight: 78, unique: false)]
        public ValueColumn<System.String> ObjType
        {
            get => _objType;
            set => UpdateColumn(ref _objType, value);
        }
        [Column(DLN1.Price, isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: true, defaultValue: null, description: "Price", b1MetaData: null, weight: 14, unique: false)]
        public ValueColumn<System.Decimal> Price
        {
            get => _price;
            set => UpdateColumn(ref _price, value);
        }
        [Column(DLN1.Quantity, isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: true, defaultValue: null, description: "Quantity", b1MetaData: null, weight: 11, unique: false)]
        public ValueColumn<System.Decimal> Quantity
        {
            get => _quantity;
            set => UpdateColumn(ref _quantity, value);
        }
        [Column(DLN1.SubCatNum, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 50, readOnly: true, defaultValue: null, description: "Customer/Vendor Cat. No.", b1MetaData: null, weight: 36, unique: false)]
        public ValueColumn<System.String> SubCatNum
        {
            get => _subCatNum;
            set => UpdateColumn(ref _subCatNum, value);
        }
        /// <summary>
        /// An Int column whose default is still given as a string, "-1", like every defaultValue in
        /// these attributes.
        /// </summary>
        [Column(DLN1.TargetType, isPrimary: false, canBeNull: true, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: "-1", description: "Target Document Type", b1MetaData: null, weight: 2, unique: false)]
        public ValueColumn<System.Int32> TargetType
        {
            get => _targetType;
            set => UpdateColumn(ref _targetType, value);
        }
        [Column(DLN1.TrgetEntry, isPrimary: false, canBeNull: true, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Target Document Internal ID", b1MetaData: null, weight: 3, unique: false)]
        public ValueColumn<System.Int32> TrgetEntry
        {
            get => _trgetEntry;
            set => UpdateColumn(ref _trgetEntry, value);
        }
        /// <summary>
        /// The first of three user fields marked readOnly: false. Their names are literal strings
        /// here, not the DLN1 constants.
        /// </summary>
        [Column("U_QUALARO_BasePrice", isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: false, defaultValue: null, description: "Preis Basisbeleg", b1MetaData: "4;80;16", weight: 275, unique: false)]
        public ValueColumn<System.Decimal> QUALARO_BasePrice
        {
            get => _qualaRo_BasePrice;
            set => UpdateColumn(ref _qualaRo_BasePrice, value);
        }
        /// <summary>
        /// Decimal in code but declared with OdbcType.Numeric, unlike BasePrice, which uses
        /// OdbcType.Decimal.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", isPrimary: false, canBeNull: true, type: OdbcType.Numeric, size: 21, readOnly: false, defaultValue: null, description: "ADC Base Quantity", b1MetaData: "4;81;16", weight: 289, unique: false)]
        public ValueColumn<System.Decimal> QUALARO_BaseQuantity
        {
            get => _qualaRo_BaseQuantity;
            set => UpdateColumn(ref _qualaRo_BaseQuantity, value);
        }
        /// <summary>
        /// Not nullable, with default "N"; [YesNo] marks the Boolean-to-one-character mapping.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", isPrimary: false, canBeNull: false, type: OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: "N", description: "QUALARO_HasBasePrice", b1MetaData: "0;0;1", weight: 276, unique: false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_HasBasePrice
        {
            get => _qualaRo_HasBasePrice;
            set => UpdateColumn(ref _qualaRo_HasBasePrice, value);
        }
        /// <summary>
        /// The name is written as a literal, matching the lowercase constant DLN1.UnitMsr.
        /// </summary>
        [Column("unitMsr", isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 100, readOnly: true, defaultValue: null, description: "Unit", b1MetaData: null, weight: 123, unique: false)]
        public ValueColumn<System.String> UnitMsr
        {
            get => _unitMsr;
            set => UpdateColumn(ref _unitMsr, value);
        }
        [Column(DLN1.VendorNum, isPrimary: false, canBeNull: true, type: OdbcType.NVarChar, size: 50, readOnly: true, defaultValue: null, description: "Vendor Catalog No.", b1MetaData: null, weight: 22, unique: false)]
        public ValueColumn<System.String> VendorNum
        {
            get => _vendorNum;
            set => UpdateColumn(ref _vendorNum, value);
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Runs once per instance and binds all twenty fields. Each lookup uses the property name
        /// as its key, so renaming a property also means changing its key here.
        /// </summary>
        public DLN1Row() : base()
        {
            var propertyColumns = GetPropertyColumns();
            this.SetColumn(ref _baseLine, propertyColumns[DLN1.BaseLine]);
            this.SetColumn(ref _baseQty, propertyColumns[DLN1.BaseQty]);
            this.SetColumn(ref _currency, propertyColumns[DLN1.Currency]);
            this.SetColumn(ref _docEntry, propertyColumns[DLN1.DocEntry]);
            this.SetColumn(ref _dscription, propertyColumns[DLN1.Dscription]);
            this.SetColumn(ref _itemCode, propertyColumns[DLN1.ItemCode]);
            this.SetColumn(ref _lineNum, propertyColumns[DLN1.LineNum]);
            this.SetColumn(ref _lineStatus, propertyColumns[DLN1.LineStatus]);
            this.SetColumn(ref _lineTotal, propertyColumns[DLN1.LineTotal]);
            this.SetColumn(ref _objType, propertyColumns[DLN1.ObjType]);
            this.SetColumn(ref _price, propertyColumns[DLN1.Price]);
            this.SetColumn(ref _quantity, propertyColumns[DLN1.Quantity]);
            this.SetColumn(ref _subCatNum, propertyColumns[DLN1.SubCatNum]);
            this.SetColumn(ref _targetType, propertyColumns[DLN1.TargetType]);
            this.SetColumn(ref _trgetEntry, propertyColumns[DLN1.TrgetEntry]);
            // The user fields are looked up by property name, e.g. "QUALARO_BasePrice", not by the
            // U_-prefixed column name held in the constants.
            this.SetColumn(ref _qualaRo_BasePrice, propertyColumns["QUALARO_BasePrice"]);
            this.SetColumn(ref _qualaRo_BaseQuantity, propertyColumns["QUALARO_BaseQuantity"]);
            this.SetColumn(ref _qualaRo_HasBasePrice, propertyColumns["QUALARO_HasBasePrice"]);
            // "UnitMsr" is the property name; the constant DLN1.UnitMsr is "unitMsr" and would not
            // be the key used for this lookup.
            this.SetColumn(ref _unitMsr, propertyColumns["UnitMsr"]);
            this.SetColumn(ref _vendorNum, propertyColumns[DLN1.VendorNum]);

        }

        #endregion Constructor

        #region UpdateColumnValues

        /// <summary>
        /// Fills all twenty columns from the given dictionary and passes valuesAreDbValues
        /// unchanged to every call, so all columns read the dictionary under the same flag.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, Object> values, Boolean valuesAreDbValues)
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

        #endregion UpdateColumnValues

        #region GetColumnValues

        /// <summary>
        /// Each call builds a new dictionary that pairs each column's metadata with its value,
        /// filled in field order. Changing that dictionary afterwards does not change the row's
        /// fields.
        /// </summary>
        internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
        {
            var dictionary = new Dictionary<String, (Column, Object)>();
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

        #endregion GetColumnValues

        #region Clone

        /// <summary>
        /// Hides the inherited Clone so callers holding a DLN1Row get a DLN1Row back; calls through
        /// a base-typed reference still use the base member.
        /// </summary>
        public new DLN1Row Clone() => Clone(this);

        #endregion Clone

        #region GetPrimaryKeyColumns

        /// <summary>
        /// Index 0 is DocEntry and index 1 is LineNum; GetPrimaryKeys and SetPrimaryKeys rely on
        /// the same positions.
        /// </summary>
        public override String[] GetPrimaryKeyColumns()
        {
            var l = new List<string>();
            l.Add(DLN1.DocEntry);
            l.Add(DLN1.LineNum);
            return l.ToArray();
        }

        #endregion GetPrimaryKeyColumns

        #region GetPrimaryKeys

        /// <summary>
        /// Both Int32 key values are returned as text, e.g. DocEntry 42 and LineNum 0 give ["42",
        /// "0"].
        /// </summary>
        public override String[] GetPrimaryKeys()
        {
            var l = new List<String>();
            l.Add(_docEntry.Value.ToString());
            l.Add(_lineNum.Value.ToString());
            return l.ToArray();
        }

        #endregion GetPrimaryKeys

        #region SetPrimaryKeys

        public override Result SetPrimaryKeys(params String[] keys)
        {
            // A null array or any length other than two returns a failed Result before either
            // column is touched.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // Each string goes through UpdateColumn into its Int32 column. If either call
                // throws, the exception becomes a failed Result instead of propagating.
                UpdateColumn(ref _docEntry, keys[0]);
                UpdateColumn(ref _lineNum, keys[1]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        #endregion SetPrimaryKeys

        #region GetPrimaryKeyCount

        /// <summary>
        /// Constant two, matching the length check in SetPrimaryKeys and the entries of
        /// GetPrimaryKeyColumns.
        /// </summary>
        public override Int32 GetPrimaryKeyCount() => 2;

        #endregion GetPrimaryKeyCount

    }

    #endregion DLN1Row

}
