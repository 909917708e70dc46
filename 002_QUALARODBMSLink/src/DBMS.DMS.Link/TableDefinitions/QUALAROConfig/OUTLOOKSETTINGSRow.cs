/*
 * Maps rows of the "@QUALARO_OUTLOOKSETTINGS" table onto a typed object with four columns, each
 * held in a ValueColumn field. The constructor binds each field to the column metadata read from
 * its property's attributes. UpdateColumnValues and GetColumnValues then move values between those
 * fields and name-keyed dictionaries, walking the fields in the same fixed order. Code is the
 * single primary key, and the abstract OUTLOOKSETTINGS part supplies the table and column name
 * constants.
 */
using QUALARO.DBMS.Link;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	#region Row
	[Table(OUTLOOKSETTINGS.TableName, "QUALARO.DMS Outlook Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class OUTLOOKSETTINGSRow : OUTLOOKSETTINGS, INoObject
	{
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;
		private ValueColumn<Behaviors> _behavior;
		private ValueColumn<string> _defaultCustomer;

		#region Override Properties
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); } }

		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { UpdateColumn(ref _s_Name, value); } }

		[Column("U_Behavior", false, false, OdbcType.Char, 1, false, "M", "Behavior", "0;0;1", 2, false)]
		[ValidValue("A", "Automatic", Behaviors.Automatic)]
		[ValidValue("M", "Manually", Behaviors.Manually)]
		[ValidValue("P", "Partially Automatic", Behaviors.PartiallyAutomatic)]
		public ValueColumn<Behaviors> Behavior { get { return _behavior; } set { UpdateColumn(ref _behavior, value); } }

		[Column("U_DefaultCustomer", false, true, OdbcType.NVarChar, 254, false, null, "DefaultCustomer", "0;0;254", 3, false)]
		public ValueColumn<string> DefaultCustomer { get { return _defaultCustomer; } set { UpdateColumn(ref _defaultCustomer, value); } }
		#endregion

		/// <summary>
		/// Binds every field to its metadata before any value is set; a new column needs a matching
		/// line here, in UpdateColumnValues and in GetColumnValues.
		/// </summary>
		public OUTLOOKSETTINGSRow()
		{
			// The metadata map is keyed by property name, which is why the lookups below use
			// nameof rather than the database column names.
			var columns = this.GetPropertyColumns();

			this.SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
			this.SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
			this.SetColumn(ref this._behavior, columns[nameof(Behavior)]);
			this.SetColumn(ref this._defaultCustomer, columns[nameof(DefaultCustomer)]);
		}

		/// <summary>
		/// Refreshes each field from the dictionary and passes valuesAreDbValues on unchanged to
		/// the helper for every column.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._behavior, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._defaultCustomer, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on each call and fills it one column at a time through the
		/// helper.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._s_Code, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._s_Name, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._behavior, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._defaultCustomer, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Hides the base Clone so callers get an OUTLOOKSETTINGSRow back without casting.
		/// </summary>
		public new OUTLOOKSETTINGSRow Clone()
		{
			return Clone<OUTLOOKSETTINGSRow>(this);
		}
		#region PrimaryKeys

		public override string[] GetPrimaryKeyColumns()
		{
			// Uses the same "Code" constant that the Column attribute on S_Code names, so the key
			// column and the property stay in step.
			return new string[] { OUTLOOKSETTINGS.S_Code };
		}

		public override string[] GetPrimaryKeys()
		{
			return new string[] { this._s_Code.Value };
		}

		/// <summary>
		/// Exactly one key is accepted: null, an empty array or two keys such as ("A", "B") fail
		/// before any field is touched.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				this.UpdateColumn(ref this._s_Code, keys[0], false);
			}
			catch (Exception ex)
			{
				// An exception thrown while setting the key is turned into a failed Result instead
				// of propagating to the caller.
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
		#endregion

		public bool UsesCodeAsName()
		{
			return false;
		}
	}
	#endregion

	#region Definition
	public abstract partial class OUTLOOKSETTINGS : TableDefinitionBase
	{
		/// <summary>
		/// The Table attribute on OUTLOOKSETTINGSRow reads this name.
		/// </summary>
		public const string TableName = "@QUALARO_OUTLOOKSETTINGS";

		public const string S_Code = "Code";
	
		public const string S_Name = "Name";
	
		public const string Behavior = "U_Behavior";
	
		public const string DefaultCustomer = "U_DefaultCustomer";
	


		protected OUTLOOKSETTINGS()
		{
		}
	}
	#endregion
}
