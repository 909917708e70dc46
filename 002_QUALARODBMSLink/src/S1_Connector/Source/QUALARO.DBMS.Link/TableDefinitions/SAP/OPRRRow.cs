using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table "Goods Return Request" (given name: OPRR)
	///<para></para>
	/// ModificationPermission.ColumnsOnly
	/// Is document
	///<para></para>
	/// Use header and detail row structures: OPRR + PRR1<para></para>
	/// </summary>
	[Table(OPRR.TableName, "Warenretourenanfrage / Goods Return Request (oGoodsReturnRequest)",
		false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPRRRow : OPRR, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
	{
		private ValueColumn<string> _cardCode;
		private ValueColumn<int> _cntctCode;
		private ValueColumn<DateTime> _docDate;
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _docNum;
		private ValueColumn<int> _draftKey;
		private ValueColumn<string> _numAtCard;
		private ValueColumn<string> _qualaRo_AdcSearch1;
		private ValueColumn<string> _qualaRo_AdcSearch2;
		private ValueColumn<string> _qualaRo_AdrDocRef;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<OPRR.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _updateTS;
		private ValueColumn<decimal> _vatSum;

		/// <summary>
		/// Column detail:
		///Title = Customer/Vendor Code, ColumnType = CHAR[15], ColumnName = CardCode.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Customer No.'.
		/// </summary>
		[Column(OPRR.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
		public ValueColumn<string> CardCode
		{
			get { return _cardCode; }
			set { UpdateColumn(ref _cardCode, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Contact Person, ColumnType = INTEGER, ColumnName = CntctCode.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Contact Person'.
		/// </summary>
		[Column(OPRR.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
		public ValueColumn<int> CntctCode
		{
			get { return _cntctCode; }
			set { UpdateColumn(ref _cntctCode, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Posting Date, ColumnType = DATE, ColumnName = DocDate.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Posting Date'.
		/// </summary>
		[Column(OPRR.DocDate, false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
		public ValueColumn<DateTime> DocDate
		{
			get { return _docDate; }
			set { UpdateColumn(ref _docDate, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Internal Number, ColumnType = INTEGER, ColumnName = DocEntry.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Internal Numbering'.
		/// </summary>
		[Column(OPRR.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Document Number, ColumnType = INTEGER, ColumnName = DocNum.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Document Numbering'.
		/// </summary>
		[Column(OPRR.DocNum, false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
		public ValueColumn<int> DocNum
		{
			get { return _docNum; }
			set { UpdateColumn(ref _docNum, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Document Draft Internal ID, ColumnType = INTEGER, ColumnName = draftKey.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is '-1').
		///<para></para>
		/// description = 'Document Draft Internal ID'.
		/// </summary>
		[Column(OPRR.DraftKey, false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
		public ValueColumn<int> DraftKey
		{
			get { return _draftKey; }
			set { UpdateColumn(ref _draftKey, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = BP Reference No., ColumnType = CHAR[100], ColumnName = NumAtCard.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Customer Reference No.'.
		/// </summary>
		[Column(OPRR.NumAtCard, false, true, OdbcType.NVarChar, 100, true, null, "BP Reference No.", null, 15, false)]
		public ValueColumn<string> NumAtCard
		{
			get { return _numAtCard; }
			set { UpdateColumn(ref _numAtCard, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Adc Search Field 1, ColumnType = CHAR[254], ColumnName = U_QUALARO_AdcSearch1.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'ADC Search field 1'.
		/// </summary>
		[Column(OPRR.QUALARO_AdcSearch1, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
		public ValueColumn<string> QUALARO_AdcSearch1
		{
			get { return _qualaRo_AdcSearch1; }
			set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Adc Search Field 2, ColumnType = CHAR[254], ColumnName = U_QUALARO_AdcSearch2.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'ADC Search field 2'.
		/// </summary>
		[Column(OPRR.QUALARO_AdcSearch2, false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
		public ValueColumn<string> QUALARO_AdcSearch2
		{
			get { return _qualaRo_AdcSearch2; }
			set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS Adr Reference, ColumnType = CHAR[100], ColumnName = U_QUALARO_AdrDocRef.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Adr Reference'.
		/// </summary>
		[Column(OPRR.QUALARO_AdrDocRef, false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
		public ValueColumn<string> QUALARO_AdrDocRef
		{
			get { return _qualaRo_AdrDocRef; }
			set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS Barcode Id, ColumnType = CHAR[50], ColumnName = U_QUALARO_BarcodeID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Barcode ID'.
		/// </summary>
		[Column(OPRR.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return _qualaRo_BarcodeID; }
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS Send eINVOICE, ColumnType = CHAR[1], ColumnName = U_QUALARO_Send_eINV.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is 'B').
		///<para></para>
		/// description = 'QUALARO.DMS Send eINVOICE'.
		///<para></para>
		/// Valid values:
		///<para></para>
		/// 'B' = 'BP Default',
		///<para></para>
		/// 'G' = 'Yes - Generate new',
		///<para></para>
		/// 'N' = 'No',
		///<para></para>
		/// 'S' = 'No - Sent',
		///<para></para>
		/// 'Y' = 'Yes'.
		/// </summary>
		[Column(OPRR.QUALARO_Send_eINV, false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
		[ValidValue("B", "BP Default", OPRR.QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", OPRR.QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", OPRR.QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", OPRR.QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", OPRR.QUALARO_Send_eINVs.Yes)]
		public ValueColumn<OPRR.QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			get { return _qualaRo_Send_eINV; }
			set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS File Id, ColumnType = INTEGER, ColumnName = U_CKSDMSFILEID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS File Id'.
		/// </summary>
		[Column(OPRR.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return _cKSDMSFILEID; }
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS Id, ColumnType = INTEGER, ColumnName = U_CKSDMSID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Id'.
		/// </summary>
		[Column(OPRR.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
		public ValueColumn<int> CKSDMSID
		{
			get { return _cKSDMSID; }
			set { UpdateColumn(ref _cKSDMSID, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = QUALARO.DMS Print GUID, ColumnType = CHAR[36], ColumnName = U_CKSDMSPRINTGUID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Print GUID'.
		/// </summary>
		[Column(OPRR.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return _cKSDMSPRINTGUID; }
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Date of Update, ColumnType = DATE, ColumnName = UpdateDate.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Update or creation date of the document'.
		/// </summary>
		[Column(OPRR.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
		public ValueColumn<DateTime> UpdateDate
		{
			get { return _updateDate; }
			set { UpdateColumn(ref _updateDate, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Update Full Time, ColumnType = INTEGER, ColumnName = UpdateTS.
		///<para></para>
		/// Cannot be 'NULL'.
		/// </summary>
		[Column(OPRR.UpdateTS, false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
		public ValueColumn<int> UpdateTS
		{
			get { return _updateTS; }
			set { UpdateColumn(ref _updateTS, value); }
		}

		/// <summary>
		/// Column detail:
		///Title = Total Tax, ColumnType = MONEY, ColumnName = VatSum.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Total tax amount in system currency'.
		/// </summary>
		[Column(OPRR.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
		public ValueColumn<decimal> VatSum
		{
			get { return _vatSum; }
			set { UpdateColumn(ref _vatSum, value); }
		}
		public OPRRRow() : base()
		{
			var propertyColumns = GetPropertyColumns();
			SetColumn(ref _cardCode, propertyColumns[OPRR.CardCode]);
			SetColumn(ref _cntctCode, propertyColumns[OPRR.CntctCode]);
			SetColumn(ref _docDate, propertyColumns[OPRR.DocDate]);
			SetColumn(ref _docEntry, propertyColumns[OPRR.DocEntry]);
			SetColumn(ref _docNum, propertyColumns[OPRR.DocNum]);
			SetColumn(ref _draftKey, propertyColumns["DraftKey"]);
			SetColumn(ref _numAtCard, propertyColumns[OPRR.NumAtCard]);
			SetColumn(ref _qualaRo_AdcSearch1, propertyColumns["QUALARO_AdcSearch1"]);
			SetColumn(ref _qualaRo_AdcSearch2, propertyColumns["QUALARO_AdcSearch2"]);
			SetColumn(ref _qualaRo_AdrDocRef, propertyColumns["QUALARO_AdrDocRef"]);
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns["QUALARO_BarcodeID"]);
			SetColumn(ref _qualaRo_Send_eINV, propertyColumns["QUALARO_Send_eINV"]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, propertyColumns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns["CKSDMSPRINTGUID"]);
			SetColumn(ref _updateDate, propertyColumns[OPRR.UpdateDate]);
			SetColumn(ref _updateTS, propertyColumns[OPRR.UpdateTS]);
			SetColumn(ref _vatSum, propertyColumns[OPRR.VatSum]);
		}
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _cardCode, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cntctCode, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docDate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, result, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, result, valuesAreDbValues);
			AddColumnToDictionary(ref _numAtCard, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch1, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch2, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdrDocRef, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_Send_eINV, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTS, result, valuesAreDbValues);
			AddColumnToDictionary(ref _vatSum, result, valuesAreDbValues);
			return result;
		}

		/// <summary>
		/// Creates a new independent copy of this row. Note that while the DbTable property is copied, the row must be
		/// externally added to the table to make any change.
		/// </summary>
		/// <returns>A new row that is a copy of this one.</returns>
		public new OPRRRow Clone()
		{
			return Clone<OPRRRow>(this);
		}

		/// <summary>
		/// Gets an array of the name of all columns that take part of the table primary key.
		/// </summary>
		/// <returns>An array that contains the name of all columns that are part of the primary key for this row's table.</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OPRR.DocEntry };
		}

		/// <summary>
		/// Gets all primary keys of this rows, as string containing their default formatted values (if applicable).
		/// </summary>
		/// <returns>An array of strings, containing all primary keys values for this row.</returns>
		public override string[] GetPrimaryKeys()
		{
			return new[] { _docEntry.Value.ToString() };
		}

		/// <summary>
		/// Sets all primary keys of this row from the specified array of keys. After this call completes successfully, the returned
		/// IRow instance is guaranteed to be part of a Table collection, as such instances only may have primary keys.
		/// </summary>
		/// <param name="keys">An array with all primary keys, ordered exactly like the GetPrimaryKeyColumns() method returns their names.</param>
		/// <returns>A Result instance that describes the success of the parse operation.</returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Gets the number of primary key columns that form the primary key of this row's table.
		/// </summary>
		/// <returns>The number of columns that are part of this table's primary key.</returns>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		public string GetContactColumn()
		{
			return OPRR.CntctCode;
		}

		public int GetContact()
		{
			return _cntctCode.Value;
		}

		public void SetContact(int contact)
		{
			UpdateColumn(ref _cntctCode, contact, false);
		}

		public string GetCustomerColumn()
		{
			return OPRR.CardCode;
		}

		public string GetCustomer()
		{
			return _cardCode.Value;
		}

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref _cardCode, customer, false);
		}

		public string GetDateColumn()
		{
			return OPRR.DocDate;
		}

		public DateTime GetDate()
		{
			return _docDate.Value;
		}

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref _docDate, date, false);
		}

		public string GetDocNumColumn()
		{
			return OPRR.DocNum;
		}

		public string GetDocNum()
		{
			return _docNum.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref _docNum, docNum, false);
		}

		public string GetDraftKeyColumn()
		{
			return OPRR.DraftKey;
		}

		public int GetDraftKey()
		{
			return _draftKey.Value;
		}

		public void SetDraftKey(int draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey, false);
		}

		public string GetReferenceColumn()
		{
			return OPRR.NumAtCard;
		}

		public string GetReference()
		{
			return _numAtCard.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref _numAtCard, reference, false);
		}

		public string GetUpdateDateColumn()
		{
			return OPRR.UpdateDate;
		}

		public DateTime GetUpdateDate()
		{
			return _updateDate.Value;
		}

		public void SetUpdateDate(DateTime updateDate)
		{
			UpdateColumn(ref _updateDate, updateDate, false);
		}

		public string GetUpdateTimeColumn()
		{
			return OPRR.UpdateTS;
		}

		public int GetUpdateTime()
		{
			return _updateTS.Value;
		}

		public void SetUpdateTime(int updateTime)
		{
			UpdateColumn(ref _updateTS, updateTime, false);
		}

		public string GetVatColumn()
		{
			return OPRR.VatSum;
		}

		public decimal GetVat()
		{
			return _vatSum.Value;
		}

		public void SetVat(decimal vat)
		{
			UpdateColumn(ref _vatSum, vat, false);
		}
	}
}
