/*
 * Gives the VPM1 table a typed row class built on VPM1. Each column lives in a private ValueColumn
 * field behind a property, whose Column attribute carries the metadata and whose setter goes
 * through UpdateColumn. The constructor binds every field to that metadata. UpdateColumnValues and
 * GetColumnValues then move values in and out in the same field order. The composite key is DocNum
 * then LineID, and the three key methods all follow that order. The Table attribute marks rows as
 * selectable, updatable and deletable but not insertable.
 */
using QUALARO.DBMS;
using QUALARO.Globals.Utility;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP {

	[Table(VPM1.TableName, "Outgoing Payments - Check Rows", canInsert: false, canSelect: true, canUpdate: true, canDelete: true)]
	public class VPM1Row: VPM1 {

		/// <summary>
		/// Every column appears in five places: its field, its property, a SetColumn call in the
		/// constructor, and a line in both UpdateColumnValues and GetColumnValues. A field left out
		/// of one of the two value methods is not loaded or not returned by it.
		/// </summary>
		private ValueColumn<int> _docNum;
		private ValueColumn<int> _lineID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		/// <summary>
		/// The first flag in Column is true only for DocNum and LineID, the two columns
		/// GetPrimaryKeyColumns returns.
		/// </summary>
		[Column(nameof(DocNum), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Number", null, 0)]
		public ValueColumn<int> DocNum {
			get {
				return _docNum;
			}
			set {
				UpdateColumn(ref _docNum, value);
			}
		}

		[Column(nameof(LineID), true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Row Number", null, 1)]
		public ValueColumn<int> LineID {
			get {
				return _lineID;
			}
			set {
				UpdateColumn(ref _lineID, value);
			}
		}

		/// <summary>
		/// The user-defined columns give their U_-prefixed database name as a string literal in the
		/// attribute, while the constructor looks them up by the unprefixed property name.
		/// </summary>
		[Column("U_CKSDMSFILEID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 24)]
		public ValueColumn<int> CKSDMSFILEID {
			get {
				return _cKSDMSFILEID;
			}
			set {
				UpdateColumn(ref _cKSDMSFILEID, value);
			}
		}

		[Column("U_CKSDMSID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 23)]
		public ValueColumn<int> CKSDMSID {
			get {
				return _cKSDMSID;
			}
			set {
				UpdateColumn(ref _cKSDMSID, value);
			}
		}

		[Column("U_CKSDMSPRINTGUID", false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 25)]
		public ValueColumn<string> CKSDMSPRINTGUID {
			get {
				return _cKSDMSPRINTGUID;
			}
			set {
				UpdateColumn(ref _cKSDMSPRINTGUID, value);
			}
		}

		/// <summary>
		/// Fetches the column metadata once and indexes it five times. Key columns are looked up
		/// through the VPM1 constants and the user-defined ones through nameof, which follows a
		/// property rename at compile time.
		/// </summary>
		public VPM1Row() {
			var columns = GetPropertyColumns();
			SetColumn(ref _docNum, columns[VPM1.DocNum]);
			SetColumn(ref _lineID, columns[VPM1.LineID]);
			SetColumn(ref _cKSDMSFILEID, columns[nameof(CKSDMSFILEID)]);
			SetColumn(ref _cKSDMSID, columns[nameof(CKSDMSID)]);
			SetColumn(ref _cKSDMSPRINTGUID, columns[nameof(CKSDMSPRINTGUID)]);
		}

		/// <summary>
		/// One valuesAreDbValues flag is passed to all five fields, so a single dictionary is
		/// treated as wholly one kind of value.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues) {
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lineID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on each call, filled in field declaration order.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues) {
			var colValues = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _docNum, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _lineID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, colValues, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, colValues, valuesAreDbValues);
			return colValues;
		}

		/// <summary>
		/// Passes the concrete type to the generic base Clone, so the result is typed as VPM1Row
		/// without a cast.
		/// </summary>
		public VPM1Row Clone() {
			return Clone<VPM1Row>(this);
		}

		/// <summary>
		/// GetPrimaryKeys returns its values in this order, and SetPrimaryKeys reads keys[0] and
		/// keys[1] in it.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() {
			return new string[] { VPM1.DocNum, VPM1.LineID };
		}

		/// <summary>
		/// For DocNum 15 and LineID 2 this yields {"15", "2"}.
		/// </summary>
		public override string[] GetPrimaryKeys() {
			return new string[] { _docNum.Value.ToString(), _lineID.Value.ToString() };
		}

		/// <summary>
		/// A null array, or one whose length differs from GetPrimaryKeyCount (2), fails before any
		/// parsing. A conversion exception comes back as a failed Result, and a DocNum set before
		/// LineID throws is not reset.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) {
			if (keys == null || keys.Length != GetPrimaryKeyCount()) return Result.Fail("Invalid set of keys");
			try {
				UpdateColumn(ref _docNum, keys[0], false);
				UpdateColumn(ref _lineID, keys[1], false);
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
