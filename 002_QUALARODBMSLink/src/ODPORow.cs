/*
 * Represents one row of the ODPO table as a typed object with twenty columns, each held in a
 * private ValueColumn field behind a property. The constructor binds every field to its column
 * from GetPropertyColumns, and all later reads and writes go through the base-class helpers.
 * UpdateColumnValues loads the fields from a name/value dictionary, and GetColumnValues builds
 * such a dictionary back, so the row moves between both forms. DocEntry is the single primary key.
 * The interface methods at the end let shared code reach the contact, customer, date, number,
 * draft, reference, update and tax columns without knowing this table.
 */
using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Registers the row with the ODPO table name and its description, limiting modification
    /// permission to columns only; the unnamed boolean flags are passed as they stand.
    /// </summary>
    [Table(ODPO.TableName, "Einkaufsanzahlungsrechnung / A/P Down Payment Invoice (oPurchaseDownPayments)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ODPORow : ODPO, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {
        /// <summary>
        /// Every column follows the same pattern: a private ValueColumn field that the constructor
        /// binds and that the value-copy methods pass by ref, and a public property exposing it.
        /// </summary>
        private ValueColumn<string> _cardCode;

        [Column(ODPO.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
        public ValueColumn<string> CardCode
        {
            get { return _cardCode; }
            // Assigning the property does not replace the field directly; the new value goes
            // through UpdateColumn, which receives the field by ref.
            set { UpdateColumn(ref _cardCode, value);}
        }

        private ValueColumn<int> _cntctCode;

        [Column(ODPO.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
        public ValueColumn<int> CntctCode
        {
            get { return _cntctCode; }
            set { UpdateColumn(ref _cntctCode, value);}
        }

        private ValueColumn<DateTime> _docDate;

        [Column(ODPO.DocDate, false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
        public ValueColumn<DateTime> DocDate
        {
            get { return _docDate; }
            set { UpdateColumn(ref _docDate, value);}
        }

        private ValueColumn<int> _docEntry;

        /// <summary>
        /// DocEntry is the only column whose second attribute argument is true, and it is the
        /// column GetPrimaryKeyColumns returns.
        /// </summary>
        [Column(ODPO.DocEntry, true, false, OdbcType.Int, 4, true, null, "Numerator", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            set { UpdateColumn(ref _docEntry, value);}
        }

        private ValueColumn<int> _docNum;

        [Column(ODPO.DocNum, false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
        public ValueColumn<int> DocNum
        {
            get { return _docNum; }
            set { UpdateColumn(ref _docNum, value);}
        }

        private ValueColumn<int> _draftKey;

        /// <summary>
        /// DraftKey is the only column here that declares a default, "-1", in its attribute.
        /// </summary>
        [Column(ODPO.DraftKey, false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
        public ValueColumn<int> DraftKey
        {
            get { return _draftKey; }
            set { UpdateColumn(ref _draftKey, value);}
        }

        private ValueColumn<string> _numAtCard;

        [Column(ODPO.NumAtCard, false, true, OdbcType.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15, false)]
        public ValueColumn<string> NumAtCard
        {
            get { return _numAtCard; }
            set { UpdateColumn(ref _numAtCard, value);}
        }

        private ValueColumn<int> _ownerCode;

        [Column(ODPO.OwnerCode, false, true, OdbcType.Int, 4, false, null, "Document Owner", null, 211, false)]
        public ValueColumn<int> OwnerCode
        {
            get { return _ownerCode; }
            set { UpdateColumn(ref _ownerCode, value);}
        }

        private ValueColumn<string> _project;

        [Column(ODPO.Project, false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
        public ValueColumn<string> Project
        {
            get { return _project; }
            set { UpdateColumn(ref _project, value);}
        }

        private ValueColumn<string> _qualaRo_AdcSearch1;

        [Column(ODPO.QUALARO_AdcSearch1, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
        public ValueColumn<string> QUALARO_AdcSearch1
        {
            get { return _qualaRo_AdcSearch1; }
            set { UpdateColumn(ref _qualaRo_AdcSearch1, value);}
        }

        private ValueColumn<string> _qualaRo_AdcSearch2;

        [Column(ODPO.QUALARO_AdcSearch2, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
        public ValueColumn<string> QUALARO_AdcSearch2
        {
            get { return _qualaRo_AdcSearch2; }
            set { UpdateColumn(ref _qualaRo_AdcSearch2, value);}
        }

        private ValueColumn<string> _qualaRo_AdrDocRef;

        [Column(ODPO.QUALARO_AdrDocRef, false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
        public ValueColumn<string> QUALARO_AdrDocRef
        {
            get { return _qualaRo_AdrDocRef; }
            set { UpdateColumn(ref _qualaRo_AdrDocRef, value);}
        }

        private ValueColumn<string> _qualaRo_BarcodeID;

        [Column(ODPO.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn(ref _qualaRo_BarcodeID, value);}
        }

        private ValueColumn<ODPO.QUALARO_Send_eINVs> _qualaRo_Send_eINV;

        /// <summary>
        /// Each ValidValue pairs a one-character stored code with a label and an enum member, which
        /// fits the column's NVarChar length of 1 declared below; the declared default "B"
        /// corresponds to BPDefault.
        /// </summary>
        [ValidValue("B", "BP Default", ODPO.QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", ODPO.QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", ODPO.QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", ODPO.QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", ODPO.QUALARO_Send_eINVs.Yes)]
        [Column(ODPO.QUALARO_Send_eINV, false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
        public ValueColumn<ODPO.QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get { return _qualaRo_Send_eINV; }
            set { UpdateColumn(ref _qualaRo_Send_eINV, value);}
        }

        private ValueColumn<int> _cKSDMSFILEID;

        [Column(ODPO.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { UpdateColumn(ref _cKSDMSFILEID, value);}
        }

        private ValueColumn<int> _cKSDMSID;

        [Column(ODPO.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn(ref _cKSDMSID, value);}
        }

        private ValueColumn<string> _cKSDMSPRINTGUID;

        [Column(ODPO.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn(ref _cKSDMSPRINTGUID, value);}
        }

        private ValueColumn<DateTime> _updateDate;

        [Column(ODPO.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
        public ValueColumn<DateTime> UpdateDate
        {
            get { return _updateDate; }
            set { UpdateColumn(ref _updateDate, value);}
        }

        private ValueColumn<int> _updateTS;

        [Column(ODPO.UpdateTS, false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
        public ValueColumn<int> UpdateTS
        {
            get { return _updateTS; }
            set { UpdateColumn(ref _updateTS, value);}
        }

        private ValueColumn<decimal> _vatSum;

        [Column(ODPO.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
        public ValueColumn<decimal> VatSum
        {
            get { return _vatSum; }
            set { UpdateColumn(ref _vatSum, value);}
        }



        /// <summary>
        /// Binds all twenty fields; until this runs a field is unbound, so the getters,
        /// GetPrimaryKeys and the interface methods depend on it having completed.
        /// </summary>
        public ODPORow() : base()
        {
          // Fetches the column definitions once and indexes them by name for all the bindings
          // below.
          var columns = GetPropertyColumns();
          SetColumn(ref _cardCode, columns[ODPO.CardCode]);
          SetColumn(ref _cntctCode, columns[ODPO.CntctCode]);
          SetColumn(ref _docDate, columns[ODPO.DocDate]);
          SetColumn(ref _docEntry, columns[ODPO.DocEntry]);
          SetColumn(ref _docNum, columns[ODPO.DocNum]);
          // Some lookups use string literals instead of table constants; the key must match the
          // name GetPropertyColumns uses for that column, or the indexer finds nothing.
          SetColumn(ref _draftKey, columns["DraftKey"]);
          SetColumn(ref _numAtCard, columns[ODPO.NumAtCard]);
          SetColumn(ref _ownerCode, columns[ODPO.OwnerCode]);
          SetColumn(ref _project, columns[ODPO.Project]);
          // The custom fields are looked up by their property names, written out as literals.
          SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
          SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
          SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
          SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
          SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
          SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
          SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
          SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
          SetColumn(ref _updateDate, columns[ODPO.UpdateDate]);
          SetColumn(ref _updateTS, columns[ODPO.UpdateTS]);
          SetColumn(ref _vatSum, columns[ODPO.VatSum]);

        }

        /// <summary>
        /// Updates all columns underlying physical members from a column value pairs
        /// </summary>
        /// <param name="values"></param>
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
        {
          UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
          UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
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
        /// Returns a dictionary of all columns and their value
        /// </summary>
        /// <returns></returns>
        internal override System.Collections.Generic.Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
          // Starts empty and gets one entry per field through AddColumnToDictionary, so its
          // contents follow the twenty calls below.
          var dict = new System.Collections.Generic.Dictionary<string, (Column, object)>();
          AddColumnToDictionary(ref _cardCode, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _cntctCode, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _docDate, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _docNum, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _draftKey, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _numAtCard, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _ownerCode, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _project, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _qualaRo_AdcSearch1, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _qualaRo_AdcSearch2, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _qualaRo_AdrDocRef, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _qualaRo_Send_eINV, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _updateDate, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _updateTS, dict, valuesAreDbValues);
          AddColumnToDictionary(ref _vatSum, dict, valuesAreDbValues);
          
          return dict;
        }

        /// <summary>
        /// Creates a clone of the row
        /// </summary>
        /// <returns></returns>
        public new ODPORow Clone()
        {
            // Hides the base Clone with a typed version so callers get an ODPORow without a cast;
            // the copying is done by the generic helper.
            return TableDefinitionBase.Clone<ODPORow>(this);
        }


        /// <summary>
        /// Gets the primary key columns belonging to this table
        /// </summary>
        /// <returns></returns>
        public override string[] GetPrimaryKeyColumns()
        {
            // Returns the column name, not its value; the single entry must agree with
            // GetPrimaryKeyCount and the length check in SetPrimaryKeys.
            return new[] { ODPO.DocEntry };
        }

        /// <summary>
        /// Gets the primary keys values for this row
        /// </summary>
        /// <returns></returns>
        public override string[] GetPrimaryKeys()
        {
            // Turns the integer DocEntry into text, so a row with DocEntry 42 yields the array
            // {"42"}.
            return new[] {  _docEntry.Value.ToString() };
        }

        /// <summary>
        /// Sets the primary key for this row
        /// </summary>
        /// <param name="keys"></param>
        public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
        {
            // Accepts exactly one key: a null array, an empty array or two keys all return a
            // failed result without touching the row.
            if (keys == null || keys.Length != 1)
            {
              return Globals.Utility.Result.Fail("Invalid set of keys");
            }

            try
            {
                // Hands the key string to UpdateColumn for the integer DocEntry column, so
                // converting "42" to 42 is left to that overload.
                UpdateColumn(ref _docEntry, keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception from the update becomes a failed result instead of propagating to
                // the caller.
                return Globals.Utility.ResultExtensions.AsResult(ex, "Unable to set all keys");
            }

            return Globals.Utility.Result.SuccessResult;
        }

        /// <summary>
        /// Gets the number of primary keys for this table
        /// </summary>
        /// <returns></returns>
        public override int GetPrimaryKeyCount()
        {
            // Fixed at 1 to match the single DocEntry key in the two key methods above.
            return 1;
        }

        /// <summary>
        /// Each interface is implemented as a triple: the column name, a getter that reads the
        /// field's Value, and a setter that writes through UpdateColumn with false as the third
        /// argument.
        /// </summary>
        public string GetContactColumn()
        {
            return ODPO.CntctCode;
        }

        public int GetContact()
        {
            // Returns the bound field's current Value.
            return _cntctCode.Value;
        }

        public void SetContact(int contact)
        {
            UpdateColumn(ref _cntctCode, contact, false);
        }

        public string GetCustomerColumn()
        {
            return ODPO.CardCode;
        }

        public string GetCustomer()
        {
            // Returns the CardCode field's Value unchanged.
            return _cardCode.Value;
        }

        public void SetCustomer(string customer)
        {
            UpdateColumn(ref _cardCode, customer, false);
        }

        public string GetDateColumn()
        {
            return ODPO.DocDate;
        }

        public DateTime GetDate()
        {
            return _docDate.Value;
        }

        public void SetDate(DateTime date)
        {
            UpdateColumn(ref _docDate, date, false);
        }

        public string GetDocNumColumn()
        {
            return ODPO.DocNum;
        }

        /// <summary>
        /// DocNum is stored as an integer but the interface trades it as text, so 1005 is returned
        /// as "1005".
        /// </summary>
        public string GetDocNum()
        {
            return _docNum.Value.ToString();
        }

        public void SetDocNum(string docNum)
        {
            // Passes the string straight to UpdateColumn for the integer column, the same overload
            // SetPrimaryKeys uses for DocEntry.
            UpdateColumn(ref _docNum, docNum, false);
        }

        public string GetDraftKeyColumn()
        {
            return ODPO.DraftKey;
        }

        public int GetDraftKey()
        {
            return _draftKey.Value;
        }

        public void SetDraftKey(int draftKey)
        {
            // Writes the draft key through UpdateColumn.
            UpdateColumn(ref _draftKey, draftKey, false);
        }

        public string GetReferenceColumn()
        {
            return ODPO.NumAtCard;
        }

        public string GetReference()
        {
            return _numAtCard.Value;
        }

        public void SetReference(string reference)
        {
            // The reference maps to NumAtCard, the 100-character customer/vendor reference column.
            UpdateColumn(ref _numAtCard, reference, false);
        }

        public string GetUpdateDateColumn()
        {
            return ODPO.UpdateDate;
        }

        /// <summary>
        /// Reads UpdateDate, which holds only the date; the time of the update is kept separately
        /// in UpdateTS.
        /// </summary>
        public DateTime GetUpdateDate()
        {
            return _updateDate.Value;
        }

        public void SetUpdateDate(DateTime updateDate)
        {
            UpdateColumn(ref _updateDate, updateDate, false);
        }

        public string GetUpdateTimeColumn()
        {
            return ODPO.UpdateTS;
        }

        /// <summary>
        /// UpdateTS is an integer column, so the update time is exchanged as an int rather than a
        /// DateTime.
        /// </summary>
        public int GetUpdateTime()
        {
            return _updateTS.Value;
        }

        public void SetUpdateTime(int updateTime)
        {
            UpdateColumn(ref _updateTS, updateTime, false);
        }

        public string GetVatColumn()
        {
            return ODPO.VatSum;
        }

        public decimal GetVat()
        {
            // Returns VatSum, the total tax, as a decimal.
            return _vatSum.Value;
        }

        public void SetVat(decimal vat)
        {
            // Writes the tax total into VatSum.
            UpdateColumn(ref _vatSum, vat, false);
        }
    }
}
