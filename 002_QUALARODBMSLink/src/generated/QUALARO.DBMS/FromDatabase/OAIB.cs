/*
 * Describes the SAP received-alerts table OAIB in two parts: an abstract class holding the table
 * and column names as string constants, and a row class with one ValueColumn per column. The row
 * constructor binds each field to its descriptor, looked up through those constants. Values enter
 * through property setters, UpdateColumnValues and SetPrimaryKeys, all of which use base-class
 * helpers, and leave through GetColumnValues. Rows are identified by the pair AlertCode and
 * UserSign, always handled in that order.
 */
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    //abstract class representing the SAP table OAIB
    public abstract class OAIB : TableDefinitionBase
    {
      /// <summary>
      /// Here each constant equals both the database column name and the property name. The
      /// constructor and GetPrimaryKeyColumns both depend on these strings, so a constant must keep
      /// matching the name under which GetPropertyColumns lists its column.
      /// </summary>
      public const string TableName = "OAIB";
      public const string AlertCode = "AlertCode";
      public const string Deleted = "Deleted";
      public const string Failed = "Failed";
      public const string Opened = "Opened";
      public const string RecDate = "RecDate";
      public const string RecTime = "RecTime";
      public const string UserSign = "UserSign";
      public const string WasRead = "WasRead";
    }

    //class representing the SAP table OAIB
    [Table(
name: "OAIB", 
description: "Received Alerts", 
canInsert: false, 
canSelect: true, 
canUpdate: true, 
canDelete: false, 
autoGeneratePrimaryKeys: true, 
modificationPermission: Table.ModificationPermission.ColumnsOnly
)]
    public class OAIBRow :
#pragma warning disable CS0436 // Type conflicts with imported type
        OAIB
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        /// <summary>
        /// Eight fields, one per column. Deleted, Failed, Opened and WasRead are bools in code but
        /// are stored as one-character NVarChar columns marked YesNo, each with default "N".
        /// </summary>
        private ValueColumn<int> _alertCode;
        private ValueColumn<bool> _deleted;
        private ValueColumn<bool> _failed;
        private ValueColumn<bool> _opened;
        /// <summary>
        /// The receipt moment is split over two columns: RecDate as a DateTime and RecTime as a
        /// SmallInt held in a short.
        /// </summary>
        private ValueColumn<System.DateTime> _recDate;
        private ValueColumn<short> _recTime;
        private ValueColumn<short> _userSign;
        private ValueColumn<bool> _wasRead;



        /// <summary>
        /// First part of the composite key: non-nullable, read-only and, unlike OADM's Code,
        /// without a default value.
        /// </summary>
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
name: "Deleted",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Deleted", b1MetaData: null, weight: 6, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> Deleted
        {
            get { return _deleted; }
            set { this.UpdateColumn(ref this._deleted, value); }
        }
        [Column(
name: "Failed",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Failed", b1MetaData: null, weight: 7, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> Failed
        {
            get { return _failed; }
            set { this.UpdateColumn(ref this._failed, value); }
        }
        [Column(
name: "Opened",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Opened", b1MetaData: null, weight: 2, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> Opened
        {
            get { return _opened; }
            set { this.UpdateColumn(ref this._opened, value); }
        }
        [Column(
name: "RecDate",
isPrimary: false,
canBeNull: true,
type: OdbcType.DateTime,
size: 16,
readOnly: true,
 description: "Receipt Date", b1MetaData: null, weight: 3, unique: false)]
        public ValueColumn<System.DateTime> RecDate
        {
            get { return _recDate; }
            set { this.UpdateColumn(ref this._recDate, value); }
        }
        [Column(
name: "RecTime",
isPrimary: false,
canBeNull: true,
type: OdbcType.SmallInt,
size: 2,
readOnly: true,
 description: "Time Received", b1MetaData: null, weight: 4, unique: false)]
        public ValueColumn<short> RecTime
        {
            get { return _recTime; }
            set { this.UpdateColumn(ref this._recTime, value); }
        }
        /// <summary>
        /// Second part of the composite key. Because AlertCode and UserSign together form the
        /// primary key, the same alert code can appear once for each user signature.
        /// </summary>
        [Column(
name: "UserSign",
isPrimary: true,
canBeNull: false,
type: OdbcType.SmallInt,
size: 2,
readOnly: true,
 description: "User Signature", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<short> UserSign
        {
            get { return _userSign; }
            set { this.UpdateColumn(ref this._userSign, value); }
        }
        [Column(
name: "WasRead",
isPrimary: false,
canBeNull: true,
type: OdbcType.NVarChar,
size: 1,
readOnly: true,
defaultValue: "N", description: "Read", b1MetaData: null, weight: 5, unique: false)]
        
        [YesNo]
        
        public ValueColumn<bool> WasRead
        {
            get { return _wasRead; }
            set { this.UpdateColumn(ref this._wasRead, value); }
        }
        /// <summary>
        /// Binds the eight fields, using the OAIB constants as lookup keys. A constant with no
        /// entry in GetPropertyColumns makes the indexer throw, which stops construction.
        /// </summary>
        public OAIBRow()
        {
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
           this.SetColumn(ref this._alertCode, cols[OAIB.AlertCode]);
           this.SetColumn(ref this._deleted, cols[OAIB.Deleted]);
           this.SetColumn(ref this._failed, cols[OAIB.Failed]);
           this.SetColumn(ref this._opened, cols[OAIB.Opened]);
           this.SetColumn(ref this._recDate, cols[OAIB.RecDate]);
           this.SetColumn(ref this._recTime, cols[OAIB.RecTime]);
           this.SetColumn(ref this._userSign, cols[OAIB.UserSign]);
           this.SetColumn(ref this._wasRead, cols[OAIB.WasRead]);
        }
        /// <summary>
        /// Refreshes every column from the given dictionary, passing valuesAreDbValues unchanged to
        /// each per-field call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
           this.UpdateColumnFromValues(ref this._alertCode, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._deleted, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._failed, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._opened, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._recDate, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._recTime, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._userSign, values, valuesAreDbValues);
           this.UpdateColumnFromValues(ref this._wasRead, values, valuesAreDbValues);
        }
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, with one entry added per field in
            // declaration order.
            Dictionary<string, (Column, object)> Values = new Dictionary<string, (Column, object)>();
           this.AddColumnToDictionary<int>(ref this._alertCode, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._deleted, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._failed, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._opened, Values, valuesAreDbValues);
           this.AddColumnToDictionary<System.DateTime>(ref this._recDate, Values, valuesAreDbValues);
           this.AddColumnToDictionary<short>(ref this._recTime, Values, valuesAreDbValues);
           this.AddColumnToDictionary<short>(ref this._userSign, Values, valuesAreDbValues);
           this.AddColumnToDictionary<bool>(ref this._wasRead, Values, valuesAreDbValues);
            return Values;
        }
        public OAIBRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OAIB.AlertCode, OAIB.UserSign};
        }
        public override string[] GetPrimaryKeys()
        {
            // Key text comes out in the order of GetPrimaryKeyColumns. For example, AlertCode 42
            // with UserSign 7 gives ["42", "7"], and a caller must pass the keys back to
            // SetPrimaryKeys in that same order.
            return new string[]{ _alertCode.Value.ToString(),  _userSign.Value.ToString()};
        }
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly two keys are required. A null array, or one holding one key or three,
            // returns a failed Result and leaves both key columns untouched.
            if(keys == null || keys.Length != 2)
            {
                return Result.Fail("Invalid set of keys");
            }

            try {
                // The keys are applied one at a time. If the UserSign update throws, the AlertCode
                // update from keys[0] has already run by the time the failed Result is returned.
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
            // Matches the two entries of GetPrimaryKeyColumns and the array length that
            // SetPrimaryKeys requires.
            return 2;
        }
        
    }
}
