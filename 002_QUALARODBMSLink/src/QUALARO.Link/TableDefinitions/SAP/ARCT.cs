/*
 * Defines the ARCT column-name constants, plus a row class that keeps eight columns in typed
 * fields and also implements IDraftKeyColumn. The constructor binds each field to its descriptor.
 * UpdateColumnValues fills the fields from a dictionary, and GetColumnValues gathers them into a
 * new one. The three-part key runs DocEntry, ObjType, LogInstanc. DraftKey sits outside the key
 * and is read or written through GetDraftKey and SetDraftKey instead.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
#region Abstract
/// <summary>
/// Constant values are database column names; the four custom ones start with U_.
/// </summary>
public abstract class ARCT : TableDefinitionBase
{
	///<summary>Incoming Payment - History</summary>
	public const string TableName         ="ARCT";
	public const string DocEntry          ="DocEntry";
	public const string DraftKey          ="DraftKey";
	public const string LogInstanc        ="LogInstanc";
	public const string ObjType           ="ObjType";
	public const string QUALARO_BarcodeID     ="U_QUALARO_BarcodeID";
	public const string CKSDMSFILEID      ="U_CKSDMSFILEID";
	public const string CKSDMSID          ="U_CKSDMSID";
	public const string CKSDMSPRINTGUID   ="U_CKSDMSPRINTGUID";
}
#endregion

/********  <AUTO GENERATED> ********/
#region Rows
[Table(ARCT.TableName, "Incoming Payment - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
public class ARCTRow : ARCT, IDraftKeyColumn
{
	/// <summary>
	/// Field order differs from key order: the key skips DraftKey and puts ObjType before
	/// LogInstanc.
	/// </summary>
	private ValueColumn<int> _docEntry;
	private ValueColumn<int> _draftKey;
	private ValueColumn<int> _logInstanc;
	private ValueColumn<string> _objType;
	private ValueColumn<string> _qualaRo_BarcodeID;
	private ValueColumn<int> _cKSDMSFILEID;
	private ValueColumn<int> _cKSDMSID;
	private ValueColumn<string> _cKSDMSPRINTGUID;

	/// <summary>
	/// The second argument is true for exactly DocEntry, LogInstanc and ObjType. It is false for
	/// DraftKey and for the four U_ columns.
	/// </summary>
	[Column(nameof(DocEntry), true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
	public ValueColumn<int> DocEntry { get => _docEntry; set => UpdateColumn(ref _docEntry, value); }

	/// <summary>
	/// DraftKey shares the false/true second and third arguments of the U_ columns. Like the key
	/// columns, it takes true as its sixth argument and has no U_ prefix.
	/// </summary>
	[Column(nameof(DraftKey), false, true, OdbcType.Int, 4, true, null, "Payment Draft Internal ID", null, 169, false)]
	public ValueColumn<int> DraftKey { get => _draftKey; set => UpdateColumn(ref _draftKey, value); }

	/// <summary>
	/// LogInstanc and ObjType are the only columns in this class whose last attribute argument is
	/// true.
	/// </summary>
	[Column(nameof(LogInstanc), true, false, OdbcType.Int, 4, true, @"0", "Log Instance", null, 68, true)]
	public ValueColumn<int> LogInstanc { get => _logInstanc; set => UpdateColumn(ref _logInstanc, value); }

	[Column(nameof(ObjType), true, false, OdbcType.NVarChar, 20, true, null, "Object Type", null, 55, true)]
	public ValueColumn<string> ObjType { get => _objType; set => UpdateColumn(ref _objType, value); }

	[Column(@"U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 184, false)]
	public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }

	[Column(@"U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 182, false)]
	public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }

	[Column(@"U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 181, false)]
	public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }

	[Column(@"U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 183, false)]
	public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }

	public ARCTRow() : base()
	{
		// GetPropertyColumns is read once. The literal keys for the U_ columns are the property
		// names, not the U_ names.
		var columns = GetPropertyColumns();
		SetColumn(ref _docEntry, columns[nameof(ARCT.DocEntry)]);
		SetColumn(ref _draftKey, columns[nameof(ARCT.DraftKey)]);
		SetColumn(ref _logInstanc, columns[nameof(ARCT.LogInstanc)]);
		SetColumn(ref _objType, columns[nameof(ARCT.ObjType)]);
		SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
		SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
		SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
		SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
	}

	/// <summary>
	/// All eight fields, DraftKey included, are loaded from the same dictionary with the same flag.
	/// Adding a column means adding it here, in the constructor and in GetColumnValues.
	/// </summary>
	internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
	{
		UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
	}

	internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
	{
		// A new dictionary is created on each call.
		var values = new Dictionary<string, (Column, object)>();
		AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
		AddColumnToDictionary(ref _draftKey, values, valuesAreDbValues);
		AddColumnToDictionary(ref _logInstanc, values, valuesAreDbValues);
		AddColumnToDictionary(ref _objType, values, valuesAreDbValues);
		AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		return values;
    }

	/// <summary>
	/// Gives back the base clone typed as ARCTRow.
	/// </summary>
	public ARCTRow Clone() => Clone<ARCTRow>(this);

	/// <summary>
	/// The order is DocEntry, ObjType, LogInstanc. For example, DocEntry 7, ObjType "A" and
	/// LogInstanc 1 give {"7", "A", "1"} from GetPrimaryKeys, and SetPrimaryKeys expects its keys
	/// in that same order.
	/// </summary>
	public override string[] GetPrimaryKeyColumns() => new string[] { ARCT.DocEntry, ARCT.ObjType, ARCT.LogInstanc };
	public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString(), _objType.Value, _logInstanc.Value.ToString() };

	public override Result SetPrimaryKeys(params string[] keys)
	{
		// Anything but exactly three keys, or a null array, fails without touching a column.
		if(keys == null || keys.Length != 3)
		{
			return Result.Fail("Invalid set of keys");
		}

		// Keys are set in order, and there is no rollback. A throw on ObjType or LogInstanc leaves
		// DocEntry already updated, and the exception is returned as a failed Result.
		try
		{
			UpdateColumn(ref _docEntry, keys[0], false);
			UpdateColumn(ref _objType, keys[1], false);
			UpdateColumn(ref _logInstanc, keys[2], false);
		}
		catch(Exception ex)
		{
			return ex.AsResult("Unable to set all keys");
		}

		return Result.SuccessResult;
	}
	/// <summary>
	/// This must stay equal to the three checked in SetPrimaryKeys.
	/// </summary>
	public override int GetPrimaryKeyCount() => 3;

	/// <summary>
	/// Returns the constant "DraftKey", the same text the DraftKey attribute receives through
	/// nameof.
	/// </summary>
	public string GetDraftKeyColumn() => ARCT.DraftKey;
	/// <summary>
	/// Reads the int held by the DraftKey column.
	/// </summary>
	public int GetDraftKey() => _draftKey.Value;
	/// <summary>
	/// Passes the same false flag that SetPrimaryKeys uses. There is no try/catch here, so an
	/// exception from UpdateColumn reaches the caller instead of becoming a Result.
	/// </summary>
	public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey, false);
}
#endregion
/******** </AUTO GENERATED> ********/
} // namespace
