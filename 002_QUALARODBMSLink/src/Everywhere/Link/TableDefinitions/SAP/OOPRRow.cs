/*
 * Represents one row of the OOPR table as eleven typed column wrappers, each described by a Column
 * attribute giving its column name constant and ODBC type. The constructor binds every wrapper to
 * its column metadata, after which values come in through UpdateColumnValues or the property
 * setters and go out through GetColumnValues as pairs of column and value. OpprId is the sole
 * primary key. The same fields are also exposed through the customer, date, document number,
 * reference and update date and time interfaces, so code that knows only those interfaces reads
 * and writes the same state as the properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Odbc = System.Data.Odbc;
using QUALARO.Globals.Utility;
using Utility = QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table("OOPR", "Opportunity / Sales Opportunity (oSalesOpportunities)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OOPRRow : OOPR
		, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
	{
		/// <summary>
		/// Each wrapper holds one column's value; the properties below read it directly but pass
		/// every write to UpdateColumn with the field by reference, so the base class handles the
		/// change.
		/// </summary>
		private ValueColumn<string> _cardCode;
		private ValueColumn<string> _name;
		private ValueColumn<DateTime> _openDate;
		private ValueColumn<int> _opprId;
		private ValueColumn<int> _owner;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _updateTS;
		[Column(OOPR.CardCode, false, true, Odbc.OdbcType.NVarChar, 15, true, null, "BP Code", null, 1, false)]
		public ValueColumn<string> CardCode { get { return _cardCode; } set { UpdateColumn(ref _cardCode, value); } }
		[Column(OOPR.Name, false, true, Odbc.OdbcType.NVarChar, 100, true, null, "Opportunity Name", null, 35, false)]
		public ValueColumn<string> Name { get { return _name; } set { UpdateColumn(ref _name, value); } }
		[Column(OOPR.OpenDate, false, true, Odbc.OdbcType.DateTime, 16, true, null, "Start Date", null, 9, false)]
		public ValueColumn<DateTime> OpenDate { get { return _openDate; } set { UpdateColumn(ref _openDate, value); } }
		[Column(OOPR.OpprId, true, false, Odbc.OdbcType.Int, 4, true, null, "Sequence No.", null, 0, false)]
		public ValueColumn<int> OpprId { get { return _opprId; } set { UpdateColumn(ref _opprId, value); } }
		[Column(OOPR.Owner, false, true, Odbc.OdbcType.Int, 4, true, null, "Data Ownership field", null, 43, false)]
		public ValueColumn<int> Owner { get { return _owner; } set { UpdateColumn(ref _owner, value); } }
		[Column(OOPR.QUALARO_BarcodeID, false, true, Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 58, false)]
		public ValueColumn<string> QUALARO_BarcodeID { get { return _qualaRo_BarcodeID; } set { UpdateColumn(ref _qualaRo_BarcodeID, value); } }
		[Column(OOPR.CKSDMSFILEID, false, true, Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 56, false)]
		public ValueColumn<int> CKSDMSFILEID { get { return _cKSDMSFILEID; } set { UpdateColumn(ref _cKSDMSFILEID, value); } }
		[Column(OOPR.CKSDMSID, false, true, Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 55, false)]
		public ValueColumn<int> CKSDMSID { get { return _cKSDMSID; } set { UpdateColumn(ref _cKSDMSID, value); } }
		[Column(OOPR.CKSDMSPRINTGUID, false, true, Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 57, false)]
		public ValueColumn<string> CKSDMSPRINTGUID { get { return _cKSDMSPRINTGUID; } set { UpdateColumn(ref _cKSDMSPRINTGUID, value); } }
		[Column(OOPR.UpdateDate, false, true, Odbc.OdbcType.DateTime, 16, true, null, "Update Date", null, 52, false)]
		public ValueColumn<DateTime> UpdateDate { get { return _updateDate; } set { UpdateColumn(ref _updateDate, value); } }
		[Column(OOPR.UpdateTS, false, true, Odbc.OdbcType.Int, 4, true, null, "UpdateTS", null, 54, false)]
		public ValueColumn<int> UpdateTS { get { return _updateTS; } set { UpdateColumn(ref _updateTS, value); } }
		/// <summary>
		/// GetPropertyColumns is read once and each field is bound to its entry, so adding a column
		/// needs a field, an attributed property, a line here and a line in each of the two methods
		/// below.
		/// </summary>
		public OOPRRow()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _cardCode, propertyColumns[OOPR.CardCode]);
			SetColumn(ref _name, propertyColumns[OOPR.Name]);
			SetColumn(ref _openDate, propertyColumns[OOPR.OpenDate]);
			SetColumn(ref _opprId, propertyColumns[OOPR.OpprId]);
			SetColumn(ref _owner, propertyColumns[OOPR.Owner]);
			// These four look up their entry by property name through nameof rather than by an
			// OOPR constant, so renaming one of these properties changes the key it is looked up
			// by.
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
			SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
			SetColumn(ref _updateDate, propertyColumns[OOPR.UpdateDate]);
			SetColumn(ref _updateTS, propertyColumns[OOPR.UpdateTS]);
		}

		/// <summary>
		/// valuesAreDbValues is passed unchanged to every call, so one call treats the whole
		/// dictionary either as database values or not.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _name, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _openDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _opprId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _owner, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on each call, adding the eleven columns in declaration order.
		/// </summary>
		internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
		{
			var returnValue = new Dictionary<string, (Column column, object? value)>();
			AddColumnToDictionary(ref _cardCode, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _name, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _openDate, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _opprId, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _owner, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, returnValue, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTS, returnValue, valuesAreDbValues);
			return returnValue;
		}

		/// <summary>
		/// Typed wrapper over the generic base Clone, so callers get an OOPRRow without a cast.
		/// </summary>
		public OOPRRow Clone()
		{
			return Clone<OOPRRow>(this);
		}

		/// <summary>
		/// The key is the single OpprId column; GetPrimaryKeys, SetPrimaryKeys and
		/// GetPrimaryKeyCount all assume this one-element shape.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OOPR.OpprId };
		}

		/// <summary>
		/// Returns the key as text, e.g. an OpprId of 42 gives ["42"].
		/// </summary>
		public override string[]? GetPrimaryKeys()
		{
			return new[] { _opprId.Value.ToString() };
		}

		public override Utility.Result SetPrimaryKeys(params string?[]? keys)
		{
			// Rejects null and any count other than one, e.g. ["5", "6"] fails here before any
			// field is touched.
			if(keys == null || keys.Length != 1)
				return Utility.Result.Fail("Invalid set of keys");
			try
			{
				// The string is handed to UpdateColumn for the int column; any exception thrown
				// there is returned as a failed Result below instead of propagating.
				UpdateColumn(ref _opprId, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Utility.Result.SuccessResult;
		}

		/// <summary>
		/// Fixed at one to match the one-element arrays above.
		/// </summary>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		/// <summary>
		/// The customer interface maps onto CardCode, so SetCustomer and the CardCode setter change
		/// the same field.
		/// </summary>
		public string GetCustomerColumn()
		{
			return OOPR.CardCode;
		}

		public string GetCustomer()
		{
			return _cardCode.Value;
		}

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref _cardCode, customer, false);
		}

		/// <summary>
		/// Date maps to OpenDate, not UpdateDate, which has its own interface below.
		/// </summary>
		public string GetDateColumn()
		{
			return OOPR.OpenDate;
		}

		public DateTime GetDate()
		{
			return _openDate.Value;
		}

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref _openDate, date, false);
		}

		/// <summary>
		/// Document number maps to OpprId, the primary key, so SetDocNum also changes the key that
		/// GetPrimaryKeys reports.
		/// </summary>
		public string GetDocNumColumn()
		{
			return OOPR.OpprId;
		}

		/// <summary>
		/// Same string form as GetPrimaryKeys, e.g. OpprId 7 returns "7".
		/// </summary>
		public string GetDocNum()
		{
			return _opprId.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref _opprId, docNum, false);
		}

		/// <summary>
		/// Reference maps to the Name column, so SetReference and the Name setter change the same
		/// field.
		/// </summary>
		public string GetReferenceColumn()
		{
			return OOPR.Name;
		}

		public string GetReference()
		{
			return _name.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref _name, reference, false);
		}

		public string GetUpdateDateColumn()
		{
			return OOPR.UpdateDate;
		}

		public DateTime GetUpdateDate()
		{
			return _updateDate.Value;
		}

		public void SetUpdateDate(DateTime updateDate)
		{
			UpdateColumn(ref _updateDate, updateDate, false);
		}

		/// <summary>
		/// Update time maps to UpdateTS, an int column, so GetUpdateTime and SetUpdateTime work
		/// with the stored integer itself.
		/// </summary>
		public string GetUpdateTimeColumn()
		{
			return OOPR.UpdateTS;
		}

		public int GetUpdateTime()
		{
			return _updateTS.Value;
		}

		public void SetUpdateTime(int updateTime)
		{
			UpdateColumn(ref _updateTS, updateTime, false);
		}


	}
}
