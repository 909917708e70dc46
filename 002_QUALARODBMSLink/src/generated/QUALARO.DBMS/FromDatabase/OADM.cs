using QUALARO.DBMS.Link.TableDefinitions.ValidValueAttributes;
using QUALARO.DBMS.Link.TableDefinitions.ColumnInfoAttributes;
using QUALARO.DBMS.Link.TableDefinitions.TableInfoAttributes;
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    //class representing the SAP table OADM
    [Table(
DBTableName: "OADM", 
Description: "Administration", 
ReadOnly: false, 
DoesNotCorrespondToDatabase: true, 
Insertable: true, 
IsOwnerOfTransaction: false, 
IsOwnerOfTables: true, 
ModificationPermission: Table.ModificationPermission.ColumnsOnly
)]
    public class OADMRow :
#pragma warning disable CS0436 // Type conflicts with imported type
        OADM
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        private ValueColumn<int> _code;
        private ValueColumn<string> _compnyName;
        private ValueColumn<OADM.DateFormats> _dateFormat;
        private ValueColumn<string> _dateSep;
        private ValueColumn<OADM.DoMngMths> _doMngMth;
        private ValueColumn<string> _e_Mail;
        private ValueColumn<bool> _mltpBrnchs;
        private ValueColumn<bool> _prjMngmnt;
        private ValueColumn<string> _taxIdNum;
        private ValueColumn<string> _taxIdNum2;
        private ValueColumn<string> _taxIdNum3;
        private ValueColumn<OADM.TimeFormats> _timeFormat;



        [Column(
ColumnName: "Code",
PrimaryKey:true,
Required:false,
ColumnType:OdbcType.Int,
Length:4,
ReadOnly: true,
Default: "1", Description: "Code", UUID: null, TemplateNo: 269, IsUpgradeToColumn: false)]
        public ValueColumn<int> Code
        {
            get { return _code; }
            set { this.UpdateColumn(ref this._code, value); }
        }
        [Column(
ColumnName: "CompnyName",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:100,
ReadOnly: true,
 Description: "Company Name", UUID: null, TemplateNo: 0, IsUpgradeToColumn: false)]
        public ValueColumn<string> CompnyName
        {
            get { return _compnyName; }
            set { this.UpdateColumn(ref this._compnyName, value); }
        }
        [Column(
ColumnName: "DateFormat",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:1,
ReadOnly: true,
Default: "0", Description: "Date Template", UUID: null, TemplateNo: 111, IsUpgradeToColumn: false)]
        [ValidValue(Value: "0", Description: "DD/MM/YY", AssociatedValue: OADM.DateFormats.DDMMYY)]
        [ValidValue(Value: "1", Description: "DD/MM/CCYY", AssociatedValue: OADM.DateFormats.DDMMCCYY)]
        [ValidValue(Value: "2", Description: "MM/DD/YY", AssociatedValue: OADM.DateFormats.MMDDYY)]
        [ValidValue(Value: "3", Description: "MM/DD/CCYY", AssociatedValue: OADM.DateFormats.MMDDCCYY)]
        [ValidValue(Value: "4", Description: "CCYY/MM/DD", AssociatedValue: OADM.DateFormats.CCYYMMDD)]
        [ValidValue(Value: "5", Description: "DD/Month/YYYY", AssociatedValue: OADM.DateFormats.DDMonthYYYY)]
        [ValidValue(Value: "6", Description: "YY/MM/DD", AssociatedValue: OADM.DateFormats.YYMMDD)]
        public ValueColumn<OADM.DateFormats> DateFormat
        {
            get { return _dateFormat; }
            set { this.UpdateColumn(ref this._dateFormat, value); }
        }
        [Column(
ColumnName: "DateSep",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:1,
ReadOnly: true,
Default: "/", Description: "Date Separator", UUID: null, TemplateNo: 112, IsUpgradeToColumn: false)]
        public ValueColumn<string> DateSep
        {
            get { return _dateSep; }
            set { this.UpdateColumn(ref this._dateSep, value); }
        }
        [Column(
ColumnName: "DoMngMth",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:11,
ReadOnly: true,
Default: "D", Description: "Data Ownership Management Method", UUID: null, TemplateNo: 459, IsUpgradeToColumn: false)]
        [ValidValue(Value: "A", Description: "Business Partner and Document", AssociatedValue: OADM.DoMngMths.BusinessPartnerAndDocument)]
        [ValidValue(Value: "B", Description: "Business Partner Only", AssociatedValue: OADM.DoMngMths.BusinessPartnerOnly)]
        [ValidValue(Value: "D", Description: "Document Only", AssociatedValue: OADM.DoMngMths.DocumentOnly)]
        public ValueColumn<OADM.DoMngMths> DoMngMth
        {
            get { return _doMngMth; }
            set { this.UpdateColumn(ref this._doMngMth, value); }
        }
        [Column(
ColumnName: "E_Mail",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:100,
ReadOnly: true,
 Description: "E-Mail", UUID: null, TemplateNo: 7, IsUpgradeToColumn: false)]
        public ValueColumn<string> E_Mail
        {
            get { return _e_Mail; }
            set { this.UpdateColumn(ref this._e_Mail, value); }
        }
        [Column(
ColumnName: "MltpBrnchs",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:1,
ReadOnly: true,
Default: "N", Description: "Enable Multiple Branches", UUID: null, TemplateNo: 143, IsUpgradeToColumn: false)]
        
        [YesNo]
        
        public ValueColumn<bool> MltpBrnchs
        {
            get { return _mltpBrnchs; }
            set { this.UpdateColumn(ref this._mltpBrnchs, value); }
        }
        [Column(
ColumnName: "PrjMngmnt",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:1,
ReadOnly: true,
Default: "N", Description: "Enable Project Management", UUID: null, TemplateNo: 456, IsUpgradeToColumn: false)]
        
        [YesNo]
        
        public ValueColumn<bool> PrjMngmnt
        {
            get { return _prjMngmnt; }
            set { this.UpdateColumn(ref this._prjMngmnt, value); }
        }
        [Column(
ColumnName: "TaxIdNum",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:32,
ReadOnly: true,
 Description: "Federal Tax ID", UUID: null, TemplateNo: 20, IsUpgradeToColumn: false)]
        public ValueColumn<string> TaxIdNum
        {
            get { return _taxIdNum; }
            set { this.UpdateColumn(ref this._taxIdNum, value); }
        }
        [Column(
ColumnName: "TaxIdNum2",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:32,
ReadOnly: true,
 Description: "Federal Tax ID 2", UUID: null, TemplateNo: 161, IsUpgradeToColumn: false)]
        public ValueColumn<string> TaxIdNum2
        {
            get { return _taxIdNum2; }
            set { this.UpdateColumn(ref this._taxIdNum2, value); }
        }
        [Column(
ColumnName: "TaxIdNum3",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:32,
ReadOnly: true,
 Description: "Federal Tax ID 3", UUID: null, TemplateNo: 162, IsUpgradeToColumn: false)]
        public ValueColumn<string> TaxIdNum3
        {
            get { return _taxIdNum3; }
            set { this.UpdateColumn(ref this._taxIdNum3, value); }
        }
        [Column(
ColumnName: "TimeFormat",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:1,
ReadOnly: true,
Default: "0", Description: "Time Template", UUID: null, TemplateNo: 109, IsUpgradeToColumn: false)]
        [ValidValue(Value: "0", Description: "24H", AssociatedValue: OADM.TimeFormats._24H)]
        [ValidValue(Value: "1", Description: "12H", AssociatedValue: OADM.TimeFormats._12H)]
        public ValueColumn<OADM.TimeFormats> TimeFormat
        {
            get { return _timeFormat; }
            set { this.UpdateColumn(ref this._timeFormat, value); }
        }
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
            return new string[]{ _code.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                this.UpdateColumn(ref _code, keys[0]);
            } catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
        
    }
}
