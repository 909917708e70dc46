/*
 * Maps the SAP table OAOB, described as "Message Sent", in the same two-part form: string
 * constants for the table and column names, and a row class holding one ValueColumn per column.
 * The constructor binds the five fields by name. Setters and the bulk methods change them only
 * through base-class helpers, and GetColumnValues exports them in declaration order. AlertCode and
 * UserSign form the composite key and are always read and written in that order.
 */
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    //abstract class representing the SAP table OAOB
    public abstract class OAOB : TableDefinitionBase
    {
      /// <summary>
      /// The row class uses these constants both to look up column descriptors and as the names
      /// returned by GetPrimaryKeyColumns.
      /// </summary>
      public const string TableName = "OAOB";
      public const string AlertCode = "AlertCode";
      public const string SendDate = "SendDate";
      public const string SendTime = "SendTime";
      public const string UserSign = "UserSign";
      public const string WasSent = "WasSent";
    }

    //class representing the SAP table OAOB
    [Table(
name: "OAOB", 
description: "Message Sent", 
canInsert: false, 
canSelect: true, 
canUpdate: true, 
canDelete: false, 
autoGeneratePrimaryKeys: true, 
modificationPermission: Table.ModificationPermission.ColumnsOnly
)]
    public class OAOBRow :
#pragma warning disable CS0436 // Type conflicts with imported type
        OAOB
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        private ValueColumn<int> _alertCode;
        /// <summary>
        /// SendDate, a DateTime, and SendTime, a SmallInt held in a short, split the sending moment
        /// over two columns.
        /// </summary>
        private ValueColumn<System.DateTime> _sendDate;
        private ValueColumn<short> _sendTime;
        private ValueColumn<short> _userSign;
        /// <summary>
        /// WasSent is a bool in code over a one-character NVarChar column marked YesNo, defaulting
        /// to "N".
        /// </summary>
        private ValueColumn<bool> _wasSent;



        [Column(
name: "AlertCode",
isPrimary: true,
canBeNull: false,
type: OdbcType.Int,
size: 4,
readOnly: true,
 description: "Alert Code", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<int> AlertCode
        {
            get { return _alertCode; }
            set { this.UpdateColumn(ref this._alertCode, value); }
        }
        [Column(
name: "SendDate",
isPrimary: false,
canBeNull: true,
type: OdbcType.DateTime,
size: 16,
readOnly: true,
 description: "Date", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<System.DateTime> SendDate
        {
            get { return _sendDate; }
            set { this.UpdateColumn(ref this._sendDate, value); }
        }
        [Column(
name: "SendTime",
isPrimary: false,
canBeNull: true,
type: OdbcType.SmallInt,
size: 2,
readOnly: true,
 description: "Time", b1MetaData: null, weight: 2, unique: false)]
        public ValueColumn<short> SendTime
        {
            get { return _sendTime; }
            set { this.UpdateColumn(ref this._sendTime, value); }
        }
        /// <summary>
        /// UserSign is a primary key column even though it is declared after SendTime. Key order
        /// comes from GetPrimaryKeyColumns, not from the order of the properties.
        /// </summary>
        [Column(
name: "UserSign",
isPrimary: true,
canBeNull: false,
type: OdbcType.SmallInt,
size: 2,
readOnly: true,
 description: "User Signature", b1MetaData: null, weight: 4, unique: false)]
        public ValueColumn<short> UserSign
        {
            get { return _userSign; }
            set { this.UpdateColumn(ref this._userSign, value); }
        }
        [Column(
name: "WasSent",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Sent", b1MetaData: null, weight: 3, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> WasSent
        {
            get { return _wasSent; }
            set { this.UpdateColumn(ref this._wasSent, value); }
        }
        /// <summary>
        /// Binds the five fields by looking up their constants in GetPropertyColumns. A missing
        /// name makes the indexer throw, so construction fails instead of leaving a field unbound.
        /// </summary>
        public OAOBRow()
        {
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
           this.SetColumn(ref this._alertCode, cols[OAOB.AlertCode]);
           this.SetColumn(ref this._sendDate, cols[OAOB.SendDate]);
           this.SetColumn(ref this._sendTime, cols[OAOB.SendTime]);
           this.SetColumn(ref this._userSign, cols[OAOB.UserSign]);
           this.SetColumn(ref this._wasSent, cols[OAOB.WasSent]);
        }
        /// <summary>
        /// Refreshes the five columns from the given dictionary, passing valuesAreDbValues through
        /// unchanged.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
           this.UpdateColumnFromValues(ref this._alertCode, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._sendDate, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._sendTime, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._userSign, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._wasSent, values, valuesAreDbValues);
        }
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, so each caller gets a separate result.
            Dictionary<string, (Column, object)> Values = new Dictionary<string, (Column, object)>();
           this.AddColumnToDictionary<int>(ref this._alertCode, Values, valuesAreDbValues);
           this.AddColumnToDictionary<System.DateTime>(ref this._sendDate, Values, valuesAreDbValues);
           this.AddColumnToDictionary<short>(ref this._sendTime, Values, valuesAreDbValues);
           this.AddColumnToDictionary<short>(ref this._userSign, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._wasSent, Values, valuesAreDbValues);
            return Values;
        }
        public OAOBRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OAOB.AlertCode, OAOB.UserSign};
        }
        public override string[] GetPrimaryKeys()
        {
            // For example, AlertCode 5 with UserSign 1 gives ["5", "1"], in the same order as the
            // column names.
            return new string[]{ _alertCode.Value.ToString(),  _userSign.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Only the number of keys is checked here. The text of each key is handed to
            // UpdateColumn as it is.
            if(keys == null || keys.Length != 2)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                // An exception from either update becomes a failed Result. If the UserSign update
                // throws, AlertCode has already received keys[0].
                this.UpdateColumn(ref _alertCode, keys[0]);
                this.UpdateColumn(ref _userSign, keys[1]);
            } catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            // Must agree with GetPrimaryKeyColumns and with the two-key check in SetPrimaryKeys.
            return 2;
        }
        
    }
}
