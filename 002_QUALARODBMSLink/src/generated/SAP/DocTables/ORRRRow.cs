/*
 * Maps one ORRR return-request row to typed ValueColumn fields, one per database column, each
 * behind a property whose setter goes through UpdateColumn. The constructor binds every field to
 * its column definition. UpdateColumnValues and GetColumnValues walk the same fields in the same
 * order to load values from a dictionary or export them into one. A new column therefore needs a
 * field, a property and a line in all three places. DocEntry alone is the primary key and is
 * exchanged as strings, and the interface methods let generic document code reach contact,
 * customer, date, number, draft, reference, update and tax values without knowing this table's
 * column names.
 */
#nullable enable

using System;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Declares ORRR as selectable and updatable but not insertable or deletable, with generated
	/// primary keys and modification limited to columns; this class itself holds no insert or
	/// delete logic.
	/// </summary>
	[Table("ORRR", "Retourenanfrage / Return Request (oReturnRequest)", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, autoGeneratePrimaryKeys: true, Table.ModificationPermission.ColumnsOnly)]
	public class ORRRRow:ORRR, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
	{
		#pragma warning disable IDE1006 // Naming Styles
		#pragma warning disable IDE0054 // Use compound assignment
#pragma warning restore CS8632

		/// <summary>
		/// The field, not the property, is what the constructor binds and what the ColumnValues
		/// methods pass by reference, so the fields carry the row's state.
		/// </summary>
		private ValueColumn<string> _cardCode;
		private ValueColumn<int> _cntctCode;
		private ValueColumn<string> _docCur;
		private ValueColumn<DateTime> _docDate;
		private ValueColumn<int> _docEntry;
		private ValueColumn<int> _docNum;
		private ValueColumn<decimal> _docRate;
		private ValueColumn<decimal> _docTotal;
		private ValueColumn<int> _draftKey;
		private ValueColumn<string> _numAtCard;
		private ValueColumn<int> _ownerCode;
		private ValueColumn<string> _qualaRo_AdcSearch1;
		private ValueColumn<string> _qualaRo_AdcSearch2;
		private ValueColumn<string> _qualaRo_AdrDocRef;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<ORRR.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _updateTS;
		private ValueColumn<decimal> _vatSum;

		#pragma warning restore IDE1006 // Naming Styles
		#pragma warning restore IDE0054 // Use compound assignment

		/// <summary>
		/// Columns flagged readOnly: true (CardCode, CntctCode, DocDate, DocEntry, DocNum,
		/// NumAtCard, UpdateDate, UpdateTS, VatSum) are declared not writable; DocCur, DocRate,
		/// DocTotal, DraftKey, OwnerCode and the U_ columns are declared writable.
		/// </summary>
		[Column(ORRR.CardCode, isPrimary: false, canBeNull: true, OdbcType.NVarChar, 15, readOnly: true, description: "Customer/Vendor Code", weight: 12, unique: false)]
		public ValueColumn<string> CardCode { get => _cardCode; set => UpdateColumn(ref _cardCode, value); }

		[Column(ORRR.CntctCode, isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: true, description: "Contact Person", weight: 51, unique: false)]
		public ValueColumn<int> CntctCode { get => _cntctCode; set => UpdateColumn(ref _cntctCode, value); }

		/// <summary>
		/// DocCur is one of four columns declared both non-null and writable, next to DocRate,
		/// DocTotal and U_QUALARO_Send_eINV, and it is limited to three characters.
		/// </summary>
		[Column(ORRR.DocCur, isPrimary: false, canBeNull: false, OdbcType.NVarChar, 3, readOnly: false, description: "Document Currency", weight: 22, unique: false)]
		public ValueColumn<string> DocCur { get => _docCur; set => UpdateColumn(ref _docCur, value); }

		[Column(ORRR.DocDate, isPrimary: false, canBeNull: true, OdbcType.DateTime, 16, readOnly: true, description: "Posting Date", weight: 10, unique: false)]
		public ValueColumn<DateTime> DocDate { get => _docDate; set => UpdateColumn(ref _docDate, value); }

		/// <summary>
		/// DocEntry is the only column flagged isPrimary, and it is the one GetPrimaryKeys and
		/// SetPrimaryKeys read and write.
		/// </summary>
		[Column(ORRR.DocEntry, isPrimary: true, canBeNull: false, OdbcType.Int, 4, readOnly: true, description: "Internal Number", weight: 0, unique: false)]
		public ValueColumn<int> DocEntry { get => _docEntry; set => UpdateColumn(ref _docEntry, value); }

		[Column(ORRR.DocNum, isPrimary: false, canBeNull: false, OdbcType.Int, 4, readOnly: true, description: "Document Number", weight: 1, unique: false)]
		public ValueColumn<int> DocNum { get => _docNum; set => UpdateColumn(ref _docNum, value); }

		[Column(ORRR.DocRate, isPrimary: false, canBeNull: false, OdbcType.Decimal, 21, readOnly: false, description: "Document Rate", weight: 23, unique: false)]
		public ValueColumn<decimal> DocRate { get => _docRate; set => UpdateColumn(ref _docRate, value); }

		[Column(ORRR.DocTotal, isPrimary: false, canBeNull: false, OdbcType.Decimal, 21, readOnly: false, description: "Document Total", weight: 24, unique: false)]
		public ValueColumn<decimal> DocTotal { get => _docTotal; set => UpdateColumn(ref _docTotal, value); }

		/// <summary>
		/// The name here is the literal "draftKey" instead of an ORRR constant, and the attribute
		/// declares "-1" as the default value.
		/// </summary>
		[Column(name: "draftKey", isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, defaultValue: "-1", description: "Document Draft Internal ID", weight: 83, unique: false)]
		public ValueColumn<int> DraftKey { get => _draftKey; set => UpdateColumn(ref _draftKey, value); }

		[Column(ORRR.NumAtCard, isPrimary: false, canBeNull: true, OdbcType.NVarChar, 100, readOnly: true, description: "BP Reference No.", weight: 15, unique: false)]
		public ValueColumn<string> NumAtCard { get => _numAtCard; set => UpdateColumn(ref _numAtCard, value); }

		[Column(ORRR.OwnerCode, isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, description: "Document Owner", weight: 211, unique: false)]
		public ValueColumn<int> OwnerCode { get => _ownerCode; set => UpdateColumn(ref _ownerCode, value); }

		/// <summary>
		/// Each U_ column gets its name from a literal string and carries b1MetaData, unlike the
		/// standard columns above, whose names come from ORRR constants.
		/// </summary>
		[Column(name: "U_QUALARO_AdcSearch1", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 254, readOnly: false, description: "Adc Search Field 1", b1MetaData: "0;0;254", weight: 430, unique: false)]
		public ValueColumn<string> QUALARO_AdcSearch1 { get => _qualaRo_AdcSearch1; set => UpdateColumn(ref _qualaRo_AdcSearch1, value); }

		[Column(name: "U_QUALARO_AdcSearch2", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 254, readOnly: false, description: "Adc Search Field 2", b1MetaData: "0;0;254", weight: 431, unique: false)]
		public ValueColumn<string> QUALARO_AdcSearch2 { get => _qualaRo_AdcSearch2; set => UpdateColumn(ref _qualaRo_AdcSearch2, value); }

		[Column(name: "U_QUALARO_AdrDocRef", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 100, readOnly: false, description: "QUALARO.DMS Adr Reference", b1MetaData: "0;0;100", weight: 412, unique: false)]
		public ValueColumn<string> QUALARO_AdrDocRef { get => _qualaRo_AdrDocRef; set => UpdateColumn(ref _qualaRo_AdrDocRef, value); }

		[Column(name: "U_QUALARO_BarcodeID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 50, readOnly: false, description: "QUALARO.DMS Barcode Id", b1MetaData: "0;0;50", weight: 413, unique: false)]
		public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }

		/// <summary>
		/// Each ValidValue pairs a single-letter code, which fits the one-character NVarChar
		/// column, with a QUALARO_Send_eINVs member, so a stored "G" stands for Yes_GenerateNew;
		/// the declared default "B" matches BPDefault.
		/// </summary>
		[ValidValue("B", "BP Default", ORRR.QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", ORRR.QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", ORRR.QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", ORRR.QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", ORRR.QUALARO_Send_eINVs.Yes)]
		[Column(name: "U_QUALARO_Send_eINV", isPrimary: false, canBeNull: false, OdbcType.NVarChar, 1, readOnly: false, defaultValue: "B", description: "QUALARO.DMS Send eINVOICE", b1MetaData: "0;0;1", weight: 432, unique: false)]
		public ValueColumn<ORRR.QUALARO_Send_eINVs> QUALARO_Send_eINV { get => _qualaRo_Send_eINV; set => UpdateColumn(ref _qualaRo_Send_eINV, value); }

		/// <summary>
		/// The CKSDMS columns are int except CKSDMSPRINTGUID, which holds 36 characters, the length
		/// of a hyphenated GUID string.
		/// </summary>
		[Column(name: "U_CKSDMSFILEID", isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, description: "QUALARO.DMS File Id", b1MetaData: "2;0;11", weight: 410, unique: false)]
		public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }

		[Column(name: "U_CKSDMSID", isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, description: "QUALARO.DMS Id", b1MetaData: "2;0;11", weight: 409, unique: false)]
		public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }

		[Column(name: "U_CKSDMSPRINTGUID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 36, readOnly: false, description: "QUALARO.DMS Print GUID", b1MetaData: "0;0;36", weight: 411, unique: false)]
		public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }

		/// <summary>
		/// UpdateDate and UpdateTS back the IUpdateDateColumn and IUpdateTimeColumn members further
		/// down.
		/// </summary>
		[Column(ORRR.UpdateDate, isPrimary: false, canBeNull: true, OdbcType.DateTime, 16, readOnly: true, description: "Date of Update", weight: 62, unique: false)]
		public ValueColumn<DateTime> UpdateDate { get => _updateDate; set => UpdateColumn(ref _updateDate, value); }

		[Column(ORRR.UpdateTS, isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: true, description: "Update Full Time", weight: 321, unique: false)]
		public ValueColumn<int> UpdateTS { get => _updateTS; set => UpdateColumn(ref _updateTS, value); }

		[Column(ORRR.VatSum, isPrimary: false, canBeNull: true, OdbcType.Decimal, 21, readOnly: true, description: "Total Tax", weight: 17, unique: false)]
		public ValueColumn<decimal> VatSum { get => _vatSum; set => UpdateColumn(ref _vatSum, value); }


		/// <summary>
		/// Binds each field to its definition. Any field missing from UpdateColumnValues or
		/// GetColumnValues below is skipped by that method, so the three lists must stay in step.
		/// </summary>
		public ORRRRow()
		{
			// The definitions are fetched once and then indexed by key for all 22 fields.
			var columnDefs = base.GetPropertyColumns();

			// These keys come from ORRR constants; fields without such a constant use a literal
			// key further down.
			this.SetColumn(ref _cardCode, columnDefs[ORRR.CardCode]);
			this.SetColumn(ref _cntctCode, columnDefs[ORRR.CntctCode]);
			this.SetColumn(ref _docCur, columnDefs[ORRR.DocCur]);
			this.SetColumn(ref _docDate, columnDefs[ORRR.DocDate]);
			this.SetColumn(ref _docEntry, columnDefs[ORRR.DocEntry]);
			this.SetColumn(ref _docNum, columnDefs[ORRR.DocNum]);
			this.SetColumn(ref _docRate, columnDefs[ORRR.DocRate]);
			this.SetColumn(ref _docTotal, columnDefs[ORRR.DocTotal]);
			// This field is looked up by its property name "DraftKey", not by the column name
			// "draftKey" given in its attribute; the U_ fields below are likewise keyed by
			// property names such as "QUALARO_AdcSearch1".
			this.SetColumn(ref _draftKey, columnDefs["DraftKey"]);
			this.SetColumn(ref _numAtCard, columnDefs[ORRR.NumAtCard]);
			this.SetColumn(ref _ownerCode, columnDefs[ORRR.OwnerCode]);
			this.SetColumn(ref _qualaRo_AdcSearch1, columnDefs["QUALARO_AdcSearch1"]);
			this.SetColumn(ref _qualaRo_AdcSearch2, columnDefs["QUALARO_AdcSearch2"]);
			this.SetColumn(ref _qualaRo_AdrDocRef, columnDefs["QUALARO_AdrDocRef"]);
			this.SetColumn(ref _qualaRo_BarcodeID, columnDefs["QUALARO_BarcodeID"]);
			this.SetColumn(ref _qualaRo_Send_eINV, columnDefs["QUALARO_Send_eINV"]);
			this.SetColumn(ref _cKSDMSFILEID, columnDefs["CKSDMSFILEID"]);
			this.SetColumn(ref _cKSDMSID, columnDefs["CKSDMSID"]);
			this.SetColumn(ref _cKSDMSPRINTGUID, columnDefs["CKSDMSPRINTGUID"]);
			this.SetColumn(ref _updateDate, columnDefs[ORRR.UpdateDate]);
			this.SetColumn(ref _updateTS, columnDefs[ORRR.UpdateTS]);
			this.SetColumn(ref _vatSum, columnDefs[ORRR.VatSum]);
		}

		#region ColumnValues handling
		/// <summary>
		/// Loads incoming values by handing every field, by reference, to UpdateColumnFromValues
		/// together with the same dictionary.
		/// </summary>
		internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object?> values, bool valuesAreDbValues)
		{
			// valuesAreDbValues goes unchanged to each call, so all columns in one call are read
			// in the same form.
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docCur, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docRate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docTotal, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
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
		#endregion

		#region GetColumnValues implementation
		/// <summary>
		/// Builds a new dictionary on every call, filled by one AddColumnToDictionary per field in
		/// constructor order, so callers do not share a dictionary between calls.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new System.Collections.Generic.Dictionary<string, (Column Column, object? Value)>();

			AddColumnToDictionary(ref _cardCode, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cntctCode, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docCur, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docDate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docEntry, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docRate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docTotal, result, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, result, valuesAreDbValues);
			AddColumnToDictionary(ref _numAtCard, result, valuesAreDbValues);
			AddColumnToDictionary(ref _ownerCode, result, valuesAreDbValues);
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
		#endregion

		#region Clone implementation
		/// <summary>
		/// Delegates to the generic TableDefinitionBase.Clone typed as ORRRRow, so the caller gets
		/// the concrete row type without a cast.
		/// </summary>
		public ORRRRow Clone() => TableDefinitionBase.Clone<ORRRRow>(this);
		#endregion

		#region GetPrimaryColumns/GetPrimaryKeyCount/GetPrimaryKeys/SetPrimaryKeys implementation

		/// <summary>
		/// The one name returned here lines up position for position with the one value from
		/// GetPrimaryKeys; each call allocates a new array.
		/// </summary>
		public override string[] GetPrimaryKeyColumns() => new[] {  ORRR.DocEntry };

		/// <summary>
		/// Formats the current DocEntry as text, e.g. DocEntry 42 gives ["42"]; the ! only silences
		/// the nullable warning and adds no runtime check.
		/// </summary>
		public override string[] GetPrimaryKeys() => new[] { _docEntry!.Value.ToString() };

		/// <summary>
		/// Takes exactly one string key for DocEntry and reports problems as a Result instead of
		/// throwing.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) 
		{
			// A null array or any count other than one fails before DocEntry is touched: a call
			// with no arguments yields an empty params array (length 0), and ("1", "2") has length
			// 2.
			if(keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// The string goes to UpdateColumn for an int column, and any exception from that
				// call is turned into a failed Result below.
				UpdateColumn(ref _docEntry, keys[0]);
			}
			catch (Exception ex)
			{
				// The caught exception is wrapped with the message "Unable to set all keys" and
				// returned as the failure.
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Fixed at one, the single DocEntry key.
		/// </summary>
		public override int GetPrimaryKeyCount() => 1;

		#endregion

		#region Interface methods

		/// <summary>
		/// The interface members map generic roles onto this table: contact is CntctCode, customer
		/// CardCode, date DocDate, reference NumAtCard, update time UpdateTS and VAT VatSum.
		/// </summary>
		public string? GetContactColumn() => ORRR.CntctCode;

		/// <summary>
		/// Like the other getters here, this returns the ValueColumn's Value with ! on the field
		/// and adds no null guard of its own.
		/// </summary>
		public int GetContact() => this._cntctCode!.Value;

		/// <summary>
		/// Every setter here goes through UpdateColumn, including those for columns declared
		/// readOnly; this class checks no readOnly flag itself.
		/// </summary>
		public void SetContact(int contact) => UpdateColumn(ref this._cntctCode, contact);

		public string GetCustomerColumn() => ORRR.CardCode;

		public string GetCustomer() => this._cardCode!.Value;

		public void SetCustomer(string customer) => UpdateColumn(ref this._cardCode, customer);

		public string GetDateColumn() => ORRR.DocDate;

		public global::System.DateTime GetDate() => this._docDate!.Value;

		public void SetDate(global::System.DateTime date) => UpdateColumn(ref this._docDate, date);

		public string GetDocNumColumn() => ORRR.DocNum;

		/// <summary>
		/// DocNum is an int column exposed as a string, e.g. 1005 becomes "1005".
		/// </summary>
		public string GetDocNum() => this._docNum!.Value.ToString();

		/// <summary>
		/// Passes the string straight to UpdateColumn without a try/catch, so, unlike in
		/// SetPrimaryKeys, any exception from that call reaches the caller.
		/// </summary>
		public void SetDocNum(string docNum) => UpdateColumn(ref this._docNum, docNum);

		public string? GetDraftKeyColumn() => ORRR.DraftKey;

		public int GetDraftKey() => this._draftKey!.Value;

		public void SetDraftKey(int draftKey) => UpdateColumn(ref this._draftKey, draftKey);

		public string? GetReferenceColumn() => ORRR.NumAtCard;

		public string? GetReference() => this._numAtCard!.Value;

		public void SetReference(string reference) => UpdateColumn(ref this._numAtCard, reference);

		public string GetUpdateDateColumn() => ORRR.UpdateDate;

		public global::System.DateTime GetUpdateDate() => this._updateDate!.Value;

		public void SetUpdateDate(global::System.DateTime updateDate) => UpdateColumn(ref this._updateDate, updateDate);

		/// <summary>
		/// The update-time role maps to UpdateTS, an int column, and not to the UpdateDate column
		/// above.
		/// </summary>
		public string GetUpdateTimeColumn() => ORRR.UpdateTS;

		public int GetUpdateTime() => this._updateTS!.Value;

		public void SetUpdateTime(int updateTime) => UpdateColumn(ref this._updateTS, updateTime);

		public string? GetVatColumn() => ORRR.VatSum;

		public decimal GetVat() => this._vatSum!.Value;

		public void SetVat(decimal vat) => UpdateColumn(ref this._vatSum, vat);
		#endregion
	}
}
