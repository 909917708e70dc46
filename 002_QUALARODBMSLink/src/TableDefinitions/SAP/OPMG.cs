/*
 * Maps one row of the OPMG table onto eleven typed ValueColumn fields and exposes them as
 * properties, key methods and role-based accessors. The constructor binds every field to its
 * column metadata first; after that, property setters, key and role setters write through
 * UpdateColumn, while UpdateColumnValues and GetColumnValues move all fields to and from
 * name-keyed dictionaries. AbsEntry is the single primary key. The role interfaces route customer,
 * date, document number, reference and update date/time to fixed columns, so generic code can
 * handle this row without knowing OPMG's column names.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	[Table("OPMG", "Projekt / Project (oProject)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OPMGRow : OPMG, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
	{
		/// <summary>
		/// Each backing field is passed by ref to SetColumn in the constructor before any property
		/// or method here reads it, and every later write also goes through a ref-taking helper
		/// rather than a plain assignment.
		/// </summary>
		private ValueColumn<int> _absEntry;
		private ValueColumn<string> _cARDCODE;
		private ValueColumn<DateTime> _createDate;
		private ValueColumn<int> _docNum;
		private ValueColumn<string> _nAME;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _updateTS;


		#region Properties

		/// <summary>
		/// - OBJLOGEntry
		/// </summary>
		[Column(OPMG.AbsEntry, true, false, OdbcType.Int, 4, true, null,
			"Internal Key", null, 0, false) ]
		public ValueColumn<int> AbsEntry
		{
			get { return this._absEntry; }
			set { UpdateColumn(ref this._absEntry, value); }
		}

		/// <summary>
		/// - OCRD-CardCode
		/// </summary>
		[Column(OPMG.CARDCODE, false, true, OdbcType.NVarChar, 15, true, null,
			"BP Code", null, 8, false) ]
		public ValueColumn<string> CARDCODE
		{
			get { return this._cARDCODE; }
			set { UpdateColumn(ref this._cARDCODE, value); }
		}

		[Column(OPMG.CreateDate, false, true, OdbcType.DateTime, 16, true, null,
			"Production Date", null, 29, false) ]
		public ValueColumn<DateTime> CreateDate
		{
			get { return this._createDate; }
			set { UpdateColumn(ref this._createDate, value); }
		}

		/// <summary>
		/// OPMG-AbsEntry
		/// </summary>
		[Column(OPMG.DocNum, false, true, OdbcType.Int, 4, true, null,
			"Document Number", null, 5, false) ]
		public ValueColumn<int> DocNum
		{
			get { return this._docNum; }
			set { UpdateColumn(ref this._docNum, value); }
		}

		/// <summary>
		/// OPMG-Code
		/// </summary>
		[Column(OPMG.NAME, false, true, OdbcType.NVarChar, 254, true, null,
			"Project Name", null, 2, false) ]
		public ValueColumn<string> NAME
		{
			get { return this._nAME; }
			set { UpdateColumn(ref this._nAME, value); }
		}

		/// <summary>
		/// - User field
		/// </summary>
		[Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null,
			"QUALARO.DMS Barcode Id", "0;0;50", 34, false) ]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return this._qualaRo_BarcodeID; }
			set { UpdateColumn(ref this._qualaRo_BarcodeID, value); }
		}

		/// <summary>
		/// - User field
		/// </summary>
		[Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null,
			"QUALARO.DMS File Id", "2;0;11", 32, false) ]
		public ValueColumn<int> CKSDMSFILEID
		{
			get { return this._cKSDMSFILEID; }
			set { UpdateColumn(ref this._cKSDMSFILEID, value); }
		}

		/// <summary>
		/// - User field
		/// </summary>
		[Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null,
			"QUALARO.DMS Id", "2;0;11", 31, false) ]
		public ValueColumn<int> CKSDMSID
		{
			get { return this._cKSDMSID; }
			set { UpdateColumn(ref this._cKSDMSID, value); }
		}

		/// <summary>
		/// - User field
		/// </summary>
		[Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null,
			"QUALARO.DMS Print GUID", "0;0;36", 33, false) ]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return this._cKSDMSPRINTGUID; }
			set { UpdateColumn(ref this._cKSDMSPRINTGUID, value); }
		}

		/// <summary>
		/// Date of the Update Status
		/// </summary>
		[Column(OPMG.UpdateDate, false, true, OdbcType.DateTime, 16, true, null,
			"Date of Update", null, 26, false) ]
		public ValueColumn<DateTime> UpdateDate
		{
			get { return this._updateDate; }
			set { UpdateColumn(ref this._updateDate, value); }
		}

		/// <summary>
		/// Time of the Update Status
		/// </summary>
		[Column(OPMG.UpdateTS, false, true, OdbcType.Int, 4, true, null,
			"Update Full Time", null, 30, false) ]
		public ValueColumn<int> UpdateTS
		{
			get { return this._updateTS; }
			set { UpdateColumn(ref this._updateTS, value); }
		}
		#endregion Properties


		#region Methods

		/// <summary>
		/// Binds all eleven fields in one place; a field added to the class must also be bound
		/// here, or every later use of it works on an unbound column.
		/// </summary>
		public OPMGRow()
		{
			var columns = GetPropertyColumns();
			SetColumn(ref this._absEntry, columns[OPMG.AbsEntry]);
			SetColumn(ref this._cARDCODE, columns[OPMG.CARDCODE]);
			SetColumn(ref this._createDate, columns[OPMG.CreateDate]);
			SetColumn(ref this._docNum, columns[OPMG.DocNum]);
			SetColumn(ref this._nAME, columns[OPMG.NAME]);
			// These four user-field keys are string literals rather than OPMG constants, and they
			// lack the U_ prefix used as the column name in their Column attributes; the key here
			// must match whatever key GetPropertyColumns yields for that property.
			SetColumn(ref this._qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			SetColumn(ref this._cKSDMSFILEID, columns["CKSDMSFILEID"]);
			SetColumn(ref this._cKSDMSID, columns["CKSDMSID"]);
			SetColumn(ref this._cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
			SetColumn(ref this._updateDate, columns[OPMG.UpdateDate]);
			SetColumn(ref this._updateTS, columns[OPMG.UpdateTS]);
		}

		/// <summary>
		/// Passes the same values dictionary and flag to each of the eleven fields in turn, so a
		/// new field needs a matching line here, in the constructor and in GetColumnValues.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			this.UpdateColumnFromValues(ref this._absEntry, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cARDCODE, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._createDate, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._docNum, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._nAME, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._updateDate, values, valuesAreDbValues);
			this.UpdateColumnFromValues(ref this._updateTS, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on every call by adding each of the eleven fields in declaration
		/// order; the flag is passed through unchanged to every AddColumnToDictionary call.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var ret = new Dictionary<string, (Column column, object value)>();
			this.AddColumnToDictionary(ref this._absEntry, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cARDCODE, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._createDate, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._docNum, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._nAME, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._qualaRo_BarcodeID, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSFILEID, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSID, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._cKSDMSPRINTGUID, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._updateDate, ret, valuesAreDbValues);
			this.AddColumnToDictionary(ref this._updateTS, ret, valuesAreDbValues);

			return ret;
		}


		/// <summary>
		/// Creates a new OPMGRow and copies the values from this to that new row
		/// </summary>
		/// <returns>The cloned OPMGRow</returns>
		public OPMGRow Clone()
		{
			// Delegates to the generic base Clone with OPMGRow as the type argument, so the result
			// is typed as this row class rather than a base type.
			return Clone<OPMGRow>(this);
		}


		public override string[] GetPrimaryKeyColumns()
		{
			// AbsEntry is the only key column; GetPrimaryKeys, SetPrimaryKeys and
			// GetPrimaryKeyCount all assume exactly one key and must change together with this
			// list.
			return new string[] { OPMG.AbsEntry };
		}

		public override string[] GetPrimaryKeys()
		{
			// Returns the key as text in a one-element array, for example an AbsEntry of 42 gives
			// { "42" }.
			return new string[] { this._absEntry.Value.ToString() };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// A null array or any count other than one, such as { "42", "7" }, fails before the
			// row is touched.
			if ((keys == null) || (keys.Length != 1))
				return Result.Fail("Invalid set of keys");

			try
			{
				// The key arrives as a string but AbsEntry is an int column; any exception raised
				// while setting it is caught below and returned as a failed Result instead of
				// propagating.
				UpdateColumn(ref this._absEntry, keys[0], false);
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


		/// <summary>
		/// The role methods pair a column name with a value getter and setter: customer uses
		/// CARDCODE, date uses CreateDate, document number uses DocNum, reference uses NAME, and
		/// update date and time use UpdateDate and UpdateTS; every setter calls UpdateColumn with
		/// false, as SetPrimaryKeys does.
		/// </summary>
		public string GetCustomerColumn()
		{
			return OPMG.CARDCODE;
		}

		public string GetCustomer()
		{
			return this._cARDCODE.Value;
		}

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref this._cARDCODE, customer, false);
		}

		public string GetDateColumn()
		{
			return OPMG.CreateDate;
		}

		public DateTime GetDate()
		{
			return this._createDate.Value;
		}

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref this._createDate, date, false);
		}

		public string GetDocNumColumn()
		{
			return OPMG.DocNum;
		}

		public string GetDocNum()
		{
			// DocNum is stored as an int but exchanged as text, so a value of 1001 is returned as
			// "1001" and SetDocNum hands a string to the int column.
			return this._docNum.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref this._docNum, docNum, false);
		}

		public string GetReferenceColumn()
		{
			// The reference role is the project name column, not the document number.
			return OPMG.NAME;
		}

		public string GetReference()
		{
			return this._nAME.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref this._nAME, reference, false);
		}

		public string GetUpdateDateColumn()
		{
			return OPMG.UpdateDate;
		}

		public DateTime GetUpdateDate()
		{
			return this._updateDate.Value;
		}

		public void SetUpdateDate(DateTime updateDate)
		{
			UpdateColumn(ref this._updateDate, updateDate, false);
		}

		public string GetUpdateTimeColumn()
		{
			return OPMG.UpdateTS;
		}

		public int GetUpdateTime()
		{
			// Returns the stored int as is; no conversion to a time of day happens here.
			return this._updateTS.Value;
		}

		public void SetUpdateTime(int updateTime)
		{
			UpdateColumn(ref this._updateTS, updateTime, false);
		}
		#endregion Methods
	}
}
