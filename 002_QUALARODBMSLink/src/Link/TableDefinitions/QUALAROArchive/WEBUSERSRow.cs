/*
 * Maps one row of a web-user table to typed column objects. Each column is a private ValueColumn
 * field behind a property whose setter goes through UpdateColumn, and a Column attribute on the
 * property carries its metadata. The constructor binds every field to its column entry,
 * UpdateColumnValues fills the fields from a name-to-value dictionary, and GetColumnValues reads
 * them back out, so these three lists must name the same 23 fields. Alias properties marked
 * OverloadColumn forward to the system fields. The primary-key methods expose DocEntry as the only
 * key, in text form.
 */
using QUALARO.DBMS.Link.TableDefinitions;
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
	/// <summary>
	/// Implements IDocument through the S_ properties. Email, Password and SboUsername are extra
	/// columns outside that interface, and their column names carry a U_ prefix.
	/// </summary>
	[Table("@QUALARO_WEBUSERS", "QUALARO.DMS WebUsers", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class WEBUSERSRow : WEBUSERS, IDocument
    {

        /// <summary>
        /// Every property below follows one pattern: the getter returns the backing field, and the
        /// setter passes that field by reference to UpdateColumn, so the base class decides how the
        /// stored column changes.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        [Column("Canceled", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled
        {
            get { return _s_Canceled; }
            set { UpdateColumn(ref _s_Canceled, value); }
        }
        private ValueColumn<DateTime> _s_CreateDate;
        [Column("CreateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get { return _s_CreateDate; }
            set { UpdateColumn(ref _s_CreateDate, value); }
        }
        private ValueColumn<short> _s_CreateTime;
        [Column("CreateTime", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<short> S_CreateTime
        {
            get { return _s_CreateTime; }
            set { UpdateColumn(ref _s_CreateTime, value); }
        }
        private ValueColumn<string> _s_Creator;
        [Column("Creator", false, true, System.Data.Odbc.OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator
        {
            get { return _s_Creator; }
            set { UpdateColumn(ref _s_Creator, value); }
        }
        private ValueColumn<string> _s_DataSource;
        [Column("DataSource", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource
        {
            get { return _s_DataSource; }
            set { UpdateColumn(ref _s_DataSource, value); }
        }
        private ValueColumn<int> _s_DocEntry;
        /// <summary>
        /// DocEntry is the column that GetPrimaryKeyColumns names as the sole key, and the Id alias
        /// reads and writes it.
        /// </summary>
        [Column("DocEntry", true, false, System.Data.Odbc.OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<int> S_DocEntry
        {
            get { return _s_DocEntry; }
            set { UpdateColumn(ref _s_DocEntry, value); }
        }
        private ValueColumn<int> _s_DocNum;
        [Column("DocNum", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<int> S_DocNum
        {
            get { return _s_DocNum; }
            set { UpdateColumn(ref _s_DocNum, value); }
        }
        private ValueColumn<string> _s_Handwrtten;
        [Column("Handwrtten", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten
        {
            get { return _s_Handwrtten; }
            set { UpdateColumn(ref _s_Handwrtten, value); }
        }
        private ValueColumn<short> _s_Instance;
        [Column("Instance", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<short> S_Instance
        {
            get { return _s_Instance; }
            set { UpdateColumn(ref _s_Instance, value); }
        }
        private ValueColumn<int> _s_LogInst;
        [Column("LogInst", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<int> S_LogInst
        {
            get { return _s_LogInst; }
            set { UpdateColumn(ref _s_LogInst, value); }
        }
        private ValueColumn<string> _s_Object;
        [Column("Object", false, true, System.Data.Odbc.OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object
        {
            get { return _s_Object; }
            set { UpdateColumn(ref _s_Object, value); }
        }
        private ValueColumn<int> _s_Period;
        [Column("Period", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<int> S_Period
        {
            get { return _s_Period; }
            set { UpdateColumn(ref _s_Period, value); }
        }
        private ValueColumn<string> _s_Remark;
        [Column("Remark", false, true, System.Data.Odbc.OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark
        {
            get { return _s_Remark; }
            set { UpdateColumn(ref _s_Remark, value); }
        }
        private ValueColumn<string> _s_RequestStatus;
        [Column("RequestStatus", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus
        {
            get { return _s_RequestStatus; }
            set { UpdateColumn(ref _s_RequestStatus, value); }
        }
        private ValueColumn<int> _s_Series;
        [Column("Series", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<int> S_Series
        {
            get { return _s_Series; }
            set { UpdateColumn(ref _s_Series, value); }
        }
        private ValueColumn<string> _s_Status;
        [Column("Status", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status
        {
            get { return _s_Status; }
            set { UpdateColumn(ref _s_Status, value); }
        }
        private ValueColumn<string> _s_Transfered;
        [Column("Transfered", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered
        {
            get { return _s_Transfered; }
            set { UpdateColumn(ref _s_Transfered, value); }
        }
        /// <summary>
        /// Email, Password and SboUsername follow the system columns in the constructor and in both
        /// value methods, so a new custom column needs an entry in all three places.
        /// </summary>
        private ValueColumn<string> _email;
        [Column("U_Email", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Email", "0;0;254", 20, false)]
        public ValueColumn<string> Email
        {
            get { return _email; }
            set { UpdateColumn(ref _email, value); }
        }
        private ValueColumn<string> _password;
        [Column("U_Password", false, false, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Password", "0;0;254", 21, false)]
        public ValueColumn<string> Password
        {
            get { return _password; }
            set { UpdateColumn(ref _password, value); }
        }
        private ValueColumn<string> _sboUsername;
        [Column("U_SboUsername", false, true, System.Data.Odbc.OdbcType.NVarChar, 150, false, null, "SboUsername", "0;0;150", 22, false)]
        public ValueColumn<string> SboUsername
        {
            get { return _sboUsername; }
            set { UpdateColumn(ref _sboUsername, value); }
        }
        private ValueColumn<DateTime> _s_UpdateDate;
        [Column("UpdateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get { return _s_UpdateDate; }
            set { UpdateColumn(ref _s_UpdateDate, value); }
        }
        private ValueColumn<short> _s_UpdateTime;
        [Column("UpdateTime", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<short> S_UpdateTime
        {
            get { return _s_UpdateTime; }
            set { UpdateColumn(ref _s_UpdateTime, value); }
        }
        private ValueColumn<int> _s_UserSign;
        [Column("UserSign", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<int> S_UserSign
        {
            get { return _s_UserSign; }
            set { UpdateColumn(ref _s_UserSign, value); }
        }
        
        /// <summary>
        /// The aliases below have no backing field of their own; they read and write the S_
        /// properties. They are absent from the constructor and the value dictionaries, so each
        /// database column is bound and exported only once.
        /// </summary>
        [OverloadColumn(nameof(S_CreateDate))]
        public ValueColumn<DateTime> CreationDate
        {
            get { return this.S_CreateDate; }
            set { this.S_CreateDate = value;
						// After the date is stored, the time column is recomputed from the stored
						// value as hour times 100 plus minute, with seconds dropped: 14:35:50
						// becomes 1435 and 09:05 becomes 905. The largest result, 2359, fits in a
						// short. Assigning S_CreateDate directly leaves S_CreateTime unchanged.
						this.CreationTime = (short)(this.S_CreateDate.Value.Hour*100 + this.S_CreateDate.Value.Minute); }
        }
        [OverloadColumn(nameof(S_CreateTime))]
        public ValueColumn<short> CreationTime
        {
            get { return this.S_CreateTime; }
            set { this.S_CreateTime = value; }
        }
        /// <summary>
        /// Id is another name for DocEntry, the primary-key column, so writing Id changes the key
        /// that GetPrimaryKeys returns.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id
        {
            get { return this.S_DocEntry; }
            set { this.S_DocEntry = value; }
        }
        [OverloadColumn(nameof(S_UpdateDate))]
        public ValueColumn<DateTime> UpdateDate
        {
            get { return this.S_UpdateDate; }
            set { this.S_UpdateDate = value;
						// Same derivation as CreationDate: an update at 23:59:40 stores 2359.
						// Writing S_UpdateDate directly does not refresh S_UpdateTime.
						this.UpdateTime = (short)(this.S_UpdateDate.Value.Hour*100 + this.S_UpdateDate.Value.Minute); }
        }
        [OverloadColumn(nameof(S_UpdateTime))]
        public ValueColumn<short> UpdateTime
        {
            get { return this.S_UpdateTime; }
            set { this.S_UpdateTime = value; }
        }
        /// <summary>
        /// Binds every backing field to its column description before the row is used. All the
        /// value methods below work through these bound fields.
        /// </summary>
        public WEBUSERSRow()
        {
            // Entries are looked up by literal property-name strings, so renaming a property means
            // changing its key here. The aliases are not bound, because they have no fields.
            var properties = this.GetPropertyColumns();
            this.SetColumn(ref _s_Canceled, properties["S_Canceled"]);
            this.SetColumn(ref _s_CreateDate, properties["S_CreateDate"]);
            this.SetColumn(ref _s_CreateTime, properties["S_CreateTime"]);
            this.SetColumn(ref _s_Creator, properties["S_Creator"]);
            this.SetColumn(ref _s_DataSource, properties["S_DataSource"]);
            this.SetColumn(ref _s_DocEntry, properties["S_DocEntry"]);
            this.SetColumn(ref _s_DocNum, properties["S_DocNum"]);
            this.SetColumn(ref _s_Handwrtten, properties["S_Handwrtten"]);
            this.SetColumn(ref _s_Instance, properties["S_Instance"]);
            this.SetColumn(ref _s_LogInst, properties["S_LogInst"]);
            this.SetColumn(ref _s_Object, properties["S_Object"]);
            this.SetColumn(ref _s_Period, properties["S_Period"]);
            this.SetColumn(ref _s_Remark, properties["S_Remark"]);
            this.SetColumn(ref _s_RequestStatus, properties["S_RequestStatus"]);
            this.SetColumn(ref _s_Series, properties["S_Series"]);
            this.SetColumn(ref _s_Status, properties["S_Status"]);
            this.SetColumn(ref _s_Transfered, properties["S_Transfered"]);
            this.SetColumn(ref _email, properties["Email"]);
            this.SetColumn(ref _password, properties["Password"]);
            this.SetColumn(ref _sboUsername, properties["SboUsername"]);
            this.SetColumn(ref _s_UpdateDate, properties["S_UpdateDate"]);
            this.SetColumn(ref _s_UpdateTime, properties["S_UpdateTime"]);
            this.SetColumn(ref _s_UserSign, properties["S_UserSign"]);
        }

        /// <summary>
        /// Overwrites each of the 23 backing fields from the supplied dictionary and passes
        /// valuesAreDbValues through unchanged for each one. The per-field helper decides how a
        /// field is treated when the dictionary has no entry for it.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            this.UpdateColumnFromValues(ref _s_Canceled, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_CreateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_CreateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Creator, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DataSource, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DocNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Handwrtten, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Instance, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Period, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Remark, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_RequestStatus, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Series, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Status, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Transfered, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _email, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _password, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _sboUsername, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, so the caller owns the result. Each entry pairs
        /// a column's description with its value, in the form chosen by valuesAreDbValues. Only
        /// backing fields are added, so aliases such as Id never produce duplicate entries.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> values = new();
            this.AddColumnToDictionary(ref _s_Canceled, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_CreateDate, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_CreateTime, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Creator, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DataSource, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DocEntry, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DocNum, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Handwrtten, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Instance, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_LogInst, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Object, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Period, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Remark, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_RequestStatus, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Series, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Status, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Transfered, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _email, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _password, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _sboUsername, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UpdateDate, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UpdateTime, values, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UserSign, values, valuesAreDbValues);
            return values;
        }
        /// <summary>
        /// Delegates to the base generic clone, typed as this row class so callers need no cast.
        /// </summary>
        public WEBUSERSRow Clone()
        {
            return Clone<WEBUSERSRow>(this);
        }

        /// <summary>
        /// The single name here matches the Column name on S_DocEntry. Its position lines up with
        /// the value from GetPrimaryKeys and with the argument to SetPrimaryKeys.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[]
        {
            "DocEntry"
        };

        /// <summary>
        /// Returns the DocEntry integer as text; a DocEntry of 42 yields the array {"42"}.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[]
        {
            _s_DocEntry.Value.ToString()
        };

        /// <summary>
        /// Accepts key text in the same order as GetPrimaryKeyColumns and writes it into DocEntry.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, an empty one or one with two keys is rejected before any field
            // changes.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try
            {
                // The key arrives as text, such as "42", and is passed as an object so that
                // UpdateColumn converts it into the int column. The false argument is passed on to
                // UpdateColumn.
                this.UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception raised while converting or assigning the key is returned as a
                // failed Result instead of being thrown to the caller.
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Agrees with the one-element arrays above and with the length check in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
    }
}
