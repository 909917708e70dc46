/*
 * Maps the @QUALARO_FORMXML table, whose rows hold form XML text together with form type,
 * language, user code and versions columns, onto a row class. FORMXML holds the table and column
 * names, and FORMXMLRow pairs each column with a ValueColumn field and a property carrying its
 * Column attribute. The constructor binds every field to its column metadata, UpdateColumnValues
 * then fills the fields from a dictionary, and GetColumnValues builds a dictionary from them. Rows
 * are keyed by the pair Code and LineId, which the key methods report, read and set as strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Holds the names only: TableName is the table, the S_ constants name the unprefixed columns
	/// Code, LineId, LogInst and Object, and the U_ constants name the table's own fields. The
	/// Column attributes and key methods below use these constants rather than literal strings.
	/// </summary>
	public abstract class FORMXML : TableDefinitionBase
	{
		#region Constants

        /// <summary>
        /// Name of the SAP table
        /// </summary>
		public const string TableName = "@QUALARO_FORMXML";
		public const string S_Code = "Code";
		public const string S_LineId = "LineId";
		public const string S_LogInst = "LogInst";
		public const string S_Object = "Object";
		public const string FormTypeEx = "U_FormTypeEx";
		public const string FormXml = "U_FormXml";
		public const string Language = "U_Language";
		public const string UserCode = "U_UserCode";
		public const string Versions = "U_Versions";
		#endregion
	}


    [Table(FORMXML.TableName, "QUALARO.DMS Form XMLs", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class FORMXMLRow : FORMXML, IMasterDataLines
	{
		#region Value columns
		private ValueColumn<string> _s_Code;
		/// <summary>
		/// Of the nine columns, only Code and LineId pass true as the second Column argument, and
		/// they are the two columns GetPrimaryKeyColumns returns.
		/// </summary>
		[Column(FORMXML.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
		public ValueColumn<string> S_Code
		{
			get { return _s_Code; }
			// The setter hands the value to the base UpdateColumn by reference instead of
			// assigning the field, and every column property below works the same way.
			set { UpdateColumn(ref _s_Code, value); }
		}


		private ValueColumn<int> _s_LineId;
		[Column(FORMXML.S_LineId, true, false, OdbcType.Int, 4, false, null, "LineId", null, 1, false)]
		public ValueColumn<int> S_LineId
		{
			get { return _s_LineId; }
			set { UpdateColumn(ref _s_LineId, value); }
		}


		private ValueColumn<int> _s_LogInst;
		[Column(FORMXML.S_LogInst, false, true, OdbcType.Int, 4, false, null, "LogInst", null, 3, false)]
		public ValueColumn<int> S_LogInst
		{
			get { return _s_LogInst; }
			set { UpdateColumn(ref _s_LogInst, value); }
		}


		private ValueColumn<string> _s_Object;
		[Column(FORMXML.S_Object, false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 2, false)]
		public ValueColumn<string> S_Object
		{
			get { return _s_Object; }
			set { UpdateColumn(ref _s_Object, value); }
		}


		private ValueColumn<string> _formTypeEx;
		[Column(FORMXML.FormTypeEx, false, true, OdbcType.NVarChar, 254, false, null, "FormTypeEx", "0;0;254", 5, false)]
		public ValueColumn<string> FormTypeEx
		{
			get { return _formTypeEx; }
			set { UpdateColumn(ref _formTypeEx, value); }
		}


		private ValueColumn<string> _formXml;
		/// <summary>
		/// The length 1073741823 is the NText maximum of 2^30 − 1 characters, so a whole form XML
		/// document is kept in this single column.
		/// </summary>
		[Column(FORMXML.FormXml, false, true, OdbcType.NText, 1073741823, false, null, "FormXml", "1;0;0", 4, false)]
		public ValueColumn<string> FormXml
		{
			get { return _formXml; }
			set { UpdateColumn(ref _formXml, value); }
		}


		private ValueColumn<string> _language;
		[Column(FORMXML.Language, false, true, OdbcType.NVarChar, 2, false, null, "Language", "0;0;2", 7, false)]
		public ValueColumn<string> Language
		{
			get { return _language; }
			set { UpdateColumn(ref _language, value); }
		}


		private ValueColumn<string> _userCode;
		[Column(FORMXML.UserCode, false, true, OdbcType.NVarChar, 25, false, null, "UserCode", "0;0;25", 6, false)]
		public ValueColumn<string> UserCode
		{
			get { return _userCode; }
			set { UpdateColumn(ref _userCode, value); }
		}


		private ValueColumn<string> _versions;
		[Column(FORMXML.Versions, false, true, OdbcType.NVarChar, 16, false, null, "Versions", "0;0;8", 8, false)]
		public ValueColumn<string> Versions
		{
			get { return _versions; }
			set { UpdateColumn(ref _versions, value); }
		}

		#endregion
		#region Constructor
		public FORMXMLRow()
		{
			// The metadata is looked up by property name, so the keys here are "S_Code",
			// "FormTypeEx" and so on, not database names such as "Code" or "U_FormTypeEx";
			// renaming a property means changing its string here too.
			var columns = GetPropertyColumns();

			SetColumn(ref this._s_Code, columns["S_Code"]);
			SetColumn(ref this._s_LineId, columns["S_LineId"]);
			SetColumn(ref this._s_LogInst, columns["S_LogInst"]);
			SetColumn(ref this._s_Object, columns["S_Object"]);
			SetColumn(ref this._formTypeEx, columns["FormTypeEx"]);
			SetColumn(ref this._formXml, columns["FormXml"]);
			SetColumn(ref this._language, columns["Language"]);
			SetColumn(ref this._userCode, columns["UserCode"]);
			SetColumn(ref this._versions, columns["Versions"]);

		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Passes each of the nine fields, with valuesAreDbValues unchanged, to the base helper in
		/// the same order as the constructor. A new column needs a line here, in GetColumnValues
		/// and in the constructor, or it is left out of that step.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_LineId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_LogInst, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._s_Object, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._formTypeEx, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._formXml, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._language, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._userCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._versions, values, valuesAreDbValues);
		}
		internal override Dictionary<string, (Column column, Object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on each call, so a caller can change the result without
			// touching the row's fields.
			var values = new Dictionary<string, (Column, Object)>();
			
			AddColumnToDictionary(ref this._s_Code, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_LineId, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_LogInst, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._s_Object, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._formTypeEx, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._formXml, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._language, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._userCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref this._versions, values, valuesAreDbValues);

			return values;
		}

		public FORMXMLRow Clone()
		{
			// Passes this row to the base Clone and returns the result typed as FORMXMLRow.
			return TableDefinitionBase.Clone(this);
		}

        public override string[] GetPrimaryKeyColumns()
        {			
			// The key columns come in the same order as the values from GetPrimaryKeys: Code
			// first, then LineId.
			return new[] { FORMXML.S_Code, FORMXML.S_LineId };
        }

        public override string[] GetPrimaryKeys()
        {			
			// LineId becomes text by interpolation, so a row with Code "A" and LineId 3 yields {
			// "A", "3" }.
			return new[] { _s_Code.Value, $"{_s_LineId.Value}" };
        }

        public override Result SetPrimaryKeys(params string[] keys)
		{			
			// A null array or any count other than two is refused before a column changes; three
			// keys, for example, return the failure "Invalid set of keys".
			if(keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}

			// Both keys are set inside one try, so an exception from either comes back as a failed
			// Result instead of escaping. If the LineId update throws, Code has already been set.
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
        /// Fixed at 2, matching the two key columns and the array length SetPrimaryKeys requires.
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
