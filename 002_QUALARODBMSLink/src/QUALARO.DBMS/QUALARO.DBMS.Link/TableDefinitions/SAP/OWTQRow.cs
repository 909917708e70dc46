/*
 * Maps one row of the inventory transfer request table to typed ValueColumn properties and
 * inherits its column-name constants from OWTQ. The constructor binds each backing field to the
 * column object built from its property's ColumnAttribute. After that, UpdateColumnValues pushes a
 * dictionary of values into those fields, and GetColumnValues reads them back out as column/value
 * pairs; both walk the same ten fields. DocEntry is the single primary key and is passed as a
 * string through the key methods, while the draft key is exposed through IDraftKeyColumn. The
 * Table attribute allows selects and updates but not inserts or deletes, with modification limited
 * to columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(TableName, "Inventory Transfer Request", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, autoGeneratePrimaryKeys: true, modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OWTQRow : OWTQ, IDraftKeyColumn
    {
        /// <summary>
        /// Each backing field is null until the constructor's SetColumn call for it runs. Every
        /// later write in this class passes the field by ref to UpdateColumn or
        /// UpdateColumnFromValues, so the helper is able to replace the instance held here.
        /// </summary>
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;

        /// <summary>
        /// DocEntry is the only column marked isPrimary and cannot be null. It is marked read-only,
        /// but SetPrimaryKeys still writes it through UpdateColumn.
        /// </summary>
        [ColumnAttribute("DocEntry", isPrimary: true, canBeNull: false, OdbcType.Int, size: 4, readOnly: true, description: "Internal Number")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            // Assigning a whole ValueColumn still goes through UpdateColumn rather than
            // overwriting the field. SetPrimaryKeys and SetDraftKey use the same helper with raw
            // values.
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// May be null and defaults to -1. It is marked read-only in this table, while SetDraftKey
        /// still writes it through UpdateColumn.
        /// </summary>
        [ColumnAttribute("draftKey", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: true, defaultValue: "-1", description: "Document Draft Internal ID", weight: 83)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        /// <summary>
        /// The columns from here down carry U_-prefixed database names. They are writable and,
        /// apart from QUALARO_Send_eINV, nullable with a null default.
        /// </summary>
        [ColumnAttribute("U_QUALARO_AdcSearch1", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 1", "0;0;254", weight: 430)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [ColumnAttribute("U_QUALARO_AdcSearch2", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 2", "0;0;254", weight: 431)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [ColumnAttribute("U_QUALARO_AdrDocRef", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 100, readOnly: false, defaultValue: null, description: "QUALARO.DMS Adr Reference", "0;0;100", weight: 412)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [ColumnAttribute("U_QUALARO_BarcodeID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 50, readOnly: false, defaultValue: null, description: "QUALARO.DMS Barcode Id", "0;0;50", weight: 433)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        /// <summary>
        /// This is the only custom column that cannot be null. It holds a single character and
        /// defaults to "B". Each ValidValue attribute pairs one stored code and label with a
        /// QUALARO_Send_eINVs member; for example, "S" and "No - Sent" go with No_Sent.
        /// </summary>
        [ColumnAttribute("U_QUALARO_Send_eINV", isPrimary: false, canBeNull: false, OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: "B", description: "QUALARO.DMS Send eINVOICE", "0;0;1", weight: 432)]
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

        [ColumnAttribute("U_CKSDMSFILEID", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS File Id", "2;0;11", weight: 410)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [ColumnAttribute("U_CKSDMSID", isPrimary: false, canBeNull: true, OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS Id", "2;0;11", weight: 409)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        /// <summary>
        /// A length of 36 fits a GUID in its hyphenated text form.
        /// </summary>
        [ColumnAttribute("U_CKSDMSPRINTGUID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, size: 36, readOnly: false, defaultValue: null, description: "QUALARO.DMS Print GUID", "0;0;36", weight: 411)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        public OWTQRow() : base()
        {
            // Entries are looked up by the property names, for example "QUALARO_AdcSearch1" rather
            // than the database name "U_QUALARO_AdcSearch1" from the ColumnAttribute. These
            // strings must stay in step with the property names.
            var _columns = GetPropertyColumns();

            SetColumn(ref _docEntry, _columns[OWTQ.DocEntry]);
            SetColumn(ref _draftKey, _columns["DraftKey"]);
            SetColumn(ref _qualaRo_AdcSearch1, _columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, _columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, _columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, _columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, _columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, _columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, _columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, _columns["CKSDMSPRINTGUID"]);
        }

        /// <summary>
        /// Loads the dictionary into every backing field in turn, passing valuesAreDbValues
        /// unchanged to each call. A field left out of this list would not be refreshed by this
        /// method.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, so callers may add or remove entries
            // without changing which columns this row holds.
            Dictionary<string, (Column, object)> _values = new Dictionary<string, (Column, object)>();

            // Fields are added in the same order as in the constructor and UpdateColumnValues. A
            // new column needs a line in all three places.
            AddColumnToDictionary(ref _docEntry, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, _values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, _values, valuesAreDbValues);

            return _values;
        }

        /// <summary>
        /// Typed wrapper over the base Clone&lt;T&gt; that returns the copy as an OWTQRow.
        /// </summary>
        public OWTQRow Clone() => Clone<OWTQRow>(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OWTQ.DocEntry };

        /// <summary>
        /// DocEntry is returned as text; for example, an internal number of 42 becomes "42". The
        /// resulting one-element array matches GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is required. Null, an empty array, or two keys such as ("42", "7")
            // all fail before the row is touched.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try
            {
                // The string key is handed to UpdateColumn for an int column. Any exception it
                // raises becomes a failed Result rather than escaping, so success is returned only
                // when no exception occurred.
                UpdateColumn(ref _docEntry, keys[0]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// Gives IDraftKeyColumn callers the OWTQ.DraftKey constant as the column name, not the
        /// "DraftKey" property name used in the constructor lookup.
        /// </summary>
        public string GetDraftKeyColumn() => OWTQ.DraftKey;

        /// <summary>
        /// Reads _draftKey.Value directly, so it relies on the constructor having bound the field.
        /// </summary>
        public int GetDraftKey() => _draftKey.Value;

        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);
    }
}
