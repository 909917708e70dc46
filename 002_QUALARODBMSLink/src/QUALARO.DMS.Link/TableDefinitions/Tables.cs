/*
 * Maps two database tables onto C# types: ARCHIVERow is a typed row for "@QUALARO_ARCHIVE", and
 * ATTACHMENTS holds only column-name constants for "@QUALARO_ATTACHMENTS". In ARCHIVERow, each
 * column lives in a private ValueColumn<T> field. The constructor binds every field to its column
 * metadata. Public properties read the field directly and write through UpdateColumn.
 * UpdateColumnValues and GetColumnValues walk the same 34 fields in the same order, loading values
 * from a name-keyed dictionary or exporting them to one. The primary key is the single DocEntry
 * column, also reachable through the Id overload, and the base-class CreationDate, UpdateDate and
 * related members are redirected onto the S_ columns.
 */
#pragma warning disable CS0162 // Unreachable code
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    #region Tables
    [Table("@QUALARO_ARCHIVE", "QUALARO.DMS Archive", true, true, true, true, true, QUALARO.DBMS.Link.Table.ModificationPermission.Full)]
    public class ARCHIVERow : ARCHIVE, IDocument
    {
        /// <summary>
        /// Binds each of the 34 backing fields before any property can be used. The map returned by
        /// GetPropertyColumns is indexed by property name (S_Canceled, ArchiveTypeId), not by
        /// database column name (Canceled, U_ArchiveTypeId). Each string key here must therefore
        /// change together with its property name. A new column needs a field, a property, a
        /// SetColumn line here, and matching lines in UpdateColumnValues and GetColumnValues.
        /// </summary>
        public ARCHIVERow()
        {
            // l is read once and then only indexed, so all columns are looked up from a single
            // call.
            var l = GetPropertyColumns();
            SetColumn(ref _s_Canceled, l["S_Canceled"]);
            SetColumn(ref _s_CreateDate, l["S_CreateDate"]);
            SetColumn(ref _s_CreateTime, l["S_CreateTime"]);
            SetColumn(ref _s_Creator, l["S_Creator"]);
            SetColumn(ref _s_DataSource, l["S_DataSource"]);
            SetColumn(ref _s_DocEntry, l["S_DocEntry"]);
            SetColumn(ref _s_DocNum, l["S_DocNum"]);
            SetColumn(ref _s_Handwrtten, l["S_Handwrtten"]);
            SetColumn(ref _s_Instance, l["S_Instance"]);
            SetColumn(ref _s_LogInst, l["S_LogInst"]);
            SetColumn(ref _s_Object, l["S_Object"]);
            SetColumn(ref _s_Period, l["S_Period"]);
            SetColumn(ref _s_Remark, l["S_Remark"]);
            SetColumn(ref _s_RequestStatus, l["S_RequestStatus"]);
            SetColumn(ref _s_Series, l["S_Series"]);
            SetColumn(ref _s_Status, l["S_Status"]);
            SetColumn(ref _s_Transfered, l["S_Transfered"]);
            SetColumn(ref _archiveTypeId, l["ArchiveTypeId"]);
            SetColumn(ref _categoryId, l["CategoryId"]);
            SetColumn(ref _dictionary, l["Dictionary"]);
            SetColumn(ref _fileId, l["FileId"]);
            SetColumn(ref _fileName, l["FileName"]);
            SetColumn(ref _language, l["Language"]);
            SetColumn(ref _moduleType, l["ModuleType"]);
            SetColumn(ref _pdfType, l["PdfType"]);
            SetColumn(ref _qmEndDate, l["QmEndDate"]);
            SetColumn(ref _qmReminderDays, l["QmReminderDays"]);
            SetColumn(ref _qmReminderRelevant, l["QmReminderRelevant"]);
            SetColumn(ref _qmStartDate, l["QmStartDate"]);
            SetColumn(ref _reference, l["Reference"]);
            SetColumn(ref _thumbnailId, l["ThumbnailId"]);
            SetColumn(ref _s_UpdateDate, l["S_UpdateDate"]);
            SetColumn(ref _s_UpdateTime, l["S_UpdateTime"]);
            SetColumn(ref _s_UserSign, l["S_UserSign"]);
        }

        //OverloadColumns
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.

        [OverloadColumn(nameof(S_CreateDate))]
        public new ValueColumn<DateTime> CreationDate { get => S_CreateDate; set { S_CreateDate = value; CreationTime = (short)(S_CreateDate.Value.Hour * 100 + S_CreateDate.Value.Minute); } }
        /// <summary>
        /// CreationDate's setter stores the date in S_CreateDate and then derives CreationTime from
        /// it as hour times 100 plus minute. Seconds are dropped, so 14:35:59 becomes 1435 and
        /// 00:07 becomes 7. The largest possible result, 2359, fits in a short. Writing
        /// S_CreateDate directly skips this step and leaves S_CreateTime unchanged.
        /// </summary>
        [OverloadColumn(nameof(S_CreateTime))]
        public new ValueColumn<short> CreationTime { get => S_CreateTime; set => S_CreateTime = value; }
        /// <summary>
        /// Id is a second name for S_DocEntry. Reading or writing either one touches the same
        /// _s_DocEntry field, which is also the field that the primary-key methods read and set.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public new ValueColumn<int> Id { get => S_DocEntry; set => S_DocEntry = value; }
        /// <summary>
        /// UpdateDate follows the same pattern as CreationDate: it sets S_UpdateDate and then
        /// rewrites UpdateTime as hour times 100 plus minute. For example, 09:05 gives 905. Setting
        /// S_UpdateDate directly does not refresh S_UpdateTime.
        /// </summary>
        [OverloadColumn(nameof(S_UpdateDate))]
        public new ValueColumn<DateTime> UpdateDate { get => S_UpdateDate; set { S_UpdateDate = value; UpdateTime = (short)(S_UpdateDate.Value.Hour * 100 + S_UpdateDate.Value.Minute); } }
        /// <summary>
        /// UpdateTime is a plain alias for S_UpdateTime. It is only recomputed when UpdateDate is
        /// assigned.
        /// </summary>
        [OverloadColumn(nameof(S_UpdateTime))]
        public new ValueColumn<short> UpdateTime { get => S_UpdateTime; set => S_UpdateTime = value; }
        /// <summary>
        /// Properties with the S_ prefix map to unprefixed column names such as Canceled, while the
        /// other properties map to U_-prefixed names. Every setter passes its backing field by ref
        /// to UpdateColumn, so the base class can replace the stored ValueColumn instead of only
        /// changing its value.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public ValueColumn<string> S_Canceled { get => _s_Canceled; set => UpdateColumn(ref _s_Canceled, value); }
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public ValueColumn<DateTime> S_CreateDate { get => _s_CreateDate; set => UpdateColumn(ref _s_CreateDate, value); }
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public ValueColumn<short> S_CreateTime { get => _s_CreateTime; set => UpdateColumn(ref _s_CreateTime, value); }
        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public ValueColumn<string> S_Creator { get => _s_Creator; set => UpdateColumn(ref _s_Creator, value); }
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public ValueColumn<string> S_DataSource { get => _s_DataSource; set => UpdateColumn(ref _s_DataSource, value); }
        /// <summary>
        /// DocEntry is the column that GetPrimaryKeyColumns names. Its two boolean flags are the
        /// reverse of the flags on most other columns here.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public ValueColumn<int> S_DocEntry { get => _s_DocEntry; set => UpdateColumn(ref _s_DocEntry, value); }
        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public ValueColumn<int> S_DocNum { get => _s_DocNum; set => UpdateColumn(ref _s_DocNum, value); }
        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public ValueColumn<string> S_Handwrtten { get => _s_Handwrtten; set => UpdateColumn(ref _s_Handwrtten, value); }
        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public ValueColumn<short> S_Instance { get => _s_Instance; set => UpdateColumn(ref _s_Instance, value); }
        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public ValueColumn<int> S_LogInst { get => _s_LogInst; set => UpdateColumn(ref _s_LogInst, value); }
        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public ValueColumn<string> S_Object { get => _s_Object; set => UpdateColumn(ref _s_Object, value); }
        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public ValueColumn<int> S_Period { get => _s_Period; set => UpdateColumn(ref _s_Period, value); }
        /// <summary>
        /// The size 1073741823 (2^30 − 1) is the largest character length of an NText column.
        /// Remark, Dictionary and Reference are the only columns here that use it.
        /// </summary>
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public ValueColumn<string> S_Remark { get => _s_Remark; set => UpdateColumn(ref _s_Remark, value); }
        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public ValueColumn<string> S_RequestStatus { get => _s_RequestStatus; set => UpdateColumn(ref _s_RequestStatus, value); }
        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public ValueColumn<int> S_Series { get => _s_Series; set => UpdateColumn(ref _s_Series, value); }
        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public ValueColumn<string> S_Status { get => _s_Status; set => UpdateColumn(ref _s_Status, value); }
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public ValueColumn<string> S_Transfered { get => _s_Transfered; set => UpdateColumn(ref _s_Transfered, value); }
        [Column("U_ArchiveTypeId", false, true, OdbcType.Int, 4, false, null, "ArchiveTypeId", "2;0;10", 20, false)]
        public ValueColumn<int> ArchiveTypeId { get => _archiveTypeId; set => UpdateColumn(ref _archiveTypeId, value); }
        [Column("U_CategoryId", false, true, OdbcType.Int, 4, false, null, "CategoryId", "2;0;10", 33, false)]
        public ValueColumn<int> CategoryId { get => _categoryId; set => UpdateColumn(ref _categoryId, value); }
        [Column("U_Dictionary", false, true, OdbcType.NText, 1073741823, false, null, "Dictionary", "1;0;0", 21, false)]
        public ValueColumn<string> Dictionary { get => _dictionary; set => UpdateColumn(ref _dictionary, value); }
        [Column("U_FileId", false, false, OdbcType.Int, 4, false, null, "FileId", "2;0;10", 23, false)]
        public ValueColumn<int> FileId { get => _fileId; set => UpdateColumn(ref _fileId, value); }
        [Column("U_FileName", false, true, OdbcType.NVarChar, 254, false, null, "FileName", "0;0;254", 24, false)]
        public ValueColumn<string> FileName { get => _fileName; set => UpdateColumn(ref _fileName, value); }
        [Column("U_Language", false, true, OdbcType.NVarChar, 2, false, null, "Language", "0;0;2", 25, false)]
        public ValueColumn<string> Language { get => _language; set => UpdateColumn(ref _language, value); }
        /// <summary>
        /// ModuleType is the only column here that passes a non-null string ("0") in the seventh
        /// attribute argument. Its description, "Module Type", contains a space, unlike the name
        /// ModuleType.
        /// </summary>
        [Column("U_ModuleType", false, false, OdbcType.Int, 4, false, "0", "Module Type", "2;0;10", 34, false)]
        public ValueColumn<int> ModuleType { get => _moduleType; set => UpdateColumn(ref _moduleType, value); }
        [Column("U_PdfType", false, true, OdbcType.Int, 4, false, null, "PdfType", "2;0;10", 26, false)]
        public ValueColumn<int> PdfType { get => _pdfType; set => UpdateColumn(ref _pdfType, value); }
        /// <summary>
        /// QmEndDate and QmStartDate are stored as NVarChar of length 10 and exposed as
        /// ValueColumn&lt;string&gt;, not DateTime. Any date parsing or formatting is left to the
        /// code that reads or writes them.
        /// </summary>
        [Column("U_QmEndDate", false, true, OdbcType.NVarChar, 10, false, null, "QmEndDate", "0;0;10", 27, false)]
        public ValueColumn<string> QmEndDate { get => _qmEndDate; set => UpdateColumn(ref _qmEndDate, value); }
        [Column("U_QmReminderDays", false, true, OdbcType.Int, 4, false, null, "QmReminderDays", "2;0;10", 28, false)]
        public ValueColumn<int> QmReminderDays { get => _qmReminderDays; set => UpdateColumn(ref _qmReminderDays, value); }
        [Column("U_QmReminderRelevant", false, true, OdbcType.NVarChar, 1, false, null, "QmReminderRelevant", "0;0;1", 29, false)]
        public ValueColumn<string> QmReminderRelevant { get => _qmReminderRelevant; set => UpdateColumn(ref _qmReminderRelevant, value); }
        [Column("U_QmStartDate", false, true, OdbcType.NVarChar, 10, false, null, "QmStartDate", "0;0;10", 30, false)]
        public ValueColumn<string> QmStartDate { get => _qmStartDate; set => UpdateColumn(ref _qmStartDate, value); }
        [Column("U_Reference", false, true, OdbcType.NText, 1073741823, false, null, "Reference", "1;0;0", 31, false)]
        public ValueColumn<string> Reference { get => _reference; set => UpdateColumn(ref _reference, value); }
        [Column("U_ThumbnailId", false, false, OdbcType.Int, 4, false, null, "ThumbnailId", "2;0;10", 32, false)]
        public ValueColumn<int> ThumbnailId { get => _thumbnailId; set => UpdateColumn(ref _thumbnailId, value); }
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate { get => _s_UpdateDate; set => UpdateColumn(ref _s_UpdateDate, value); }
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public ValueColumn<short> S_UpdateTime { get => _s_UpdateTime; set => UpdateColumn(ref _s_UpdateTime, value); }
        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public ValueColumn<int> S_UserSign { get => _s_UserSign; set => UpdateColumn(ref _s_UserSign, value); }

#pragma warning restore CS8618

        /// <summary>
        /// These backing fields are the only storage for the row's values. Properties, the
        /// constructor and the bulk load and export methods all reach them by ref, so a field
        /// missing from any one of those places is silently left out of that path.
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
        private ValueColumn<int> _archiveTypeId;
        private ValueColumn<int> _categoryId;
        private ValueColumn<string> _dictionary;
        private ValueColumn<int> _fileId;
        private ValueColumn<string> _fileName;
        private ValueColumn<string> _language;
        private ValueColumn<int> _moduleType;
        private ValueColumn<int> _pdfType;
        private ValueColumn<string> _qmEndDate;
        private ValueColumn<int> _qmReminderDays;
        private ValueColumn<string> _qmReminderRelevant;
        private ValueColumn<string> _qmStartDate;
        private ValueColumn<string> _reference;
        private ValueColumn<int> _thumbnailId;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<short> _s_UpdateTime;
        private ValueColumn<int> _s_UserSign;

        /// <summary>
        /// Pushes values from a dictionary into every column, passing valuesAreDbValues unchanged
        /// to each call. The order of the calls matches the field list. A column left out here
        /// would not be refreshed by this method, even though the constructor and GetColumnValues
        /// still handle it.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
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
            UpdateColumnFromValues(ref _archiveTypeId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _categoryId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dictionary, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _language, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _moduleType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _pdfType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qmEndDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qmReminderDays, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qmReminderRelevant, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qmStartDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _reference, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _thumbnailId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, pairing each column's metadata with its current
        /// value. The valuesAreDbValues flag is forwarded to each AddColumnToDictionary call. The
        /// calls use the same order and field set as UpdateColumnValues, so load and export stay
        /// symmetric.
        /// </summary>
        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            // valueList starts empty and is filled in field order. The caller owns the returned
            // instance.
            Dictionary<string, (Column column, object? value)> valueList = new();
            AddColumnToDictionary(ref _s_Canceled, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveTypeId, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _categoryId, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _dictionary, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _fileId, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _fileName, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _language, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _moduleType, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _pdfType, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _qmEndDate, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _qmReminderDays, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _qmReminderRelevant, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _qmStartDate, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _reference, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _thumbnailId, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, valueList, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, valueList, valuesAreDbValues);
            return valueList;
        }

        /// <summary>
        /// Hides the base Clone with a version typed as ARCHIVERow. The copy is made by the generic
        /// TableDefinitionBase.Clone helper, so callers need no cast.
        /// </summary>
        public new ARCHIVERow Clone() => TableDefinitionBase.Clone<ARCHIVERow>(this);

        /// <summary>
        /// Returns the database column name (DocEntry), not the property name (S_DocEntry). There
        /// is one entry, which matches GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { "DocEntry" };
        }

        /// <summary>
        /// Formats the current DocEntry value with ToString, so 42 becomes "42". The null-forgiving
        /// operators only silence compiler warnings. If _s_DocEntry is null, this line throws
        /// NullReferenceException rather than returning an empty array.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _s_DocEntry!.Value.ToString()! };
        }

        /// <summary>
        /// Accepts exactly one key. A null array, an empty array or two keys all return a failed
        /// Result without touching the row. A single string is handed to UpdateColumn for
        /// conversion to the int column.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");

            try
            {
                // The cast to object selects the UpdateColumn overload that takes an untyped value
                // plus a flag, rather than the one that takes a ValueColumn<int>. Conversion of
                // the string, for example "42", happens inside that call.
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception from the conversion, such as a non-numeric key like "abc", is
                // turned into a failed Result. SetPrimaryKeys reports failure through its return
                // value instead of throwing.
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Stays at 1 because the table has only DocEntry as its key. The arrays from
        /// GetPrimaryKeyColumns and GetPrimaryKeys each hold one element.
        /// </summary>
        public override int GetPrimaryKeyCount() { return 1; }
    }
    public abstract class ATTACHMENTS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ATTACHMENTS";
        /// <summary>
        /// Each S_ constant's value is the database column name without the prefix. For example,
        /// S_Canceled is "Canceled", which matches the names used in the archive row's Column
        /// attributes.
        /// </summary>
        public const string S_Canceled = "Canceled";
        public const string S_CreateDate = "CreateDate";
        public const string S_CreateTime = "CreateTime";
        public const string S_Creator = "Creator";
        public const string S_DataSource = "DataSource";
        public const string S_DocEntry = "DocEntry";
        public const string S_DocNum = "DocNum";
        public const string S_Handwrtten = "Handwrtten";
        public const string S_Instance = "Instance";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";
        public const string S_Period = "Period";
        public const string S_Remark = "Remark";
        public const string S_RequestStatus = "RequestStatus";
        public const string S_Series = "Series";
        public const string S_Status = "Status";
        public const string S_Transfered = "Transfered";
        /// <summary>
        /// These constants include the U_ prefix in their values. Their names drop it, so ArchiveId
        /// holds "U_ArchiveId".
        /// </summary>
        public const string ArchiveId = "U_ArchiveId";
        public const string Dictionary = "U_Dictionary";
        public const string FileId = "U_FileId";
        public const string FileName = "U_FileName";
        public const string Language = "U_Language";
        public const string ThumbnailId = "U_ThumbnailId";
        /// <summary>
        /// The update, time and user-sign constants follow the same unprefixed S_ pattern as the
        /// earlier system columns.
        /// </summary>
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";
        /// <summary>
        /// Id has the same value as S_DocEntry. Both refer to the DocEntry key column, the same
        /// pairing that ARCHIVERow makes between its Id and S_DocEntry properties.
        /// </summary>
        public const string Id = "DocEntry";
    }
    #endregion Tables
}
#pragma warning restore CS0162 // Unreachable code
