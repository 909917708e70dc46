/*
 * Maps the @QUALARO_GRPCATPRMSSNS table, whose rows link a group id and a category id to a
 * permission value, onto a row class. GRPCATPRMSSNS holds the names. GRPCATPRMSSNSRow binds seven
 * ValueColumn fields to their metadata in the constructor, fills them from a dictionary in
 * UpdateColumnValues and exports them in GetColumnValues. Code plus LineId form the key, which is
 * reported and set as a pair of strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// The S_ constants name the unprefixed columns Code, LineId, LogInst and Object, and the U_
	/// constants name the group, category and permission fields.
	/// </summary>
	public abstract class GRPCATPRMSSNS : TableDefinitionBase
	{
		#region Constants

        /// <summary>
        /// Name of the SAP table
        /// </summary>
		public const string TableName = "@QUALARO_GRPCATPRMSSNS";
		public const string S_Code = "Code";
		public const string S_LineId = "LineId";
		public const string S_LogInst = "LogInst";
		public const string S_Object = "Object";
		public const string CategoryId = "U_CategoryId";
		public const string GroupId = "U_GroupId";
		public const string Permission = "U_Permission";
		#endregion
	}


    [Table(GRPCATPRMSSNS.TableName, "QUALARO.DMS Group Category Perm.", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class GRPCATPRMSSNSRow : GRPCATPRMSSNS, IMasterDataLines
	{
		#region Value columns
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Only Code and LineId pass true as the second Column argument, matching the two columns
		/// GetPrimaryKeyColumns returns.
		/// </summary>
		[Column(GRPCATPRMSSNS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code
		{
			get { return _s_Code; }
			set { UpdateColumn(ref _s_Code, value); }
		}


		private ValueColumn<int> _s_LineId;
		[Column(GRPCATPRMSSNS.S_LineId, true, false, OdbcType.Int, 4, false, null, "LineId", null, 1, false)]
		public ValueColumn<int> S_LineId
		{
			get { return _s_LineId; }
			set { UpdateColumn(ref _s_LineId, value); }
		}


		private ValueColumn<int> _s_LogInst;
		[Column(GRPCATPRMSSNS.S_LogInst, false, true, OdbcType.Int, 4, false, null, "LogInst", null, 3, false)]
		public ValueColumn<int> S_LogInst
		{
			get { return _s_LogInst; }
			set { UpdateColumn(ref _s_LogInst, value); }
		}


		private ValueColumn<string> _s_Object;
		[Column(GRPCATPRMSSNS.S_Object, false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 2, false)]
		public ValueColumn<string> S_Object
		{
			get { return _s_Object; }
			set { UpdateColumn(ref _s_Object, value); }
		}


		private ValueColumn<int> _categoryId;
		/// <summary>
		/// CategoryId and Permission are 32-bit ints stored as Int with size 4.
		/// </summary>
		[Column(GRPCATPRMSSNS.CategoryId, false, true, OdbcType.Int, 4, false, null, "CategoryId", "2;0;11", 4, false)]
		public ValueColumn<int> CategoryId
		{
			get { return _categoryId; }
			set { UpdateColumn(ref _categoryId, value); }
		}


		private ValueColumn<short> _groupId;
		/// <summary>
		/// GroupId alone is a 16-bit short stored as SmallInt with size 2, so it can hold only
		/// −32768 to 32767.
		/// </summary>
		[Column(GRPCATPRMSSNS.GroupId, false, true, OdbcType.SmallInt, 2, false, null, "GroupId", "2;0;6", 5, false)]
		public ValueColumn<short> GroupId
		{
			get { return _groupId; }
			set { UpdateColumn(ref _groupId, value); }
		}


		private ValueColumn<int> _permission;
		[Column(GRPCATPRMSSNS.Permission, false, true, OdbcType.Int, 4, false, null, "Permission", "2;0;11", 6, false)]
		public ValueColumn<int> Permission
		{
			get { return _permission; }
			set { UpdateColumn(ref _permission, value); }
		}

		#endregion
		#region Constructor
		public GRPCATPRMSSNSRow()
		{
			// The lookups use property names such as "CategoryId", not the database names such as
			// "U_CategoryId", so each string must follow any rename of its property.
			var columns = GetPropertyColumns();

			SetColumn(ref this._s_Code, columns["S_Code"]);
			SetColumn(ref this._s_LineId, columns["S_LineId"]);
			SetColumn(ref this._s_LogInst, columns["S_LogInst"]);
			SetColumn(ref this._s_Object, columns["S_Object"]);
			SetColumn(ref this._categoryId, columns["CategoryId"]);
			SetColumn(ref this._groupId, columns["GroupId"]);
			SetColumn(ref this._permission, columns["Permission"]);

		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Loads the seven fields in the constructor's order. A column added to the class needs a
		/// line here, in GetColumnValues and in the constructor.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_LineId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_LogInst, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_Object, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._categoryId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._groupId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._permission, values, valuesAreDbValues);
		}
		internal override Dictionary<string, (Column column, Object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on each call, so changes to the result do not reach the
			// row.
			var values = new Dictionary<string, (Column, Object)>();
			
			AddColumnToDictionary(ref this._s_Code, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_LineId, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_LogInst, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_Object, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._categoryId, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._groupId, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._permission, values, valuesAreDbValues);

			return values;
		}

		public GRPCATPRMSSNSRow Clone()
		{
			// Passes this row to the base Clone and returns the result typed as GRPCATPRMSSNSRow.
			return TableDefinitionBase.Clone(this);
		}

        public override string[] GetPrimaryKeyColumns()
        {			
			// The order, Code then LineId, matches the values that GetPrimaryKeys returns.
			return new[] { GRPCATPRMSSNS.S_Code, GRPCATPRMSSNS.S_LineId };
        }

        public override string[] GetPrimaryKeys()
        {			
			// A row with Code "G1" and LineId 7 yields { "G1", "7" }, with LineId turned into text
			// by interpolation.
			return new[] { _s_Code.Value, $"{_s_LineId.Value}" };
        }

        public override Result SetPrimaryKeys(params string[] keys)
		{			
			// A null array or any count other than two fails before either column is touched.
			if(keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			// An exception from either update becomes a failed Result. If LineId throws, Code is
			// already updated.
			try
			{
				UpdateColumn(ref _s_Code, keys[0], false);
				UpdateColumn(ref _s_LineId, keys[1], false);
			}
			catch(Exception exception)
			{
				return exception.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
        /// <summary>
        /// Stays equal to the two key columns and to the length SetPrimaryKeys accepts.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
			return 2;
        }
		
        #endregion
		#region IMasterDataLines
		///	<inheritdoc/>		
		public bool IsAutoIncrement() { return true; }
		#endregion    
	}
}
