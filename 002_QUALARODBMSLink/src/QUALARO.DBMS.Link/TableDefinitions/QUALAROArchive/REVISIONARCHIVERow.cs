/*
 * Maps one row of the "@QUALARO_REVISIONARCHIVE" table onto typed properties, each backed by a
 * ValueColumn field that the base-class helpers read and write by reference. The constructor binds
 * each field to its property's column metadata through GetPropertyColumns, and that has to happen
 * before any setter, UpdateColumnValues or GetColumnValues touches a field. UpdateColumnValues
 * loads field values from a dictionary, and GetColumnValues exports them again as a new dictionary
 * of column and value pairs. The primary-key methods treat DocEntry as the single key, and
 * RevisionId is a second name for that same column.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using static QUALARO.Globals.Utility.ResultExtensions;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// The flags allow all four operations, and autoGeneratePrimaryKeys is false, so DocEntry is
    /// not marked for generation here and reaches the row only through S_DocEntry, RevisionId,
    /// SetPrimaryKeys or loaded values.
    /// </summary>
    [Table(name: "@QUALARO_REVISIONARCHIVE",
           description: "QUALARO.DMS RevisionArchive",
           canInsert: true,
           canSelect: true,
           canUpdate: true,
           canDelete: true,
           autoGeneratePrimaryKeys: false,
           modificationPermission: Table.ModificationPermission.Full)]
    public class REVISIONARCHIVERow : REVISIONARCHIVE , IDocument
    {
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            // The setter hands the field by reference to the base UpdateColumn instead of
            // assigning it, so the base class decides how the stored wrapper changes; every column
            // property below follows the same pattern.
            set => UpdateColumn(ref _s_Canceled, value);
        }
           
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }
           
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }
           
        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }
           
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }
           
        /// <summary>
        /// DocEntry is the only column that GetPrimaryKeyColumns names, and its attribute's second
        /// and third flags differ from those of every other column here.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }
           
        /// <summary>
        /// RevisionId has no backing field of its own: both accessors go through S_DocEntry, so the
        /// two names always see the same value, and the constructor gives it no SetColumn call.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> RevisionId
        {
            get => S_DocEntry;
            set => S_DocEntry = value;
        }
           
        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<int> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }
           
        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }
           
        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<short> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }
           
        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }
           
        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }
           
        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<int> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }
           
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }
           
        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }
           
        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<int> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }
           
        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }
           
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }
           
        /// <summary>
        /// BaseId and RevisionNumber map the U_-prefixed columns, are the only properties without
        /// the S_ prefix, and carry a "2;0;10" argument where the other columns pass null.
        /// </summary>
        [Column("U_BaseId", false, false, OdbcType.Int, 4, false, null, "BaseId", "2;0;10", 20, false)]
        public ValueColumn<int> BaseId
        {
            get => _baseId;
            set => UpdateColumn(ref _baseId, value);
        }
           
        [Column("U_RevisionNumber", false, false, OdbcType.Int, 4, false, null, "RevisionNumber", "2;0;10", 22, false)]
        public ValueColumn<int> RevisionNumber
        {
            get => _revisionNumber;
            set => UpdateColumn(ref _revisionNumber, value);
        }
           
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }
           
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }
           
        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<int> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }
           

        #region Column Members
        /// <summary>
        /// Each field stays at its default until the constructor's SetColumn call binds it to the
        /// metadata of the property with the same column.
        /// </summary>
        ValueColumn<string> _s_Canceled;
        ValueColumn<DateTime> _s_CreateDate;
        ValueColumn<short> _s_CreateTime;
        ValueColumn<string> _s_Creator;
        ValueColumn<string> _s_DataSource;
        ValueColumn<int> _s_DocEntry;
        ValueColumn<int> _s_DocNum;
        ValueColumn<string> _s_Handwrtten;
        ValueColumn<short> _s_Instance;
        ValueColumn<int> _s_LogInst;
        ValueColumn<string> _s_Object;
        ValueColumn<int> _s_Period;
        ValueColumn<string> _s_Remark;
        ValueColumn<string> _s_RequestStatus;
        ValueColumn<int> _s_Series;
        ValueColumn<string> _s_Status;
        ValueColumn<string> _s_Transfered;
        ValueColumn<int> _baseId;
        ValueColumn<int> _revisionNumber;
        ValueColumn<DateTime> _s_UpdateDate;
        ValueColumn<short> _s_UpdateTime;
        ValueColumn<int> _s_UserSign;
        #endregion

        public REVISIONARCHIVERow()
        {
            // The lookup is keyed by property name, and nameof keeps each key in step if a
            // property is renamed; a column added to the class needs a line here, in
            // UpdateColumnValues and in GetColumnValues.
            var properties = GetPropertyColumns();
            // Initialize Columns
            SetColumn(ref _s_Canceled,properties[nameof(S_Canceled)]);
            SetColumn(ref _s_CreateDate,properties[nameof(S_CreateDate)]);
            SetColumn(ref _s_CreateTime,properties[nameof(S_CreateTime)]);
            SetColumn(ref _s_Creator,properties[nameof(S_Creator)]);
            SetColumn(ref _s_DataSource,properties[nameof(S_DataSource)]);
            SetColumn(ref _s_DocEntry,properties[nameof(S_DocEntry)]);
            SetColumn(ref _s_DocNum,properties[nameof(S_DocNum)]);
            SetColumn(ref _s_Handwrtten,properties[nameof(S_Handwrtten)]);
            SetColumn(ref _s_Instance,properties[nameof(S_Instance)]);
            SetColumn(ref _s_LogInst,properties[nameof(S_LogInst)]);
            SetColumn(ref _s_Object,properties[nameof(S_Object)]);
            SetColumn(ref _s_Period,properties[nameof(S_Period)]);
            SetColumn(ref _s_Remark,properties[nameof(S_Remark)]);
            SetColumn(ref _s_RequestStatus,properties[nameof(S_RequestStatus)]);
            SetColumn(ref _s_Series,properties[nameof(S_Series)]);
            SetColumn(ref _s_Status,properties[nameof(S_Status)]);
            SetColumn(ref _s_Transfered,properties[nameof(S_Transfered)]);
            SetColumn(ref _baseId,properties[nameof(BaseId)]);
            SetColumn(ref _revisionNumber,properties[nameof(RevisionNumber)]);
            SetColumn(ref _s_UpdateDate,properties[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime,properties[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign,properties[nameof(S_UserSign)]);
        }

        /// <summary>
        /// Each field goes by reference to UpdateColumnFromValues with the same dictionary, and
        /// valuesAreDbValues is passed unchanged, so the flag applies to all 22 columns at once;
        /// how a key is matched to a field is left to the base helper.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues=false)
        {
            UpdateColumnFromValues(ref _s_Canceled, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_CreateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_CreateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Creator, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_DataSource, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_DocNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Handwrtten, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Instance, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Period, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Remark, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_RequestStatus, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Series, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Status, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Transfered, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _baseId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _revisionNumber, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }
        /// <summary>
        /// A fresh dictionary is built on each call and filled in the same field order as the other
        /// two lists; AddColumnToDictionary chooses each entry's key and pairs the column with its
        /// value.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues = false)
        {
            var toRet = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _s_Canceled,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _baseId,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _revisionNumber,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime,toRet, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign,toRet, valuesAreDbValues);
            return toRet;
        }

        /// <summary>
        /// Delegates to the generic base Clone with this row's own type, so the caller gets a
        /// REVISIONARCHIVERow back without casting.
        /// </summary>
        public REVISIONARCHIVERow Clone()
            => Clone<REVISIONARCHIVERow>(this);

        public override string[] GetPrimaryKeyColumns()
            => new string[] { "DocEntry" };
        /// <summary>
        /// Turns the DocEntry value into text, so a DocEntry of 42 gives the one-element array
        /// {"42"}, matching the order of GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys()
            => new string[] { _s_DocEntry.Value.ToString() };
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or any count other than one fails before the column is touched; for
            // example {"5", "6"} returns "Invalid set of keys".
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The text key is boxed as object with the flag false, so turning "42" into the
                // int column value is left to UpdateColumn; any exception there is returned as a
                // failed Result rather than thrown.
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Kept at 1 to agree with the one-element arrays returned by GetPrimaryKeyColumns and
        /// GetPrimaryKeys and the length check in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
    }
}
