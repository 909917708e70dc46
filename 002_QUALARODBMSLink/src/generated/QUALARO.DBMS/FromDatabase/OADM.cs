/*
 * Maps one row of the SAP administration table OADM onto typed ValueColumn fields. Attributes on
 * each property carry that column's database name, ODBC type, size, nullability and default. The
 * constructor binds every field to its Column descriptor from GetPropertyColumns. After that,
 * property setters, UpdateColumnValues and SetPrimaryKeys change state only through base-class
 * helpers, and GetColumnValues reads the same twelve fields back out into a new dictionary. Code
 * is the single primary key. The table attribute allows select and update but not insert or
 * delete, and every column declared here is marked read-only.
 */
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    //class representing the SAP table OADM
    [Table(
name: "OADM", 
description: "Administration", 
canInsert: false, 
canSelect: true, 
canUpdate: true, 
canDelete: false, 
autoGeneratePrimaryKeys: true, 
modificationPermission: Table.ModificationPermission.ColumnsOnly
)]
    public class OADMRow :
#pragma warning disable CS0436 // Type conflicts with imported type
        OADM
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        /// <summary>
        /// Backing fields, one per column, assigned by SetColumn in the constructor. Afterwards
        /// they are passed by ref to UpdateColumn, UpdateColumnFromValues and
        /// AddColumnToDictionary, so those helpers act on the field itself rather than on a local
        /// copy of the reference.
        /// </summary>
        private ValueColumn<int> _code;
        private ValueColumn<string> _compnyName;
        /// <summary>
        /// Typed with the enum OADM.DateFormats. The ValidValue attributes on the DateFormat
        /// property tie each one-character database code to a member of that enum.
        /// </summary>
        private ValueColumn<OADM.DateFormats> _dateFormat;
        private ValueColumn<string> _dateSep;
        private ValueColumn<OADM.DoMngMths> _doMngMth;
        private ValueColumn<string> _e_Mail;
        /// <summary>
        /// MltpBrnchs and PrjMngmnt are bools in code, but their properties declare them as
        /// one-character NVarChar columns marked YesNo with default "N".
        /// </summary>
        private ValueColumn<bool> _mltpBrnchs;
        private ValueColumn<bool> _prjMngmnt;
        private ValueColumn<string> _taxIdNum;
        private ValueColumn<string> _taxIdNum2;
        private ValueColumn<string> _taxIdNum3;
        private ValueColumn<OADM.TimeFormats> _timeFormat;



        /// <summary>
        /// Code is this table's only primary key column: non-nullable, read-only and defaulting to
        /// "1". GetPrimaryKeyColumns, GetPrimaryKeys and SetPrimaryKeys all work on this one
        /// column.
        /// </summary>
        [Column(
name: "Code",
isPrimary: true,
canBeNull: false,
type: OdbcType.Int,
size: 4,
readOnly: true,
defaultValue: "1", description: "Code", b1MetaData: null, weight: 269, unique: false)]
        public ValueColumn<int> Code
        {
            get { return _code; }
            // Assignment goes through UpdateColumn instead of writing the field directly, and
            // every setter in this class follows the same pattern. A new property must do the
            // same, so that changes pass through the base class.
            set { this.UpdateColumn(ref this._code, value); }
        }
        /// <summary>
        /// CompnyName and E_Mail are both nullable NVarChar columns of size 100 with no default
        /// value.
        /// </summary>
        [Column(
name: "CompnyName",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 100,
readOnly: true,
 description: "Company Name", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<string> CompnyName
        {
            get { return _compnyName; }
            set { this.UpdateColumn(ref this._compnyName, value); }
        }
        /// <summary>
        /// The stored value is a single character mapped through the ValidValue list. For example,
        /// a database value of "3" corresponds to OADM.DateFormats.MMDDCCYY, and the default "0"
        /// corresponds to DDMMYY.
        /// </summary>
        [Column(
name: "DateFormat",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "0", description: "Date Template", b1MetaData: null, weight: 111, unique: false)]
        [ValidValue(dbValue: "0", description: "DD/MM/YY", value: OADM.DateFormats.DDMMYY)]
        [ValidValue(dbValue: "1", description: "DD/MM/CCYY", value: OADM.DateFormats.DDMMCCYY)]
        [ValidValue(dbValue: "2", description: "MM/DD/YY", value: OADM.DateFormats.MMDDYY)]
        [ValidValue(dbValue: "3", description: "MM/DD/CCYY", value: OADM.DateFormats.MMDDCCYY)]
        [ValidValue(dbValue: "4", description: "CCYY/MM/DD", value: OADM.DateFormats.CCYYMMDD)]
        [ValidValue(dbValue: "5", description: "DD/Month/YYYY", value: OADM.DateFormats.DDMonthYYYY)]
        [ValidValue(dbValue: "6", description: "YY/MM/DD", value: OADM.DateFormats.YYMMDD)]
        public ValueColumn<OADM.DateFormats> DateFormat
        {
            get { return _dateFormat; }
            set { this.UpdateColumn(ref this._dateFormat, value); }
        }
        /// <summary>
        /// DateSep stays a plain one-character string rather than an enum, so no ValidValue list
        /// limits it. Its default is "/".
        /// </summary>
        [Column(
name: "DateSep",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "/", description: "Date Separator", b1MetaData: null, weight: 112, unique: false)]
        public ValueColumn<string> DateSep
        {
            get { return _dateSep; }
            set { this.UpdateColumn(ref this._dateSep, value); }
        }
        /// <summary>
        /// The listed database codes are "A", "B" and "D" only, with no "C". The default "D" maps
        /// to DoMngMths.DocumentOnly.
        /// </summary>
        [Column(
name: "DoMngMth",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 11,
readOnly: true,
defaultValue: "D", description: "Data Ownership Management Method", b1MetaData: null, weight: 459, unique: false)]
        [ValidValue(dbValue: "A", description: "Business Partner and Document", value: OADM.DoMngMths.BusinessPartnerAndDocument)]
        [ValidValue(dbValue: "B", description: "Business Partner Only", value: OADM.DoMngMths.BusinessPartnerOnly)]
        [ValidValue(dbValue: "D", description: "Document Only", value: OADM.DoMngMths.DocumentOnly)]
        public ValueColumn<OADM.DoMngMths> DoMngMth
        {
            get { return _doMngMth; }
            set { this.UpdateColumn(ref this._doMngMth, value); }
        }
        [Column(
name: "E_Mail",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 100,
readOnly: true,
 description: "E-Mail", b1MetaData: null, weight: 7, unique: false)]
        public ValueColumn<string> E_Mail
        {
            get { return _e_Mail; }
            set { this.UpdateColumn(ref this._e_Mail, value); }
        }
        [Column(
name: "MltpBrnchs",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Enable Multiple Branches", b1MetaData: null, weight: 143, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> MltpBrnchs
        {
            get { return _mltpBrnchs; }
            set { this.UpdateColumn(ref this._mltpBrnchs, value); }
        }
        [Column(
name: "PrjMngmnt",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Enable Project Management", b1MetaData: null, weight: 456, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> PrjMngmnt
        {
            get { return _prjMngmnt; }
            set { this.UpdateColumn(ref this._prjMngmnt, value); }
        }
        /// <summary>
        /// TaxIdNum, TaxIdNum2 and TaxIdNum3 share one shape: nullable, read-only NVarChar of size
        /// 32, without a default.
        /// </summary>
        [Column(
name: "TaxIdNum",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 32,
readOnly: true,
 description: "Federal Tax ID", b1MetaData: null, weight: 20, unique: false)]
        public ValueColumn<string> TaxIdNum
        {
            get { return _taxIdNum; }
            set { this.UpdateColumn(ref this._taxIdNum, value); }
        }
        [Column(
name: "TaxIdNum2",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 32,
readOnly: true,
 description: "Federal Tax ID 2", b1MetaData: null, weight: 161, unique: false)]
        public ValueColumn<string> TaxIdNum2
        {
            get { return _taxIdNum2; }
            set { this.UpdateColumn(ref this._taxIdNum2, value); }
        }
        [Column(
name: "TaxIdNum3",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 32,
readOnly: true,
 description: "Federal Tax ID 3", b1MetaData: null, weight: 162, unique: false)]
        public ValueColumn<string> TaxIdNum3
        {
            get { return _taxIdNum3; }
            set { this.UpdateColumn(ref this._taxIdNum3, value); }
        }
        /// <summary>
        /// The enum members are named _24H and _12H because a C# identifier can't start with a
        /// digit. Database "0" is the 24-hour format and also the default; "1" is the 12-hour
        /// format.
        /// </summary>
        [Column(
name: "TimeFormat",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "0", description: "Time Template", b1MetaData: null, weight: 109, unique: false)]
        [ValidValue(dbValue: "0", description: "24H", value: OADM.TimeFormats._24H)]
        [ValidValue(dbValue: "1", description: "12H", value: OADM.TimeFormats._12H)]
        public ValueColumn<OADM.TimeFormats> TimeFormat
        {
            get { return _timeFormat; }
            set { this.UpdateColumn(ref this._timeFormat, value); }
        }
        /// <summary>
        /// Looks up each field's Column descriptor by name in the dictionary from
        /// GetPropertyColumns and binds it. The dictionary indexer throws KeyNotFoundException for
        /// a name it doesn't hold, so each OADM constant used here must match a key in that
        /// dictionary, or construction fails.
        /// </summary>
        public OADMRow()
        {
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
           this.SetColumn(ref this._code, cols[OADM.Code]);
           this.SetColumn(ref this._compnyName, cols[OADM.CompnyName]);
           this.SetColumn(ref this._dateFormat, cols[OADM.DateFormat]);
           this.SetColumn(ref this._dateSep, cols[OADM.DateSep]);
           this.SetColumn(ref this._doMngMth, cols[OADM.DoMngMth]);
           this.SetColumn(ref this._e_Mail, cols[OADM.E_Mail]);
           this.SetColumn(ref this._mltpBrnchs, cols[OADM.MltpBrnchs]);
           this.SetColumn(ref this._prjMngmnt, cols[OADM.PrjMngmnt]);
           this.SetColumn(ref this._taxIdNum, cols[OADM.TaxIdNum]);
           this.SetColumn(ref this._taxIdNum2, cols[OADM.TaxIdNum2]);
           this.SetColumn(ref this._taxIdNum3, cols[OADM.TaxIdNum3]);
           this.SetColumn(ref this._timeFormat, cols[OADM.TimeFormat]);
        }
        /// <summary>
        /// Refreshes all twelve columns from a name-to-value dictionary with one call per field, in
        /// declaration order. valuesAreDbValues is passed unchanged to every call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
           this.UpdateColumnFromValues(ref this._code, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._compnyName, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._dateFormat, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._dateSep, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._doMngMth, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._e_Mail, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._mltpBrnchs, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._prjMngmnt, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._taxIdNum, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._taxIdNum2, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._taxIdNum3, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._timeFormat, values, valuesAreDbValues);
        }
        /// <summary>
        /// Creates a new dictionary on each call and fills it with one AddColumnToDictionary call
        /// per field. Each call is typed with that field's value type, for example int for Code and
        /// OADM.DateFormats for DateFormat.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> Values = new Dictionary<string, (Column, object)>();
           this.AddColumnToDictionary<int>(ref this._code, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._compnyName, Values, valuesAreDbValues);
           this.AddColumnToDictionary<OADM.DateFormats>(ref this._dateFormat, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._dateSep, Values, valuesAreDbValues);
           this.AddColumnToDictionary<OADM.DoMngMths>(ref this._doMngMth, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._e_Mail, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._mltpBrnchs, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._prjMngmnt, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._taxIdNum, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._taxIdNum2, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._taxIdNum3, Values, valuesAreDbValues);
           this.AddColumnToDictionary<OADM.TimeFormats>(ref this._timeFormat, Values, valuesAreDbValues);
            return Values;
        }
        /// <summary>
        /// Delegates to TableDefinitionBase.Clone and returns its result typed as OADMRow, so
        /// callers don't need a cast.
        /// </summary>
        public OADMRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OADM.Code};
        }
        public override string[] GetPrimaryKeys()
        {
            // Returns the key as text in the order of GetPrimaryKeyColumns. For example, a Code
            // value of 1 gives ["1"].
            return new string[]{ _code.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or any count other than one returns a failed Result before the row is
            // touched.
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                // The key arrives as a string even though Code holds an int. Turning that text
                // into a column value is left to UpdateColumn.
                this.UpdateColumn(ref _code, keys[0]);
            } catch (Exception e)
            {
                // An exception from UpdateColumn is returned as a failed Result instead of
                // propagating to the caller.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            // Must stay equal to the length of GetPrimaryKeyColumns and to the key count that
            // SetPrimaryKeys checks.
            return 1;
        }
        
    }
}
