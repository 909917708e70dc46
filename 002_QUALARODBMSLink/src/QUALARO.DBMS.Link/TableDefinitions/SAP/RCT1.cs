/*
 * Represents one row of the RCT1 table as a typed object with five ValueColumn fields. DocNum and
 * LineID together form the primary key. The constructor binds each field to its column metadata.
 * After that, bulk loading, bulk reading, key handling and every property setter work on those
 * same fields by reference, through helpers of the base class. Keys are exchanged as strings,
 * always in the order DocNum, then LineID.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;

//generated Code  18.01.2018 08:44:54
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	///	 	Incoming Payment - Checks.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	[TableAttribute("RCT1", "Incoming Payment - Checks", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class RCT1Row : RCT1
	{

		#region [Constructors]
		/// <summary>
		/// Initializes a new instance of the RCT1 class.
		/// </summary>
		public RCT1Row()
			: base()
		{
			// The custom columns are looked up by property name, such as "CKSDMSFILEID", not by
			// the U_-prefixed stored name given in ColumnAttribute.
			var properties = this.GetPropertyColumns();
			this.SetColumn(ref this._docNum, properties[RCT1.DocNum]);
            this.SetColumn(ref this._lineID, properties[RCT1.LineID]);
            this.SetColumn(ref this._cKSDMSFILEID, properties["CKSDMSFILEID"]);
            this.SetColumn(ref this._cKSDMSID, properties["CKSDMSID"]);
            this.SetColumn(ref this._cKSDMSPRINTGUID, properties["CKSDMSPRINTGUID"]);
        }
		#endregion
		#region [Methods: Instance]
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.UpdateColumnValues(IDictionary{String, Object}, Boolean)"/>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Every field receives the same values dictionary and flag. Which entry applies to
			// which field is decided inside UpdateColumnFromValues.
			this.UpdateColumnFromValues(ref this._docNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._lineID, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
        }
		/// <seealso cref="QUALARO.DBMS.Link.TableDefinitions.TableDefinitionBase.GetColumnValues(Boolean)"/>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on each call. Adding or removing its entries does not
			// change this row. Fields are added in the same order as in the constructor.
			var result = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._docNum, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._lineID, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._cKSDMSFILEID, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._cKSDMSID, result, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._cKSDMSPRINTGUID, result, valuesAreDbValues);
            return result;
		}
		/// <summary>
		///	    Clones this instance.
		/// </summary>
		/// <returns>
		///	A new object with the values of this instance; or <c>null</c> if cloning fails.
		/// </returns>
		public RCT1Row Clone()
		{
			return TableDefinitionBase.Clone(this);
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeyColumns()"/>
		public override string[] GetPrimaryKeyColumns()
		{
			// The order DocNum, then LineID, must stay in step with GetPrimaryKeys, SetPrimaryKeys
			// and the count of 2 from GetPrimaryKeyCount.
			return new[] { RCT1.DocNum,RCT1.LineID };
		}
		/// <seealso cref="TableDefinitionBase.GetPrimaryKeys()"/>
		public override string[] GetPrimaryKeys()
		{
			// Each key is converted to text with ToString. For example, DocNum 1042 and LineID 3
			// give { "1042", "3" }.
			return new[] { this._docNum.Value .ToString ()
			,this._lineID.Value .ToString () 
			};
		}
		/// <seealso cref="TableDefinitionBase.SetPrimaryKeys(String[])"/>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Anything other than exactly two keys returns a failed Result before either field
			// changes. This covers null, an empty array and three keys alike.
			if (keys == null || keys.Length != 2)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// Keys are applied in order. If the LineID update throws, DocNum keeps its new
				// value, and the exception comes back as a failed Result instead of propagating.
				this.UpdateColumn(ref this._docNum, keys[0]);
				this.UpdateColumn(ref this._lineID, keys[1]);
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
			return 2;
		}
		#endregion
		#region [Properties: Instance]
		/// <summary>
		///	 	Document DocNum
		/// </summary>
		[ColumnAttribute("DocNum", true, false, OdbcType.Int, 4, true, null, "Document Number", null, 0, false)]
		public ValueColumn<int> DocNum
		{
			get { return this._docNum; }
			// Each setter in this class passes its field by ref to UpdateColumn rather than
			// assigning it, so the base class decides how the value is stored.
			set { this.UpdateColumn(ref this._docNum, value); }
		}
		/// <summary>
		/// DocNum and LineID are the only properties whose ColumnAttribute second argument is true.
		/// They are also the two columns GetPrimaryKeyColumns returns.
		/// </summary>
		private ValueColumn<int> _docNum;
		/// <summary>
		///	 	Payment Line LineID
		/// </summary>
		[ColumnAttribute("LineID", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
		public ValueColumn<int> LineID
		{
			get { return this._lineID; }
			set { this.UpdateColumn(ref this._lineID, value); }
		}
		private ValueColumn<int> _lineID;
		/// <summary>
		///	 	QUALARO.DMS File Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 24, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return this._cKSDMSFILEID; }
			set { this.UpdateColumn(ref this._cKSDMSFILEID, value); }
		}
		private ValueColumn<int> _cKSDMSFILEID;
		/// <summary>
		///	 	QUALARO.DMS Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 23, false)]
		public ValueColumn<int> CKSDMSID
		{
			get { return this._cKSDMSID; }
			set { this.UpdateColumn(ref this._cKSDMSID, value); }
		}
		private ValueColumn<int> _cKSDMSID;
		/// <summary>
		///	 	QUALARO.DMS Print GUID
		/// </summary>
		[ColumnAttribute("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 25, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return this._cKSDMSPRINTGUID; }
			set { this.UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
		}
		private ValueColumn<string> _cKSDMSPRINTGUID;
		#endregion
	}
}
