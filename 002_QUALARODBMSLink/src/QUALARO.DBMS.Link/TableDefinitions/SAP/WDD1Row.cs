/*
 * Gives the WDD1 table a typed row with ten ValueColumn fields. In the constructor each field is
 * bound to metadata from its property's Column attribute, and afterwards it changes only through
 * UpdateColumn. UpdateColumnValues fills the fields from a name-to-value dictionary, and
 * GetColumnValues builds a fresh dictionary from them; both pass the valuesAreDbValues flag
 * through unchanged. The row is keyed by WddCode, StepCode and UserID in that order, which differs
 * from declaration order. The table is marked as not insertable.
 */
using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	[Table(WDD1.TableName, "Documents for Approval - Authorizers", canInsert: false, canSelect: true, canUpdate: true, canDelete: true)]
	public class WDD1Row: WDD1 {

		private ValueColumn<DateTime> _createDate;
		/// <summary>
		/// Both times are held as short to match their SmallInt columns, kept apart from the
		/// DateTime date columns.
		/// </summary>
		private ValueColumn<short> _createTime;
		private ValueColumn<string> _remarks;
		/// <summary>
		/// Typed as the Statuses enum although the column is a one-character NVarChar; the
		/// letter-to-member mapping sits on the Status property.
		/// </summary>
		private ValueColumn<Statuses> _status;
		private ValueColumn<int> _stepCode;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<short> _updateTime;
		private ValueColumn<int> _userID;
		private ValueColumn<short> _userSign;
		private ValueColumn<int> _wddCode;

		[Column(nameof(CreateDate), false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Request Date", null, 6)]
		public ValueColumn<DateTime> CreateDate {
			get {
				return _createDate;
			}
			set {
				UpdateColumn(ref _createDate, value);
			}
		}

		[Column(nameof(CreateTime), false, true, System.Data.Odbc.OdbcType.SmallInt, 2, true, null, "Request Time", null, 7)]
		public ValueColumn<short> CreateTime {
			get {
				return _createTime;
			}
			set {
				UpdateColumn(ref _createTime, value);
			}
		}

		[Column(nameof(Remarks), false, true, System.Data.Odbc.OdbcType.NVarChar, 254, true, null, "Remarks", null, 4)]
		public ValueColumn<string> Remarks {
			get {
				return _remarks;
			}
			set {
				UpdateColumn(ref _remarks, value);
			}
		}

		/// <summary>
		/// Maps the stored letters N, W and Y to NotApproved, Pending and Approved. The column
		/// default "W" therefore corresponds to Pending.
		/// </summary>
		[Column(nameof(Status), false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "W", "Status", null, 3)]
		[ValidValue("N", "Not Approved", Statuses.NotApproved)]
		[ValidValue("W", "Pending", Statuses.Pending)]
		[ValidValue("Y", "Approved", Statuses.Approved)]
		public ValueColumn<Statuses> Status {
			get {
				return _status;
			}
			set {
				UpdateColumn(ref _status, value);
			}
		}

		/// <summary>
		/// The first flag in Column is true only for StepCode, UserID and WddCode, exactly the
		/// columns GetPrimaryKeyColumns returns.
		/// </summary>
		[Column(nameof(StepCode), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Stage Key", null, 1)]
		public ValueColumn<int> StepCode {
			get {
				return _stepCode;
			}
			set {
				UpdateColumn(ref _stepCode, value);
			}
		}

		[Column(nameof(UpdateDate), false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Date of Update", null, 8)]
		public ValueColumn<DateTime> UpdateDate {
			get {
				return _updateDate;
			}
			set {
				UpdateColumn(ref _updateDate, value);
			}
		}

		[Column(nameof(UpdateTime), false, true, System.Data.Odbc.OdbcType.SmallInt, 2, true, null, "Update Time", null, 9)]
		public ValueColumn<short> UpdateTime {
			get {
				return _updateTime;
			}
			set {
				UpdateColumn(ref _updateTime, value);
			}
		}

		[Column(nameof(UserID), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Authorizer Code", null, 2)]
		public ValueColumn<int> UserID {
			get {
				return _userID;
			}
			set {
				UpdateColumn(ref _userID, value);
			}
		}

		[Column(nameof(UserSign), false, true, System.Data.Odbc.OdbcType.SmallInt, 2, true, null, "User Signature", null, 5)]
		public ValueColumn<short> UserSign {
			get {
				return _userSign;
			}
			set {
				UpdateColumn(ref _userSign, value);
			}
		}

		[Column(nameof(WddCode), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Internal ID", null, 0)]
		public ValueColumn<int> WddCode {
			get {
				return _wddCode;
			}
			set {
				UpdateColumn(ref _wddCode, value);
			}
		}

		/// <summary>
		/// Calls GetPropertyColumns once and indexes the result with the WDD1 constants, each of
		/// which equals its property name through nameof.
		/// </summary>
		public WDD1Row() {
			var columns = GetPropertyColumns();
			SetColumn(ref _createDate, columns[WDD1.CreateDate]);
			SetColumn(ref _createTime, columns[WDD1.CreateTime]);
			SetColumn(ref _remarks, columns[WDD1.Remarks]);
			SetColumn(ref _status, columns[WDD1.Status]);
			SetColumn(ref _stepCode, columns[WDD1.StepCode]);
			SetColumn(ref _updateDate, columns[WDD1.UpdateDate]);
			SetColumn(ref _updateTime, columns[WDD1.UpdateTime]);
			SetColumn(ref _userID, columns[WDD1.UserID]);
			SetColumn(ref _userSign, columns[WDD1.UserSign]);
			SetColumn(ref _wddCode, columns[WDD1.WddCode]);
		}

		/// <summary>
		/// Runs all ten fields through UpdateColumnFromValues in declaration order with a single
		/// flag. One dictionary is therefore read entirely as database values or entirely as
		/// property values.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
			UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _createTime, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _remarks, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _status, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _stepCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateTime, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _userID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _userSign, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _wddCode, values, valuesAreDbValues);
		}

		/// <summary>
		/// Creates a new dictionary per call, so callers receive a separate dictionary instance
		/// each time.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
			var colValues = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _createDate, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _createTime, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _remarks, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _status, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _stepCode, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTime, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _userID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _userSign, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _wddCode, colValues, valuesAreDbValues);
			return colValues;
		}

		public WDD1Row Clone() {
			return Clone<WDD1Row>(this);
		}

		/// <summary>
		/// The order WddCode, StepCode, UserID must match the values GetPrimaryKeys returns and the
		/// indices SetPrimaryKeys reads.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() {
			return new string[] { WDD1.WddCode, WDD1.StepCode, WDD1.UserID };
		}

		/// <summary>
		/// For WddCode 7, StepCode 3 and UserID 12 this returns {"7", "3", "12"}.
		/// </summary>
		public override string[] GetPrimaryKeys() {
			return new string[] { _wddCode.Value.ToString(), _stepCode.Value.ToString(), _userID.Value.ToString() };
		}

		/// <summary>
		/// Needs exactly three keys: keys[0] goes to WddCode, keys[1] to StepCode and keys[2] to
		/// UserID. If parsing keys[2] throws, WddCode and StepCode keep their new values and the
		/// exception is returned as a failed Result.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) {
			if (keys == null || keys.Length != GetPrimaryKeyCount()) return Result.Fail("Invalid set of keys");
			try {
				UpdateColumn(ref _wddCode, keys[0], false);
				UpdateColumn(ref _stepCode, keys[1], false);
				UpdateColumn(ref _userID, keys[2], false);
			}catch(System.Exception e) {
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Must equal the length of GetPrimaryKeyColumns, because SetPrimaryKeys validates incoming
		/// arrays against this count.
		/// </summary>
		public override int GetPrimaryKeyCount() {
			return 3;
		}
	}
}
