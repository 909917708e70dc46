/*
 * Defines the OUDP column names and a row class with a small-integer key Code, a string Name and a
 * string Remarks. It follows the shared row pattern: the constructor binds the fields to metadata
 * looked up by the constants, and setters and UpdateColumnValues write through the base helpers.
 * GetColumnValues exports the three fields, and the primary-key methods expose Code alone as text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OUDP : TableDefinitionBase
	{
		public const string TableName = "OUDP";

		public const string Code = "Code";

		public const string Name = "Name";

		public const string Remarks = "Remarks";
	}

	[Table(OUDP.TableName, "Departments", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OUDPRow : OUDP
	{
		/// <summary>
		/// The key is a short, matching OdbcType.SmallInt, unlike the int keys of the other rows.
		/// </summary>
		private ValueColumn<short> _code;
		private ValueColumn<string> _name;
		private ValueColumn<string> _remarks;
		
		[Column("Code", true, false, OdbcType.SmallInt, 2, true, null, "Code", null, 0)]
		public ValueColumn<short> Code
		{
			get => _code;
			set => UpdateColumn(ref _code, value);
		}

		[Column("Name", false, false, OdbcType.NVarChar, 20, true, null, "Departments Name", null, 1, true)]
		public ValueColumn<string> Name
		{
			get => _name;
			set => UpdateColumn(ref _name, value);
		}

		[Column("Remarks", false, true, OdbcType.NVarChar, 100, true, null, "Description", null, 2)]
		public ValueColumn<string> Remarks
		{
			get => _remarks;
			set => UpdateColumn(ref _remarks, value);
		}

		public OUDPRow()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _code, propertyColumns[OUDP.Code]);
			SetColumn(ref _name, propertyColumns[OUDP.Name]);
			SetColumn(ref _remarks, propertyColumns[OUDP.Remarks]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Only Code, Name and Remarks are read from values, so a new column must be added here
			// and in GetColumnValues to be loaded and exported.
			UpdateColumnFromValues(ref _code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _remarks, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column, object)> dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _code, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _name, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _remarks, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OUDPRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[1] { OUDP.Code };
		}

		public override string[] GetPrimaryKeys()
		{
			// The short key prints as plain digits, so Code 3 gives "3", and SetPrimaryKeys
			// accepts that form back.
			return new string[1] { _code.Value.ToString() };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array, or any count other than one, fails before the key column is touched.
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// The text key is handed to UpdateColumn to fill the short column, and anything
				// that call throws is returned as a failed Result instead of propagating.
				UpdateColumn(ref _code, keys[0], valueIsDbValue: false);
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
