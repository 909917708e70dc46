/*
 * Defines the ATC1 column-name constants and a row class holding eight typed columns, among them a
 * DateTime, a long text path and two U_ custom columns. The constructor binds each field to its
 * descriptor. UpdateColumnValues loads the fields from a dictionary, and GetColumnValues returns
 * them in a new one. The key is AbsEntry plus Line, both ints, so the key strings are their
 * ToString forms.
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
/// TrgtPath's value starts with a lowercase letter, "trgtPath", unlike the property TrgtPath. The
/// attribute and the constructor each handle that difference differently.
/// </summary>
public abstract class ATC1 : TableDefinitionBase
{
	///<summary>Attachments - Rows</summary>
	public const string TableName         ="ATC1";
	public const string AbsEntry          ="AbsEntry";
	public const string Date              ="Date";
	public const string FileExt           ="FileExt";
	public const string FileName          ="FileName";
	public const string Line              ="Line";
	public const string TrgtPath          ="trgtPath";
	public const string QUALARO_ARCHIVE       ="U_QUALARO_ARCHIVE";
	public const string QUALARO_MICRTRANSIT   ="U_QUALARO_MICRTRANSIT";
}
#endregion

/********  <AUTO GENERATED> ********/
#region Rows
[Table(ATC1.TableName, "Attachments - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
public class ATC1Row : ATC1
{
	/// <summary>
	/// Every field here must be listed in the constructor, UpdateColumnValues and GetColumnValues.
	/// </summary>
	private ValueColumn<int> _absEntry;
	private ValueColumn<DateTime> _date;
	private ValueColumn<string> _fileExt;
	private ValueColumn<string> _fileName;
	private ValueColumn<int> _line;
	private ValueColumn<string> _trgtPath;
	private ValueColumn<int> _qualaRo_ARCHIVE;
	private ValueColumn<string> _qualaRo_MICRTRANSIT;

	/// <summary>
	/// The second argument is true for exactly AbsEntry and Line, the two columns returned by
	/// GetPrimaryKeyColumns.
	/// </summary>
	[Column(nameof(AbsEntry), true, false, OdbcType.Int, 4, true, null, "Absolute entry", null, 0, false)]
	public ValueColumn<int> AbsEntry { get => _absEntry; set => UpdateColumn(ref _absEntry, value); }

	/// <summary>
	/// The date column uses ValueColumn&lt;DateTime&gt; paired with OdbcType.DateTime.
	/// </summary>
	[Column(nameof(Date), false, true, OdbcType.DateTime, 16, true, null, "Attachment Date", null, 6, false)]
	public ValueColumn<DateTime> Date { get => _date; set => UpdateColumn(ref _date, value); }

	[Column(nameof(FileExt), false, true, OdbcType.NVarChar, 8, true, null, "File Extension", null, 5, false)]
	public ValueColumn<string> FileExt { get => _fileExt; set => UpdateColumn(ref _fileExt, value); }

	[Column(nameof(FileName), false, true, OdbcType.NVarChar, 254, true, null, "File Name", null, 4, false)]
	public ValueColumn<string> FileName { get => _fileName; set => UpdateColumn(ref _fileName, value); }

	[Column(nameof(Line), true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
	public ValueColumn<int> Line { get => _line; set => UpdateColumn(ref _line, value); }

	/// <summary>
	/// The constant is used here instead of nameof. nameof(TrgtPath) would produce "TrgtPath", but
	/// the column name the constant holds is "trgtPath".
	/// </summary>
	[Column(ATC1.TrgtPath, false, true, OdbcType.NText, 1073741823, true, null, "Target Path", null, 3, false)]
	public ValueColumn<string> TrgtPath { get => _trgtPath; set => UpdateColumn(ref _trgtPath, value); }

	/// <summary>
	/// U_QUALARO_ARCHIVE is held as an int, while U_QUALARO_MICRTRANSIT below is text.
	/// </summary>
	[Column(@"U_QUALARO_ARCHIVE", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Is Archived", "2;0;11", 12, false)]
	public ValueColumn<int> QUALARO_ARCHIVE { get => _qualaRo_ARCHIVE; set => UpdateColumn(ref _qualaRo_ARCHIVE, value); }

	[Column(@"U_QUALARO_MICRTRANSIT", false, true, OdbcType.NVarChar, 254, false, null, "MICR Transit", "0;0;254", 11, false)]
	public ValueColumn<string> QUALARO_MICRTRANSIT { get => _qualaRo_MICRTRANSIT; set => UpdateColumn(ref _qualaRo_MICRTRANSIT, value); }

	public ATC1Row() : base()
	{
		var columns = GetPropertyColumns();
		SetColumn(ref _absEntry, columns[nameof(ATC1.AbsEntry)]);
		SetColumn(ref _date, columns[nameof(ATC1.Date)]);
		SetColumn(ref _fileExt, columns[nameof(ATC1.FileExt)]);
		SetColumn(ref _fileName, columns[nameof(ATC1.FileName)]);
		SetColumn(ref _line, columns[nameof(ATC1.Line)]);
		// The lookup key is the property name "TrgtPath", not the constant's "trgtPath", matching
		// how the U_ columns are looked up without their prefix.
		SetColumn(ref _trgtPath, columns["TrgtPath"]);
		SetColumn(ref _qualaRo_ARCHIVE, columns["QUALARO_ARCHIVE"]);
		SetColumn(ref _qualaRo_MICRTRANSIT, columns["QUALARO_MICRTRANSIT"]);
	}

	/// <summary>
	/// Each field is refreshed from the one dictionary, in declaration order.
	/// </summary>
	internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
	{
		UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _fileExt, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _fileName, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _line, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _trgtPath, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _qualaRo_ARCHIVE, values, valuesAreDbValues);
		UpdateColumnFromValues(ref _qualaRo_MICRTRANSIT, values, valuesAreDbValues);
	}

	internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
	{
		// A new dictionary is built for every call.
		var values = new Dictionary<string, (Column, object)>();
		AddColumnToDictionary(ref _absEntry, values, valuesAreDbValues);
		AddColumnToDictionary(ref _date, values, valuesAreDbValues);
		AddColumnToDictionary(ref _fileExt, values, valuesAreDbValues);
		AddColumnToDictionary(ref _fileName, values, valuesAreDbValues);
		AddColumnToDictionary(ref _line, values, valuesAreDbValues);
		AddColumnToDictionary(ref _trgtPath, values, valuesAreDbValues);
		AddColumnToDictionary(ref _qualaRo_ARCHIVE, values, valuesAreDbValues);
		AddColumnToDictionary(ref _qualaRo_MICRTRANSIT, values, valuesAreDbValues);
		return values;
    }

	/// <summary>
	/// Returns the base clone typed as ATC1Row.
	/// </summary>
	public ATC1Row Clone() => Clone<ATC1Row>(this);

	public override string[] GetPrimaryKeyColumns() => new string[] { ATC1.AbsEntry, ATC1.Line };
	public override string[] GetPrimaryKeys() => new string[] { _absEntry.Value.ToString(), _line.Value.ToString() };

	public override Result SetPrimaryKeys(params string[] keys)
	{
		// A null array, or a count other than two, fails with no column changed.
		if(keys == null || keys.Length != 2)
		{
			return Result.Fail("Invalid set of keys");
		}

		// AbsEntry is set before Line. If Line throws, AbsEntry stays changed, and the exception
		// comes back through AsResult as a failed Result.
		try
		{
			UpdateColumn(ref _absEntry, keys[0], false);
			UpdateColumn(ref _line, keys[1], false);
		}
		catch(Exception ex)
		{
			return ex.AsResult("Unable to set all keys");
		}

		return Result.SuccessResult;
	}
	/// <summary>
	/// This must equal the two keys checked and returned above.
	/// </summary>
	public override int GetPrimaryKeyCount() => 2;
}
#endregion
/******** </AUTO GENERATED> ********/
} // namespace
