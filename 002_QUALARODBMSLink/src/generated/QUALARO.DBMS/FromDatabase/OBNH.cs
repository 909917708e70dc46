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
    //abstract class representing the SAP table OBNH
    public abstract class OBNH : TableDefinitionBase
    {
      public const string TableName = "OBNH";
      public const string BSNum = "BSNum";
      public const string IdNumber = "IdNumber";
      public const string CKSDMSFILEID = "U_CKSDMSFILEID";
      public const string CKSDMSID = "U_CKSDMSID";
      public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
    }

    //class representing the SAP table OBNH
    [Table(
DBTableName: "OBNH", 
Description: "Bank Statement Header", 
ReadOnly: false, 
DoesNotCorrespondToDatabase: true, 
Insertable: true, 
IsOwnerOfTransaction: false, 
IsOwnerOfTables: true, 
ModificationPermission: Table.ModificationPermission.ColumnsOnly
)]
    public class OBNHRow :
#pragma warning disable CS0436 // Type conflicts with imported type
        OBNH,

        IDocNumColumn
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        private ValueColumn<int> _bSNum;
        private ValueColumn<int> _idNumber;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;



        [Column(
ColumnName: "BSNum",
PrimaryKey:false,
Required:false,
ColumnType:OdbcType.Int,
Length:4,
ReadOnly: true,
 Description: "Statement Internal Number", UUID: null, TemplateNo: 2, IsUpgradeToColumn: true)]
        public ValueColumn<int> BSNum
        {
            get { return _bSNum; }
            set { this.UpdateColumn(ref this._bSNum, value); }
        }
        [Column(
ColumnName: "IdNumber",
PrimaryKey:true,
Required:false,
ColumnType:OdbcType.Int,
Length:4,
ReadOnly: true,
 Description: "Internal Number", UUID: null, TemplateNo: 0, IsUpgradeToColumn: false)]
        public ValueColumn<int> IdNumber
        {
            get { return _idNumber; }
            set { this.UpdateColumn(ref this._idNumber, value); }
        }
        [Column(
ColumnName: "U_CKSDMSFILEID",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.Int,
Length:4,
ReadOnly:false,
 Description: "QUALARO.DMS File Id", UUID: "2;0;11", TemplateNo: 17, IsUpgradeToColumn: false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { this.UpdateColumn(ref this._cKSDMSFILEID, value); }
        }
        [Column(
ColumnName: "U_CKSDMSID",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.Int,
Length:4,
ReadOnly:false,
 Description: "QUALARO.DMS Id", UUID: "2;0;11", TemplateNo: 16, IsUpgradeToColumn: false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { this.UpdateColumn(ref this._cKSDMSID, value); }
        }
        [Column(
ColumnName: "U_CKSDMSPRINTGUID",
PrimaryKey:false,
Required:true,
ColumnType:OdbcType.NVarChar,
Length:36,
ReadOnly:false,
 Description: "QUALARO.DMS Print GUID", UUID: "0;0;36", TemplateNo: 18, IsUpgradeToColumn: false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { this.UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
        }
        public OBNHRow()
        {
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
           this.SetColumn(ref this._bSNum, cols["BSNum"]);
           this.SetColumn(ref this._idNumber, cols[OBNH.IdNumber]);
           this.SetColumn(ref this._cKSDMSFILEID, cols["CKSDMSFILEID"]);
           this.SetColumn(ref this._cKSDMSID, cols["CKSDMSID"]);
           this.SetColumn(ref this._cKSDMSPRINTGUID, cols["CKSDMSPRINTGUID"]);
        }
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
           this.UpdateColumnFromValues(ref this._bSNum, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._idNumber, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
        }
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> Values = new Dictionary<string, (Column, object)>();
           this.AddColumnToDictionary<int>(ref this._bSNum, Values, valuesAreDbValues);
           this.AddColumnToDictionary<int>(ref this._idNumber, Values, valuesAreDbValues);
           this.AddColumnToDictionary<int>(ref this._cKSDMSFILEID, Values, valuesAreDbValues);
           this.AddColumnToDictionary<int>(ref this._cKSDMSID, Values, valuesAreDbValues);
           this.AddColumnToDictionary<string>(ref this._cKSDMSPRINTGUID, Values, valuesAreDbValues);
            return Values;
        }
        public OBNHRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OBNH.IdNumber};
        }
        public override string[] GetPrimaryKeys()
        {
            return new string[]{ _idNumber.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                this.UpdateColumn(ref _idNumber, keys[0]);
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
        // Implementation of the IDocNumColumn interface for the SAP table OBNH
        public string GetDocNumColumn()
        {
            return OBNH.BSNum;
        }
        public string GetDocNum()
        {
            return _bSNum.Value.ToString();
        }
        public void SetDocNum(string docNum)
        {
            this.UpdateColumn(ref _bSNum, docNum);
        }
    }
}
