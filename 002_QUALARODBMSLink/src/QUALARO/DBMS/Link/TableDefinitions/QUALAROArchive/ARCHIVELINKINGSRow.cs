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
        [Column(ARCHIVELINKINGS.S_Canceled, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "Canceled", tags: null, 6, dummy: false)]
        public ValueColumn<string> S_Canceled
        {
            get => _s_Canceled;
            set => UpdateColumn(ref _s_Canceled, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column CreateDate in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_CreateDate, false, true, OdbcType.DateTime, 16, valid: false, defaultValue: null, description: "CreateDate", tags: null, 12, dummy: false)]
        public ValueColumn<DateTime> S_CreateDate
        {
            get => _s_CreateDate;
            set => UpdateColumn(ref _s_CreateDate, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column CreateTime in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_CreateTime, false, true, OdbcType.SmallInt, 2, valid: false, defaultValue: null, description: "CreateTime", tags: null, 13, dummy: false)]
        public ValueColumn<short> S_CreateTime
        {
            get => _s_CreateTime;
            set => UpdateColumn(ref _s_CreateTime, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Creator in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Creator, false, true, OdbcType.NVarChar, 8, valid: false, defaultValue: null, description: "Creator", tags: null, 18, dummy: false)]
        public ValueColumn<string> S_Creator
        {
            get => _s_Creator;
            set => UpdateColumn(ref _s_Creator, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DataSource in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DataSource, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "DataSource", tags: null, 16, dummy: false)]
        public ValueColumn<string> S_DataSource
        {
            get => _s_DataSource;
            set => UpdateColumn(ref _s_DataSource, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DocEntry in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DocEntry, true, false, OdbcType.Int, 4, valid: false, defaultValue: null, description: "DocEntry", tags: null, 0, dummy: false)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            set => UpdateColumn(ref _s_DocEntry, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column DocNum in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_DocNum, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, description: "DocNum", tags: null, 1, dummy: false)]
        public ValueColumn<int> S_DocNum
        {
            get => _s_DocNum;
            set => UpdateColumn(ref _s_DocNum, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Handwrtten in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Handwrtten, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "Handwrtten", tags: null, 5, dummy: false)]
        public ValueColumn<string> S_Handwrtten
        {
            get => _s_Handwrtten;
            set => UpdateColumn(ref _s_Handwrtten, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Instance in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Instance, false, true, OdbcType.SmallInt, 2, valid: false, defaultValue: null, description: "Instance", tags: null, 3, dummy: false)]
        public ValueColumn<short> S_Instance
        {
            get => _s_Instance;
            set => UpdateColumn(ref _s_Instance, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column LogInst in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_LogInst, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, description: "LogInst", tags: null, 8, dummy: false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Object in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Object, false, true, OdbcType.NVarChar, 20, valid: false, defaultValue: null, description: "Object", tags: null, 7, dummy: false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Period in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Period, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, description: "Period", tags: null, 2, dummy: false)]
        public ValueColumn<int> S_Period
        {
            get => _s_Period;
            set => UpdateColumn(ref _s_Period, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Remark in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Remark, false, true, OdbcType.NText, 1073741823, valid: false, defaultValue: null, description: "Remark", tags: null, 19, dummy: false)]
        public ValueColumn<string> S_Remark
        {
            get => _s_Remark;
            set => UpdateColumn(ref _s_Remark, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column RequestStatus in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_RequestStatus, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "RequestStatus", tags: null, 17, dummy: false)]
        public ValueColumn<string> S_RequestStatus
        {
            get => _s_RequestStatus;
            set => UpdateColumn(ref _s_RequestStatus, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Series in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Series, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, description: "Series", tags: null, 4, dummy: false)]
        public ValueColumn<int> S_Series
        {
            get => _s_Series;
            set => UpdateColumn(ref _s_Series, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Status in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Status, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "Status", tags: null, 11, dummy: false)]
        public ValueColumn<string> S_Status
        {
            get => _s_Status;
            set => UpdateColumn(ref _s_Status, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Transfered in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_Transfered, false, true, OdbcType.NVarChar, 1, valid: false, defaultValue: null, description: "Transfered", tags: null, 10, dummy: false)]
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
        [Column(ARCHIVELINKINGS.B1ToArchiveId, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, "B1ToArchiveId", "2;0;10", order: 20, dummy: false)]
        public ValueColumn<int> B1ToArchiveId
        {
            get => _b1ToArchiveId;
            set => UpdateColumn(ref _b1ToArchiveId, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_ObjType in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.ObjType, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, "ObjType", "2;0;10", order: 21, dummy: false)]
        public ValueColumn<int> ObjType
        {
            get => _objType;
            set => UpdateColumn(ref _objType, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_PrimaryKey1 in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.PrimaryKey1, false, false, OdbcType.NVarChar, 254, valid: false, defaultValue: null, "PrimaryKey1", "0;0;254", order: 22, dummy: false)]
        public ValueColumn<string> PrimaryKey1
        {
            get => _primaryKey1;
            set => UpdateColumn(ref _primaryKey1, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_PrimaryKey2 in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.PrimaryKey2, false, true, OdbcType.NVarChar, 254, valid: false, defaultValue: null, "PrimaryKey2", "0;0;254", order: 23, dummy: false)]
        public ValueColumn<string> PrimaryKey2
        {
            get => _primaryKey2;
            set => UpdateColumn(ref _primaryKey2, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_UserCodeCreator in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.UserCodeCreator, false, true, OdbcType.NVarChar, 254, valid: false, defaultValue: null, "UserCodeCreator", "0;0;254", order: 24, dummy: false)]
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
        [Column(ARCHIVELINKINGS.S_UpdateDate, false, true, OdbcType.DateTime, 16, valid: false, defaultValue: null, description: "UpdateDate", tags: null, 14, dummy: false)]
        public ValueColumn<DateTime> S_UpdateDate
        {
            get => _s_UpdateDate;
            set => UpdateColumn(ref _s_UpdateDate, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column UpdateTime in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_UpdateTime, false, true, OdbcType.SmallInt, 2, valid: false, defaultValue: null, description: "UpdateTime", tags: null, 15, dummy: false)]
        public ValueColumn<short> S_UpdateTime
        {
            get => _s_UpdateTime;
            set => UpdateColumn(ref _s_UpdateTime, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column UserSign in the Table
        /// </summary>
        [Column(ARCHIVELINKINGS.S_UserSign, false, true, OdbcType.Int, 4, valid: false, defaultValue: null, description: "UserSign", tags: null, 9, dummy: false)]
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
            get => S_CreateDate;
            set
            {
                S_CreateDate = value;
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
            set => S_CreateTime = value;
        }

        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_DocEntry"/>
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id
        {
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
            var columnDictionary = GetPropertyColumns();


            SetColumn(out _s_Canceled, columnDictionary["S_Canceled"]);
            SetColumn(out _s_CreateDate, columnDictionary["S_CreateDate"]);
            SetColumn(out _s_CreateTime, columnDictionary["S_CreateTime"]);
            SetColumn(out _s_Creator, columnDictionary["S_Creator"]);
            SetColumn(out _s_DataSource, columnDictionary["S_DataSource"]);
            SetColumn(out _s_DocEntry, columnDictionary["S_DocEntry"]);
            SetColumn(out _s_DocNum, columnDictionary["S_DocNum"]);
            SetColumn(out _s_Handwrtten, columnDictionary["S_Handwrtten"]);
            SetColumn(out _s_Instance, columnDictionary["S_Instance"]);
            SetColumn(out _s_LogInst, columnDictionary["S_LogInst"]);
            SetColumn(out _s_Object, columnDictionary["S_Object"]);
            SetColumn(out _s_Period, columnDictionary["S_Period"]);
            SetColumn(out _s_Remark, columnDictionary["S_Remark"]);
            SetColumn(out _s_RequestStatus, columnDictionary["S_RequestStatus"]);
            SetColumn(out _s_Series, columnDictionary["S_Series"]);
            SetColumn(out _s_Status, columnDictionary["S_Status"]);
            SetColumn(out _s_Transfered, columnDictionary["S_Transfered"]);
            SetColumn(out _b1ToArchiveId, columnDictionary["B1ToArchiveId"]);
            SetColumn(out _objType, columnDictionary["ObjType"]);
            SetColumn(out _primaryKey1, columnDictionary["PrimaryKey1"]);
            SetColumn(out _primaryKey2, columnDictionary["PrimaryKey2"]);
            SetColumn(out _userCodeCreator, columnDictionary["UserCodeCreator"]);
            SetColumn(out _s_UpdateDate, columnDictionary["S_UpdateDate"]);
            SetColumn(out _s_UpdateTime, columnDictionary["S_UpdateTime"]);
            SetColumn(out _s_UserSign, columnDictionary["S_UserSign"]);
        }

        #endregion

        #region Internal Interface


        /// <inheritdoc />
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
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
            var properties = new Dictionary<string, ValueTuple<Column, object>>();


            this.AddColumnToDictionary(_s_Canceled, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_CreateDate, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_CreateTime, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Creator, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_DataSource, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_DocEntry, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_DocNum, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Handwrtten, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Instance, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_LogInst, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Object, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Period, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Remark, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_RequestStatus, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Series, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Status, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_Transfered, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_b1ToArchiveId, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_objType, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_primaryKey1, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_primaryKey2, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_userCodeCreator, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_UpdateDate, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_UpdateTime, properties, valuesAreDbValues);
            this.AddColumnToDictionary(_s_UserSign, properties, valuesAreDbValues);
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
            if (keys == null || keys.Length != 1)
                return Globals.Utility.Result.Fail("Invalid set of keys");

            try
            {
                UpdateColumn(ref _s_DocEntry, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Globals.Utility.Result.SuccessResult;
        }

        /// <inheritdoc />
        public override int GetPrimaryKeyCount() => 1;
        #endregion
    }
}
