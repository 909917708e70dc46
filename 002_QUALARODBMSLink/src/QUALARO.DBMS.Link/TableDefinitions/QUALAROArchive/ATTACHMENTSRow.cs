/*
 * Maps one row of the "@QUALARO_ATTACHMENTS" table onto typed ValueColumn objects that the shared
 * table-definition base can load, read and write. Each column is a private field that the
 * constructor binds to the column description taken from the ColumnAttribute on its matching
 * property. Property setters go through UpdateColumn rather than assigning the field directly.
 * UpdateColumnValues fills every field from a name-to-value dictionary, and GetColumnValues builds
 * the reverse map; both pass on whether the values are in database form. The key is the single
 * DocEntry column, also exposed as Id, and the four primary-key methods agree on that one-column
 * key.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq.Expressions;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Names the table this row type maps to, gives its display name, five flags and
    /// ModificationPermission.Full; the ColumnAttribute on each property below describes the
    /// individual columns of that table.
    /// </summary>
    [TableAttribute("@QUALARO_ATTACHMENTS", "QUALARO.DMS Attachments", true, true, true, true, true, global::QUALARO.DBMS.Link.Table.ModificationPermission.Full)]
    public class ATTACHMENTSRow : ATTACHMENTS, IDocument
    {
            /// <summary>
            /// Backing fields for all 26 columns. Adding or removing a column means changing it in
            /// the same way here, in its property, in the constructor, in UpdateColumnValues and in
            /// GetColumnValues, because each of those lists the fields one by one.
            /// </summary>
            private ValueColumn<string> _s_Canceled;
            private ValueColumn<DateTime> _s_CreateDate;
            private ValueColumn<short> _s_CreateTime;
            private ValueColumn<string> _s_Creator;
            private ValueColumn<string> _s_DataSource;
            private ValueColumn<int> _s_DocEntry;
            private ValueColumn<int> _s_DocNum;
            private ValueColumn<string> _s_Handwrtten;
            private ValueColumn<short> _s_Instance;
            private ValueColumn<int> _s_LogInst;
            private ValueColumn<string> _s_Object;
            private ValueColumn<int> _s_Period;
            private ValueColumn<string> _s_Remark;
            private ValueColumn<string> _s_RequestStatus;
            private ValueColumn<int> _s_Series;
            private ValueColumn<string> _s_Status;
            private ValueColumn<string> _s_Transfered;
            /// <summary>
            /// The fields from _archiveId to _thumbnailId back the user-defined columns, whose
            /// database names carry the U_ prefix in their ColumnAttribute.
            /// </summary>
            private ValueColumn<int> _archiveId;
            private ValueColumn<string> _dictionary;
            private ValueColumn<int> _fileId;
            private ValueColumn<string> _fileName;
            private ValueColumn<string> _language;
            private ValueColumn<int> _thumbnailId;
            private ValueColumn<DateTime> _s_UpdateDate;
            private ValueColumn<short> _s_UpdateTime;
            private ValueColumn<int> _s_UserSign;
        /// <summary>
        /// The first attribute argument is the database column name, so the property S_Canceled
        /// maps to the column "Canceled". The setter hands the new value to UpdateColumn instead of
        /// overwriting the field, leaving the change to the base class.
        /// </summary>
        [ColumnAttribute("Canceled", false, true, OdbcType.NChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            set => UpdateColumn(ref _s_Canceled, value);
        }
        [ColumnAttribute("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }
        [ColumnAttribute("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }
        [ColumnAttribute("Creator", false, true, OdbcType.NChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }
        [ColumnAttribute("DataSource", false, true, OdbcType.NChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }
        /// <summary>
        /// DocEntry is the only column whose first flag is true. It is the column named by
        /// GetPrimaryKeyColumns and the one aliased by Id.
        /// </summary>
        [ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }
        [ColumnAttribute("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<int> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }
        [ColumnAttribute("Handwrtten", false, true, OdbcType.NChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }
        [ColumnAttribute("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<short> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }
        [ColumnAttribute("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }
        [ColumnAttribute("Object", false, true, OdbcType.NChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }
        [ColumnAttribute("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<int> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }
        /// <summary>
        /// Remark is declared as OdbcType.Text with size 1073741823, unlike the fixed-length NChar
        /// columns such as Creator at 8 or Object at 20.
        /// </summary>
        [ColumnAttribute("Remark", false, true, OdbcType.Text, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }
        [ColumnAttribute("RequestStatus", false, true, OdbcType.NChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }
        [ColumnAttribute("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<int> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }
        [ColumnAttribute("Status", false, true, OdbcType.NChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }
        [ColumnAttribute("Transfered", false, true, OdbcType.NChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }
        /// <summary>
        /// User-defined columns drop the U_ prefix in their property names, for example U_ArchiveId
        /// becomes ArchiveId. They also carry an extra string argument that every system column
        /// above leaves null.
        /// </summary>
        [ColumnAttribute("U_ArchiveId", false, true, OdbcType.Int, 4, false, null, "ArchiveId", "2;0;10", 25, false)]
        public ValueColumn<int> ArchiveId
        {
            get => _archiveId;
            set => UpdateColumn(ref _archiveId, value);
        }
        /// <summary>
        /// Dictionary is the only user-defined column stored as OdbcType.Text, with the same
        /// maximum size as Remark.
        /// </summary>
        [ColumnAttribute("U_Dictionary", false, true, OdbcType.Text, 1073741823, false, null, "Dictionary", "1;0;0", 20, false)]
        public ValueColumn<string> Dictionary
        {
            get => _dictionary;
            set => UpdateColumn(ref _dictionary, value);
        }
        /// <summary>
        /// FileId and ThumbnailId are the only non-key columns whose second flag is false; every
        /// other non-key column has it set to true.
        /// </summary>
        [ColumnAttribute("U_FileId", false, false, OdbcType.Int, 4, false, null, "FileId", "2;0;10", 21, false)]
        public ValueColumn<int> FileId
        {
            get => _fileId;
            set => UpdateColumn(ref _fileId, value);
        }
        [ColumnAttribute("U_FileName", false, true, OdbcType.NChar, 254, false, null, "FileName", "0;0;254", 22, false)]
        public ValueColumn<string> FileName
        {
            get => _fileName;
            set => UpdateColumn(ref _fileName, value);
        }
        [ColumnAttribute("U_Language", false, true, OdbcType.NChar, 2, false, null, "Language", "0;0;2", 23, false)]
        public ValueColumn<string> Language
        {
            get => _language;
            set => UpdateColumn(ref _language, value);
        }
        [ColumnAttribute("U_ThumbnailId", false, false, OdbcType.Int, 4, false, null, "ThumbnailId", "2;0;10", 24, false)]
        public ValueColumn<int> ThumbnailId
        {
            get => _thumbnailId;
            set => UpdateColumn(ref _thumbnailId, value);
        }
        /// <summary>
        /// The last three system columns come after the user-defined ones in this list, but their
        /// final numeric argument (14, 15, 9) places them among the system columns.
        /// </summary>
        [ColumnAttribute("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }
        [ColumnAttribute("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }
        [ColumnAttribute("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<int> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }





        /// <summary>
        /// Id is an alias for S_DocEntry. Reads return the same ValueColumn, and writes go through
        /// the S_DocEntry setter and so through UpdateColumn on _s_DocEntry. OverloadColumn links
        /// the alias to that column by name.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id { get => S_DocEntry; set => S_DocEntry = value; }



        /// <summary>
        /// Binds each backing field to its column description, so a new row has every column object
        /// in place before any property, value-sync or key method is used.
        /// </summary>
        public ATTACHMENTSRow()
        {
            // The keys used to index cols are spelled exactly as the property names, including the
            // S_ prefix on the system columns. Renaming a property without changing its key here
            // breaks the lookup for that column.
            var cols = GetPropertyColumns();
            SetColumn(ref _s_Canceled, cols["S_Canceled"]);
            SetColumn(ref _s_CreateDate, cols["S_CreateDate"]);
            SetColumn(ref _s_CreateTime, cols["S_CreateTime"]);
            SetColumn(ref _s_Creator, cols["S_Creator"]);
            SetColumn(ref _s_DataSource, cols["S_DataSource"]);
            SetColumn(ref _s_DocEntry, cols["S_DocEntry"]);
            SetColumn(ref _s_DocNum, cols["S_DocNum"]);
            SetColumn(ref _s_Handwrtten, cols["S_Handwrtten"]);
            SetColumn(ref _s_Instance, cols["S_Instance"]);
            SetColumn(ref _s_LogInst, cols["S_LogInst"]);
            SetColumn(ref _s_Object, cols["S_Object"]);
            SetColumn(ref _s_Period, cols["S_Period"]);
            SetColumn(ref _s_Remark, cols["S_Remark"]);
            SetColumn(ref _s_RequestStatus, cols["S_RequestStatus"]);
            SetColumn(ref _s_Series, cols["S_Series"]);
            SetColumn(ref _s_Status, cols["S_Status"]);
            SetColumn(ref _s_Transfered, cols["S_Transfered"]);
            SetColumn(ref _archiveId, cols["ArchiveId"]);
            SetColumn(ref _dictionary, cols["Dictionary"]);
            SetColumn(ref _fileId, cols["FileId"]);
            SetColumn(ref _fileName, cols["FileName"]);
            SetColumn(ref _language, cols["Language"]);
            SetColumn(ref _thumbnailId, cols["ThumbnailId"]);
            SetColumn(ref _s_UpdateDate, cols["S_UpdateDate"]);
            SetColumn(ref _s_UpdateTime, cols["S_UpdateTime"]);
            SetColumn(ref _s_UserSign, cols["S_UserSign"]);
        }



        /// <summary>
        /// Copies incoming values into every column, one UpdateColumnFromValues call per field. The
        /// valuesAreDbValues flag is passed through unchanged, so the same dictionary can be
        /// treated as raw database values or as application values. The calls follow field order,
        /// not the numeric order in the attributes.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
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
            UpdateColumnFromValues(ref _dictionary, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _language, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _thumbnailId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary each time, with one entry per column as a (Column, value) pair.
        /// AddColumnToDictionary is called once for each of the 26 fields, using the same
        /// valuesAreDbValues flag.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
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
            AddColumnToDictionary(ref _dictionary, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _language, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _thumbnailId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, dict, valuesAreDbValues);
            return dict;
        }


        /// <summary>
        /// Returns a copy typed as ATTACHMENTSRow by delegating to the generic
        /// TableDefinitionBase.Clone, so callers need no cast.
        /// </summary>
        public ATTACHMENTSRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }

        /// <summary>
        /// Returns the database name "DocEntry" rather than the property name S_DocEntry. This
        /// single-element array must stay in step with GetPrimaryKeys, SetPrimaryKeys and
        /// GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { "DocEntry" };
        }

        /// <summary>
        /// Turns the current DocEntry value into text. For example, a row with DocEntry 42 yields {
        /// "42" }.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _s_DocEntry.Value.ToString() };
        }

        /// <summary>
        /// Accepts exactly one key string and writes it into DocEntry, reporting failure as a
        /// Result instead of throwing.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, an empty array or more than one key (for example { "1", "2" }) fails
            // before any column is touched.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // The cast to object selects the UpdateColumn overload that takes an untyped value
                // plus a flag, which differs from the typed call used by the property setters.
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception raised while setting the key becomes a failed Result carrying this
                // message, so callers see a Result rather than an exception.
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1 to match the single DocEntry key returned by GetPrimaryKeyColumns and
        /// required by SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
