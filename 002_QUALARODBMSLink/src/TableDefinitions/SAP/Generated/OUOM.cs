using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Describes the OUOM table
	/// </summary>
	public abstract class OUOM : TableDefinitionBase
	{
		/*--------------------------------------------------------------------------------------------
		 * Members
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "OUOM";

		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// UomCode
		/// </summary>
		public const string UomCode = "UomCode";
		/// <summary>
		/// UomEntry
		/// </summary>
		public const string UomEntry = "UomEntry";
		/// <summary>
		/// UomName
		/// </summary>
		public const string UomName = "UomName";
	}

	[Table(OUOM.TableName, "UoM Master Data", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OUOMRow : OUOM
	{
		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
#pragma warning disable 169
		private ValueColumn<string> _uomCode;
		private ValueColumn<int> _uomEntry;
		private ValueColumn<string> _uomName;
#pragma warning restore 169

		/// <summary>
		/// UomCode
		/// </summary>
		[Column(OUOM.UomCode, false, false, OdbcType.NVarChar, 20, true, null, "UoM Code", null, 1, true)]
		public ValueColumn<string> UomCode { get => _uomCode; set => UpdateColumn(ref _uomCode, value); }
		/// <summary>
		/// UomEntry
		/// </summary>
		[Column(OUOM.UomEntry, true, false, OdbcType.Int, 4, true, null, "UoM Abs. Entry", null, 0, false)]
		public ValueColumn<int> UomEntry { get => _uomEntry; set => UpdateColumn(ref _uomEntry, value); }
		/// <summary>
		/// UomName
		/// </summary>
		[Column(OUOM.UomName, false, true, OdbcType.NVarChar, 100, true, null, "UoM Name", null, 2, false)]
		public ValueColumn<string> UomName { get => _uomName; set => UpdateColumn(ref _uomName, value); }

		/*--------------------------------------------------------------------------------------------
		 * Methods
		 *--------------------------------------------------------------------------------------------*/

		public OUOMRow() : base()
		{
			var columns = GetPropertyColumns();
			SetColumn(ref _uomCode, columns[OUOM.UomCode]);
			SetColumn(ref _uomEntry, columns[OUOM.UomEntry]);
			SetColumn(ref _uomName, columns[OUOM.UomName]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _uomCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _uomEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _uomName, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _uomCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _uomEntry, values, valuesAreDbValues);
			AddColumnToDictionary(ref _uomName, values, valuesAreDbValues);
			return values;
		}

		/// <summary>
		/// Performs a 'deep' (as much as possible) clone of the row. All columns values are cloned.
		/// The primary key column(s) are set to the default column value(s). The cloned row is NOT
		/// attached to a table and therefore will need to be added to a table (AddRow) to function.
		/// </summary>
		/// <returns>A clone of this row</returns>
		public OUOMRow Clone() => Clone<OUOMRow>(this);

		public override string[] GetPrimaryKeyColumns() => new string[] { OUOM.UomEntry };

		public override string[] GetPrimaryKeys() => new string[] { _uomEntry.Value.ToString() };

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys is null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _uomEntry, keys[0], false);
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
