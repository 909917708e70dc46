/*
 * Maps one APMG row onto typed column holders whose database metadata sits in the attributes on
 * each property. The constructor binds every private field to its column descriptor from
 * GetPropertyColumns. UpdateColumnValues then fills those fields from a dictionary, and
 * GetColumnValues reads them back out into a new one. The composite key is AbsEntry followed by
 * LogInstanc. GetPrimaryKeyColumns, GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount all
 * depend on that order and on the count of two.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Link;

/********  <AUTO GENERATED> ********/
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
[Table("APMG", "Project Management Document - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
public class APMGRow : APMG
{
	/// <summary>
	/// Each field must be handled in the constructor, in UpdateColumnValues and in GetColumnValues.
	/// A field left out of any of them is skipped by that step.
	/// </summary>
	private ValueColumn<int> _absEntry;
	private ValueColumn<int> _logInstanc;
	private ValueColumn<string> _qualaRo_BarcodeID;
	private ValueColumn<int> _cKSDMSFILEID;
	private ValueColumn<int> _cKSDMSID;
	private ValueColumn<string> _cKSDMSPRINTGUID;

	/// <summary>
	/// The second attribute argument is true for exactly the two columns that GetPrimaryKeyColumns
	/// returns, and false for the four U_ columns below.
	/// </summary>
	[Column(nameof(AbsEntry), true, false, OdbcType.Int, 4, true, null, "Internal Key", null, 0, false)]
	public ValueColumn<int> AbsEntry { get => _absEntry; set => UpdateColumn(ref _absEntry, value); }

	[Column(nameof(LogInstanc), true, false, OdbcType.Int, 4, true, @"0", "Log Instance", null, 25, false)]
	public ValueColumn<int> LogInstanc { get => _logInstanc; set => UpdateColumn(ref _logInstanc, value); }

	/// <summary>
	/// The attribute carries the database name with its U_ prefix, while the property and the
	/// constructor's lookup key both drop it.
	/// </summary>
	[Column(@"U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 34, false)]
	public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }

	[Column(@"U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 32, false)]
	public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }

	[Column(@"U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 31, false)]
	public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }

	[Column(@"U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 33, false)]
	public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }

	public APMGRow() : base()
	{
		// The descriptor collection is fetched once and indexed per field.
		var columns = GetPropertyColumns();
		SetColumn(ref _absEntry, columns[nameof(APMG.AbsEntry)]);
		SetColumn(ref _logInstanc, columns[nameof(APMG.LogInstanc)]);
		// These literal keys equal the property names, not the U_ column names. They are plain
		// strings, so renaming a property means changing the matching literal by hand.
		SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
		SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
		SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
		SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
	}

	/// <summary>
	/// The same dictionary and flag go to every column in turn. The flag is forwarded unchanged, so
	/// what it changes is decided inside UpdateColumnFromValues.
	/// </summary>
	internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
	{
		UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
	}

	internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
	{
		// A new dictionary is built on each call, so a caller can keep or change it without
		// affecting the next call's result.
		var values = new Dictionary<string, (Column, object)>();
		AddColumnToDictionary(ref _absEntry, values, valuesAreDbValues);
		AddColumnToDictionary(ref _logInstanc, values, valuesAreDbValues);
		AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		return values;
    }

	/// <summary>
	/// Wraps the generic base Clone so that the copy comes back typed as APMGRow and needs no cast.
	/// </summary>
	public APMGRow Clone() => Clone<APMGRow>(this);

	/// <summary>
	/// AbsEntry then LogInstanc is also the order of the values from GetPrimaryKeys and the order
	/// SetPrimaryKeys expects its keys in.
	/// </summary>
	public override string[] GetPrimaryKeyColumns() => new string[] { APMG.AbsEntry, APMG.LogInstanc };
	/// <summary>
	/// Both keys are ints turned into text; AbsEntry 12 with LogInstanc 3 yields {"12", "3"}.
	/// </summary>
	public override string[] GetPrimaryKeys() => new string[] { _absEntry.Value.ToString(), _logInstanc.Value.ToString() };

	public override Result SetPrimaryKeys(params string[] keys)
	{
		// A null array, or any count other than two, fails before any column is touched.
		if(keys == null || keys.Length != 2)
		{
			return Result.Fail("Invalid set of keys");
		}

		// Keys are assigned first to last, and nothing here undoes an earlier assignment. If the
		// second update throws, the first key keeps its new value, and the exception comes back as
		// a failed Result rather than being rethrown.
		try
		{
			UpdateColumn(ref _absEntry, keys[0], false);
			UpdateColumn(ref _logInstanc, keys[1], false);
		}
		catch(Exception ex)
		{
			return ex.AsResult("Unable to set all keys");
		}

		return Result.SuccessResult;
	}
	/// <summary>
	/// This must stay equal to the length checked in SetPrimaryKeys and to the two-element arrays
	/// built above.
	/// </summary>
	public override int GetPrimaryKeyCount() => 2;
}
} // namespace
/******** </AUTO GENERATED> ********/
