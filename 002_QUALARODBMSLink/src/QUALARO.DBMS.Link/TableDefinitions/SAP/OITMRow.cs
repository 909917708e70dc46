/*
 * Maps one row of the OITM item table onto typed ValueColumn fields and exposes each field as a
 * property that carries Column metadata. The constructor gets every field's column definition from
 * GetPropertyColumns and binds it with SetColumn. UpdateColumnValues then fills the fields from a
 * name-keyed dictionary, and GetColumnValues turns them back into such a dictionary. ItemCode is
 * the single primary key. Several fixed columns are also exposed through the customer, date,
 * document-number, reference and update-date and update-time interfaces. Each column is listed by
 * hand in five places: the fields, the properties, the constructor and both overrides, so adding
 * one means touching all of them.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The Table attribute names the table "OITM" and passes a caption, five positional booleans
    /// and the ColumnsOnly modification permission, so their order must match the attribute's
    /// constructor.
    /// </summary>
    [Table(
        "OITM", "Artikelstammdaten / Item Master Data (oItems)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OITMRow : OITM, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
    {
        #region Backing Fields
        /// <summary>
        /// Each backing field wraps one database column. Property setters replace it through
        /// UpdateColumn, and the constructor binds it to its column definition before any value is
        /// read or written.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<global::System.DateTime> _createDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<string> _frgnName;
        private ValueColumn<string> _itemCode;
        private ValueColumn<string> _itemName;
        private ValueColumn<bool> _prchseItem;
        private ValueColumn<decimal> _purFactor1;
        private ValueColumn<decimal> _purFactor2;
        private ValueColumn<decimal> _purFactor3;
        private ValueColumn<decimal> _purFactor4;
        private ValueColumn<decimal> _salFactor1;
        private ValueColumn<decimal> _salFactor2;
        private ValueColumn<decimal> _salFactor3;
        private ValueColumn<decimal> _salFactor4;
        private ValueColumn<bool> _sellItem;
        /// <summary>
        /// The fields from here to _cKSDMSPRINTGUID back the user-defined columns whose database
        /// names start with "U_". Their column definitions are found by property name rather than
        /// by an OITM constant.
        /// </summary>
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<decimal> _qualaRo_PrFctr1;
        private ValueColumn<decimal> _qualaRo_PrFctr2;
        private ValueColumn<decimal> _qualaRo_SlFctr1;
        private ValueColumn<decimal> _qualaRo_SlFctr2;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<int> _ugpEntry;
        private ValueColumn<global::System.DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        #endregion Backing Fields
        #region Colum Properties
        /// <summary>
        /// CardCode is captioned "Preferred Vendor", yet the ICustomerColumn members below read and
        /// write this same field, so a caller asking for the customer gets this value.
        /// </summary>
        [Column(
            OITM.CardCode
            , false
            , true
            , OdbcType.NVarChar
            , 15
            , true
            , null
            , "Preferred Vendor"
            , null
            , 18
            , false)]
        public ValueColumn<string> CardCode { get => this._cardCode; set => UpdateColumn(ref this._cardCode, value); }
        /// <summary>
        /// CreateDate, captioned "Production Date", is the column the IDateColumn members map to.
        /// </summary>
        [Column(
            OITM.CreateDate
            , false
            , true
            , OdbcType.DateTime
            , 16
            , true
            , null
            , "Production Date"
            , null
            , 165
            , false)]
        public ValueColumn<DateTime> CreateDate { get => this._createDate; set => UpdateColumn(ref this._createDate, value); }
        /// <summary>
        /// DocEntry is an Int column of size 4 but is not part of the primary key, because rows are
        /// keyed by ItemCode alone.
        /// </summary>
        [Column(
            OITM.DocEntry
            , false
            , true
            , OdbcType.Int
            , 4
            , true
            , null
            , "Internal Number"
            , null
            , 201
            , false)]
        public ValueColumn<int> DocEntry { get => this._docEntry; set => UpdateColumn(ref this._docEntry, value); }
        /// <summary>
        /// FrgnName and ItemName share NVarChar length 100, while ItemCode allows 50 characters and
        /// CardCode 15.
        /// </summary>
        [Column(
            OITM.FrgnName
            , false
            , true
            , OdbcType.NVarChar
            , 100
            , true
            , null
            , "Description in Foreign Lang."
            , null
            , 2
            , false)]
        public ValueColumn<string> FrgnName { get => this._frgnName; set => UpdateColumn(ref this._frgnName, value); }
        /// <summary>
        /// ItemCode is the only column in this class whose second attribute argument is true, and
        /// it is the one column named by GetPrimaryKeyColumns. It is also the document-number
        /// column for IDocNumColumn.
        /// </summary>
        [Column(
            OITM.ItemCode
            , true
            , false
            , OdbcType.NVarChar
            , 50
            , true
            , null
            , "Item No."
            , null
            , 0
            , false)]
        public ValueColumn<string> ItemCode { get => this._itemCode; set => UpdateColumn(ref this._itemCode, value); }
        /// <summary>
        /// ItemName doubles as the reference column through the IReferenceColumn members below.
        /// </summary>
        [Column(
            OITM.ItemName
            , false
            , true
            , OdbcType.NVarChar
            , 100
            , true
            , null
            , "Item Description"
            , null
            , 1
            , false)]
        public ValueColumn<string> ItemName { get => this._itemName; set => UpdateColumn(ref this._itemName, value); }
        /// <summary>
        /// A bool property stored in a one-character NVarChar column with default "Y"; the YesNo
        /// attribute marks this pairing.
        /// </summary>
        [YesNo]
        [Column(
            OITM.PrchseItem
            , false
            , true
            , OdbcType.NVarChar
            , 1
            , true
            , "Y"
            , "Purchase Item [Yes/No]"
            , null
            , 8
            , false)]
        public ValueColumn<bool> PrchseItem { get => this._prchseItem; set => UpdateColumn(ref this._prchseItem, value); }
        /// <summary>
        /// The four purchase factors and the four sales factors below share Decimal size 21 and
        /// differ only in name, caption and the tenth argument, for example 172 to 175 here and 168
        /// to 171 for sales.
        /// </summary>
        [Column(
            OITM.PurFactor1
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Purchasing Factor 1"
            , null
            , 172
            , false)]
        public ValueColumn<decimal> PurFactor1 { get => this._purFactor1; set => UpdateColumn(ref this._purFactor1, value); }
        [Column(
            OITM.PurFactor2
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Purchasing Factor 2"
            , null
            , 173
            , false)]
        public ValueColumn<decimal> PurFactor2 { get => this._purFactor2; set => UpdateColumn(ref this._purFactor2, value); }
        [Column(
            OITM.PurFactor3
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Purchasing Factor 3"
            , null
            , 174
            , false)]
        public ValueColumn<decimal> PurFactor3 { get => this._purFactor3; set => UpdateColumn(ref this._purFactor3, value); }
        [Column(
            OITM.PurFactor4
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Purchasing Factor 4"
            , null
            , 175
            , false)]
        public ValueColumn<decimal> PurFactor4 { get => this._purFactor4; set => UpdateColumn(ref this._purFactor4, value); }
        [Column(
            OITM.SalFactor1
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Sales Factor 1"
            , null
            , 168
            , false)]
        public ValueColumn<decimal> SalFactor1 { get => this._salFactor1; set => UpdateColumn(ref this._salFactor1, value); }
        [Column(
            OITM.SalFactor2
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Sales Factor 2"
            , null
            , 169
            , false)]
        public ValueColumn<decimal> SalFactor2 { get => this._salFactor2; set => UpdateColumn(ref this._salFactor2, value); }
        [Column(
            OITM.SalFactor3
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Sales Factor 3"
            , null
            , 170
            , false)]
        public ValueColumn<decimal> SalFactor3 { get => this._salFactor3; set => UpdateColumn(ref this._salFactor3, value); }
        [Column(
            OITM.SalFactor4
            , false
            , true
            , OdbcType.Decimal
            , 21
            , true
            , null
            , "Sales Factor 4"
            , null
            , 171
            , false)]
        public ValueColumn<decimal> SalFactor4 { get => this._salFactor4; set => UpdateColumn(ref this._salFactor4, value); }
        /// <summary>
        /// SellItem follows the same bool-over-one-character pattern as PrchseItem, also with
        /// default "Y".
        /// </summary>
        [YesNo]
        [Column(
            OITM.SellItem
            , false
            , true
            , OdbcType.NVarChar
            , 1
            , true
            , "Y"
            , "Sales Item [Yes/No]"
            , null
            , 9
            , false)]
        public ValueColumn<bool> SellItem { get => this._sellItem; set => UpdateColumn(ref this._sellItem, value); }
        /// <summary>
        /// User-defined columns pass their database name as a string literal and set the sixth
        /// argument to false where standard columns pass true. They also fill the ninth argument
        /// with a string that standard columns leave null.
        /// </summary>
        [Column(
            "U_QUALARO_BarcodeID"
            , false
            , true
            , OdbcType.NVarChar
            , 50
            , false
            , null
            , "QUALARO.DMS Barcode Id"
            , "0;0;50"
            , 315
            , false)]
        public ValueColumn<string> QUALARO_BarcodeID { get => this._qualaRo_BarcodeID; set => UpdateColumn(ref this._qualaRo_BarcodeID, value); }
        /// <summary>
        /// The four QUALARO factor columns are the only ones with both the second and third
        /// arguments false, and each carries the default text "1" and the same "4;81;16" string.
        /// </summary>
        [Column(
            "U_QUALARO_PrFctr1"
            , false
            , false
            , OdbcType.Decimal
            , 16
            , false
            , "1"
            , "QUALARO.DMS Purchase Factor 1"
            , "4;81;16"
            , 316
            , false)]
        public ValueColumn<decimal> QUALARO_PrFctr1 { get => this._qualaRo_PrFctr1; set => UpdateColumn(ref this._qualaRo_PrFctr1, value); }
        [Column(
            "U_QUALARO_PrFctr2"
            , false
            , false
            , OdbcType.Decimal
            , 16
            , false
            , "1"
            , "QUALARO.DMS Purchase Factor 2"
            , "4;81;16"
            , 317
            , false)]
        public ValueColumn<decimal> QUALARO_PrFctr2 { get => this._qualaRo_PrFctr2; set => UpdateColumn(ref this._qualaRo_PrFctr2, value); }
        [Column(
            "U_QUALARO_SlFctr1"
            , false
            , false
            , OdbcType.Decimal
            , 16
            , false
            , "1"
            , "QUALARO.DMS Sales Factor 1"
            , "4;81;16"
            , 318
            , false)]
        public ValueColumn<decimal> QUALARO_SlFctr1 { get => this._qualaRo_SlFctr1; set => UpdateColumn(ref this._qualaRo_SlFctr1, value); }
        [Column(
            "U_QUALARO_SlFctr2"
            , false
            , false
            , OdbcType.Decimal
            , 16
            , false
            , "1"
            , "QUALARO.DMS Sales Factor 2"
            , "4;81;16"
            , 319
            , false)]
        public ValueColumn<decimal> QUALARO_SlFctr2 { get => this._qualaRo_SlFctr2; set => UpdateColumn(ref this._qualaRo_SlFctr2, value); }
        /// <summary>
        /// The two integer user-defined columns share the "2;0;11" string.
        /// </summary>
        [Column(
            "U_CKSDMSFILEID"
            , false
            , true
            , OdbcType.Int
            , 4
            , false
            , null
            , "QUALARO.DMS File Id"
            , "2;0;11"
            , 313
            , false)]
        public ValueColumn<int> CKSDMSFILEID { get => this._cKSDMSFILEID; set => UpdateColumn(ref this._cKSDMSFILEID, value); }
        [Column(
            "U_CKSDMSID"
            , false
            , true
            , OdbcType.Int
            , 4
            , false
            , null
            , "QUALARO.DMS Id"
            , "2;0;11"
            , 312
            , false)]
        public ValueColumn<int> CKSDMSID { get => this._cKSDMSID; set => UpdateColumn(ref this._cKSDMSID, value); }
        /// <summary>
        /// The print GUID column is NVarChar 36, the length of a GUID in its hyphenated text form.
        /// </summary>
        [Column(
            "U_CKSDMSPRINTGUID"
            , false
            , true
            , OdbcType.NVarChar
            , 36
            , false
            , null
            , "QUALARO.DMS Print GUID"
            , "0;0;36"
            , 314
            , false)]
        public ValueColumn<string> CKSDMSPRINTGUID { get => this._cKSDMSPRINTGUID; set => UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
        [Column(
            OITM.UgpEntry
            , false
            , true
            , OdbcType.Int
            , 4
            , true
            , null
            , "UoM Group"
            , null
            , 260
            , false)]
        public ValueColumn<int> UgpEntry { get => this._ugpEntry; set => UpdateColumn(ref this._ugpEntry, value); }
        /// <summary>
        /// UpdateDate is the column behind the IUpdateDateColumn members.
        /// </summary>
        [Column(
            OITM.UpdateDate
            , false
            , true
            , OdbcType.DateTime
            , 16
            , true
            , null
            , "Date of Update"
            , null
            , 166
            , false)]
        public ValueColumn<DateTime> UpdateDate { get => this._updateDate; set => UpdateColumn(ref this._updateDate, value); }
        /// <summary>
        /// UpdateTS is stored as Int rather than DateTime, which is why the IUpdateTimeColumn
        /// members exchange the update time as an int.
        /// </summary>
        [Column(
            OITM.UpdateTS
            , false
            , true
            , OdbcType.Int
            , 4
            , true
            , null
            , "Update Full Time"
            , null
            , 300
            , false)]
        public ValueColumn<int> UpdateTS { get => this._updateTS; set => UpdateColumn(ref this._updateTS, value); }
        #endregion Colum Properties
        #region Constructors
        public OITMRow()
        {
            // GetPropertyColumns supplies the column definitions that each SetColumn call binds to
            // its field. Standard columns are looked up with OITM constants, while the eight
            // user-defined ones are looked up with nameof of their property, so renaming one of
            // those properties changes its lookup key.
            var ColumnMap = GetPropertyColumns();
            SetColumn(ref this._cardCode, ColumnMap[OITM.CardCode]);
            SetColumn(ref this._createDate, ColumnMap[OITM.CreateDate]);
            SetColumn(ref this._docEntry, ColumnMap[OITM.DocEntry]);
            SetColumn(ref this._frgnName, ColumnMap[OITM.FrgnName]);
            SetColumn(ref this._itemCode, ColumnMap[OITM.ItemCode]);
            SetColumn(ref this._itemName, ColumnMap[OITM.ItemName]);
            SetColumn(ref this._prchseItem, ColumnMap[OITM.PrchseItem]);
            SetColumn(ref this._purFactor1, ColumnMap[OITM.PurFactor1]);
            SetColumn(ref this._purFactor2, ColumnMap[OITM.PurFactor2]);
            SetColumn(ref this._purFactor3, ColumnMap[OITM.PurFactor3]);
            SetColumn(ref this._purFactor4, ColumnMap[OITM.PurFactor4]);
            SetColumn(ref this._salFactor1, ColumnMap[OITM.SalFactor1]);
            SetColumn(ref this._salFactor2, ColumnMap[OITM.SalFactor2]);
            SetColumn(ref this._salFactor3, ColumnMap[OITM.SalFactor3]);
            SetColumn(ref this._salFactor4, ColumnMap[OITM.SalFactor4]);
            SetColumn(ref this._sellItem, ColumnMap[OITM.SellItem]);
            SetColumn(ref this._qualaRo_BarcodeID, ColumnMap[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref this._qualaRo_PrFctr1, ColumnMap[nameof(QUALARO_PrFctr1)]);
            SetColumn(ref this._qualaRo_PrFctr2, ColumnMap[nameof(QUALARO_PrFctr2)]);
            SetColumn(ref this._qualaRo_SlFctr1, ColumnMap[nameof(QUALARO_SlFctr1)]);
            SetColumn(ref this._qualaRo_SlFctr2, ColumnMap[nameof(QUALARO_SlFctr2)]);
            SetColumn(ref this._cKSDMSFILEID, ColumnMap[nameof(CKSDMSFILEID)]);
            SetColumn(ref this._cKSDMSID, ColumnMap[nameof(CKSDMSID)]);
            SetColumn(ref this._cKSDMSPRINTGUID, ColumnMap[nameof(CKSDMSPRINTGUID)]);
            SetColumn(ref this._ugpEntry, ColumnMap[OITM.UgpEntry]);
            SetColumn(ref this._updateDate, ColumnMap[OITM.UpdateDate]);
            SetColumn(ref this._updateTS, ColumnMap[OITM.UpdateTS]);
        }
        #endregion Constructors
        #region Overrides
        /// <summary>
        /// Refreshes the fields from a dictionary of column values, passing valuesAreDbValues
        /// unchanged to each UpdateColumnFromValues call so the base class decides how to treat the
        /// values. Fields are visited in declaration order, and a field left out of this list is
        /// never refreshed by this method.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._createDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._frgnName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._itemCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._itemName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._prchseItem, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._purFactor1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._purFactor2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._purFactor3, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._purFactor4, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._salFactor1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._salFactor2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._salFactor3, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._salFactor4, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._sellItem, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaRo_PrFctr1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaRo_PrFctr2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaRo_SlFctr1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaRo_SlFctr2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._ugpEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._updateTS, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call and lets AddColumnToDictionary add each of the 27
        /// fields in the same order as UpdateColumnValues, so both methods cover the same set of
        /// columns.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var r = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref this._cardCode, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._createDate, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._docEntry, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._frgnName, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._itemCode, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._itemName, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._prchseItem, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._purFactor1, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._purFactor2, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._purFactor3, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._purFactor4, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._salFactor1, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._salFactor2, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._salFactor3, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._salFactor4, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._sellItem, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaRo_BarcodeID, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaRo_PrFctr1, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaRo_PrFctr2, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaRo_SlFctr1, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaRo_SlFctr2, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._cKSDMSFILEID, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._cKSDMSID, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._cKSDMSPRINTGUID, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._ugpEntry, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._updateDate, r, valuesAreDbValues);
            AddColumnToDictionary(ref this._updateTS, r, valuesAreDbValues);
            // The dictionary is local to this call, so the caller gets sole use of it and the row
            // keeps no reference to it.
            return r;
        }
        /// <summary>
        /// Creates a copy of this table row
        /// </summary>
        public OITMRow Clone()
            => Clone<OITMRow>(this);

        /// <summary>
        /// Returns the key column names in the same order in which GetPrimaryKeys returns values
        /// and SetPrimaryKeys expects them. Here that is ItemCode only, matching
        /// GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
            => new string[]
            {
                OITM.ItemCode
            };

        /// <summary>
        /// Reads the current ItemCode value, so the result reflects changes made through the
        /// ItemCode property, SetPrimaryKeys or SetDocNum.
        /// </summary>
        public override string[] GetPrimaryKeys()
            => new string[]
            {
                    _itemCode.Value
            };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. Null or any other count returns a failed Result without
            // touching the row: ["A1","B2"] fails, while ["A1"] writes "A1" into ItemCode.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref this._itemCode, keys[0], false);
            }
            catch (Exception ex)
            {
                // An exception raised while updating the column is caught and returned as a failed
                // Result with the message "Unable to set all keys", so callers receive a Result
                // instead of an exception.
                return ex.AsResult("Unable to set all keys");
            }
            return Globals.Utility.Result.SuccessResult;
        }

        /// <summary>
        /// Hard-coded to 1; it must stay in step with the two key arrays above if the key ever
        /// gains columns.
        /// </summary>
        public override int GetPrimaryKeyCount()
            => 1;
        #endregion Overrides
        #region ICustomerColumn
        /// <summary>
        /// CardCode serves as the customer column. The setter goes through UpdateColumn with the
        /// false flag, like every interface setter in this class.
        /// </summary>
        public string GetCustomerColumn()
            => OITM.CardCode;

        /// <summary>
        /// Reads _cardCode.Value directly rather than going through the CardCode property.
        /// </summary>
        public string GetCustomer()
            => _cardCode.Value;

        public void SetCustomer(string customer)
            => UpdateColumn(ref this._cardCode, customer, false);

        #endregion ICustomerColumn
        #region IDateColumn
        /// <summary>
        /// IDateColumn maps to CreateDate, so GetDate returns the creation value stored in the row.
        /// </summary>
        public string GetDateColumn()
            => OITM.CreateDate;

        public DateTime GetDate()
            => _createDate.Value;

        public void SetDate(DateTime date)
            => UpdateColumn(ref this._createDate, date, false);

        #endregion IDateColumn
        #region IDocNumColumn
        /// <summary>
        /// IDocNumColumn maps to ItemCode, the primary key. SetDocNum therefore changes the same
        /// value that SetPrimaryKeys writes, but without the key-count check or the Result
        /// wrapping.
        /// </summary>
        public string GetDocNumColumn()
            => OITM.ItemCode;

        public string GetDocNum()
            => _itemCode.Value;

        public void SetDocNum(string docNum)
            => UpdateColumn(ref this._itemCode, docNum, false);

        #endregion IDocNumColumn
        #region IReferenceColumn
        /// <summary>
        /// IReferenceColumn maps to ItemName, so GetReference returns the item description text and
        /// SetReference overwrites it.
        /// </summary>
        public string GetReferenceColumn()
            => OITM.ItemName;

        public string GetReference()
            => _itemName.Value;

        public void SetReference(string reference)
            => UpdateColumn(ref this._itemName, reference, false);

        #endregion IReferenceColumn
        #region IUpdateDateColumn
        /// <summary>
        /// IUpdateDateColumn maps to UpdateDate and works with a DateTime value.
        /// </summary>
        public string GetUpdateDateColumn()
            => OITM.UpdateDate;

        public DateTime GetUpdateDate()
            => _updateDate.Value;

        public void SetUpdateDate(DateTime updateDate)
            => UpdateColumn(ref this._updateDate, updateDate, false);

        #endregion IUpdateDateColumn
        #region IUpdateTimeColumn
        /// <summary>
        /// IUpdateTimeColumn maps to the Int column UpdateTS.
        /// </summary>
        public string GetUpdateTimeColumn()
            => OITM.UpdateTS;

        public int GetUpdateTime()
            => _updateTS.Value;

        public void SetUpdateTime(int updateTime)
            => UpdateColumn(ref this._updateTS, updateTime, false);
        #endregion IUpdateTimeColumn
    }
}
