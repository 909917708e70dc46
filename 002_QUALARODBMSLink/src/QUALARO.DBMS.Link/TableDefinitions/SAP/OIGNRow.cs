/*
 * Maps one row of the OIGN table, which its Table attribute describes as a warehouse goods
 * receipt, onto nineteen typed ValueColumn fields. Each field is exposed through a property that
 * carries its Column attribute, and the property setters write through UpdateColumn. The
 * constructor binds every field to its column description from GetPropertyColumns. After that,
 * UpdateColumnValues fills the fields from a dictionary and GetColumnValues reads them back out in
 * the same order. DocEntry alone serves as the primary key. The interface methods let generic code
 * find the contact, customer, date, document number, draft key, reference, update date, update
 * time and VAT columns by name, and read or set their values.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using Odbc = System.Data.Odbc.OdbcType;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table("OIGN", "Wareneingang (Lager) / Goods Receipt (Warehouse) (oInventoryGenEntry)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OIGNRow : OIGN, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
	{
		/// <summary>
		/// Each field is bound by SetColumn in the constructor and must also be listed in
		/// UpdateColumnValues and GetColumnValues; a field left out of either method is skipped by
		/// that step.
		/// </summary>
		private ValueColumn<string> _cardCode;
		private ValueColumn<int> _cntctCode;
		private ValueColumn<DateTime> _docDate;
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _docNum;
		private ValueColumn<int> _draftKey;
		private ValueColumn<string> _numAtCard;
		private ValueColumn<string> _project;
		private ValueColumn<string> _qualaRo_AdcSearch1;
		private ValueColumn<string> _qualaRo_AdcSearch2;
		private ValueColumn<string> _qualaRo_AdrDocRef;
		private ValueColumn<string> _qualaRo_BarcodeID;
		/// <summary>
		/// Holds the enum form of U_QUALARO_Send_eINV; the ValidValue attributes on its property
		/// tie each stored letter to an enum member.
		/// </summary>
		private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _updateTS;
		private ValueColumn<decimal> _vatSum;

		/// <summary>
		/// CardCode shares its field with GetCustomer and SetCustomer, so the property and the
		/// customer interface see the same value.
		/// </summary>
		[Column("CardCode", false, true, Odbc.NVarChar, 15, true, null, "Revenue Account", null, 12, false)]
		public ValueColumn<string> CardCode
		{
			get => _cardCode;
			// The field is passed by ref, so UpdateColumn can replace what is stored; every
			// property below follows this pattern.
			set => UpdateColumn(ref _cardCode, value);
		}
		[Column("CntctCode", false, true, Odbc.Int, 4, true, null, "Contact Person", null, 51, false)]
		public ValueColumn<int> CntctCode
		{
			get => _cntctCode;
			set => UpdateColumn(ref _cntctCode, value);
		}
		[Column("DocDate", false, true, Odbc.DateTime, 16, true, null, "Posting Date", null, 10, false)]
		public ValueColumn<DateTime> DocDate
		{
			get => _docDate;
			set => UpdateColumn(ref _docDate, value);
		}
		/// <summary>
		/// This is the only column the primary-key methods use, both for reading the key and for
		/// setting it.
		/// </summary>
		[Column("DocEntry", true, false, Odbc.Int, 4, true, null, "Numerator", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get => _docEntry;
			set => UpdateColumn(ref _docEntry, value);
		}
		/// <summary>
		/// DocNum is stored as an int, but the IDocNumColumn methods expose it as text, for example
		/// 1234 becomes "1234".
		/// </summary>
		[Column("DocNum", false, false, Odbc.Int, 4, true, null, "Document Number", null, 1, true)]
		public ValueColumn<int> DocNum
		{
			get => _docNum;
			set => UpdateColumn(ref _docNum, value);
		}
		/// <summary>
		/// The column name is written "draftKey", while the constructor looks this field up under
		/// "DraftKey", the property name.
		/// </summary>
		[Column("draftKey", false, true, Odbc.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false)]
		public ValueColumn<int> DraftKey
		{
			get => _draftKey;
			set => UpdateColumn(ref _draftKey, value);
		}
		[Column("NumAtCard", false, true, Odbc.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15, false)]
		public ValueColumn<string> NumAtCard
		{
			get => _numAtCard;
			set => UpdateColumn(ref _numAtCard, value);
		}
		[Column("Project", false, true, Odbc.NVarChar, 20, true, null, "Project Code", null, 135, false)]
		public ValueColumn<string> Project
		{
			get => _project;
			set => UpdateColumn(ref _project, value);
		}
		[Column("U_QUALARO_AdcSearch1", false, true, Odbc.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false)]
		public ValueColumn<string> QUALARO_AdcSearch1
		{
			get => _qualaRo_AdcSearch1;
			set => UpdateColumn(ref _qualaRo_AdcSearch1, value);
		}
		[Column("U_QUALARO_AdcSearch2", false, true, Odbc.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false)]
		public ValueColumn<string> QUALARO_AdcSearch2
		{
			get => _qualaRo_AdcSearch2;
			set => UpdateColumn(ref _qualaRo_AdcSearch2, value);
		}
		[Column("U_QUALARO_AdrDocRef", false, true, Odbc.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false)]
		public ValueColumn<string> QUALARO_AdrDocRef
		{
			get => _qualaRo_AdrDocRef;
			set => UpdateColumn(ref _qualaRo_AdrDocRef, value);
		}
		[Column("U_QUALARO_BarcodeID", false, true, Odbc.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get => _qualaRo_BarcodeID;
			set => UpdateColumn(ref _qualaRo_BarcodeID, value);
		}
		/// <summary>
		/// Each ValidValue links a stored one-letter code to a QUALARO_Send_eINVs member: for
		/// example "S" corresponds to No_Sent and "G" to Yes_GenerateNew. Only these five codes
		/// have a listed member.
		/// </summary>
		[Column("U_QUALARO_Send_eINV", false, false, Odbc.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false)]
		[ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
		public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			get => _qualaRo_Send_eINV;
			set => UpdateColumn(ref _qualaRo_Send_eINV, value);
		}
		[Column("U_CKSDMSFILEID", false, true, Odbc.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get => _cKSDMSFILEID;
			set => UpdateColumn(ref _cKSDMSFILEID, value);
		}
		[Column("U_CKSDMSID", false, true, Odbc.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false)]
		public ValueColumn<int> CKSDMSID
		{
			get => _cKSDMSID;
			set => UpdateColumn(ref _cKSDMSID, value);
		}
		[Column("U_CKSDMSPRINTGUID", false, true, Odbc.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get => _cKSDMSPRINTGUID;
			set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
		}
		[Column("UpdateDate", false, true, Odbc.DateTime, 16, true, null, "Date of Update", null, 62, false)]
		public ValueColumn<DateTime> UpdateDate
		{
			get => _updateDate;
			set => UpdateColumn(ref _updateDate, value);
		}
		[Column("UpdateTS", false, true, Odbc.Int, 4, true, null, "Update Full Time", null, 321, false)]
		public ValueColumn<int> UpdateTS
		{
			get => _updateTS;
			set => UpdateColumn(ref _updateTS, value);
		}
		[Column("VatSum", false, true, Odbc.Decimal, 21, true, null, "Total Tax", null, 17, false)]
		public ValueColumn<decimal> VatSum
		{
			get => _vatSum;
			set => UpdateColumn(ref _vatSum, value);
		}

		/// <summary>
		/// Lookups use the OIGN constants where the class has them, and literal property names for
		/// the draft key and the U_ columns. For example, the barcode field is looked up as
		/// "QUALARO_BarcodeID" and not by its column name "U_QUALARO_BarcodeID".
		/// </summary>
		public OIGNRow()
		{
			var lColumns = GetPropertyColumns();

			SetColumn(ref _cardCode, lColumns[OIGN.CardCode]);
			SetColumn(ref _cntctCode, lColumns[OIGN.CntctCode]);
			SetColumn(ref _docDate, lColumns[OIGN.DocDate]);
			SetColumn(ref _docEntry, lColumns[OIGN.DocEntry]);
			SetColumn(ref _docNum, lColumns[OIGN.DocNum]);
			SetColumn(ref _draftKey, lColumns["DraftKey"]);
			SetColumn(ref _numAtCard, lColumns[OIGN.NumAtCard]);
			SetColumn(ref _project, lColumns[OIGN.Project]);
			SetColumn(ref _qualaRo_AdcSearch1, lColumns["QUALARO_AdcSearch1"]);
			SetColumn(ref _qualaRo_AdcSearch2, lColumns["QUALARO_AdcSearch2"]);
			SetColumn(ref _qualaRo_AdrDocRef, lColumns["QUALARO_AdrDocRef"]);
			SetColumn(ref _qualaRo_BarcodeID, lColumns["QUALARO_BarcodeID"]);
			SetColumn(ref _qualaRo_Send_eINV, lColumns["QUALARO_Send_eINV"]);
			SetColumn(ref _cKSDMSFILEID, lColumns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, lColumns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, lColumns["CKSDMSPRINTGUID"]);
			SetColumn(ref _updateDate, lColumns[OIGN.UpdateDate]);
			SetColumn(ref _updateTS, lColumns[OIGN.UpdateTS]);
			SetColumn(ref _vatSum, lColumns[OIGN.VatSum]);
		}

		/// <summary>
		/// Offers the same dictionary to all nineteen fields in turn and passes valuesAreDbValues
		/// through unchanged. How a missing key or a value is converted is left to
		/// UpdateColumnFromValues.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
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
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary is built on every call, so the result reflects the row at call time
			// and is not shared between calls.
			var lResults = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _cardCode, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cntctCode, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _docDate, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _numAtCard, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _project, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch1, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch2, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdrDocRef, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_Send_eINV, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTS, lResults, valuesAreDbValues);
			AddColumnToDictionary(ref _vatSum, lResults, valuesAreDbValues);
			return lResults;
		}

		/// <summary>
		/// Delegates to the base Clone with this row and returns the result typed as OIGNRow.
		/// </summary>
		public OIGNRow Clone() => Clone(this);

		/// <summary>
		/// GetPrimaryKeyColumns, GetPrimaryKeys and GetPrimaryKeyCount must stay in step: one
		/// column name, one value text and a count of 1.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] { OIGN.DocEntry };
		}
		public override string[] GetPrimaryKeys()
		{
			// The int is formatted with ToString, so a DocEntry of 42 gives the key "42".
			return new string[] { _docEntry.Value.ToString() };
		}
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly one key is accepted. A null array, SetPrimaryKeys() with no arguments, or
			// two keys return a failed Result and leave the row untouched.
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// The key is still a string here, and any conversion to the int column happens
				// inside UpdateColumn. If UpdateColumn throws, the exception becomes a failed
				// Result instead of propagating.
				UpdateColumn(ref _docEntry, keys[0], false);
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		/// <summary>
		/// Each interface below is a trio: the column name, the value read from the field, and a
		/// setter that calls UpdateColumn with false as a third argument, which the property
		/// setters do not pass.
		/// </summary>
		public string GetContactColumn()
		{
			return OIGN.CntctCode;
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
			return OIGN.CardCode;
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
			return OIGN.DocDate;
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
			return OIGN.DocNum;
		}
		public string GetDocNum()
		{
			return _docNum.Value.ToString();
		}
		/// <summary>
		/// The text is handed unchanged to UpdateColumn for the int DocNum field; it is not parsed
		/// here.
		/// </summary>
		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref _docNum, docNum, false);
		}

		public string GetDraftKeyColumn()
		{
			return OIGN.DraftKey;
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
			return OIGN.NumAtCard;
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
			return OIGN.UpdateDate;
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
			return OIGN.UpdateTS;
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
			return OIGN.VatSum;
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
