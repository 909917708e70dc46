/*
 * Represents one row of the @QUALARO_INSTALLPACKAGE table: a code, two date columns each paired
 * with a separate small-integer time column, an Installed value held as text, a version, and the
 * SAP and Windows user names. Each column lives in a ValueColumn wrapper. The constructor binds
 * each wrapper to metadata from its property's Column attribute, UpdateColumnValues fills the
 * wrappers from a dictionary, and GetColumnValues reads them back into a new dictionary. Code is
 * the only key and Name mirrors it: the Code setter and SetPrimaryKeys write both, and the Name
 * setter throws.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Data;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    [Table("@QUALARO_INSTALLPACKAGE", "QUALARO.DMS Installation Package", true, true, true, true, false, Table.ModificationPermission.Full)]
    public class INSTALLPACKAGERow : INSTALLPACKAGE, INoObject
    {
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<DateTime> _date;
        private ValueColumn<DateTime> _installationDate;
        /// <summary>
        /// Held as a 16-bit short (SmallInt) beside _installationDate rather than inside a
        /// DateTime, so the installation date and time are two separate values to read and write.
        /// </summary>
        private ValueColumn<short> _installationTime;
        /// <summary>
        /// Stored as text of up to 254 characters, not as a bool.
        /// </summary>
        private ValueColumn<string> _installed;
        private ValueColumn<string> _sapUserCode;
        private ValueColumn<short> _time;
        private ValueColumn<string> _version;
        private ValueColumn<string> _windowsUserName;

        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code")]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Setting Code also sets Name to the same value, which keeps Name equal to Code.
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Any assignment throws. Set Code instead, which carries the value into Name.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }

        [Column("U_Date", false, true, OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 4)]
        public ValueColumn<DateTime> Date
        {
            get => _date;
            set => UpdateColumn(ref _date, value);
        }

        [Column("U_InstallationDate", false, true, OdbcType.DateTime, 16, false, null, "InstallationDate", "3;0;8", 6)]
        public ValueColumn<DateTime> InstallationDate
        {
            get => _installationDate;
            set => UpdateColumn(ref _installationDate, value);
        }

        [Column("U_InstallationTime", false, true, OdbcType.SmallInt, 2, false, null, "InstallationTime", "3;84;6", 7)]
        public ValueColumn<short> InstallationTime
        {
            get => _installationTime;
            set => UpdateColumn(ref _installationTime, value);
        }

        [Column("U_Installed", false, true, OdbcType.NVarChar, 254, false, null, "Installed", "0;0;254", 10)]
        public ValueColumn<string> Installed
        {
            get => _installed;
            set => UpdateColumn(ref _installed, value);
        }

        [Column("U_SapUserCode", false, true, OdbcType.NVarChar, 25, false, null, "SapUserCode", "0;0;25", 8)]
        public ValueColumn<string> SapUserCode
        {
            get => _sapUserCode;
            set => UpdateColumn(ref _sapUserCode, value);
        }

        [Column("U_Time", false, true, OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 5)]
        public ValueColumn<short> Time
        {
            get => _time;
            set => UpdateColumn(ref _time, value);
        }

        [Column("U_Version", false, true, OdbcType.NVarChar, 254, false, null, "Version", "0;0;254", 3)]
        public ValueColumn<string> Version
        {
            get => _version;
            set => UpdateColumn(ref _version, value);
        }

        [Column("U_WindowsUserName", false, true, OdbcType.NVarChar, 254, false, null, "WindowsUserName", "0;0;254", 9)]
        public ValueColumn<string> WindowsUserName
        {
            get => _windowsUserName;
            set => UpdateColumn(ref _windowsUserName, value);
        }

        public INSTALLPACKAGERow()
        {
            // Each of the ten fields is bound here to the column found under its property name. A
            // field added to the class needs an entry here, in UpdateColumnValues and in
            // GetColumnValues.
            var _columns = GetPropertyColumns();
            SetColumn(ref _s_Code, _columns["S_Code"]);
            SetColumn(ref _s_Name, _columns["S_Name"]);
            SetColumn(ref _date, _columns["Date"]);
            SetColumn(ref _installationDate, _columns["InstallationDate"]);
            SetColumn(ref _installationTime, _columns["InstallationTime"]);
            SetColumn(ref _installed, _columns["Installed"]);
            SetColumn(ref _sapUserCode, _columns["SapUserCode"]);
            SetColumn(ref _time, _columns["Time"]);
            SetColumn(ref _version, _columns["Version"]);
            SetColumn(ref _windowsUserName, _columns["WindowsUserName"]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Loads all ten columns from the dictionary, Name included. A loaded Name is therefore
            // taken as given rather than copied from Code.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _installationDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _installationTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _installed, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapUserCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _version, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _windowsUserName, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // Returns a fresh dictionary on each call, with one entry for each of the ten columns
            // added below.
            var result = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _date, result, valuesAreDbValues);
            AddColumnToDictionary(ref _installationDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _installationTime, result, valuesAreDbValues);
            AddColumnToDictionary(ref _installed, result, valuesAreDbValues);
            AddColumnToDictionary(ref _sapUserCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _time, result, valuesAreDbValues);
            AddColumnToDictionary(ref _version, result, valuesAreDbValues);
            AddColumnToDictionary(ref _windowsUserName, result, valuesAreDbValues);
            return result;
        }

        /// <summary>
        /// Hides the base Clone with a version typed as INSTALLPACKAGERow, so callers get the row
        /// type without casting.
        /// </summary>
        public new INSTALLPACKAGERow Clone() => Clone<INSTALLPACKAGERow>(this);

        public override string[] GetPrimaryKeyColumns()
        {
            // Names the single key column through the inherited S_Code constant, "Code", in line
            // with GetPrimaryKeys and GetPrimaryKeyCount.
            return new[] { INSTALLPACKAGE.S_Code };
        }
        
        public override string[] GetPrimaryKeys()
        {
            // Returns the Code value as it is, since it is already a string. PACKAGEDATARow, by
            // contrast, has to format its int LineId.
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, or any length other than one, fails before anything is written. For
            // example, SetPrimaryKeys() with no arguments returns a failure.
            if (keys is null || keys.Length != 1) return Result.Fail($"Invalid set of keys");
            try
            {
                // Code and Name receive the same key. If either update throws, the exception
                // becomes a failed Result carrying "Unable to set all keys".
                UpdateColumn(ref _s_Code, (object)keys[0], false);
                UpdateColumn(ref _s_Name, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;

        }

        /// <summary>
        /// Must stay equal to the length of the arrays from GetPrimaryKeyColumns and
        /// GetPrimaryKeys, and to the count that SetPrimaryKeys accepts.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
        public bool UsesCodeAsName() => true;
    }
}
