/*
 * Maps one row of the OITT bill-of-materials table onto typed ValueColumn fields: the standard
 * columns Code, CreateDate, OcrCode, Project and UpdateDate, plus four user-defined U_ columns.
 * The constructor first binds each backing field to its Column metadata from GetPropertyColumns.
 * After that, UpdateColumnValues fills the fields from a name/value dictionary and GetColumnValues
 * exports them again. The single string key Code serves as the primary key, and the interface
 * methods expose the row's date, distribution rule, document number, reference and update date
 * through shared accessors.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("OITT", "Stückliste / Bill of Materials (oProductTrees)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OITTRow : OITT, IDateColumn, IDistributionColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
    {
        /// <summary>
        /// The first boolean in Column is true only here, on the same column that
        /// GetPrimaryKeyColumns reports as the key.
        /// </summary>
        [Column("Code", true, false, OdbcType.NVarChar, 50, true, null, "Parent Item", null, 0, false)]
        public ValueColumn<string> Code
        {
            get => _code;
            // Property setters use the two-argument UpdateColumn, while the interface setters
            // further down pass an explicit false as a third argument.
            set => UpdateColumn(ref _code, value);
        }
        private ValueColumn<string> _code;

        [Column("CreateDate", false, true, OdbcType.DateTime, 16, true, null, "Creation Date", null, 5, false)]
        public ValueColumn<DateTime> CreateDate
        {
            get => _createDate;
            set => UpdateColumn(ref _createDate, value);
        }
        private ValueColumn<DateTime> _createDate;

        [Column("OcrCode", false, true, OdbcType.NVarChar, 8, true, null, "Distribution Rule", null, 16, false)]
        public ValueColumn<string> OcrCode
        {
            get => _ocrCode;
            set => UpdateColumn(ref _ocrCode, value);
        }
        private ValueColumn<string> _ocrCode;

        [Column("Project", false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 23, false)]
        public ValueColumn<string> Project
        {
            get => _project;
            set => UpdateColumn(ref _project, value);
        }
        private ValueColumn<string> _project;

        /// <summary>
        /// In the user-defined columns, the database name carries the U_ prefix and the property
        /// name drops it; they also pass an extra string argument that the standard columns leave
        /// null.
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 28, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        private ValueColumn<string> _qualaRo_BarcodeID;

        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 26, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        private ValueColumn<int> _cKSDMSFILEID;

        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 25, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        private ValueColumn<int> _cKSDMSID;

        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 27, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        private ValueColumn<string> _cKSDMSPRINTGUID;

        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 6, false)]
        public ValueColumn<DateTime> UpdateDate
        {
            get => _updateDate;
            set => UpdateColumn(ref _updateDate, value);
        }
        private ValueColumn<DateTime> _updateDate;

        /// <summary>
        /// Every backing field must be bound here before the properties, UpdateColumnValues or
        /// GetColumnValues touch it, so any new column needs a matching SetColumn call.
        /// </summary>
        public OITTRow()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _code, columns[OITT.Code]);
            SetColumn(ref _createDate, columns[OITT.CreateDate]);
            SetColumn(ref _ocrCode, columns[OITT.OcrCode]);
            SetColumn(ref _project, columns[OITT.Project]);
            // The user-defined columns are looked up by their property names as literals, without
            // the U_ prefix that their database names carry.
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[OITT.UpdateDate]);
        }

        /// <summary>
        /// Applies the matching dictionary entries to each of the nine fields in turn, and passes
        /// valuesAreDbValues unchanged to every call, so the whole row is read in one mode. A field
        /// left off this list is never filled from the dictionary.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _project, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
        }

        /// <summary>
        /// A new dictionary is built on every call, with one AddColumnToDictionary call per field
        /// in the same order as the constructor, so a field missing here is not exported.
        /// </summary>
        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues) 
        {
            Dictionary<string, (Column column, object? value)> values = new Dictionary<string, (Column column, object? value)>();
            AddColumnToDictionary(ref _code, values, valuesAreDbValues);
            AddColumnToDictionary(ref _createDate, values, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _project, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
            return values;
        }

        /// <summary>
        /// Typed wrapper around the generic base Clone, so callers get an OITTRow back without a
        /// cast.
        /// </summary>
        public OITTRow Clone() => Clone<OITTRow>(this);

        /// <summary>
        /// The key is the single column Code, which matches GetPrimaryKeyCount returning 1.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { OITT.Code };

        /// <summary>
        /// Code is already a string, so it is returned without conversion.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _code.Value };

        /// <summary>
        /// Accepts exactly one key. For example, {"A100"} sets Code to "A100", while null, an empty
        /// array or {"A","B"} return a failed Result before any field changes.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys) 
        {
            if (keys is null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            // Any exception raised while the key is applied becomes a failed Result and is not
            // thrown to the caller.
            try { UpdateColumn(ref _code, keys[0], false); }
            catch (Exception e) { return e.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// The IDateColumn date is the creation date, not UpdateDate, which has its own accessor
        /// pair below.
        /// </summary>
        public string GetDateColumn() => OITT.CreateDate;

        public DateTime GetDate() => _createDate.Value;

        public void SetDate(DateTime date) => UpdateColumn(ref _createDate, date, false);

        /// <summary>
        /// The distribution rule is read from and written to OcrCode.
        /// </summary>
        public string GetDistributionColumn() => OITT.OcrCode;

        public string GetDistribution() => _ocrCode.Value;

        public void SetDistribution(string distribution) => UpdateColumn(ref _ocrCode, distribution, false);

        /// <summary>
        /// Both the document number and the reference map to Code, the primary key. Calling
        /// SetDocNum or SetReference therefore also changes what GetPrimaryKeys returns.
        /// </summary>
        public string GetDocNumColumn() => OITT.Code;

        public string GetDocNum() => _code.Value;

        public void SetDocNum(string docNum) => UpdateColumn(ref _code, docNum, false);

        public string GetReferenceColumn() => OITT.Code;

        public string GetReference() => _code.Value;

        public void SetReference(string reference) => UpdateColumn(ref _code, reference, false);

        /// <summary>
        /// The update date is kept apart from the IDateColumn date, which points at CreateDate.
        /// </summary>
        public string GetUpdateDateColumn() => OITT.UpdateDate;

        public DateTime GetUpdateDate() => _updateDate.Value;

        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);
    }
}
