/*
 * Defines the UGP1 table's column name constants on an abstract base and a row class, UGP1Row,
 * that holds the table's five columns as typed ValueColumn fields. The constructor binds each
 * field to its Column metadata. UpdateColumnValues and GetColumnValues move values in and out
 * through the TableDefinitionBase helpers. The key methods treat UgpEntry followed by LineNum as
 * the composite key, and all four rely on that order.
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
	/// UoM Group Detail
	/// </summary>
	public abstract class UGP1 : TableDefinitionBase
	{
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "UGP1";

		/// <summary>
		/// Alternative Quantity
		/// </summary>
		public const string AltQty = "AltQty";

		/// <summary>
		/// Base Quantity
		/// </summary>
		public const string BaseQty = "BaseQty";

		/// <summary>
		/// Row Number
		/// </summary>
		public const string LineNum = "LineNum";

		/// <summary>
		/// UoM Group Abs. Entry
		/// </summary>
		public const string UgpEntry = "UgpEntry";

		/// <summary>
		/// UoM Abs. Entry
		/// </summary>
		public const string UomEntry = "UomEntry";

		/// <summary>
		/// Protected constructor to avoid being able to instantiate this class
		/// </summary>
		protected UGP1()
		{
		}
	}

	/// <summary>
	/// A class representing a row in the UoM Group Detail table
	/// </summary>
	[Table(UGP1.TableName, "UoM Group Detail", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
	public class UGP1Row : UGP1
	{
		/// <summary>
		/// Each field is bound in the constructor and afterwards changed only by being passed by
		/// ref to a base helper.
		/// </summary>
		private ValueColumn<decimal> _altQty;
		private ValueColumn<decimal> _baseQty;
		private ValueColumn<int> _lineNum;
		private ValueColumn<int> _ugpEntry;
		/// <summary>
		/// UomEntry is not part of the key: its attribute has false as its second argument, unlike
		/// UgpEntry and LineNum.
		/// </summary>
		private ValueColumn<int> _uomEntry;

		[Column("AltQty", false, true, OdbcType.Decimal, 21, true, null, "Alternative Quantity", null, 2, false)]
		public ValueColumn<decimal> AltQty
		{
			get
			{
				return _altQty;
			}
			set
			{
				UpdateColumn(ref this._altQty, value);
			}
		}

		[Column("BaseQty", false, true, OdbcType.Decimal, 21, true, null, "Base Quantity", null, 3, false)]
		public ValueColumn<decimal> BaseQty
		{
			get
			{
				return _baseQty;
			}
			set
			{
				UpdateColumn(ref this._baseQty, value);
			}
		}

		[Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 5, false)]
		public ValueColumn<int> LineNum
		{
			get
			{
				return _lineNum;
			}
			set
			{
				UpdateColumn(ref this._lineNum, value);
			}
		}

		/// <summary>
		/// Listed first in the key even though LineNum is declared before it. The key order comes
		/// from GetPrimaryKeyColumns, not from declaration order.
		/// </summary>
		[Column("UgpEntry", true, false, OdbcType.Int, 4, true, null, "UoM Group Abs. Entry", null, 0, true)]
		public ValueColumn<int> UgpEntry
		{
			get
			{
				return _ugpEntry;
			}
			set
			{
				UpdateColumn(ref this._ugpEntry, value);
			}
		}

		[Column("UomEntry", false, false, OdbcType.Int, 4, true, null, "UoM Abs. Entry", null, 1, true)]
		public ValueColumn<int> UomEntry
		{
			get
			{
				return _uomEntry;
			}
			set
			{
				UpdateColumn(ref this._uomEntry, value);
			}
		}

		/// <summary>
		/// Lookups use the UGP1 constants, each equal to its property name. A missing key would
		/// make the ReadOnlyDictionary indexer throw KeyNotFoundException.
		/// </summary>
		public UGP1Row() : base()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = base.GetPropertyColumns();
			SetColumn(ref this._altQty, propertyColumns[UGP1.AltQty]);
			SetColumn(ref this._baseQty, propertyColumns[UGP1.BaseQty]);
			SetColumn(ref this._lineNum, propertyColumns[UGP1.LineNum]);
			SetColumn(ref this._ugpEntry, propertyColumns[UGP1.UgpEntry]);
			SetColumn(ref this._uomEntry, propertyColumns[UGP1.UomEntry]);
		}
		
		/// <inheritdoc />
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Each field receives the same dictionary and flag unchanged. A new column must be
			// added here and in GetColumnValues as well as in the constructor.
			UpdateColumnFromValues(ref this._altQty, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._baseQty, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._lineNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._ugpEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._uomEntry, values, valuesAreDbValues);
		}

		/// <inheritdoc />
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var columns = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref this._altQty, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._baseQty, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._lineNum, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._ugpEntry, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._uomEntry, columns, valuesAreDbValues);
			return columns;
		}

		public UGP1Row Clone()
		{
			// The type argument makes the base Clone return a UGP1Row directly.
			return Clone<UGP1Row>(this);
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[]
			{
				UGP1.UgpEntry,
                UGP1.LineNum
			};
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys()
		{
			// Same order as GetPrimaryKeyColumns; for example, UgpEntry 4 with LineNum 1 yields
			// {"4", "1"}.
			return new string[]
			{
				_ugpEntry.Value.ToString(),
				_lineNum.Value.ToString()
			};
		}

		/// <inheritdoc />
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Null or any length other than two fails at once, with no column changed.
			if (keys == null
				|| keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// If the second update throws, UgpEntry keeps the value just set while the call
				// still returns a failed Result.
				UpdateColumn(ref _ugpEntry, keys[0], false);
				UpdateColumn(ref _lineNum, keys[1], false);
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
			// Has to match the two-element key arrays above.
			return 2;
		}
	}
}
