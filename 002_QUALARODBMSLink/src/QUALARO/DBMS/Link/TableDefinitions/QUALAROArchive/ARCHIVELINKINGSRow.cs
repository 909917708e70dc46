/*
 * Maps one row of the archive linkings table to typed column objects and moves values between
 * those objects and plain dictionaries. Each column lives in a private ValueColumn field. The
 * constructor sets up every field from an entry of the GetPropertyColumns lookup, and each public
 * property reads its field and writes through UpdateColumn. UpdateColumnValues loads a
 * name-to-value dictionary into every field, and GetColumnValues gathers every field into a new
 * dictionary; both take a flag that tells whether the values are in database form. The row has a
 * single key, DocEntry, which can also be reached as Id and set from text through SetPrimaryKeys.
 * Setting CreateDate also derives CreateTime.
 */
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using ValueTuple = System.ValueTuple;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Represents the row definition for <see cref="ARCHIVELINKINGSRow" />.
    /// </summary>
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVELINKINGS" />
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitionBase" />
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVELINKINGSRow" />
    [Table(TableName, "QUALARO.DMS ArchiveLinkings", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ARCHIVELINKINGSRow : ARCHIVELINKINGS, IDocument
    {
        #region Fields


        /// <summary>
        /// These fields are the only storage for column values. The properties, the constructor,
        /// UpdateColumnValues and GetColumnValues each name all 25 of them, so a column that is
        /// added or removed must be changed in every one of those places, or the step that lacks it
        /// will skip that column.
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
        private ValueColumn<int> _b1ToArchiveId;
        private ValueColumn<int> _objType;
        private ValueColumn<string> _primaryKey1;
        private ValueColumn<string> _primaryKey2;
        private ValueColumn<string> _userCodeCreator;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<short> _s_UpdateTime;
        private ValueColumn<int> _s_UserSign;

        #endregion

        #region Properties

        #region System Columns
        /// <summary>
        /// Gets/Sets the value for the column Canceled in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Canceled, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "Canceled", b1MetaData: null, 6, unique: false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            // The setter passes the field by reference, so UpdateColumn can change or replace the
            // stored ValueColumn. Every column property in the class uses this same pattern, and
            // the overload properties further down reach it through these setters.
            set => UpdateColumn(ref _s_Canceled, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column CreateDate in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_CreateDate, false, true, OdbcType.DateTime, 16, readOnly: false, defaultValue: null, description: "CreateDate", b1MetaData: null, 12, unique: false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            // Setting S_CreateDate directly leaves S_CreateTime unchanged; only the CreateDate
            // overload derives the time from the date.
            set => UpdateColumn(ref _s_CreateDate, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column CreateTime in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_CreateTime, false, true, OdbcType.SmallInt, 2, readOnly: false, defaultValue: null, description: "CreateTime", b1MetaData: null, 13, unique: false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            // This is written both directly and by the CreateDate setter. A direct write here can
            // leave the stored time out of step with S_CreateDate, because nothing recomputes it.
            set => UpdateColumn(ref _s_CreateTime, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Creator in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Creator, false, true, OdbcType.NVarChar, 8, readOnly: false, defaultValue: null, description: "Creator", b1MetaData: null, 18, unique: false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DataSource in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DataSource, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "DataSource", b1MetaData: null, 16, unique: false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DocEntry in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DocEntry, true, false, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "DocEntry", b1MetaData: null, 0, unique: false)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            // DocEntry is the row's only key column. Id reads and writes it through this property,
            // while SetPrimaryKeys updates the field directly from text and does not pass through
            // this setter.
            set => UpdateColumn(ref _s_DocEntry, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DocNum in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DocNum, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "DocNum", b1MetaData: null, 1, unique: false)]
        public ValueColumn<int> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Handwrtten in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Handwrtten, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "Handwrtten", b1MetaData: null, 5, unique: false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Instance in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Instance, false, true, OdbcType.SmallInt, 2, readOnly: false, defaultValue: null, description: "Instance", b1MetaData: null, 3, unique: false)]
        public ValueColumn<short> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column LogInst in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_LogInst, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "LogInst", b1MetaData: null, 8, unique: false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Object in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Object, false, true, OdbcType.NVarChar, 20, readOnly: false, defaultValue: null, description: "Object", b1MetaData: null, 7, unique: false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Period in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Period, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "Period", b1MetaData: null, 2, unique: false)]
        public ValueColumn<int> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Remark in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Remark, false, true, OdbcType.NText, 1073741823, readOnly: false, defaultValue: null, description: "Remark", b1MetaData: null, 19, unique: false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column RequestStatus in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_RequestStatus, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "RequestStatus", b1MetaData: null, 17, unique: false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Series in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Series, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "Series", b1MetaData: null, 4, unique: false)]
        public ValueColumn<int> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Status in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Status, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "Status", b1MetaData: null, 11, unique: false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Transfered in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Transfered, false, true, OdbcType.NVarChar, 1, readOnly: false, defaultValue: null, description: "Transfered", b1MetaData: null, 10, unique: false)]
        public ValueColumn<string> S_Transfered
        {
            get => _s_Transfered;
            set => UpdateColumn(ref _s_Transfered, value);
        }
        #endregion

        #region User-Defined Columns
        /// <summary>
        /// Gets/Sets the value for the column U_B1ToArchiveId in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.B1ToArchiveId, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, "B1ToArchiveId", "2;0;10", weight: 20, unique: false)]
        public ValueColumn<int> B1ToArchiveId
        {
            get => _b1ToArchiveId;
            set => UpdateColumn(ref _b1ToArchiveId, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_ObjType in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.ObjType, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, "ObjType", "2;0;10", weight: 21, unique: false)]
        public ValueColumn<int> ObjType
        {
            get => _objType;
            set => UpdateColumn(ref _objType, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_PrimaryKey1 in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.PrimaryKey1, false, false, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "PrimaryKey1", "0;0;254", weight: 22, unique: false)]
        public ValueColumn<string> PrimaryKey1
        {
            get => _primaryKey1;
            set => UpdateColumn(ref _primaryKey1, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_PrimaryKey2 in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.PrimaryKey2, false, true, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "PrimaryKey2", "0;0;254", weight: 23, unique: false)]
        public ValueColumn<string> PrimaryKey2
        {
            get => _primaryKey2;
            set => UpdateColumn(ref _primaryKey2, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_UserCodeCreator in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.UserCodeCreator, false, true, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "UserCodeCreator", "0;0;254", weight: 24, unique: false)]
        public ValueColumn<string> UserCodeCreator
        {
            get => _userCodeCreator;
            set => UpdateColumn(ref _userCodeCreator, value);
        }
        #endregion

        #region System Columns
        /// <summary>
        /// Gets/Sets the value for the column UpdateDate in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_UpdateDate, false, true, OdbcType.DateTime, 16, readOnly: false, defaultValue: null, description: "UpdateDate", b1MetaData: null, 14, unique: false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            // No overload pairs UpdateDate with UpdateTime, so these two are set independently,
            // unlike CreateDate and CreateTime.
            set => UpdateColumn(ref _s_UpdateDate, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column UpdateTime in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_UpdateTime, false, true, OdbcType.SmallInt, 2, readOnly: false, defaultValue: null, description: "UpdateTime", b1MetaData: null, 15, unique: false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column UserSign in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_UserSign, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "UserSign", b1MetaData: null, 9, unique: false)]
        public ValueColumn<int> S_UserSign
        {
            get => _s_UserSign;
            set => UpdateColumn(ref _s_UserSign, value);
        }

        #endregion

        #region Overloads
        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_CreateDate"/>
        /// </summary>
        [OverloadColumn(nameof(S_CreateDate))]
        public ValueColumn<DateTime> CreateDate
        {
            // Returns the same ValueColumn object that S_CreateDate returns, so both names read
            // one value.
            get => S_CreateDate;
            set
            {
                // The date is stored through the S_CreateDate setter first, so the time on the
                // next line is computed from the date as read back through S_CreateDate after the
                // update.
                S_CreateDate = value;
                // Packs hour and minute into one HHMM number: 14:35 gives 14 * 100 + 35 = 1435,
                // and midnight gives 0. The largest result, 2359, fits in a short. Seconds are
                // dropped, and the value is written through CreateTime, which forwards to
                // S_CreateTime.
                CreateTime = (short)(S_CreateDate.Value.Hour * 100 + S_CreateDate.Value.Minute);
            }
        }

        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_CreateTime"/>
        /// </summary>
        [OverloadColumn(nameof(S_CreateTime))]
        public ValueColumn<short> CreateTime
        {
            get => S_CreateTime;
            // This only forwards the value; setting CreateTime alone does not touch the date.
            set => S_CreateTime = value;
        }

        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_DocEntry"/>
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id
        {
            // Id is another name for S_DocEntry; its get and set share the same field.
            get => S_DocEntry;
            set => S_DocEntry = value;
        }

        #endregion


        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ARCHIVELINKINGSRow"/> class.
        /// </summary>
        public ARCHIVELINKINGSRow() : base()
        {
            // The lookup returned here supplies the column entries, which the lines below fetch
            // one per field by name.
            var columnDictionary = GetPropertyColumns();


            // Each key equals the name of the property that exposes the field, so a renamed
            // property also needs its key here changed. Because this setup runs in the
            // constructor, every field is prepared before any property or dictionary method can
            // use it.
            SetColumn(ref _s_Canceled, columnDictionary["S_Canceled"]);
            SetColumn(ref _s_CreateDate, columnDictionary["S_CreateDate"]);
            SetColumn(ref _s_CreateTime, columnDictionary["S_CreateTime"]);
            SetColumn(ref _s_Creator, columnDictionary["S_Creator"]);
            SetColumn(ref _s_DataSource, columnDictionary["S_DataSource"]);
            SetColumn(ref _s_DocEntry, columnDictionary["S_DocEntry"]);
            SetColumn(ref _s_DocNum, columnDictionary["S_DocNum"]);
            SetColumn(ref _s_Handwrtten, columnDictionary["S_Handwrtten"]);
            SetColumn(ref _s_Instance, columnDictionary["S_Instance"]);
            SetColumn(ref _s_LogInst, columnDictionary["S_LogInst"]);
            SetColumn(ref _s_Object, columnDictionary["S_Object"]);
            SetColumn(ref _s_Period, columnDictionary["S_Period"]);
            SetColumn(ref _s_Remark, columnDictionary["S_Remark"]);
            SetColumn(ref _s_RequestStatus, columnDictionary["S_RequestStatus"]);
            SetColumn(ref _s_Series, columnDictionary["S_Series"]);
            SetColumn(ref _s_Status, columnDictionary["S_Status"]);
            SetColumn(ref _s_Transfered, columnDictionary["S_Transfered"]);
            SetColumn(ref _b1ToArchiveId, columnDictionary["B1ToArchiveId"]);
            SetColumn(ref _objType, columnDictionary["ObjType"]);
            SetColumn(ref _primaryKey1, columnDictionary["PrimaryKey1"]);
            SetColumn(ref _primaryKey2, columnDictionary["PrimaryKey2"]);
            SetColumn(ref _userCodeCreator, columnDictionary["UserCodeCreator"]);
            SetColumn(ref _s_UpdateDate, columnDictionary["S_UpdateDate"]);
            SetColumn(ref _s_UpdateTime, columnDictionary["S_UpdateTime"]);
            SetColumn(ref _s_UserSign, columnDictionary["S_UserSign"]);
        }

        #endregion

        #region Internal Interface


        /// <inheritdoc />
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // Loads each field in turn from the same values dictionary, following the order of the
            // field declarations. valuesAreDbValues is passed through unchanged, so every column
            // reads its value in the same form.
            this.UpdateColumnFromValues(ref _s_Canceled, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_CreateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_CreateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Creator, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DataSource, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_DocNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Handwrtten, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Instance, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Period, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Remark, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_RequestStatus, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Series, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Status, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Transfered, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _b1ToArchiveId, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _primaryKey1, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _primaryKey2, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _userCodeCreator, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }


        /// <inheritdoc />
        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            // A fresh dictionary is built on every call, so each caller gets its own collection
            // and calls never share state through it.
            var properties = new Dictionary<string, ValueTuple<Column, object>>();


            // Each call adds one entry for its field, with the value in the form chosen by
            // valuesAreDbValues. All 25 fields are added, including the key column DocEntry.
            this.AddColumnToDictionary(ref _s_Canceled, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_CreateDate, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_CreateTime, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Creator, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DataSource, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DocEntry, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_DocNum, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Handwrtten, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Instance, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_LogInst, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Object, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Period, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Remark, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_RequestStatus, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Series, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Status, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Transfered, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _b1ToArchiveId, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _objType, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _primaryKey1, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _primaryKey2, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _userCodeCreator, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UpdateDate, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UpdateTime, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_UserSign, properties, valuesAreDbValues);
            return properties;
        }
        #endregion

        #region Overrides

        /// <inheritdoc />
        public new ARCHIVELINKINGSRow Clone() => Clone(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns() => new[] { ARCHIVELINKINGS.S_DocEntry };

        /// <inheritdoc />
        public override string[] GetPrimaryKeys() => new[] { _s_DocEntry.Value.ToString() };


        /// <inheritdoc />
        public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is expected, which matches GetPrimaryKeyCount and
            // GetPrimaryKeyColumns. For example, { "42" } passes, while null, an empty array or {
            // "42", "1" } fail here before any field is touched.
            if (keys == null || keys.Length != 1)
                return Globals.Utility.Result.Fail("Invalid set of keys");

            // Any exception raised while storing the key is turned into a failed Result instead of
            // being passed on to the caller.
            try
            {
                // The key arrives as text, in the form GetPrimaryKeys produces (DocEntry 42
                // becomes "42"), and is handed to UpdateColumn as that string.
                UpdateColumn(ref _s_DocEntry, keys[0], false);
            }
            catch (Exception e)
            {
                // The caught exception is wrapped with a fixed message, so callers check the
                // returned Result instead of catching.
                return e.AsResult("Unable to set all keys");
            }
            // Reached only when the key was stored without an exception.
            return Globals.Utility.Result.SuccessResult;
        }

        /// <inheritdoc />
        public override int GetPrimaryKeyCount() => 1;
        #endregion
    }
}
