/*
 * Describes the table labelled "Pick List": OPKL holds its table name and column names as
 * constants, and OPKLRow maps one row onto five typed ValueColumn fields. The row follows the same
 * pattern as OPDNRow. Properties with Column attributes carry the metadata, the constructor binds
 * each field to it, UpdateColumnValues and GetColumnValues move values in and out through
 * dictionaries, and AbsEntry is the single primary key.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Abstract, with a protected constructor, so it serves only as a source of names and as the
    /// base of OPKLRow. The U_ constants hold the full column names, including the U_ prefix.
    /// </summary>
    public abstract class OPKL : TableDefinitionBase
    {
        public const string TableName = "OPKL";
        public const string AbsEntry = "AbsEntry";
        public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
        public const string CKSDMSFILEID = "U_CKSDMSFILEID";
        public const string CKSDMSID = "U_CKSDMSID";
        public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
        
        protected OPKL() { }
    }

    /// <summary>
    /// Implements none of the role interfaces, so outside code reaches it only through its
    /// properties, its key methods, Clone and the dictionary methods.
    /// </summary>
    [Table(OPKL.TableName, "Pick List", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OPKLRow : OPKL
    {
        /// <summary>
        /// Each field must appear in the constructor, UpdateColumnValues and GetColumnValues; a
        /// field missing from those lists is neither loaded nor exported.
        /// </summary>
        private ValueColumn<int> _absEntry;
        private ValueColumn<string> _qualaRo_BarcodeID;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        
        /// <summary>
        /// The only column that passes true as the second Column argument, and the one used as the
        /// primary key.
        /// </summary>
        [Column(OPKL.AbsEntry, true, false, OdbcType.Int, 4, true, null, "Absolute entry", null, 0, false)]
        public ValueColumn<int> AbsEntry
        {
            get => _absEntry;
            set => UpdateColumn(ref _absEntry, value);
        }
        
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 20, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get => _qualaRo_BarcodeID;
            set => UpdateColumn(ref _qualaRo_BarcodeID, value);
        }
        
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 18, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get => _cKSDMSFILEID;
            set => UpdateColumn(ref _cKSDMSFILEID, value);
        }
        
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 17, false)]
        public ValueColumn<int> CKSDMSID
        {
            get => _cKSDMSID;
            set => UpdateColumn(ref _cKSDMSID, value);
        }
        
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 19, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get => _cKSDMSPRINTGUID;
            set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
        }
                    
        /// <summary>
        /// AbsEntry is looked up through OPKL.AbsEntry, whose value equals the property name. The
        /// U_ columns are looked up by their property names, not by the U_-prefixed constants, so a
        /// renamed property needs its key changed here.
        /// </summary>
        public OPKLRow()
        {
            var cols = GetPropertyColumns();
            SetColumn(ref _absEntry, cols[OPKL.AbsEntry]);
            SetColumn(ref _qualaRo_BarcodeID, cols["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, cols["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, cols["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, cols["CKSDMSPRINTGUID"]);
        }

        /// <summary>
        /// Passes valuesAreDbValues unchanged to every field; a column added to this row needs a
        /// line here too.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, one entry per field in the listed order.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var ret = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _absEntry, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, ret, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, ret, valuesAreDbValues);
            return ret;
        }
        
        /// <summary>
        /// Typed wrapper over the base Clone&lt;T&gt;, so callers get an OPKLRow back without a
        /// cast.
        /// </summary>
        public OPKLRow Clone()
        {
            return Clone<OPKLRow>(this);
        }
        
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                OPKL.AbsEntry
            };
        }
        
        /// <summary>
        /// Returns AbsEntry as text; for example, 12 yields { "12" }, the same form that
        /// SetPrimaryKeys accepts.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _absEntry.Value.ToString()
            };
        }
        
        /// <summary>
        /// Null, or any count other than one, returns a failed Result before anything changes. An
        /// exception while setting AbsEntry comes back as a failed Result instead of being thrown.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if ((keys == null) || (keys.Length != 1)) { return Result.Fail("Invalid set of keys"); }
            try
            {
                UpdateColumn(ref _absEntry, keys[0], false);
            }
            catch (Exception ex) { return ex.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1, matching the one-element key arrays and the length check in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
