/*
 * Maps one row of the production order table onto typed ValueColumn properties: eight standard
 * columns and four user-defined columns whose attribute names start with U_. The constructor binds
 * each backing field to its Column metadata from GetPropertyColumns. UpdateColumnValues hands an
 * incoming name-to-value dictionary to every field in turn. GetColumnValues walks the same twelve
 * fields to build a name-to-(Column, value) dictionary. Key handling uses DocEntry as the single
 * primary key, and the interface methods at the end map generic customer, date, distribution,
 * document number, reference and update-date access onto specific columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The six interfaces on this class are met by the column-name, getter and setter trios in the
    /// Interface Methods region at the end; each trio names the column it reads and writes.
    /// </summary>
    [Table(TableName, "Produktionsauftrag / Production Order (oProductionOrders)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OWORRow : OWOR, ICustomerColumn, IDateColumn, IDistributionColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
    {
        #region Columns

        /// <summary>
        /// CardCode is the column behind ICustomerColumn, so GetCustomer and SetCustomer read and
        /// write this field.
        /// </summary>
        [Column(OWOR.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer Code", null, 18)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }
        private ValueColumn<string> _cardCode;

        /// <summary>
        /// Comments doubles as the reference for IReferenceColumn, so a caller asking for the
        /// reference gets the remarks text.
        /// </summary>
        [Column(OWOR.Comments, false, true, OdbcType.NVarChar, 254, true, null, "Remarks", null, 15)]
        public ValueColumn<string> Comments
        {
            get => _comments;
            set => UpdateColumn(ref _comments, value);
        }
        private ValueColumn<string> _comments;

        /// <summary>
        /// DocEntry is the only column here whose first attribute flag is true, and it is the one
        /// column GetPrimaryKeyColumns returns.
        /// </summary>
        [Column(OWOR.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }
        private ValueColumn<int> _docEntry;

        /// <summary>
        /// DocNum is stored as int but IDocNumColumn exchanges it as a string; see GetDocNum and
        /// SetDocNum below.
        /// </summary>
        [Column(OWOR.DocNum, false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
        public ValueColumn<int> DocNum
        {
            get => _docNum;
            set => UpdateColumn(ref _docNum, value);
        }
        private ValueColumn<int> _docNum;

        /// <summary>
        /// DueDate, not a posting date, is what IDateColumn exposes through GetDate and SetDate.
        /// </summary>
        [Column(OWOR.DueDate, false, true, OdbcType.DateTime, 16, true, null, "Due Date", null, 10)]
        public ValueColumn<DateTime> DueDate
        {
            get => _dueDate;
            set => UpdateColumn(ref _dueDate, value);
        }
        private ValueColumn<DateTime> _dueDate;

        /// <summary>
        /// OcrCode is the column behind IDistributionColumn.
        /// </summary>
        [Column(OWOR.OcrCode, false, true, OdbcType.NVarChar, 8, true, null, "Distribution Rule", null, 27)]
        public ValueColumn<string> OcrCode
        {
            get => _ocrCode;
            set => UpdateColumn(ref _ocrCode, value);
        }
        private ValueColumn<string> _ocrCode;

        [Column(OWOR.Project, false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 40)]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }
        private ValueColumn<string> _project;

        /// <summary>
        /// The four user-defined columns carry a U_ prefix in their Column attribute, but the
        /// constructor looks their metadata up under the property name without that prefix.
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 52, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        private ValueColumn<string> _qualaRo_BarcodeID;

        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 50, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        private ValueColumn<int> _cKSDMSFILEID;

        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 49, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        private ValueColumn<int> _cKSDMSID;

        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 51, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        private ValueColumn<string> _cKSDMSPRINTGUID;

        /// <summary>
        /// UpdateDate backs IUpdateDateColumn; unlike the others, it has its own setter there
        /// rather than being set only from loaded values.
        /// </summary>
        [Column(OWOR.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Update Date", null, 39)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }
        private ValueColumn<DateTime> _updateDate;


        #endregion

        #region SetupColumns
        /// <summary>
        /// Binds all twelve backing fields to their Column metadata before any property is used.
        /// Each column appears here and in the two methods below, so a new column needs a backing
        /// field, a line here, and a line in each method; a field left out of a list is skipped by
        /// that step.
        /// </summary>
        public OWORRow()
        {
            // Every lookup below uses the dictionary indexer, so a key missing from this
            // dictionary throws KeyNotFoundException and the row cannot be constructed.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();

            SetColumn(ref _cardCode, columns[OWOR.CardCode]);
            SetColumn(ref _comments, columns[OWOR.Comments]);
            SetColumn(ref _docEntry, columns[OWOR.DocEntry]);
            SetColumn(ref _docNum, columns[OWOR.DocNum]);
            SetColumn(ref _dueDate, columns[OWOR.DueDate]);
            SetColumn(ref _ocrCode, columns[OWOR.OcrCode]);
            SetColumn(ref _project, columns[OWOR.Project]);
            // These four keys are literal strings equal to the property names, not the U_ names in
            // the attributes. The compiler does not check them, so they must be kept in step with
            // the property names by hand.
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[OWOR.UpdateDate]);
        }
        /// <summary>
        /// Passes the same values dictionary and flag to each of the twelve fields in declaration
        /// order. How a field reacts when its name is absent from values is decided inside
        /// UpdateColumnFromValues.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _comments, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dueDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _project, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call and fills it through twelve AddColumnToDictionary
        /// calls, in the same field order as the constructor.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> outputValues = new Dictionary<string, (Column column, object value)>();

            AddColumnToDictionary(ref _cardCode, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _comments, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _dueDate, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _project, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, outputValues, valuesAreDbValues);

            return outputValues;
        }
        #endregion

        /// <summary>
        /// Wraps the generic base Clone so callers get an OWORRow without a cast.
        /// </summary>
        public OWORRow Clone() => Clone<OWORRow>(this);

        #region TableDefinition Overrides
        public override string[] GetPrimaryKeyColumns() => new string[] { OWOR.DocEntry };
        /// <summary>
        /// Turns the current DocEntry into its string form, for example 1234 becomes { "1234" }.
        /// The array has the same length and order as GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };
        /// <summary>
        /// Accepts exactly one key string and writes it into DocEntry; failures come back as a
        /// Result instead of an exception.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or any count other than one fails before anything changes; for example,
            // SetPrimaryKeys("1", "2") returns "Invalid set of keys".
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            // Any exception thrown while updating DocEntry from the string is caught and returned
            // as a failed Result with the message "Unable to set all keys".
            try
            {
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Must stay equal to the lengths of the arrays from GetPrimaryKeyColumns and
        /// GetPrimaryKeys, and to the single key SetPrimaryKeys accepts.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
        #endregion

        #region Interface Methods

        public string GetCustomerColumn() => OWOR.CardCode;
        public string GetCustomer() => _cardCode.Value;
        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer, false);

        public string GetDateColumn() => OWOR.DueDate;
        public DateTime GetDate() => _dueDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _dueDate, date, false);

        public string GetDistributionColumn() => OWOR.OcrCode;
        public string GetDistribution() => _ocrCode.Value;
        public void SetDistribution(string distribution) => UpdateColumn(ref _ocrCode, distribution, false);

        public string GetDocNumColumn() => OWOR.DocNum;
        /// <summary>
        /// Converts the stored int to text, so DocNum 1234 is returned as "1234"; SetDocNum below
        /// takes the text form back.
        /// </summary>
        public string GetDocNum() => _docNum.Value.ToString();
        public void SetDocNum(string docNum) => UpdateColumn(ref _docNum, docNum, false);

        /// <summary>
        /// The reference trio maps onto Comments, not onto a dedicated reference column.
        /// </summary>
        public string GetReferenceColumn() => OWOR.Comments;
        public string GetReference() => _comments.Value;
        public void SetReference(string reference) => UpdateColumn(ref _comments, reference, false);

        public string GetUpdateDateColumn() => OWOR.UpdateDate;
        public DateTime GetUpdateDate() => _updateDate.Value;
        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);

        #endregion
    }

}
