/*
 * Defines a log table: ADRLOG holds its table name and column name constants, and ADRLOGRow holds
 * one row with a ValueColumn field per column, each described by a Column attribute giving type,
 * size and metadata. The constructor binds every field to its Column description.
 * UpdateColumnValues and GetColumnValues move all nine columns in and out as dictionaries, either
 * as database values or not. Code is the single primary key, and Name is kept identical to it: the
 * Code setter and SetPrimaryKeys write both, and setting Name directly throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using static QUALARO.Globals.Utility.ResultExtensions;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// Holds only constants and a protected constructor, so it can be used for column names without
    /// a row instance.
    /// </summary>
    public abstract class ADRLOG : TableDefinitionBase
    {
        /// <summary>
        /// The Table attribute on ADRLOGRow repeats this literal instead of referencing it, so both
        /// must be changed together.
        /// </summary>
        public const string TableName = "@QUALARO_ADRLOG";

        #region Columns

        public const string S_Code = "Code";

        public const string S_Name = "Name";

        public const string ArchiveId = "U_ArchiveId";

        public const string Date = "U_Date";

        public const string Errorlog = "U_Errorlog";

        public const string FileId = "U_FileId";

        public const string Log = "U_Log";

        public const string Time = "U_Time";

        public const string Warninglog = "U_Warninglog";

        #endregion Columns


        #region Constructors

        // No-argument constructor for sub-classes
        protected ADRLOG() { }


        #endregion Constructors
    }

    [Table("@QUALARO_ADRLOG", "QUALARO.DMS ADR Invoice Logs", true, canSelect: true, canUpdate: true, canDelete: true)]
    public class ADRLOGRow : ADRLOG, INoObject
    {

        #region Base columns

        private ValueColumn<string> _s_Code;
        /// <summary>
        /// The setter writes the value into both Code and Name, which keeps the rule that Name
        /// equals Code.
        /// </summary>
        [Column("Code", true, false, OdbcType.NVarChar, 50, description: "Code")]
        public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); } }

        private ValueColumn<string> _s_Name;
        /// <summary>
        /// The setter always throws. Name can change only through the Code setter, SetPrimaryKeys
        /// or UpdateColumnValues.
        /// </summary>
        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name { get { return _s_Name; } set { throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); } }
        #endregion

        #region User fields

        private ValueColumn<int> _archiveId;
        [Column("U_ArchiveId", false, true, OdbcType.Int, 4, description: "ArchiveId", b1MetaData: "2;0;11", weight: 4)]
        public ValueColumn<int> ArchiveId { get { return _archiveId; } set { UpdateColumn(ref _archiveId, value); } }

        private ValueColumn<DateTime> _date;
        [Column("U_Date", false, true, OdbcType.DateTime, 16, description: "Date", b1MetaData: "3;0;8", weight: 2)]
        public ValueColumn<DateTime> Date { get { return _date; } set { UpdateColumn(ref _date, value); } }

        private ValueColumn<string> _errorlog;
        /// <summary>
        /// 1073741823 (2^30 - 1) is the largest length an ntext column can declare. The Log and
        /// Warninglog columns use the same size.
        /// </summary>
        [Column("U_Errorlog", false, true, OdbcType.NText, 1073741823, description: "Errorlog", b1MetaData: "1;0;0", weight: 7)]
        public ValueColumn<string> Errorlog { get { return _errorlog; } set { UpdateColumn(ref _errorlog, value); } }

        private ValueColumn<int> _fileId;
        [Column("U_FileId", false, true, OdbcType.Int, 4, description: "FileId", b1MetaData: "2;0;11", weight: 8)]
        public ValueColumn<int> FileId { get { return _fileId; } set { UpdateColumn(ref _fileId, value); } }

        private ValueColumn<string> _log;
        [Column("U_Log", false, true, OdbcType.NText, 1073741823, description: "Log", b1MetaData: "1;0;0", weight: 5)]
        public ValueColumn<string> Log { get { return _log; } set { UpdateColumn(ref _log, value); } }

        private ValueColumn<Int16> _time;
        /// <summary>
        /// Time is stored as a 16-bit SmallInt rather than a DateTime, separately from the Date
        /// column.
        /// </summary>
        [Column("U_Time", false, true, OdbcType.SmallInt, 2, description: "Time", b1MetaData: "3;84;6", weight: 3)]
        public ValueColumn<Int16> Time { get { return _time; } set { UpdateColumn(ref _time, value); } }

        private ValueColumn<string> _warninglog;
        [Column("U_Warninglog", false, true, OdbcType.NText, 1073741823, description: "Warninglog", b1MetaData: "1;0;0", weight: 6)]
        public ValueColumn<string> Warninglog { get { return _warninglog; } set { UpdateColumn(ref _warninglog, value); } }
        #endregion

        #region Constructors

        public ADRLOGRow()
        {
            // The dictionary is keyed by property name, such as "S_Code", not by column name, such
            // as "Code". If a property is renamed, its key string below must change too, or this
            // indexer throws KeyNotFoundException.
            ReadOnlyDictionary<string, Column> props = GetPropertyColumns();

            SetColumn(ref _s_Code, props["S_Code"]);
            SetColumn(ref _s_Name, props["S_Name"]);
            SetColumn(ref _archiveId, props["ArchiveId"]);
            SetColumn(ref _date, props["Date"]);
            SetColumn(ref _errorlog, props["Errorlog"]);
            SetColumn(ref _fileId, props["FileId"]);
            SetColumn(ref _log, props["Log"]);
            SetColumn(ref _time, props["Time"]);
            SetColumn(ref _warninglog, props["Warninglog"]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Unlike the Code setter, this path fills Name from its own entry in values rather
            // than copying it from Code.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _archiveId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _errorlog, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _log, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _warninglog, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, so callers can change it without affecting
            // the row.
            Dictionary<string, (Column column, object value)> dict = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _date, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _errorlog, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _log, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _time, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _warninglog, dict, valuesAreDbValues);
            return dict;
        }

        public ADRLOGRow Clone()
        {
            // Delegates to the base generic Clone so that the copy is typed as ADRLOGRow.
            return Clone<ADRLOGRow>(this);
        }

        #region IRow interface implementation 
        public override string[] GetPrimaryKeyColumns()
        {
            // Returns the column name "Code", not the property name, alongside the values from
            // GetPrimaryKeys.
            return new string[] { ADRLOG.S_Code }; 
        }

        public override string[] GetPrimaryKeys()
        {
            // Returns the current value of Code, in the same position as its column name in
            // GetPrimaryKeyColumns.
            return new string[] { _s_Code.Value }; 
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. For example, passing two keys returns a failure without
            // touching any column.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // Code is written before Name. If the Name update throws, Code may already hold
                // the new key even though a failure is returned.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);
            }
            catch (Exception e)
            {
                // The exception is turned into a failed Result instead of propagating to the
                // caller.
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Must stay in step with the one-element arrays returned above.
            return 1;
        }

        #endregion 

        #endregion Constructors

        #region "Non-Versioned"

        /// <summary>
        /// Always true, matching the rule that every write to Code also writes Name.
        /// </summary>
        public bool UsesCodeAsName() { return true; }
        #endregion
    }
}
