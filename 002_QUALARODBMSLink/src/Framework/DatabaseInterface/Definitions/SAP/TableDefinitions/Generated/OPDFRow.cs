#pragma warning disable CS1591
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions
{
	namespace SAP
	{
		/// <summary>
		/// Table "OPDF" - Payment Draft
		/// </summary>
		[TableAttribute("OPDF", "Payment Draft", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
		public class OPDFRow : OPDF, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
		{
			/// <summary>
			/// Each column is a backing field plus a property whose setter goes through
			/// UpdateColumn. Assign through the property rather than the field so the change is
			/// recorded by UpdateColumn.
			/// </summary>
			private ValueColumn<String> _cardCode;

			/// <summary>
			/// Column CardCode is of type "Character of length 15 of type NVarChAR" - Customer/Vendor Code
			/// </summary>
			[ColumnAttribute("CardCode", false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 8, false)]
			public ValueColumn<String> CardCode { get { return _cardCode; } set { UpdateColumn<String>(ref _cardCode, value); } }
			private ValueColumn<Int32> _cntctCode;

			/// <summary>
			/// Column CntctCode is of type "Numeric of length 4 and decimal 0 of type Int" - Contact Person
			/// </summary>
			[ColumnAttribute("CntctCode", false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 47, false)]
			public ValueColumn<Int32> CntctCode { get { return _cntctCode; } set { UpdateColumn<Int32>(ref _cntctCode, value); } }
			private ValueColumn<DateTime> _docDate;

			/// <summary>
			/// Column DocDate is of type "Date of type DateTime" - Posting Date
			/// </summary>
			[ColumnAttribute("DocDate", false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 6, false)]
			public ValueColumn<DateTime> DocDate { get { return _docDate; } set { UpdateColumn<DateTime>(ref _docDate, value); } }
			private ValueColumn<Int32> _docEntry;

			/// <summary>
			/// Column DocEntry is of type "Numeric of length 4 and decimal 0 of type Int" - Numerator
			/// </summary>
			[ColumnAttribute("DocEntry", true, false, OdbcType.Int, 4, true, null, "Numerator", null, 0, false)]
			public ValueColumn<Int32> DocEntry { get { return _docEntry; } set { UpdateColumn<Int32>(ref _docEntry, value); } }
			private ValueColumn<Int32> _docNum;

			/// <summary>
			/// Column DocNum is of type "Numeric of length 4 and decimal 0 of type Int" - Document Number
			/// </summary>
			[ColumnAttribute("DocNum", false, true, OdbcType.Int, 4, true, null, "Document Number", null, 1, false)]
			public ValueColumn<Int32> DocNum { get { return _docNum; } set { UpdateColumn<Int32>(ref _docNum, value); } }
			private ValueColumn<Int32> _draftKey;

			/// <summary>
			/// Column DraftKey is of type "Numeric of length 4 and decimal 0 of type Int" - Payment Draft Internal ID
			/// </summary>
			[ColumnAttribute("DraftKey", false, true, OdbcType.Int, 4, true, null, "Payment Draft Internal ID", null, 169, false)]
			public ValueColumn<Int32> DraftKey { get { return _draftKey; } set { UpdateColumn<Int32>(ref _draftKey, value); } }
			private ValueColumn<String> _qualaRo_BarcodeID;

			/// <summary>
			/// Column U_QUALARO_BarcodeID is of type "Character of length 50 of type NVarChAR" - QUALARO.DMS Barcode Id
			/// </summary>
			[ColumnAttribute("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 184, false)]
			public ValueColumn<String> QUALARO_BarcodeID { get { return _qualaRo_BarcodeID; } set { UpdateColumn<String>(ref _qualaRo_BarcodeID, value); } }
			private ValueColumn<Int32> _cKSDMSFILEID;

			/// <summary>
			/// Column U_CKSDMSFILEID is of type "Numeric of length 11 and decimal 0 of type Int" - QUALARO.DMS File Id
			/// </summary>
			[ColumnAttribute("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 182, false)]
			public ValueColumn<Int32> CKSDMSFILEID { get { return _cKSDMSFILEID; } set { UpdateColumn<Int32>(ref _cKSDMSFILEID, value); } }
			private ValueColumn<Int32> _cKSDMSID;

			/// <summary>
			/// Column U_CKSDMSID is of type "Numeric of length 11 and decimal 0 of type Int" - QUALARO.DMS Id
			/// </summary>
			[ColumnAttribute("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 181, false)]
			public ValueColumn<Int32> CKSDMSID { get { return _cKSDMSID; } set { UpdateColumn<Int32>(ref _cKSDMSID, value); } }
			private ValueColumn<String> _cKSDMSPRINTGUID;

			/// <summary>
			/// Column U_CKSDMSPRINTGUID is of type "Character of length 36 of type NVarChAR" - QUALARO.DMS Print GUID
			/// </summary>
			[ColumnAttribute("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 183, false)]
			public ValueColumn<String> CKSDMSPRINTGUID { get { return _cKSDMSPRINTGUID; } set { UpdateColumn<String>(ref _cKSDMSPRINTGUID, value); } }
			private ValueColumn<DateTime> _updateDate;

			/// <summary>
			/// Column UpdateDate is of type "Date of type DateTime" - Update Date
			/// </summary>
			[ColumnAttribute("UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Update Date", null, 57, false)]
			public ValueColumn<DateTime> UpdateDate { get { return _updateDate; } set { UpdateColumn<DateTime>(ref _updateDate, value); } }
			private ValueColumn<Int32> _updateTS;

			/// <summary>
			/// Column UpdateTS is of type "Numeric of length 4 and decimal 0 of type Int" - UpdateTS
			/// </summary>
			[ColumnAttribute("UpdateTS", false, true, OdbcType.Int, 4, true, null, "UpdateTS", null, 176, false)]
			public ValueColumn<Int32> UpdateTS { get { return _updateTS; } set { UpdateColumn<Int32>(ref _updateTS, value); } }
			private ValueColumn<Decimal> _vatSum;

			/// <summary>
			/// Column VatSum is of type "Money of length 21 of type Decimal" - Tax Amount
			/// </summary>
			[ColumnAttribute("VatSum", false, true, OdbcType.Decimal, 21, true, null, "Tax Amount", null, 70, false)]
			public ValueColumn<Decimal> VatSum { get { return _vatSum; } set { UpdateColumn<Decimal>(ref _vatSum, value); } }
			/// <summary>
			/// Binds every backing field to its Column metadata, so this has to run before any
			/// property, key or interface accessor touches a field. Each new column needs a
			/// matching SetColumn line here.
			/// </summary>
			public OPDFRow()
			{
				ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
				SetColumn<String>(ref _cardCode, columns[OPDF.CardCode]);
				SetColumn<Int32>(ref _cntctCode, columns[OPDF.CntctCode]);
				SetColumn<DateTime>(ref _docDate, columns[OPDF.DocDate]);
				SetColumn<Int32>(ref _docEntry, columns[OPDF.DocEntry]);
				SetColumn<Int32>(ref _docNum, columns[OPDF.DocNum]);
				SetColumn<Int32>(ref _draftKey, columns[OPDF.DraftKey]);
				// Keys for the user-defined columns are the property names without the U_ prefix,
				// not OPDF constants. Renaming a property without changing its string here makes
				// the dictionary indexer throw KeyNotFoundException when the row is constructed.
				SetColumn<String>(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
				SetColumn<Int32>(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
				SetColumn<Int32>(ref _cKSDMSID, columns["CKSDMSID"]);
				SetColumn<String>(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
				SetColumn<DateTime>(ref _updateDate, columns[OPDF.UpdateDate]);
				SetColumn<Int32>(ref _updateTS, columns[OPDF.UpdateTS]);
				SetColumn<Decimal>(ref _vatSum, columns[OPDF.VatSum]);
			}
			/// <summary>
			/// Every backing field must appear here and in GetColumnValues. A column left out of
			/// either method is silently skipped when values are loaded or written back.
			/// </summary>
			internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
			{
				UpdateColumnFromValues<String>(ref _cardCode, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _cntctCode, values, valuesAreDbValues);
				UpdateColumnFromValues<DateTime>(ref _docDate, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _docEntry, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _docNum, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _draftKey, values, valuesAreDbValues);
				UpdateColumnFromValues<String>(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _cKSDMSFILEID, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _cKSDMSID, values, valuesAreDbValues);
				UpdateColumnFromValues<String>(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
				UpdateColumnFromValues<DateTime>(ref _updateDate, values, valuesAreDbValues);
				UpdateColumnFromValues<Int32>(ref _updateTS, values, valuesAreDbValues);
				UpdateColumnFromValues<Decimal>(ref _vatSum, values, valuesAreDbValues);
			}
			internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
			{
				// A new dictionary is built on every call, so callers can change it without
				// affecting the row.
				Dictionary<string, (Column column, object value)> dictionary = new Dictionary<string, (Column column, object value)>();
				AddColumnToDictionary<String>(ref _cardCode, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _cntctCode, dictionary, valuesAreDbValues);
				AddColumnToDictionary<DateTime>(ref _docDate, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _docEntry, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _docNum, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _draftKey, dictionary, valuesAreDbValues);
				AddColumnToDictionary<String>(ref _qualaRo_BarcodeID, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _cKSDMSFILEID, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _cKSDMSID, dictionary, valuesAreDbValues);
				AddColumnToDictionary<String>(ref _cKSDMSPRINTGUID, dictionary, valuesAreDbValues);
				AddColumnToDictionary<DateTime>(ref _updateDate, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Int32>(ref _updateTS, dictionary, valuesAreDbValues);
				AddColumnToDictionary<Decimal>(ref _vatSum, dictionary, valuesAreDbValues);
				return dictionary;
			}
			public OPDFRow Clone()
			{
				// Typed wrapper, so callers get an OPDFRow back without casting.
				return Clone<OPDFRow>(this);
			}
			public override string[] GetPrimaryKeyColumns()
			{
				// DocEntry alone identifies the row. DocNum and DraftKey are ordinary columns here
				// and take no part in the key.
				return new[] { OPDF.DocEntry };
			}
			public override string[] GetPrimaryKeys()
			{
				// Returns one element in the same order as GetPrimaryKeyColumns, so callers can
				// pair names and values by index.
				return new[] { _docEntry.Value.ToString() };
			}
			public override Result SetPrimaryKeys(params string[] keys)
			{
				// A null array or any count other than one is rejected, matching
				// GetPrimaryKeyCount.
				if (keys is null || keys.Length != 1)
				{
					return Result.Fail("Invalid set of keys");
				}
				try
				{
					// The key arrives as text and goes into an Int32 column. Any exception raised
					// while setting it is caught below and returned as a failed Result, so callers
					// must check the Result rather than rely on an exception.
					UpdateColumn<Int32>(ref _docEntry, (object)keys[0], false);
				}
				catch (Exception ex)
				{
					return ex.AsResult("Unable to set all keys");
				}
				return Result.SuccessResult;
			}
			public override int GetPrimaryKeyCount()
			{
				return 1;
			}
			//IContactColumn methods
			public string GetContactColumn()
			{
				return OPDF.CntctCode;
			}
			public int GetContact()
			{
				return _cntctCode.Value;
			}
			public void SetContact(int contact)
			{
				// The interface setters pass false as the last UpdateColumn argument, the same as
				// SetPrimaryKeys, unlike the property setters.
				UpdateColumn<Int32>(ref _cntctCode, (object)contact, false);
			}
			//ICustomerColumn methods
			public string GetCustomerColumn()
			{
				return OPDF.CardCode;
			}
			public string GetCustomer()
			{
				return _cardCode.Value;
			}
			public void SetCustomer(string customer)
			{
				UpdateColumn<String>(ref _cardCode, (object)customer, false);
			}
			//IDateColumn methods
			public string GetDateColumn()
			{
				return OPDF.DocDate;
			}
			public DateTime GetDate()
			{
				return _docDate.Value;
			}
			public void SetDate(DateTime date)
			{
				UpdateColumn<DateTime>(ref _docDate, (object)date, false);
			}
			//IDocNumColumn methods
			public string GetDocNumColumn()
			{
				return OPDF.DocNum;
			}
			public string GetDocNum()
			{
				// Formats the Int32 value as text so it fits the string-based IDocNumColumn
				// contract. SetDocNum takes that same text back.
				return _docNum.Value.ToString();
			}
			public void SetDocNum(string docNum)
			{
				// The interface carries DocNum as text while the column is Int32. Converting the
				// string back into a number is left to UpdateColumn.
				UpdateColumn<Int32>(ref _docNum, (object)docNum, false);
			}
			//IDraftKeyColumn methods
			public string GetDraftKeyColumn()
			{
				return OPDF.DraftKey;
			}
			public int GetDraftKey()
			{
				return _draftKey.Value;
			}
			public void SetDraftKey(int draftKey)
			{
				UpdateColumn<Int32>(ref _draftKey, (object)draftKey, false);
			}
			//IUpdateDateColumn methods
			public string GetUpdateDateColumn()
			{
				return OPDF.UpdateDate;
			}
			public DateTime GetUpdateDate()
			{
				return _updateDate.Value;
			}
			public void SetUpdateDate(DateTime updateDate)
			{
				UpdateColumn<DateTime>(ref _updateDate, (object)updateDate, false);
			}
			//IUpdateTimeColumn methods
			public string GetUpdateTimeColumn()
			{
				// IUpdateTimeColumn maps to the UpdateTS column, which holds the update time as an
				// Int32 rather than a DateTime.
				return OPDF.UpdateTS;
			}
			public int GetUpdateTime()
			{
				return _updateTS.Value;
			}
			public void SetUpdateTime(int updateTime)
			{
				UpdateColumn<Int32>(ref _updateTS, (object)updateTime, false);
			}
			//IVatColumn methods
			public string GetVatColumn()
			{
				return OPDF.VatSum;
			}
			public decimal GetVat()
			{
				return _vatSum.Value;
			}
			public void SetVat(decimal vat)
			{
				UpdateColumn<Decimal>(ref _vatSum, (object)vat, false);
			}
		}
	}
}
#pragma warning restore CS1591
