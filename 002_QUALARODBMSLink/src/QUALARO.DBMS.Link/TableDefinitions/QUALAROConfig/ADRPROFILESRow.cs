/*
 * Maps one row of the table named in its Table attribute to typed properties. Each column is a
 * private ValueColumn<T> field behind a property, and every setter writes through UpdateColumn.
 * The constructor binds each field to its column metadata from GetPropertyColumns. After that,
 * UpdateColumnValues fills the fields from a name/value dictionary and GetColumnValues copies them
 * back out, both with a flag for database values. The primary key is the single Code column:
 * reading it, setting it and counting it all use only _s_Code.
 */
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// The row inherits the ADRPROFILES base and implements INoObject. Its Column properties must
    /// line up with the three hand-written lists further down: the constructor, UpdateColumnValues
    /// and GetColumnValues.
    /// </summary>
    [Table("@QUALARO_ADRPROFILES", "QUALARO.DMS ADR Profiles", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPROFILESRow : ADRPROFILES, INoObject
    {
        /// <summary>
        /// Code is the only key column. GetPrimaryKeyColumns, GetPrimaryKeys and SetPrimaryKeys all
        /// address this field alone, and GetPrimaryKeyCount returns 1 to match.
        /// </summary>
        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get
            {
                return _s_Code;
            }
            set
            {
                // The field is passed by ref so UpdateColumn can replace the ValueColumn instance
                // itself. Assigning _s_Code directly would bypass UpdateColumn; every property
                // below follows the same pattern.
                UpdateColumn(ref _s_Code, value);
            }
        }
        private ValueColumn<string> _s_Code;

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get
            {
                return _s_Name;
            }
            set
            {
                UpdateColumn(ref _s_Name, value);
            }
        }
        private ValueColumn<string> _s_Name;

        /// <summary>
        /// Each ValidValue pairs a code string and a description with an enum member, for example
        /// "OINV" with AdrDocs.OInvoices. A code that appears in no entry has no enum member listed
        /// here.
        /// </summary>
        [Column("U_AdrDoc", false, true, OdbcType.NVarChar, 30, false, null, "AdrDoc", "0;0;30", 2, false)]
        [ValidValue("ODLN", "oDeliveryNotes", AdrDocs.ODeliveryNotes)]
        [ValidValue("OINV", "oInvoices", AdrDocs.OInvoices)]
        [ValidValue("OPCH", "oPurchaseInvoices", AdrDocs.OPurchaseInvoices)]
        [ValidValue("OPDN", "oPurchaseDeliveryNotes", AdrDocs.OPurchaseDeliveryNotes)]
        [ValidValue("OPOR", "oPurchaseOrders", AdrDocs.OPurchaseOrders)]
        [ValidValue("OQUT", "oQuotations", AdrDocs.OQuotations)]
        [ValidValue("ORDR", "oOrders", AdrDocs.OOrders)]
        public ValueColumn<AdrDocs> AdrDoc
        {
            get
            {
                return _adrDoc;
            }
            set
            {
                UpdateColumn(ref _adrDoc, value);
            }
        }
        private ValueColumn<AdrDocs> _adrDoc;

        /// <summary>
        /// AsDefault is a one-character Char column typed as string and has no [YesNo]. Callers
        /// therefore get the raw text rather than a bool, unlike IfBarcode or ItemFuzzy.
        /// </summary>
        [Column("U_AsDefault", false, false, OdbcType.Char, 1, false, "N", "AsDefault", "0;0;1", 15, false)]
        public ValueColumn<string> AsDefault
        {
            get
            {
                return _asDefault;
            }
            set
            {
                UpdateColumn(ref _asDefault, value);
            }
        }
        private ValueColumn<string> _asDefault;

        [Column("U_CapturePages", false, true, OdbcType.NVarChar, 254, false, null, "CapturePages", "0;0;254", 8, false)]
        public ValueColumn<string> CapturePages
        {
            get
            {
                return _capturePages;
            }
            set
            {
                UpdateColumn(ref _capturePages, value);
            }
        }
        private ValueColumn<string> _capturePages;

        [Column("U_CstmBaseRef", false, true, OdbcType.NVarChar, 50, false, null, "Custom Base Reference Field", "0;0;50", 29, false)]
        public ValueColumn<string> CstmBaseRef
        {
            get
            {
                return _cstmBaseRef;
            }
            set
            {
                UpdateColumn(ref _cstmBaseRef, value);
            }
        }
        private ValueColumn<string> _cstmBaseRef;

        /// <summary>
        /// The column is OdbcType.Int, but its ValidValue codes are written as the strings "0" and
        /// "1". They map to DocDateModes.SAPDefault and DocDateModes.LowestFromBase.
        /// </summary>
        [Column("U_DocDateMode", false, false, OdbcType.Int, 1, false, "0", "Doc Date Mode", "0;0;1", 27, false)]
        [ValidValue("0", "SAPDefault", DocDateModes.SAPDefault)]
        [ValidValue("1", "LowestFromBase", DocDateModes.LowestFromBase)]
        public ValueColumn<DocDateModes> DocDateMode
        {
            get
            {
                return _docDateMode;
            }
            set
            {
                UpdateColumn(ref _docDateMode, value);
            }
        }
        private ValueColumn<DocDateModes> _docDateMode;

        /// <summary>
        /// This column follows the same pattern as DocDateMode: Int storage, with "0" and "1"
        /// mapped to the two DueDateModes members.
        /// </summary>
        [Column("U_DueDateMode", false, false, OdbcType.Int, 1, false, "0", "Due Date Mode", "0;0;1", 28, false)]
        [ValidValue("0", "SAPDefault", DueDateModes.SAPDefault)]
        [ValidValue("1", "EarliestCashDiscount", DueDateModes.EarliestCashDiscount)]
        public ValueColumn<DueDateModes> DueDateMode
        {
            get
            {
                return _dueDateMode;
            }
            set
            {
                UpdateColumn(ref _dueDateMode, value);
            }
        }
        private ValueColumn<DueDateModes> _dueDateMode;

        /// <summary>
        /// [YesNo] on a Char(1) column lets the property be ValueColumn&lt;bool&gt; instead of a
        /// string. The same holds for IfBpCatalog, IfItmMaster, IfMnfctCode, IsActive and
        /// ItemFuzzy.
        /// </summary>
        [Column("U_IfBarcode", false, false, OdbcType.Char, 1, false, "N", "Include Barcode in Fuzzy", "0;0;1", 26, false)]
        [YesNo]
        public ValueColumn<bool> IfBarcode
        {
            get
            {
                return _ifBarcode;
            }
            set
            {
                UpdateColumn(ref _ifBarcode, value);
            }
        }
        private ValueColumn<bool> _ifBarcode;

        [Column("U_IfBpCatalog", false, false, OdbcType.Char, 1, false, "N", "Include Bp Catalog in Fuzzy", "0;0;1", 17, false)]
        [YesNo]
        public ValueColumn<bool> IfBpCatalog
        {
            get
            {
                return _ifBpCatalog;
            }
            set
            {
                UpdateColumn(ref _ifBpCatalog, value);
            }
        }
        private ValueColumn<bool> _ifBpCatalog;

        [Column("U_IfItmMaster", false, false, OdbcType.Char, 1, false, "N", "Include Item Master in Fuzzy", "0;0;1", 18, false)]
        [YesNo]
        public ValueColumn<bool> IfItmMaster
        {
            get
            {
                return _ifItmMaster;
            }
            set
            {
                UpdateColumn(ref _ifItmMaster, value);
            }
        }
        private ValueColumn<bool> _ifItmMaster;

        [Column("U_IfMnfctCode", false, false, OdbcType.Char, 1, false, "N", "Include Manufacturer in Fuzzy", "0;0;1", 25, false)]
        [YesNo]
        public ValueColumn<bool> IfMnfctCode
        {
            get
            {
                return _ifMnfctCode;
            }
            set
            {
                UpdateColumn(ref _ifMnfctCode, value);
            }
        }
        private ValueColumn<bool> _ifMnfctCode;

        /// <summary>
        /// IsActive is the only [YesNo] column declared NVarChar rather than Char. It is also the
        /// only one whose attribute carries "Y" where the other flags carry "N".
        /// </summary>
        [Column("U_IsActive", false, false, OdbcType.NVarChar, 1, false, "Y", "Is Active", "0;0;1", 23, false)]
        [YesNo]
        public ValueColumn<bool> IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                UpdateColumn(ref _isActive, value);
            }
        }
        private ValueColumn<bool> _isActive;

        /// <summary>
        /// IsDefault and IsPurchase, like AsDefault, are one-character string columns without
        /// [YesNo]. Compare them as text, not as bools.
        /// </summary>
        [Column("U_IsDefault", false, false, OdbcType.Char, 1, false, "N", "IsDefault", "0;0;1", 6, false)]
        public ValueColumn<string> IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                UpdateColumn(ref _isDefault, value);
            }
        }
        private ValueColumn<string> _isDefault;

        [Column("U_IsPurchase", false, false, OdbcType.Char, 1, false, "Y", "IsPurchase", "0;0;1", 4, false)]
        public ValueColumn<string> IsPurchase
        {
            get
            {
                return _isPurchase;
            }
            set
            {
                UpdateColumn(ref _isPurchase, value);
            }
        }
        private ValueColumn<string> _isPurchase;

        /// <summary>
        /// ItemExportMode is a plain int with no ValidValue list, so nothing here ties its numbers
        /// to named members.
        /// </summary>
        [Column("U_ItemExportMode", false, false, OdbcType.Int, 4, false, "0", "ItemExportMode", "2;0;10", 19, false)]
        public ValueColumn<int> ItemExportMode
        {
            get
            {
                return _itemExportMode;
            }
            set
            {
                UpdateColumn(ref _itemExportMode, value);
            }
        }
        private ValueColumn<int> _itemExportMode;

        [Column("U_ItemFuzzy", false, false, OdbcType.Char, 1, false, "N", "Use Item Fuzzy Search", "0;0;1", 16, false)]
        [YesNo]
        public ValueColumn<bool> ItemFuzzy
        {
            get
            {
                return _itemFuzzy;
            }
            set
            {
                UpdateColumn(ref _itemFuzzy, value);
            }
        }
        private ValueColumn<bool> _itemFuzzy;

        [Column("U_JrnlMemo", false, true, OdbcType.NVarChar, 50, false, null, "Journal Entry Memo Formattext", "0;0;50", 24, false)]
        public ValueColumn<string> JrnlMemo
        {
            get
            {
                return _jrnlMemo;
            }
            set
            {
                UpdateColumn(ref _jrnlMemo, value);
            }
        }
        private ValueColumn<string> _jrnlMemo;

        /// <summary>
        /// The date and the time are two separate columns, DateTime and short. Code that needs the
        /// full export moment has to read both LastExportDate and LastExportTime.
        /// </summary>
        [Column("U_LastExportDate", false, true, OdbcType.DateTime, 16, false, null, "LastExportDate", "3;0;8", 13, false)]
        public ValueColumn<DateTime> LastExportDate
        {
            get
            {
                return _lastExportDate;
            }
            set
            {
                UpdateColumn(ref _lastExportDate, value);
            }
        }
        private ValueColumn<DateTime> _lastExportDate;

        [Column("U_LastExportTime", false, true, OdbcType.SmallInt, 2, false, null, "LastExportTime", "3;84;6", 14, false)]
        public ValueColumn<short> LastExportTime
        {
            get
            {
                return _lastExportTime;
            }
            set
            {
                UpdateColumn(ref _lastExportTime, value);
            }
        }
        private ValueColumn<short> _lastExportTime;

        /// <summary>
        /// MaxPixelCount, MaxPixelHeight, MaxPixelWidth and MinHorizntlLgt are plain Int columns
        /// with no ValidValue list.
        /// </summary>
        [Column("U_MaxPixelCount", false, false, OdbcType.Int, 4, false, "9", "MaxPixelCount", "2;0;10", 11, false)]
        public ValueColumn<int> MaxPixelCount
        {
            get
            {
                return _maxPixelCount;
            }
            set
            {
                UpdateColumn(ref _maxPixelCount, value);
            }
        }
        private ValueColumn<int> _maxPixelCount;

        [Column("U_MaxPixelHeight", false, false, OdbcType.Int, 4, false, "3", "MaxPixelHeight", "2;0;10", 10, false)]
        public ValueColumn<int> MaxPixelHeight
        {
            get
            {
                return _maxPixelHeight;
            }
            set
            {
                UpdateColumn(ref _maxPixelHeight, value);
            }
        }
        private ValueColumn<int> _maxPixelHeight;

        [Column("U_MaxPixelWidth", false, false, OdbcType.Int, 4, false, "3", "MaxPixelWidth", "2;0;10", 9, false)]
        public ValueColumn<int> MaxPixelWidth
        {
            get
            {
                return _maxPixelWidth;
            }
            set
            {
                UpdateColumn(ref _maxPixelWidth, value);
            }
        }
        private ValueColumn<int> _maxPixelWidth;

        [Column("U_MinHorizntlLgt", false, false, OdbcType.Int, 4, false, "0", "MinHorizntlLgt", "2;0;10", 12, false)]
        public ValueColumn<int> MinHorizntlLgt
        {
            get
            {
                return _minHorizntlLgt;
            }
            set
            {
                UpdateColumn(ref _minHorizntlLgt, value);
            }
        }
        private ValueColumn<int> _minHorizntlLgt;

        [Column("U_PackageTyp", false, true, OdbcType.NVarChar, 50, false, null, "PackageTyp", "0;0;50", 3, false)]
        public ValueColumn<string> PackageTyp
        {
            get
            {
                return _packageTyp;
            }
            set
            {
                UpdateColumn(ref _packageTyp, value);
            }
        }
        private ValueColumn<string> _packageTyp;

        /// <summary>
        /// The codes are single letters in a Char(1) column. The attribute's "N" is the code that
        /// maps to ReferenceFields.DocNo.
        /// </summary>
        [Column("U_ReferenceField", false, false, OdbcType.Char, 1, false, "N", "ADR Reference field in Base", "0;0;1", 8, false)]
        [ValidValue("L", "Custom Line Field", ReferenceFields.CustomLineField)]
        [ValidValue("N", "Doc. No.", ReferenceFields.DocNo)]
        [ValidValue("R", "Vendor Ref. No.", ReferenceFields.VendorRefNo)]
        [ValidValue("U", "User defined Field.", ReferenceFields.UserDefinedField)]
        public ValueColumn<ReferenceFields> ReferenceField
        {
            get
            {
                return _referenceField;
            }
            set
            {
                UpdateColumn(ref _referenceField, value);
            }
        }
        private ValueColumn<ReferenceFields> _referenceField;

        /// <summary>
        /// The column is Int, with codes "0" through "4" mapped to the five SapRecTyps members in
        /// order.
        /// </summary>
        [Column("U_SapRecTyp", false, false, OdbcType.Int, 10, false, "0", "Sap Recognition Type", "0;0;10", 22, false)]
        [ValidValue("0", "None", SapRecTyps.None)]
        [ValidValue("1", "Invoice", SapRecTyps.Invoice)]
        [ValidValue("2", "PaymentAdvice", SapRecTyps.PaymentAdvice)]
        [ValidValue("3", "PurchaseOrder", SapRecTyps.PurchaseOrder)]
        [ValidValue("4", "BusinessCard", SapRecTyps.BusinessCard)]
        public ValueColumn<SapRecTyps> SapRecTyp
        {
            get
            {
                return _sapRecTyp;
            }
            set
            {
                UpdateColumn(ref _sapRecTyp, value);
            }
        }
        private ValueColumn<SapRecTyps> _sapRecTyp;

        /// <summary>
        /// The target type is stored as text in NVarChar(10), although the codes are numbers,
        /// including "-1" for OcrDocType. A stored value such as "16" matches none of these
        /// entries.
        /// </summary>
        [Column("U_TrgObjTyp", false, true, OdbcType.NVarChar, 10, false, null, "TrgObjTyp", "0;0;10", 5, false)]
        [ValidValue("-1", "OcrDocType", TrgObjTyps.OcrDocType)]
        [ValidValue("13", "oInvoices", TrgObjTyps.OInvoices)]
        [ValidValue("14", "oCreditNotes", TrgObjTyps.OCreditNotes)]
        [ValidValue("15", "oDeliveryNote", TrgObjTyps.ODeliveryNote)]
        [ValidValue("17", "oOrders", TrgObjTyps.OOrders)]
        [ValidValue("18", "oPurchaseInvoices", TrgObjTyps.OPurchaseInvoices)]
        [ValidValue("19", "oPurchaseCreditNotes", TrgObjTyps.OPurchaseCreditNotes)]
        [ValidValue("20", "oPurchaseDeliveryNotes", TrgObjTyps.OPurchaseDeliveryNotes)]
        [ValidValue("22", "oPurchaseOrders", TrgObjTyps.OPurchaseOrders)]
        [ValidValue("24", "oIncomingPayments", TrgObjTyps.OIncomingPayments)]
        [ValidValue("46", "oVendorPayments", TrgObjTyps.OVendorPayments)]
        public ValueColumn<TrgObjTyps> TrgObjTyp
        {
            get
            {
                return _trgObjTyp;
            }
            set
            {
                UpdateColumn(ref _trgObjTyp, value);
            }
        }
        private ValueColumn<TrgObjTyps> _trgObjTyp;

        [Column("U_UserCodeOwner", false, true, OdbcType.NVarChar, 128, false, null, "User Code Owner", "0;0;128", 20, false)]
        public ValueColumn<string> UserCodeOwner
        {
            get
            {
                return _userCodeOwner;
            }
            set
            {
                UpdateColumn(ref _userCodeOwner, value);
            }
        }
        private ValueColumn<string> _userCodeOwner;

        [Column("U_UserGrpOwner", false, true, OdbcType.Int, 4, false, null, "User Group Owner", "2;0;10", 21, false)]
        public ValueColumn<int> UserGrpOwner
        {
            get
            {
                return _userGrpOwner;
            }
            set
            {
                UpdateColumn(ref _userGrpOwner, value);
            }
        }
        private ValueColumn<int> _userGrpOwner;

        [Column("U_VerticalLineRmvl", false, true, OdbcType.Int, 4, false, null, "VerticalLineRmvl", "2;0;10", 7, false)]
        public ValueColumn<int> VerticalLineRmvl
        {
            get
            {
                return _verticalLineRmvl;
            }
            set
            {
                UpdateColumn(ref _verticalLineRmvl, value);
            }
        }
        private ValueColumn<int> _verticalLineRmvl;

        /// <summary>
        /// The constructor binds every ValueColumn field to its Column metadata before any property
        /// is read or written. A field left out of this list stays unbound.
        /// </summary>
        public ADRPROFILESRow()
        {
            // The lookup is keyed by property name, so "S_Code" must equal the property's name
            // exactly. Renaming a property without changing its string here makes the dictionary
            // indexer throw KeyNotFoundException when the row is constructed.
            ReadOnlyDictionary<String, Column> cols = GetPropertyColumns();
            SetColumn(ref _s_Code, cols["S_Code"]);
            SetColumn(ref _s_Name, cols["S_Name"]);
            SetColumn(ref _adrDoc, cols["AdrDoc"]);
            SetColumn(ref _asDefault, cols["AsDefault"]);
            SetColumn(ref _capturePages, cols["CapturePages"]);
            SetColumn(ref _cstmBaseRef, cols["CstmBaseRef"]);
            SetColumn(ref _docDateMode, cols["DocDateMode"]);
            SetColumn(ref _dueDateMode, cols["DueDateMode"]);
            SetColumn(ref _ifBarcode, cols["IfBarcode"]);
            SetColumn(ref _ifBpCatalog, cols["IfBpCatalog"]);
            SetColumn(ref _ifItmMaster, cols["IfItmMaster"]);
            SetColumn(ref _ifMnfctCode, cols["IfMnfctCode"]);
            SetColumn(ref _isActive, cols["IsActive"]);
            SetColumn(ref _isDefault, cols["IsDefault"]);
            SetColumn(ref _isPurchase, cols["IsPurchase"]);
            SetColumn(ref _itemExportMode, cols["ItemExportMode"]);
            SetColumn(ref _itemFuzzy, cols["ItemFuzzy"]);
            SetColumn(ref _jrnlMemo, cols["JrnlMemo"]);
            SetColumn(ref _lastExportDate, cols["LastExportDate"]);
            SetColumn(ref _lastExportTime, cols["LastExportTime"]);
            SetColumn(ref _maxPixelCount, cols["MaxPixelCount"]);
            SetColumn(ref _maxPixelHeight, cols["MaxPixelHeight"]);
            SetColumn(ref _maxPixelWidth, cols["MaxPixelWidth"]);
            SetColumn(ref _minHorizntlLgt, cols["MinHorizntlLgt"]);
            SetColumn(ref _packageTyp, cols["PackageTyp"]);
            SetColumn(ref _referenceField, cols["ReferenceField"]);
            SetColumn(ref _sapRecTyp, cols["SapRecTyp"]);
            SetColumn(ref _trgObjTyp, cols["TrgObjTyp"]);
            SetColumn(ref _userCodeOwner, cols["UserCodeOwner"]);
            SetColumn(ref _userGrpOwner, cols["UserGrpOwner"]);
            SetColumn(ref _verticalLineRmvl, cols["VerticalLineRmvl"]);
        }

        /// <summary>
        /// Refreshes each bound field from the supplied dictionary, one call per column. The flag
        /// is passed through unchanged to say whether the values come from the database. A column
        /// missing from this list is never loaded by this method.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<String, Object> values, Boolean valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _adrDoc, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _asDefault, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _capturePages, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cstmBaseRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDateMode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dueDateMode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ifBarcode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ifBpCatalog, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ifItmMaster, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ifMnfctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isActive, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isDefault, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _isPurchase, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemExportMode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemFuzzy, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _jrnlMemo, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lastExportDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lastExportTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maxPixelCount, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maxPixelHeight, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maxPixelWidth, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _minHorizntlLgt, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _packageTyp, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _referenceField, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapRecTyp, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _trgObjTyp, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userCodeOwner, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userGrpOwner, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _verticalLineRmvl, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call by adding every column's metadata and current
        /// value. A column missing from this list is left out of what callers receive.
        /// </summary>
        internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
        {
            var dictionary = new Dictionary<String, (Column column, Object value)>();
            AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _adrDoc, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _asDefault, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _capturePages, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _cstmBaseRef, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _docDateMode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _dueDateMode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ifBarcode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ifBpCatalog, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ifItmMaster, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ifMnfctCode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _isActive, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _isDefault, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _isPurchase, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _itemExportMode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _itemFuzzy, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _jrnlMemo, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lastExportDate, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lastExportTime, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _maxPixelCount, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _maxPixelHeight, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _maxPixelWidth, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _minHorizntlLgt, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _packageTyp, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _referenceField, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _sapRecTyp, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _trgObjTyp, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _userCodeOwner, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _userGrpOwner, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _verticalLineRmvl, dictionary, valuesAreDbValues);

            return dictionary;
        }

        /// <summary>
        /// The new modifier hides the base Clone, so callers holding an ADRPROFILESRow get a typed
        /// copy from the generic Clone&lt;ADRPROFILESRow&gt; without a cast.
        /// </summary>
        public new ADRPROFILESRow Clone()
        {
            return Clone<ADRPROFILESRow>(this);
        }

        /// <summary>
        /// The returned name array has one entry, in the same order as GetPrimaryKeys, so index 0
        /// pairs the key column name with _s_Code.Value.
        /// </summary>
        public override String[] GetPrimaryKeyColumns()
        {
            return new[] {ADRPROFILES.S_Code};
        }
        public override String[] GetPrimaryKeys()
        {
            return new[] {_s_Code.Value};
        }

        /// <summary>
        /// Returns a Result instead of throwing. Bad input and exceptions both come back as
        /// failures.
        /// </summary>
        public override Result SetPrimaryKeys(params String[] keys)
        {
            // Exactly one key is required. SetPrimaryKeys("A", "B") and SetPrimaryKeys() (an empty
            // array) both return "Invalid set of keys" without touching _s_Code.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            // Any exception from UpdateColumn is turned into a failed Result with the message
            // "Unable to set all keys".
            try
            {
                UpdateColumn(ref _s_Code, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }


            return Result.SuccessResult;
        }

        /// <summary>
        /// The count is fixed at 1 and must stay equal to the length of the arrays returned by
        /// GetPrimaryKeyColumns and GetPrimaryKeys.
        /// </summary>
        public override Int32 GetPrimaryKeyCount()
        {
            return 1;
        }
        /// <summary>
        /// Returns false. The row keeps Name in its own S_Name column beside Code.
        /// </summary>
        public Boolean UsesCodeAsName()
        {
            return false;
        }
    }
}
