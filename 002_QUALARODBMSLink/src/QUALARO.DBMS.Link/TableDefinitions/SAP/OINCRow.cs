/*
 * Maps one row of the OINC table, which its Table attribute describes as inventory counting, onto
 * six typed ValueColumn fields. Each field is exposed through a property whose setter writes
 * through UpdateColumn. The constructor binds every field to its column from GetPropertyColumns.
 * UpdateColumnValues and GetColumnValues then move values into and out of a dictionary in the same
 * field order. DocEntry is the single primary key, and IDraftKeyColumn exposes the draft key by
 * column name, value and setter.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using Odbc = System.Data.Odbc.OdbcType;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table(TableName, "Inventory Counting", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OINCRow : OINC, IDraftKeyColumn
	{
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _draftKey;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		[Column(OINC.DocEntry, true, false, Odbc.Int, 4, true, null, "Internal Number", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get => _docEntry;
			set => UpdateColumn(ref _docEntry, value);
		}
		[Column(OINC.DraftKey, false, true, Odbc.Int, 4, true, "-1", "Draft Document Internal ID", null, 20, false)]
		public ValueColumn<int> DraftKey
		{
			get => _draftKey;
			set => UpdateColumn(ref _draftKey, value);
		}
		[Column(OINC.QUALARO_BarcodeID, false, true, Odbc.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 38, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get => _qualaRo_BarcodeID;
			set => UpdateColumn(ref _qualaRo_BarcodeID, value);
		}
		[Column(OINC.CKSDMSFILEID, false, true, Odbc.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 36, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get => _cKSDMSFILEID;
			set => UpdateColumn(ref _cKSDMSFILEID, value);
		}
		[Column(OINC.CKSDMSID, false, true, Odbc.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 35, false)]
		public ValueColumn<int> CKSDMSID
		{
			get => _cKSDMSID;
			set => UpdateColumn(ref _cKSDMSID, value);
		}
		[Column(OINC.CKSDMSPRINTGUID, false, true, Odbc.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 37, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get => _cKSDMSPRINTGUID;
			set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
		}

		public OINCRow()
		{
			var lColumns = GetPropertyColumns();

			SetColumn(ref _docEntry, lColumns[OINC.DocEntry]);
			SetColumn(ref _draftKey, lColumns[OINC.DraftKey]);
			// The lookup key here is "QUALARO_BarcodeID", the property name, not the constant
			// OINC.QUALARO_BarcodeID, whose value is "U_QUALARO_BarcodeID". The CKSDMS lookups
			// follow the same pattern, while the DocEntry and DraftKey constants happen to equal
			// their property names.
			SetColumn(ref _qualaRo_BarcodeID, lColumns["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, lColumns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, lColumns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, lColumns["CKSDMSPRINTGUID"]);
		}

		/// <summary>
		/// Offers the dictionary to each of the six fields and passes valuesAreDbValues through
		/// unchanged. A field missing from this list is not refreshed.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}
		/// <summary>
		/// Builds a new dictionary from all six fields; a field missing from this list is left out
		/// of the result.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var lResults = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _docEntry, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, lResults, valuesAreDbValues);
			return lResults;
		}

		public OINCRow Clone() => Clone(this);

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] { OINC.DocEntry };
		}
		public override string[] GetPrimaryKeys()
		{
			return new string[] { _docEntry.Value.ToString() };
		}
		/// <summary>
		/// Accepts exactly one key, the DocEntry text. A null array, no arguments, or two keys
		/// return a failed Result without touching the row. Any exception from UpdateColumn is
		/// returned as a failed Result instead of being thrown.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				UpdateColumn(ref _docEntry, keys[0], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		public string GetDraftKeyColumn()
		{
			return OINC.DraftKey;
		}
		public int GetDraftKey()
		{
			return _draftKey.Value;
		}
		public void SetDraftKey(int draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey, false);
		}
	}
}
