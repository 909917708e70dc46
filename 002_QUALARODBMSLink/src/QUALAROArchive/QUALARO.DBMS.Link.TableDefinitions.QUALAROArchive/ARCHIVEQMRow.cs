/*
 * Maps one line row of the archive QM table to typed column objects in the same way as
 * ARCHIVELINKINGSRow. Private ValueColumn fields are set up in the constructor from the
 * GetPropertyColumns lookup, and the properties write through UpdateColumn. UpdateColumnValues and
 * GetColumnValues move every field in and out of dictionaries. Unlike that class, the key has two
 * parts, DocEntry and LineId, which are also exposed as ArchiveId and Id2. Status is typed as the
 * Statuses enum and has four valid one-character codes.
 */
using System;
using System.Collections.Generic;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.Utility;
using System.Data.Odbc;
using ValueTuple = System.ValueTuple;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Represents the row definition for <see cref="ARCHIVEQMRow" />.
    /// </summary>
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQM" />
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitionBase" />
    /// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQMRow" />
    [Table(TableName, "QUALARO.DMS QM for Archives", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ARCHIVEQMRow : ARCHIVEQM, IDocumentLines
    {
        #region Fields


        /// <summary>
        /// All 11 fields are listed again in the constructor, UpdateColumnValues and
        /// GetColumnValues, so a column added here needs an entry in each of them.
        /// </summary>
        private ValueColumn<int> _s_DocEntry;
        private ValueColumn<int> _s_LineId;
        private ValueColumn<int> _s_LogInst;
        private ValueColumn<string> _s_Object;
        private ValueColumn<int> _actualArchive;
        private ValueColumn<DateTime> _createDate;
        private ValueColumn<string> _initiatorUserCode;
        private ValueColumn<string> _remark;
        private ValueColumn<Statuses> _status;
        private ValueColumn<string> _targetUserCode;
        private ValueColumn<int> _s_VisOrder;

        #endregion

        #region Properties

        #region System Columns
        /// <summary>
        /// Gets/Sets the value for the column DocEntry in the Table
        /// </summary>
        [Column(ARCHIVEQM.S_DocEntry, true, false, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "DocEntry", b1MetaData: null, 0, unique: false)]
        public ValueColumn<int> S_DocEntry
        {
            get => _s_DocEntry;
            // This is the first part of the two-column key. ArchiveId forwards here, while
            // SetPrimaryKeys writes the field directly and does not pass through this setter.
            set => UpdateColumn(ref _s_DocEntry, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column LineId in the Table
        /// </summary>
        [Column(ARCHIVEQM.S_LineId, true, false, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "LineId", b1MetaData: null, 1, unique: false)]
        public ValueColumn<int> S_LineId
        {
            get => _s_LineId;
            // This is the second key part; together with DocEntry it forms the key that
            // GetPrimaryKeys returns. Id2 forwards here.
            set => UpdateColumn(ref _s_LineId, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column LogInst in the Table
        /// </summary>
        [Column(ARCHIVEQM.S_LogInst, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "LogInst", b1MetaData: null, 2, unique: false)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column Object in the Table
        /// </summary>
        [Column(ARCHIVEQM.S_Object, false, true, OdbcType.NVarChar, 20, readOnly: false, defaultValue: null, description: "Object", b1MetaData: null, 3, unique: false)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }
        #endregion

        #region User-Defined Columns
        /// <summary>
        /// Gets/Sets the value for the column U_ActualArchive in the Table
        /// </summary>
        [Column(ARCHIVEQM.ActualArchive, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, "Unchanged Archive Id", "2;0;10", weight: 10, unique: false)]
        public ValueColumn<int> ActualArchive
        {
            get => _actualArchive;
            set => UpdateColumn(ref _actualArchive, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_CreateDate in the Table
        /// </summary>
        [Column(ARCHIVEQM.CreateDate, false, true, OdbcType.DateTime, 16, readOnly: false, defaultValue: null, "Creation Date", "3;0;8", weight: 11, unique: false)]
        public ValueColumn<DateTime> CreateDate
        {
            get => _createDate;
            // Unlike the CreateDate overload of ARCHIVELINKINGSRow, this setter derives no time
            // value, and this row has no time column to fill.
            set => UpdateColumn(ref _createDate, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_InitiatorUserCode in the Table
        /// </summary>
        [Column(ARCHIVEQM.InitiatorUserCode, false, false, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "User Code of Initiator", "0;0;254", weight: 5, unique: false)]
        public ValueColumn<string> InitiatorUserCode
        {
            get => _initiatorUserCode;
            set => UpdateColumn(ref _initiatorUserCode, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_Remark in the Table
        /// </summary>
        [Column(ARCHIVEQM.Remark, false, false, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "Remark", "0;0;254", weight: 6, unique: false)]
        public ValueColumn<string> Remark
        {
            get => _remark;
            set => UpdateColumn(ref _remark, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_Status in the Table
        /// </summary>
        [Column(ARCHIVEQM.Status, false, false, OdbcType.NVarChar, 1, readOnly: false, defaultValue: "0", "Status of QM Entry", "0;0;1", weight: 7, unique: false)]
        [ValidValue("0", "None", QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQM.Statuses.None)]
        [ValidValue("1", "Pending", QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQM.Statuses.Pending)]
        [ValidValue("2", "Approved", QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQM.Statuses.Approved)]
        [ValidValue("3", "Rejected", QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive.ARCHIVEQM.Statuses.Rejected)]
        public ValueColumn<Statuses> Status
        {
            get => _status;
            // The ValidValue attributes pair the codes "0" to "3" with None, Pending, Approved and
            // Rejected. The column default is "0", the code paired with None.
            set => UpdateColumn(ref _status, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column U_TargetUserCode in the Table
        /// </summary>
        [Column(ARCHIVEQM.TargetUserCode, false, false, OdbcType.NVarChar, 254, readOnly: false, defaultValue: null, "User Code of Target", "0;0;254", weight: 8, unique: false)]
        public ValueColumn<string> TargetUserCode
        {
            get => _targetUserCode;
            set => UpdateColumn(ref _targetUserCode, value);
        }

        /// <summary>
        /// Gets/Sets the value for the column VisOrder in the Table
        /// </summary>
        [Column(ARCHIVEQM.S_VisOrder, false, true, OdbcType.Int, 4, readOnly: false, defaultValue: null, description: "VisOrder", b1MetaData: null, 4, unique: false)]
        public ValueColumn<int> S_VisOrder
        {
            get => _s_VisOrder;
            set => UpdateColumn(ref _s_VisOrder, value);
        }

        #endregion

        #region Overloads

        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_DocEntry"/>
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> ArchiveId
        {
            // ArchiveId is another name for S_DocEntry and shares its field.
            get => S_DocEntry;
            set => S_DocEntry = value;
        }
        /// <summary>
        /// Gets/Sets the value for the column <see cref="S_LineId"/>
        /// </summary>
        [OverloadColumn(nameof(S_LineId))]
        public ValueColumn<int> Id2
        {
            // Id2 is another name for S_LineId and shares its field.
            get => S_LineId;
            set => S_LineId = value;
        }
        #endregion
        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ARCHIVEQMRow"/> class.
        /// </summary>
        public ARCHIVEQMRow() : base()
        {
            // The lookup supplies the column entries fetched below by property name, so each key
            // has to stay equal to its property's name.
            var columnDictionary = GetPropertyColumns();


            SetColumn(ref _s_DocEntry, columnDictionary["S_DocEntry"]);
            SetColumn(ref _s_LineId, columnDictionary["S_LineId"]);
            SetColumn(ref _s_LogInst, columnDictionary["S_LogInst"]);
            SetColumn(ref _s_Object, columnDictionary["S_Object"]);
            SetColumn(ref _actualArchive, columnDictionary["ActualArchive"]);
            SetColumn(ref _createDate, columnDictionary["CreateDate"]);
            SetColumn(ref _initiatorUserCode, columnDictionary["InitiatorUserCode"]);
            SetColumn(ref _remark, columnDictionary["Remark"]);
            SetColumn(ref _status, columnDictionary["Status"]);
            SetColumn(ref _targetUserCode, columnDictionary["TargetUserCode"]);
            SetColumn(ref _s_VisOrder, columnDictionary["S_VisOrder"]);
        }

        #endregion

        #region Internal Interface


        /// <inheritdoc />
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // Runs the same loading pass as ARCHIVELINKINGSRow, over this row's 11 fields, with
            // the same valuesAreDbValues flag passed to each one.
            this.UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_LineId, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _actualArchive, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _initiatorUserCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _remark, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _status, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _targetUserCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref _s_VisOrder, values, valuesAreDbValues);
        }


        /// <inheritdoc />
        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is created on each call and handed to the caller, so calls never
            // share it.
            var properties = new Dictionary<string, ValueTuple<Column, object>>();


            this.AddColumnToDictionary(ref _s_DocEntry, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_LineId, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_LogInst, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_Object, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _actualArchive, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _createDate, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _initiatorUserCode, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _remark, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _status, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _targetUserCode, properties, valuesAreDbValues);
            this.AddColumnToDictionary(ref _s_VisOrder, properties, valuesAreDbValues);
            return properties;
        }
        #endregion

        #region Overrides

        /// <inheritdoc />
        public new ARCHIVEQMRow Clone() => Clone(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns() => new[] { ARCHIVEQM.S_DocEntry, ARCHIVEQM.S_LineId };

        /// <inheritdoc />
        public override string[] GetPrimaryKeys() => new[] { _s_DocEntry.Value.ToString(), _s_LineId.Value.ToString() };


        /// <inheritdoc />
        public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
        {
            // Both key parts are required, in the order DocEntry then LineId, matching the order
            // GetPrimaryKeys returns. For example, { "7", "3" } passes, while null or { "7" }
            // fails before any field changes.
            if (keys == null || keys.Length != 2)
                return Globals.Utility.Result.Fail("Invalid set of keys");

            try
            {
                // DocEntry is stored before LineId. If the LineId update throws, the DocEntry
                // change already made is not undone, and the method still reports failure.
                UpdateColumn(ref _s_DocEntry, keys[0], false);
                UpdateColumn(ref _s_LineId, keys[1], false);
            }
            catch (Exception e)
            {
                // The exception is returned as a failed Result with a fixed message.
                return e.AsResult("Unable to set all keys");
            }
            // Reached only when both key parts were stored without an exception.
            return Globals.Utility.Result.SuccessResult;
        }

        /// <inheritdoc />
        public override int GetPrimaryKeyCount() => 2;
        #endregion
    }
}
