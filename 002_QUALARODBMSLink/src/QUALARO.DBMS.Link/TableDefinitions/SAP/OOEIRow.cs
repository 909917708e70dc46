/*
 * Maps one OOEI row to typed columns: the DocEntry key, the draft link and the user-defined
 * document management fields. The constructor binds each field to its Column metadata by property
 * name. UpdateColumnValues fills all ten fields from a dictionary, GetColumnValues returns them
 * with their metadata, and setters go through UpdateColumn. DocEntry is the single primary key and
 * is handled as text by GetPrimaryKeys and SetPrimaryKeys, while IDraftKeyColumn exposes draftKey
 * to generic code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data.Odbc;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.SAP;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Inherits the OOEI column-name constants and the QUALARO_Send_eINVs enum used by the Send
    /// eINV column.
    /// </summary>
    [Table("OOEI",
        "Outgoing Excise Invoice",
        false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OOEIRow : OOEI, IDraftKeyColumn
    {
        #region Columns

        private ValueColumn<int> _docEntry;
        [Column(OOEI.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            set { UpdateColumn(ref _docEntry, value); }
        }

        private ValueColumn<int> _draftKey;
        /// <summary>
        /// The DraftKey property wraps the column draftKey, which is declared with default "-1";
        /// GetDraftKey returns the int as stored, so a row holding that default yields -1.
        /// </summary>
        [Column(OOEI.DraftKey, false, true, OdbcType.Int, 4, true, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey
        {
            get { return _draftKey; }
            set { UpdateColumn(ref _draftKey, value); }
        }

        #region QUALARO.DMS

        private ValueColumn<string> _qualaRo_AdcSearch1;
        /// <summary>
        /// The Adc search columns take their names from OOEI constants, while the other U_ columns
        /// below spell their names as literals that are identical to the OOEI constants of the same
        /// name.
        /// </summary>
        [Column(OOEI.QUALARO_AdcSearch1, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get { return _qualaRo_AdcSearch1; }
            set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
        }

        private ValueColumn<string> _qualaRo_AdcSearch2;
        [Column(OOEI.QUALARO_AdcSearch2, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get { return _qualaRo_AdcSearch2; }
            set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
        }

        private ValueColumn<string> _qualaRo_AdrDocRef;
        [Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get { return _qualaRo_AdrDocRef; }
            set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
        }

        private ValueColumn<string> _qualaRo_BarcodeID;
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 433, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }

        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        /// <summary>
        /// The property is an enum but the column stores one character. Each ValidValue pairs a
        /// stored letter with a label and an enum member, for example "S" with No_Sent (3), and the
        /// default "B" corresponds to BPDefault (0).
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
            set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
        }

        private ValueColumn<int> _cKSDMSFILEID;
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }

        private ValueColumn<int> _cKSDMSID;
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn(ref _cKSDMSID, value); }
        }

        private ValueColumn<string> _cKSDMSPRINTGUID;
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Binds all ten fields. The keys are property names, hence "DraftKey" here although the
        /// column is named draftKey. A new column needs a line here and in both dictionary methods.
        /// </summary>
        public OOEIRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _docEntry, properties[OOEI.DocEntry]);
            SetColumn(ref _draftKey, properties["DraftKey"]);
            SetColumn(ref _qualaRo_AdcSearch1, properties["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, properties["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, properties["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, properties["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, properties["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, properties["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, properties["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, properties["CKSDMSPRINTGUID"]);
        }

        /// <summary>
        /// valuesAreDbValues is passed unchanged to each of the ten fields, so a single call treats
        /// every value in the dictionary the same way.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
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
        /// Returns a new dictionary on every call, holding all ten columns with their Column
        /// metadata in constructor order.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues = false)
        {
            var results = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _docEntry, results, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, results, valuesAreDbValues);
            return results;
        }

        public OOEIRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OOEI.DocEntry};
        }

        public override string[] GetPrimaryKeys()
        {
            // The int DocEntry is returned as text, so 17 gives "17"; SetPrimaryKeys accepts the
            // same text form back.
            return new string[]{_docEntry.Value.ToString()};
        }

        /// <summary>
        /// Accepts exactly one key, and null or any other count fails at once. An exception from
        /// UpdateColumn while applying the string to the int column comes back as a failed Result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch(Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        public string GetDraftKeyColumn()
        {
            return OOEI.DraftKey;
        }

        public int GetDraftKey()
        {
            return _draftKey.Value;
        }

        /// <summary>
        /// Passes the int straight to UpdateColumn; no check against the -1 default is made here.
        /// </summary>
        public void SetDraftKey(int draftKey)
        {
            UpdateColumn(ref _draftKey, draftKey, false);
        }
    }
}
