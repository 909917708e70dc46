/*
 * Maps one row of the @QUALARO_B1TOARCHIVE table onto typed column objects, one private
 * ValueColumn field per database column. Each column also has a public property whose Column
 * attribute carries its schema. The constructor binds every field to a column definition fetched
 * by property name. After that, property setters, UpdateColumnValues and GetColumnValues all reach
 * the fields through inherited helpers that take them by ref. DocEntry is the sole primary key,
 * and the key methods read and write it as text. Adding or removing a column means touching the
 * field, the property, the constructor and both bulk methods together.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using static QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.B1TOARCHIVE;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// The Table attribute gives the physical table name, a description, five flags and a
    /// modification level; this class only declares them and never reads them itself.
    /// </summary>
    [Table("@QUALARO_B1TOARCHIVE", "QUALARO.DMS B1ToArchive", true, true, true, true, true, Link.Table.ModificationPermission.Full)]
    public class B1TOARCHIVERow : B1TOARCHIVE, IDocument
    {
        #region Columns
        /// <summary>
        /// Each backing field holds the column object for one database column. All 31 are assigned
        /// in the constructor and are otherwise changed only through UpdateColumn or
        /// UpdateColumnFromValues, both of which take the field by ref.
        /// </summary>
        private ValueColumn<string> _s_Canceled;
        private ValueColumn<DateTime> _s_CreateDate;
        private ValueColumn<Int16> _s_CreateTime;
        private ValueColumn<string> _s_Creator;
        private ValueColumn<string> _s_DataSource;
        private ValueColumn<Int32> _s_DocEntry;
        private ValueColumn<Int32> _s_DocNum;
        private ValueColumn<string> _s_Handwrtten;
        private ValueColumn<Int16> _s_Instance;
        private ValueColumn<Int32> _s_LogInst;
        private ValueColumn<string> _s_Object;
        private ValueColumn<Int32> _s_Period;
        private ValueColumn<string> _s_Remark;
        private ValueColumn<string> _s_RequestStatus;
        private ValueColumn<Int32> _s_Series;
        private ValueColumn<string> _s_Status;
        private ValueColumn<string> _s_Transfered;
        private ValueColumn<Int32> _archiveId;
        private ValueColumn<string> _cardCode;
        private ValueColumn<Int32> _departmentId;
        private ValueColumn<Int32> _objType;
        private ValueColumn<string> _primaryKey1;
        private ValueColumn<string> _primaryKey2;
        /// <summary>
        /// Unlike the others, this column's value type is the UserAccessIds enum, although the
        /// database type is a one-character NVarChar. The ValidValue attributes on its property
        /// pair the stored codes with enum members.
        /// </summary>
        private ValueColumn<UserAccessIds> _userAccessId;
        private ValueColumn<string> _userCodeCreator;
        private ValueColumn<string> _userCodeOwner;
        private ValueColumn<string> _userCodeUpdate;
        private ValueColumn<Int32> _userGroupId;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<Int16> _s_UpdateTime;
        private ValueColumn<Int32> _s_UserSign;
        #endregion Columns
        #region Value Accessor Properties
        /// <summary>
        /// The integer just before the last flag differs for every column and covers 0 to 30 across
        /// the 31 columns, with no gaps. It does not follow declaration order: Canceled is 6, while
        /// the next-declared CreateDate is 12. A new column needs a value that no other column
        /// uses.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, default, "Canceled", default, 6, false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            // Setters do not assign the field directly; they pass it by ref with the new column
            // object to the inherited UpdateColumn, which decides how the stored field changes.
            // Every property below follows the same pattern.
            set => UpdateColumn(ref _s_Canceled, value);
        }
        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, default, "CreateDate", default, 12, false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }
        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, default, "CreateTime", default, 13, false)]
        public ValueColumn<Int16> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }
        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, default, "Creator", default, 18, false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }
        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, default, "DataSource", default, 16, false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }
        /// <summary>
        /// DocEntry is the one column whose first two flags read true, false instead of false,
        /// true. It is also the only name GetPrimaryKeyColumns reports.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, default, "DocEntry", default, 0, false)]
        public ValueColumn<Int32> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }
        [Column("DocNum", false, true, OdbcType.Int, 4, false, default, "DocNum", default, 1, false)]
        public ValueColumn<Int32> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }
        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, default, "Handwrtten", default, 5, false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }
        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, default, "Instance", default, 3, false)]
        public ValueColumn<Int16> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }
        [Column("LogInst", false, true, OdbcType.Int, 4, false, default, "LogInst", default, 8, false)]
        public ValueColumn<Int32> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }
        [Column("Object", false, true, OdbcType.NVarChar, 20, false, default, "Object", default, 7, false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }
        [Column("Period", false, true, OdbcType.Int, 4, false, default, "Period", default, 2, false)]
        public ValueColumn<Int32> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }
        /// <summary>
        /// The NText length 1073741823 is 2^30 − 1, the largest length an ntext column allows, so
        /// Remark is effectively unbounded, unlike the other text columns.
        /// </summary>
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, default, "Remark", default, 19, false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }
        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, default, "RequestStatus", default, 17, false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }
        [Column("Series", false, true, OdbcType.Int, 4, false, default, "Series", default, 4, false)]
        public ValueColumn<Int32> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }
        [Column("Status", false, true, OdbcType.NVarChar, 1, false, default, "Status", default, 11, false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }
        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, default, "Transfered", default, 10, false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }
        /// <summary>
        /// From here on, the database names carry the U_ prefix and an extra semicolon-separated
        /// string. The property names drop both that prefix and the S_ used for the other columns.
        /// The description can differ from the name, as with "Business partner code" for
        /// U_CardCode.
        /// </summary>
        [Column("U_ArchiveId", false, true, OdbcType.Int, 4, false, default, "ArchiveId", "2;0;10", 20, false)]
        public ValueColumn<Int32> ArchiveId
        {
            get => _archiveId;
            set => UpdateColumn(ref _archiveId, value);
        }
        [Column("U_CardCode", false, true, OdbcType.NVarChar, 254, false, default, "Business partner code", "0;0;254", 21, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }
        [Column("U_DepartmentId", false, true, OdbcType.Int, 4, false, default, "DepartmentId", "2;0;10", 22, false)]
        public ValueColumn<Int32> DepartmentId
        {
            get => _departmentId;
            set => UpdateColumn(ref _departmentId, value);
        }
        [Column("U_ObjType", false, true, OdbcType.Int, 4, false, default, "ObjType", "2;0;10", 23, false)]
        public ValueColumn<Int32> ObjType
        {
            get => _objType;
            set => UpdateColumn(ref _objType, value);
        }
        /// <summary>
        /// PrimaryKey1 has false as its second flag, where PrimaryKey2 has true. Together with
        /// DocEntry and UserAccessId, it is one of only three columns whose second flag is false.
        /// </summary>
        [Column("U_PrimaryKey1", false, false, OdbcType.NVarChar, 254, false, default, "PrimaryKey1", "0;0;254", 24, false)]
        public ValueColumn<string> PrimaryKey1
        {
            get => _primaryKey1;
            set => UpdateColumn(ref _primaryKey1, value);
        }
        [Column("U_PrimaryKey2", false, true, OdbcType.NVarChar, 254, false, default, "PrimaryKey2", "0;0;254", 25, false)]
        public ValueColumn<string> PrimaryKey2
        {
            get => _primaryKey2;
            set => UpdateColumn(ref _primaryKey2, value);
        }
        /// <summary>
        /// UserAccessId is the only column that supplies a default, "P", which the ValidValue list
        /// below pairs with UserAccessIds.Public. The four codes D, I, P and U each map to one enum
        /// member, so a new access level needs both an enum member and its own ValidValue line.
        /// </summary>
        [Column("U_UserAccessId", false, false, OdbcType.NVarChar, 1, false, "P", "UserAccessId", "0;0;1", 26, false)]
        [ValidValue("D", "Inactive", UserAccessIds.Inactive)]
        [ValidValue("I", "Internal", UserAccessIds.Internal)]
        [ValidValue("P", "Public", UserAccessIds.Public)]
        [ValidValue("U", "Private", UserAccessIds.Private)]
        public ValueColumn<UserAccessIds> UserAccessId
        {
            get => _userAccessId;
            set => UpdateColumn(ref _userAccessId, value);
        }
        /// <summary>
        /// The ordering numbers for the three user-code columns run Owner 27, Update 28, Creator
        /// 29, which does not match their declaration order here.
        /// </summary>
        [Column("U_UserCodeCreator", false, true, OdbcType.NVarChar, 254, false, default, "UserCodeCreator", "0;0;254", 29, false)]
        public ValueColumn<string> UserCodeCreator
        {
            get => _userCodeCreator;
            set => UpdateColumn(ref _userCodeCreator, value);
        }
        [Column("U_UserCodeOwner", false, true, OdbcType.NVarChar, 128, false, default, "UserCodeOwner", "0;0;128", 27, false)]
        public ValueColumn<string> UserCodeOwner
        {
            get => _userCodeOwner;
            set => UpdateColumn(ref _userCodeOwner, value);
        }
        [Column("U_UserCodeUpdate", false, true, OdbcType.NVarChar, 254, false, default, "UserCodeUpdate", "0;0;254", 28, false)]
        public ValueColumn<string> UserCodeUpdate
        {
            get => _userCodeUpdate;
            set => UpdateColumn(ref _userCodeUpdate, value);
        }
        [Column("U_UserGroupId", false, true, OdbcType.Int, 4, false, default, "User Group Id", "2;0;10", 30, false)]
        public ValueColumn<Int32> UserGroupId
        {
            get => _userGroupId;
            set => UpdateColumn(ref _userGroupId, value);
        }
        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, default, "UpdateDate", default, 14, false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }
        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, default, "UpdateTime", default, 15, false)]
        public ValueColumn<Int16> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }
        [Column("UserSign", false, true, OdbcType.Int, 4, false, default, "UserSign", default, 9, false)]
        public ValueColumn<Int32> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }
        #endregion Value Accessor Properties
        #region Constructors
        /// <summary>
        /// Binds every backing field to its column definition before the row is used. A field left
        /// out here stays at its default value when the setters and bulk methods later pass it by
        /// ref.
        /// </summary>
        public B1TOARCHIVERow()
        {
            // The lookups key on nameof of each property rather than on the database name, so the
            // definitions are fetched by property name. Using nameof keeps each key correct
            // through a property rename.
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Canceled, columns[nameof(S_Canceled)]);
            SetColumn(ref _s_CreateDate, columns[nameof(S_CreateDate)]);
            SetColumn(ref _s_CreateTime, columns[nameof(S_CreateTime)]);
            SetColumn(ref _s_Creator, columns[nameof(S_Creator)]);
            SetColumn(ref _s_DataSource, columns[nameof(S_DataSource)]);
            SetColumn(ref _s_DocEntry, columns[nameof(S_DocEntry)]);
            SetColumn(ref _s_DocNum, columns[nameof(S_DocNum)]);
            SetColumn(ref _s_Handwrtten, columns[nameof(S_Handwrtten)]);
            SetColumn(ref _s_Instance, columns[nameof(S_Instance)]);
            SetColumn(ref _s_LogInst, columns[nameof(S_LogInst)]);
            SetColumn(ref _s_Object, columns[nameof(S_Object)]);
            SetColumn(ref _s_Period, columns[nameof(S_Period)]);
            SetColumn(ref _s_Remark, columns[nameof(S_Remark)]);
            SetColumn(ref _s_RequestStatus, columns[nameof(S_RequestStatus)]);
            SetColumn(ref _s_Series, columns[nameof(S_Series)]);
            SetColumn(ref _s_Status, columns[nameof(S_Status)]);
            SetColumn(ref _s_Transfered, columns[nameof(S_Transfered)]);
            SetColumn(ref _archiveId, columns[nameof(ArchiveId)]);
            SetColumn(ref _cardCode, columns[nameof(CardCode)]);
            SetColumn(ref _departmentId, columns[nameof(DepartmentId)]);
            SetColumn(ref _objType, columns[nameof(ObjType)]);
            SetColumn(ref _primaryKey1, columns[nameof(PrimaryKey1)]);
            SetColumn(ref _primaryKey2, columns[nameof(PrimaryKey2)]);
            SetColumn(ref _userAccessId, columns[nameof(UserAccessId)]);
            SetColumn(ref _userCodeCreator, columns[nameof(UserCodeCreator)]);
            SetColumn(ref _userCodeOwner, columns[nameof(UserCodeOwner)]);
            SetColumn(ref _userCodeUpdate, columns[nameof(UserCodeUpdate)]);
            SetColumn(ref _userGroupId, columns[nameof(UserGroupId)]);
            SetColumn(ref _s_UpdateDate, columns[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime, columns[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign, columns[nameof(S_UserSign)]);
        }
        #endregion Constructors
        #region Table Row Methods
        /// <summary>
        /// Copies incoming values into every column, with one helper call per field.
        /// valuesAreDbValues is passed unchanged to each call, so all columns read the dictionary
        /// the same way. The calls follow field declaration order, not the column ordering numbers.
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
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _departmentId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _primaryKey1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _primaryKey2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userAccessId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userCodeCreator, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userCodeOwner, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userCodeUpdate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userGroupId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call rather than reusing one. Every column is added
        /// through the same helper with the same valuesAreDbValues flag, in field declaration
        /// order.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> results = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Canceled, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, results, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveId, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cardCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _departmentId, results, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, results, valuesAreDbValues);
            AddColumnToDictionary(ref _primaryKey1, results, valuesAreDbValues);
            AddColumnToDictionary(ref _primaryKey2, results, valuesAreDbValues);
            AddColumnToDictionary(ref _userAccessId, results, valuesAreDbValues);
            AddColumnToDictionary(ref _userCodeCreator, results, valuesAreDbValues);
            AddColumnToDictionary(ref _userCodeOwner, results, valuesAreDbValues);
            AddColumnToDictionary(ref _userCodeUpdate, results, valuesAreDbValues);
            AddColumnToDictionary(ref _userGroupId, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, results, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, results, valuesAreDbValues);
            return results;
        }
        /// <summary>
        /// Returns a B1TOARCHIVERow built by the inherited generic Clone, typed so callers need no
        /// cast.
        /// </summary>
        public B1TOARCHIVERow Clone() => Clone<B1TOARCHIVERow>(this);
        #endregion Table Row Methods
        #region Primary Key Queries
        /// <summary>
        /// The key methods describe a single-column key. GetPrimaryKeyColumns, GetPrimaryKeys, the
        /// length check in SetPrimaryKeys and GetPrimaryKeyCount must all agree on one entry.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { "DocEntry" };
        /// <summary>
        /// The key is returned as text: a DocEntry value of 42 comes back as the array { "42" }.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _s_DocEntry.Value.ToString() };
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Both a null array and any count other than one fail before anything is written. For
            // example, SetPrimaryKeys("1", "2") returns this failure and leaves DocEntry
            // unchanged.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // The key text is cast to object and handed to the UpdateColumn overload that
                // takes an extra false argument. Turning the string into the column's Int32 value
                // is left to that overload; nothing is parsed here.
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception from that update is returned as a failed Result rather than
                // thrown, so callers learn of a bad key only from the returned value.
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Fixed at 1, matching the single entry in GetPrimaryKeyColumns and the length check in
        /// SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
        #endregion Primary Key Queries
        #region Document Properties
        /// <summary>
        /// B1ToArchiveId is an alias whose getter and setter go straight to S_DocEntry, so both
        /// names read and write the same key column. The OverloadColumn attribute names that
        /// property as its target.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<Int32> B1ToArchiveId { get => S_DocEntry; set => S_DocEntry = value; }
        #endregion Document Properties
    }
}
