/*
 * Defines the ARC1 column-name constants in an abstract base, plus a row class that stores each
 * column in a typed field. ARC1Row's constructor binds its seven fields to column descriptors.
 * UpdateColumnValues loads those fields from a dictionary, and GetColumnValues collects them into
 * a fresh one. The key has four parts: DocNum, LineID, ObjType and LogInstanc. Every key method
 * reads and writes them in that order.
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
/// The constants hold database column names. The three custom ones keep a U_ prefix that the
/// matching row properties leave off.
/// </summary>
public abstract class ARC1 : TableDefinitionBase
{
	///<summary>Incoming Payment - Checks - History</summary>
	public const string TableName         ="ARC1";
	public const string DocNum            ="DocNum";
	public const string LineID            ="LineID";
	public const string LogInstanc        ="LogInstanc";
	public const string ObjType           ="ObjType";
	public const string CKSDMSFILEID      ="U_CKSDMSFILEID";
	public const string CKSDMSID          ="U_CKSDMSID";
	public const string CKSDMSPRINTGUID   ="U_CKSDMSPRINTGUID";
}
#endregion

/********  <AUTO GENERATED> ********/
#region Rows
[Table(ARC1.TableName, "Incoming Payment - Checks - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
public class ARC1Row : ARC1
{
	/// <summary>
	/// Fields are declared with LogInstanc before ObjType, but both key arrays put ObjType third
	/// and LogInstanc fourth. Key positions therefore cannot be read off this list.
	/// </summary>
	private ValueColumn<int> _docNum;
	private ValueColumn<int> _lineID;
	private ValueColumn<int> _logInstanc;
	private ValueColumn<string> _objType;
	private ValueColumn<int> _cKSDMSFILEID;
	private ValueColumn<int> _cKSDMSID;
	private ValueColumn<string> _cKSDMSPRINTGUID;

	/// <summary>
	/// The second argument is true for exactly the four key columns and false for the three U_
	/// columns. For the non-U_ columns, nameof yields the same text as the constant, for example
	/// "DocNum".
	/// </summary>
	[Column(nameof(DocNum), true, false, OdbcType.Int, 4, true, null, "Document Number", null, 0, false)]
	public ValueColumn<int> DocNum { get => _docNum; set => UpdateColumn(ref _docNum, value); }

	[Column(nameof(LineID), true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
	public ValueColumn<int> LineID { get => _lineID; set => UpdateColumn(ref _lineID, value); }

	/// <summary>
	/// Among the key columns, only LogInstanc passes a default text, "0", in its attribute.
	/// </summary>
	[Column(nameof(LogInstanc), true, false, OdbcType.Int, 4, true, @"0", "Log Instance", null, 13, false)]
	public ValueColumn<int> LogInstanc { get => _logInstanc; set => UpdateColumn(ref _logInstanc, value); }

	/// <summary>
	/// ObjType is the only key held as a string, which is why GetPrimaryKeys uses its Value
	/// directly without ToString.
	/// </summary>
	[Column(nameof(ObjType), true, false, OdbcType.NVarChar, 20, true, null, "ObjType", null, 12, false)]
	public ValueColumn<string> ObjType { get => _objType; set => UpdateColumn(ref _objType, value); }

	[Column(@"U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 24, false)]
	public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }

	[Column(@"U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 23, false)]
	public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }

	[Column(@"U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 25, false)]
	public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }

	public ARC1Row() : base()
	{
		// The lookup keys below are property names: nameof gives "DocNum" and the like, and the
		// literals drop the U_ prefix to match the properties.
		var columns = GetPropertyColumns();
		SetColumn(ref _docNum, columns[nameof(ARC1.DocNum)]);
		SetColumn(ref _lineID, columns[nameof(ARC1.LineID)]);
		SetColumn(ref _logInstanc, columns[nameof(ARC1.LogInstanc)]);
		SetColumn(ref _objType, columns[nameof(ARC1.ObjType)]);
		SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
		SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
		SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
	}

	/// <summary>
	/// Every field is refreshed from the same dictionary in declaration order. A new column needs a
	/// line here, as well as in the constructor and in GetColumnValues.
	/// </summary>
	internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
	{
		UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _lineID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
	}

	internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
	{
		// A fresh dictionary is built per call, so callers own what they get back.
		var values = new Dictionary<string, (Column, object)>();
		AddColumnToDictionary(ref _docNum, values, valuesAreDbValues);
		AddColumnToDictionary(ref _lineID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _logInstanc, values, valuesAreDbValues);
		AddColumnToDictionary(ref _objType, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
		AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		return values;
    }

	/// <summary>
	/// Returns the base clone typed as ARC1Row.
	/// </summary>
	public ARC1Row Clone() => Clone<ARC1Row>(this);

	/// <summary>
	/// Example: DocNum 100, LineID 2, ObjType "A" and LogInstanc 5 give {"100", "2", "A", "5"} from
	/// GetPrimaryKeys.
	/// </summary>
	public override string[] GetPrimaryKeyColumns() => new string[] { ARC1.DocNum, ARC1.LineID, ARC1.ObjType, ARC1.LogInstanc };
	public override string[] GetPrimaryKeys() => new string[] { _docNum.Value.ToString(), _lineID.Value.ToString(), _objType.Value, _logInstanc.Value.ToString() };

	public override Result SetPrimaryKeys(params string[] keys)
	{
		// Exactly four keys are required. A null or wrongly sized array returns a failure and
		// leaves every key column unchanged.
		if(keys == null || keys.Length != 4)
		{
			return Result.Fail("Invalid set of keys");
		}

		// Keys are assigned one by one in key order, with keys[2] going to ObjType and keys[3] to
		// LogInstanc. An exception stops at that key, and earlier keys keep their new values.
		// AsResult then turns the exception into a failed Result.
		try
		{
			UpdateColumn(ref _docNum, keys[0], false);
			UpdateColumn(ref _lineID, keys[1], false);
			UpdateColumn(ref _objType, keys[2], false);
			UpdateColumn(ref _logInstanc, keys[3], false);
		}
		catch(Exception ex)
		{
			return ex.AsResult("Unable to set all keys");
		}

		return Result.SuccessResult;
	}
	/// <summary>
	/// This must match the length check and the four-element arrays above.
	/// </summary>
	public override int GetPrimaryKeyCount() => 4;
}
#endregion
/******** </AUTO GENERATED> ********/
} // namespace
