/*
 * Maps a single SAP table row onto typed column objects and declares the column names of a second
 * table. ORCTRow keeps one ValueColumn field per column. Its constructor binds each field to the
 * metadata that GetPropertyColumns returns for the attributed properties. UpdateColumnValues loads
 * those fields from a value dictionary, GetColumnValues reads them back out, and the primary-key
 * methods work through DocEntry alone. The interface members let generic code reach contact,
 * customer, date, document number, draft, reference, update and tax columns by role, without
 * knowing the table. ORDN is an abstract holder of column-name constants and an enum for a derived
 * row type.
 */
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

#region Table definitions
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    #region ORCT definition

    /// <summary>
    /// The table is registered as "ORCT" with the ColumnsOnly modification permission; the other
    /// positional flags are read by the link layer, not by this class.
    /// </summary>
    [TableAttribute("ORCT", "Eingangszahlung / Incoming Payments (oIncomingPayments)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ORCTRow : ORCT, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {
        /// <summary>
        /// Each field backs the property of the same name. A field is only bound, loaded and
        /// exported if it appears in all three lists: the constructor, UpdateColumnValues and
        /// GetColumnValues. Adding a column means adding it to each list and to the properties.
        /// </summary>
        private ValueColumn<string>         _cardCode;
        private ValueColumn<int>            _cntctCode;
        private ValueColumn<string>         _counterRef;
        private ValueColumn<int>            _docEntry;
        private ValueColumn<int>            _docNum;
        private ValueColumn<int>            _draftKey;
        private ValueColumn<DateTime>       _taxDate;
        private ValueColumn<string>         _qualaRo_BarcodeID;
        private ValueColumn<int>            _cKSDMSFILEID;
        private ValueColumn<int>            _cKSDMSID;
        private ValueColumn<string>         _cKSDMSPRINTGUID;
        private ValueColumn<DateTime>       _updateDate;
        private ValueColumn<int>            _updateTS;
        private ValueColumn<decimal>        _vatSum;

        /// <summary>
        /// Property setters go through UpdateColumn with the field by reference, so the base class
        /// can replace the column object rather than the property assigning it directly.
        /// </summary>
        [ColumnAttribute("CardCode", false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 8, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        [ColumnAttribute("CntctCode", false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 47, false)]
        public ValueColumn<int> CntctCode
        {
            get => _cntctCode;
            set => UpdateColumn(ref _cntctCode, value);
        }

        [ColumnAttribute("CounterRef", false, true, OdbcType.NVarChar, 8, true, null, "Counter Reference", null, 38, false)]
        public ValueColumn<string> CounterRef
        {
            get => _counterRef;
            set => UpdateColumn(ref _counterRef, value);
        }

        [ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        [ColumnAttribute("DocNum", false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }

        [ColumnAttribute("DraftKey", false, true, OdbcType.Int, 4, true, null, "Payment Draft Internal ID", null, 169, false)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        [ColumnAttribute("TaxDate", false, true, OdbcType.DateTime, 16, true, null, "Document Date", null, 60, false)]
        public ValueColumn<DateTime> TaxDate
        {
            get => _taxDate;
            set => UpdateColumn(ref _taxDate, value);
        }

        /// <summary>
        /// The four U_ columns are user-defined fields. Unlike the built-in columns, their names
        /// carry the U_ prefix in the database but not in the property name.
        /// </summary>
        [ColumnAttribute("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 184, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        [ColumnAttribute("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 182, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [ColumnAttribute("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 181, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [ColumnAttribute("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 183, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        [ColumnAttribute("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 57, false)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        [ColumnAttribute("UpdateTS", false, true, OdbcType.Int, 4, true, null, "UpdateTS", null, 176, false)]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }

        [ColumnAttribute("VatSum", false, true, OdbcType.Decimal, 21, true, null, "Tax Amount", null, 70, false)]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }

        /// <summary>
        /// GetPropertyColumns is called once, and its result is indexed per field. A key missing
        /// from that dictionary throws from the indexer, so every listed field must have a matching
        /// attributed property.
        /// </summary>
        public ORCTRow()
        {
            var propertyColumns = GetPropertyColumns();
            SetColumn(ref _cardCode, propertyColumns[ORCT.CardCode]);
            SetColumn(ref _cntctCode, propertyColumns[ORCT.CntctCode]);
            SetColumn(ref _counterRef, propertyColumns[ORCT.CounterRef]);
            SetColumn(ref _docEntry, propertyColumns[ORCT.DocEntry]);
            SetColumn(ref _docNum, propertyColumns[ORCT.DocNum]);
            SetColumn(ref _draftKey, propertyColumns[ORCT.DraftKey]);
            SetColumn(ref _taxDate, propertyColumns[ORCT.TaxDate]);
            // For the four user-defined columns the lookup key is the property name produced by
            // nameof (for example "QUALARO_BarcodeID"), not the database name
            // "U_QUALARO_BarcodeID". Renaming one of these properties changes its key.
            SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
            SetColumn(ref _updateDate, propertyColumns[ORCT.UpdateDate]);
            SetColumn(ref _updateTS, propertyColumns[ORCT.UpdateTS]);
            SetColumn(ref _vatSum, propertyColumns[ORCT.VatSum]);
        }

        /// <summary>
        /// Passes the same dictionary and the valuesAreDbValues flag to every field in turn. The
        /// flag tells UpdateColumnFromValues whether the incoming values are raw database values or
        /// application values.
        /// </summary>
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _counterRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _taxDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, with one AddColumnToDictionary step per field.
        /// The valuesAreDbValues flag chooses whether each stored value is exported in database
        /// form.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // The tuple element names here (ColumnDefinition, Value) differ from the return type's
            // (column, value). Tuple names do not affect the conversion, so callers see column and
            // value.
            var result = new System.Collections.Generic.Dictionary<string, (Column ColumnDefinition, object Value)>();
            AddColumnToDictionary(ref _cardCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _counterRef, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, result, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, result, valuesAreDbValues);
            AddColumnToDictionary(ref _taxDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, result, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, result, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, result, valuesAreDbValues);
            return result;
        }

        /// <summary>
        /// Delegates to the generic base helper, so the copy is typed as ORCTRow without a cast at
        /// the call site.
        /// </summary>
        public ORCTRow Clone() => TableDefinitionBase.Clone<ORCTRow>(this);
        /// <summary>
        /// DocEntry is the single key column. GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount
        /// all assume exactly one entry in the same order.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { ORCT.DocEntry };
        public override string[] GetPrimaryKeys()
        {
            // The int key is returned as text, so an entry of 17 yields the array { "17" }.
            return new string[] { _docEntry.Value.ToString() };
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, or any length other than one, is rejected before any column is
            // touched. For example, ("1", "2") fails with "Invalid set of keys".
            if (keys is null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The key arrives as a string and is passed as an application value, leaving the
                // conversion to the int column to UpdateColumn.
                UpdateColumn(ref _docEntry, keys[0], valueIsDbValue: false);
            }
            catch (System.Exception systemException)
            {
                // Any exception from the conversion is turned into a failed Result instead of
                // propagating, so callers only need to inspect the returned Result.
                return systemException.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Must stay equal to the length of the arrays returned by GetPrimaryKeyColumns and
        /// GetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        #region Interface implementations

        /// <summary>
        /// Interface implementation: IContactColumn
        /// </summary>
        public string GetContactColumn() => ORCT.CntctCode;

        /// <summary>
        /// Interface implementation: IContactColumn
        /// </summary>
        public int GetContact() => _cntctCode.Value;

        /// <summary>
        /// Interface implementation: IContactColumn
        /// </summary>
        public void SetContact(int contact)
        {
            // Setters in this region all pass valueIsDbValue: false, treating the argument as an
            // application value and routing it through UpdateColumn like the property setters.
            UpdateColumn(ref _cntctCode, contact, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: ICustomerColumn
        /// </summary>
        public string GetCustomerColumn() => ORCT.CardCode;

        /// <summary>
        /// Interface implementation: ICustomerColumn
        /// </summary>
        public string GetCustomer() => _cardCode.Value;

        /// <summary>
        /// Interface implementation: ICustomerColumn
        /// </summary>
        public void SetCustomer(string customer)
        {
            // The customer role is served by CardCode, the column also named by GetCustomerColumn.
            UpdateColumn(ref _cardCode, customer, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IDateColumn
        /// </summary>
        public string GetDateColumn() => ORCT.TaxDate;

        /// <summary>
        /// Interface implementation: IDateColumn
        /// </summary>
        public DateTime GetDate() => _taxDate.Value;

        /// <summary>
        /// Interface implementation: IDateColumn
        /// </summary>
        public void SetDate(DateTime date)
        {
            // The date role for this table is TaxDate. Generic code calling GetDateColumn
            // therefore filters and sorts on TaxDate.
            UpdateColumn(ref _taxDate, date, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IDocNumColumn
        /// </summary>
        public string GetDocNumColumn() => ORCT.DocNum;

        /// <summary>
        /// Interface implementation: IDocNumColumn
        /// </summary>
        public string GetDocNum() => _docNum.Value.ToString();

        /// <summary>
        /// Interface implementation: IDocNumColumn
        /// </summary>
        public void SetDocNum(string docNum)
        {
            // DocNum is an int column, but this interface exchanges it as a string. The string
            // goes to UpdateColumn unconverted, and no exception is caught here, unlike in
            // SetPrimaryKeys.
            UpdateColumn(ref _docNum, docNum, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IDraftKeyColumn
        /// </summary>
        public string GetDraftKeyColumn() => ORCT.DraftKey;

        /// <summary>
        /// Interface implementation: IDraftKeyColumn
        /// </summary>
        public int GetDraftKey() => _draftKey.Value;

        /// <summary>
        /// Interface implementation: IDraftKeyColumn
        /// </summary>
        public void SetDraftKey(int draftKey)
        {
            // The draft role is served by the DraftKey column, named by GetDraftKeyColumn.
            UpdateColumn(ref _draftKey, draftKey, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IReferenceColumn
        /// </summary>
        public string GetReferenceColumn() => ORCT.CounterRef;

        /// <summary>
        /// Interface implementation: IReferenceColumn
        /// </summary>
        public string GetReference() => _counterRef.Value;

        /// <summary>
        /// Interface implementation: IReferenceColumn
        /// </summary>
        public void SetReference(string reference)
        {
            // The reference role is served by CounterRef, whose attribute gives it a length of 8.
            UpdateColumn(ref _counterRef, reference, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IUpdateDateColumn
        /// </summary>
        public string GetUpdateDateColumn() => ORCT.UpdateDate;

        /// <summary>
        /// Interface implementation: IUpdateDateColumn
        /// </summary>
        public DateTime GetUpdateDate() => _updateDate.Value;

        /// <summary>
        /// Interface implementation: IUpdateDateColumn
        /// </summary>
        public void SetUpdateDate(DateTime updateDate)
        {
            // UpdateDate holds only the date part of the change stamp. The time part is held
            // separately in UpdateTS through the IUpdateTimeColumn members below.
            UpdateColumn(ref _updateDate, updateDate, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IUpdateTimeColumn
        /// </summary>
        public string GetUpdateTimeColumn() => ORCT.UpdateTS;

        /// <summary>
        /// Interface implementation: IUpdateTimeColumn
        /// </summary>
        public int GetUpdateTime() => _updateTS.Value;

        /// <summary>
        /// Interface implementation: IUpdateTimeColumn
        /// </summary>
        public void SetUpdateTime(int updateTime)
        {
            // The update time is kept as an int in UpdateTS, not as a DateTime. Callers that
            // combine it with GetUpdateDate must interpret the integer themselves.
            UpdateColumn(ref _updateTS, updateTime, valueIsDbValue: false);
        }

        /// <summary>
        /// Interface implementation: IVatColumn
        /// </summary>
        public string GetVatColumn() => ORCT.VatSum;

        /// <summary>
        /// Interface implementation: IVatColumn
        /// </summary>
        public decimal GetVat() => _vatSum.Value;

        /// <summary>
        /// Interface implementation: IVatColumn
        /// </summary>
        public void SetVat(decimal vat)
        {
            // The tax role maps to VatSum, a decimal column, so the amount is kept as decimal end
            // to end.
            UpdateColumn(ref _vatSum, vat, valueIsDbValue: false);
        }
        #endregion Interface implementations
    }
    #endregion ORCT definition

    #region ORDN definition

    /// <summary>
    /// Holds column names only, with no fields or column logic. The protected constructor means it
    /// can only be used as the base of a derived row class.
    /// </summary>
    public abstract class ORDN: TableDefinitionBase
    {
        #region Constants
        /// <summary>
        /// Each constant is the database column name, used as the key when a derived row looks up
        /// columns and names them in interface methods. The user-defined fields keep their U_
        /// prefix here.
        /// </summary>
        public const string TableName = "ORDN";
        public const string CardCode = "CardCode";
        public const string CntctCode = "CntctCode";
        public const string DocDate = "DocDate";
        public const string DocEntry = "DocEntry";
        public const string DocNum = "DocNum";
        public const string DraftKey = "draftKey";
        public const string NumAtCard = "NumAtCard";
        public const string OwnerCode = "OwnerCode";
        public const string Project = "Project";
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        public const string UpdateDate = "UpdateDate";
        public const string UpdateTS = "UpdateTS";
        public const string VatSum = "VatSum";

        #endregion
        #region Enums

        /// <summary>
        /// The underlying type is int, with explicit values, so a stored integer converts directly
        /// to a member. For example, 4 becomes Yes and 0 becomes BPDefault.
        /// </summary>
        public enum QUALARO_Send_eINVs : int
        {
            BPDefault = 0,
            Yes_GenerateNew = 1,
            No = 2,
            No_Sent = 3,
            Yes = 4
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is empty because all state lives in the derived row class and in
        /// TableDefinitionBase.
        /// </summary>
        protected ORDN() { }
        #endregion Constructor
    }
    #endregion ORDN definition
}

#endregion Table definitions
