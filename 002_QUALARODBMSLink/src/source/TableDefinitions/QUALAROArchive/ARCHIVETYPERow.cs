/*
 * Maps one row of the @QUALARO_ARCHIVETYPE table to a typed object. It keeps one ValueColumn field
 * per table column, and an attribute on each property gives that column's database name, ODBC
 * type, size, nullability and weight. The constructor binds every field to its column description,
 * UpdateColumnValues fills the fields from a name/value dictionary, and GetColumnValues gathers
 * them into a new dictionary, so the same 21 fields appear in all three lists. The primary key is
 * the single DocEntry column, and the four key methods at the end all rely on that one key.
 * Property setters and key setting both go through the base class's UpdateColumn.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// The arguments after canInsert are positional and bind to the attribute's parameters by order
    /// alone, so reordering them changes their meaning. The final argument grants
    /// Table.ModificationPermission.Full.
    /// </summary>
    [TableAttribute(
        name: "@QUALARO_ARCHIVETYPE",
        description: "QUALARO.DMS ArchiveType",
        canInsert: true,
        true,
        false,
        false,
        true,
        Table.ModificationPermission.Full
    )]
    public class ARCHIVETYPERow : ARCHIVETYPE, IDocument
    {
        /// <summary>
        /// These backing fields hold each column's value object. They are bound in the constructor
        /// and then read or replaced only through the property accessors and the base-class helpers
        /// below.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        private ValueColumn<DateTime> _s_CreateDate;
        private ValueColumn<short> _s_CreateTime;
        private ValueColumn<string> _s_Creator;
        private ValueColumn<string> _s_DataSource;
        private ValueColumn<Int32> _s_DocEntry;
        private ValueColumn<Int32> _s_DocNum;
        private ValueColumn<string> _s_Handwrtten;
        private ValueColumn<short> _s_Instance;
        private ValueColumn<Int32> _s_LogInst;
        private ValueColumn<string> _s_Object;
        private ValueColumn<Int32> _s_Period;
        private ValueColumn<string> _s_Remark;
        private ValueColumn<string> _s_RequestStatus;
        private ValueColumn<Int32> _s_Series;
        private ValueColumn<string> _s_Status;
        private ValueColumn<string> _s_Transfered;
        private ValueColumn<string> _archiveTypeName;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<short> _s_UpdateTime;
        private ValueColumn<Int32> _s_UserSign;

        /// <summary>
        /// The name in each attribute is the database column name, without the S_ of the property
        /// name. Across the 21 columns here the weights are the distinct values 0 to 20, with
        /// DocEntry at 0 and ArchiveTypeName at 20.
        /// </summary>
        [ColumnAttribute(
        name: "Canceled",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "Canceled",
        b1MetaData: null,
        weight: 6,
        unique: false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            // The setter does not overwrite the field directly but hands it by reference to
            // UpdateColumn, so whatever that method does applies to every column setter in this
            // class.
            set => UpdateColumn(ref _s_Canceled, value);
        }

        [ColumnAttribute(
        name: "CreateDate",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.DateTime,
        size: 16,
        readOnly: false,
        description: "CreateDate",
        b1MetaData: null,
        weight: 12,
        unique: false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }

        /// <summary>
        /// CreateTime, and likewise UpdateTime, is a SmallInt held as a short, separate from the
        /// DateTime column for the date.
        /// </summary>
        [ColumnAttribute(
        name: "CreateTime",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.SmallInt,
        size: 2,
        readOnly: false,
        description: "CreateTime",
        b1MetaData: null,
        weight: 13,
        unique: false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }

        [ColumnAttribute(
        name: "Creator",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 8,
        readOnly: false,
        description: "Creator",
        b1MetaData: null,
        weight: 18,
        unique: false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }

        [ColumnAttribute(
        name: "DataSource",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "DataSource",
        b1MetaData: null,
        weight: 16,
        unique: false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }

        /// <summary>
        /// DocEntry is the only column marked isPrimary, and the only one with canBeNull set to
        /// false. GetPrimaryKeyColumns, GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount all
        /// assume it is the sole key.
        /// </summary>
        [ColumnAttribute(
        name: "DocEntry",
        isPrimary: true,
        canBeNull: false,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "DocEntry",
        b1MetaData: null,
        weight: 0,
        unique: false)]
        public ValueColumn<Int32> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }

        [ColumnAttribute(
        name: "DocNum",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "DocNum",
        b1MetaData: null,
        weight: 1,
        unique: false)]
        public ValueColumn<Int32> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }

        [ColumnAttribute(
        name: "Handwrtten",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "Handwrtten",
        b1MetaData: null,
        weight: 5,
        unique: false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }

        [ColumnAttribute(
        name: "Instance",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.SmallInt,
        size: 2,
        readOnly: false,
        description: "Instance",
        b1MetaData: null,
        weight: 3,
        unique: false)]
        public ValueColumn<short> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }

        [ColumnAttribute(
        name: "LogInst",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "LogInst",
        b1MetaData: null,
        weight: 8,
        unique: false)]
        public ValueColumn<Int32> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        [ColumnAttribute(
        name: "Object",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 20,
        readOnly: false,
        description: "Object",
        b1MetaData: null,
        weight: 7,
        unique: false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }

        [ColumnAttribute(
        name: "Period",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "Period",
        b1MetaData: null,
        weight: 2,
        unique: false)]
        public ValueColumn<Int32> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }

        /// <summary>
        /// Remark is the only NText column, and its size is far above the NVarChar columns in this
        /// class, which range from 1 to 100.
        /// </summary>
        [ColumnAttribute(
        name: "Remark",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NText,
        size: 1073741823,
        readOnly: false,
        description: "Remark",
        b1MetaData: null,
        weight: 19,
        unique: false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }

        [ColumnAttribute(
        name: "RequestStatus",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "RequestStatus",
        b1MetaData: null,
        weight: 17,
        unique: false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }

        [ColumnAttribute(
        name: "Series",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "Series",
        b1MetaData: null,
        weight: 4,
        unique: false)]
        public ValueColumn<Int32> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }

        [ColumnAttribute(
        name: "Status",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "Status",
        b1MetaData: null,
        weight: 11,
        unique: false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }

        [ColumnAttribute(
        name: "Transfered",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 1,
        readOnly: false,
        description: "Transfered",
        b1MetaData: null,
        weight: 10,
        unique: false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }

        /// <summary>
        /// ArchiveTypeName is the only column here whose database name has a U_ prefix, and the
        /// only one with a b1MetaData string; every other column passes null there.
        /// </summary>
        [ColumnAttribute(
        name: "U_ArchiveTypeName",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.NVarChar,
        size: 100,
        readOnly: false,
        description: "ArchiveTypeName",
        b1MetaData: "0;0;100",
        weight: 20,
        unique: false)]
        public ValueColumn<string> ArchiveTypeName
        {
            get => _archiveTypeName;
            set => UpdateColumn(ref _archiveTypeName, value);
        }

        [ColumnAttribute(
        name: "UpdateDate",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.DateTime,
        size: 16,
        readOnly: false,
        description: "UpdateDate",
        b1MetaData: null,
        weight: 14,
        unique: false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }

        [ColumnAttribute(
        name: "UpdateTime",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.SmallInt,
        size: 2,
        readOnly: false,
        description: "UpdateTime",
        b1MetaData: null,
        weight: 15,
        unique: false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }

        [ColumnAttribute(
        name: "UserSign",
        isPrimary: false,
        canBeNull: true,
        type: OdbcType.Int,
        size: 4,
        readOnly: false,
        description: "UserSign",
        b1MetaData: null,
        weight: 9,
        unique: false)]
        public ValueColumn<Int32> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }

        /// <summary>
        /// Id has no field of its own: it reads and writes S_DocEntry. Setting Id therefore goes
        /// through UpdateColumn on _s_DocEntry, and the constructor and the two column-list methods
        /// leave Id out.
        /// </summary>
        [OverloadColumn(
             "S_DocEntry"
         )]
        public ValueColumn<Int32> Id { get => S_DocEntry; set => S_DocEntry = value; }

        /// <summary>
        /// Binds each backing field to the column description for its property. The descriptions
        /// are looked up by property name through nameof, so renaming a property keeps its lookup
        /// key in step.
        /// </summary>
        public ARCHIVETYPERow()
        {
            // GetPropertyColumns is called once, and its result is reused for all 21 lookups
            // below.
            var vColumns = GetPropertyColumns();
            SetColumn(ref _s_Canceled, vColumns[nameof(S_Canceled)]);
            SetColumn(ref _s_CreateDate, vColumns[nameof(S_CreateDate)]);
            SetColumn(ref _s_CreateTime, vColumns[nameof(S_CreateTime)]);
            SetColumn(ref _s_Creator, vColumns[nameof(S_Creator)]);
            SetColumn(ref _s_DataSource, vColumns[nameof(S_DataSource)]);
            SetColumn(ref _s_DocEntry, vColumns[nameof(S_DocEntry)]);
            SetColumn(ref _s_DocNum, vColumns[nameof(S_DocNum)]);
            SetColumn(ref _s_Handwrtten, vColumns[nameof(S_Handwrtten)]);
            SetColumn(ref _s_Instance, vColumns[nameof(S_Instance)]);
            SetColumn(ref _s_LogInst, vColumns[nameof(S_LogInst)]);
            SetColumn(ref _s_Object, vColumns[nameof(S_Object)]);
            SetColumn(ref _s_Period, vColumns[nameof(S_Period)]);
            SetColumn(ref _s_Remark, vColumns[nameof(S_Remark)]);
            SetColumn(ref _s_RequestStatus, vColumns[nameof(S_RequestStatus)]);
            SetColumn(ref _s_Series, vColumns[nameof(S_Series)]);
            SetColumn(ref _s_Status, vColumns[nameof(S_Status)]);
            SetColumn(ref _s_Transfered, vColumns[nameof(S_Transfered)]);
            SetColumn(ref _archiveTypeName, vColumns[nameof(ArchiveTypeName)]);
            SetColumn(ref _s_UpdateDate, vColumns[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime, vColumns[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign, vColumns[nameof(S_UserSign)]);

        }


        /// <summary>
        /// Copies values from the dictionary into each backing field in turn, passing
        /// valuesAreDbValues unchanged to UpdateColumnFromValues. A field left out of this list is
        /// not refreshed by this method, so it must list the same fields as the constructor.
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
            UpdateColumnFromValues(ref _archiveTypeName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);

        }


        /// <summary>
        /// Creates a new dictionary on each call, and AddColumnToDictionary adds one entry per
        /// field, pairing a Column with a value. Adding or removing entries in the returned
        /// dictionary does not alter this row's fields.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var vReturnValue = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Canceled, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveTypeName, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, vReturnValue, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, vReturnValue, valuesAreDbValues);

            // Returns the dictionary built on this call; a field missing from the list above
            // simply has no entry in it.
            return vReturnValue;
        }


        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance</returns>
        public ARCHIVETYPERow Clone()
        {
            // Calls the generic base helper with the concrete type, so the clone comes back typed
            // as ARCHIVETYPERow without a cast at the call site.
            return Clone<ARCHIVETYPERow>(this);
        }

        /// <summary>
        /// Returns the database column name DocEntry, not the property name S_DocEntry. Its single
        /// entry matches the count of 1 returned by GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] {
                                "DocEntry",
                        };
        }

        /// <summary>
        /// Returns the current DocEntry value as text in a one-element array; for example, a row
        /// with DocEntry 42 yields {"42"}. This is the same shape SetPrimaryKeys accepts.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] {
                            _s_DocEntry.Value.ToString(),
                    };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Accepts exactly one key string. Null, or any other length such as two strings,
            // returns a failed Result before any column is touched.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            // The key string is passed on as an object with false as the third argument. Any
            // exception raised while assigning it comes back as a failed Result with the message
            // "Unable to set all keys" instead of propagating to the caller.
            try
            {
                // Set initial columns
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);

            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            // Reached only when the assignment completed without an exception.
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Always 1, matching the one-entry arrays above and the length check in
            // SetPrimaryKeys. A second key column would require all four key methods to change
            // together.
            return 1;
        }

    }
}
