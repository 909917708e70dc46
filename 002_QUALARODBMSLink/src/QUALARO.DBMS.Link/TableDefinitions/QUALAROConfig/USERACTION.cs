/*
 * Maps the @QUALARO_USERACTION table onto USERACTIONRow, a document-style row keyed by the integer
 * DocEntry. Each column has a ValueColumn backing field that is handled by three methods. The
 * constructor binds the field to its metadata, UpdateColumnValues fills it from a dictionary, and
 * GetColumnValues copies it out. All three therefore list the same 25 fields in the same order.
 * Date and Time are alias properties with no fields of their own: they forward to CreateDate and
 * CreateTime, and setting Date also derives Time from the hour and minute. The U_-prefixed columns
 * Action, Details, Machine, SapUser and WinUser are this table's own fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// The S_ constants name unprefixed columns, and Action, Details, Machine, SapUser and WinUser
    /// carry the U_ prefix.
    /// </summary>
    public abstract class USERACTION : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_USERACTION";

        public const string S_Canceled = "Canceled";
        public const string S_CreateDate = "CreateDate";
        public const string S_CreateTime = "CreateTime";
        public const string S_Creator = "Creator";
        public const string S_DataSource = "DataSource";
        public const string S_DocEntry = "DocEntry";
        public const string S_DocNum = "DocNum";
        public const string S_Handwrtten = "Handwrtten";
        public const string S_Instance = "Instance";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";
        public const string S_Period = "Period";
        public const string S_Remark = "Remark";
        public const string S_RequestStatus = "RequestStatus";
        public const string S_Series = "Series";
        public const string S_Status = "Status";
        public const string S_Transfered = "Transfered";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";

        public const string Action = "U_Action";
        public const string Details = "U_Details";
        public const string Machine = "U_Machine";
        public const string SapUser = "U_SapUser";
        public const string WinUser = "U_WinUser";

        /// <summary>
        /// Date and Time hold the same strings as S_CreateDate and S_CreateTime. A query built from
        /// either pair therefore targets the same two columns that the Date and Time alias
        /// properties use.
        /// </summary>
        public const string Date = "CreateDate";
        public const string Time = "CreateTime";
    }

    /// <summary>
    /// Implements IDocument rather than INoObject. Unlike the Code-keyed tables, it has no
    /// UsesCodeAsName, because its key is the numeric DocEntry and it has no Code/Name pair.
    /// </summary>
    [Table(USERACTION.TableName, "qualaro User Actions", true, true, false, false, true, Table.ModificationPermission.Full)]
    public class USERACTIONRow : USERACTION, IDocument
    {
        ValueColumn<string> _s_Canceled;
        [Column(USERACTION.S_Canceled, false, true, OdbcType.NVarChar, 1, false, null, description: "Canceled", weight: 6)]
        public ValueColumn<string> S_Canceled { get => _s_Canceled; set => UpdateColumn(ref _s_Canceled, value); }

        ValueColumn<DateTime> _s_CreateDate;
        [Column(USERACTION.S_CreateDate, false, true, OdbcType.DateTime, 16, false, null, description: "CreateDate", weight: 12, unique: false)]
        public ValueColumn<DateTime> S_CreateDate { get => _s_CreateDate; set => UpdateColumn(ref _s_CreateDate, value); }

        /// <summary>
        /// Alias for S_CreateDate, marked with OverloadColumn. It has no backing field, so it is
        /// absent from the constructor, UpdateColumnValues and GetColumnValues. Setting
        /// S_CreateDate directly leaves Time unchanged; only this setter keeps the two in step.
        /// </summary>
        [OverloadColumn(nameof(S_CreateDate))]
        public ValueColumn<DateTime> Date
        {
            get => S_CreateDate;
            set
            {
                S_CreateDate = value;
                // Time is computed after the date is stored and reads the stored value back,
                // giving hour*100+minute. For example, 14:35 gives 1435, 09:05 gives 905 and
                // midnight gives 0. Seconds are dropped, and the largest result, 2359, fits in a
                // short.
                Time = (ValueColumn<short>)(short)((S_CreateDate.Value.Hour * 100) + S_CreateDate.Value.Minute);
            }
        }

        ValueColumn<short> _s_CreateTime;
        [Column(USERACTION.S_CreateTime, false, true, OdbcType.SmallInt, 2, false, null, description: "CreateTime", weight: 13, unique: false)]
        public ValueColumn<short> S_CreateTime { get => _s_CreateTime; set => UpdateColumn(ref _s_CreateTime, value); }

        /// <summary>
        /// Alias for S_CreateTime, with reads and writes passed straight through. The
        /// hour-and-minute number set by Date therefore lands in the CreateTime column.
        /// </summary>
        [OverloadColumn(nameof(S_CreateTime))]
        public ValueColumn<short> Time { get => S_CreateTime; set => S_CreateTime = value; }

        ValueColumn<string> _s_Creator;
        [Column(USERACTION.S_Creator, false, true, OdbcType.NVarChar, 8, false, null, description: "Creator", weight: 18)]
        public ValueColumn<string> S_Creator { get => _s_Creator; set => UpdateColumn(ref _s_Creator, value); }

        ValueColumn<string> _s_DataSource;
        [Column(USERACTION.S_DataSource, false, true, OdbcType.NVarChar, 1, false, null, description: "DataSource", weight: 16)]
        public ValueColumn<string> S_DataSource { get => _s_DataSource; set => UpdateColumn(ref _s_DataSource, value); }

        ValueColumn<int> _s_DocEntry;
        /// <summary>
        /// DocEntry is the only key column. It is an int, so GetPrimaryKeys turns it into a string,
        /// and SetPrimaryKeys hands UpdateColumn a string.
        /// </summary>
        [Column(USERACTION.S_DocEntry, true, false, OdbcType.Int, 4, false, null, description: "DocEntry", weight: 0, unique: false)]
        public ValueColumn<int> S_DocEntry { get => _s_DocEntry; set => UpdateColumn(ref _s_DocEntry, value); }

        ValueColumn<int> _s_DocNum;
        [Column(USERACTION.S_DocNum, false, true, OdbcType.Int, 4, false, null, description: "DocNum", weight: 1, unique: false)]
        public ValueColumn<int> S_DocNum { get => _s_DocNum; set => UpdateColumn(ref _s_DocNum, value); }

        ValueColumn<string> _s_Handwrtten;
        [Column(USERACTION.S_Handwrtten, false, true, OdbcType.NVarChar, 1, false, null, description: "Handwrtten", weight: 5)]
        public ValueColumn<string> S_Handwrtten { get => _s_Handwrtten; set => UpdateColumn(ref _s_Handwrtten, value); }

        ValueColumn<short> _s_Instance;
        [Column(USERACTION.S_Instance, false, true, OdbcType.SmallInt, 2, false, null, description: "Instance", weight: 3, unique: false)]
        public ValueColumn<short> S_Instance { get => _s_Instance; set => UpdateColumn(ref _s_Instance, value); }

        ValueColumn<int> _s_LogInst;
        [Column(USERACTION.S_LogInst, false, true, OdbcType.Int, 4, false, null, description: "LogInst", weight: 8, unique: false)]
        public ValueColumn<int> S_LogInst { get => _s_LogInst; set => UpdateColumn(ref _s_LogInst, value); }

        ValueColumn<string> _s_Object;
        [Column(USERACTION.S_Object, false, true, OdbcType.NVarChar, 20, false, null, description: "Object", weight: 7)]
        public ValueColumn<string> S_Object { get => _s_Object; set => UpdateColumn(ref _s_Object, value); }

        ValueColumn<int> _s_Period;
        [Column(USERACTION.S_Period, false, true, OdbcType.Int, 4, false, null, description: "Period", weight: 2, unique: false)]
        public ValueColumn<int> S_Period { get => _s_Period; set => UpdateColumn(ref _s_Period, value); }

        ValueColumn<string> _s_Remark;
        /// <summary>
        /// Remark is NText with the size 1073741823 (2^30 − 1), so it is not limited like the short
        /// NVarChar columns around it.
        /// </summary>
        [Column(USERACTION.S_Remark, false, true, OdbcType.NText, 1073741823, false, null, description: "Remark", weight: 19, unique: false)]
        public ValueColumn<string> S_Remark { get => _s_Remark; set => UpdateColumn(ref _s_Remark, value); }

        ValueColumn<string> _s_RequestStatus;
        [Column(USERACTION.S_RequestStatus, false, true, OdbcType.NVarChar, 1, false, null, description: "RequestStatus", weight: 17)]
        public ValueColumn<string> S_RequestStatus { get => _s_RequestStatus; set => UpdateColumn(ref _s_RequestStatus, value); }

        ValueColumn<int> _s_Series;
        [Column(USERACTION.S_Series, false, true, OdbcType.Int, 4, false, null, description: "Series", weight: 4, unique: false)]
        public ValueColumn<int> S_Series { get => _s_Series; set => UpdateColumn(ref _s_Series, value); }

        ValueColumn<string> _s_Status;
        [Column(USERACTION.S_Status, false, true, OdbcType.NVarChar, 1, false, null, description: "Status", weight: 11)]
        public ValueColumn<string> S_Status { get => _s_Status; set => UpdateColumn(ref _s_Status, value); }

        ValueColumn<string> _s_Transfered;
        [Column(USERACTION.S_Transfered, false, true, OdbcType.NVarChar, 1, false, null, description: "Transfered", weight: 10)]
        public ValueColumn<string> S_Transfered { get => _s_Transfered; set => UpdateColumn(ref _s_Transfered, value); }


        ValueColumn<int> _action;
        [Column(USERACTION.Action, false, true, OdbcType.Int, 4, false, null, description: "Action", weight: 23, unique: false)]
        public ValueColumn<int> Action { get => _action; set => UpdateColumn(ref _action, value); }

        ValueColumn<string> _details;
        /// <summary>
        /// Details is declared as NVarChar but with the same 1073741823 size as the NText Remark
        /// column.
        /// </summary>
        [Column(USERACTION.Details, false, false, OdbcType.NVarChar, 1073741823, false, null, description: "Details", weight: 24)]
        public ValueColumn<string> Details { get => _details; set => UpdateColumn(ref _details, value); }

        ValueColumn<string> _machine;
        [Column(USERACTION.Machine, false, true, OdbcType.NVarChar, 254, false, null, description: "Machine", weight: 22)]
        public ValueColumn<string> Machine { get => _machine; set => UpdateColumn(ref _machine, value); }

        ValueColumn<string> _sapUser;
        [Column(USERACTION.SapUser, false, true, OdbcType.NVarChar, 254, false, null, description: "SAP User", weight: 20)]
        public ValueColumn<string> SapUser { get => _sapUser; set => UpdateColumn(ref _sapUser, value); }

        ValueColumn<string> _winUser;
        [Column(USERACTION.WinUser, false, true, OdbcType.NVarChar, 254, false, null, description: "Windows User", weight: 21)]
        public ValueColumn<string> WinUser { get => _winUser; set => UpdateColumn(ref _winUser, value); }

        /// <summary>
        /// No alias covers the UpdateDate and UpdateTime pair. Nothing in this class derives
        /// UpdateTime from UpdateDate the way Date derives CreateTime, so callers set both.
        /// </summary>
        ValueColumn<DateTime> _s_UpdateDate;
        [Column(USERACTION.S_UpdateDate, false, true, OdbcType.DateTime, 16, false, null, description: "UpdateDate", weight: 14, unique: false)]
        public ValueColumn<DateTime> S_UpdateDate { get => _s_UpdateDate; set => UpdateColumn(ref _s_UpdateDate, value); }

        ValueColumn<short> _s_UpdateTime;
        [Column(USERACTION.S_UpdateTime, false, true, OdbcType.SmallInt, 2, false, null, description: "UpdateTime", weight: 15, unique: false)]
        public ValueColumn<short> S_UpdateTime { get => _s_UpdateTime; set => UpdateColumn(ref _s_UpdateTime, value); }

        ValueColumn<int> _s_UserSign;
        [Column(USERACTION.S_UserSign, false, true, OdbcType.Int, 4, false, null, description: "UserSign", weight: 9, unique: false)]
        public ValueColumn<int> S_UserSign { get => _s_UserSign; set => UpdateColumn(ref _s_UserSign, value); }


        /// <summary>
        /// Binds all 25 backing fields by property name through nameof. A name without a
        /// Column-attributed property makes the indexer throw KeyNotFoundException. Date and Time
        /// are not bound because they reuse the CreateDate and CreateTime fields.
        /// </summary>
        public USERACTIONRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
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
            SetColumn(ref _action, columns[nameof(Action)]);
            SetColumn(ref _details, columns[nameof(Details)]);
            SetColumn(ref _machine, columns[nameof(Machine)]);
            SetColumn(ref _sapUser, columns[nameof(SapUser)]);
            SetColumn(ref _winUser, columns[nameof(WinUser)]);
            SetColumn(ref _s_UpdateDate, columns[nameof(S_UpdateDate)]);
            SetColumn(ref _s_UpdateTime, columns[nameof(S_UpdateTime)]);
            SetColumn(ref _s_UserSign, columns[nameof(S_UserSign)]);
        }

        /// <summary>
        /// Loads every field from the values dictionary, passing valuesAreDbValues through. Date
        /// and Time are not listed, so incoming values reach them only through the CreateDate and
        /// CreateTime fields. Loading these does not run the Date setter, so CreateTime comes from
        /// the dictionary as it is, not from CreateDate.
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
            UpdateColumnFromValues(ref _action, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _details, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _machine, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapUser, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _winUser, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Creates a new dictionary on every call and makes one helper call per backing field, in
        /// the same order as the constructor. The aliases add nothing of their own.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> retDict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Canceled, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateDate, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_CreateTime, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Creator, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DataSource, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocEntry, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_DocNum, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Handwrtten, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Instance, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Period, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Remark, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_RequestStatus, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Series, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Status, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Transfered, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _action, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _details, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _machine, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _sapUser, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _winUser, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateDate, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UpdateTime, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_UserSign, retDict, valuesAreDbValues);
            return retDict;
        }

        public USERACTIONRow Clone() => Clone<USERACTIONRow>(this);
        /// <summary>
        /// The key is the DocEntry column alone, consistent with GetPrimaryKeyCount returning 1.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { USERACTION.S_DocEntry };
        /// <summary>
        /// Formats the int with ToString, so a DocEntry of 42 yields the one-element array ["42"].
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _s_DocEntry.Value.ToString() };
        /// <summary>
        /// Accepts exactly one key. A null array or any other count fails before the row is
        /// touched. Only DocEntry is written, and the string is passed as object, which leaves any
        /// conversion to int to UpdateColumn. An exception from that call is returned as a failed
        /// Result instead of propagating.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
            }
            catch (Exception x)
            {
                return x.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
    }
}
