/*
 * Maps one row of the OMRV inventory-revaluation table onto its DocEntry key and four user-defined
 * U_ columns. The constructor binds each backing field to its Column metadata. After that,
 * UpdateColumnValues and GetColumnValues move values in and out through the same five fields. The
 * integer DocEntry is the sole primary key and is exchanged as a string. This row implements none
 * of the date, reference or document-number interfaces.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("OMRV", "Inventory Revaluation", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OMRVRow : OMRV
    {
        /// <summary>
        /// DocEntry carries the key flag and is the only column that GetPrimaryKeyColumns reports.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get => _docEntry;
            set => UpdateColumn(ref _docEntry, value);
        }
        private ValueColumn<int> _docEntry;

        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 35, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        private ValueColumn<string> _qualaRo_BarcodeID;

        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 33, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        private ValueColumn<int> _cKSDMSFILEID;

        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 32, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        private ValueColumn<int> _cKSDMSID;

        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 34, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
        private ValueColumn<string> _cKSDMSPRINTGUID;

        /// <summary>
        /// Every field must be bound here before use, and the user-defined columns are keyed by
        /// property names without the U_ prefix.
        /// </summary>
        public OMRVRow()
        {
            var columns = GetPropertyColumns();
            SetColumn(ref _docEntry, columns[OMRV.DocEntry]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
        }

        /// <summary>
        /// Each of the five fields is filled from the dictionary with the same valuesAreDbValues
        /// mode. Unlisted fields are skipped.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        /// <summary>
        /// Returns a newly built dictionary that holds an entry for each of the five fields.
        /// </summary>
        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues) 
        {
            Dictionary<string, (Column column, object? value)> values = new Dictionary<string, (Column column, object? value)>();
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            return values;
        }

        public OMRVRow Clone() => Clone<OMRVRow>(this);

        public override string[] GetPrimaryKeyColumns() => new string[] { OMRV.DocEntry };

        /// <summary>
        /// The int key becomes text, for example DocEntry 42 gives {"42"}.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };

        /// <summary>
        /// A null array or a count other than one fails at once. Exceptions raised while the key
        /// string is applied to DocEntry come back as a failed Result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys) 
        {
            if (keys is null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try { UpdateColumn(ref _docEntry, keys[0], false); }
            catch (Exception e) { return e.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;
    }
}
