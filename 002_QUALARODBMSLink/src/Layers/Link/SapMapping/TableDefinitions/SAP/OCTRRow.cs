/*
 * Holds one row of the OCTR table as eight typed column fields and converts it to and from
 * name-keyed value dictionaries through constructor binding, UpdateColumnValues and
 * GetColumnValues. ContractID is the single primary key and is read and written as text. Four
 * interfaces expose customer, date, document-number and reference accessors. Each of these maps
 * onto one of the typed fields, so code using the interfaces reads and writes the same values as
 * the properties.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(nameof(OCTR), "Servicevertrag / Service Contract (oServiceContracts)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCTRRow : OCTR, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn
    {
        private ValueColumn<int> _contractID;
        private ValueColumn<string> _cstmrCode;
        private ValueColumn<string> _descriptio;
        private ValueColumn<DateTime> _startDate;
        /// <summary>
        /// Unlike the first four fields, the last four are declared with readOnly: false and carry
        /// b1MetaData strings.
        /// </summary>
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;

        /// <summary>
        /// ContractID is both the primary key and the document number used by GetDocNum and
        /// SetDocNum, so writing through either path changes the same value.
        /// </summary>
        [Column(OCTR.ContractID, true, false, System.Data.Odbc.OdbcType.Int, 4, readOnly: true, defaultValue: null, description: "Contract No.", weight: 0)]
        public ValueColumn<int> ContractID
        {
            get => _contractID;
            set => UpdateColumn(ref _contractID, value);
        }
        [Column(OCTR.CstmrCode, false, true, System.Data.Odbc.OdbcType.NVarChar, 15, readOnly: true, defaultValue: null, description: "Business Partner Code", weight: 1)]
        public ValueColumn<string> CstmrCode
        {
            get => _cstmrCode;
            set => UpdateColumn(ref _cstmrCode, value);
        }
        [Column(OCTR.Descriptio, false, true, System.Data.Odbc.OdbcType.NVarChar, 254, readOnly: true, defaultValue: null, description: "Description", weight: 16)]
        public ValueColumn<string> Descriptio
        {
            get => _descriptio;
            set => UpdateColumn(ref _descriptio, value);
        }
        [Column(OCTR.StartDate, false, true, System.Data.Odbc.OdbcType.DateTime, 16, readOnly: true, defaultValue: null, description: "Start Date", weight: 12)]
        public ValueColumn<DateTime> StartDate
        {
            get => _startDate;
            set => UpdateColumn(ref _startDate, value);
        }
        [Column(OCTR.QUALARO_BarcodeID, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, readOnly: false, defaultValue: null, description: "QUALARO.DMS Barcode Id", weight: 65, b1MetaData: "0;0;50")]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        [Column(OCTR.CKSDMSFILEID, false, true, System.Data.Odbc.OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS File Id", weight: 63, b1MetaData: "2;0;11")]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        [Column(OCTR.CKSDMSID, false, true, System.Data.Odbc.OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS Id", weight: 62, b1MetaData: "2;0;11")]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        [Column(OCTR.CKSDMSPRINTGUID, false, true, System.Data.Odbc.OdbcType.NVarChar, 36, readOnly: false, defaultValue: null, description: "QUALARO.DMS Print GUID", weight: 64, b1MetaData: "0;0;36")]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        public OCTRRow()
            : base()
        {
            // The first four columns are looked up by OCTR constants and the last four by nameof
            // their properties, so renaming one of those properties changes the key used here; a
            // missing key throws KeyNotFoundException during construction.
            ReadOnlyDictionary<string, Column> properties = GetPropertyColumns();

            SetColumn(ref _contractID, properties[OCTR.ContractID]);
            SetColumn(ref _cstmrCode, properties[OCTR.CstmrCode]);
            SetColumn(ref _descriptio, properties[OCTR.Descriptio]);
            SetColumn(ref _startDate, properties[OCTR.StartDate]);
            SetColumn(ref _qualaRo_BarcodeID, properties[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _cKSDMSFILEID, properties[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, properties[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, properties[nameof(CKSDMSPRINTGUID)]);
        }
        /// <summary>
        /// Each of the eight fields is updated from the same dictionary, in declaration order.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _contractID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cstmrCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _descriptio, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _startDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);

        }
        /// <summary>
        /// Returns a new dictionary filled only by the calls below, so a field not listed here
        /// never appears in the exported values.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> values = new Dictionary<string, (Column, object)>();

            AddColumnToDictionary(ref _contractID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cstmrCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _descriptio, values, valuesAreDbValues);
            AddColumnToDictionary(ref _startDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);

            return values;
        }
        public OCTRRow Clone()
        {
            return Clone<OCTRRow>(this);
        }
        public override string[] GetPrimaryKeyColumns() => new string[] { OCTR.ContractID };
        /// <summary>
        /// Formats the current ContractID with ToString, so 1024 gives "1024", matching the
        /// one-element key column array.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _contractID.Value.ToString() };
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Only a single key is valid; null or any other array length returns a failure without
            // touching the field.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // Exceptions raised while writing the text key into the int column are caught and
            // returned as a failed Result, so callers check the Result rather than catching.
            try
            {
                UpdateColumn(ref _contractID, keys[0]);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
        /// <summary>
        /// The customer accessors map to CstmrCode, and the name returned here is the same constant
        /// that the column attribute and constructor lookup use.
        /// </summary>
        public string GetCustomerColumn() => OCTR.CstmrCode;
        public string GetCustomer() => _cstmrCode.Value;
        public void SetCustomer(string customer) => UpdateColumn(ref _cstmrCode, customer);

        /// <summary>
        /// The date accessors read and write StartDate.
        /// </summary>
        public string GetDateColumn() => OCTR.StartDate;
        public DateTime GetDate() => _startDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _startDate, date);

        public string GetDocNumColumn() => OCTR.ContractID;
        /// <summary>
        /// The document number is ContractID formatted as text, the same string that GetPrimaryKeys
        /// returns.
        /// </summary>
        public string GetDocNum() => _contractID.Value.ToString();
        /// <summary>
        /// Unlike SetPrimaryKeys, this passes the text straight to UpdateColumn with no try block,
        /// so any exception it throws reaches the caller.
        /// </summary>
        public void SetDocNum(string docNum) => UpdateColumn(ref _contractID, docNum);
        /// <summary>
        /// The reference accessors read and write the Descriptio column, so setting a reference
        /// overwrites the description text.
        /// </summary>
        public string GetReferenceColumn() => OCTR.Descriptio;
        public string GetReference() => _descriptio.Value;
        public void SetReference(string reference) => UpdateColumn(ref _descriptio, reference);
    }
}
