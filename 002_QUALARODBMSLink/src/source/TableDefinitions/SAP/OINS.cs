/*
 * Maps the OINS customer equipment card table to a typed row object that holds each of its nine
 * columns in a ValueColumn field. The constructor fetches the column descriptions once and passes
 * each field to SetColumn with the entry found under its property name. After that, property
 * setters route through UpdateColumn, and bulk loading and reading go through UpdateColumnValues
 * and GetColumnValues, which visit the same nine fields in the same order. insID is the single
 * primary key, available as a column name, as a string value, and settable from a string. The
 * customer, date, document-number and reference interfaces are served by customer, createDate,
 * internalSN and itemName, so generic code asking for a document number gets the serial number
 * here.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	// Master data for customer equipment cards.

	[TableAttribute("OINS", "Stammdaten Kundenequipment / Customer Equipment Card (oCustomerEquipmentCards)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OINSRow : OINS, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn
	{
		/// <summary>
		/// Backing fields are passed by ref to the base helpers (SetColumn, UpdateColumn,
		/// UpdateColumnFromValues, AddColumnToDictionary), so they must stay fields; C# cannot pass
		/// a property by ref.
		/// </summary>
		private ValueColumn<System.DateTime> _createDate;
		[ColumnAttribute("createDate", false, true, OdbcType.DateTime, 16, true, null, "Creation Date", null, 38, false)]
		public ValueColumn<System.DateTime> CreateDate
		{
			get { return _createDate; }
			set { UpdateColumn(ref this._createDate, value); }
		}

		private ValueColumn<string> _customer;
		[ColumnAttribute("customer", false, true, OdbcType.NVarChar, 15, true, null, "Business Partner Code", null, 1, false)]
		public ValueColumn<string> Customer
		{
			get { return _customer; }
			set { UpdateColumn(ref this._customer, value); }
		}

		private ValueColumn<int> _insID;
		[ColumnAttribute("insID", true, false, OdbcType.Int, 4, true, null, "Equipment Card No.", null, 0, false)]
		public ValueColumn<int> InsID
		{
			get { return _insID; }
			set { UpdateColumn(ref this._insID, value); }
		}

		private ValueColumn<string> _internalSN;
		[ColumnAttribute("internalSN", false, true, OdbcType.NVarChar, 36, true, null, "Serial Number", null, 7, false)]
		public ValueColumn<string> InternalSN
		{
			get { return _internalSN; }
			set { UpdateColumn(ref this._internalSN, value); }
		}

		private ValueColumn<string> _itemName;
		[ColumnAttribute("itemName", false, true, OdbcType.NVarChar, 100, true, null, "Item Description", null, 14, false)]
		public ValueColumn<string> ItemName
		{
			get { return _itemName; }
			set { UpdateColumn(ref this._itemName, value); }
		}

		private ValueColumn<string> _qualaRo_BarcodeID;
		[ColumnAttribute("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 57, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return _qualaRo_BarcodeID; }
			set { UpdateColumn(ref this._qualaRo_BarcodeID, value); }
		}

		private ValueColumn<int> _cKSDMSFILEID;
		[ColumnAttribute("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 55, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return _cKSDMSFILEID; }
			set { UpdateColumn(ref this._cKSDMSFILEID, value); }
		}

		private ValueColumn<int> _cKSDMSID;
		[ColumnAttribute("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 54, false)]
		public ValueColumn<int> CKSDMSID
		{
			get { return _cKSDMSID; }
			set { UpdateColumn(ref this._cKSDMSID, value); }
		}

		private ValueColumn<string> _cKSDMSPRINTGUID;
		[ColumnAttribute("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 56, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return _cKSDMSPRINTGUID; }
			set { UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
		}

		public OINSRow()
		{
			// The lookup is keyed by property name through nameof, not by database column names
			// such as "createDate", so renaming a property stays consistent with this lookup.
			var columns = GetPropertyColumns();
			SetColumn(ref this._createDate, columns[nameof(CreateDate)]);
			SetColumn(ref this._customer, columns[nameof(Customer)]);
			SetColumn(ref this._insID, columns[nameof(InsID)]);
			SetColumn(ref this._internalSN, columns[nameof(InternalSN)]);
			SetColumn(ref this._itemName, columns[nameof(ItemName)]);
			SetColumn(ref this._qualaRo_BarcodeID, columns[nameof(QUALARO_BarcodeID)]);
			SetColumn(ref this._cKSDMSFILEID, columns[nameof(CKSDMSFILEID)]);
			SetColumn(ref this._cKSDMSID, columns[nameof(CKSDMSID)]);
			SetColumn(ref this._cKSDMSPRINTGUID, columns[nameof(CKSDMSPRINTGUID)]);
		}

		/// <summary>
		/// Each column is listed explicitly here, in the constructor and in GetColumnValues, so a
		/// new column must be added to all three or it will never be loaded or written.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Update all columns from the given row values
			UpdateColumnFromValues(ref this._createDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._customer, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._insID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._internalSN, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._itemName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
		}
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on every call, so changes the caller makes to it do not
			// reach this row's fields.
			var db = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref this._createDate, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._customer, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._insID, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._internalSN, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._itemName, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._qualaRo_BarcodeID, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSFILEID, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSID, db, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSPRINTGUID, db, valuesAreDbValues);
			return db;
		}

		public OINSRow Clone() => Clone<OINSRow>(this);

		public override string[] GetPrimaryKeyColumns()
		{
			// Returns the database column name from the OINS constants, while GetPrimaryKeys
			// returns the matching value. Both arrays hold one element, matching
			// GetPrimaryKeyCount, and must stay in the same order if keys are ever added.
			return new[]
			{
				OINS.InsID
			};
		}
		public override string[] GetPrimaryKeys()
		{
			// The current key value is rendered with ToString; a row whose InsID is 42 yields
			// {"42"}.
			return new[]
			{
				this._insID.Value.ToString()
			};
		}

		public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
		{
			// Rejects null and any array whose length is not exactly one, so {"1","2"} fails
			// before the field is touched.
			if (keys == null || keys.Length != 1)
				return Globals.Utility.Result.Fail("Invalid set of keys");
			try
			{
				// The key arrives as a string and is handed to UpdateColumn with false as the
				// third argument. Any exception raised while updating is returned as a failed
				// Result instead of propagating to the caller.
				UpdateColumn(ref this._insID, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Globals.Utility.Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		
		public string GetCustomerColumn()
		{
			// Returns the column name constant "customer", not the value; GetCustomer supplies the
			// value.
			return OINS.Customer;
		}

		public string GetCustomer()
		{
			return this._customer.Value;
		}

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref this._customer, customer, false);
		}

		
		public string GetDateColumn()
		{
			// The generic date role is filled by the creation date column.
			return OINS.CreateDate;
		}

		public System.DateTime GetDate()
		{
			return this._createDate.Value;
		}

		public void SetDate(System.DateTime date)
		{
			UpdateColumn(ref this._createDate, date, false);
		}

		
		public string GetDocNumColumn()
		{
			// The document-number role is filled by the serial number column internalSN, not by
			// the key insID, so the value is a string rather than an int.
			return OINS.InternalSN;
		}

		public string GetDocNum()
		{
			return this._internalSN.Value;
		}

		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref this._internalSN, docNum, false);
		}

		
		public string GetReferenceColumn()
		{
			// The reference role is filled by the item description column itemName.
			return OINS.ItemName;
		}

		public string GetReference()
		{
			return this._itemName.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref this._itemName, reference, false);
		}
	}

	public abstract class OINS : TableDefinitionBase
	{
		/// <summary>
		/// Name of the table supplied with this definition
		/// </summary>
		public const string TableName = "OINS";
		/// <summary>
		/// The date on which you created the record  Data source: D
		/// </summary>
		public const string CreateDate = "createDate";
		/// <summary>
		/// Customer number Data source: C (Business Partner Code)
		/// </summary>
		public const string Customer = "customer";
		/// <summary>
		/// Primary key Data source: 0
		/// </summary>
		public const string InsID = "insID";
		/// <summary>
		/// Serial number Data source: 0
		/// </summary>
		public const string InternalSN = "internalSN";
		/// <summary>
		/// Description of the item Data source: T
		/// </summary>
		public const string ItemName = "itemName";
		/// <summary>
		/// QUALARO.DMS Barcode Id U_QUALARO_BarcodeID (0;0;50;)
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// QUALARO.DMS File Id U_CKSDMSFILEID (2;0;11;)
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// QUALARO.DMS Id U_CKSDMSID (2;0;11;)
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// QUALARO.DMS Print GUID U_CKSDMSPRINTGUID (0;0;36;)
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		/// <summary>
		/// The current date Data source: D
		/// </summary>
		public const string UpdateDate = "UpdateDate";
		/// <summary>
		/// The current time Data source: F
		/// </summary>
		public const string UpdateTS = "UpdateTS";
	}
}
