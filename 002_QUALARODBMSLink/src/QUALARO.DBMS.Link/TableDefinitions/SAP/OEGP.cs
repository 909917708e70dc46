/*
 * Declares the column-name constants for the OEGP table and a row class, labelled E-Mail Group,
 * that holds its two string columns as ValueColumn fields. The abstract OEGP only carries the
 * constants. OEGPRow binds its fields in the constructor, then copies values in and out through
 * UpdateColumnValues and GetColumnValues, with EmlGrpCode as its single primary key.
 */
#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;

	/// <summary>
	/// It can only be built through a derived type, because its constructor is protected. The
	/// Column attributes and key methods below refer to these constants.
	/// </summary>
	public abstract class OEGP : TableDefinitionBase
	{
		public const string TableName = "OEGP";
		public const string EmlGrpCode = "EmlGrpCode";
		public const string EmlGrpName = "EmlGrpName";

		protected OEGP()
		{
		}
	}

	[Table(TableName, "E-Mail Group", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OEGPRow : OEGP
	{
	#region Property Columns
		private ValueColumn<string> _emlGrpCode;
		private ValueColumn<string> _emlGrpName;

		[Column(OEGP.EmlGrpCode, true, false, OdbcType.NVarChar, 20, true, null, "E-Mail Group Code", null, 0, false)]
		public ValueColumn<string> EmlGrpCode
        {
			get { return _emlGrpCode; }
			set { UpdateColumn(ref _emlGrpCode, value); }
        }
		[Column(OEGP.EmlGrpName, false, true, OdbcType.NVarChar, 100, true, null, "E-Mail Group Name", null, 1, false)]
		public ValueColumn<string> EmlGrpName
        {
			get { return _emlGrpName; }
			set { UpdateColumn(ref _emlGrpName, value); }
        }
	#endregion
		public OEGPRow()
		{
			var columns = GetPropertyColumns();

			SetColumn(ref _emlGrpCode, columns[OEGP.EmlGrpCode]);
			SetColumn(ref _emlGrpName, columns[OEGP.EmlGrpName]);
		}
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _emlGrpCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _emlGrpName, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column column, object value)>();

			AddColumnToDictionary(ref _emlGrpCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _emlGrpName, values, valuesAreDbValues);

			return values;
		}

		public OEGPRow Clone()
		{
			return Clone<OEGPRow>(this);
		}
	#region Primary Keys
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OEGP.EmlGrpCode };
		}
		/// <summary>
		/// The key is already a string, so it is returned without conversion, unlike the integer
		/// keys of the other tables here.
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new[] { _emlGrpCode.Value };
		}
		/// <summary>
		/// Same contract as the other rows: exactly one key is required, otherwise it fails with no
		/// change, and exceptions become a failed Result.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _emlGrpCode, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount() => 1;
	#endregion
	}
}
#pragma warning restore 1591
