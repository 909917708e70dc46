/*
 * Defines the USR7 table's column name constants and a row class, USR7Row, that stores a
 * user-to-group pairing as two short ValueColumn fields. Both columns together form the key, with
 * UserId first and GroupId second, in every key method.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;
	using static Table;

	/// <summary>
	/// Group User Association
	/// </summary>
	public abstract class USR7 : TableDefinitionBase
	{
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "USR7";

		/// <summary>
		/// Group ID
		/// </summary>
		public const string GroupId = "GroupId";

		/// <summary>
		/// User ID
		/// </summary>
		public const string UserId = "UserId";

		/// <summary>
		/// Protected constructor to avoid being able to instantiate this class
		/// </summary>
		protected USR7()
		{
		}
	}

	/// <summary>
	/// A class representing a row in the Group User Association table
	/// </summary>
	[Table(USR7.TableName, "Group User Association", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
	public class USR7Row : USR7
	{
		/// <summary>
		/// Typed short to match the SmallInt columns, so any value outside the short range cannot
		/// be held.
		/// </summary>
		private ValueColumn<short> _groupId;
		private ValueColumn<short> _userId;

		[Column("GroupId", true, false, OdbcType.SmallInt, 2, true, null, "Group ID", null, 1, false)]
		public ValueColumn<short> GroupId
		{
			get
			{
				return _groupId;
			}
			set
			{
				UpdateColumn(ref this._groupId, value);
			}
		}

		/// <summary>
		/// Declared after GroupId but first in the key order. Callers of SetPrimaryKeys must pass
		/// the user ID before the group ID.
		/// </summary>
		[Column("UserId", true, false, OdbcType.SmallInt, 2, true, null, "User ID", null, 0, false)]
		public ValueColumn<short> UserId
		{
			get
			{
				return _userId;
			}
			set
			{
				UpdateColumn(ref this._userId, value);
			}
		}

		public USR7Row() : base()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = base.GetPropertyColumns();
			// Lookups use the USR7 constants, which equal the property names.
			SetColumn(ref this._groupId, propertyColumns[USR7.GroupId]);
			SetColumn(ref this._userId, propertyColumns[USR7.UserId]);
		}
		
		/// <inheritdoc />
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref this._groupId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._userId, values, valuesAreDbValues);
		}

		/// <inheritdoc />
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var columns = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref this._groupId, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._userId, columns, valuesAreDbValues);
			return columns;
		}

		public USR7Row Clone()
		{
			return Clone<USR7Row>(this);
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns()
		{
			// This order, UserId then GroupId, is what GetPrimaryKeys returns and SetPrimaryKeys
			// expects.
			return new string[]
			{
				USR7.UserId,
                USR7.GroupId
			};
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys()
		{
			// For example, UserId 7 in GroupId 2 gives {"7", "2"}.
			return new string[]
			{
				_userId.Value.ToString(),
				_groupId.Value.ToString()
			};
		}

		/// <inheritdoc />
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null
				|| keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// keys[0] goes to UserId; if parsing keys[1] throws, UserId stays updated and a
				// failed Result is returned.
				UpdateColumn(ref _userId, keys[0], false);
				UpdateColumn(ref _groupId, keys[1], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <inheritdoc />
		public override int GetPrimaryKeyCount()
		{
			// Must equal the two-element arrays used by the other key methods.
			return 2;
		}
	}
}
