/*
 * Maps one row of the OPOR purchase-order table onto typed ValueColumn fields, each exposed
 * through a property that carries its column metadata as attributes. The constructor binds every
 * field to the Column descriptor that GetPropertyColumns returns. UpdateColumnValues then fills
 * the fields from a name/value dictionary, and GetColumnValues reads them back out. DocEntry is
 * the sole primary key. The interface methods at the end give shared code a fixed column for
 * contact, customer, date, document number, draft key, reference, update date, update time and
 * VAT. Adding a column means touching the field, the property, the constructor and both dictionary
 * methods, all in the same order.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;

	/// <summary>
	/// The table attribute supplies the table name "OPOR", its display label, several flags and
	/// Table.ModificationPermission.ColumnsOnly as the permission value.
	/// </summary>
	[Table("OPOR", "Bestellung / Purchase Order (oPurchaseOrders)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPORRow : OPOR, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
	{
		/// <summary>
		/// Every property below follows the same pattern. The getter returns the private field. The
		/// setter passes the field by ref to UpdateColumn, so the base class can replace or update
		/// the stored ValueColumn instead of the property assigning it directly.
		/// </summary>
		private ValueColumn<string> _cardCode;
		/// <summary>
		/// Built-in columns take their database name from an OPOR constant, so the attribute and
		/// the constructor lookup share one source for the name.
		/// </summary>
		[Column(OPOR.CardCode, false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12)]
		public ValueColumn<string> CardCode
		{
			get { return this._cardCode; }
			set { this.UpdateColumn(ref this._cardCode, value); }
		}

		private ValueColumn<int> _cntctCode;
		[Column(OPOR.CntctCode, false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51)]
		public ValueColumn<int> CntctCode
		{
			get { return this._cntctCode; }
			set { this.UpdateColumn(ref this._cntctCode, value); }
		}

		private ValueColumn<decimal> _discSumFC;
		[Column(OPOR.DiscSumFC, false, false, OdbcType.Decimal, 21, false, null, "Total Discount (FC)", null, 21)]
		public ValueColumn<decimal> DiscSumFC
		{
			get { return this._discSumFC; }
			set { this.UpdateColumn(ref this._discSumFC, value); }
		}

		private ValueColumn<string> _docCur;
		[Column(OPOR.DocCur, false, false, OdbcType.NVarChar, 3, false, null, "Document Currency", null, 22)]
		public ValueColumn<string> DocCur
		{
			get { return this._docCur; }
			set { this.UpdateColumn(ref this._docCur, value); }
		}

		private ValueColumn<System.DateTime> _docDate;
		[Column(OPOR.DocDate, false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10)]
		public ValueColumn<System.DateTime> DocDate
		{
			get { return this._docDate; }
			set { this.UpdateColumn(ref this._docDate, value); }
		}

		/// <summary>
		/// DocEntry is the only column whose attribute has true in the second position. It is also
		/// the column used by GetPrimaryKeyColumns, GetPrimaryKeys and SetPrimaryKeys.
		/// </summary>
		private ValueColumn<int> _docEntry;
		[Column(OPOR.DocEntry, true, false, OdbcType.Int, 4, true, null, "Numerator", null, 0)]
		public ValueColumn<int> DocEntry
		{
			get { return this._docEntry; }
			set { this.UpdateColumn(ref this._docEntry, value); }
		}

		/// <summary>
		/// DocNum is the only column here whose attribute has an extra trailing true argument. The
		/// IDocNumColumn methods expose it as a string even though it is stored as an int.
		/// </summary>
		private ValueColumn<int> _docNum;
		[Column(OPOR.DocNum, false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true)]
		public ValueColumn<int> DocNum
		{
			get { return this._docNum; }
			set { this.UpdateColumn(ref this._docNum, value); }
		}

		private ValueColumn<decimal> _docRate;
		[Column(OPOR.DocRate, false, false, OdbcType.Decimal, 21, false, null, "Document Rate", null, 23)]
		public ValueColumn<decimal> DocRate
		{
			get { return this._docRate; }
			set { this.UpdateColumn(ref this._docRate, value); }
		}

		private ValueColumn<decimal> _docTotal;
		[Column(OPOR.DocTotal, false, false, OdbcType.Decimal, 21, false, null, "Document Total", null, 24)]
		public ValueColumn<decimal> DocTotal
		{
			get { return this._docTotal; }
			set { this.UpdateColumn(ref this._docTotal, value); }
		}

		private ValueColumn<decimal> _docTotalFC;
		[Column(OPOR.DocTotalFC, false, false, OdbcType.Decimal, 21, false, null, "Document Total in FC", null, 25)]
		public ValueColumn<decimal> DocTotalFC
		{
			get { return this._docTotalFC; }
			set { this.UpdateColumn(ref this._docTotalFC, value); }
		}

		/// <summary>
		/// The attribute names this column with the literal "draftKey", but the constructor looks
		/// it up as "DraftKey". When renaming, keep both spellings consistent with the keys
		/// GetPropertyColumns produces.
		/// </summary>
		private ValueColumn<int> _draftKey;
		[Column("draftKey", false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83)]
		public ValueColumn<int> DraftKey
		{
			get { return this._draftKey; }
			set { this.UpdateColumn(ref this._draftKey, value); }
		}

		private ValueColumn<string> _numAtCard;
		[Column(OPOR.NumAtCard, false, true, OdbcType.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15)]
		public ValueColumn<string> NumAtCard
		{
			get { return this._numAtCard; }
			set { this.UpdateColumn(ref this._numAtCard, value); }
		}

		private ValueColumn<int> _ownerCode;
		[Column(OPOR.OwnerCode, false, true, OdbcType.Int, 4, false, null, "Document Owner", null, 211)]
		public ValueColumn<int> OwnerCode
		{
			get { return this._ownerCode; }
			set { this.UpdateColumn(ref this._ownerCode, value); }
		}

		private ValueColumn<string> _project;
		[Column(OPOR.Project, false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135)]
		public ValueColumn<string> Project
		{
			get { return this._project; }
			set { this.UpdateColumn(ref this._project, value); }
		}

		/// <summary>
		/// Columns with the U_ prefix are named by string literals and carry an extra descriptor
		/// string that the built-in columns leave null. The constructor finds them under the
		/// property name without the prefix.
		/// </summary>
		private ValueColumn<string> _qualaRo_AdcSearch1;
		[Column("U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430)]
		public ValueColumn<string> QUALARO_AdcSearch1
		{
			get { return this._qualaRo_AdcSearch1; }
			set { this.UpdateColumn(ref this._qualaRo_AdcSearch1, value); }
		}

		private ValueColumn<string> _qualaRo_AdcSearch2;
		[Column("U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431)]
		public ValueColumn<string> QUALARO_AdcSearch2
		{
			get { return this._qualaRo_AdcSearch2; }
			set { this.UpdateColumn(ref this._qualaRo_AdcSearch2, value); }
		}

		private ValueColumn<string> _qualaRo_AdrDocRef;
		[Column("U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412)]
		public ValueColumn<string> QUALARO_AdrDocRef
		{
			get { return this._qualaRo_AdrDocRef; }
			set { this.UpdateColumn(ref this._qualaRo_AdrDocRef, value); }
		}

		private ValueColumn<string> _qualaRo_BarcodeID;
		[Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return this._qualaRo_BarcodeID; }
			set { this.UpdateColumn(ref this._qualaRo_BarcodeID, value); }
		}

		/// <summary>
		/// This column holds an enum, not a raw string. Each ValidValue attribute pairs a
		/// one-character stored code and a label with an enum member, for example "S" with No_Sent.
		/// The "B" in the column attribute is the same code the first ValidValue maps to BPDefault.
		/// A new enum member needs its own ValidValue line, or it has no stored code here.
		/// </summary>
		private ValueColumn<OPOR.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		[Column("U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432)]
		[ValidValue("B", "BP Default", OPOR.QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", OPOR.QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", OPOR.QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", OPOR.QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", OPOR.QUALARO_Send_eINVs.Yes)]
		public ValueColumn<OPOR.QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			get { return this._qualaRo_Send_eINV; }
			set { this.UpdateColumn(ref this._qualaRo_Send_eINV, value); }
		}

		private ValueColumn<int> _cKSDMSFILEID;
		[Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return this._cKSDMSFILEID; }
			set { this.UpdateColumn(ref this._cKSDMSFILEID, value); }
		}

		private ValueColumn<int> _cKSDMSID;
		[Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409)]
		public ValueColumn<int> CKSDMSID
		{
			get { return this._cKSDMSID; }
			set { this.UpdateColumn(ref this._cKSDMSID, value); }
		}

		private ValueColumn<string> _cKSDMSPRINTGUID;
		[Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return this._cKSDMSPRINTGUID; }
			set { this.UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
		}

		private ValueColumn<System.DateTime> _updateDate;
		[Column(OPOR.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62)]
		public ValueColumn<System.DateTime> UpdateDate
		{
			get { return this._updateDate; }
			set { this.UpdateColumn(ref this._updateDate, value); }
		}

		private ValueColumn<int> _updateTS;
		[Column(OPOR.UpdateTS, false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321)]
		public ValueColumn<int> UpdateTS
		{
			get { return this._updateTS; }
			set { this.UpdateColumn(ref this._updateTS, value); }
		}

		/// <summary>
		/// VatSum is the column behind the IVatColumn methods. VatSumFC below is reachable only
		/// through its property.
		/// </summary>
		private ValueColumn<decimal> _vatSum;
		[Column(OPOR.VatSum, false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17)]
		public ValueColumn<decimal> VatSum
		{
			get { return this._vatSum; }
			set { this.UpdateColumn(ref this._vatSum, value); }
		}

		private ValueColumn<decimal> _vatSumFC;
		[Column(OPOR.VatSumFC, false, false, OdbcType.Decimal, 21, false, null, "Tax Amount (FC)", null, 18)]
		public ValueColumn<decimal> VatSumFC
		{
			get { return this._vatSumFC; }
			set { this.UpdateColumn(ref this._vatSumFC, value); }
		}

		/// <summary>
		/// Binds each field to its Column descriptor before the row is used. Without this call the
		/// fields would not be connected to their metadata for UpdateColumnFromValues and
		/// AddColumnToDictionary.
		/// </summary>
		public OPORRow()
		{
			// The descriptor dictionary is fetched once and then indexed for each field. A key
			// that GetPropertyColumns does not produce makes the ReadOnlyDictionary indexer throw
			// KeyNotFoundException, so a misnamed column fails when the row is constructed.
			ReadOnlyDictionary<string, Column> columns = this.GetPropertyColumns();
			this.SetColumn(ref this._cardCode, columns[OPOR.CardCode]);
			this.SetColumn(ref this._cntctCode, columns[OPOR.CntctCode]);
			this.SetColumn(ref this._discSumFC, columns[OPOR.DiscSumFC]);
			this.SetColumn(ref this._docCur, columns[OPOR.DocCur]);
			this.SetColumn(ref this._docDate, columns[OPOR.DocDate]);
			this.SetColumn(ref this._docEntry, columns[OPOR.DocEntry]);
			this.SetColumn(ref this._docNum, columns[OPOR.DocNum]);
			this.SetColumn(ref this._docRate, columns[OPOR.DocRate]);
			this.SetColumn(ref this._docTotal, columns[OPOR.DocTotal]);
			this.SetColumn(ref this._docTotalFC, columns[OPOR.DocTotalFC]);
			// Lookups for columns without an OPOR constant use the property name as a literal, as
			// on the following lines for the U_ columns.
			this.SetColumn(ref this._draftKey, columns["DraftKey"]);
			this.SetColumn(ref this._numAtCard, columns[OPOR.NumAtCard]);
			this.SetColumn(ref this._ownerCode, columns[OPOR.OwnerCode]);
			this.SetColumn(ref this._project, columns[OPOR.Project]);
			this.SetColumn(ref this._qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
			this.SetColumn(ref this._qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
			this.SetColumn(ref this._qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
			this.SetColumn(ref this._qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			this.SetColumn(ref this._qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
			this.SetColumn(ref this._cKSDMSFILEID, columns["CKSDMSFILEID"]);
			this.SetColumn(ref this._cKSDMSID, columns["CKSDMSID"]);
			this.SetColumn(ref this._cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
			this.SetColumn(ref this._updateDate, columns[OPOR.UpdateDate]);
			this.SetColumn(ref this._updateTS, columns[OPOR.UpdateTS]);
			this.SetColumn(ref this._vatSum, columns[OPOR.VatSum]);
			this.SetColumn(ref this._vatSumFC, columns[OPOR.VatSumFC]);
		}

		/// <summary>
		/// Pushes values from the dictionary into every field, in the same order as the
		/// constructor. The valuesAreDbValues flag is passed through unchanged, so one call handles
		/// either raw database values or already converted ones. What happens to a field whose key
		/// is absent is left to UpdateColumnFromValues.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._cardCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cntctCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._discSumFC, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docCur, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docDate, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docNum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docRate, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docTotal, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docTotalFC, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._draftKey, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._numAtCard, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._ownerCode, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._project, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_AdcSearch1, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_AdcSearch2, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_AdrDocRef, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_Send_eINV, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._updateDate, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._updateTS, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._vatSum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._vatSumFC, values, valuesAreDbValues);
		}

		/// <summary>
		/// Collects every column into a new dictionary of (Column, value) pairs, keyed by name, in
		/// the same order as the constructor. The flag selects the same value form that
		/// UpdateColumnValues accepts, so the result of one can be fed back into the other.
		/// </summary>
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			// A fresh dictionary is built on each call, so callers can modify the result without
			// affecting the row.
			Dictionary<string, ValueTuple<Column, object>> values = new Dictionary<string, (Column, object)>();
			this.AddColumnToDictionary(ref this._cardCode, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cntctCode, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._discSumFC, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docCur, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docDate, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docEntry, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docNum, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docRate, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docTotal, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docTotalFC, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._draftKey, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._numAtCard, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._ownerCode, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._project, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_AdcSearch1, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_AdcSearch2, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_AdrDocRef, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_Send_eINV, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSFILEID, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSID, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._updateDate, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._updateTS, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._vatSum, values, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._vatSumFC, values, valuesAreDbValues);
			return values;
		}

		/// <summary>
		/// Delegates to the generic base-class clone with this type as the type argument, so the
		/// result is typed as OPORRow rather than the base type.
		/// </summary>
		public OPORRow Clone()
		{
			return TableDefinitionBase.Clone<OPORRow>(this);
		}

		/// <summary>
		/// Returns one name, matching GetPrimaryKeyCount and the single-element arrays that
		/// GetPrimaryKeys returns and SetPrimaryKeys accepts.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OPOR.DocEntry };
		}

		public override string[] GetPrimaryKeys()
		{
			// The key is returned as text. For example, a DocEntry of 17 gives { "17" }, which
			// SetPrimaryKeys can take back unchanged.
			return new string[] { this._docEntry.Value.ToString() };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Rejects a null array or any count other than one before touching the row. For
			// example, SetPrimaryKeys("1", "2") returns a failed Result and leaves DocEntry
			// unchanged.
			if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
			try {
				// The key string is passed as object, so turning "17" into the int column value is
				// the job of this UpdateColumn overload. A conversion failure surfaces as an
				// exception in the catch block.
				this.UpdateColumn(ref this._docEntry, (object)keys[0], false);
			} catch (Exception exception) {
				// Exceptions are converted into a failed Result, so callers test the Result
				// instead of catching exceptions.
				return exception.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Must stay in step with the one-element arrays above. SetPrimaryKeys rejects any other
		/// count.
		/// </summary>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		/// <summary>
		/// The interface methods come in groups of three: the column name, a typed read of the
		/// field's Value, and a write through UpdateColumn that passes the value as object with
		/// false. Contact uses CntctCode, and Customer uses CardCode.
		/// </summary>
		public string GetContactColumn()
		{
			return OPOR.CntctCode;
		}

		public int GetContact()
		{
			return this._cntctCode.Value;
		}

		public void SetContact(int contact)
		{
			this.UpdateColumn(ref this._cntctCode, (object)contact, false);
		}

		public string GetCustomerColumn()
		{
			return OPOR.CardCode;
		}

		public string GetCustomer()
		{
			return this._cardCode.Value;
		}

		public void SetCustomer(string customer)
		{
			this.UpdateColumn(ref this._cardCode, (object)customer, false);
		}

		/// <summary>
		/// The date interface is backed by DocDate, not UpdateDate. UpdateDate has its own
		/// interface below.
		/// </summary>
		public string GetDateColumn()
		{
			return OPOR.DocDate;
		}

		public System.DateTime GetDate()
		{
			return this._docDate.Value;
		}

		public void SetDate(System.DateTime date)
		{
			this.UpdateColumn(ref this._docDate, (object)date, false);
		}

		public string GetDocNumColumn()
		{
			return OPOR.DocNum;
		}

		/// <summary>
		/// DocNum is stored as an int but exposed as text. GetDocNum turns 1005 into "1005", and
		/// SetDocNum hands its string to UpdateColumn as object for conversion back to the column
		/// type.
		/// </summary>
		public string GetDocNum()
		{
			return this._docNum.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			this.UpdateColumn(ref this._docNum, (object)docNum, false);
		}

		/// <summary>
		/// The name here comes from the OPOR constant, while the column attribute uses the literal
		/// "draftKey".
		/// </summary>
		public string GetDraftKeyColumn()
		{
			return OPOR.DraftKey;
		}

		public int GetDraftKey()
		{
			return this._draftKey.Value;
		}

		public void SetDraftKey(int draftKey)
		{
			this.UpdateColumn(ref this._draftKey, (object)draftKey, false);
		}

		/// <summary>
		/// The reference interface is backed by NumAtCard.
		/// </summary>
		public string GetReferenceColumn()
		{
			return OPOR.NumAtCard;
		}

		public string GetReference()
		{
			return this._numAtCard.Value;
		}

		public void SetReference(string reference)
		{
			this.UpdateColumn(ref this._numAtCard, (object)reference, false);
		}

		public string GetUpdateDateColumn()
		{
			return OPOR.UpdateDate;
		}

		public System.DateTime GetUpdateDate()
		{
			return this._updateDate.Value;
		}

		public void SetUpdateDate(System.DateTime updateDate)
		{
			this.UpdateColumn(ref this._updateDate, (object)updateDate, false);
		}

		/// <summary>
		/// The update-time interface reads and writes UpdateTS as a plain int. The UpdateDate
		/// column is handled separately by the methods above.
		/// </summary>
		public string GetUpdateTimeColumn()
		{
			return OPOR.UpdateTS;
		}

		public int GetUpdateTime()
		{
			return this._updateTS.Value;
		}

		public void SetUpdateTime(int updateTime)
		{
			this.UpdateColumn(ref this._updateTS, (object)updateTime, false);
		}

		public string GetVatColumn()
		{
			return OPOR.VatSum;
		}

		/// <summary>
		/// Reads VatSum only. Foreign-currency tax in VatSumFC is not part of this interface.
		/// </summary>
		public decimal GetVat()
		{
			return this._vatSum.Value;
		}

		public void SetVat(decimal vat)
		{
			this.UpdateColumn(ref this._vatSum, (object)vat, false);
		}
	}
}
