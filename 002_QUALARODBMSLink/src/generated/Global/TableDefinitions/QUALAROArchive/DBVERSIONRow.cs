/*
 * Maps one row of the database-version table to a typed object with twenty-one columns. Each
 * column has a private ValueColumn field, a public property carrying its Column metadata, and one
 * line in each of three lists: the constructor, UpdateColumnValues and GetColumnValues. The
 * constructor fetches the property-to-column map once and binds every field with SetColumn. Reads
 * return the field directly, while writes, bulk loads and bulk exports all go through base-class
 * helpers that take the field by reference. DocEntry is the single primary key, and three alias
 * properties forward to existing columns instead of adding new ones.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Binds the class to the table named here and implements IDocument; the members inherited from
    /// DBVERSION are hidden by the new properties below.
    /// </summary>
    [Table("@QUALARO_DBVERSION", "QUALARO.DMS QUALARO Database Version", true, true , false, false , true , Table.ModificationPermission.Full)]
    public class DBVERSIONRow : DBVERSION, IDocument 
    {
        
        /// <summary>
        /// Each field holds one column's ValueColumn. The constructor binds it through SetColumn,
        /// and after that it is changed only through UpdateColumn or UpdateColumnFromValues, which
        /// take it by reference so the base class can replace the instance.
        /// </summary>
        private ValueColumn<string> _s_Canceled;

        private ValueColumn<System.DateTime> _s_CreateDate;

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
        /// Backs the Version property; it is the only field whose name lacks the s_ prefix,
        /// matching the only database name that carries a U_ prefix.
        /// </summary>
        private ValueColumn<string> _version;

        private ValueColumn<System.DateTime> _s_UpdateDate;

        private ValueColumn<short> _s_UpdateTime;

        private ValueColumn<int> _s_UserSign;

        /// <summary>
        /// The properties are declared in ordinal order of their database names, not in the order
        /// of the distinct integers 0 to 20 that each Column attribute carries.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public new ValueColumn<string> S_Canceled
        {
            get
            {
                return _s_Canceled;
            }
            set
            {
                // Writes must pass through UpdateColumn rather than assign the field, so whatever
                // the base class does when a column changes still happens; every setter below
                // follows the same rule.
                UpdateColumn(ref _s_Canceled, value);
            }
        }

        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public new ValueColumn<System.DateTime> S_CreateDate
        {
            get
            {
                return _s_CreateDate;
            }
            set
            {
                UpdateColumn(ref _s_CreateDate, value);
            }
        }

        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public new ValueColumn<short> S_CreateTime
        {
            get
            {
                return _s_CreateTime;
            }
            set
            {
                UpdateColumn(ref _s_CreateTime, value);
            }
        }

        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public new ValueColumn<string> S_Creator
        {
            get
            {
                return _s_Creator;
            }
            set
            {
                UpdateColumn(ref _s_Creator, value);
            }
        }

        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public new ValueColumn<string> S_DataSource
        {
            get
            {
                return _s_DataSource;
            }
            set
            {
                UpdateColumn(ref _s_DataSource, value);
            }
        }

        /// <summary>
        /// DocEntry is the only column whose second Column argument is true. It is also the one
        /// named by GetPrimaryKeyColumns, and the one the Id alias forwards to.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public new ValueColumn<int> S_DocEntry
        {
            get
            {
                return _s_DocEntry;
            }
            set
            {
                UpdateColumn(ref _s_DocEntry, value);
            }
        }

        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public new ValueColumn<int> S_DocNum
        {
            get
            {
                return _s_DocNum;
            }
            set
            {
                UpdateColumn(ref _s_DocNum, value);
            }
        }

        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public new ValueColumn<string> S_Handwrtten
        {
            get
            {
                return _s_Handwrtten;
            }
            set
            {
                UpdateColumn(ref _s_Handwrtten, value);
            }
        }

        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public new ValueColumn<short> S_Instance
        {
            get
            {
                return _s_Instance;
            }
            set
            {
                UpdateColumn(ref _s_Instance, value);
            }
        }

        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public new ValueColumn<int> S_LogInst
        {
            get
            {
                return _s_LogInst;
            }
            set
            {
                UpdateColumn(ref _s_LogInst, value);
            }
        }

        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public new ValueColumn<string> S_Object
        {
            get
            {
                return _s_Object;
            }
            set
            {
                UpdateColumn(ref _s_Object, value);
            }
        }

        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public new ValueColumn<int> S_Period
        {
            get
            {
                return _s_Period;
            }
            set
            {
                UpdateColumn(ref _s_Period, value);
            }
        }

        /// <summary>
        /// Remark is the only NText column; every other string column is NVarChar with a small
        /// size.
        /// </summary>
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public new ValueColumn<string> S_Remark
        {
            get
            {
                return _s_Remark;
            }
            set
            {
                UpdateColumn(ref _s_Remark, value);
            }
        }

        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public new ValueColumn<string> S_RequestStatus
        {
            get
            {
                return _s_RequestStatus;
            }
            set
            {
                UpdateColumn(ref _s_RequestStatus, value);
            }
        }

        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public new ValueColumn<int> S_Series
        {
            get
            {
                return _s_Series;
            }
            set
            {
                UpdateColumn(ref _s_Series, value);
            }
        }

        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public new ValueColumn<string> S_Status
        {
            get
            {
                return _s_Status;
            }
            set
            {
                UpdateColumn(ref _s_Status, value);
            }
        }

        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public new ValueColumn<string> S_Transfered
        {
            get
            {
                return _s_Transfered;
            }
            set
            {
                UpdateColumn(ref _s_Transfered, value);
            }
        }

        /// <summary>
        /// Unlike the others, the database name here is U_Version while the property is Version.
        /// Lookups in the constructor use the property name, so both names must stay consistent
        /// with their own uses.
        /// </summary>
        [Column("U_Version", false, false, OdbcType.NVarChar, 254, false, null, "DBMS Version", "0;0;254", 20, false)]
        public new ValueColumn<string> Version
        {
            get
            {
                return _version;
            }
            set
            {
                UpdateColumn(ref _version, value);
            }
        }

        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public new ValueColumn<System.DateTime> S_UpdateDate
        {
            get
            {
                return _s_UpdateDate;
            }
            set
            {
                UpdateColumn(ref _s_UpdateDate, value);
            }
        }

        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public new ValueColumn<short> S_UpdateTime
        {
            get
            {
                return _s_UpdateTime;
            }
            set
            {
                UpdateColumn(ref _s_UpdateTime, value);
            }
        }

        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public new ValueColumn<int> S_UserSign
        {
            get
            {
                return _s_UserSign;
            }
            set
            {
                UpdateColumn(ref _s_UserSign, value);
            }
        }

        /// <summary>
        /// OverloadColumn marks this as an alias of S_CreateDate rather than a separate column, so
        /// it has no field or list entry of its own.
        /// </summary>
        [OverloadColumn("S_CreateDate")]
        public ValueColumn<DateTime> CreationDate
        {
            get => S_CreateDate;
            // The setter writes the date first and then derives the time from it, keeping the two
            // columns in step.
            set
            {
                S_CreateDate = value;
                // Reads the date back through S_CreateDate after the write, so the order of these
                // two lines matters. A value of 14:35 gives 14 * 100 + 35 = 1435, and the largest
                // result, 23:59, gives 2359, which fits in a short. The short is stored through
                // CreationTime, which relies on an implicit conversion from short to
                // ValueColumn<short>.
                CreationTime = (short)(S_CreateDate.Value.Hour * 100 + S_CreateDate.Value.Minute);
            }
        }

        /// <summary>
        /// An alias of S_CreateTime. Setting it directly does not touch the date, unlike setting
        /// CreationDate.
        /// </summary>
        [OverloadColumn("S_CreateTime")]
        public ValueColumn<short> CreationTime
        {
            get => S_CreateTime;
            set => S_CreateTime = value;
        }
        /// <summary>
        /// An alias of the key column S_DocEntry. Writing Id runs S_DocEntry's setter, so
        /// UpdateColumn is still used once.
        /// </summary>
        [OverloadColumn("S_DocEntry")]
        public ValueColumn<int> Id
        {
            get => S_DocEntry;
            set => S_DocEntry = value;
        }
        public DBVERSIONRow() : base()
        {
            // The map is keyed by property name, as the Version lookup below shows. Renaming a
            // property therefore needs the matching key here changed, or that field is bound to
            // the wrong entry or none.
            var m = GetPropertyColumns();

            SetColumn(ref _s_Canceled, m["S_Canceled"]);

            SetColumn(ref _s_CreateDate, m["S_CreateDate"]);

            SetColumn(ref _s_CreateTime, m["S_CreateTime"]);

            SetColumn(ref _s_Creator, m["S_Creator"]);

            SetColumn(ref _s_DataSource, m["S_DataSource"]);

            SetColumn(ref _s_DocEntry, m["S_DocEntry"]);

            SetColumn(ref _s_DocNum, m["S_DocNum"]);

            SetColumn(ref _s_Handwrtten, m["S_Handwrtten"]);

            SetColumn(ref _s_Instance, m["S_Instance"]);

            SetColumn(ref _s_LogInst, m["S_LogInst"]);

            SetColumn(ref _s_Object, m["S_Object"]);

            SetColumn(ref _s_Period, m["S_Period"]);

            SetColumn(ref _s_Remark, m["S_Remark"]);

            SetColumn(ref _s_RequestStatus, m["S_RequestStatus"]);

            SetColumn(ref _s_Series, m["S_Series"]);

            SetColumn(ref _s_Status, m["S_Status"]);

            SetColumn(ref _s_Transfered, m["S_Transfered"]);

            // Uses the property name Version, not the database name U_Version.
            SetColumn(ref _version, m["Version"]);

            SetColumn(ref _s_UpdateDate, m["S_UpdateDate"]);

            SetColumn(ref _s_UpdateTime, m["S_UpdateTime"]);

            SetColumn(ref _s_UserSign, m["S_UserSign"]);

        }

        /// <summary>
        /// Copies incoming values into every column field, one helper call per field. The flag is
        /// passed through unchanged and tells the helper whether the dictionary holds database
        /// values. A new column must be added here as well as in the constructor and
        /// GetColumnValues, or it is silently left out of loads.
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
            UpdateColumnFromValues(ref _version, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a fresh dictionary with one entry per column field, pairing each Column with its
        /// value. The flag is passed through unchanged, as in UpdateColumnValues. Because the
        /// helper receives each field by reference, the same list and order must be kept in step
        /// with the other two lists.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var d = new Dictionary<string, (Column column, object value)>();
            AddColumnToDictionary(ref _s_Canceled, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, d, valuesAreDbValues);
            AddColumnToDictionary(ref _version, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, d, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, d, valuesAreDbValues);
            return d;
        }

        /// <summary>
        /// Returns a typed copy by delegating to the base class's generic Clone with this row as
        /// the source.
        /// </summary>
        public DBVERSIONRow Clone()
        {
            return Clone<DBVERSIONRow>(this);
        }

        /// <summary>
        /// The single key is named by its database name, DocEntry, not by the property name
        /// S_DocEntry.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { "DocEntry" };

        /// <summary>
        /// Returns the key as text through ToString on the bound field's Value, giving an array
        /// with one element that matches GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] {_s_DocEntry.Value.ToString()};

        /// <summary>
        /// Accepts exactly one key. Null or any other count fails before any column is touched, so
        /// SetPrimaryKeys("1", "2") returns a failed Result and leaves DocEntry unchanged.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // Passes the raw string to the UpdateColumn overload that takes a string and a
                // flag, leaving that overload to turn the text into the column's int value.
                UpdateColumn(ref _s_DocEntry, keys[0], false);
            } catch(Exception e)
            {
                // Any exception from the update is returned as a failed Result rather than
                // propagated, so callers must check the Result.
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Must stay equal to the length of the arrays returned by GetPrimaryKeyColumns and
        /// GetPrimaryKeys, and to the count SetPrimaryKeys requires.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

    }
}
