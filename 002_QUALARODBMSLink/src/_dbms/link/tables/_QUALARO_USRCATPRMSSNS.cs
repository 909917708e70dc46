/*
 * Maps one row of the user category permission table to typed column wrappers, so that a shared
 * table-definition base can load, emit and key rows without knowing the table. The constructor
 * binds each backing field to the column metadata declared in the property attributes.
 * UpdateColumnValues fills those fields from a dictionary and GetColumnValues reads them back out.
 * The primary-key methods expose and set the composite Code plus LineId key.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Base class to be used for UDT @QUALARO_USRCATPRMSSNS in the code
	/// </summary>
	[Table(TableName, "QUALARO.DMS User Category Perm.", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class USRCATPRMSSNSRow : USRCATPRMSSNS, IMasterDataLines
	{
		/// <summary>
		/// Property setters write to these fields through UpdateColumn rather than assigning them
		/// directly.
		/// </summary>
		private ValueColumn<string> _s_Code;
		private ValueColumn<Int32> _s_LineId;
		private ValueColumn<Int32> _s_LogInst;
		private ValueColumn<string> _s_Object;
		private ValueColumn<Int32> _categoryId;
		private ValueColumn<Int32> _permission;
		private ValueColumn<Int16> _uSERID;


		/// <summary>Code : Code (User Category Perm.)</summary>
		[Column(USRCATPRMSSNS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get => _s_Code; set => UpdateColumn(ref _s_Code, value); }

		/// <summary>LineId : LineId</summary>
		[Column(USRCATPRMSSNS.S_LineId, true, false, OdbcType.Int, 4, false, null, "LineId", null, 1, false)]
		public ValueColumn<Int32> S_LineId { get => _s_LineId; set => UpdateColumn(ref _s_LineId, value); }

		/// <summary>LogInst : LogInst</summary>
		[Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 3, false)]
		public ValueColumn<Int32> S_LogInst { get => _s_LogInst; set => UpdateColumn(ref _s_LogInst, value); }

		/// <summary>Object : Object</summary>
		[Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 2, false)]
		public ValueColumn<string> S_Object { get => _s_Object; set => UpdateColumn(ref _s_Object, value); }

		/// <summary>CategoryId : Category Id</summary>
		[Column("U_CategoryId", false, true, OdbcType.Int, 4, false, null, "CategoryId", "2;0;11", 4, false)]
		public ValueColumn<Int32> CategoryId { get => _categoryId; set => UpdateColumn(ref _categoryId, value); }

		/// <summary>Permission : Permission</summary>
		[Column("U_Permission", false, true, OdbcType.Int, 4, false, null, "Permission", "2;0;11", 5, false)]
		public ValueColumn<Int32> Permission { get => _permission; set => UpdateColumn(ref _permission, value); }

		/// <summary>UserCode : User Code</summary>
		[Column("U_USERID", false, true, OdbcType.SmallInt, 2, false, null, "USERID", "2;0;6", 6, false)]
		public ValueColumn<Int16> USERID { get => _uSERID; set => UpdateColumn(ref _uSERID, value); }

		/// <summary>
		/// Creates a new instance of this class
		/// </summary>
		public USRCATPRMSSNSRow()
		{
			// The lookup keys are the property names, such as "CategoryId", not the database names
			// such as "U_CategoryId"; renaming a property without updating these strings makes the
			// indexer throw KeyNotFoundException.
			ReadOnlyDictionary<string, Column> PropertyColumns = GetPropertyColumns();
			SetColumn(ref _s_Code, PropertyColumns["S_Code"]);
			SetColumn(ref _s_LineId, PropertyColumns["S_LineId"]);
			SetColumn(ref _s_LogInst, PropertyColumns["S_LogInst"]);
			SetColumn(ref _s_Object, PropertyColumns["S_Object"]);
			SetColumn(ref _categoryId, PropertyColumns["CategoryId"]);
			SetColumn(ref _permission, PropertyColumns["Permission"]);
			SetColumn(ref _uSERID, PropertyColumns["USERID"]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Each field is refreshed in turn from the same dictionary, and the flag is passed
			// unchanged to every call.
			UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_LineId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _categoryId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _permission, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _uSERID, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on each call, with one entry added per field in the same
			// order as the field declarations.
			Dictionary<string, (Column Column, object Value)> dictionary = new Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_LineId, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_LogInst, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Object, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _categoryId, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _permission, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _uSERID, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Clones the object
		/// </summary>
		public new USRCATPRMSSNSRow Clone() => TableDefinitionBase.Clone<USRCATPRMSSNSRow>(this);

		/// <inheritdoc/>
		public override string[] GetPrimaryKeyColumns()
		{
			// The order here is Code first, then LineId, which matches the key order used by
			// GetPrimaryKeys and SetPrimaryKeys.
			return new string[]{
				USRCATPRMSSNS.S_Code,
				USRCATPRMSSNS.S_LineId,
			};
		}

		/// <inheritdoc/>
		public override string[] GetPrimaryKeys()
		{
			// Both keys are returned as strings, with LineId formatted by ToString; for example,
			// Code "A1" and LineId 3 give {"A1", "3"}.
			return new string[] { _s_Code.Value, _s_LineId.Value.ToString() };
		}

		/// <inheritdoc/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly two keys are required, matching GetPrimaryKeyCount; a null array or any
			// other count fails before either field is touched.
			if (keys == null || keys.Length != 2)
				return Result.Fail("Invalid set of keys");
			try
			{
				// keys[1] arrives as a string while its field holds an Int32, so any conversion
				// happens inside UpdateColumn, and an exception thrown there is turned into a
				// failed Result below.
				UpdateColumn(ref _s_Code, keys[0], false);
				UpdateColumn(ref _s_LineId, keys[1], false);
			}
			catch (Exception ex)
			{
				// If Code was updated but LineId then throws, the new Code value is not reverted,
				// so the row keeps a partly applied key when this failure result is returned.
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <inheritdoc/>
		public override int GetPrimaryKeyCount() => 2;

		/// <inheritdoc/>
		public bool IsAutoIncrement() => true;

	}
}
