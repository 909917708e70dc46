/*
 * Maps rows of the OQUT table to a typed object. Each of its 23 columns lives in a ValueColumn
 * field, is described for the data layer by a Column attribute on its property, and is written
 * through UpdateColumn. The constructor binds every field to its column metadata from
 * GetPropertyColumns. After that, UpdateColumnValues loads values from a dictionary and
 * GetColumnValues reads them back out in the same field order. DocEntry is the single primary key
 * and is exchanged as a string by the key methods. The interface accessors at the end expose the
 * contact, customer, date, number, draft, reference, update stamp and tax columns to code that
 * works with any table implementing those interfaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The attribute flags declare OQUT rows as selectable and updatable but neither insertable nor
    /// deletable, with the modification permission set to ColumnsOnly.
    /// </summary>
    [Table("OQUT",
            description: "Angebot / Sales Quotation (oQuotations)",
            canInsert: false, canSelect: true,
            canUpdate: true, canDelete: false,
            modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OQUTRow : OQUT,
                           IContactColumn,
                           ICustomerColumn,
                           IDateColumn,
                           IDocNumColumn,
                           IDraftKeyColumn,
                           IReferenceColumn,
                           IUpdateDateColumn,
                           IUpdateTimeColumn,
                           IVatColumn
    {
        /// <summary>
        /// Each field backs one column property, and the constructor, UpdateColumnValues and
        /// GetColumnValues each list every field by hand. A new column therefore needs a field, a
        /// property and an entry in all three of those methods, or it is left unbound, unloaded or
        /// unreported in the one that misses it.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<string> _docCur;
        private ValueColumn<DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        private ValueColumn<decimal> _docRate;
        private ValueColumn<decimal> _docTotal;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<int> _ownerCode;
        private ValueColumn<string> _project;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        /// <summary>
        /// This field is typed with the enum OQUT.QUALARO_Send_eINVs rather than string; the
        /// ValidValue attributes on its property pair each enum member with the code stored for it.
        /// </summary>
        private ValueColumn<OQUT.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;

        /// <summary>
        /// Every property follows one pattern: the getter returns the backing field and the setter
        /// passes the new value by ref to the two-argument UpdateColumn, so changes go through the
        /// base class and never through plain assignment.
        /// </summary>
        [Column(nameof(CardCode),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 15,
                readOnly: true,
                defaultValue: null,
                description: "Customer/Vendor Code",
                b1MetaData: null,
                12)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        [Column(nameof(CntctCode),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: true,
                defaultValue: null,
                description: "Contact Person",
                b1MetaData: null,
                51)]
        public ValueColumn<int> CntctCode
        {
            get => _cntctCode;
            set => UpdateColumn(ref _cntctCode, value);
        }

        [Column(nameof(DocCur),
                isPrimary: false,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 3,
                readOnly: false,
                defaultValue: null,
                description: "Document Currency",
                b1MetaData: null,
                22)]
        public ValueColumn<string> DocCur
        {
            get => _docCur;
            set => UpdateColumn(ref _docCur, value);
        }

        [Column(nameof(DocDate),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.DateTime,
                size: 16,
                readOnly: true,
                defaultValue: null,
                description: "Posting Date",
                b1MetaData: null,
                10)]
        public ValueColumn<DateTime> DocDate
        {
            get => _docDate;
            set => UpdateColumn(ref _docDate, value);
        }

        /// <summary>
        /// DocEntry is the only column marked isPrimary, which matches GetPrimaryKeyColumns,
        /// GetPrimaryKeys and SetPrimaryKeys, since all three work with this one column alone.
        /// </summary>
        [Column(nameof(DocEntry),
                isPrimary: true,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: true,
                defaultValue: null,
                description: "Internal Number",
                b1MetaData: null,
                0)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// DocNum is flagged unique but not primary. Although the column is an Int, the
        /// IDocNumColumn accessors further down exchange it as a string.
        /// </summary>
        [Column(nameof(DocNum),
                isPrimary: false,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: true,
                defaultValue: null,
                description: "Document Number",
                b1MetaData: null,
                1,
                unique: true)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }

        [Column(nameof(DocRate),
                isPrimary: false,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.Decimal,
                size: 21,
                readOnly: false,
                defaultValue: null,
                description: "Document Rate",
                b1MetaData: null,
                23)]
        public ValueColumn<decimal> DocRate
        {
            get => _docRate;
            set => UpdateColumn(ref _docRate, value);
        }

        [Column(nameof(DocTotal),
                isPrimary: false,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.Decimal,
                size: 21,
                readOnly: false,
                defaultValue: null,
                description: "Document Total",
                b1MetaData: null,
                24)]
        public ValueColumn<decimal> DocTotal
        {
            get => _docTotal;
            set => UpdateColumn(ref _docTotal, value);
        }

        /// <summary>
        /// Here the database column name is given as the literal draftKey, which differs in case
        /// from the property name DraftKey. Its default of -1 is written as text.
        /// </summary>
        [Column("draftKey",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: false,
                defaultValue: "-1",
                description: "Document Draft Internal ID",
                b1MetaData: null,
                83)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        [Column(nameof(NumAtCard),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 100,
                readOnly: true,
                defaultValue: null,
                description: "BP Reference No.",
                b1MetaData: null,
                15)]
        public ValueColumn<string> NumAtCard
        {
            get => _numAtCard;
            set => UpdateColumn(ref _numAtCard, value);
        }

        [Column(nameof(OwnerCode),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: false,
                defaultValue: null,
                description: "Document Owner",
                b1MetaData: null,
                211)]
        public ValueColumn<int> OwnerCode
        {
            get => _ownerCode;
            set => UpdateColumn(ref _ownerCode, value);
        }

        [Column(nameof(Project),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 20,
                readOnly: true,
                defaultValue: null,
                description: "Project Code",
                b1MetaData: null,
                135)]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }

        /// <summary>
        /// User-defined columns carry the U_ prefix in their column names while their properties
        /// drop it. For that reason the constructor looks these up with nameof of the property.
        /// </summary>
        [Column("U_QUALARO_AdcSearch1",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 254,
                readOnly: false,
                defaultValue: null,
                description: "Adc Search Field 1",
                b1MetaData: "0;0;254",
                430)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [Column("U_QUALARO_AdcSearch2",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 254,
                readOnly: false,
                defaultValue: null,
                description: "Adc Search Field 2",
                b1MetaData: "0;0;254",
                431)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [Column("U_QUALARO_AdrDocRef",
               isPrimary: false,
               canBeNull: true,
               type: System.Data.Odbc.OdbcType.NVarChar,
               size: 100,
               readOnly: false,
               defaultValue: null,
               description: "QUALARO.DMS Adr Reference",
               b1MetaData: "0;0;100",
               412)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [Column("U_QUALARO_BarcodeID",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 50,
                readOnly: false,
                defaultValue: null,
                description: "QUALARO.DMS Barcode Id",
                b1MetaData: "0;0;50",
                413)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        /// <summary>
        /// This column is not nullable and defaults to B. The ValidValue attributes below list its
        /// five allowed one-character codes, each with a label and an enum member; for example, B
        /// maps to BPDefault and S to No_Sent. Size 1 holds exactly one such code.
        /// </summary>
        [Column("U_QUALARO_Send_eINV",
                isPrimary: false,
                canBeNull: false,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 1,
                readOnly: false,
                defaultValue: "B",
                description: "QUALARO.DMS Send eINVOICE",
                b1MetaData: "0;0;1",
                432)]
        [ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        /// <summary>
        /// CKSDMSFILEID and CKSDMSID are Int columns, whereas CKSDMSPRINTGUID further down is a
        /// text column of size 36.
        /// </summary>
        [Column("U_CKSDMSFILEID",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: false,
                defaultValue: null,
                description: "QUALARO.DMS File Id",
                b1MetaData: "2;0;11",
                410)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [Column("U_CKSDMSID",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: false,
                defaultValue: null,
                description: "QUALARO.DMS Id",
                b1MetaData: "2;0;11",
                409)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [Column("U_CKSDMSPRINTGUID",
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.NVarChar,
                size: 36,
                readOnly: false,
                defaultValue: null,
                description: "QUALARO.DMS Print GUID",
                b1MetaData: "0;0;36",
                411)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        /// <summary>
        /// UpdateDate and UpdateTS are split across a DateTime column and an Int column. The
        /// IUpdateDateColumn and IUpdateTimeColumn accessors below expose them separately.
        /// </summary>
        [Column(nameof(UpdateDate),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.DateTime,
                size: 16,
                readOnly: true,
                defaultValue: null,
                description: "Date of Update",
                b1MetaData: null,
                62)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        [Column(nameof(UpdateTS),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Int,
                size: 4,
                readOnly: true,
                defaultValue: null,
                description: "Update Full Time",
                b1MetaData: null,
                321)]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }

        [Column(nameof(VatSum),
                isPrimary: false,
                canBeNull: true,
                type: System.Data.Odbc.OdbcType.Decimal,
                size: 21,
                readOnly: true,
                defaultValue: null,
                description: "Total Tax",
                b1MetaData: null,
                17)]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }

        /// <summary>
        /// This constructor binds each backing field to the Column metadata for its property. The
        /// getters and key methods dereference the fields with the null-forgiving operator, so they
        /// rely on this binding having run first.
        /// </summary>
        public OQUTRow()
        {
            // The metadata dictionary is fetched once and then indexed once per field. A
            // ReadOnlyDictionary indexer throws KeyNotFoundException for an absent key, so every
            // key used below has to be one that GetPropertyColumns supplies.
            ReadOnlyDictionary<string, Column?>? columns = GetPropertyColumns();
            SetColumn(ref _cardCode, columns[OQUT.CardCode]);
            SetColumn(ref _cntctCode, columns[OQUT.CntctCode]);
            SetColumn(ref _docCur, columns[OQUT.DocCur]);
            SetColumn(ref _docDate, columns[OQUT.DocDate]);
            SetColumn(ref _docEntry, columns[OQUT.DocEntry]);
            SetColumn(ref _docNum, columns[OQUT.DocNum]);
            SetColumn(ref _docRate, columns[OQUT.DocRate]);
            SetColumn(ref _docTotal, columns[OQUT.DocTotal]);
            // The keys mix OQUT constants with nameof of the property. nameof yields the property
            // name, for example DraftKey rather than draftKey, and QUALARO_AdcSearch1 rather than
            // U_QUALARO_AdcSearch1.
            SetColumn(ref _draftKey, columns[nameof(DraftKey)]);
            SetColumn(ref _numAtCard, columns[OQUT.NumAtCard]);
            SetColumn(ref _ownerCode, columns[OQUT.OwnerCode]);
            SetColumn(ref _project, columns[OQUT.Project]);
            SetColumn(ref _qualaRo_AdcSearch1, columns[nameof(QUALARO_AdcSearch1)]);
            SetColumn(ref _qualaRo_AdcSearch2, columns[nameof(QUALARO_AdcSearch2)]);
            SetColumn(ref _qualaRo_AdrDocRef, columns[nameof(QUALARO_AdrDocRef)]);
            SetColumn(ref _qualaRo_BarcodeID, columns[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _qualaRo_Send_eINV, columns[nameof(QUALARO_Send_eINV)]);
            SetColumn(ref _cKSDMSFILEID, columns[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, columns[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, columns[nameof(CKSDMSPRINTGUID)]);
            SetColumn(ref _updateDate, columns[OQUT.UpdateDate]);
            SetColumn(ref _updateTS, columns[OQUT.UpdateTS]);
            SetColumn(ref _vatSum, columns[OQUT.VatSum]);
        }

        /// <summary>
        /// This method pushes an incoming name-to-value dictionary into all 23 fields, one after
        /// another in declaration order. valuesAreDbValues is passed unchanged to each call, so a
        /// single call treats the whole dictionary the same way.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            // This method does no key checks of its own, so whatever happens when the dictionary
            // lacks a field's entry is left to UpdateColumnFromValues.
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docCur, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docRate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _project, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
        }

        /// <summary>
        /// This method builds a new dictionary on each call, filled by AddColumnToDictionary for
        /// the same 23 fields in the same order as UpdateColumnValues. The keys and values it ends
        /// up holding depend on that helper and on valuesAreDbValues.
        /// </summary>
        internal override Dictionary<string, (Column? column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column?, object?)> values = new();
            AddColumnToDictionary(ref _cardCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docCur, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docRate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotal, values, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, values, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, values, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _project, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, values, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, values, valuesAreDbValues);
            // The result holds only what the 23 calls above added, so a field missing from that
            // list is absent from it.
            return values;
        }

        /// <summary>
        /// This typed wrapper passes the current row to the base Clone and returns the result as an
        /// OQUTRow, so callers need no cast.
        /// </summary>
        public OQUTRow Clone()
        {
            return Clone(this);
        }

        /// <summary>
        /// The single key column name is returned as a one-element array. Its length must stay in
        /// step with GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[1] { OQUT.DocEntry };
        }

        public override string[] GetPrimaryKeys()
        {
            // DocEntry is converted to text, so a DocEntry of 1234 yields a one-element array
            // holding "1234". The null-forgiving operator does no check, so this relies on the
            // constructor having bound _docEntry.
            return new string[1] { _docEntry!.Value.ToString() };
        }

		public override Result SetPrimaryKeys(params string[] keys)
		{
            // Exactly one key is accepted. A null array, or an array of any other length such as
            // SetPrimaryKeys("1", "2"), fails at once and leaves DocEntry untouched.
            if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
            try
            {
                // The key arrives as a string while DocEntry is an int column, so UpdateColumn
                // receives the raw string with false as its third argument. Any exception it
                // throws is caught below and returned as a failed Result instead of propagating to
                // the caller.
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

		/// <summary>
		/// The count is fixed at 1 because DocEntry is the only primary key column, which matches
		/// the one-element arrays above.
		/// </summary>
		public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        /// <summary>
        /// The interface members come in groups of three per column. First, a Get...Column method
        /// returns the column name constant from OQUT. Second, a getter reads the field's Value.
        /// Third, a setter calls UpdateColumn with false as the third argument, whereas the
        /// property setters above use the two-argument form.
        /// </summary>
        public string GetContactColumn() => OQUT.CntctCode;

        /// <summary>
        /// Value is read directly, so this returns whatever the field holds at that moment, whether
        /// it was loaded by UpdateColumnValues or set through SetContact.
        /// </summary>
        public int GetContact() => _cntctCode!.Value;

        public void SetContact(int contact) => UpdateColumn(ref _cntctCode, contact, false);

        public string GetCustomerColumn() => OQUT.CardCode;

        public string GetCustomer() => _cardCode!.Value;

        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer, false);

        public string GetDateColumn() => OQUT.DocDate;

        public DateTime GetDate() => _docDate!.Value;

        public void SetDate(DateTime date) => UpdateColumn(ref _docDate, date, false);

        public string GetDocNumColumn() => OQUT.DocNum;

        /// <summary>
        /// DocNum is stored as an int but exchanged as a string here and in SetDocNum, so a DocNum
        /// of 5001 comes back as "5001".
        /// </summary>
        public string GetDocNum() => _docNum!.Value.ToString();

        /// <summary>
        /// The string is passed straight to UpdateColumn for the int column, just as SetPrimaryKeys
        /// does for DocEntry.
        /// </summary>
        public void SetDocNum(string docNum) => UpdateColumn(ref _docNum, docNum, false);

        public string GetDraftKeyColumn() => OQUT.DraftKey;

        public int GetDraftKey() => _draftKey!.Value;

        /// <summary>
        /// Passing -1 writes the same value that the draftKey column attribute lists as its
        /// default.
        /// </summary>
        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey, false);

        public string GetReferenceColumn() => OQUT.NumAtCard;

        public string GetReference() => _numAtCard!.Value;

        public void SetReference(string reference) => UpdateColumn(ref _numAtCard, reference, false);

        public string GetUpdateDateColumn() => OQUT.UpdateDate;

        public DateTime GetUpdateDate() => _updateDate!.Value;

        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);

        public string GetUpdateTimeColumn() => OQUT.UpdateTS;

        public int GetUpdateTime() => _updateTS!.Value;

        public void SetUpdateTime(int updateTime) => UpdateColumn(ref _updateTS, updateTime, false);

        /// <summary>
        /// The last group exposes VatSum, the decimal total-tax column, through IVatColumn.
        /// </summary>
        public string GetVatColumn() => OQUT.VatSum;

        public decimal GetVat() => _vatSum!.Value;

        public void SetVat(decimal vat) => UpdateColumn(ref _vatSum, vat, false);
    }
}
