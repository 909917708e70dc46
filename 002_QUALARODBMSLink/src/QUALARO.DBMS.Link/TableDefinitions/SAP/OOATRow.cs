/*
 * Maps one row of the OOAT blanket agreement table to typed ValueColumn properties and back. The
 * constructor binds each private column field to the Column attribute metadata returned by
 * GetPropertyColumns. UpdateColumnValues fills the fields from a name-to-value dictionary,
 * GetColumnValues builds such a dictionary from them, and every property setter goes through
 * UpdateColumn. AbsID is the single primary key and is exchanged as a string by GetPrimaryKeys and
 * SetPrimaryKeys. The customer, date, document number, reference and update date/time interfaces
 * expose BpCode, StartDate, Number, Descript, UpdtDate and UpdtTime, so generic code can read and
 * write them without knowing OOAT column names.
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
    /// Inherits the OOAT column-name constants, such as OOAT.AbsID, that are used in the
    /// attributes, the constructor and the interface methods below.
    /// </summary>
    [Table("OOAT",
        "Rahmenvertrag / Blanket Agreement (oBlanketAgreement)",
        false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OOATRow : OOAT, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
    {
        #region Columns

        /// <summary>
        /// AbsID is the only column whose second Column argument is true, which matches the single
        /// key that GetPrimaryKeyColumns returns; its setter, like every other setter, goes through
        /// UpdateColumn rather than assigning the field.
        /// </summary>
        private ValueColumn<int> _absID;
        [Column(OOAT.AbsID, true, false, OdbcType.Int, 4, true, null, "Agreement No.", null, 0, false)]
        public ValueColumn<int> AbsID
        {
            get { return _absID; }
            set { UpdateColumn(ref _absID, value); }
        }

        private ValueColumn<string> _bpCode;
        [Column(OOAT.BpCode, false, true, OdbcType.NVarChar, 15, true, null, "BP Code", null, 1, false)]
        public ValueColumn<string> BpCode
        {
            get { return _bpCode; }
            set { UpdateColumn(ref _bpCode, value); }
        }

        private ValueColumn<string> _descript;
        [Column(OOAT.Descript, false, true, OdbcType.NVarChar, 254, true, null, "Description", null, 7, false)]
        public ValueColumn<string> Descript
        {
            get { return _descript; }
            set { UpdateColumn(ref _descript, value); }
        }

        private ValueColumn<int> _number;
        /// <summary>
        /// Number is an Int column but IDocNumColumn treats it as a string: GetDocNum formats the
        /// value and SetDocNum hands a string to UpdateColumn.
        /// </summary>
        [Column(OOAT.Number, false, false, OdbcType.Int, 4, true, null, "Number", null, 36, true)]
        public ValueColumn<int> Number
        {
            get { return _number; }
            set { UpdateColumn(ref _number, value); }
        }

        private ValueColumn<DateTime> _startDate;
        [Column(OOAT.StartDate, false, true, OdbcType.DateTime, 16, true, null, "Start Date", null, 4, false)]
        public ValueColumn<DateTime> StartDate
        {
            get { return _startDate; }
            set { UpdateColumn(ref _startDate, value); }
        }

        /// <summary>
        /// The U_ columns below give their database names as literals, while the constructor looks
        /// them up by property name, for example "QUALARO_BarcodeID" rather than
        /// "U_QUALARO_BarcodeID".
        /// </summary>
        private ValueColumn<string> _qualaRo_BarcodeID;
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 46, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }

        private ValueColumn<int> _cKSDMSFILEID;
        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 44, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }

        private ValueColumn<int> _cKSDMSID;
        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 43, false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn(ref _cKSDMSID, value); }
        }

        private ValueColumn<string> _cKSDMSPRINTGUID;
        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 45, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }

        /// <summary>
        /// Update date and time live in two separate columns, a DateTime and an Int, which are
        /// served separately by IUpdateDateColumn and IUpdateTimeColumn.
        /// </summary>
        private ValueColumn<DateTime> _updtDate;
        [Column(OOAT.UpdtDate, false, true, OdbcType.DateTime, 16, true, null, "Update Date", null, 20, false)]
        public ValueColumn<DateTime> UpdtDate
        {
            get { return _updtDate; }
            set { UpdateColumn(ref _updtDate, value); }
        }

        private ValueColumn<int> _updtTime;
        [Column(OOAT.UpdtTime, false, true, OdbcType.Int, 4, true, null, "Update Time", null, 29, false)]
        public ValueColumn<int> UpdtTime
        {
            get { return _updtTime; }
            set { UpdateColumn(ref _updtTime, value); }
        }

        #endregion

        /// <summary>
        /// The backing fields are only usable after this constructor binds them. A new column needs
        /// a line here as well as in UpdateColumnValues and GetColumnValues, because each of these
        /// three lists names every field by hand.
        /// </summary>
        public OOATRow()
        {
            // GetPropertyColumns is keyed by property name, which is why the U_ columns are looked
            // up as "CKSDMSFILEID" and so on, not by their database names.
            var properties = GetPropertyColumns();
            SetColumn(ref _absID, properties[OOAT.AbsID]);
            SetColumn(ref _bpCode, properties[OOAT.BpCode]);
            SetColumn(ref _descript, properties[OOAT.Descript]);
            SetColumn(ref _number, properties[OOAT.Number]);
            SetColumn(ref _startDate, properties[OOAT.StartDate]);
            SetColumn(ref _qualaRo_BarcodeID, properties["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, properties["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, properties["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, properties["CKSDMSPRINTGUID"]);
            SetColumn(ref _updtDate, properties[OOAT.UpdtDate]);
            SetColumn(ref _updtTime, properties[OOAT.UpdtTime]);
        }

        /// <summary>
        /// Pulls a value for each of the eleven fields from the dictionary. valuesAreDbValues is
        /// passed unchanged to every call, so one flag covers the whole dictionary.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            UpdateColumnFromValues(ref _absID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _bpCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _descript, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _number, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _startDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updtDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updtTime, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, adding the eleven fields in constructor order;
        /// each entry pairs the value with its Column metadata.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues = false)
        {
            var results = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _absID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _bpCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _descript, results, valuesAreDbValues);
            AddColumnToDictionary(ref _number, results, valuesAreDbValues);
            AddColumnToDictionary(ref _startDate, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, results, valuesAreDbValues);
            AddColumnToDictionary(ref _updtDate, results, valuesAreDbValues);
            AddColumnToDictionary(ref _updtTime, results, valuesAreDbValues);
            return results;
        }

        /// <summary>
        /// Delegates to TableDefinitionBase.Clone and returns the copy typed as OOATRow.
        /// </summary>
        public OOATRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OOAT.AbsID};
        }

        /// <summary>
        /// Returns the AbsID value as text, so 42 becomes "42". The array has one entry, matching
        /// GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]{_absID.Value.ToString()};
        }

        /// <summary>
        /// Accepts exactly one key; null or any other count returns a failed Result without
        /// touching the row. The key reaches UpdateColumn as a string, and any exception thrown
        /// while applying it to the int column becomes a failed Result instead of propagating.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                UpdateColumn(ref _absID, keys[0], false);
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

        /// <summary>
        /// The interface members below map generic roles to OOAT columns: the customer is BpCode,
        /// the date is StartDate and the reference is Descript.
        /// </summary>
        public string GetCustomerColumn()
        {
            return OOAT.BpCode;
        }

        public string GetCustomer()
        {
            return _bpCode.Value;
        }

        public void SetCustomer(string customer)
        {
            UpdateColumn(ref _bpCode, customer, false);
        }

        public string GetDateColumn()
        {
            return OOAT.StartDate;
        }

        public DateTime GetDate()
        {
            return _startDate.Value;
        }

        public void SetDate(DateTime date)
        {
            UpdateColumn(ref _startDate, date, false);
        }

        public string GetDocNumColumn()
        {
            return OOAT.Number;
        }

        public string GetDocNum()
        {
            return _number.Value.ToString();
        }

        /// <summary>
        /// Unlike SetPrimaryKeys, this method catches nothing, so a failure in UpdateColumn while
        /// applying the string to the Int column reaches the caller.
        /// </summary>
        public void SetDocNum(string docNum)
        {
            UpdateColumn(ref _number, docNum, false);
        }

        public string GetReferenceColumn()
        {
            return OOAT.Descript;
        }

        public string GetReference()
        {
            return _descript.Value;
        }

        public void SetReference(string reference)
        {
            UpdateColumn(ref _descript, reference, false);
        }

        public string GetUpdateDateColumn()
        {
            return OOAT.UpdtDate;
        }

        public DateTime GetUpdateDate()
        {
            return _updtDate.Value;
        }

        public void SetUpdateDate(DateTime updateDate)
        {
            UpdateColumn(ref _updtDate, updateDate, false);
        }

        public string GetUpdateTimeColumn()
        {
            return OOAT.UpdtTime;
        }

        /// <summary>
        /// Returns the raw Int stored in UpdtTime with no conversion applied here.
        /// </summary>
        public int GetUpdateTime()
        {
            return _updtTime.Value;
        }

        public void SetUpdateTime(int updateTime)
        {
            UpdateColumn(ref _updtTime, updateTime, false);
        }
    }
}
