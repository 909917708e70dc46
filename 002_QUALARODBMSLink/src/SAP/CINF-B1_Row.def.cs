/*
 * Maps the CINF table to a typed object with five columns, keyed only by Version. The constructor
 * binds each ValueColumn field to the metadata that GetPropertyColumns provides, and setters pass
 * through UpdateColumn. UpdateColumnValues and GetColumnValues move all five values between the
 * fields and name-keyed dictionaries. The key methods work on a single key, the Version number as
 * a string.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("CINF", "Company Info", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CINFRow : CINF
    {
        #region Fields
        /// <summary>
        /// Every field must appear in its property, the constructor, UpdateColumnValues and
        /// GetColumnValues. All four lists below are kept in the same alphabetical order.
        /// </summary>
        private ValueColumn<string> _compnyName;
        private ValueColumn<bool> _doFilter;
        private ValueColumn<string> _installNo;
        private ValueColumn<string> _lawsSet;
        private ValueColumn<int> _version;
        #endregion

        #region Properties
        [Column("CompnyName", false, true, OdbcType.NVarChar, 100, true, null, "Company Name", null, 1, false)]
        public ValueColumn<string> CompnyName
        {
            get
            { 
                return _compnyName; 
            }
            set
            { 
                this.UpdateColumn(ref _compnyName, value);
            }
        }

        /// <summary>
        /// A bool backed by a one-character NVarChar with default "N", the same pattern as
        /// QUALARO_HasBasePrice in CIN1.
        /// </summary>
        [Column("DoFilter", false, true, OdbcType.NVarChar, 1, true, "N", "Data Ownership Indication", null, 129, false)]
        [YesNo]
        public ValueColumn<bool> DoFilter
        {
            get
            { 
                return _doFilter; 
            }
            set
            { 
                this.UpdateColumn(ref _doFilter, value);
            }
        }

        [Column("InstallNo", false, true, OdbcType.NVarChar, 30, true, null, "Installation Number", null, 173, false)]
        public ValueColumn<string> InstallNo
        {
            get
            { 
                return _installNo; 
            }
            set
            { 
                this.UpdateColumn(ref _installNo, value);
            }
        }

        [Column("LawsSet", false, true, OdbcType.NVarChar, 3, true, null, "Laws Set", null, 11, false)]
        public ValueColumn<string> LawsSet
        {
            get
            { 
                return _lawsSet; 
            }
            set
            { 
                this.UpdateColumn(ref _lawsSet, value);
            }
        }

        /// <summary>
        /// Version is the only column here whose second attribute argument is true, and it is the
        /// sole key returned by GetPrimaryKeyColumns.
        /// </summary>
        [Column("Version", true, false, OdbcType.Int, 4, true, null, "Version", null, 0, false)]
        public ValueColumn<int> Version
        {
            get
            { 
                return _version; 
            }
            set
            { 
                this.UpdateColumn(ref _version, value);
            }
        }


        #endregion

        #region Constructors

        public CINFRow()
        {
            // Entries are found by property name via nameof, so each dictionary key must match a
            // property name exactly.
            var columns = GetPropertyColumns();
            SetColumn(ref _compnyName, columns[nameof(CompnyName)]);
            SetColumn(ref _doFilter, columns[nameof(DoFilter)]);
            SetColumn(ref _installNo, columns[nameof(InstallNo)]);
            SetColumn(ref _lawsSet, columns[nameof(LawsSet)]);
            SetColumn(ref _version, columns[nameof(Version)]);
        }
#endregion

        #region Base Table Implementation


        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _compnyName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _doFilter, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _installNo, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lawsSet, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _version, values, valuesAreDbValues);
        }

        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            // Each call fills a new dictionary with the five columns in field order.
            var values = new Dictionary<string, ValueTuple<Column, object>>();
            AddColumnToDictionary(ref _compnyName, values, valuesAreDbValues);
            AddColumnToDictionary(ref _doFilter, values, valuesAreDbValues);
            AddColumnToDictionary(ref _installNo, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lawsSet, values, valuesAreDbValues);
            AddColumnToDictionary(ref _version, values, valuesAreDbValues);
            return values;
        }

        public CINFRow Clone()
        {
            return Clone(this);
        }
        #endregion

        #region Table Definition Implementation

        public override string[] GetPrimaryKeyColumns()
        {
            // Uses CINF.Version because the unqualified name here is the Version property, which
            // hides the base constant.
            return new string[]
            {
                CINF.Version
            };
        }

        public override string[] GetPrimaryKeys()
        {
            // Returns a one-element array; a Version of 5 gives {"5"}.
            return new string[]
            {
                _version.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Only a single key is accepted; null, empty or longer arrays fail without changing
            // the row.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The string is handed to UpdateColumn for the int column. Any exception it throws
                // is turned into a failed Result instead of escaping.
                UpdateColumn(ref _version, keys[0], false);
            }
            catch (Exception Exception)
            {
                return Exception.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Matches the single key that the methods above use.
            return 1;
        }
        #endregion
    }
}
