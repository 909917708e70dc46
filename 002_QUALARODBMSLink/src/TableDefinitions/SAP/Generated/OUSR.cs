/*
 * Maps one row of the Users table onto seven typed column fields, with USERID as the only primary
 * key. The constructor binds each field to the column object that GetPropertyColumns returns for
 * it. UpdateColumnValues loads the fields from a dictionary of values, and GetColumnValues exports
 * them again, both in declaration order. Most columns are named by constants on the OUSR base
 * class, but the custom printer column is looked up by the literal "QUALARO_PRINTER" instead of
 * its constant value "U_QUALARO_PRINTER".
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Describes the OUSR table
	/// </summary>
	public abstract class OUSR : TableDefinitionBase
	{
		/*--------------------------------------------------------------------------------------------
		 * Members
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "OUSR";

		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// E_Mail
		/// </summary>
		public const string E_Mail = "E_Mail";
		/// <summary>
		/// INTERNAL_K
		/// </summary>
		public const string INTERNAL_K = "INTERNAL_K";
		/// <summary>
		/// SUPERUSER
		/// </summary>
		public const string SUPERUSER = "SUPERUSER";
		/// <summary>
		/// U_QUALARO_PRINTER
		/// </summary>
		public const string QUALARO_PRINTER = "U_QUALARO_PRINTER";
		/// <summary>
		/// U_NAME
		/// </summary>
		public const string U_NAME = "U_NAME";
		/// <summary>
		/// USER_CODE
		/// </summary>
		public const string USER_CODE = "USER_CODE";
		/// <summary>
		/// USERID
		/// </summary>
		public const string USERID = "USERID";
	}

	/// <summary>
	/// The Table attribute registers this row type under the table name constant "OUSR" with the
	/// caption "Users". Every column property below carries its own Column metadata.
	/// </summary>
	[Table(OUSR.TableName, "Users", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OUSRRow : OUSR
	{
		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
#pragma warning disable 169
		private ValueColumn<string> _e_Mail;
		/// <summary>
		/// INTERNAL_K is a short but is not the key. GetPrimaryKeyColumns names only USERID, so
		/// this value plays no part in identifying the row.
		/// </summary>
		private ValueColumn<short> _iNTERNAL_K;
		/// <summary>
		/// Typed as bool, although its column is a one-character NVarChar marked [YesNo].
		/// </summary>
		private ValueColumn<bool> _sUPERUSER;
		/// <summary>
		/// Custom printer column declared up to 254 characters. Its column name starts with "U_",
		/// unlike the standard columns.
		/// </summary>
		private ValueColumn<string> _qualaRo_PRINTER;
		private ValueColumn<string> _u_NAME;
		private ValueColumn<string> _uSER_CODE;
		/// <summary>
		/// The row's only primary key. As a short, it can only hold -32768 to 32767.
		/// </summary>
		private ValueColumn<short> _uSERID;
#pragma warning restore 169

		/// <summary>
		/// E_Mail
		/// </summary>
		[Column(OUSR.E_Mail, false, true, OdbcType.NVarChar, 100, true, null, "E-Mail", null, 22, false)]
		public ValueColumn<string> E_Mail { get => _e_Mail; set => UpdateColumn(ref _e_Mail, value); }
		/// <summary>
		/// INTERNAL_K
		/// </summary>
		[Column(OUSR.INTERNAL_K, false, false, OdbcType.SmallInt, 2, true, null, "Internal Number", null, 4, true)]
		public ValueColumn<short> INTERNAL_K { get => _iNTERNAL_K; set => UpdateColumn(ref _iNTERNAL_K, value); }
		/// <summary>
		/// SUPERUSER
		/// </summary>
		[Column(OUSR.SUPERUSER, false, true, OdbcType.NVarChar, 1, true, "N", "Superuser", null, 10, false)]
		[YesNo()]
		public ValueColumn<bool> SUPERUSER { get => _sUPERUSER; set => UpdateColumn(ref _sUPERUSER, value); }
		/// <summary>
		/// U_QUALARO_PRINTER
		/// </summary>
		[Column(OUSR.QUALARO_PRINTER, false, true, OdbcType.NVarChar, 254, false, null, "QUALARO.DMS Printer", "0;0;254", 102, false)]
		public ValueColumn<string> QUALARO_PRINTER { get => _qualaRo_PRINTER; set => UpdateColumn(ref _qualaRo_PRINTER, value); }
		/// <summary>
		/// U_NAME
		/// </summary>
		[Column(OUSR.U_NAME, false, true, OdbcType.NVarChar, 155, true, null, "User Name", null, 103, false)]
		public ValueColumn<string> U_NAME { get => _u_NAME; set => UpdateColumn(ref _u_NAME, value); }
		/// <summary>
		/// USER_CODE
		/// </summary>
		[Column(OUSR.USER_CODE, false, false, OdbcType.NVarChar, 25, true, null, "User Code", null, 5, true)]
		public ValueColumn<string> USER_CODE { get => _uSER_CODE; set => UpdateColumn(ref _uSER_CODE, value); }
		/// <summary>
		/// USERID
		/// </summary>
		[Column(OUSR.USERID, true, false, OdbcType.SmallInt, 2, true, null, "User Signature", null, 0, false)]
		public ValueColumn<short> USERID { get => _uSERID; set => UpdateColumn(ref _uSERID, value); }

		/*--------------------------------------------------------------------------------------------
		 * Methods
		 *--------------------------------------------------------------------------------------------*/

		public OUSRRow() : base()
		{
			// Entries are fetched by property name. That is why the printer column uses
			// "QUALARO_PRINTER" and not OUSR.QUALARO_PRINTER, whose value is "U_QUALARO_PRINTER".
			var columns = GetPropertyColumns();
			SetColumn(ref _e_Mail, columns[OUSR.E_Mail]);
			SetColumn(ref _iNTERNAL_K, columns[OUSR.INTERNAL_K]);
			SetColumn(ref _sUPERUSER, columns[OUSR.SUPERUSER]);
			// This is the only lookup in the constructor that uses a literal key instead of a
			// class constant.
			SetColumn(ref _qualaRo_PRINTER, columns["QUALARO_PRINTER"]);
			SetColumn(ref _u_NAME, columns[OUSR.U_NAME]);
			SetColumn(ref _uSER_CODE, columns[OUSR.USER_CODE]);
			SetColumn(ref _uSERID, columns[OUSR.USERID]);
		}

		/// <summary>
		/// Applies the dictionary to all seven fields in declaration order, with the same
		/// valuesAreDbValues flag for each.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _e_Mail, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _iNTERNAL_K, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _sUPERUSER, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_PRINTER, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _u_NAME, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _uSER_CODE, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _uSERID, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary per call, adding the seven columns in the same order the
		/// constructor binds them.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _e_Mail, values, valuesAreDbValues);
			AddColumnToDictionary(ref _iNTERNAL_K, values, valuesAreDbValues);
			AddColumnToDictionary(ref _sUPERUSER, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_PRINTER, values, valuesAreDbValues);
			AddColumnToDictionary(ref _u_NAME, values, valuesAreDbValues);
			AddColumnToDictionary(ref _uSER_CODE, values, valuesAreDbValues);
			AddColumnToDictionary(ref _uSERID, values, valuesAreDbValues);
			return values;
		}

		/// <summary>
		/// Performs a 'deep' (as much as possible) clone of the row. All columns values are cloned.
		/// The primary key column(s) are set to the default column value(s). The cloned row is NOT
		/// attached to a table and therefore will need to be added to a table (AddRow) to function.
		/// </summary>
		/// <returns>A clone of this row</returns>
		public OUSRRow Clone() => Clone<OUSRRow>(this);

		/// <summary>
		/// Returns "USERID", which lines up position for position with the single value from
		/// GetPrimaryKeys.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() => new string[] { OUSR.USERID };

		/// <summary>
		/// Gives the key as text; for example, USERID 12 becomes { "12" }. Value is read without a
		/// check, so the constructor must already have bound the field.
		/// </summary>
		public override string[] GetPrimaryKeys() => new string[] { _uSERID.Value.ToString() };

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Only a single key is valid. Null, an empty array or two keys all return "Invalid set
			// of keys" without touching USERID.
			if (keys is null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				// The key text is handed straight to the update for the short column. Any
				// exception from that update is caught just below and reported as "Unable to set
				// all keys".
				UpdateColumn(ref _uSERID, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Fixed at 1 to match the single entries from GetPrimaryKeyColumns and GetPrimaryKeys.
		/// </summary>
		public override int GetPrimaryKeyCount() => 1;
	}
}
