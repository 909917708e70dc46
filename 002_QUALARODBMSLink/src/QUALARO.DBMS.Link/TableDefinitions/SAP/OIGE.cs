/*
 * Models the OIGE table, which its Table attribute describes as a goods issue from the warehouse,
 * as a typed row. OIGE supplies the table name, nineteen column-name strings and the
 * send-e-invoice enum. OIGERow holds one ValueColumn field per column and binds each to its Column
 * metadata in the constructor. UpdateColumnValues and GetColumnValues move values in and out,
 * walking the nineteen fields in one fixed order. DocEntry is the sole primary key. The remaining
 * members implement nine column interfaces; each returns a column-name constant and reads or
 * writes one backing field, so the row can be handled through those interfaces.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Holds only names and the enum, with no row state. OIGERow inherits it, which lets the
    /// attributes and methods there use the constants unqualified.
    /// </summary>
    public abstract class OIGE : TableDefinitionBase
    {
        public const string TableName = "OIGE";

        /// <summary>
        /// Column names as stored in the table. The Column attributes, the key method and every
        /// interface method use these constants rather than literals, so a changed value takes
        /// effect throughout the row class. The draftKey name starts in lowercase, unlike the rest.
        /// </summary>
        public const string CardCode = "CardCode";
        public const string CntctCode = "CntctCode";
        public const string DocDate = "DocDate";
        public const string DocEntry = "DocEntry";
        public const string DocNum = "DocNum";
        public const string DraftKey = "draftKey";
        public const string NumAtCard = "NumAtCard";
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

        /// <summary>
        /// Choices for the U_QUALARO_Send_eINV column. The column stores one NVarChar character,
        /// not the enum's number; the ValidValue attributes on the row property pair each member
        /// with its letter.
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
    /// Uses the inherited TableName. Its arguments allow insert, select and update but not delete,
    /// and they limit modification permission to columns only. Each interface listed below is
    /// implemented by a Get…Column, Get… and Set… trio at the end of the class.
    /// </summary>
    [Table(
        name: TableName,
        description: "Warenausgang (Lager) / Goods Issue (Warehouse) (oInventoryGenExit)",
        canInsert: true,
        canSelect: true,
        canUpdate: true,
        canDelete: false,
        modificationPermission: Table.ModificationPermission.ColumnsOnly)]
    public class OIGERow : OIGE,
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
        /// One ValueColumn field per column. Properties read these fields directly and write them
        /// only through UpdateColumn. A new column needs a constant, a field, a property, a
        /// constructor line, and a line in each of UpdateColumnValues and GetColumnValues, or it
        /// will be missing from one of those paths.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<string> _project;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;

        /// <summary>
        /// CardCode is a nullable text column of up to 15 characters. Whatever its description
        /// says, the ICustomerColumn methods below read and write this field.
        /// </summary>
        [Column(
            name: OIGE.CardCode,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 15,
            description: "Expense Account")]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        /// <summary>
        /// Nullable int that the IContactColumn methods read and write.
        /// </summary>
        [Column(
            name: OIGE.CntctCode,
            canBeNull: true,
            type: OdbcType.Int,
            description: "Contact Person")]
        public ValueColumn<int> CntctCode
        {
            get => _cntctCode;
            set => UpdateColumn(ref _cntctCode, value);
        }

        /// <summary>
        /// Posting date, exposed through IDateColumn as GetDate and SetDate.
        /// </summary>
        [Column(
            name: OIGE.DocDate,
            canBeNull: true,
            type: OdbcType.DateTime,
            description: "Posting Date")]
        public ValueColumn<DateTime> DocDate
        {
            get => _docDate;
            set => UpdateColumn(ref _docDate, value);
        }

        /// <summary>
        /// DocEntry is the only column marked isPrimary. The key methods read and write only this
        /// field.
        /// </summary>
        [Column(
            name: OIGE.DocEntry,
            isPrimary: true,
            canBeNull: false,
            readOnly: false,
            type: OdbcType.Int,
            description: "Numerator")]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }

        /// <summary>
        /// DocNum is declared non-nullable and readOnly: true, while DocEntry above is declared
        /// readOnly: false. It is an int in the table but travels as text through the IDocNumColumn
        /// methods.
        /// </summary>
        [Column(
            name: OIGE.DocNum,
            canBeNull: false,
            readOnly: true,
            type: OdbcType.Int,
            description: "Document Number")]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }

        /// <summary>
        /// Nullable int with the declared default text "-1", shared with the IDraftKeyColumn
        /// methods.
        /// </summary>
        [Column(
            name: OIGE.DraftKey,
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
        /// Reference column of up to 100 characters, reached through IReferenceColumn as well as
        /// this property.
        /// </summary>
        [Column(
            name: OIGE.NumAtCard,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 100,
            description: "Customer/Vendor Ref. No.")]
        public ValueColumn<string> NumAtCard
        {
            get => _numAtCard;
            set => UpdateColumn(ref _numAtCard, value);
        }

        /// <summary>
        /// Project has no interface accessor, so it is reached only through this property and the
        /// dictionary methods.
        /// </summary>
        [Column(
            name: OIGE.Project,
            canBeNull: true,
            type: OdbcType.NVarChar,
            size: 20,
            description: "Project Code")]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }

        /// <summary>
        /// The user text columns from here on declare their NVarChar length in size: 254 for both
        /// search fields, 100 for the reference, 50 for the barcode and 36 for the print GUID.
        /// </summary>
        [Column(
            name: OIGE.QUALARO_AdcSearch1,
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
            name: OIGE.QUALARO_AdcSearch2,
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
            name: OIGE.QUALARO_AdrDocRef,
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
            name: OIGE.QUALARO_BarcodeID,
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
        /// Each ValidValue pairs a stored letter with a description and an enum member; for example
        /// "N" corresponds to No and "Y" to Yes. Among all the columns, this one and DocNum are,
        /// besides DocEntry, declared non-nullable, and the default "B" is the letter paired with
        /// BPDefault.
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
            name: OIGE.QUALARO_Send_eINV,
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
        /// Both CKSDMS id columns are nullable ints, whereas CKSDMSPRINTGUID below is text.
        /// </summary>
        [Column(
            name: OIGE.CKSDMSFILEID,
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
            name: OIGE.CKSDMSID,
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
            name: OIGE.CKSDMSPRINTGUID,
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
        /// UpdateDate and UpdateTS are separate columns: a DateTime and an int. They are exposed
        /// through IUpdateDateColumn and IUpdateTimeColumn respectively.
        /// </summary>
        [Column(
            name: OIGE.UpdateDate,
            canBeNull: true,
            type: OdbcType.DateTime,
            description: "Date of Update")]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }

        [Column(
            name: OIGE.UpdateTS,
            canBeNull: true,
            type: OdbcType.Int,
            description: "Update Full Time")]
        public ValueColumn<int> UpdateTS
        {
            get => _updateTS;
            set => UpdateColumn(ref _updateTS, value);
        }

        /// <summary>
        /// Total tax as a nullable decimal with declared size 21, exposed through IVatColumn as
        /// GetVat and SetVat.
        /// </summary>
        [Column(
            name: OIGE.VatSum,
            canBeNull: true,
            type: OdbcType.Decimal,
            size: 21,
            description: "Total Tax")]
        public ValueColumn<decimal> VatSum
        {
            get => _vatSum;
            set => UpdateColumn(ref _vatSum, value);
        }

        /// <summary>
        /// Binds every backing field to its Column description, looked up by C# property name
        /// through nameof rather than by column name. A name missing from the dictionary makes the
        /// ReadOnlyDictionary indexer throw KeyNotFoundException, so construction fails rather than
        /// leaving a field unbound.
        /// </summary>
        public OIGERow()
        {
            ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
            SetColumn(ref _cardCode, propertyColumns[nameof(CardCode)]);
            SetColumn(ref _cntctCode, propertyColumns[nameof(CntctCode)]);
            SetColumn(ref _docDate, propertyColumns[nameof(DocDate)]);
            SetColumn(ref _docEntry, propertyColumns[nameof(DocEntry)]);
            SetColumn(ref _docNum, propertyColumns[nameof(DocNum)]);
            SetColumn(ref _draftKey, propertyColumns[nameof(DraftKey)]);
            SetColumn(ref _numAtCard, propertyColumns[nameof(NumAtCard)]);
            SetColumn(ref _project, propertyColumns[nameof(Project)]);
            SetColumn(ref _qualaRo_AdcSearch1, propertyColumns[nameof(QUALARO_AdcSearch1)]);
            SetColumn(ref _qualaRo_AdcSearch2, propertyColumns[nameof(QUALARO_AdcSearch2)]);
            SetColumn(ref _qualaRo_AdrDocRef, propertyColumns[nameof(QUALARO_AdrDocRef)]);
            SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _qualaRo_Send_eINV, propertyColumns[nameof(QUALARO_Send_eINV)]);
            SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
            SetColumn(ref _updateDate, propertyColumns[nameof(UpdateDate)]);
            SetColumn(ref _updateTS, propertyColumns[nameof(UpdateTS)]);
            SetColumn(ref _vatSum, propertyColumns[nameof(VatSum)]);
        }

        /// <summary>
        /// Copies values from the dictionary into all nineteen fields, passing each by ref so the
        /// helper may replace the field. The valuesAreDbValues flag is forwarded unchanged to every
        /// call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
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
        /// Creates a new dictionary on each call and has AddColumnToDictionary add the nineteen
        /// columns in the same order used by UpdateColumnValues.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var columnCollection = new Dictionary<string, (Column columnDefinition, object value)>();

            // get columns
            AddColumnToDictionary(ref _cardCode, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _project, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, columnCollection, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, columnCollection, valuesAreDbValues);
            return columnCollection;
        }

        /// <summary>
        /// Typed wrapper over the base class's generic Clone, returning an OIGERow without a cast.
        /// </summary>
        public OIGERow Clone()
        {
            return Clone<OIGERow>(this);
        }

        /// <summary>
        /// The name array and the value array below are parallel and each has one element from
        /// DocEntry. GetPrimaryKeyCount returns the same count, 1.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { OIGE.DocEntry };

        /// <summary>
        /// DocEntry is rendered with ToString, so DocEntry 1507 becomes the key "1507".
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] {
            _docEntry.Value.ToString()
        };

        /// <summary>
        /// Accepts the key as text. Exactly one key must be given.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, an empty call or two keys such as ("5", "6") all fail here before
            // DocEntry is touched.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // The text goes to UpdateColumn for the int DocEntry column. Any exception it raises
            // is caught and returned as a failed Result, so callers must check the Result rather
            // than expect an exception.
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
        /// IContactColumn: the column name is CntctCode and the value lives in _cntctCode.
        /// </summary>
        public string GetContactColumn() => OIGE.CntctCode;
        public int GetContact() => _cntctCode.Value;
        public void SetContact(int contact) => UpdateColumn(ref _cntctCode, contact);

        /// <summary>
        /// ICustomerColumn maps onto CardCode, so GetCustomer returns the CardCode text and
        /// SetCustomer writes it through UpdateColumn.
        /// </summary>
        public string GetCustomerColumn() => OIGE.CardCode;
        public string GetCustomer() => _cardCode.Value;
        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer);

        /// <summary>
        /// IDateColumn maps onto the DocDate posting date.
        /// </summary>
        public string GetDateColumn() => OIGE.DocDate;
        public DateTime GetDate() => _docDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _docDate, date);

        /// <summary>
        /// IDocNumColumn maps onto DocNum.
        /// </summary>
        public string GetDocNumColumn() => OIGE.DocNum;
        /// <summary>
        /// The int DocNum is returned as text, so DocNum 3001 gives "3001".
        /// </summary>
        public string GetDocNum() => _docNum.Value.ToString();
        /// <summary>
        /// The text is passed to UpdateColumn for the int column. Unlike SetPrimaryKeys, nothing
        /// here catches an exception, so any exception reaches the caller.
        /// </summary>
        public void SetDocNum(string docNum) => UpdateColumn(ref _docNum, docNum);

        /// <summary>
        /// IDraftKeyColumn: the name is the lowercase draftKey constant and the value is the
        /// _draftKey field.
        /// </summary>
        public string GetDraftKeyColumn() => OIGE.DraftKey;
        public int GetDraftKey() => _draftKey.Value;
        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey);

        /// <summary>
        /// IReferenceColumn maps onto NumAtCard.
        /// </summary>
        public string GetReferenceColumn() => OIGE.NumAtCard;
        public string GetReference() => _numAtCard.Value;
        public void SetReference(string reference) => UpdateColumn(ref _numAtCard, reference);

        /// <summary>
        /// IUpdateDateColumn maps onto UpdateDate.
        /// </summary>
        public string GetUpdateDateColumn() => OIGE.UpdateDate;
        public DateTime GetUpdateDate() => _updateDate.Value;
        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate);

        /// <summary>
        /// IUpdateTimeColumn maps onto the int UpdateTS column, not onto UpdateDate.
        /// </summary>
        public string GetUpdateTimeColumn() => OIGE.UpdateTS;
        public int GetUpdateTime() => _updateTS.Value;
        public void SetUpdateTime(int updateTime) => UpdateColumn(ref _updateTS, updateTime);

        /// <summary>
        /// IVatColumn maps onto the decimal VatSum total.
        /// </summary>
        public string GetVatColumn() => OIGE.VatSum;
        public decimal GetVat() => _vatSum.Value;
        public void SetVat(decimal vat) => UpdateColumn(ref _vatSum, vat);
    }
}
