using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;

//generated Code  18.01.2018 08:44:54
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	///	 	Document.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	public abstract class RDOC : TableDefinitionBase
	{
		/// <summary>
		///	 The table name (without prefix).
		/// </summary>
		public const string TableName = "RDOC";

			/// <summary>
		///	 	Code DocCode.
		/// </summary>
		public const string DocCode = "DocCode";
					/// <summary>
		///	 	U_QUALARO_DFLTLYT.
		/// </summary>
		public const string QUALARO_DFLTLYT = "U_QUALARO_DFLTLYT";
	
/// <summary>
///		Initializes a new instance of the RDOC class.
/// </summary>
		protected RDOC()
			: base()
		{
		}
	}
	/// <summary>
	///	 	Document.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[TableAttribute("RDOC", "Document", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class RDOCRow : RDOC
	{

		#region [Constructors]
		/// <summary>
		/// Initializes a new instance of the RDOC class.
		/// </summary>
		public RDOCRow()
			: base()
		{
			var properties = this.GetPropertyColumns();
			this.SetColumn(ref this._docCode, properties[RDOC.DocCode]);
            this.SetColumn(ref this._qualaRo_DFLTLYT, properties["QUALARO_DFLTLYT"]);
        }
		#endregion
		#region [Methods: Instance]
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.UpdateColumnValues(IDictionary{String, Object}, Boolean)"/>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._docCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._qualaRo_DFLTLYT, values, valuesAreDbValues);
        }
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.GetColumnValues(Boolean)"/>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._docCode, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._qualaRo_DFLTLYT, result, valuesAreDbValues);
            return result;
		}
		/// <summary>
		///	    Clones this instance.
		/// </summary>
		/// <returns>
		///	A new object with the values of this instance; or <c>null</c> if cloning fails.
		/// </returns>
		public RDOCRow Clone()
		{
			return TableDefinitionBase.Clone(this);
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyColumns()"/>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { RDOC.DocCode };
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeys()"/>
		public override string[] GetPrimaryKeys()
		{
			return new[] { this._docCode.Value };
		}
		/// <seealso cref="TableDefinitionBase.SetPrimaryKeys(String[])"/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				this.UpdateColumn(ref this._docCode, keys[0], false);
			}
			catch(Exception ex)
			{
				return  ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyCount()"/>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
		#endregion
		#region [Properties: Instance]
		/// <summary>
		///	 	Code
		/// </summary>
		[ColumnAttribute("DocCode", true, false, OdbcType.NVarChar, 8, true, null, "Code", null, 0, false)]
		public ValueColumn<string> DocCode
		{
			get { return this._docCode; }
			set { this.UpdateColumn(ref this._docCode, value); }
		}
		private ValueColumn<string> _docCode;
		/// <summary>
		///	 	QUALARO.DMS Default Layout
		/// </summary>
		[ColumnAttribute("U_QUALARO_DFLTLYT", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS Default Layout", "0;0;1", 65, false)]
		[YesNo]
		public ValueColumn<bool> QUALARO_DFLTLYT
		{
			get { return this._qualaRo_DFLTLYT; }
			set { this.UpdateColumn(ref this._qualaRo_DFLTLYT, value); }
		}
		private ValueColumn<bool> _qualaRo_DFLTLYT;
		#endregion
	}
}
