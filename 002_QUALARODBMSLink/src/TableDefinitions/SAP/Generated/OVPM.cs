/*
 * Maps one outgoing-payment row onto fourteen typed column fields, with DocEntry as the single
 * primary key. As in the other row types, the constructor binds each field to its column object,
 * UpdateColumnValues loads the fields from a dictionary, and GetColumnValues exports them in the
 * same order. The row also implements nine column interfaces, so general code can read and write
 * the contact, customer, date, document number, draft key, reference, update date, update time and
 * tax amount without knowing this table. Each interface gives a column-name getter, a value getter
 * and a setter that all work on the same field.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Describes the OVPM table
	/// </summary>
	public abstract class OVPM : TableDefinitionBase
	{
		/*--------------------------------------------------------------------------------------------
		 * Members
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "OVPM";

		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
		/// <summary>
		/// CardCode
		/// </summary>
		public const string CardCode = "CardCode";
		/// <summary>
		/// CntctCode
		/// </summary>
		public const string CntctCode = "CntctCode";
		/// <summary>
		/// CounterRef
		/// </summary>
		public const string CounterRef = "CounterRef";
		/// <summary>
		/// DocEntry
		/// </summary>
		public const string DocEntry = "DocEntry";
		/// <summary>
		/// DocNum
		/// </summary>
		public const string DocNum = "DocNum";
		/// <summary>
		/// DraftKey
		/// </summary>
		public const string DraftKey = "DraftKey";
		/// <summary>
		/// TaxDate
		/// </summary>
		public const string TaxDate = "TaxDate";
		/// <summary>
		/// U_QUALARO_BarcodeID
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// U_CKSDMSFILEID
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// U_CKSDMSID
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// U_CKSDMSPRINTGUID
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		/// <summary>
		/// UpdateDate
		/// </summary>
		public const string UpdateDate = "UpdateDate";
		/// <summary>
		/// UpdateTS
		/// </summary>
		public const string UpdateTS = "UpdateTS";
		/// <summary>
		/// VatSum
		/// </summary>
		public const string VatSum = "VatSum";
	}

	/// <summary>
	/// The caption names the table "Ausgangszahlung / Outgoing Payments". Each listed interface is
	/// implemented by a Get…Column, Get… and Set… trio further down.
	/// </summary>
	[Table(OVPM.TableName, "Ausgangszahlung / Outgoing Payments (oVendorPayments)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OVPMRow : OVPM,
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
		/*--------------------------------------------------------------------------------------------
		 * Columns
		 *--------------------------------------------------------------------------------------------*/
#pragma warning disable 169
		private ValueColumn<string> _cardCode;
		/// <summary>
		/// Contact person number, exposed through IContactColumn.
		/// </summary>
		private ValueColumn<int> _cntctCode;
		/// <summary>
		/// Counter reference, limited to 8 characters. It serves as the row's reference for
		/// IReferenceColumn.
		/// </summary>
		private ValueColumn<string> _counterRef;
		/// <summary>
		/// Internal number and the only primary key. DocNum, the document number, is a separate
		/// non-key column.
		/// </summary>
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _docNum;
		/// <summary>
		/// Payment draft ID, exposed through IDraftKeyColumn.
		/// </summary>
		private ValueColumn<int> _draftKey;
		/// <summary>
		/// TaxDate, captioned "Document Date", is the date that IDateColumn reads and writes.
		/// </summary>
		private ValueColumn<DateTime> _taxDate;
		/// <summary>
		/// The four fields from here are custom columns whose database names start with "U_".
		/// </summary>
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		/// <summary>
		/// Stored as an int. It backs the IUpdateTimeColumn getter and setter.
		/// </summary>
		private ValueColumn<int> _updateTS;
		/// <summary>
		/// Tax amount held as a decimal. It is what IVatColumn returns.
		/// </summary>
		private ValueColumn<decimal> _vatSum;
#pragma warning restore 169

		/// <summary>
		/// CardCode
		/// </summary>
		[Column(OVPM.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 8, false)]
		public ValueColumn<string> CardCode { get => _cardCode; set => UpdateColumn(ref _cardCode, value); }
		/// <summary>
		/// CntctCode
		/// </summary>
		[Column(OVPM.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 47, false)]
		public ValueColumn<int> CntctCode { get => _cntctCode; set => UpdateColumn(ref _cntctCode, value); }
		/// <summary>
		/// CounterRef
		/// </summary>
		[Column(OVPM.CounterRef, false, true, OdbcType.NVarChar, 8, true, null, "Counter Reference", null, 38, false)]
		public ValueColumn<string> CounterRef { get => _counterRef; set => UpdateColumn(ref _counterRef, value); }
		/// <summary>
		/// DocEntry
		/// </summary>
		[Column(OVPM.DocEntry, true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
		public ValueColumn<int> DocEntry { get => _docEntry; set => UpdateColumn(ref _docEntry, value); }
		/// <summary>
		/// DocNum
		/// </summary>
		[Column(OVPM.DocNum, false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
		public ValueColumn<int> DocNum { get => _docNum; set => UpdateColumn(ref _docNum, value); }
		/// <summary>
		/// DraftKey
		/// </summary>
		[Column(OVPM.DraftKey, false, true, OdbcType.Int, 4, true, null, "Payment Draft Internal ID", null, 169, false)]
		public ValueColumn<int> DraftKey { get => _draftKey; set => UpdateColumn(ref _draftKey, value); }
		/// <summary>
		/// TaxDate
		/// </summary>
		[Column(OVPM.TaxDate, false, true, OdbcType.DateTime, 16, true, null, "Document Date", null, 60, false)]
		public ValueColumn<DateTime> TaxDate { get => _taxDate; set => UpdateColumn(ref _taxDate, value); }
		/// <summary>
		/// U_QUALARO_BarcodeID
		/// </summary>
		[Column(OVPM.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 184, false)]
		public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }
		/// <summary>
		/// U_CKSDMSFILEID
		/// </summary>
		[Column(OVPM.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 182, false)]
		public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }
		/// <summary>
		/// U_CKSDMSID
		/// </summary>
		[Column(OVPM.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 181, false)]
		public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }
		/// <summary>
		/// U_CKSDMSPRINTGUID
		/// </summary>
		[Column(OVPM.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 183, false)]
		public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }
		/// <summary>
		/// UpdateDate
		/// </summary>
		[Column(OVPM.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 57, false)]
		public ValueColumn<DateTime> UpdateDate { get => _updateDate; set => UpdateColumn(ref _updateDate, value); }
		/// <summary>
		/// UpdateTS
		/// </summary>
		[Column(OVPM.UpdateTS, false, true, OdbcType.Int, 4, true, null, "UpdateTS", null, 176, false)]
		public ValueColumn<int> UpdateTS { get => _updateTS; set => UpdateColumn(ref _updateTS, value); }
		/// <summary>
		/// VatSum
		/// </summary>
		[Column(OVPM.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Tax Amount", null, 70, false)]
		public ValueColumn<decimal> VatSum { get => _vatSum; set => UpdateColumn(ref _vatSum, value); }

		/*--------------------------------------------------------------------------------------------
		 * Methods
		 *--------------------------------------------------------------------------------------------*/

		public OVPMRow() : base()
		{
			// Standard columns are looked up through OVPM constants. The four custom ones use
			// literal keys without the "U_" prefix, matching their property names.
			var columns = GetPropertyColumns();
			SetColumn(ref _cardCode, columns[OVPM.CardCode]);
			SetColumn(ref _cntctCode, columns[OVPM.CntctCode]);
			SetColumn(ref _counterRef, columns[OVPM.CounterRef]);
			SetColumn(ref _docEntry, columns[OVPM.DocEntry]);
			SetColumn(ref _docNum, columns[OVPM.DocNum]);
			SetColumn(ref _draftKey, columns[OVPM.DraftKey]);
			SetColumn(ref _taxDate, columns[OVPM.TaxDate]);
			// Uses "QUALARO_BarcodeID", not OVPM.QUALARO_BarcodeID, whose value is
			// "U_QUALARO_BarcodeID".
			SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
			SetColumn(ref _updateDate, columns[OVPM.UpdateDate]);
			SetColumn(ref _updateTS, columns[OVPM.UpdateTS]);
			SetColumn(ref _vatSum, columns[OVPM.VatSum]);
		}

		/// <summary>
		/// Refreshes all fourteen fields from the dictionary in declaration order, passing
		/// valuesAreDbValues through.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _counterRef, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _taxDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
		}

		/// <summary>
		/// Creates a fresh dictionary each time, filled in the same order as the field
		/// declarations.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _cardCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cntctCode, values, valuesAreDbValues);
			AddColumnToDictionary(ref _counterRef, values, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, values, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, values, valuesAreDbValues);
			AddColumnToDictionary(ref _taxDate, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
			AddColumnToDictionary(ref _updateTS, values, valuesAreDbValues);
			AddColumnToDictionary(ref _vatSum, values, valuesAreDbValues);
			return values;
		}

		/// <summary>
		/// Performs a 'deep' (as much as possible) clone of the row. All columns values are cloned.
		/// The primary key column(s) are set to the default column value(s). The cloned row is NOT
		/// attached to a table and therefore will need to be added to a table (AddRow) to function.
		/// </summary>
		/// <returns>A clone of this row</returns>
		public OVPMRow Clone() => Clone<OVPMRow>(this);

		/// <summary>
		/// Only DocEntry identifies the row. DocNum is a separate column and is not part of the
		/// key.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() => new string[] { OVPM.DocEntry };

		/// <summary>
		/// Gives the key as text; for example, DocEntry 381 becomes { "381" }.
		/// </summary>
		public override string[] GetPrimaryKeys() => new string[] { _docEntry.Value.ToString() };

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Null or any key count other than one returns "Invalid set of keys" before DocEntry
			// is touched.
			if (keys is null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				// The key text goes to an int column. Any exception raised while applying it is
				// returned as a failed Result.
				UpdateColumn(ref _docEntry, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount() => 1;

		/// <summary>
		/// Each interface column getter returns the column-name constant, here "CntctCode", so
		/// callers can refer to the column by name.
		/// </summary>
		public string GetContactColumn() => OVPM.CntctCode;

		/// <summary>
		/// Reads Value directly. The field must already be bound, which the constructor does.
		/// </summary>
		public int GetContact() => _cntctCode.Value;

		public void SetContact(int contact)
		{
			UpdateColumn(ref _cntctCode, contact, false);
		}

		/// <summary>
		/// The customer interface is backed by CardCode.
		/// </summary>
		public string GetCustomerColumn() => OVPM.CardCode;

		public string GetCustomer() => _cardCode.Value;

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref _cardCode, customer, false);
		}

		/// <summary>
		/// The date interface uses TaxDate rather than UpdateDate, which has its own interface
		/// below.
		/// </summary>
		public string GetDateColumn() => OVPM.TaxDate;

		public DateTime GetDate() => _taxDate.Value;

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref _taxDate, date, false);
		}

		public string GetDocNumColumn() => OVPM.DocNum;

		/// <summary>
		/// DocNum is an int exposed as text; for example, 1042 is returned as "1042".
		/// </summary>
		public string GetDocNum() => _docNum.Value.ToString();

		public void SetDocNum(string docNum)
		{
			// The setter takes text for an int column, leaving the conversion to UpdateColumn.
			UpdateColumn(ref _docNum, docNum, false);
		}

		public string GetDraftKeyColumn() => OVPM.DraftKey;

		public int GetDraftKey() => _draftKey.Value;

		public void SetDraftKey(int draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey, false);
		}

		/// <summary>
		/// The reference interface is backed by CounterRef.
		/// </summary>
		public string GetReferenceColumn() => OVPM.CounterRef;

		public string GetReference() => _counterRef.Value;

		public void SetReference(string reference)
		{
			UpdateColumn(ref _counterRef, reference, false);
		}

		/// <summary>
		/// UpdateDate has its own interface, separate from the TaxDate used by IDateColumn.
		/// </summary>
		public string GetUpdateDateColumn() => OVPM.UpdateDate;

		public DateTime GetUpdateDate() => _updateDate.Value;

		public void SetUpdateDate(DateTime updateDate)
		{
			UpdateColumn(ref _updateDate, updateDate, false);
		}

		/// <summary>
		/// The update-time interface points at UpdateTS, an int column.
		/// </summary>
		public string GetUpdateTimeColumn() => OVPM.UpdateTS;

		public int GetUpdateTime() => _updateTS.Value;

		public void SetUpdateTime(int updateTime)
		{
			UpdateColumn(ref _updateTS, updateTime, false);
		}

		/// <summary>
		/// The tax interface is backed by the decimal column VatSum.
		/// </summary>
		public string GetVatColumn() => OVPM.VatSum;

		public decimal GetVat() => _vatSum.Value;

		/// <summary>
		/// The decimal goes straight to VatSum with the same false flag used by the other interface
		/// setters.
		/// </summary>
		public void SetVat(decimal vat)
		{
			UpdateColumn(ref _vatSum, vat, false);
		}
	}
}
