using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.DBMS.Link.Objects.DI;
using QUALARO.Globals.Utility;
using Table = QUALARO.DBMS.Link.Objects.DI.Table;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OIEI : TableDefinitionBase
    {
        public const string TableName = "OIEI";

        public const string DocEntry = "DocEntry";
        public const string DraftKey = "draftKey";
        public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
        public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
        public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

        public enum QUALARO_Send_eINVs
        {
            /// <summary>
            /// BP Default
            /// </summary>
            BPDefault,
            /// <summary>
            /// Yes - Generate new
            /// </summary>
            Yes_GenerateNew,
            /// <summary>
            /// No
            /// </summary>
            No,
            /// <summary>
            /// No - Sent
            /// </summary>
            No_Sent,
            /// <summary>
            /// Yes
            /// </summary>
            Yes,
        }
    }

    [Table(
        tableName: TableName,
        tableDescription: "Incoming Excise Invoice",
        expansion: true,
        expansionDocument: true,
        addNewPermission: true,
        searchForTableRow: false,
        modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OIEIRow : OIEI,
        IDraftKeyColumn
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

        [Column(
            columnName: OIEI.DocEntry,
            isPrimaryKey: true,
            isNullable: false,
            isIdentity: false,
            type: OdbcType.Int,
            columnDescription: "Internal Number")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        [Column(
            columnName: OIEI.DraftKey,
            isNullable: true,
            type: OdbcType.Int,
            defaultValue: "-1",
            columnDescription: "Document Draft Internal ID")]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        [Column(
            columnName: OIEI.QUALARO_AdcSearch1,
            isNullable: true,
            type: OdbcType.NVarChar,
            size: 254,
            columnDescription: "Adc Search Field 1",
            valueNullMask: "0;0;254")]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [Column(
            columnName: OIEI.QUALARO_AdcSearch2,
            isNullable: true,
            type: OdbcType.NVarChar,
            size: 254,
            columnDescription: "Adc Search Field 2",
            valueNullMask: "0;0;254")]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [Column(
            columnName: OIEI.QUALARO_AdrDocRef,
            isNullable: true,
            type: OdbcType.NVarChar,
            size: 100,
            columnDescription: "QUALARO.DMS Adr Reference",
            valueNullMask: "0;0;100")]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [Column(
            columnName: OIEI.QUALARO_BarcodeID,
            isNullable: true,
            type: OdbcType.NVarChar,
            size: 50,
            columnDescription: "QUALARO.DMS Barcode Id",
            valueNullMask: "0;0;50")]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        [ValidValue(
            validValue: "B",
            validDescription: "BP Default",
            QUALARO_Send_eINVs.BPDefault)]
        [ValidValue(
            validValue: "G",
            validDescription: "Yes - Generate new",
            QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue(
            validValue: "N",
            validDescription: "No",
            QUALARO_Send_eINVs.No)]
        [ValidValue(
            validValue: "S",
            validDescription: "No - Sent",
            QUALARO_Send_eINVs.No_Sent)]
        [ValidValue(
            validValue: "Y",
            validDescription: "Yes",
            QUALARO_Send_eINVs.Yes)]
        [Column(
            columnName: OIEI.QUALARO_Send_eINV,
            isNullable: false,
            type: OdbcType.NVarChar,
            size: 1,
            defaultValue: "B",
            columnDescription: "QUALARO.DMS Send eINVOICE",
            valueNullMask: "0;0;1")]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        [Column(
            columnName: OIEI.CKSDMSFILEID,
            isNullable: true,
            type: OdbcType.Int,
            columnDescription: "QUALARO.DMS File Id",
            valueNullMask: "2;0;11")]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [Column(
            columnName: OIEI.CKSDMSID,
            isNullable: true,
            type: OdbcType.Int,
            columnDescription: "QUALARO.DMS Id",
            valueNullMask: "2;0;11")]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [Column(
            columnName: OIEI.CKSDMSPRINTGUID,
            isNullable: true,
            type: OdbcType.NVarChar,
            size: 36,
            columnDescription: "QUALARO.DMS Print GUID",
            valueNullMask: "0;0;36")]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        public OIEIRow()
        {
            ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
            SetColumn(ref _docEntry, propertyColumns[nameof(DocEntry)]);
            SetColumn(ref _draftKey, propertyColumns[nameof(DraftKey)]);
            SetColumn(ref _qualaRo_AdcSearch1, propertyColumns[nameof(QUALARO_AdcSearch1)]);
            SetColumn(ref _qualaRo_AdcSearch2, propertyColumns[nameof(QUALARO_AdcSearch2)]);
            SetColumn(ref _qualaRo_AdrDocRef, propertyColumns[nameof(QUALARO_AdrDocRef)]);
            SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _qualaRo_Send_eINV, propertyColumns[nameof(QUALARO_Send_eINV)]);
            SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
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

        internal override Dictionary<string, (Column columnDefinition, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var columnCollection = new Dictionary<string, (Column columnDefinition, object value)>();

            // get columns
            AddColumnToDictionary(ref _docEntry, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, columnCollection, valuesAreDbValues);
            return columnCollection;
        }

        public OIEIRow Clone()
        {
            return Clone<OIEIRow>(this);
        }

        public override string[] GetPrimaryKeyColumns() => new string[] { OIEI.DocEntry };

        public override string[] GetPrimaryKeys() => new string[] {
            _docEntry.Value.ToString()
        };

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

        public string GetDraftKeyColumn() => OIEI.DraftKey;

        public int GetDraftKey() => _draftKey.Value;

        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);
    }
}
