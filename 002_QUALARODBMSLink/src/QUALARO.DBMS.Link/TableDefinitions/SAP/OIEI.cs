/*
 * Describes the OIEI table, which its Table attribute labels Incoming Excise Invoice, as a typed
 * row. The abstract OIEI class holds the table name, the column-name strings and the enum for the
 * one-letter send-e-invoice column. OIEIRow inherits these and declares one ValueColumn field and
 * one attributed property per column. The constructor binds every field to the Column metadata
 * found under its property name. UpdateColumnValues fills the fields from a string-keyed
 * dictionary and GetColumnValues gathers them back, both visiting the same ten fields in the same
 * order. Primary-key handling uses DocEntry alone, and the IDraftKeyColumn members expose
 * draftKey.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Holds only names and the enum, with no row state. OIEIRow inherits from it, so the
    /// attributes and methods there can use TableName and the column constants without
    /// qualification.
    /// </summary>
    public abstract class OIEI : TableDefinitionBase
    {
        public const string TableName = "OIEI";

        /// <summary>
        /// Column names as stored in the table. The Column attributes and the key and draft-key
        /// methods refer to these constants rather than to literals, so changing a value here
        /// changes the name in every one of those places. The draftKey name starts in lowercase,
        /// unlike the others.
        /// </summary>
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

        /// <summary>
        /// Choices for the U_QUALARO_Send_eINV column. The column is a one-character NVarChar, so
        /// the enum's numbers are not what is stored; the ValidValue attributes on the row property
        /// pair each member with its letter.
        /// </summary>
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

    /// <summary>
    /// Declares the table through the inherited TableName constant. Its arguments allow insert,
    /// select and update but not delete, and they limit modification permission to columns only.
    /// </summary>
    [Table(
        name: TableName,
        description: "Incoming Excise Invoice",
        canInsert: true,
        canSelect: true,
        canUpdate: true,
        canDelete: false,
        modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OIEIRow : OIEI,
        IDraftKeyColumn
    {
        /// <summary>
        /// Each column is held in a ValueColumn field, not a plain value. Properties read these
        /// fields directly and write them only through UpdateColumn. A new column therefore needs a
        /// constant, a field, a property, a constructor line, and a line in each of
        /// UpdateColumnValues and GetColumnValues.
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
        /// DocEntry is the only column marked isPrimary. The key methods at the end of the class
        /// read and write exactly this field.
        /// </summary>
        [Column(
            name: OIEI.DocEntry,
            isPrimary: true,
            canBeNull: false,
            readOnly: false,
            type: OdbcType.Int,
            description: "Internal Number")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// Nullable int whose declared default is the text "-1". GetDraftKey and SetDraftKey below
        /// work on this same field.
        /// </summary>
        [Column(
            name: OIEI.DraftKey,
            canBeNull: true,
            type: OdbcType.Int,
            defaultValue: "-1",
            description: "Document Draft Internal ID")]
        public ValueColumn<int> DraftKey
        {
            get => _draftKey;
            set => UpdateColumn(ref _draftKey, value);
        }

        /// <summary>
        /// Each user text column declares its maximum NVarChar length in size: 254 for the two
        /// search fields, 100 for the reference, 50 for the barcode and 36 for the print GUID.
        /// </summary>
        [Column(
            name: OIEI.QUALARO_AdcSearch1,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 254,
            description: "Adc Search Field 1",
            b1MetaData: "0;0;254")]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get => _qualaRo_AdcSearch1;
            set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
        }

        [Column(
            name: OIEI.QUALARO_AdcSearch2,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 254,
            description: "Adc Search Field 2",
            b1MetaData: "0;0;254")]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get => _qualaRo_AdcSearch2;
            set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
        }

        [Column(
            name: OIEI.QUALARO_AdrDocRef,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 100,
            description: "QUALARO.DMS Adr Reference",
            b1MetaData: "0;0;100")]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get => _qualaRo_AdrDocRef;
            set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
        }

        [Column(
            name: OIEI.QUALARO_BarcodeID,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 50,
            description: "QUALARO.DMS Barcode Id",
            b1MetaData: "0;0;50")]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }

        /// <summary>
        /// Each ValidValue pairs a stored letter with a description and an enum member, so a row
        /// holding "S" corresponds to No_Sent and one holding "G" to Yes_GenerateNew. Apart from
        /// DocEntry, this is the only column declared non-nullable, and its default "B" is the
        /// letter paired with BPDefault.
        /// </summary>
        [ValidValue(
            dbValue: "B",
            description: "BP Default",
            QUALARO_Send_eINVs.BPDefault)]
        [ValidValue(
            dbValue: "G",
            description: "Yes - Generate new",
            QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue(
            dbValue: "N",
            description: "No",
            QUALARO_Send_eINVs.No)]
        [ValidValue(
            dbValue: "S",
            description: "No - Sent",
            QUALARO_Send_eINVs.No_Sent)]
        [ValidValue(
            dbValue: "Y",
            description: "Yes",
            QUALARO_Send_eINVs.Yes)]
        [Column(
            name: OIEI.QUALARO_Send_eINV,
            canBeNull: false,
            type: OdbcType.NVarChar,
            size: 1,
            defaultValue: "B",
            description: "QUALARO.DMS Send eINVOICE",
            b1MetaData: "0;0;1")]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get => _qualaRo_Send_eINV;
            set => UpdateColumn(ref _qualaRo_Send_eINV, value);
        }

        /// <summary>
        /// The two CKSDMS id columns are nullable ints, while CKSDMSPRINTGUID further down is text
        /// of up to 36 characters.
        /// </summary>
        [Column(
            name: OIEI.CKSDMSFILEID,
            canBeNull: true,
            type: OdbcType.Int,
            description: "QUALARO.DMS File Id",
            b1MetaData: "2;0;11")]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }

        [Column(
            name: OIEI.CKSDMSID,
            canBeNull: true,
            type: OdbcType.Int,
            description: "QUALARO.DMS Id",
            b1MetaData: "2;0;11")]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }

        [Column(
            name: OIEI.CKSDMSPRINTGUID,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 36,
            description: "QUALARO.DMS Print GUID",
            b1MetaData: "0;0;36")]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }

        /// <summary>
        /// Binds every backing field to its Column description. The lookup uses nameof, so the keys
        /// are the C# property names, not the U_ column names. If a requested name is absent, the
        /// ReadOnlyDictionary indexer throws KeyNotFoundException and the row cannot be
        /// constructed.
        /// </summary>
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

        /// <summary>
        /// Loads values from the given dictionary one field at a time, passing each field by ref so
        /// the helper may replace it. The valuesAreDbValues flag is handed unchanged to every call.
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

        /// <summary>
        /// Builds a new dictionary on each call and lets AddColumnToDictionary add each of the ten
        /// columns, in the same order as UpdateColumnValues.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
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

        /// <summary>
        /// Typed wrapper over the base class's generic Clone, so callers get an OIEIRow without
        /// casting.
        /// </summary>
        public OIEIRow Clone()
        {
            return Clone<OIEIRow>(this);
        }

        /// <summary>
        /// Key names and key values come back as parallel one-element arrays, both built from
        /// DocEntry. GetPrimaryKeyCount must stay equal to their length.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { OIEI.DocEntry };

        /// <summary>
        /// DocEntry is converted with ToString, so a row whose DocEntry is 42 yields an array
        /// holding "42".
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] {
            _docEntry.Value.ToString()
        };

        /// <summary>
        /// Sets the key from text, and exactly one key is required. SetPrimaryKeys() passes an
        /// empty array and SetPrimaryKeys("1", "2") passes two keys, so both return a failed Result
        /// without touching DocEntry.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // The text goes to UpdateColumn for the int DocEntry column. Any exception it throws
            // is caught and returned as a failed Result rather than reaching the caller.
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

        /// <summary>
        /// IDraftKeyColumn members: the column name comes from the constant, while the value is
        /// read from and written through the _draftKey field.
        /// </summary>
        public string GetDraftKeyColumn() => OIEI.DraftKey;

        public int GetDraftKey() => _draftKey.Value;

        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);
    }
}
