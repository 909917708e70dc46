/*
 * Declares the table name and database column names of "@QUALARO_LICENSEUSER" as constants on an
 * abstract base. LICENSEUSERRow then maps one row of that table onto typed ValueColumn fields. The
 * table and column attributes and GetPrimaryKeyColumns all reference those constants. The
 * constructor binds each field, and UpdateColumnValues and GetColumnValues move values in and out
 * over the same field list. Code is the single key, and Name is held equal to it.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	public abstract class LICENSEUSER : TableDefinitionBase
	{
		#region Constants
		/// <summary>
		/// Constant values are database names, with the U_ prefix on user fields. The row class's
		/// property names differ and are what the constructor looks up.
		/// </summary>
		public const string TableName = "@QUALARO_LICENSEUSER";
		public const string S_Code = "Code";
		public const string S_Name = "Name";
		public const string Email = "U_Email";
		public const string LicType = "U_LicType";
		public const string UserCode = "U_UserCode";
		#endregion
	}


    [Table(LICENSEUSER.TableName, "QUALARO.DMS License User", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class LICENSEUSERRow : LICENSEUSER, INoObject
	{
		#region Value columns
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Code
		/// </summary>
		[Column(LICENSEUSER.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public new ValueColumn<string> S_Code
		{
			get { return _s_Code; }
			// Mirrors the value into Name; the Name setter throws, so this and SetPrimaryKeys are
			// how Name changes.
			set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); }
		}


		private ValueColumn<string> _s_Name;
		/// <summary>
		/// Name
		/// </summary>
		[Column(LICENSEUSER.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
		public new ValueColumn<string> S_Name
		{
			get { return _s_Name; }
			// Every assignment throws, including one equal to the current Code.
			set { throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }
		}


		private ValueColumn<string> _email;
		/// <summary>
		/// Email User
		/// </summary>
		[Column(LICENSEUSER.Email, false, true, OdbcType.NVarChar, 100, false, null, "Email", "0;0;100", 4, false)]
		public ValueColumn<string> Email
		{
			get { return _email; }
			set { UpdateColumn(ref _email, value); }
		}


		private ValueColumn<int> _licType;
		/// <summary>
		/// License Type
		/// </summary>
		[Column(LICENSEUSER.LicType, false, true, OdbcType.Int, 4, false, null, "LicType", "2;0;11", 2, false)]
		public ValueColumn<int> LicType
		{
			get { return _licType; }
			set { UpdateColumn(ref _licType, value); }
		}


		private ValueColumn<string> _userCode;
		/// <summary>
		/// User Code
		/// </summary>
		[Column(LICENSEUSER.UserCode, false, true, OdbcType.NVarChar, 25, false, null, "UserCode", "0;0;25", 3, false)]
		public ValueColumn<string> UserCode
		{
			get { return _userCode; }
			set { UpdateColumn(ref _userCode, value); }
		}

		#endregion
		#region Constructor
		public LICENSEUSERRow()
		{
			// The lookups below are keyed by property name, for example "Email" rather than the
			// column name "U_Email".
			var columns = GetPropertyColumns();

			// A column added to this class needs a line here, in UpdateColumnValues and in
			// GetColumnValues.
			SetColumn(ref this._s_Code, columns["S_Code"]);
			SetColumn(ref this._s_Name, columns["S_Name"]);
			SetColumn(ref this._email, columns["Email"]);
			SetColumn(ref this._licType, columns["LicType"]);
			SetColumn(ref this._userCode, columns["UserCode"]);

		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Loads each field from the dictionary, passing valuesAreDbValues unchanged to every
		/// column.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			// Name is read from the source on its own and is not forced to match Code here.
			UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._email, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._licType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._userCode, values, valuesAreDbValues);
		}
		internal override Dictionary<string, (Column column, Object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// Returns a new dictionary on each call, pairing each column's metadata with its
			// current value.
			var values = new Dictionary<string, (Column, Object)>();
			
			AddColumnToDictionary(ref this._s_Code, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_Name, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._email, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._licType, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._userCode, values, valuesAreDbValues);

			return values;
		}

		public LICENSEUSERRow Clone()
		{
			return TableDefinitionBase.Clone(this);
		}

        public override string[] GetPrimaryKeyColumns()
        {			
			// Code is the single key column, consistent with GetPrimaryKeyCount returning 1.
			return new[] { LICENSEUSER.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {			
			return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
		{			
			// For example, SetPrimaryKeys("U1") proceeds, while null, no keys or two keys return a
			// failed Result with no field changed.
			if(keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// Code and Name get the same key, which goes past the throwing Name setter.
				UpdateColumn(ref _s_Code, keys[0], false);
				UpdateColumn(ref _s_Name, keys[0], false);
			}
			catch(Exception exception)
			{
				// Failures come back as a failed Result instead of an exception, so the caller
				// must inspect it.
				return exception.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
        public override int GetPrimaryKeyCount()
        {
			return 1;
        }
		
        #endregion
		#region INoObject
		///	<inheritdoc/>		
		public bool UsesCodeAsName() { return true; }
		#endregion    
	}
}
