using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table "Payment Methods for Payment Wizard" (given name: OPYM)
	///<para></para>
	/// ModificationPermission.ColumnsOnly
	///<para></para>
	/// Use header and detail row structures: OPYM
	/// </summary>
	[Table(OPYM.TableName, "Payment Methods for Payment Wizard",
		false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPYMRow : OPYM
	{
		private ValueColumn<OPYM.Actives> _active;
		private ValueColumn<string> _descript;
		private ValueColumn<string> _payMethCod;
		private ValueColumn<OPYM.Types> _type;

		/// <summary>
		/// Column detail:
		///Title = Active, ColumnType = CHAR[1], ColumnName = Active.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Status of the Payment Method'.
		///<para></para>
		/// Valid values:
		///<para></para>
		/// 'N' = 'Inactive',
		///<para></para>
		/// 'Y' = 'Active'.
		/// </summary>
		[Column(OPYM.Active, false, true, OdbcType.NVarChar, 1, true, "Y", "Status of the Payment Method", null, 46, false)]
		[ValidValue("N", "Inactive", OPYM.Actives.Inactive)]
		[ValidValue("Y", "Active", OPYM.Actives.Active)]
		public ValueColumn<OPYM.Actives> Active
		{
			get { return _active; }
			set { UpdateColumn(ref _active, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Description, ColumnType = CHAR[100], ColumnName = Descript.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Description'.
		/// </summary>
		[Column(OPYM.Descript, false, true, OdbcType.NVarChar, 100, true, null, "Description", null, 1, false)]
		public ValueColumn<string> Descript
		{
			get { return _descript; }
			set { UpdateColumn(ref _descript, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Payment Method Code, ColumnType = CHAR[15], ColumnName = PayMethCod.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Internal Numbering'.
		/// </summary>
		[Column(OPYM.PayMethCod, true, false, OdbcType.NVarChar, 15, true, null, "Payment Method Code", null, 0, false)]
		public ValueColumn<string> PayMethCod
		{
			get { return _payMethCod; }
			set { UpdateColumn(ref _payMethCod, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Type, ColumnType = CHAR[1], ColumnName = Type.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Type'.
		///<para></para>
		/// Valid values:
		///<para></para>
		/// 'I' = 'Incoming',
		///<para></para>
		/// 'O' = 'Outgoing'.
		/// </summary>
		[Column(OPYM.Type, false, true, OdbcType.NVarChar, 1, true, null, "Type", null, 2, false)]
		[ValidValue("I", "Incoming", OPYM.Types.Incoming)]
		[ValidValue("O", "Outgoing", OPYM.Types.Outgoing)]
		public ValueColumn<OPYM.Types> Type
		{
			get { return _type; }
			set { UpdateColumn(ref _type, value); }
		}
		public OPYMRow() : base()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _active, propertyColumns[OPYM.Active]);
			SetColumn(ref _descript, propertyColumns[OPYM.Descript]);
			SetColumn(ref _payMethCod, propertyColumns[OPYM.PayMethCod]);
			SetColumn(ref _type, propertyColumns[OPYM.Type]);
		}
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _descript, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _payMethCod, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _type, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _active, result, valuesAreDbValues);
			AddColumnToDictionary(ref _descript, result, valuesAreDbValues);
			AddColumnToDictionary(ref _payMethCod, result, valuesAreDbValues);
			AddColumnToDictionary(ref _type, result, valuesAreDbValues);
			return result;
		}

		/// <summary>
		/// Creates a new independent copy of this row. Note that while the DbTable property is copied, the row must be
		/// externally added to the table to make any change.
		/// </summary>
		/// <returns>A new row that is a copy of this one.</returns>
		public new OPYMRow Clone()
		{
			return Clone<OPYMRow>(this);
		}

		/// <summary>
		/// Gets an array of the name of all columns that take part of the table primary key.
		/// </summary>
		/// <returns>An array that contains the name of all columns that are part of the primary key for this row's table.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OPYM.PayMethCod };
		}

		/// <summary>
		/// Gets all primary keys of this rows, as string containing their default formatted values (if applicable).
		/// </summary>
		/// <returns>An array of strings, containing all primary keys values for this row.</returns>
		public override string[] GetPrimaryKeys()
		{
			return new[] { _payMethCod.Value };
		}

		/// <summary>
		/// Sets all primary keys of this row from the specified array of keys. After this call completes successfully, the returned
		/// IRow instance is guaranteed to be part of a Table collection, as such instances only may have primary keys.
		/// </summary>
		/// <param name="keys">An array with all primary keys, ordered exactly like the GetPrimaryKeyColumns() method returns their names.</param>
		/// <returns>A Result instance that describes the success of the parse operation.</returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _payMethCod, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Gets the number of primary key columns that form the primary key of this row's table.
		/// </summary>
		/// <returns>The number of columns that are part of this table's primary key.</returns>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
	}
}
