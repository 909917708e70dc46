/*
 * Maps one row of the table named by ODSC.TableName, which its attribute labels Bank Codes, onto
 * typed ValueColumn fields, and moves values between those fields and the generic column machinery
 * of its base. The constructor binds each field to the column definition returned by
 * GetPropertyColumns, so it must run before any property or key method touches a field.
 * UpdateColumnValues copies a name-to-value dictionary into the six fields, and GetColumnValues
 * builds such a dictionary back. The key methods read and write AbsEntry, the only primary key.
 */
#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;

	[Table(TableName, "Bank Codes", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class ODSCRow : ODSC
	{
	#region Property Columns
		private ValueColumn<int> _absEntry;
		private ValueColumn<string> _bankCode;
		private ValueColumn<string> _bankName;
		private ValueColumn<string> _countryCod;
		private ValueColumn<bool> _postOffice;
		private ValueColumn<string> _swiftNum;

		[Column(ODSC.AbsEntry, true, false, OdbcType.Int, 4, true, null, "Absolute entry", null, 13, false)]
		public ValueColumn<int> AbsEntry
        {
			get { return _absEntry; }
			set { UpdateColumn(ref _absEntry, value); }
        }
		[Column(ODSC.BankCode, false, false, OdbcType.NVarChar, 30, true, null, "Bank Code", null, 0, true)]
		public ValueColumn<string> BankCode
        {
			get { return _bankCode; }
			set { UpdateColumn(ref _bankCode, value); }
        }
		[Column(ODSC.BankName, false, true, OdbcType.NVarChar, 250, true, null, "Bank Name", null, 1, false)]
		public ValueColumn<string> BankName
        {
			get { return _bankName; }
			set { UpdateColumn(ref _bankName, value); }
        }
		[Column(ODSC.CountryCod, false, false, OdbcType.NVarChar, 3, true, null, "Country Code", null, 10, true)]
		public ValueColumn<string> CountryCod
        {
			get { return _countryCod; }
			set { UpdateColumn(ref _countryCod, value); }
        }
		[Column(ODSC.PostOffice, false, true, OdbcType.NVarChar, 1, true, "N", "Post Office", null, 11, false)]
		[YesNo()]
		public ValueColumn<bool> PostOffice
        {
			get { return _postOffice; }
			set { UpdateColumn(ref _postOffice, value); }
        }
		[Column(ODSC.SwiftNum, false, true, OdbcType.NVarChar, 50, true, null, "BIC/SWIFT Code", null, 8, false)]
		public ValueColumn<string> SwiftNum
        {
			get { return _swiftNum; }
			set { UpdateColumn(ref _swiftNum, value); }
        }
	#endregion
		/// <summary>
		/// Each of the six fields is bound here through a ref argument, so SetColumn can assign the
		/// field itself. A property added later needs its own SetColumn call, or its field is never
		/// bound.
		/// </summary>
		public ODSCRow()
		{
			var columns = GetPropertyColumns();

			SetColumn(ref _absEntry, columns[ODSC.AbsEntry]);
			SetColumn(ref _bankCode, columns[ODSC.BankCode]);
			SetColumn(ref _bankName, columns[ODSC.BankName]);
			SetColumn(ref _countryCod, columns[ODSC.CountryCod]);
			SetColumn(ref _postOffice, columns[ODSC.PostOffice]);
			SetColumn(ref _swiftNum, columns[ODSC.SwiftNum]);
		}
		/// <summary>
		/// Passes the same dictionary and flag to each field in turn. The valuesAreDbValues flag is
		/// only forwarded, so UpdateColumnFromValues decides how raw database values differ from
		/// already converted ones.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _bankCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _bankName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _countryCod, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _postOffice, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _swiftNum, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on each call, and each field adds its own entry together with
		/// its Column through AddColumnToDictionary.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column column, object value)>();

			AddColumnToDictionary(ref _absEntry, values, valuesAreDbValues);
			AddColumnToDictionary(ref _bankCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _bankName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _countryCod, values, valuesAreDbValues);
			AddColumnToDictionary(ref _postOffice, values, valuesAreDbValues);
			AddColumnToDictionary(ref _swiftNum, values, valuesAreDbValues);

			return values;
		}

		public ODSCRow Clone()
		{
			return Clone<ODSCRow>(this);
		}
	#region Primary Keys
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { ODSC.AbsEntry };
		}
		/// <summary>
		/// Returns the key as text, so it can round-trip through SetPrimaryKeys. For example,
		/// AbsEntry 42 gives ["42"].
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new[] { _absEntry.Value.ToString() };
		}
		/// <summary>
		/// Accepts exactly one key. A null array or any other count fails without touching the row,
		/// and an exception from the update is turned into a failed Result instead of propagating.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _absEntry, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		/// <summary>
		/// Matches the single entry returned by GetPrimaryKeyColumns.
		/// </summary>
		public override int GetPrimaryKeyCount() => 1;
	#endregion
	}
}
#pragma warning restore 1591
