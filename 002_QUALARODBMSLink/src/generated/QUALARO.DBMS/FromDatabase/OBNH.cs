/*
 * Maps the SAP bank statement header table OBNH, including three user-defined U_ columns, and adds
 * document-number access through IDocNumColumn. IdNumber is the primary key. BSNum is a separate
 * unique column, exposed as the document number by GetDocNumColumn, GetDocNum and SetDocNum. Only
 * the three U_ columns are not marked read-only. The constructor binds the fields, mostly by
 * property-name literals, and values move in and out through the same base-class helpers the other
 * row classes use.
 */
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
      /// <summary>
      /// These three constants hold the database column names with the U_ prefix. The matching
      /// properties drop the prefix, and so do the constructor lookups.
      /// </summary>
      public const string CKSDMSFILEID = "U_CKSDMSFILEID";
      public const string CKSDMSID = "U_CKSDMSID";
      public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
    }

    //class representing the SAP table OBNH
    [Table(
name: "OBNH", 
description: "Bank Statement Header", 
canInsert: false, 
canSelect: true, 
canUpdate: true, 
canDelete: false, 
autoGeneratePrimaryKeys: true, 
modificationPermission: Table.ModificationPermission.ColumnsOnly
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



        /// <summary>
        /// BSNum is unique but not part of the primary key. It is the column the IDocNumColumn
        /// methods use as the document number, while row identity rests on IdNumber.
        /// </summary>
        [Column(
name: "BSNum",
isPrimary: false,
canBeNull: false,
type: OdbcType.Int,
size: 4,
readOnly: true,
 description: "Statement Internal Number", b1MetaData: null, weight: 2, unique: true)]
        public ValueColumn<int> BSNum
        {
            get { return _bSNum; }
            set { this.UpdateColumn(ref this._bSNum, value); }
        }
        [Column(
name: "IdNumber",
isPrimary: true,
canBeNull: false,
type: OdbcType.Int,
size: 4,
readOnly: true,
 description: "Internal Number", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<int> IdNumber
        {
            get { return _idNumber; }
            set { this.UpdateColumn(ref this._idNumber, value); }
        }
        /// <summary>
        /// Unlike the other columns in this table, this one and the next two have readOnly set to
        /// false.
        /// </summary>
        [Column(
name: "U_CKSDMSFILEID",
isPrimary: false,
canBeNull: true,
type: OdbcType.Int,
size: 4,
readOnly: false,
 description: "QUALARO.DMS File Id", b1MetaData: "2;0;11", weight: 17, unique: false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { this.UpdateColumn(ref this._cKSDMSFILEID, value); }
        }
        [Column(
name: "U_CKSDMSID",
isPrimary: false,
canBeNull: true,
type: OdbcType.Int,
size: 4,
readOnly: false,
 description: "QUALARO.DMS Id", b1MetaData: "2;0;11", weight: 16, unique: false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { this.UpdateColumn(ref this._cKSDMSID, value); }
        }
        /// <summary>
        /// Sized to 36 characters, the length of a GUID in its standard hyphenated text form.
        /// </summary>
        [Column(
name: "U_CKSDMSPRINTGUID",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 36,
readOnly: false,
 description: "QUALARO.DMS Print GUID", b1MetaData: "0;0;36", weight: 18, unique: false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { this.UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
        }
        /// <summary>
        /// BSNum and the U_ columns are looked up by property-name literals rather than by the
        /// constants. For the U_ columns the constants would not match these keys, because the
        /// constants carry the U_ prefix.
        /// </summary>
        public OBNHRow()
        {
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
           this.SetColumn(ref this._bSNum, cols["BSNum"]);
           this.SetColumn(ref this._idNumber, cols[OBNH.IdNumber]);
           this.SetColumn(ref this._cKSDMSFILEID, cols["CKSDMSFILEID"]);
           this.SetColumn(ref this._cKSDMSID, cols["CKSDMSID"]);
           this.SetColumn(ref this._cKSDMSPRINTGUID, cols["CKSDMSPRINTGUID"]);
        }
        /// <summary>
        /// Refreshes all five columns, the three U_ columns included, from the given dictionary.
        /// </summary>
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
            // A new dictionary is built on every call, holding the two read-only columns and the
            // three U_ columns.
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
            // For example, an IdNumber of 120 gives ["120"]. BSNum is not part of the key.
            return new string[]{ _idNumber.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Requires exactly one key, which is applied to IdNumber. BSNum is changed only
            // through SetDocNum.
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                this.UpdateColumn(ref _idNumber, keys[0]);
            } catch (Exception e)
            {
                // An exception from UpdateColumn is returned as a failed Result rather than
                // thrown.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            // Must match the single entry returned by GetPrimaryKeyColumns.
            return 1;
        }
        // Implementation of the IDocNumColumn interface for the SAP table OBNH
        public string GetDocNumColumn()
        {
            // Returns the column name "BSNum" held in the OBNH constant, not a value.
            return OBNH.BSNum;
        }
        public string GetDocNum()
        {
            // Returns BSNum's value as text; for example, 17 becomes "17".
            return _bSNum.Value.ToString();
        }
        public void SetDocNum(string docNum)
        {
            // Hands the string to UpdateColumn as it is. Unlike SetPrimaryKeys, this method
            // catches nothing, so any exception from UpdateColumn reaches the caller.
            this.UpdateColumn(ref _bSNum, docNum);
        }
    }
}
