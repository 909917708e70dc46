/*
 * Maps one row of the OSCN table, whose three string columns CardCode, ItemCode and Substitute
 * together form the primary key. The constructor binds each ValueColumn field to its column
 * metadata. After that, the property setters, UpdateColumnValues and SetPrimaryKeys all write
 * through the base-class update helpers, and GetColumnValues reads the same three fields back into
 * a name-keyed dictionary. Every key method uses the order ItemCode, CardCode, Substitute, which
 * is not the order in which the fields are declared.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table(OSCN.TableName, "Customer/Vendor Cat. No.", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OSCNRow : OSCN
	{
		private ValueColumn<string> _cardCode;
		private ValueColumn<string> _itemCode;
		private ValueColumn<string> _substitute;
		
		[Column("CardCode", true, false, OdbcType.NVarChar, 15, true, null, "BP Code", null, 1)]
		public ValueColumn<string> CardCode
		{
			get => _cardCode;
			set => UpdateColumn(ref _cardCode, value);
		}

		[Column("ItemCode", true, false, OdbcType.NVarChar, 50, true, null, "Item No.", null, 0)]
		public ValueColumn<string> ItemCode
		{
			get => _itemCode;
			set => UpdateColumn(ref _itemCode, value);
		}

		[Column("Substitute", true, false, OdbcType.NVarChar, 50, true, null, "BP Catalog Number", null, 2)]
		public ValueColumn<string> Substitute
		{
			get => _substitute;
			set => UpdateColumn(ref _substitute, value);
		}

		public OSCNRow()
		{
			// Each indexer lookup below throws KeyNotFoundException if GetPropertyColumns has no
			// entry under that exact string, so a mismatched constant makes construction fail.
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _cardCode, propertyColumns[OSCN.CardCode]);
			SetColumn(ref _itemCode, propertyColumns[OSCN.ItemCode]);
			SetColumn(ref _substitute, propertyColumns[OSCN.Substitute]);
		}

		/// <summary>
		/// Only the three listed fields are loaded, so a new column needs a field, a property, a
		/// constructor binding and a line here and in GetColumnValues.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _itemCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _substitute, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column, object)> dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _cardCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _itemCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _substitute, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OSCNRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			// Positions here must agree with GetPrimaryKeys and SetPrimaryKeys: index 0 is
			// ItemCode, 1 is CardCode and 2 is Substitute.
			return new string[3] { OSCN.ItemCode, OSCN.CardCode, OSCN.Substitute };
		}

		public override string[] GetPrimaryKeys()
		{
			return new string[3]
			{
				_itemCode.Value,
				_cardCode.Value,
				_substitute.Value
			};
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array, or any count other than three, fails before any column is touched.
			if (keys == null || keys.Length != 3)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// Keys are applied one at a time, so if the second or third throws, the earlier
				// ones keep their new values and the caller only sees a failed Result.
				UpdateColumn(ref _itemCode, keys[0], valueIsDbValue: false);
				UpdateColumn(ref _cardCode, keys[1], valueIsDbValue: false);
				UpdateColumn(ref _substitute, keys[2], valueIsDbValue: false);
				return Result.SuccessResult;
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
		}

		public override int GetPrimaryKeyCount()
		{
			return 3;
		}
	}
}
