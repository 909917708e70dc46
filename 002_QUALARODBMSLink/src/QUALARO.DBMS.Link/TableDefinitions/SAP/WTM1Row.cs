/*
 * Gives WTM1 a typed row with integer columns WtmCode and UserID, which together make the key. The
 * constructor binds both fields to attribute metadata. UpdateColumnValues and GetColumnValues move
 * their values, and the key methods use the order WtmCode, UserID. The table is marked as not
 * insertable.
 */
using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	[Table(WTM1.TableName, "Approval Templates - Producers", canInsert: false, canSelect: true, canUpdate: true, canDelete: true)]
	public class WTM1Row: WTM1 {

		private ValueColumn<int> _userID;
		private ValueColumn<int> _wtmCode;

		/// <summary>
		/// UserID carries a default of "-1"; WtmCode has no default.
		/// </summary>
		[Column(nameof(UserID), true, false, System.Data.Odbc.OdbcType.Int, 4, true, "-1", "User Code", null, 1)]
		public ValueColumn<int> UserID {
			get {
				return _userID;
			}
			set {
				UpdateColumn(ref _userID, value);
			}
		}

		[Column(nameof(WtmCode), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Code", null, 0)]
		public ValueColumn<int> WtmCode {
			get {
				return _wtmCode;
			}
			set {
				UpdateColumn(ref _wtmCode, value);
			}
		}

		public WTM1Row() {
			var columns = GetPropertyColumns();
			SetColumn(ref _userID, columns[WTM1.UserID]);
			SetColumn(ref _wtmCode, columns[WTM1.WtmCode]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
			UpdateColumnFromValues(ref _userID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _wtmCode, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
			var colValues = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _userID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _wtmCode, colValues, valuesAreDbValues);
			return colValues;
		}

		public WTM1Row Clone() {
			return Clone<WTM1Row>(this);
		}

		/// <summary>
		/// Listed WtmCode first although UserID is declared first. WtmCode 5 with UserID 1 gives
		/// GetPrimaryKeys {"5", "1"}.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() {
			return new string[] { WTM1.WtmCode, WTM1.UserID };
		}

		public override string[] GetPrimaryKeys() {
			return new string[] { _wtmCode.Value.ToString(), _userID.Value.ToString() };
		}

		/// <summary>
		/// Checks for a non-null two-element array first. A conversion exception is returned as a
		/// failed Result, with any WtmCode already set left in place.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) {
			if (keys == null || keys.Length != GetPrimaryKeyCount()) return Result.Fail("Invalid set of keys");
			try {
				UpdateColumn(ref _wtmCode, keys[0], false);
				UpdateColumn(ref _userID, keys[1], false);
			}catch(System.Exception e) {
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount() {
			return 2;
		}
	}
}
