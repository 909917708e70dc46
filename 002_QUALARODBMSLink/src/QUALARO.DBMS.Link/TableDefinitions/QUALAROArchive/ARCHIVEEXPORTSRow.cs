/*
 * Describes one row of the "@QUALARO_ARCHIVEEXPORTS" table as typed ValueColumn fields. Each field
 * is exposed through a property whose Column attribute gives the database column name, ODBC type
 * and size. The constructor binds every field to its column metadata. UpdateColumnValues fills the
 * fields from a name/value dictionary, and GetColumnValues reads them back out paired with their
 * Column. Because all three list the same 24 fields by hand, a new column has to be added in each
 * of them. DocEntry is the single primary key, and the alias properties CreateDate, CreateTime and
 * Id forward to the underlying columns.
 */
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
	[Table("@QUALARO_ARCHIVEEXPORTS", "QUALARO.DMS ArchiveExports", true, true, false, false, true, Table.ModificationPermission.Full)]
	public class ARCHIVEEXPORTSRow : ARCHIVEEXPORTS, IDocument
	{
		/// <summary>
		/// One backing field per table column; the property setters below route changes through
		/// UpdateColumn instead of assigning the field directly, and the constructor must bind each
		/// field before it is used.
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
		private ValueColumn<int> _archiveId;
		private ValueColumn<string> _tenantId;
		private ValueColumn<int> _type;
		private ValueColumn<string> _user;
		private ValueColumn<DateTime> _s_UpdateDate;
		private ValueColumn<short> _s_UpdateTime;
		private ValueColumn<int> _s_UserSign;

		/// <summary>
		/// The first Column argument is the database column name and the fourth the ODBC type; the
		/// property name is what the constructor uses to find the metadata.
		/// </summary>
		[Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
		public ValueColumn<string> S_Canceled
		{
			get => _s_Canceled;
			set => UpdateColumn(ref _s_Canceled, value);
		}

		[Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
		public ValueColumn<DateTime> S_CreateDate
		{
			get => _s_CreateDate;
			set => UpdateColumn(ref _s_CreateDate, value);
		}

		[Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
		public ValueColumn<short> S_CreateTime
		{
			get => _s_CreateTime;
			set => UpdateColumn(ref _s_CreateTime, value);
		}

		[Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
		public ValueColumn<string> S_Creator
		{
			get => _s_Creator;
			set => UpdateColumn(ref _s_Creator, value);
		}

		[Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
		public ValueColumn<string> S_DataSource
		{
			get => _s_DataSource;
			set => UpdateColumn(ref _s_DataSource, value);
		}

		/// <summary>
		/// DocEntry is the only column whose second and third Column flags are flipped relative to
		/// every other column, and it is the one column reported and set by the primary key methods
		/// at the end of the class.
		/// </summary>
		[Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
		public ValueColumn<int> S_DocEntry
		{
			get => _s_DocEntry;
			set => UpdateColumn(ref _s_DocEntry, value);
		}

		[Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
		public ValueColumn<int> S_DocNum
		{
			get => _s_DocNum;
			set => UpdateColumn(ref _s_DocNum, value);
		}

		[Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
		public ValueColumn<string> S_Handwrtten
		{
			get => _s_Handwrtten;
			set => UpdateColumn(ref _s_Handwrtten, value);
		}

		[Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
		public ValueColumn<short> S_Instance
		{
			get => _s_Instance;
			set => UpdateColumn(ref _s_Instance, value);
		}

		[Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
		public ValueColumn<int> S_LogInst
		{
			get => _s_LogInst;
			set => UpdateColumn(ref _s_LogInst, value);
		}

		[Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
		public ValueColumn<string> S_Object
		{
			get => _s_Object;
			set => UpdateColumn(ref _s_Object, value);
		}

		[Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
		public ValueColumn<int> S_Period
		{
			get => _s_Period;
			set => UpdateColumn(ref _s_Period, value);
		}

		[Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
		public ValueColumn<string> S_Remark
		{
			get => _s_Remark;
			set => UpdateColumn(ref _s_Remark, value);
		}

		[Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
		public ValueColumn<string> S_RequestStatus
		{
			get => _s_RequestStatus;
			set => UpdateColumn(ref _s_RequestStatus, value);
		}

		[Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
		public ValueColumn<int> S_Series
		{
			get => _s_Series;
			set => UpdateColumn(ref _s_Series, value);
		}

		[Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
		public ValueColumn<string> S_Status
		{
			get => _s_Status;
			set => UpdateColumn(ref _s_Status, value);
		}

		[Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
		public ValueColumn<string> S_Transfered
		{
			get => _s_Transfered;
			set => UpdateColumn(ref _s_Transfered, value);
		}

		/// <summary>
		/// For the four U_ columns the property name drops the prefix, so the database name
		/// ("U_ArchiveId") and the constructor lookup key ("ArchiveId") differ.
		/// </summary>
		[Column("U_ArchiveId", false, true, OdbcType.Int, 4, false, null, "ArchiveId", "2;0;10", 20, false)]
		public ValueColumn<int> ArchiveId
		{
			get => _archiveId;
			set => UpdateColumn(ref _archiveId, value);
		}

		[Column("U_TenantId", false, true, OdbcType.NVarChar, 200, false, null, "TenantId", "0;0;200", 21, false)]
		public ValueColumn<string> TenantId
		{
			get => _tenantId;
			set => UpdateColumn(ref _tenantId, value);
		}

		[Column("U_Type", false, true, OdbcType.Int, 4, false, null, "Type", "2;0;10", 22, false)]
		public ValueColumn<int> Type
		{
			get => _type;
			set => UpdateColumn(ref _type, value);
		}

		[Column("U_User", false, true, OdbcType.NVarChar, 254, false, null, "User", "0;0;254", 23, false)]
		public ValueColumn<string> User
		{
			get => _user;
			set => UpdateColumn(ref _user, value);
		}

		[Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
		public ValueColumn<DateTime> S_UpdateDate
		{
			get => _s_UpdateDate;
			set => UpdateColumn(ref _s_UpdateDate, value);
		}

		[Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
		public ValueColumn<short> S_UpdateTime
		{
			get => _s_UpdateTime;
			set => UpdateColumn(ref _s_UpdateTime, value);
		}

		[Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
		public ValueColumn<int> S_UserSign
		{
			get => _s_UserSign;
			set => UpdateColumn(ref _s_UserSign, value);
		}

		/// <summary>
		/// Setting CreateDate also derives CreateTime as hour * 100 + minute, so 14:37:52 stores
		/// 1437 with seconds dropped; assigning S_CreateDate directly does not touch the time
		/// column.
		/// </summary>
		[OverloadColumn("S_CreateDate")]
		public ValueColumn<DateTime> CreateDate { get => S_CreateDate; set { S_CreateDate = value; CreateTime = (ValueColumn<short>)(short)(S_CreateDate.Value.Hour * 100 + S_CreateDate.Value.Minute); } }
		/// <summary>
		/// Only forwards to S_CreateTime; setting it does not change CreateDate, so the two can be
		/// set out of step.
		/// </summary>
		[OverloadColumn("S_CreateTime")]
		public ValueColumn<short> CreateTime { get => S_CreateTime; set => S_CreateTime = value; }
		/// <summary>
		/// Id is another name for DocEntry, reading and writing the same field.
		/// </summary>
		[OverloadColumn("S_DocEntry")]
		public ValueColumn<int> Id { get => S_DocEntry; set => S_DocEntry = value; }

		/// <summary>
		/// Binds every ValueColumn field to the Column metadata collected from this class's
		/// attributed properties.
		/// </summary>
		public ARCHIVEEXPORTSRow()
		{
			// The lookup is keyed by property name, so renaming a property means changing the
			// matching string here as well.
			var columns = GetPropertyColumns();
			SetColumn(ref _s_Canceled, columns["S_Canceled"]);
			SetColumn(ref _s_CreateDate, columns["S_CreateDate"]);
			SetColumn(ref _s_CreateTime, columns["S_CreateTime"]);
			SetColumn(ref _s_Creator, columns["S_Creator"]);
			SetColumn(ref _s_DataSource, columns["S_DataSource"]);
			SetColumn(ref _s_DocEntry, columns["S_DocEntry"]);
			SetColumn(ref _s_DocNum, columns["S_DocNum"]);
			SetColumn(ref _s_Handwrtten, columns["S_Handwrtten"]);
			SetColumn(ref _s_Instance, columns["S_Instance"]);
			SetColumn(ref _s_LogInst, columns["S_LogInst"]);
			SetColumn(ref _s_Object, columns["S_Object"]);
			SetColumn(ref _s_Period, columns["S_Period"]);
			SetColumn(ref _s_Remark, columns["S_Remark"]);
			SetColumn(ref _s_RequestStatus, columns["S_RequestStatus"]);
			SetColumn(ref _s_Series, columns["S_Series"]);
			SetColumn(ref _s_Status, columns["S_Status"]);
			SetColumn(ref _s_Transfered, columns["S_Transfered"]);
			SetColumn(ref _archiveId, columns["ArchiveId"]);
			SetColumn(ref _tenantId, columns["TenantId"]);
			SetColumn(ref _type, columns["Type"]);
			SetColumn(ref _user, columns["User"]);
			SetColumn(ref _s_UpdateDate, columns["S_UpdateDate"]);
			SetColumn(ref _s_UpdateTime, columns["S_UpdateTime"]);
			SetColumn(ref _s_UserSign, columns["S_UserSign"]);
		}


		/// <summary>
		/// Refreshes every column from the given dictionary; valuesAreDbValues is passed through
		/// unchanged to each UpdateColumnFromValues call. A field left out of this list would keep
		/// its old value when the row is reloaded.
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
			UpdateColumnFromValues(ref _archiveId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _tenantId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _type, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _user, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a fresh dictionary on each call, with one entry per column holding its Column
		/// metadata and current value; a field left out here would never be handed back by this
		/// method.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new System.Collections.Generic.Dictionary<string, (Column column, object value)>();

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
			AddColumnToDictionary(ref _archiveId, result, valuesAreDbValues);
			AddColumnToDictionary(ref _tenantId, result, valuesAreDbValues);
			AddColumnToDictionary(ref _type, result, valuesAreDbValues);
			AddColumnToDictionary(ref _user, result, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UpdateDate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UpdateTime, result, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UserSign, result, valuesAreDbValues);

			return result;
		}

		/// <summary>
		/// Hides the base Clone so callers get an ARCHIVEEXPORTSRow back without a cast.
		/// </summary>
		public new ARCHIVEEXPORTSRow Clone() => Clone<ARCHIVEEXPORTSRow>(this);

		/// <summary>
		/// Returns the database column name "DocEntry", not the property name S_DocEntry.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() => new[] { "DocEntry" };

		/// <summary>
		/// Gives the key value as text in the same order as GetPrimaryKeyColumns, e.g. DocEntry 42
		/// yields { "42" }.
		/// </summary>
		public override string[] GetPrimaryKeys() => new[] { _s_DocEntry.Value.ToString() };

		/// <summary>
		/// Accepts exactly one key; a null array or a count other than one returns a failed Result
		/// before DocEntry is touched.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// The key string is handed over as an object so UpdateColumn converts it to the
				// int column; any exception raised while doing so is caught and returned as a
				// failed Result rather than thrown.
				UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <summary>
		/// Must stay equal to the length of the arrays returned by GetPrimaryKeyColumns and
		/// GetPrimaryKeys.
		/// </summary>
		public override int GetPrimaryKeyCount() => 1;
	}
}
