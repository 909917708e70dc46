/*
 * Maps rows of the "@QUALARO_PREFIXES" table onto a typed object with a Code and a Name column
 * held in two ValueColumn fields. Id and Prefix are second names for those same columns: they
 * forward to S_Code and S_Name and carry no storage of their own. The constructor binds the two
 * fields to their attribute metadata, and the update and dictionary methods walk only those two
 * fields. Code is the single primary key.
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
	[Table(PREFIXES.TableName, "QUALARO.DMS Prefixes", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class PREFIXESRow : PREFIXES, INoObject
	{
		private ValueColumn<string> _s_Code;
		private ValueColumn<string> _s_Name;

		#region Override Properties
		[Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code { get { return _s_Code; } set { UpdateColumn(ref _s_Code, value); } }

		[Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public ValueColumn<string> S_Name { get { return _s_Name; } set { UpdateColumn(ref _s_Name, value); } }


		/// <summary>
		/// Reading or assigning Id goes through S_Code, so the write still passes through
		/// UpdateColumn on _s_Code.
		/// </summary>
		[OverloadColumn(nameof(S_Code))]
		public ValueColumn<string> Id { get => S_Code; set => S_Code = value; } 

		/// <summary>
		/// Because Prefix has no field of its own, the constructor and the dictionary methods leave
		/// it out.
		/// </summary>
		[OverloadColumn(nameof(S_Name))]
		public ValueColumn<string> Prefix { get => S_Name; set => S_Name = value; } 

		#endregion

		public PREFIXESRow()
		{
			var columns = this.GetPropertyColumns();

			this.SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
			this.SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var dictionary = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._s_Code, dictionary, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._s_Name, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public new PREFIXESRow Clone()
		{
			return Clone<PREFIXESRow>(this);
		}
		#region PrimaryKeys

		public override string[] GetPrimaryKeyColumns()
		{
			// This literal must equal PREFIXES.S_Code and the Column name on S_Code.
			return new string[] { "Code" };
		}

		public override string[] GetPrimaryKeys()
		{
			return new string[] { this._s_Code.Value };
		}

		/// <summary>
		/// Only a single key is accepted; a null array or any other count fails, and a thrown
		/// exception becomes a failed Result.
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
	public abstract class PREFIXES : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_PREFIXES";
	
		public const string S_Code = "Code";

		public const string S_Name = "Name";

		/// <summary>
		/// Id resolves to "Code" and Prefix to "Name", so code that uses either name refers to the
		/// same database columns.
		/// </summary>
		public const string Id = S_Code;
	
		public const string Prefix = S_Name;
	
		protected PREFIXES()
		{
		}
	}
	#endregion
}
