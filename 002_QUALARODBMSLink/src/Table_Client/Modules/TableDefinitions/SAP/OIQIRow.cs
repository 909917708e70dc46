/*
 * Maps a row of the Inventory Opening Balance table onto six typed column fields, with DocEntry as
 * its only primary key and DraftKey as its draft key. The constructor binds each field to the
 * entry GetPropertyColumns returns for it. After that, the property setters, UpdateColumnValues
 * and GetColumnValues all work on those same fields. Key and draft key writes go through the same
 * UpdateColumn helper as the setters.
 */
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table(OIQI.TableName, "Inventory Opening Balance", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OIQIRow : OIQI, IDraftKeyColumn
	{
		/// <summary>
		/// Each field backs one attributed property and is only changed through the base helpers
		/// that take it by ref.
		/// </summary>
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _draftKey;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		[Column(OIQI.DocEntry, true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get => _docEntry;
			// The setter passes the field by ref to UpdateColumn instead of assigning it, so
			// storing the value is left to the base class.
			set => UpdateColumn(ref _docEntry, value);
		}

		[Column(OIQI.DraftKey, false, true, OdbcType.Int, 4, true, "-1", "Draft Document Internal ID", null, 26, false)]
		public ValueColumn<int> DraftKey
		{
			get => _draftKey;
			set => UpdateColumn(ref _draftKey, value);
		}

		[Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 37, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get => _qualaRo_BarcodeID;
			set => UpdateColumn(ref _qualaRo_BarcodeID, value);
		}

		[Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 35, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get => _cKSDMSFILEID;
			set => UpdateColumn(ref _cKSDMSFILEID, value);
		}

		[Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 34, false)]
		public ValueColumn<int> CKSDMSID
		{
			get => _cKSDMSID;
			set => UpdateColumn(ref _cKSDMSID, value);
		}

		[Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 36, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get => _cKSDMSPRINTGUID;
			set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
		}

		public OIQIRow()
		{
			// Lookups use property names. For DocEntry and DraftKey the table constants hold the
			// same text. The user-defined fields pass the property name, such as
			// "QUALARO_BarcodeID", not the "U_" column name.
			var propertyMap = GetPropertyColumns();
			SetColumn(ref _docEntry, propertyMap[OIQI.DocEntry]);
			SetColumn(ref _draftKey, propertyMap[OIQI.DraftKey]);
			SetColumn(ref _qualaRo_BarcodeID, propertyMap["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, propertyMap["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, propertyMap["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyMap["CKSDMSPRINTGUID"]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Copies matching entries from values into all six fields, passing the flag on
			// unchanged. A column added to this class needs a line here and in GetColumnValues, or
			// it is skipped.
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _docEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OIQIRow Clone() => Clone<OIQIRow>(this);
		public override string[] GetPrimaryKeyColumns() => new[] { OIQI.DocEntry };
		/// <summary>
		/// Returns DocEntry as text in a one-item array, matching GetPrimaryKeyColumns and
		/// GetPrimaryKeyCount. A DocEntry of 42 gives { "42" }.
		/// </summary>
		public override string[] GetPrimaryKeys() => new[] { _docEntry.Value.ToString() };
		public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
		{
			// Only one key is accepted. { "15" } goes on to set DocEntry, while null, an empty
			// array or { "1", "2" } fail without touching the row.
			if (keys == null || keys.Length != 1)
				return Globals.Utility.Result.Fail("Invalid set of keys");

			try
			{
				UpdateColumn(ref _docEntry, (object)keys[0], false);
			}
			catch (System.Exception e)
			{
				// Any exception from storing the key comes back as a failed Result rather than
				// reaching the caller.
				return e.AsResult("Unable to set all keys");
			}
			return Globals.Utility.Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount() => 1;
		public string GetDraftKeyColumn() => OIQI.DraftKey;
		public int GetDraftKey() => _draftKey.Value;
		/// <summary>
		/// The int is boxed to object so it takes the same UpdateColumn overload that
		/// SetPrimaryKeys uses with a string.
		/// </summary>
		public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, (object)draftKey, false);
	}
}
