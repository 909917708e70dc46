/*
 * Maps one row of the table named in the Table attribute onto typed ValueColumn fields, one field
 * per database column. Each public property reads its backing field and writes through
 * UpdateColumn, so every assignment goes through the same base-class path. The constructor must
 * bind every field to its Column metadata before any property is used, and the load and export
 * methods then walk the same fields. Values come in through UpdateColumnValues and go out through
 * GetColumnValues, and the primary key is the single DocEntry column. Alias properties such as Id,
 * UpdateDate and UpdateTime share storage with their S_ counterparts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Odbc;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// The class adds its own columns on top of the ARCHIVECHANGELOG base and the IDocument
    /// contract, and all column plumbing here relies on base-class helpers.
    /// </summary>
    [Table("@QUALARO_ARCHIVECHNGELOG", "QUALARO.DMS ArchiveChangelog", true, true, false, false, true, Table.ModificationPermission.Full)]
    public class ARCHIVECHANGELOGRow : ARCHIVECHANGELOG, IDocument
    {
        /// <summary>
        /// Properties prefixed S_ map to database columns of the same name without the prefix.
        /// Columns whose database name starts with U_ are exposed without any prefix instead, such
        /// as ArchiveId for U_ArchiveId.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<String> S_Canceled { get => _s_Canceled; set => UpdateColumn(ref _s_Canceled, value);  }
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate { get => _s_CreateDate; set => UpdateColumn(ref _s_CreateDate, value);  }
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<Int16> S_CreateTime { get => _s_CreateTime; set => UpdateColumn(ref _s_CreateTime, value);  }
        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<String> S_Creator { get => _s_Creator; set => UpdateColumn(ref _s_Creator, value);  }
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<String> S_DataSource { get => _s_DataSource; set => UpdateColumn(ref _s_DataSource, value);  }
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<Int32> S_DocEntry { get => _s_DocEntry; set => UpdateColumn(ref _s_DocEntry, value);  }
        /// <summary>
        /// Id is a second name for DocEntry with no storage of its own. Reads return the S_DocEntry
        /// field and writes go through the S_DocEntry setter, so both names always hold the same
        /// ValueColumn. OverloadColumn names the property it stands in for.
        /// </summary>
        [OverloadColumn("S_DocEntry")]
        public ValueColumn<Int32> Id { get => S_DocEntry; set => S_DocEntry = value; }
        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<Int32> S_DocNum { get => _s_DocNum; set => UpdateColumn(ref _s_DocNum, value);  }
        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<String> S_Handwrtten { get => _s_Handwrtten; set => UpdateColumn(ref _s_Handwrtten, value);  }
        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<Int16> S_Instance { get => _s_Instance; set => UpdateColumn(ref _s_Instance, value);  }
        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<Int32> S_LogInst { get => _s_LogInst; set => UpdateColumn(ref _s_LogInst, value);  }
        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<String> S_Object { get => _s_Object; set => UpdateColumn(ref _s_Object, value);  }
        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<Int32> S_Period { get => _s_Period; set => UpdateColumn(ref _s_Period, value);  }
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<String> S_Remark { get => _s_Remark; set => UpdateColumn(ref _s_Remark, value);  }
        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<String> S_RequestStatus { get => _s_RequestStatus; set => UpdateColumn(ref _s_RequestStatus, value);  }
        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<Int32> S_Series { get => _s_Series; set => UpdateColumn(ref _s_Series, value);  }
        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<String> S_Status { get => _s_Status; set => UpdateColumn(ref _s_Status, value);  }
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<String> S_Transfered { get => _s_Transfered; set => UpdateColumn(ref _s_Transfered, value);  }
        /// <summary>
        /// ArchiveId is the only U_ column here whose second boolean argument is false, which sets
        /// it apart from the other U_ columns.
        /// </summary>
        [Column("U_ArchiveId", false, false, OdbcType.Int, 4, false, null, "ArchiveId", "2;0;10", 20, false)]
        public ValueColumn<Int32> ArchiveId { get => _archiveId; set => UpdateColumn(ref _archiveId, value);  }
        [Column("U_CategoryId", false, true, OdbcType.Int, 4, false, null, "CategoryId", "2;0;10", 25, false)]
        public ValueColumn<Int32> CategoryId { get => _categoryId; set => UpdateColumn(ref _categoryId, value);  }
        [Column("U_DepartmentId", false, true, OdbcType.Int, 4, false, null, "DepartmentId", "2;0;10", 21, false)]
        public ValueColumn<Int32> DepartmentId { get => _departmentId; set => UpdateColumn(ref _departmentId, value);  }
        [Column("U_Dictionary", false, true, OdbcType.NText, 1073741823, false, null, "Dictionary", "1;0;0", 22, false)]
        public ValueColumn<String> Dictionary { get => _dictionary; set => UpdateColumn(ref _dictionary, value);  }
        [Column("U_Reference", false, true, OdbcType.NText, 1073741823, false, null, "Reference", "1;0;0", 24, false)]
        public ValueColumn<String> Reference { get => _reference; set => UpdateColumn(ref _reference, value);  }
        [Column("U_UserCodeUpdate", false, true, OdbcType.NVarChar, 254, false, null, "UserCodeUpdate", "0;0;254", 26, false)]
        public ValueColumn<String> UserCodeUpdate { get => _userCodeUpdate; set => UpdateColumn(ref _userCodeUpdate, value);  }
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate { get => _s_UpdateDate; set => UpdateColumn(ref _s_UpdateDate, value);  }
        /// <summary>
        /// UpdateDate stores the date and also keeps the separate UpdateTime column in step.
        /// Writing S_UpdateDate directly skips this and leaves S_UpdateTime unchanged.
        /// </summary>
        [OverloadColumn("S_UpdateDate")]
        public ValueColumn<DateTime> UpdateDate
        {
            get => S_UpdateDate;
            set
            {
                // The date must be stored before UpdateTime is derived, because the next line
                // reads it back from S_UpdateDate rather than from the incoming value.
                S_UpdateDate = value;
                // The time is packed as hour * 100 + minute, so 14:37 becomes 1437 and 09:05
                // becomes 905. Seconds are dropped. The largest result is 2359, which fits in
                // Int16.
                UpdateTime = (Int16)(S_UpdateDate.Value.Hour * 100 + S_UpdateDate.Value.Minute);
            }
        }
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<Int16> S_UpdateTime { get => _s_UpdateTime; set => UpdateColumn(ref _s_UpdateTime, value);  }
        [OverloadColumn("S_UpdateTime")]
        public ValueColumn<Int16> UpdateTime { get => S_UpdateTime; set => S_UpdateTime = value; }
        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<Int32> S_UserSign { get => _s_UserSign; set => UpdateColumn(ref _s_UserSign, value);  }
        #region resource =======================
        /// <summary>
        /// Backing fields for every column. They are passed by ref into the base helpers, so the
        /// helpers can replace the ValueColumn instance itself and not only its value. A new column
        /// needs a field here and a line in the constructor, UpdateColumnValues and
        /// GetColumnValues.
        /// </summary>
        private ValueColumn<String> _s_Canceled;
        private ValueColumn<DateTime> _s_CreateDate;
        private ValueColumn<Int16> _s_CreateTime;
        private ValueColumn<String> _s_Creator;
        private ValueColumn<String> _s_DataSource;
        private ValueColumn<Int32> _s_DocEntry;
        private ValueColumn<Int32> _s_DocNum;
        private ValueColumn<String> _s_Handwrtten;
        private ValueColumn<Int16> _s_Instance;
        private ValueColumn<Int32> _s_LogInst;
        private ValueColumn<String> _s_Object;
        private ValueColumn<Int32> _s_Period;
        private ValueColumn<String> _s_Remark;
        private ValueColumn<String> _s_RequestStatus;
        private ValueColumn<Int32> _s_Series;
        private ValueColumn<String> _s_Status;
        private ValueColumn<String> _s_Transfered;
        private ValueColumn<Int32> _archiveId;
        private ValueColumn<Int32> _categoryId;
        private ValueColumn<Int32> _departmentId;
        private ValueColumn<String> _dictionary;
        private ValueColumn<String> _reference;
        private ValueColumn<String> _userCodeUpdate;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<Int16> _s_UpdateTime;
        private ValueColumn<Int32> _s_UserSign;
        #endregion
        /// <summary>
        /// Binds each backing field to its Column description before the row is used. Without this,
        /// the property getters and the helpers below would work on unbound fields.
        /// </summary>
        public ARCHIVECHANGELOGRow()
        {
            // The lookup keys are property names, not database column names: "ArchiveId" is used
            // rather than "U_ArchiveId". Renaming a property means changing its key here too.
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Canceled, columns["S_Canceled"]);
            SetColumn(ref _s_CreateDate, columns["S_CreateDate"]);
            SetColumn(ref _s_CreateTime, columns["S_CreateTime"]);
            SetColumn(ref _s_Creator, columns["S_Creator"]);
            SetColumn(ref _s_DataSource, columns["S_DataSource"]);
            SetColumn(ref _s_DocEntry, columns["S_DocEntry"]);
            SetColumn(ref _s_DocNum, columns["S_DocNum"]);
            SetColumn(ref _s_Handwrtten, columns["S_Handwrtten"]);
            SetColumn(ref _s_Instance, columns["S_Instance"]);
            SetColumn(ref _s_LogInst, columns["S_LogInst"]);
            SetColumn(ref _s_Object, columns["S_Object"]);
            SetColumn(ref _s_Period, columns["S_Period"]);
            SetColumn(ref _s_Remark, columns["S_Remark"]);
            SetColumn(ref _s_RequestStatus, columns["S_RequestStatus"]);
            SetColumn(ref _s_Series, columns["S_Series"]);
            SetColumn(ref _s_Status, columns["S_Status"]);
            SetColumn(ref _s_Transfered, columns["S_Transfered"]);
            SetColumn(ref _archiveId, columns["ArchiveId"]);
            SetColumn(ref _categoryId, columns["CategoryId"]);
            SetColumn(ref _departmentId, columns["DepartmentId"]);
            SetColumn(ref _dictionary, columns["Dictionary"]);
            SetColumn(ref _reference, columns["Reference"]);
            SetColumn(ref _userCodeUpdate, columns["UserCodeUpdate"]);
            // Only the S_ properties are bound. The Id, UpdateDate and UpdateTime aliases need no
            // entry because they hold no field of their own.
            SetColumn(ref _s_UpdateDate, columns["S_UpdateDate"]);
            SetColumn(ref _s_UpdateTime, columns["S_UpdateTime"]);
            SetColumn(ref _s_UserSign, columns["S_UserSign"]);
        }
        /// <summary>
        /// Fills every field from a dictionary of incoming values. valuesAreDbValues is passed
        /// through unchanged to each call, so the whole row is read in one mode. The fields are
        /// visited in the same order as in the constructor.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<String, Object> values, Boolean valuesAreDbValues)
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
            UpdateColumnFromValues(ref _archiveId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _categoryId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _departmentId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dictionary, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _reference, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userCodeUpdate, values, valuesAreDbValues);
            // UpdateDate and UpdateTime are loaded as two separate values here. The UpdateDate
            // setter is bypassed, so the time is taken as given and not derived from the date.
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call with one entry per backing field. Each entry pairs
        /// the Column with its value, in database form or not depending on valuesAreDbValues.
        /// Changing the returned dictionary does not touch the row's fields.
        /// </summary>
        internal override Dictionary<String, (Column, Object)> GetColumnValues(Boolean valuesAreDbValues)
        {
            var dict = new Dictionary<String, (Column, Object)>();
            AddColumnToDictionary(ref _s_Canceled, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _categoryId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _departmentId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _dictionary, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _reference, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _userCodeUpdate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, dict, valuesAreDbValues);
            // Returns the dictionary filled by the 26 AddColumnToDictionary calls above.
            return dict; }

        /// <summary>
        /// Delegates to the base Clone and returns the copy typed as this row class, so callers
        /// need no cast.
        /// </summary>
        public ARCHIVECHANGELOGRow Clone() => Clone(this);

        /// <summary>
        /// Gives the database column name "DocEntry", not the property name S_DocEntry. The array
        /// length must match GetPrimaryKeyCount and GetPrimaryKeys.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new String[1] {"DocEntry"};
        }
        public override String[] GetPrimaryKeys()
        {
            // Turns the current DocEntry value into text, so a DocEntry of 42 yields { "42" }. The
            // result has one entry, in the same order as GetPrimaryKeyColumns.
            return new String[1] { _s_DocEntry.Value.ToString() };
        }
        /// <summary>
        /// Accepts exactly one key, as text, and writes it into DocEntry. Failures are reported
        /// through the returned Result rather than thrown.
        /// </summary>
        public override Result SetPrimaryKeys(params String[] keys)
        {
            // A null array, an empty array or two keys all fail at this point, before DocEntry is
            // touched.
            if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
            try
            {
                // The string is handed over as an Object, so converting it to Int32 is left to
                // UpdateColumn. If that throws, for example on "abc", the catch below turns the
                // exception into a failed Result.
                UpdateColumn(ref _s_DocEntry, (Object)keys[0], false);
            }
            catch (Exception e) { return e.AsResult("Unable to set all keys"); }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            // Fixed at 1 to match the single DocEntry key used by the three key methods above.
            return 1;
        }
    }
}
