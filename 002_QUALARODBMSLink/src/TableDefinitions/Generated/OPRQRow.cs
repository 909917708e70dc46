using System;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	#region OPRQ
	/// <summary>
	/// Row of the OPRQ table
	/// </summary>
	[Table("OPRQ", "Bestellanforderung / Purchase Request (oPurchaseRequest)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPRQRow: OPRQ,
		IContactColumn,
		ICustomerColumn,
		IDateColumn,
		IDocNumColumn,
		IDraftKeyColumn,
		IReferenceColumn,
		IUpdateDateColumn,
		IUpdateTimeColumn,
		IVatColumn
	{
	/// <summary>
		/// Gets or sets the CardCode column on the table with the metadata in PropName: CardCode
		/// </summary>
		[Column("CardCode", false, true, System.Data.Odbc.OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false)]
		public ValueColumn<string> CardCode
		{
			get { return _cardCode;}
			set { UpdateColumn(ref _cardCode, value); }
		}
		private ValueColumn<string> _cardCode;

		/// <summary>
		/// Gets or sets the CntctCode column on the table with the metadata in PropName: CntctCode
		/// </summary>
		[Column("CntctCode", false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Contact Person", null, 51, false)]
		public ValueColumn<int> CntctCode
		{
			get { return _cntctCode;}
			set { UpdateColumn(ref _cntctCode, value); }
		}
		private ValueColumn<int> _cntctCode;

		/// <summary>
		/// Gets or sets the DocDate column on the table with the metadata in PropName: DocDate
		/// </summary>
		[Column("DocDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false)]
		public ValueColumn<System.DateTime> DocDate
		{
			get { return _docDate;}
			set { UpdateColumn(ref _docDate, value); }
		}
		private ValueColumn<System.DateTime> _docDate;

		/// <summary>
		/// Gets or sets the DocEntry column on the table with the metadata in PropName: DocEntry
		/// </summary>
		[Column("DocEntry", true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Numerator", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get { return _docEntry;}
			set { UpdateColumn(ref _docEntry, value); }
		}
		private ValueColumn<int> _docEntry;

		/// <summary>
		/// Gets or sets the DocNum column on the table with the metadata in PropName: DocNum
		/// </summary>
		[Column("DocNum", false, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
		public ValueColumn<int> DocNum
		{
			get { return _docNum;}
			set { UpdateColumn(ref _docNum, value); }
		}
		private ValueColumn<int> _docNum;

		/// <summary>
		/// Gets or sets the DraftKey column on the table with the metadata in PropName: DraftKey
		/// </summary>
		[Column("draftKey", false, true, System.Data.Odbc.OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
		public ValueColumn<int> DraftKey
		{
			get { return _draftKey;}
			set { UpdateColumn(ref _draftKey, value); }
		}
		private ValueColumn<int> _draftKey;
		/// <summary>
		/// Gets or sets the NumAtCard column on the table with the metadata in PropName: NumAtCard
		/// </summary>
		[Column("NumAtCard", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15, false)]
		public ValueColumn<string> NumAtCard
		{
			get { return _numAtCard;}
			set { UpdateColumn(ref _numAtCard, value); }
		}
		private ValueColumn<string> _numAtCard;
		/// <summary>
		/// Gets or sets the OwnerCode column on the table with the metadata in PropName: OwnerCode
		/// </summary>
		[Column("OwnerCode", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Document Owner", null, 211, false)]
		public ValueColumn<int> OwnerCode
		{
			get { return _ownerCode;}
			set { UpdateColumn(ref _ownerCode, value); }
		}
		private ValueColumn<int> _ownerCode;
		/// <summary>
		/// Gets or sets the Project column on the table with the metadata in PropName: Project
		/// </summary>
		[Column("Project", false, true, System.Data.Odbc.OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false)]
		public ValueColumn<string> Project
		{
			get { return _project;}
			set { UpdateColumn(ref _project, value); }
		}
		private ValueColumn<string> _project;
		/// <summary>
		/// Gets or sets the U_QUALARO_AdcSearch1 column on the table with the metadata in PropName: QUALARO_AdcSearch1
		/// </summary>
		[Column("U_QUALARO_AdcSearch1", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
		public ValueColumn<string> QUALARO_AdcSearch1
		{
			get { return _qualaRo_AdcSearch1;}
			set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
		}
		private ValueColumn<string> _qualaRo_AdcSearch1;
		/// <summary>
		/// Gets or sets the U_QUALARO_AdcSearch2 column on the table with the metadata in PropName: QUALARO_AdcSearch2
		/// </summary>
		[Column("U_QUALARO_AdcSearch2", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
		public ValueColumn<string> QUALARO_AdcSearch2
		{
			get { return _qualaRo_AdcSearch2;}
			set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
		}
		private ValueColumn<string> _qualaRo_AdcSearch2;
		/// <summary>
		/// Gets or sets the U_QUALARO_AdrDocRef column on the table with the metadata in PropName: QUALARO_AdrDocRef
		/// </summary>
		[Column("U_QUALARO_AdrDocRef", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
		public ValueColumn<string> QUALARO_AdrDocRef
		{
			get { return _qualaRo_AdrDocRef;}
			set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
		}
		private ValueColumn<string> _qualaRo_AdrDocRef;
		/// <summary>
		/// Gets or sets the U_QUALARO_BarcodeID column on the table with the metadata in PropName: QUALARO_BarcodeID
		/// </summary>
		[Column("U_QUALARO_BarcodeID", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return _qualaRo_BarcodeID;}
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
		}
		private ValueColumn<string> _qualaRo_BarcodeID;
		/// <summary>
		/// Gets or sets the U_QUALARO_Send_eINV column on the table with the metadata in PropName: QUALARO_Send_eINV
		/// </summary>
		[Column("U_QUALARO_Send_eINV", false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
		[ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
		public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			get { return _qualaRo_Send_eINV;}
			set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
		}
		private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		/// <summary>
		/// Gets or sets the U_CKSDMSFILEID column on the table with the metadata in PropName: CKSDMSFILEID
		/// </summary>
		[Column("U_CKSDMSFILEID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return _cKSDMSFILEID;}
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
		}
		private ValueColumn<int> _cKSDMSFILEID;
		/// <summary>
		/// Gets or sets the U_CKSDMSID column on the table with the metadata in PropName: CKSDMSID
		/// </summary>
		[Column("U_CKSDMSID", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
		public ValueColumn<int> CKSDMSID
		{
			get { return _cKSDMSID;}
			set { UpdateColumn(ref _cKSDMSID, value); }
		}
		private ValueColumn<int> _cKSDMSID;
		/// <summary>
		/// Gets or sets the U_CKSDMSPRINTGUID column on the table with the metadata in PropName: CKSDMSPRINTGUID
		/// </summary>
		[Column("U_CKSDMSPRINTGUID", false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return _cKSDMSPRINTGUID;}
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
		}
		private ValueColumn<string> _cKSDMSPRINTGUID;
		/// <summary>
		/// Gets or sets the UpdateDate column on the table with the metadata in PropName: UpdateDate
		/// </summary>
		[Column("UpdateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false)]
		public ValueColumn<System.DateTime> UpdateDate
		{
			get { return _updateDate;}
			set { UpdateColumn(ref _updateDate, value); }
		}
		private ValueColumn<System.DateTime> _updateDate;

		/// <summary>
		/// Gets or sets the UpdateTS column on the table with the metadata in PropName: UpdateTS
		/// </summary>
		[Column("UpdateTS", false, true, System.Data.Odbc.OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false)]
		public ValueColumn<int> UpdateTS
		{
			get { return _updateTS;}
			set { UpdateColumn(ref _updateTS, value); }
		}
		private ValueColumn<int> _updateTS;

		/// <summary>
		/// Gets or sets the VatSum column on the table with the metadata in PropName: VatSum
		/// </summary>
		[Column("VatSum", false, true, System.Data.Odbc.OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false)]
		public ValueColumn<decimal> VatSum
		{
			get { return _vatSum;}
			set { UpdateColumn(ref _vatSum, value); }
		}
		private ValueColumn<decimal> _vatSum;

		/// <summary>
		/// Default constructor
		/// </summary>
		public OPRQRow()
		{
			var columns = GetPropertyColumns();
			SetColumn(ref _cardCode, columns[nameof(CardCode)]);
			SetColumn(ref _cntctCode, columns[nameof(CntctCode)]);
			SetColumn(ref _docDate, columns[nameof(DocDate)]);
			SetColumn(ref _docEntry, columns[nameof(DocEntry)]);
			SetColumn(ref _docNum, columns[nameof(DocNum)]);
			SetColumn(ref _draftKey, columns[nameof(DraftKey)]);
			SetColumn(ref _numAtCard, columns[nameof(NumAtCard)]);
			SetColumn(ref _ownerCode, columns[nameof(OwnerCode)]);
			SetColumn(ref _project, columns[nameof(Project)]);
			SetColumn(ref _qualaRo_AdcSearch1, columns[nameof(QUALARO_AdcSearch1)]);
			SetColumn(ref _qualaRo_AdcSearch2, columns[nameof(QUALARO_AdcSearch2)]);
			SetColumn(ref _qualaRo_AdrDocRef, columns[nameof(QUALARO_AdrDocRef)]);
			SetColumn(ref _qualaRo_BarcodeID, columns[nameof(QUALARO_BarcodeID)]);
			SetColumn(ref _qualaRo_Send_eINV, columns[nameof(QUALARO_Send_eINV)]);
			SetColumn(ref _cKSDMSFILEID, columns[nameof(CKSDMSFILEID)]);
			SetColumn(ref _cKSDMSID, columns[nameof(CKSDMSID)]);
			SetColumn(ref _cKSDMSPRINTGUID, columns[nameof(CKSDMSPRINTGUID)]);
			SetColumn(ref _updateDate, columns[nameof(UpdateDate)]);
			SetColumn(ref _updateTS, columns[nameof(UpdateTS)]);
			SetColumn(ref _vatSum, columns[nameof(VatSum)]);
		}


		internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _project, values, valuesAreDbValues);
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

		internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var columns = new System.Collections.Generic.Dictionary<string, (Column Column, object Value)>();
			AddColumnToDictionary(ref _cardCode, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _cntctCode, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _docDate, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _numAtCard, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _ownerCode, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _project, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch1, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch2, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdrDocRef, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_Send_eINV, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTS, columns, valuesAreDbValues);
			AddColumnToDictionary(ref _vatSum, columns, valuesAreDbValues);
			return columns;
		}

		/// <summary>
		/// Creates a shallow copy of the current row
		/// </summary>
		/// <returns>Shallow copy</returns>
		public OPRQRow Clone()
		{
			return Clone<OPRQRow>(this);
		}


		/// <summary>
		/// Gets the names of the primary key columns, as defined in the TableDefinition
		/// </summary>
		/// <returns>Column names</returns>
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] { OPRQ.DocEntry };
		}

		/// <summary>
		/// Returns an array of strings, containing the primary keys of this instance
		/// </summary>
		/// <returns>Primary keys</returns>
		public override string[] GetPrimaryKeys()
		{
			return new string[] { _docEntry.Value.ToString() };
		}

		/// <summary>
		/// Sets the primary keys of this row
		/// </summary>
		/// <param name="keys">Primary keys</param>
		/// <returns>Success indication</returns>
		public override Globals.Utility.Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Globals.Utility.Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0]);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}
			return Globals.Utility.Result.SuccessResult;
		}

		/// <summary>
		/// Gets the number of primary keys
		/// </summary>
		/// <returns>Number of primary keys</returns>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		/// <summary>
		/// Gets the Contact column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetContactColumn()
		{
			return OPRQ.CntctCode;
		}

		/// <summary>
		/// Gets the contact (e.g. customer) that the row is linked to
		/// </summary>
		/// <returns>The contact</returns>
		public int GetContact()
		{
			return _cntctCode.Value;
		}

		/// <summary>
		/// Sets the contact (e.g. customer) that the row is linked to
		/// </summary>
		public void SetContact(int contact)
		{
			UpdateColumn(ref _cntctCode, contact);
		}

		/// <summary>
		/// Gets the Customer column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetCustomerColumn()
		{
			return OPRQ.CardCode;
		}

		/// <summary>
		/// Gets the customer that the row is linked to
		/// </summary>
		/// <returns>The customer</returns>
		public string GetCustomer()
		{
			return _cardCode.Value;
		}

		/// <summary>
		/// Sets the customer that the row is linked to
		/// </summary>
		public void SetCustomer(string customer)
		{
			UpdateColumn(ref _cardCode, customer);
		}

		/// <summary>
		/// Gets the Date column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetDateColumn()
		{
			return OPRQ.DocDate;
		}

		/// <summary>
		/// Gets the date of the row
		/// </summary>
		/// <returns>The date</returns>
		public System.DateTime GetDate()
		{
			return _docDate.Value;
		}

		/// <summary>
		/// Sets the date of the row
		/// </summary>
		public void SetDate(System.DateTime date)
		{
			UpdateColumn(ref _docDate, date);
		}

		/// <summary>
		/// Gets the DocNum column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetDocNumColumn()
		{
			return OPRQ.DocNum;
		}

		/// <summary>
		/// Gets the internal document number of the row
		/// </summary>
		/// <returns>The document number</returns>
		public string GetDocNum()
		{
			return _docNum.Value.ToString();
		}

		/// <summary>
		/// Sets the internal document number of the row
		/// </summary>
		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref _docNum, docNum);
		}

		/// <summary>
		/// Gets the DraftKey column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetDraftKeyColumn()
		{
			return OPRQ.DraftKey;
		}

		/// <summary>
		/// Gets the draft key of the row
		/// </summary>
		/// <returns>The draft key</returns>
		public int GetDraftKey()
		{
			return _draftKey.Value;
		}

		/// <summary>
		/// Sets the draft key of the row
		/// </summary>
		public void SetDraftKey(int draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey);
		}

		/// <summary>
		/// Gets the Reference column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetReferenceColumn()
		{
			return OPRQ.NumAtCard;
		}

		/// <summary>
		/// Gets the reference code of the row
		/// </summary>
		/// <returns>The reference code</returns>
		public string GetReference()
		{
			return _numAtCard.Value;
		}

		/// <summary>
		/// Sets the reference code of the row
		/// </summary>
		public void SetReference(string reference)
		{
			UpdateColumn(ref _numAtCard, reference);
		}

		/// <summary>
		/// Gets the UpdateDate column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetUpdateDateColumn()
		{
			return OPRQ.UpdateDate;
		}

		/// <summary>
		/// Gets the date of last update of the row
		/// </summary>
		/// <returns>The date of last update</returns>
		public System.DateTime GetUpdateDate()
		{
			return _updateDate.Value;
		}

		/// <summary>
		/// Sets the date of last update of the row
		/// </summary>
		public void SetUpdateDate(System.DateTime updateDate)
		{
			UpdateColumn(ref _updateDate, updateDate);
		}

		/// <summary>
		/// Gets the UpdateTS column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetUpdateTimeColumn()
		{
			return OPRQ.UpdateTS;
		}

		/// <summary>
		/// Gets the time of last update of the row
		/// </summary>
		/// <returns>The time of last update</returns>
		public int GetUpdateTime()
		{
			return _updateTS.Value;
		}

		/// <summary>
		/// Sets the time of last update of the row
		/// </summary>
		public void SetUpdateTime(int updateTime)
		{
			UpdateColumn(ref _updateTS, updateTime);
		}

		/// <summary>
		/// Gets the Vat column in the table
		/// </summary>
		/// <returns>Column name</returns>
		public string GetVatColumn()
		{
			return OPRQ.VatSum;
		}

		/// <summary>
		/// Gets the total vat of the row
		/// </summary>
		/// <returns>The total vat</returns>
		public decimal GetVat()
		{
			return _vatSum.Value;
		}

		/// <summary>
		/// Sets the total vat of the row
		/// </summary>
		public void SetVat(decimal vat)
		{
			UpdateColumn(ref _vatSum, vat);
		}


	}
	#endregion // OPRQ
}
