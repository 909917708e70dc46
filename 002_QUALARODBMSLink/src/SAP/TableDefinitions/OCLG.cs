#nullable enable
using QUALARO.Globals.Utility;
using Result = QUALARO.Globals.Utility.Result;
using ResultExtensions = QUALARO.Globals.Utility.ResultExtensions;
using System;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using OdbcType = System.Data.Odbc.OdbcType;

	/// <summary>
	/// "Aktivitäten / Activities (oContacts)"<br/>
	/// </summary>
	public abstract class OCLG : TableDefinitionBase
	{
		/// <summary>
		/// Table "OCLG".<br/>
		/// Allowed for RecordCount: No<br/>
		/// Allowed for SingleRecord: Yes<br/>
		/// Allowed for MultipleRecords: Yes<br/>
		/// Allowed for JSON: No<br/>
		/// Modification permissions: ColumnsOnly<br/>
		/// </summary>
		public const string TableName = "OCLG"; 

		/// <summary>
		/// BP Code<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 15 Alpha, 0 Decimal, 15 MaximumLength<br/>
		/// </summary>
		public const string CardCode = "CardCode";

		/// <summary>
		/// Activity Number<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		public const string ClgCode = "ClgCode";

		/// <summary>
		/// Details<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 100 Alpha, 0 Decimal, 100 MaximumLength<br/>
		/// </summary>
		public const string Details = "Details";

		/// <summary>
		/// Activity Date<br/>
		/// Table OCLG<br/>
		/// Type DbDate (OdbcType DateTime)<br/>
		/// 16 Alpha, 0 Decimal, 16 MaximumLength<br/>
		/// </summary>
		public const string Recontact = "Recontact";

		/// <summary>
		/// QUALARO.DMS Barcode Id<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 50 Alpha, 0 Decimal, 50 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		/// <summary>
		/// QUALARO.DMS File Id<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// QUALARO.DMS Id<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// QUALARO.DMS Print GUID<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 36 Alpha, 0 Decimal, 36 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		// to prevent explicit creation
		protected OCLG()
		{ }
	}

	/// <summary>
	/// "Aktivitäten / Activities (oContacts)"<br/>
	/// </summary>
	[TableAttribute(OCLG.TableName,
		"Aktivitäten / Activities (oContacts)",
		false,
		true,
		true,
		false,
		true,
		Table.ModificationPermission.ColumnsOnly)]
	public class OCLGRow : OCLG, ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn
	{
		private ValueColumn<string> _cardCode;
		private ValueColumn<Int32> _clgCode;
		private ValueColumn<string> _details;
		private ValueColumn<DateTime> _recontact;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<Int32> _cKSDMSFILEID;
		private ValueColumn<Int32> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		/// <summary>
		/// BP Code<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 15 Alpha, 0 Decimal, 15 MaximumLength<br/>
		/// </summary>
		[ColumnAttribute(OCLG.CardCode,
			false,
			true,
			OdbcType.NVarChar,
			15,
			true,
			null,
			"BP Code",
			null,
			1,
			false)]
		public ValueColumn<string> CardCode
		{
			get { return _cardCode; }
			set { UpdateColumn(ref _cardCode, value); }
		}

		/// <summary>
		/// Activity Number<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		[ColumnAttribute(OCLG.ClgCode,
			true,
			false,
			OdbcType.Int,
			4,
			true,
			null,
			"Activity Number",
			null,
			0,
			false)]
		public ValueColumn<Int32> ClgCode
		{
			get { return _clgCode; }
			set { UpdateColumn(ref _clgCode, value); }
		}

		/// <summary>
		/// Details<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 100 Alpha, 0 Decimal, 100 MaximumLength<br/>
		/// </summary>
		[ColumnAttribute(OCLG.Details,
			false,
			true,
			OdbcType.NVarChar,
			100,
			true,
			null,
			"Details",
			null,
			23,
			false)]
		public ValueColumn<string> Details
		{
			get { return _details; }
			set { UpdateColumn(ref _details, value); }
		}

		/// <summary>
		/// Activity Date<br/>
		/// Table OCLG<br/>
		/// Type DbDate (OdbcType DateTime)<br/>
		/// 16 Alpha, 0 Decimal, 16 MaximumLength<br/>
		/// </summary>
		[ColumnAttribute(OCLG.Recontact,
			false,
			true,
			OdbcType.DateTime,
			16,
			true,
			null,
			"Activity Date",
			null,
			5,
			false)]
		public ValueColumn<DateTime> Recontact
		{
			get { return _recontact; }
			set { UpdateColumn(ref _recontact, value); }
		}

		/// <summary>
		/// QUALARO.DMS Barcode Id<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 50 Alpha, 0 Decimal, 50 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCLG.QUALARO_BarcodeID,
			false,
			true,
			OdbcType.NVarChar,
			50,
			false,
			null,
			"QUALARO.DMS Barcode Id",
			"0;0;50",
			86,
			false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return _qualaRo_BarcodeID; }
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
		}

		/// <summary>
		/// QUALARO.DMS File Id<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		[ColumnAttribute(OCLG.CKSDMSFILEID,
			false,
			true,
			OdbcType.Int,
			4,
			false,
			null,
			"QUALARO.DMS File Id",
			"2;0;11",
			84,
			false)]
		public ValueColumn<Int32> CKSDMSFILEID
		{
			get { return _cKSDMSFILEID; }
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
		}

		/// <summary>
		/// QUALARO.DMS Id<br/>
		/// Table OCLG<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		[ColumnAttribute(OCLG.CKSDMSID,
			false,
			true,
			OdbcType.Int,
			4,
			false,
			null,
			"QUALARO.DMS Id",
			"2;0;11",
			83,
			false)]
		public ValueColumn<Int32> CKSDMSID
		{
			get { return _cKSDMSID; }
			set { UpdateColumn(ref _cKSDMSID, value); }
		}

		/// <summary>
		/// QUALARO.DMS Print GUID<br/>
		/// Table OCLG<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 36 Alpha, 0 Decimal, 36 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCLG.CKSDMSPRINTGUID,
			false,
			true,
			OdbcType.NVarChar,
			36,
			false,
			null,
			"QUALARO.DMS Print GUID",
			"0;0;36",
			85,
			false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return _cKSDMSPRINTGUID; }
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
		}

		public OCLGRow()
		{
			var columns = GetPropertyColumns();
			SetColumn(ref _cardCode, columns[OCLG.CardCode]);
			SetColumn(ref _clgCode, columns[OCLG.ClgCode]);
			SetColumn(ref _details, columns[OCLG.Details]);
			SetColumn(ref _recontact, columns[OCLG.Recontact]);
			SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
		}

		#region Implementation of TableDefinitionBase

		internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _clgCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _details, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _recontact, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
		{
			var dict = new Dictionary<string, (Column column, object? value)>();
			AddColumnToDictionary(ref _cardCode, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _clgCode, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _details, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _recontact, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
			return dict;
		}

		public OCLGRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new[] {OCLG.ClgCode};
		}

		public override string[] GetPrimaryKeys()
		{
			return new[] {  _clgCode.Value.ToString(),  };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _clgCode, keys[0]);
			}
			catch (Exception ex)
			{
				return ResultExtensions.AsResult(ex, "Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
		#endregion

		#region Implementation of ICustomerColumn

		public string GetCustomerColumn()
		{
			return OCLG.CardCode;
		}

		public string GetCustomer()
		{
			return _cardCode.Value;
		}

		public void SetCustomer(string customer)
		{
			UpdateColumn(ref _cardCode, customer);
		}
		#endregion

		#region Implementation of IDateColumn

		public string GetDateColumn()
		{
			return OCLG.Recontact;
		}

		public DateTime GetDate()
		{
			return _recontact.Value;
		}

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref _recontact, date);
		}
		#endregion

		#region Implementation of IDocNumColumn

		public string GetDocNumColumn()
		{
			return OCLG.ClgCode;
		}

		public string GetDocNum()
		{
			return _clgCode.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			UpdateColumn(ref _clgCode, docNum);
		}
		#endregion

		#region Implementation of IReferenceColumn

		public string GetReferenceColumn()
		{
			return OCLG.Details;
		}

		public string GetReference()
		{
			return _details.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref _details, reference);
		}
		#endregion
	}
}
