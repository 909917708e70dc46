/*
 * Maps one row of the OPRJ table onto fifteen typed ValueColumn fields. Each field is exposed by a
 * property whose Column attribute gives its database name, ODBC type and size. The constructor
 * binds every field to its definition from GetPropertyColumns through SetColumn before any other
 * member uses it. UpdateColumnValues fills all fields from a name/value dictionary, and
 * GetColumnValues builds the reverse dictionary, passing one flag through that says whether the
 * values are in database form. PrjCode is the only primary key and also serves as the DocNum for
 * IDocNumColumn.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{

	/// <summary>
	/// Represents a row in OPRJ table.
	/// </summary>
	[Table("OPRJ", "Project Codes", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPRJRow : OPRJ, IDocNumColumn
	{
		#region Variables

		/// <summary>
		/// Fields are passed by ref to the base helpers, so each helper can assign to the field
		/// itself. A new column needs a field here plus a line in the constructor,
		/// UpdateColumnValues and GetColumnValues, or those paths leave it out.
		/// </summary>
		private ValueColumn<bool> _active;
		private ValueColumn<OPRJ.DataSources> _dataSource;
		private ValueColumn<bool> _locked;
		private ValueColumn<int> _logInstanc;
		private ValueColumn<String> _prjCode;
		private ValueColumn<String> _prjName;
		private ValueColumn<String> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<String> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<short> _userSign;
		private ValueColumn<short> _userSign2;
		private ValueColumn<DateTime> _validFrom;
		private ValueColumn<DateTime> _validTo;

		#endregion

		#region Properties

		/// <summary>
		/// YesNo is applied only to the two bool columns, Active and Locked. Each is declared as a
		/// one-character NVarChar, with defaults "Y" and "N".
		/// </summary>
		[Column("Active", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "Y", "Active", null, 7, false)]
		[YesNo]
		public ValueColumn<bool> Active
		{
			get
			{
				return _active;
			}

			set
			{
				// Setters never assign the field directly: each hands the field by ref, with the
				// incoming ValueColumn, to UpdateColumn in the base class.
				UpdateColumn(ref _active, value);
			}
		}

		/// <summary>
		/// DataSource is stored as one character. Each ValidValue pairs a stored letter, a display
		/// text and an enum member, so a stored "O" corresponds to DataSources.DIAPI and the
		/// default "N" to DataSources.Unknown. Nine letters are listed.
		/// </summary>
		[Column("DataSource", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "N", "Data Source", null, 3, false)]
		[ValidValue("A", "Doc. Generation Wizard", OPRJ.DataSources.DocGenerationWizard)]
		[ValidValue("D", "Restore Wizard", OPRJ.DataSources.RestoreWizard)]
		[ValidValue("I", "Interface", OPRJ.DataSources.Interface)]
		[ValidValue("M", "Import", OPRJ.DataSources.Import)]
		[ValidValue("N", "Unknown", OPRJ.DataSources.Unknown)]
		[ValidValue("O", "DI API", OPRJ.DataSources.DIAPI)]
		[ValidValue("P", "Partner Implementation", OPRJ.DataSources.PartnerImplementation)]
		[ValidValue("T", "Year Transfer", OPRJ.DataSources.YearTransfer)]
		[ValidValue("U", "Update", OPRJ.DataSources.Update)]
		public ValueColumn<OPRJ.DataSources> DataSource
		{
			get
			{
				return _dataSource;
			}

			set
			{
				UpdateColumn(ref _dataSource, value);
			}
		}

		[Column("Locked", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "N", "Locked", null, 2, false)]
		[YesNo]
		public ValueColumn<bool> Locked
		{
			get
			{
				return _locked;
			}

			set
			{
				UpdateColumn(ref _locked, value);
			}
		}

		[Column("LogInstanc", false, true, System.Data.Odbc.OdbcType.Int, 4, true, "0", "Log Instance", null, 8, false)]
		public ValueColumn<int> LogInstanc
		{
			get
			{
				return _logInstanc;
			}

			set
			{
				UpdateColumn(ref _logInstanc, value);
			}
		}

		/// <summary>
		/// PrjCode is the only column here with true, false as its second and third Column
		/// arguments, and it is the column named by GetPrimaryKeyColumns. Across the fifteen
		/// attributes, the integer before the last argument runs 0 to 14 with no repeats; PrjCode
		/// holds 0.
		/// </summary>
		[Column("PrjCode", true, false, System.Data.Odbc.OdbcType.NVarChar, 20, true, null, "Project Code", null, 0, false)]
		public ValueColumn<String> PrjCode
		{
			get
			{
				return _prjCode;
			}

			set
			{
				UpdateColumn(ref _prjCode, value);
			}
		}

		[Column("PrjName", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Project Name", null, 1, false)]
		public ValueColumn<String> PrjName
		{
			get
			{
				return _prjName;
			}

			set
			{
				UpdateColumn(ref _prjName, value);
			}
		}
		/// <summary>
		/// The four custom columns from here on use "U_"-prefixed database names. They are the only
		/// ones with false as the sixth Column argument and a non-null string before the ordering
		/// integer.
		/// </summary>
		[Column("U_QUALARO_BarcodeID", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 14, false)]
		public ValueColumn<String> QUALARO_BarcodeID
		{
			get
			{
				return _qualaRo_BarcodeID;
			}

			set
			{
				UpdateColumn(ref _qualaRo_BarcodeID, value);
			}
		}

		[Column("U_CKSDMSFILEID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 12, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get
			{
				return _cKSDMSFILEID;
			}

			set
			{
				UpdateColumn(ref _cKSDMSFILEID, value);
			}
		}

		[Column("U_CKSDMSID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 11, false)]
		public ValueColumn<int> CKSDMSID
		{
			get
			{
				return _cKSDMSID;
			}

			set
			{
				UpdateColumn(ref _cKSDMSID, value);
			}
		}

		[Column("U_CKSDMSPRINTGUID", false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 13, false)]
		public ValueColumn<String> CKSDMSPRINTGUID
		{
			get
			{
				return _cKSDMSPRINTGUID;
			}

			set
			{
				UpdateColumn(ref _cKSDMSPRINTGUID, value);
			}
		}

		[Column("UpdateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Update Date", null, 10, false)]
		public ValueColumn<DateTime> UpdateDate
		{
			get
			{
				return _updateDate;
			}

			set
			{
				UpdateColumn(ref _updateDate, value);
			}
		}

		[Column("UserSign", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, true, null, "User Signature", null, 4, false)]
		public ValueColumn<short> UserSign
		{
			get
			{
				return _userSign;
			}

			set
			{
				UpdateColumn(ref _userSign, value);
			}
		}

		[Column("UserSign2", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, true, null, "Updating User", null, 9, false)]
		public ValueColumn<short> UserSign2
		{
			get
			{
				return _userSign2;
			}

			set
			{
				UpdateColumn(ref _userSign2, value);
			}
		}

		[Column("ValidFrom", false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Valid From", null, 5, false)]
		public ValueColumn<DateTime> ValidFrom
		{
			get
			{
				return _validFrom;
			}

			set
			{
				UpdateColumn(ref _validFrom, value);
			}
		}

		[Column("ValidTo", false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Valid To", null, 6, false)]
		public ValueColumn<DateTime> ValidTo
		{
			get
			{
				return _validTo;
			}

			set
			{
				UpdateColumn(ref _validTo, value);
			}
		}
		#endregion

		#region Construction

		public OPRJRow()
		{
			// The definitions are fetched once and reused for all fifteen lookups. A key missing
			// from the dictionary makes the indexer throw KeyNotFoundException, so the constructor
			// fails.
			ReadOnlyDictionary<string, Column> defs = GetPropertyColumns();
			this.SetColumn(ref _active, defs[OPRJ.Active]);
			this.SetColumn(ref _dataSource, defs[OPRJ.DataSource]);
			this.SetColumn(ref _locked, defs[OPRJ.Locked]);
			this.SetColumn(ref _logInstanc, defs[OPRJ.LogInstanc]);
			this.SetColumn(ref _prjCode, defs[OPRJ.PrjCode]);
			this.SetColumn(ref _prjName, defs[OPRJ.PrjName]);
			// The standard columns are looked up with OPRJ name constants, but the four custom
			// columns use string literals spelled like their property names rather than the "U_"
			// names in their Column attributes. The compiler does not check these keys, so they
			// must be kept in step by hand.
			this.SetColumn(ref _qualaRo_BarcodeID, defs["QUALARO_BarcodeID"]);
			this.SetColumn(ref _cKSDMSFILEID, defs["CKSDMSFILEID"]);
			this.SetColumn(ref _cKSDMSID, defs["CKSDMSID"]);
			this.SetColumn(ref _cKSDMSPRINTGUID, defs["CKSDMSPRINTGUID"]);
			this.SetColumn(ref _updateDate, defs[OPRJ.UpdateDate]);
			this.SetColumn(ref _userSign, defs[OPRJ.UserSign]);
			this.SetColumn(ref _userSign2, defs[OPRJ.UserSign2]);
			this.SetColumn(ref _validFrom, defs[OPRJ.ValidFrom]);
			this.SetColumn(ref _validTo, defs[OPRJ.ValidTo]);
        }
		#endregion

		#region Functions

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Fields are refreshed in the same order in which the constructor binds them. One
			// valuesAreDbValues flag goes to every call, so a single call treats all values in the
			// same form.
			UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dataSource, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _locked, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _prjCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _prjName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _userSign, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _userSign2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _validFrom, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _validTo, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{ 
			// A new dictionary is built on each call, so changes a caller makes to it do not
			// affect later calls. The tuple names here (colDef) differ from those in the return
			// type (column); this compiles because C# tuple element names do not change the tuple
			// type.
			Dictionary<string, (Column colDef, object value)> dic = new Dictionary<string, (Column colDef, object value)>();
			AddColumnToDictionary(ref _active, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _dataSource, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _locked, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _logInstanc, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _prjCode, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _prjName, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _userSign, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _userSign2, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _validFrom, dic, valuesAreDbValues);
			AddColumnToDictionary(ref _validTo, dic, valuesAreDbValues);
			return dic;
		}

		/// <summary>
		/// Clones the class.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public OPRJRow Clone()
		{
			// Supplying OPRJRow as the type argument returns the clone already typed, with no cast
			// at the call site.
			return Clone<OPRJRow>(this);
		}

		/// <summary>
		/// Gets the primary key column(s)' names.
		/// </summary>
		/// <returns>The primary keys of the table.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			// There is one key column, which matches GetPrimaryKeyCount's 1 and the one-element
			// arrays that GetPrimaryKeys returns and SetPrimaryKeys requires.
			return new string[] { OPRJ.PrjCode};
		}

		/// <summary>
		/// Gets the primary key(s) of the row.
		/// </summary>
		/// <returns>The primary keys of the row.</returns>
		public override string[] GetPrimaryKeys()
		{
			return new string[] { _prjCode.Value};
		}

		/// <summary>
		/// Sets the primary key(s) of the row.
		/// </summary>
		/// <param name="keys">The new primary keys for the row.</param>
		/// <returns>If the function has succeeded.</returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly one key is accepted. Null, an empty array or two keys fail here before
			// PrjCode is touched; for example, SetPrimaryKeys("A", "B") returns "Invalid set of
			// keys" and leaves the row unchanged.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// This is the same three-argument UpdateColumn call that SetDocNum makes, unlike
				// the two-argument call in the PrjCode setter.
				UpdateColumn(ref _prjCode, keys[0], false);
			}
			catch (Exception e)
			{
				// An exception from the update becomes a failed Result through AsResult instead of
				// propagating, so callers only check the returned Result.
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <summary>
		/// Gets the amount of primary keys the row has.
		/// </summary>
		/// <returns>The amount of primary keys the row has.</returns>
		public override int GetPrimaryKeyCount() => 1;

		/// <summary>
		/// Gets the DocNum column's name.
		/// <br/>For information about DocNum columns, refer to the interface <see cref="IDocNumColumn"/>.
		/// </summary>
		/// <returns>The column's name, or null if the class doesn't have a DocNum column.</returns>
		public string GetDocNumColumn() => OPRJ.PrjCode;

		/// <summary>
		/// Gets the DocNum of the row.
		/// </summary>
		/// <returns>The DocNum, or null if the row doesn't have a DocNum column.</returns>
		public string GetDocNum() => _prjCode.Value;

		/// <summary>
		/// Sets the DocNum of the row.
		/// </summary>
		/// <param name="docNum">The new DocNum.</param>
		/// <remarks>If the row doesn't have a DocNum column, this function shouldn't have any effect.</remarks>
		public void SetDocNum(string docNum) => UpdateColumn(ref _prjCode, docNum, false);

		#endregion
	}
}
