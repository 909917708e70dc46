/*
 * Maps one row of the @QUALARO_FILES table onto 22 typed column fields, each exposed through an
 * attributed property whose setter funnels writes into the base class's UpdateColumn. The
 * constructor binds every field to the column metadata gathered from those property attributes.
 * UpdateColumnValues then fills the fields from a name-keyed dictionary, and GetColumnValues
 * builds such a dictionary back from them. The single-part primary key is DocEntry, which the key
 * methods read and write as strings.
 */
#pragma warning disable CA1068
// Generated code. Regeneration will overwrite.

using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

// Warnings are disabled to remove errors when the table declares a column as obsolete.
#pragma warning disable CS0612
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive {
    [Table ("@QUALARO_FILES", "QUALARO.DMS Files", true, true, false, true, true, Table.ModificationPermission.Full)]
    public class FILESRow : FILES, IDocument {
        /// <summary>
        /// Each field backs one property below and is named in the constructor, UpdateColumnValues
        /// and GetColumnValues. A new column needs a line in all three, or it is never bound,
        /// loaded or exported.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        private ValueColumn<DateTime> _s_CreateDate;
        private ValueColumn<Int16> _s_CreateTime;
        private ValueColumn<string> _s_Creator;
        private ValueColumn<string> _s_DataSource;
        private ValueColumn<Int32> _s_DocEntry;
        private ValueColumn<Int32> _s_DocNum;
        private ValueColumn<string> _s_Handwrtten;
        private ValueColumn<Int16> _s_Instance;
        private ValueColumn<Int32> _s_LogInst;
        private ValueColumn<string> _s_Object;
        private ValueColumn<Int32> _s_Period;
        private ValueColumn<string> _s_Remark;
        private ValueColumn<string> _s_RequestStatus;
        private ValueColumn<Int32> _s_Series;
        private ValueColumn<string> _s_Status;
        private ValueColumn<string> _s_Transfered;
        private ValueColumn<string> _file;
        private ValueColumn<string> _sHA1;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<Int16> _s_UpdateTime;
        private ValueColumn<Int32> _s_UserSign;

        /// <summary>
        /// The first argument is the database column name, and the property adds an S_ prefix to
        /// it. The next-to-last integer runs from 0 to 21 across the 22 columns, each value used
        /// once and in a different order from the fields.
        /// </summary>
        [Column ("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled {
            get { return _s_Canceled; }
            // Like every setter here, this passes the backing field by ref to UpdateColumn instead
            // of assigning it, so all writes go through that one base method.
            set { UpdateColumn(ref _s_Canceled, value); }
        }
        [Column ("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate {
            get { return _s_CreateDate; }
            set { UpdateColumn(ref _s_CreateDate, value); }
        }
        [Column ("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<Int16> S_CreateTime {
            get { return _s_CreateTime; }
            set { UpdateColumn(ref _s_CreateTime, value); }
        }
        [Column ("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator {
            get { return _s_Creator; }
            set { UpdateColumn(ref _s_Creator, value); }
        }
        [Column ("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource {
            get { return _s_DataSource; }
            set { UpdateColumn(ref _s_DataSource, value); }
        }
        /// <summary>
        /// This is the only column whose second argument is true, and the key methods below treat
        /// DocEntry as the sole primary key.
        /// </summary>
        [Column ("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<Int32> S_DocEntry {
            get { return _s_DocEntry; }
            set { UpdateColumn(ref _s_DocEntry, value); }
        }
        [Column ("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<Int32> S_DocNum {
            get { return _s_DocNum; }
            set { UpdateColumn(ref _s_DocNum, value); }
        }
        [Column ("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten {
            get { return _s_Handwrtten; }
            set { UpdateColumn(ref _s_Handwrtten, value); }
        }
        [Column ("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<Int16> S_Instance {
            get { return _s_Instance; }
            set { UpdateColumn(ref _s_Instance, value); }
        }
        [Column ("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<Int32> S_LogInst {
            get { return _s_LogInst; }
            set { UpdateColumn(ref _s_LogInst, value); }
        }
        [Column ("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object {
            get { return _s_Object; }
            set { UpdateColumn(ref _s_Object, value); }
        }
        [Column ("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<Int32> S_Period {
            get { return _s_Period; }
            set { UpdateColumn(ref _s_Period, value); }
        }
        /// <summary>
        /// The length 1073741823 equals 2^30 − 1, the same as U_File, while every NVarChar column
        /// here has a short fixed length.
        /// </summary>
        [Column ("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark {
            get { return _s_Remark; }
            set { UpdateColumn(ref _s_Remark, value); }
        }
        [Column ("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus {
            get { return _s_RequestStatus; }
            set { UpdateColumn(ref _s_RequestStatus, value); }
        }
        [Column ("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<Int32> S_Series {
            get { return _s_Series; }
            set { UpdateColumn(ref _s_Series, value); }
        }
        [Column ("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status {
            get { return _s_Status; }
            set { UpdateColumn(ref _s_Status, value); }
        }
        [Column ("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered {
            get { return _s_Transfered; }
            set { UpdateColumn(ref _s_Transfered, value); }
        }
        /// <summary>
        /// The database name is U_File but the property drops the prefix. The constructor therefore
        /// looks this column up under "File", not "U_File".
        /// </summary>
        [Column ("U_File", false, false, OdbcType.NText, 1073741823, false, null, "File", "1;0;0", 20, false)]
        public ValueColumn<string> File {
            get { return _file; }
            set { UpdateColumn(ref _file, value); }
        }
        /// <summary>
        /// The length 40 matches the hex-text length of a 160-bit SHA-1 digest, written two
        /// characters per byte.
        /// </summary>
        [Column ("U_SHA1", false, false, OdbcType.NVarChar, 40, false, null, "SHA1", "0;0;40", 21, false)]
        public ValueColumn<string> SHA1 {
            get { return _sHA1; }
            set { UpdateColumn(ref _sHA1, value); }
        }
        [Column ("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate {
            get { return _s_UpdateDate; }
            set { UpdateColumn(ref _s_UpdateDate, value); }
        }
        [Column ("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<Int16> S_UpdateTime {
            get { return _s_UpdateTime; }
            set { UpdateColumn(ref _s_UpdateTime, value); }
        }
        [Column ("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<Int32> S_UserSign {
            get { return _s_UserSign; }
            set { UpdateColumn(ref _s_UserSign, value); }
        }
        // Overload columns
        [OverloadColumn ("S_Remark")]
        public ValueColumn<string> Format {
            // Format has no storage of its own: reads and writes go through S_Remark, so a change
            // by either name is the same change to _s_Remark.
            get { return S_Remark; }
            set { S_Remark = value; }
        }
        [OverloadColumn ("S_DocEntry")]
        public new ValueColumn<Int32> Id {
            // This hides the base Id with a typed alias of S_DocEntry, so setting Id runs the
            // S_DocEntry setter and its UpdateColumn call.
            get { return S_DocEntry; }
            set { S_DocEntry = value; }
        }

#pragma warning disable CS8618
        /// <summary>
        /// CS8618 is silenced around this constructor because the fields receive their values
        /// through ref arguments to SetColumn rather than by direct assignment.
        /// </summary>
        public FILESRow () {
            // The lookup keys below are property names, not database names; renaming a property
            // means changing its key here too.
            var columns = GetPropertyColumns ();
            SetColumn (ref _s_Canceled, columns["S_Canceled"]);
            SetColumn (ref _s_CreateDate, columns["S_CreateDate"]);
            SetColumn (ref _s_CreateTime, columns["S_CreateTime"]);
            SetColumn (ref _s_Creator, columns["S_Creator"]);
            SetColumn (ref _s_DataSource, columns["S_DataSource"]);
            SetColumn (ref _s_DocEntry, columns["S_DocEntry"]);
            SetColumn (ref _s_DocNum, columns["S_DocNum"]);
            SetColumn (ref _s_Handwrtten, columns["S_Handwrtten"]);
            SetColumn (ref _s_Instance, columns["S_Instance"]);
            SetColumn (ref _s_LogInst, columns["S_LogInst"]);
            SetColumn (ref _s_Object, columns["S_Object"]);
            SetColumn (ref _s_Period, columns["S_Period"]);
            SetColumn (ref _s_Remark, columns["S_Remark"]);
            SetColumn (ref _s_RequestStatus, columns["S_RequestStatus"]);
            SetColumn (ref _s_Series, columns["S_Series"]);
            SetColumn (ref _s_Status, columns["S_Status"]);
            SetColumn (ref _s_Transfered, columns["S_Transfered"]);
            // The two U_ columns use their unprefixed property names "File" and "SHA1" as keys.
            SetColumn (ref _file, columns["File"]);
            SetColumn (ref _sHA1, columns["SHA1"]);
            SetColumn (ref _s_UpdateDate, columns["S_UpdateDate"]);
            SetColumn (ref _s_UpdateTime, columns["S_UpdateTime"]);
            SetColumn (ref _s_UserSign, columns["S_UserSign"]);
        }
#pragma warning restore CS8618

        /// <summary>
        /// Gives each field the dictionary together with the valuesAreDbValues flag unchanged, so
        /// every column reads its own entry under the same rule.
        /// </summary>
        internal override void UpdateColumnValues (IDictionary<string, object?> values,
            bool valuesAreDbValues) {
            UpdateColumnFromValues (ref _s_Canceled, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_CreateDate, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_CreateTime, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Creator, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_DataSource, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_DocEntry, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_DocNum, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Handwrtten, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Instance, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_LogInst, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Object, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Period, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Remark, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_RequestStatus, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Series, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Status, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_Transfered, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _file, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _sHA1, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues (ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Returns a fresh dictionary on each call, built by adding every column in the same field
        /// order as the constructor.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues (
            bool valuesAreDbValues) {
            // The tuple's value slot is declared nullable, so a column may contribute a null
            // value.
            var result = new Dictionary<string, (Column, object?)> ();
            AddColumnToDictionary (ref _s_Canceled, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_CreateDate, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_CreateTime, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Creator, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_DataSource, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_DocEntry, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_DocNum, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Handwrtten, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Instance, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_LogInst, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Object, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Period, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Remark, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_RequestStatus, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Series, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Status, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_Transfered, result, valuesAreDbValues);
            AddColumnToDictionary (ref _file, result, valuesAreDbValues);
            AddColumnToDictionary (ref _sHA1, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_UpdateDate, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_UpdateTime, result, valuesAreDbValues);
            AddColumnToDictionary (ref _s_UserSign, result, valuesAreDbValues);
            return result;
        }
        /// <summary>
        /// Hides the base Clone so callers get a FILESRow back without a cast, using the generic
        /// Clone with this row as the source.
        /// </summary>
        public new FILESRow Clone () {
            return Clone<FILESRow> (this);
        }

        /// <summary>
        /// Returns the database column name "DocEntry", not the property name S_DocEntry.
        /// </summary>
        public override string[] GetPrimaryKeyColumns () {
            return new[] { "DocEntry" };
        }
        public override string[] GetPrimaryKeys () {
            // Produces a one-element array, e.g. { "42" } when DocEntry holds 42, matching the
            // single name returned above.
            return new[] { _s_DocEntry.Value.ToString () };
        }

        /// <summary>
        /// Accepts exactly one key string and writes it to DocEntry. Failures come back as a failed
        /// Result rather than an exception.
        /// </summary>
        public override Result SetPrimaryKeys (params string[]? keys) {
            // A null array, an empty one, or e.g. { "1", "2" } fails here before DocEntry is
            // touched.
            if (keys == null || keys.Length != 1)
                return Result.Fail ("Invalid set of keys");
            try {
                // The string goes straight to UpdateColumn on the Int32 column, and any exception
                // it raises becomes a failed Result carrying the message below.
                UpdateColumn (ref _s_DocEntry, keys[0]);
            } catch (Exception e) {
                return e.AsResult ("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// The fixed count of 1 matches the length check in SetPrimaryKeys and the one-element
        /// arrays above.
        /// </summary>
        public override int GetPrimaryKeyCount () { return 1; }
    }
}
#pragma warning restore CS0612
#pragma warning restore CA1068
