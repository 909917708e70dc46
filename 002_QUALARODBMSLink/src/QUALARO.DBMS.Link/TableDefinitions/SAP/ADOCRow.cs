namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;
	
	/// <summary>
	/// Definition of ADOC (Invoice - History)
	///
	/// This is the row class for the ADOC.
	/// </summary>
	[TableAttribute("ADOC", "Invoice - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class ADOCRow : ADOC, IDraftKeyColumn
	{
		private ValueColumn<Int32> _docEntry;
		private ValueColumn<Int32> _draftKey;
		private ValueColumn<Int32> _logInstanc;
		private ValueColumn<String> _objType;
        private ValueColumn<String> _qualaRo_AdcSearch1;
        private ValueColumn<String> _qualaRo_AdcSearch2;
        private ValueColumn<String> _qualaRo_AdrDocRef;
        private ValueColumn<String> _qualaRo_BarcodeID;
        private ValueColumn<ADOC.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<Int32> _cKSDMSFILEID;
        private ValueColumn<Int32> _cKSDMSID;
        private ValueColumn<String> _cKSDMSPRINTGUID;
		
		/// <summary>
		/// This column is part of the primary key.
		/// Numerator
		/// </summary>
		[ColumnAttribute("DocEntry", true, false,(OdbcType)10, 4, true , null, "Numerator", null, 0, false)]
		public ValueColumn<Int32> DocEntry
		{
			set { UpdateColumn(ref _docEntry, value); }
			get { return _docEntry; }
		}
		
		/// <summary>
		/// Column can not to be updated.
		/// Document Draft Internal ID
		/// </summary>
		[ColumnAttribute("draftKey", false, true,(OdbcType)10, 4, true, "-1", "Document Draft Internal ID", null, 83, false)]
		public ValueColumn<Int32> DraftKey
		{
			set { UpdateColumn(ref _draftKey, value); }
			get { return _draftKey; }
		}
		
		/// <summary>
		/// This column is part of the primary key.
		/// Log Instance
		/// </summary>
		[ColumnAttribute("LogInstanc", true, false,(OdbcType)10, 4, true, "0", "Log Instance", null, 89, false)]
		public ValueColumn<Int32> LogInstanc
		{
			set { UpdateColumn(ref _logInstanc, value); }
			get { return _logInstanc; }
		}
		
		/// <summary>
		/// This column is part of the primary key.
		/// Object Type
		/// </summary>
		[ColumnAttribute("ObjType", true, false,(OdbcType)13, 20, true, null, "Object Type", null, 9, false)]
		public ValueColumn<String> ObjType
		{
			set { UpdateColumn(ref _objType, value); }
			get { return _objType; }
		}
		
		/// <summary>
		/// Adc Search Field 1
		/// </summary>
		[ColumnAttribute("U_QUALARO_AdcSearch1", false, true ,(OdbcType)13, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
		public ValueColumn<String> QUALARO_AdcSearch1
		{
			set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
			get { return _qualaRo_AdcSearch1; }
		}
		
		/// <summary>
		/// Adc Search Field 2
		/// </summary>
		[ColumnAttribute("U_QUALARO_AdcSearch2", false, true ,(OdbcType)13, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
		public ValueColumn<String> QUALARO_AdcSearch2
		{
			set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
			get { return _qualaRo_AdcSearch2; }
		}
		
		/// <summary>
		/// QUALARO.DMS Adr Reference
		/// </summary>
		[ColumnAttribute("U_QUALARO_AdrDocRef", false, true ,(OdbcType)13, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
		public ValueColumn<String> QUALARO_AdrDocRef
		{
			set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
			get { return _qualaRo_AdrDocRef; }
		}
		
		/// <summary>
		/// QUALARO.DMS Barcode Id
		/// </summary>
		[ColumnAttribute("U_QUALARO_BarcodeID", false, true ,(OdbcType)13, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 433, false)]
		public ValueColumn<String> QUALARO_BarcodeID
		{
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
			get { return _qualaRo_BarcodeID; }
		}
		
		/// <summary>
		/// QUALARO.DMS Send eINVOICE
		/// </summary>
		[ColumnAttribute("U_QUALARO_Send_eINV", false, false ,(OdbcType)13, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
		[ValidValueAttribute("B", "BP Default", ADOC.QUALARO_Send_eINVs.BPDefault)]
		[ValidValueAttribute("G", "Yes - Generate new", ADOC.QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValueAttribute("N", "No", ADOC.QUALARO_Send_eINVs.No)]
		[ValidValueAttribute("S", "No - Sent", ADOC.QUALARO_Send_eINVs.No_Sent)]
		[ValidValueAttribute("Y", "Yes", ADOC.QUALARO_Send_eINVs.Yes)]
		public ValueColumn<ADOC.QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
			get { return _qualaRo_Send_eINV; }
		}
		
		/// <summary>
		/// QUALARO.DMS File Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSFILEID", false, true ,(OdbcType)10, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
		public ValueColumn<Int32> CKSDMSFILEID
		{
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
			get { return _cKSDMSFILEID; }
		}
		
		/// <summary>
		/// QUALARO.DMS Id
		/// </summary>
		[ColumnAttribute("U_CKSDMSID", false, true ,(OdbcType)10, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
		public ValueColumn<Int32> CKSDMSID
		{
			set { UpdateColumn(ref _cKSDMSID, value); }
			get { return _cKSDMSID; }
		}
		
		/// <summary>
		/// QUALARO.DMS Print GUID
		/// </summary>
		[ColumnAttribute("U_CKSDMSPRINTGUID", false, true ,(OdbcType)13, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
		public ValueColumn<String> CKSDMSPRINTGUID
		{
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
			get { return _cKSDMSPRINTGUID; }
		}
		
		///<summary>
		/// Constructor
		///</summary>
		public ADOCRow() : base()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _docEntry, propertyColumns[ADOC.DocEntry]);
			SetColumn(ref _draftKey, propertyColumns["DraftKey"]);
			SetColumn(ref _logInstanc, propertyColumns[ADOC.LogInstanc]);
			SetColumn(ref _objType, propertyColumns[ADOC.ObjType]);
			SetColumn(ref _qualaRo_AdcSearch1, propertyColumns["QUALARO_AdcSearch1"]);
			SetColumn(ref _qualaRo_AdcSearch2, propertyColumns["QUALARO_AdcSearch2"]);
			SetColumn(ref _qualaRo_AdrDocRef, propertyColumns["QUALARO_AdrDocRef"]);
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns["QUALARO_BarcodeID"]);
			SetColumn(ref _qualaRo_Send_eINV, propertyColumns["QUALARO_Send_eINV"]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, propertyColumns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns["CKSDMSPRINTGUID"]);
		}
		
		/// <summary>
		/// Updates the column values based on the input
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<String, Object> values, Boolean valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _objType, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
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
			AddColumnToDictionary(ref _docEntry, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _logInstanc, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _objType, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch1, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch2, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdrDocRef, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_Send_eINV, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, ret, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, ret, valuesAreDbValues);
			return ret;
		}
		
		///<summary>
		/// Clones the row.
		///</summary>
		public ADOCRow Clone()
		{
			return Clone<ADOCRow>(this);
		}
		
		///<summary>
		/// Gets the primary key columns for this table.
		///</summary>
		public override String[] GetPrimaryKeyColumns()
		{
			return new String[] {ADOC.DocEntry, ADOC.ObjType, ADOC.LogInstanc};
		}
		
		///<summary>
		/// Gets the primary keys' values for this table.
		///</summary>
		public override String[] GetPrimaryKeys()
		{
			return new String[] {_docEntry.Value.ToString(), _objType.Value, _logInstanc.Value.ToString()};
		}
		
		///<summary>
		/// Set's the primary keys for this table, based on the input collection.
		///</summary>
		public override Result SetPrimaryKeys(params String[] keys)
		{
			if (keys == null || keys.Length != 3)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0], false);
				UpdateColumn(ref _objType, keys[1], false);
				UpdateColumn(ref _logInstanc, keys[2], false);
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
			return 3;
		}
		
		///<summary>
		/// Gets the draft key column for this table.
		///</summary>
		public String GetDraftKeyColumn()
		{
			return ADOC.DraftKey;
		}
		
		///<summary>
		/// Gets the draft key value for this row.
		///</summary>
		public Int32 GetDraftKey()
		{
			return _draftKey.Value;
		}
		
		///<summary>
		/// Sets the draft key value for this row.
		///</summary>
		public void SetDraftKey(Int32 draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey, false);
		}
	}
}
