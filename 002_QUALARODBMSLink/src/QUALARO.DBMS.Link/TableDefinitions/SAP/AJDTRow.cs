namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;

	/// <summary>
	/// Definition of AJDT (Journal Entry - History)
	///
	/// This is the row class for the AJDT.
	/// </summary>
	[TableAttribute("AJDT", "Journal Entry - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class AJDTRow : AJDT
	{
		private ValueColumn<Int32> _logInstanc;
		private ValueColumn<Int32> _transId;
        private ValueColumn<String> _qualaRo_BarcodeID;
        private ValueColumn<Int32> _cKSDMSFILEID;
        private ValueColumn<Int32> _cKSDMSID;
        private ValueColumn<String> _cKSDMSPRINTGUID;
		
		/// <summary>
		/// This column is part of the primary key.
		/// Log Instance
		/// </summary>
		[ColumnAttribute("LogInstanc", true, false,(OdbcType)10, 4, true, "0", "Log Instance", null, 29, false)]
		public ValueColumn<Int32> LogInstanc
		{
			set { UpdateColumn(ref _logInstanc, value); }
			get { return _logInstanc; }
		}
		
		/// <summary>
		/// This column is part of the primary key.
		/// Transaction Number
		/// </summary>
		[ColumnAttribute("TransId", true, false,(OdbcType)10, 4, true, null, "Transaction Number", null, 1, false)]
		public ValueColumn<Int32> TransId
		{
			set { UpdateColumn(ref _transId, value); }
			get { return _transId; }
		}
		
		/// <summary>
		/// QUALARO.DMS Barcode Id
		/// </summary>
		[ColumnAttribute("U_QUALARO_BarcodeID", false, true ,(OdbcType)13, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 110, false)]
		public ValueColumn<String> QUALARO_BarcodeID
		{
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
			get { return _qualaRo_BarcodeID; }
		}
		
		/// <summary>
		/// QUALARO.DMS File Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSFILEID", false, true ,(OdbcType)10, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 108, false)]
		public ValueColumn<Int32> CKSDMSFILEID
		{
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
			get { return _cKSDMSFILEID; }
		}
		
		/// <summary>
		/// QUALARO.DMS Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSID", false, true ,(OdbcType)10, 4, false, null, "QUALARO.DMS Id", "2;0;11", 107, false)]
		public ValueColumn<Int32> CKSDMSID
		{
			set { UpdateColumn(ref _cKSDMSID, value); }
			get { return _cKSDMSID; }
		}
		
		/// <summary>
		/// QUALARO.DMS Print GUID
		/// </summary>
		[ColumnAttribute("U_CKSDMSPRINTGUID", false, true ,(OdbcType)13, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 109, false)]
		public ValueColumn<String> CKSDMSPRINTGUID
		{
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
			get { return _cKSDMSPRINTGUID; }
		}
		
		///<summary>
		/// Constructor
		///</summary>
		public AJDTRow() : base()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _logInstanc, propertyColumns[AJDT.LogInstanc]);
			SetColumn(ref _transId, propertyColumns[AJDT.TransId]);
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, propertyColumns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns["CKSDMSPRINTGUID"]);
		}
		
		/// <summary>
		/// Updates the column values based on the input
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<String, Object> values, Boolean valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _transId, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}
		
		///<summary>
		/// Gets all of the columns.
		///</summary>
		internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
		{
			var ret = new Dictionary<String, (Column Column, Object Value)>();
			AddColumnToDictionary(ref _logInstanc, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _transId, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, ret, valuesAreDbValues);
			return ret;
		}
		
		///<summary>
		/// Clones the row.
		///</summary>
		public AJDTRow Clone()
		{
			return Clone<AJDTRow>(this);
		}
		
		///<summary>
		/// Gets the primary key columns for this table.
		///</summary>
		public override String[] GetPrimaryKeyColumns()
		{
			return new String[] {AJDT.TransId, AJDT.LogInstanc};
		}
		
		///<summary>
		/// Gets the primary keys' values for this table.
		///</summary>
		public override String[] GetPrimaryKeys()
		{
			return new String[] {_transId.Value.ToString(), _logInstanc.Value.ToString()};
		}
		
		///<summary>
		/// Set's the primary keys for this table, based on the input collection.
		///</summary>
		public override Result SetPrimaryKeys(params String[] keys)
		{
			if (keys == null || keys.Length != 2)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _transId, keys[0], false);
				UpdateColumn(ref _logInstanc, keys[1], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		
		///<summary>
		/// Gets the number of primary keys for this table.
		///</summary>
		public override Int32 GetPrimaryKeyCount()
		{
			return 2;
		}
	}
}
