/*
 * Maps one row of the table named in the class attribute to typed properties, one ValueColumn
 * field per database column, each described by a Column attribute. The constructor binds every
 * field to its Column description from GetPropertyColumns. After that, the property setters,
 * UpdateColumnValues (loading from a name/value dictionary) and GetColumnValues (exporting column
 * and value pairs) all work on those same fields through base-class helpers. DocEntry is the
 * single primary key, also reachable through the Id alias, and the key methods at the end read,
 * set and count it. The field lists in the constructor, UpdateColumnValues and GetColumnValues
 * each name the same twenty-one fields and must stay in step.
 */
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System;
using System.Collections.ObjectModel;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Every property below with a Column attribute stands for one column of this table; the row
    /// type inherits CATEGORY, implements IDocument and overrides the base hooks for loading,
    /// exporting and primary keys.
    /// </summary>
    [Table("@QUALARO_CATEGORY", "QUALARO.DMS Category", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class CATEGORYRow :
        CATEGORY,
        IDocument
    {
        #region column property members
        /// <summary>
        /// Each column keeps its value in a private ValueColumn field. The public property exposes
        /// that field and routes writes through UpdateColumn, and the constructor and the bulk
        /// methods work on the same field by reference.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        /// <summary>
        /// The last Column argument is a distinct number from 0 to 20 across the twenty-one
        /// columns, so it orders them differently from the alphabetical order of the properties
        /// here; DocEntry has 0 and CategoryName has 20.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6)]
        public ValueColumn<string> S_Canceled
        {
            get
            {
                return _s_Canceled;
            }
            set
            {
                // UpdateColumn takes the field by reference, so the base can assign a new
                // ValueColumn to the field itself rather than only change its contents; every
                // setter in this class follows this pattern.
                UpdateColumn(ref _s_Canceled, value);
            }
        }

        private ValueColumn<System.DateTime> _s_CreateDate;
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12)]
        public ValueColumn<System.DateTime> S_CreateDate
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

        private ValueColumn<short> _s_CreateTime;
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13)]
        public ValueColumn<short> S_CreateTime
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

        private ValueColumn<string> _s_Creator;
        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18)]
        public ValueColumn<string> S_Creator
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

        private ValueColumn<string> _s_DataSource;
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16)]
        public ValueColumn<string> S_DataSource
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

        private ValueColumn<int> _s_DocEntry;
        /// <summary>
        /// DocEntry is the only column whose attribute has the second argument true and the third
        /// false, and it is the single column that GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0)]
        public ValueColumn<int> S_DocEntry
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

        private ValueColumn<int> _s_DocNum;
        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1)]
        public ValueColumn<int> S_DocNum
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

        private ValueColumn<string> _s_Handwrtten;
        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5)]
        public ValueColumn<string> S_Handwrtten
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

        private ValueColumn<short> _s_Instance;
        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3)]
        public ValueColumn<short> S_Instance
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

        private ValueColumn<int> _s_LogInst;
        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8)]
        public ValueColumn<int> S_LogInst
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

        private ValueColumn<string> _s_Object;
        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7)]
        public ValueColumn<string> S_Object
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

        private ValueColumn<int> _s_Period;
        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2)]
        public ValueColumn<int> S_Period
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

        private ValueColumn<string> _s_Remark;
        /// <summary>
        /// Remark is the only NText column; its size of 1073741823 is 2^30 − 1, far beyond the
        /// sizes of 1 to 254 given to the NVarChar columns.
        /// </summary>
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19)]
        public ValueColumn<string> S_Remark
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

        private ValueColumn<string> _s_RequestStatus;
        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17)]
        public ValueColumn<string> S_RequestStatus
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

        private ValueColumn<int> _s_Series;
        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4)]
        public ValueColumn<int> S_Series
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

        private ValueColumn<string> _s_Status;
        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11)]
        public ValueColumn<string> S_Status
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

        private ValueColumn<string> _s_Transfered;
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10)]
        public ValueColumn<string> S_Transfered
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

        private ValueColumn<string> _categoryName;
        /// <summary>
        /// CategoryName is the one column whose database name, U_CategoryName, differs from its
        /// property name, the one with a non-null second-to-last argument, and the only column
        /// property without the S_ prefix.
        /// </summary>
        [Column("U_CategoryName", false, true, OdbcType.NVarChar, 254, false, null, "CategoryName", "0;0;254", 20)]
        public ValueColumn<string> CategoryName
        {
            get
            {
                return _categoryName;
            }
            set
            {
                UpdateColumn(ref _categoryName, value);
            }
        }

        private ValueColumn<System.DateTime> _s_UpdateDate;
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14)]
        public ValueColumn<System.DateTime> S_UpdateDate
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

        private ValueColumn<short> _s_UpdateTime;
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15)]
        public ValueColumn<short> S_UpdateTime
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

        private ValueColumn<int> _s_UserSign;
        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9)]
        public ValueColumn<int> S_UserSign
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
        /// Id has no field of its own: both accessors go through S_DocEntry, so writing Id takes
        /// the same UpdateColumn path and reading it returns the same ValueColumn. Because it has
        /// no field, it is absent from the constructor and the bulk methods, and the nameof in
        /// OverloadColumn keeps the link correct if S_DocEntry is renamed.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id
        {
            get { return S_DocEntry; }
            set { S_DocEntry = value; }
        }

        #endregion column property members

        /// <summary>
        /// Binds each field to its Column description before the row is used. Lookups use the
        /// property name through nameof, so a property missing from GetPropertyColumns makes the
        /// ReadOnlyDictionary indexer throw KeyNotFoundException and the row cannot be built.
        /// </summary>
        public CATEGORYRow()
        {
            ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
            SetColumn(ref _s_Canceled, propertyColumns[nameof(S_Canceled)]);
            SetColumn(ref _s_CreateDate, propertyColumns[nameof(S_CreateDate)]);
            SetColumn(ref _s_CreateTime, propertyColumns[nameof(S_CreateTime)]);
            SetColumn(ref _s_Creator, propertyColumns[nameof(S_Creator)]);
            SetColumn(ref _s_DataSource, propertyColumns[nameof(S_DataSource)]);
            SetColumn(ref _s_DocEntry, propertyColumns[nameof(S_DocEntry)]);
            SetColumn(ref _s_DocNum, propertyColumns[nameof(S_DocNum)]);
            SetColumn(ref _s_Handwrtten, propertyColumns[nameof(S_Handwrtten)]);
            SetColumn(ref _s_Instance, propertyColumns[nameof(S_Instance)]);
            SetColumn(ref _s_LogInst, propertyColumns[nameof(S_LogInst)]);
            SetColumn(ref _s_Object, propertyColumns[nameof(S_Object)]);
            SetColumn(ref _s_Period, propertyColumns[nameof(S_Period)]);
            SetColumn(ref _s_Remark, propertyColumns[nameof(S_Remark)]);
            SetColumn(ref _s_RequestStatus, propertyColumns[nameof(S_RequestStatus)]);
            SetColumn(ref _s_Series, propertyColumns[nameof(S_Series)]);
            SetColumn(ref _s_Status, propertyColumns[nameof(S_Status)]);
            SetColumn(ref _s_Transfered, propertyColumns[nameof(S_Transfered)]);
            // CategoryName is looked up by its property name, not by U_CategoryName, which shows
            // that the dictionary is keyed by property names rather than column names.
            SetColumn(ref _categoryName, propertyColumns[nameof(CategoryName)]);
            SetColumn(ref _s_UpdateDate, propertyColumns[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime, propertyColumns[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign, propertyColumns[nameof(S_UserSign)]);
        }

        /// <summary>
        /// Loads the row from a dictionary with one call per field, in the same order as the
        /// constructor. A field left out here would never be updated by this method.
        /// valuesAreDbValues is passed unchanged to each call, so the whole dictionary is treated
        /// the same way.
        /// </summary>
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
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
            UpdateColumnFromValues(ref _categoryName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, so adding or removing its entries does not touch
        /// the row's fields. Each AddColumnToDictionary call adds one field's column description
        /// and value, and valuesAreDbValues is passed through to it.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new System.Collections.Generic.Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _s_Canceled, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, result, valuesAreDbValues);
            AddColumnToDictionary(ref _categoryName, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, result, valuesAreDbValues);
            return result;
        }

        /// <summary>
        /// Hands this row to the base generic Clone with CATEGORYRow as the type argument, so the
        /// copy comes back already typed and callers need no cast.
        /// </summary>
        public CATEGORYRow Clone()
        {
            return Clone<CATEGORYRow>(this);
        }

        #region primary keys

        /// <summary>
        /// Names the key by its database column, DocEntry. GetPrimaryKeys and GetPrimaryKeyCount
        /// must agree with this array in length and position, which here is one.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { "DocEntry" };
        }

        public override string[] GetPrimaryKeys()
        {
            // Reads the DocEntry value and turns it into text. For a DocEntry of 42 the result is
            // the one-element array {"42"}, in the same position as "DocEntry" in
            // GetPrimaryKeyColumns.
            return new[]
            {
                _s_DocEntry.Value.ToString()
            };
        }

        /// <summary>
        /// Expects exactly one key string, for DocEntry. A null array, a call with no arguments (an
        /// empty params array) or two keys such as ("42", "7") all fail with "Invalid set of keys"
        /// before the row is changed.
        /// </summary>
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
            {
                return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            }

            // Casting the string to object selects the UpdateColumn overload that takes an untyped
            // value, unlike the typed setters. Any exception it throws becomes a failed Result
            // through AsResult instead of reaching the caller.
            try
            {
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            // Reached only when the single key was stored without an exception.
            return QUALARO.Globals.Utility.Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1 to match the single-element arrays above; if the key ever changes, all three
        /// key methods must change together.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        #endregion primary keys

    }  // class CATEGORYRow
}
