/*
 * Declares the OSLP column-name constants and a row class with an integer key SlpCode and a string
 * SlpName. The row follows the shared pattern: the constructor binds fields to metadata from
 * GetPropertyColumns, property setters and bulk updates go through the update helpers, and a
 * single-key API passes the key as a string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// These constants serve both as the names in the Column attributes and as the lookup keys in
	/// the constructor, so renaming one changes both places at once.
	/// </summary>
	public abstract class OSLP : TableDefinitionBase
	{
		public const string TableName = "OSLP";

		public const string SlpCode = "SlpCode";

		public const string SlpName = "SlpName";
	}

	[Table(OSLP.TableName, "Sales Employee", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OSLPRow : OSLP
	{
		private ValueColumn<int> _slpCode;
		private ValueColumn<string> _slpName;
		
		[Column(OSLP.SlpCode, true, false, OdbcType.Int, 4, true, null, "Sales Employee Code", null, 0)]
		public ValueColumn<int> SlpCode
		{
			get => _slpCode;
			set => UpdateColumn(ref _slpCode, value);
		}

		[Column(OSLP.SlpName, false, false, OdbcType.NVarChar, 155, true, null, "Sales Employee Name", null, 1, true)]
		public ValueColumn<string> SlpName
		{
			get => _slpName;
			set => UpdateColumn(ref _slpName, value);
		}

		public OSLPRow()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _slpCode, propertyColumns[OSLP.SlpCode]);
			SetColumn(ref _slpName, propertyColumns[OSLP.SlpName]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Only these two fields are read from values, so any other entries in the dictionary
			// are ignored by this row.
			UpdateColumnFromValues(ref _slpCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _slpName, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column, object)> dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _slpCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _slpName, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OSLPRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[1] { OSLP.SlpCode };
		}

		public override string[] GetPrimaryKeys()
		{
			// The integer key is rendered with ToString, so SlpCode 12 becomes "12", and
			// SetPrimaryKeys accepts the same string form back.
			return new string[1] { _slpCode.Value.ToString() };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// The string is handed to UpdateColumn with valueIsDbValue false, so filling the
				// int column happens there, and any exception it throws is turned into a failed
				// Result instead of propagating.
				UpdateColumn(ref _slpCode, keys[0], valueIsDbValue: false);
				return Result.SuccessResult;
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
	}
}
