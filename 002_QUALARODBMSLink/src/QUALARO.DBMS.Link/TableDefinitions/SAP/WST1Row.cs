/*
 * Gives WST1 a typed row with two integer columns, WstCode and UserID, which together form the
 * key. The constructor binds both fields to their attribute metadata. UpdateColumnValues,
 * GetColumnValues and the key methods then handle the pair. The table is marked as not insertable.
 */
using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	[Table(WST1.TableName, "Confirmation Level - Rows", canInsert: false, canSelect: true, canUpdate: true, canDelete: true)]
	public class WST1Row: WST1 {

		private ValueColumn<int> _userID;
		private ValueColumn<int> _wstCode;

		/// <summary>
		/// UserID declares a default of "-1" in its Column attribute, while WstCode declares none.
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

		[Column(nameof(WstCode), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Code", null, 0)]
		public ValueColumn<int> WstCode {
			get {
				return _wstCode;
			}
			set {
				UpdateColumn(ref _wstCode, value);
			}
		}

		public WST1Row() {
			var columns = GetPropertyColumns();
			SetColumn(ref _userID, columns[WST1.UserID]);
			SetColumn(ref _wstCode, columns[WST1.WstCode]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
			UpdateColumnFromValues(ref _userID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _wstCode, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
			var colValues = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _userID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _wstCode, colValues, valuesAreDbValues);
			return colValues;
		}

		public WST1Row Clone() {
			return Clone<WST1Row>(this);
		}

		/// <summary>
		/// Key order is WstCode then UserID, the reverse of field order. WstCode 4 and UserID 9
		/// give GetPrimaryKeys {"4", "9"}.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() {
			return new string[] { WST1.WstCode, WST1.UserID };
		}

		public override string[] GetPrimaryKeys() {
			return new string[] { _wstCode.Value.ToString(), _userID.Value.ToString() };
		}

		/// <summary>
		/// A null or non-two-element array fails before parsing. If UserID fails to convert,
		/// WstCode keeps its new value and the exception is returned as a failed Result.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) {
			if (keys == null || keys.Length != GetPrimaryKeyCount()) return Result.Fail("Invalid set of keys");
			try {
				UpdateColumn(ref _wstCode, keys[0], false);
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
