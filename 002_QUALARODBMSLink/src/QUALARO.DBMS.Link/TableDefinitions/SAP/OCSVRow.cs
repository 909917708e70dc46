/*
 * Maps one row of the OCSV table to ten typed ValueColumn fields: the DocEntry key, a draft key,
 * and eight user-defined U_ columns, one of them an enum-typed flag. The constructor binds each
 * field to its Column metadata from GetPropertyColumns. After that, UpdateColumnValues loads
 * values from a name-keyed dictionary and GetColumnValues exports them as column-and-value pairs.
 * DocEntry is the only primary key and is exchanged as a string through the key methods, while the
 * IDraftKeyColumn members read and write the draftKey column separately.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP // Generated Code QUALARO_OCSVRow
{
    [Table("OCSV", "A/R Correction Invoice Reversal", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCSVRow : OCSV, IDraftKeyColumn
    {
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        /// <summary>
        /// Stored as a one-character NVarChar but held here as the QUALARO_Send_eINVs enum; the
        /// ValidValue attributes on the property list which code maps to which member.
        /// </summary>
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;

        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Numerator", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
        	get { return _docEntry; }
            set { UpdateColumn<int>(ref _docEntry, value); }
        }
        [Column("draftKey", false, true, OdbcType.Int, 4, true, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey
        {
        	get { return _draftKey; }
            set { UpdateColumn<int>(ref _draftKey, value); }
        }
        [Column("U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
        	get { return _qualaRo_AdcSearch1; }
            set { UpdateColumn<string>(ref _qualaRo_AdcSearch1, value); }
        }
        [Column("U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
        	get { return _qualaRo_AdcSearch2; }
            set { UpdateColumn<string>(ref _qualaRo_AdcSearch2, value); }
        }
        [Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
        	get { return _qualaRo_AdrDocRef; }
            set { UpdateColumn<string>(ref _qualaRo_AdrDocRef, value); }
        }
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 433, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
        	get { return _qualaRo_BarcodeID; }
            set { UpdateColumn<string>(ref _qualaRo_BarcodeID, value); }
        }
        /// <summary>
        /// Each ValidValue pairs a stored code with a label and an enum member; for example, the
        /// code "S" corresponds to QUALARO_Send_eINVs.No_Sent. The "B" given in the Column
        /// attribute is one of these listed codes.
        /// </summary>
        [Column("U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
		[ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
        public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
        	get { return _qualaRo_Send_eINV; }
            set { UpdateColumn<QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, value); }
        }
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
        	get { return _cKSDMSFILEID; }
            set { UpdateColumn<int>(ref _cKSDMSFILEID, value); }
        }
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID
        {
        	get { return _cKSDMSID; }
            set { UpdateColumn<int>(ref _cKSDMSID, value); }
        }
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
        	get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn<string>(ref _cKSDMSPRINTGUID, value); }
        }

        public OCSVRow()
        {
            // Each lookup must find its key here or the indexer throws KeyNotFoundException.
            // DocEntry is looked up through the OCSV.DocEntry constant while the others use nameof
            // of their property, so renaming one of those properties changes the key it is looked
            // up by.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn<int>(ref _docEntry, columns[OCSV.DocEntry]);
            SetColumn<int>(ref _draftKey, columns[nameof(DraftKey)]);
            SetColumn<string>(ref _qualaRo_AdcSearch1, columns[nameof(QUALARO_AdcSearch1)]);
            SetColumn<string>(ref _qualaRo_AdcSearch2, columns[nameof(QUALARO_AdcSearch2)]);
            SetColumn<string>(ref _qualaRo_AdrDocRef, columns[nameof(QUALARO_AdrDocRef)]);
            SetColumn<string>(ref _qualaRo_BarcodeID, columns[nameof(QUALARO_BarcodeID)]);
            SetColumn<QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, columns[nameof(QUALARO_Send_eINV)]);
            SetColumn<int>(ref _cKSDMSFILEID, columns[nameof(CKSDMSFILEID)]);
            SetColumn<int>(ref _cKSDMSID, columns[nameof(CKSDMSID)]);
            SetColumn<string>(ref _cKSDMSPRINTGUID, columns[nameof(CKSDMSPRINTGUID)]);
        }

        /// <summary>
        /// Every field is listed once, in declaration order; a column left out here is not loaded
        /// from values by this method even if its property and constructor binding exist.
        /// GetColumnValues has the same shape, so a new column needs a field, a property, a
        /// constructor binding and a line in both methods.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, dynamic> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<int>(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues<QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, so adding or removing entries in it does not
        /// change the row; each tuple carries the field's Column metadata alongside its value.
        /// </summary>
        internal override Dictionary<string, (Column, dynamic)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, dynamic)> columns = new Dictionary<string, (Column, dynamic)>();
            AddColumnToDictionary<int>(ref _docEntry, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _draftKey, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _qualaRo_AdcSearch1, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _qualaRo_AdcSearch2, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _qualaRo_AdrDocRef, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _qualaRo_BarcodeID, columns, valuesAreDbValues);
            AddColumnToDictionary<QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _cKSDMSFILEID, columns, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _cKSDMSID, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _cKSDMSPRINTGUID, columns, valuesAreDbValues);
            return columns;
        }

        public OCSVRow Clone()
        {
            return Clone<OCSVRow>(this);
        }

		public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{ OCSV.DocEntry };
        }

        public override string[] GetPrimaryKeys()
        {
            // The int key is converted with ToString to fit the string-based key methods; a
            // DocEntry of 42 comes back as {"42"}.
            return new string[] { _docEntry.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // One key only, as GetPrimaryKeyCount reports; keys {"5", "6"} fail here before the
            // field is touched.
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            
            try
            {
                // The string is handed to an int column, so turning it into a number is left to
                // UpdateColumn; anything it throws becomes a failed Result instead of escaping to
                // the caller.
                UpdateColumn<int>(ref _docEntry, keys[0], false);
            }
            catch(Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        
        /// <summary>
        /// Must stay equal to the length of the arrays from GetPrimaryKeyColumns and GetPrimaryKeys
        /// and to the count checked in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }    
        
        /// <summary>
        /// Together with GetDraftKey and SetDraftKey this implements IDraftKeyColumn, letting
        /// callers reach the draft key without knowing the concrete row type.
        /// </summary>
        public string GetDraftKeyColumn()
        {
            return OCSV.DraftKey;
        }
        
        public int GetDraftKey()
        {
            return _draftKey.Value;
        }
        
        /// <summary>
        /// Writes through UpdateColumn with the same false argument that SetPrimaryKeys uses,
        /// rather than through the DraftKey property setter.
        /// </summary>
        public void SetDraftKey(int draftKey)
        {
            UpdateColumn<int>(ref _draftKey, draftKey, false);
        }
    }
}
