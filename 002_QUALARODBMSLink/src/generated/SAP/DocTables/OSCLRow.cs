/*
 * Maps one OSCL service-call row to typed ValueColumn fields, each behind a property whose setter
 * goes through UpdateColumn. The constructor binds every field to a column definition.
 * UpdateColumnValues and GetColumnValues visit the same nine fields in the same order, so adding a
 * column means touching all three places plus a field and a property. CallID is the sole primary
 * key, and four interfaces expose customer, date, document number and reference.
 */
#nullable enable

using System;
using System.Data.Odbc;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Declares OSCL as selectable and updatable but not insertable or deletable, with generated
	/// primary keys and modification limited to columns.
	/// </summary>
	[Table("OSCL", "Serviceabruf / Service Call (oServiceCalls)", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, autoGeneratePrimaryKeys: true, Table.ModificationPermission.ColumnsOnly)]
	public class OSCLRow:OSCL, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn
	{
		#pragma warning disable IDE1006 // Naming Styles
		#pragma warning disable IDE0054 // Use compound assignment
#pragma warning restore CS8632

		/// <summary>
		/// Only the U_ columns are declared writable; the standard ones here are all flagged
		/// readOnly.
		/// </summary>
		private ValueColumn<int> _callID;
		private ValueColumn<DateTime> _createDate;
		private ValueColumn<string> _customer;
		private ValueColumn<int> _docNum;
		private ValueColumn<string> _subject;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		#pragma warning restore IDE1006 // Naming Styles
		#pragma warning restore IDE0054 // Use compound assignment

		/// <summary>
		/// CallID is the only column flagged isPrimary and the one the primary-key methods read and
		/// write.
		/// </summary>
		[Column(OSCL.CallID, isPrimary: true, canBeNull: false, OdbcType.Int, 4, readOnly: true, description: "Call ID", weight: 0, unique: false)]
		public ValueColumn<int> CallID { get => _callID; set => UpdateColumn(ref _callID, value); }

		[Column(OSCL.CreateDate, isPrimary: false, canBeNull: true, OdbcType.DateTime, 16, readOnly: true, description: "Creation Date", weight: 26, unique: false)]
		public ValueColumn<DateTime> CreateDate { get => _createDate; set => UpdateColumn(ref _createDate, value); }

		[Column(OSCL.Customer, isPrimary: false, canBeNull: true, OdbcType.NVarChar, 15, readOnly: true, description: "Business Partner Code", weight: 2, unique: false)]
		public ValueColumn<string> Customer { get => _customer; set => UpdateColumn(ref _customer, value); }

		/// <summary>
		/// DocNum is the only column here flagged unique, even though CallID is the key.
		/// </summary>
		[Column(OSCL.DocNum, isPrimary: false, canBeNull: false, OdbcType.Int, 4, readOnly: true, description: "Document Number", weight: 58, unique: true)]
		public ValueColumn<int> DocNum { get => _docNum; set => UpdateColumn(ref _docNum, value); }

		[Column(OSCL.Subject, isPrimary: false, canBeNull: true, OdbcType.NVarChar, 254, readOnly: true, description: "Subject", weight: 1, unique: false)]
		public ValueColumn<string> Subject { get => _subject; set => UpdateColumn(ref _subject, value); }

		/// <summary>
		/// Like the other U_ columns, this one is named by a literal and carries b1MetaData.
		/// </summary>
		[Column(name: "U_QUALARO_BarcodeID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 50, readOnly: false, description: "QUALARO.DMS Barcode Id", b1MetaData: "0;0;50", weight: 106, unique: false)]
		public ValueColumn<string> QUALARO_BarcodeID { get => _qualaRo_BarcodeID; set => UpdateColumn(ref _qualaRo_BarcodeID, value); }

		[Column(name: "U_CKSDMSFILEID", isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, description: "QUALARO.DMS File Id", b1MetaData: "2;0;11", weight: 104, unique: false)]
		public ValueColumn<int> CKSDMSFILEID { get => _cKSDMSFILEID; set => UpdateColumn(ref _cKSDMSFILEID, value); }

		[Column(name: "U_CKSDMSID", isPrimary: false, canBeNull: true, OdbcType.Int, 4, readOnly: false, description: "QUALARO.DMS Id", b1MetaData: "2;0;11", weight: 103, unique: false)]
		public ValueColumn<int> CKSDMSID { get => _cKSDMSID; set => UpdateColumn(ref _cKSDMSID, value); }

		[Column(name: "U_CKSDMSPRINTGUID", isPrimary: false, canBeNull: true, OdbcType.NVarChar, 36, readOnly: false, description: "QUALARO.DMS Print GUID", b1MetaData: "0;0;36", weight: 105, unique: false)]
		public ValueColumn<string> CKSDMSPRINTGUID { get => _cKSDMSPRINTGUID; set => UpdateColumn(ref _cKSDMSPRINTGUID, value); }


		/// <summary>
		/// Binds each field to its definition; keep the field list in step with UpdateColumnValues
		/// and GetColumnValues below.
		/// </summary>
		public OSCLRow()
		{
			var columnDefs = base.GetPropertyColumns();

			// Keys are property names such as "CallID", not the column names in OSCL such as
			// "callID".
			this.SetColumn(ref _callID, columnDefs["CallID"]);
			this.SetColumn(ref _createDate, columnDefs["CreateDate"]);
			this.SetColumn(ref _customer, columnDefs["Customer"]);
			// OSCL.DocNum holds "DocNum", the same text as the property name, which is why the
			// constant works as the key here.
			this.SetColumn(ref _docNum, columnDefs[OSCL.DocNum]);
			this.SetColumn(ref _subject, columnDefs["Subject"]);
			this.SetColumn(ref _qualaRo_BarcodeID, columnDefs["QUALARO_BarcodeID"]);
			this.SetColumn(ref _cKSDMSFILEID, columnDefs["CKSDMSFILEID"]);
			this.SetColumn(ref _cKSDMSID, columnDefs["CKSDMSID"]);
			this.SetColumn(ref _cKSDMSPRINTGUID, columnDefs["CKSDMSPRINTGUID"]);
		}

		#region ColumnValues handling
		/// <summary>
		/// Hands each field, by reference, to UpdateColumnFromValues with the same dictionary and
		/// the same valuesAreDbValues flag.
		/// </summary>
		internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object?> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _callID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _customer, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _subject, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}
		#endregion

		#region GetColumnValues implementation
		/// <summary>
		/// Returns a new dictionary on every call, filled in constructor order.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var result = new System.Collections.Generic.Dictionary<string, (Column Column, object? Value)>();

			AddColumnToDictionary(ref _callID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _createDate, result, valuesAreDbValues);
			AddColumnToDictionary(ref _customer, result, valuesAreDbValues);
			AddColumnToDictionary(ref _docNum, result, valuesAreDbValues);
			AddColumnToDictionary(ref _subject, result, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, result, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, result, valuesAreDbValues);

			return result;
		}
		#endregion

		#region Clone implementation
		/// <summary>
		/// Returns the concrete OSCLRow type from the generic TableDefinitionBase.Clone without a
		/// cast.
		/// </summary>
		public OSCLRow Clone() => TableDefinitionBase.Clone<OSCLRow>(this);
		#endregion

		#region GetPrimaryColumns/GetPrimaryKeyCount/GetPrimaryKeys/SetPrimaryKeys implementation

		public override string[] GetPrimaryKeyColumns() => new[] { OSCL.CallID };

		/// <summary>
		/// A CallID of 7 gives ["7"]; the ! adds no runtime null check.
		/// </summary>
		public override string[] GetPrimaryKeys() => new[] { _callID!.Value.ToString() };

		/// <summary>
		/// Accepts exactly one key and reports failure as a Result instead of throwing.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys) 
		{
			// A null array, no arguments or more than one key fail here before CallID is touched.
			if(keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");

			try
			{
				// The string goes to UpdateColumn for the int CallID column, and any exception
				// from that call becomes a failed Result.
				UpdateColumn(ref _callID, keys[0]);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount() => 1;

		#endregion

		#region Interface methods

		/// <summary>
		/// Customer maps to the Customer column, which is named CardCode on ORRR.
		/// </summary>
		public string GetCustomerColumn() => OSCL.Customer;

		public string GetCustomer() => this._customer!.Value;

		public void SetCustomer(string customer) => UpdateColumn(ref this._customer, customer);

		/// <summary>
		/// For service calls the generic date is the creation date, so callers using IDateColumn
		/// get CreateDate.
		/// </summary>
		public string GetDateColumn() => OSCL.CreateDate;

		public global::System.DateTime GetDate() => this._createDate!.Value;

		public void SetDate(global::System.DateTime date) => UpdateColumn(ref this._createDate, date);

		public string GetDocNumColumn() => OSCL.DocNum;

		/// <summary>
		/// The int DocNum is returned as text, e.g. 318 becomes "318".
		/// </summary>
		public string GetDocNum() => this._docNum!.Value.ToString();

		/// <summary>
		/// No try/catch here, so any exception from UpdateColumn on the string reaches the caller.
		/// </summary>
		public void SetDocNum(string docNum) => UpdateColumn(ref this._docNum, docNum);

		/// <summary>
		/// The generic reference maps to Subject, a 254-character text column flagged readOnly.
		/// </summary>
		public string GetReferenceColumn() => OSCL.Subject;

		public string GetReference() => this._subject!.Value;

		public void SetReference(string reference) => UpdateColumn(ref this._subject, reference);
		#endregion
	}
}
