using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(TableName, "Inventory Transfer Request", _AllowSave: false, _AllowQuery: true, _hasPrimaryKey: true, _userTable: false, _locked: true, _modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OWTQRow : OWTQ, IDraftKeyColumn
    {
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

        [ColumnAttribute("DocEntry", _isPrimaryKey: true, _nullable: false, OdbcType.Int, _length: 4, _required: true, _title: "Internal Number")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        [ColumnAttribute("draftKey", _isPrimaryKey: false, _nullable: true, OdbcType.Int, _length: 4, _required: true, _defaultValue: "-1", _title: "Document Draft Internal ID", _position: 83)]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        [ColumnAttribute("U_QUALARO_AdcSearch1", _isPrimaryKey: false, _nullable: true, OdbcType.NVarChar, _length: 254, _required: false, _defaultValue: null, _title: "Adc Search Field 1", "0;0;254", _position: 430)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [ColumnAttribute("U_QUALARO_AdcSearch2", _isPrimaryKey: false, _nullable: true, OdbcType.NVarChar, _length: 254, _required: false, _defaultValue: null, _title: "Adc Search Field 2", "0;0;254", _position: 431)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [ColumnAttribute("U_QUALARO_AdrDocRef", _isPrimaryKey: false, _nullable: true, OdbcType.NVarChar, _length: 100, _required: false, _defaultValue: null, _title: "QUALARO.DMS Adr Reference", "0;0;100", _position: 412)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [ColumnAttribute("U_QUALARO_BarcodeID", _isPrimaryKey: false, _nullable: true, OdbcType.NVarChar, _length: 50, _required: false, _defaultValue: null, _title: "QUALARO.DMS Barcode Id", "0;0;50", _position: 433)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        [ColumnAttribute("U_QUALARO_Send_eINV", _isPrimaryKey: false, _nullable: false, OdbcType.NVarChar, _length: 1, _required: false, _defaultValue: "B", _title: "QUALARO.DMS Send eINVOICE", "0;0;1", _position: 432)]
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

        [ColumnAttribute("U_CKSDMSFILEID", _isPrimaryKey: false, _nullable: true, OdbcType.Int, _length: 4, _required: false, _defaultValue: null, _title: "QUALARO.DMS File Id", "2;0;11", _position: 410)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [ColumnAttribute("U_CKSDMSID", _isPrimaryKey: false, _nullable: true, OdbcType.Int, _length: 4, _required: false, _defaultValue: null, _title: "QUALARO.DMS Id", "2;0;11", _position: 409)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [ColumnAttribute("U_CKSDMSPRINTGUID", _isPrimaryKey: false, _nullable: true, OdbcType.NVarChar, _length: 36, _required: false, _defaultValue: null, _title: "QUALARO.DMS Print GUID", "0;0;36", _position: 411)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        public OWTQRow() : base()
        {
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
            Dictionary<string, (Column, object)> _values = new Dictionary<string, (Column, object)>();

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

        public OWTQRow Clone() => Clone<OWTQRow>(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OWTQ.DocEntry };

        public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try
            {
                UpdateColumn(ref _docEntry, keys[0]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        public string GetDraftKeyColumn() => OWTQ.DraftKey;

        public int GetDraftKey() => _draftKey.Value;

        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);
    }
}
