/*
 * Holds one row of the authorization-group table as typed column fields, each described by a
 * Column attribute. The constructor binds every field to its column object from
 * GetPropertyColumns; UpdateColumnValues then fills the fields from a name-to-value dictionary,
 * and GetColumnValues reads them back in the same field order. GroupId is the single primary key
 * and is exchanged as text. The custom yes/no field is looked up by the literal "QUALARO_AsFolder"
 * rather than through a base-class constant.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Describes the OUGR table
	/// </summary>
	[Table(OUGR.TableName, "Authorization Group", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OUGRRow : OUGR
	{
		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
#pragma warning disable 169
		private ValueColumn<string> _groupDec;
		/// <summary>
		/// Primary key column. As a short it can only hold -32768 to 32767, so a key text outside
		/// that range cannot be stored here.
		/// </summary>
		private ValueColumn<short> _groupId;
		private ValueColumn<string> _groupName;
		/// <summary>
		/// Typed as bool, although its column is a one-character NVarChar marked [YesNo].
		/// </summary>
		private ValueColumn<bool> _qualaRo_AsFolder;
#pragma warning restore 169

		/// <summary>
		/// GroupDec
		/// </summary>
		[Column(OUGR.GroupDec, false, true, OdbcType.NVarChar, 155, true, null, "Group Description", null, 2, false)]
		public ValueColumn<string> GroupDec { get => _groupDec; set => UpdateColumn(ref _groupDec, value); }
		/// <summary>
		/// GroupId
		/// </summary>
		[Column(OUGR.GroupId, true, false, OdbcType.SmallInt, 2, true, null, "Authorization Group ID", null, 0, false)]
		public ValueColumn<short> GroupId { get => _groupId; set => UpdateColumn(ref _groupId, value); }
		/// <summary>
		/// GroupName
		/// </summary>
		[Column(OUGR.GroupName, false, false, OdbcType.NVarChar, 155, true, null, "Group Name", null, 1, true)]
		public ValueColumn<string> GroupName { get => _groupName; set => UpdateColumn(ref _groupName, value); }
		/// <summary>
		/// QUALARO_AsFolder
		/// </summary>
		[Column("U_QUALARO_AsFolder", false, false, OdbcType.NVarChar, 1, false, "N", "Use as QUALARO folder", "0;0;1", 5, false)]
		[YesNo()]
		public ValueColumn<bool> QUALARO_AsFolder { get => _qualaRo_AsFolder; set => UpdateColumn(ref _qualaRo_AsFolder, value); }

		/*--------------------------------------------------------------------------------------------
		 * Methods
		 *--------------------------------------------------------------------------------------------*/

		public OUGRRow() : base()
		{
			// The custom column is fetched with the key "QUALARO_AsFolder", not its database name
			// "U_QUALARO_AsFolder", so keys here follow the property names.
			var columns = GetPropertyColumns();
			SetColumn(ref _groupDec, columns[OUGR.GroupDec]);
			SetColumn(ref _groupId, columns[OUGR.GroupId]);
			SetColumn(ref _groupName, columns[OUGR.GroupName]);
			SetColumn(ref _qualaRo_AsFolder, columns["QUALARO_AsFolder"]);
		}

		/// <summary>
		/// Each field is refreshed from the dictionary in declaration order, with valuesAreDbValues
		/// passed on unchanged.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _groupDec, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _groupId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _groupName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AsFolder, values, valuesAreDbValues);
		}

		/// <summary>
		/// A new dictionary is built on every call, so adding or removing entries never reaches the
		/// row's fields.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _groupDec, values, valuesAreDbValues);
			AddColumnToDictionary(ref _groupId, values, valuesAreDbValues);
			AddColumnToDictionary(ref _groupName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AsFolder, values, valuesAreDbValues);
			return values;
		}

		/// <summary>
		/// Performs a 'deep' (as much as possible) clone of the row. All columns values are cloned.
		/// The primary key column(s) are set to the default column value(s). The cloned row is NOT
		/// attached to a table and therefore will need to be added to a table (AddRow) to function.
		/// </summary>
		/// <returns>A clone of this row</returns>
		public OUGRRow Clone() => Clone<OUGRRow>(this);

		public override string[] GetPrimaryKeyColumns() => new string[] { OUGR.GroupId };

		/// <summary>
		/// Reads Value directly to turn the key into text; for example, GroupId 7 gives { "7" }.
		/// </summary>
		public override string[] GetPrimaryKeys() => new string[] { _groupId.Value.ToString() };

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Null or any key count other than one fails before the row is changed; for example,
			// ("3", "4") returns "Invalid set of keys".
			if (keys is null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				// The key arrives as text for a short column. Any exception raised while it is
				// applied is returned as a failed Result rather than thrown.
				UpdateColumn(ref _groupId, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount() => 1;
	}
}
