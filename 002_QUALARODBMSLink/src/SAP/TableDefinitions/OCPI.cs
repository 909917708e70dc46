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
	/// "A/P Correction Invoice"<br/>
	/// </summary>
	public abstract class OCPI : TableDefinitionBase
	{
		/// <summary>
		/// Table "OCPI".<br/>
		/// Allowed for RecordCount: No<br/>
		/// Allowed for SingleRecord: Yes<br/>
		/// Allowed for MultipleRecords: Yes<br/>
		/// Allowed for JSON: No<br/>
		/// Modification permissions: ColumnsOnly<br/>
		/// </summary>
		public const string TableName = "OCPI"; 

		/// <summary>
		/// Numerator<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		public const string DocEntry = "DocEntry";

		/// <summary>
		/// Document Draft Internal ID DRAFT<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// Default: -1<br/>
		/// Draft document number<br/>
		/// </summary>
		public const string DraftKey = "draftKey"; 

		/// <summary>
		/// Adc Search Field 1<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 254 Alpha, 0 Decimal, 254 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";

		/// <summary>
		/// Adc Search Field 2<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 254 Alpha, 0 Decimal, 254 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";

		/// <summary>
		/// QUALARO.DMS Adr Reference<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 100 Alpha, 0 Decimal, 100 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";

		/// <summary>
		/// QUALARO.DMS Barcode Id<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 50 Alpha, 0 Decimal, 50 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		/// <summary>
		/// QUALARO.DMS Send eINVOICE<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 1 Alpha, 0 Decimal, 1 MaximumLength<br/>
		/// Default: B<br/>
		/// (B)P Default<br/>
		/// 
		/// (G)enerate New<br/>
		/// 
		/// (N)o - Send Manual<br/>
		/// 
		/// Ye(S) - Set Sent Manual<br/>
		/// 
		/// (Y)es<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";

		/// <summary>
		/// QUALARO.DMS File Id<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// QUALARO.DMS Id<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// QUALARO.DMS Print GUID<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 36 Alpha, 0 Decimal, 36 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		// to prevent explicit creation
		protected OCPI()
		{ }

		/// <summary>
		/// Type of columns "U_QUALARO_Send_eINV"<br/>
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// (B)P Default
			/// </summary>
			BPDefault = 0,

			/// <summary>
			/// (G)enerate New
			/// </summary>
			Yes_GenerateNew = 1,

			/// <summary>
			/// (N)o - Send Manual
			/// </summary>
			No = 2,

			/// <summary>
			/// Ye(S) - Set Sent Manual
			/// </summary>
			No_Sent = 3,

			/// <summary>
			/// (Y)es
			/// </summary>
			Yes = 4,
		}
	}

	/// <summary>
	/// "A/P Correction Invoice"<br/>
	/// </summary>
	[TableAttribute(OCPI.TableName,
		"A/P Correction Invoice",
		false,
		true,
		true,
		false,
		true,
		Table.ModificationPermission.ColumnsOnly)]
	public class OCPIRow : OCPI, IDraftKeyColumn
	{
		private ValueColumn<Int32> _docEntry;
		private ValueColumn<Int32> _draftKey;
		private ValueColumn<string> _qualaRo_AdcSearch1;
		private ValueColumn<string> _qualaRo_AdcSearch2;
		private ValueColumn<string> _qualaRo_AdrDocRef;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
		private ValueColumn<Int32> _cKSDMSFILEID;
		private ValueColumn<Int32> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		/// <summary>
		/// Numerator<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// </summary>
		[ColumnAttribute(OCPI.DocEntry,
			true,
			false,
			OdbcType.Int,
			4,
			true,
			null,
			"Numerator",
			null,
			0,
			false)]
		public ValueColumn<Int32> DocEntry
		{
			get { return _docEntry; }
			set { UpdateColumn(ref _docEntry, value); }
		}

		/// <summary>
		/// Document Draft Internal ID DRAFT<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// Default: -1<br/>
		/// Draft document number<br/>
		/// </summary>
		[ColumnAttribute(OCPI.DraftKey,
			false,
			true,
			OdbcType.Int,
			4,
			true,
			"-1",
			"Document Draft Internal ID",
			null,
			83,
			false)]
		public ValueColumn<Int32> DraftKey
		{
			get { return _draftKey; }
			set { UpdateColumn(ref _draftKey, value); }
		}

		/// <summary>
		/// Adc Search Field 1<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 254 Alpha, 0 Decimal, 254 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.QUALARO_AdcSearch1,
			false,
			true,
			OdbcType.NVarChar,
			254,
			false,
			null,
			"Adc Search Field 1",
			"0;0;254",
			430,
			false)]
		public ValueColumn<string> QUALARO_AdcSearch1
		{
			get { return _qualaRo_AdcSearch1; }
			set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
		}

		/// <summary>
		/// Adc Search Field 2<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 254 Alpha, 0 Decimal, 254 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.QUALARO_AdcSearch2,
			false,
			true,
			OdbcType.NVarChar,
			254,
			false,
			null,
			"Adc Search Field 2",
			"0;0;254",
			431,
			false)]
		public ValueColumn<string> QUALARO_AdcSearch2
		{
			get { return _qualaRo_AdcSearch2; }
			set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
		}

		/// <summary>
		/// QUALARO.DMS Adr Reference<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 100 Alpha, 0 Decimal, 100 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.QUALARO_AdrDocRef,
			false,
			true,
			OdbcType.NVarChar,
			100,
			false,
			null,
			"QUALARO.DMS Adr Reference",
			"0;0;100",
			412,
			false)]
		public ValueColumn<string> QUALARO_AdrDocRef
		{
			get { return _qualaRo_AdrDocRef; }
			set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
		}

		/// <summary>
		/// QUALARO.DMS Barcode Id<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 50 Alpha, 0 Decimal, 50 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.QUALARO_BarcodeID,
			false,
			true,
			OdbcType.NVarChar,
			50,
			false,
			null,
			"QUALARO.DMS Barcode Id",
			"0;0;50",
			433,
			false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get { return _qualaRo_BarcodeID; }
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
		}

		/// <summary>
		/// QUALARO.DMS Send eINVOICE<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 1 Alpha, 0 Decimal, 1 MaximumLength<br/>
		/// Default: B<br/>
		/// (B)P Default<br/>
		/// 
		/// (G)enerate New<br/>
		/// 
		/// (N)o - Send Manual<br/>
		/// 
		/// Ye(S) - Set Sent Manual<br/>
		/// 
		/// (Y)es<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.QUALARO_Send_eINV,
			false,
			false,
			OdbcType.NVarChar,
			1,
			false,
			"B",
			"QUALARO.DMS Send eINVOICE",
			"0;0;1",
			432,
			false)]
		[ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
		public ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
		{
			get { return _qualaRo_Send_eINV; }
			set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
		}

		/// <summary>
		/// QUALARO.DMS File Id<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		[ColumnAttribute(OCPI.CKSDMSFILEID,
			false,
			true,
			OdbcType.Int,
			4,
			false,
			null,
			"QUALARO.DMS File Id",
			"2;0;11",
			410,
			false)]
		public ValueColumn<Int32> CKSDMSFILEID
		{
			get { return _cKSDMSFILEID; }
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
		}

		/// <summary>
		/// QUALARO.DMS Id<br/>
		/// Table OCPI<br/>
		/// Type DbNumeric (OdbcType Int)<br/>
		/// 4 Alpha, 0 Decimal, 11 MaximumLength<br/>
		/// User Defined Field, for a general purpose Number<br/>
		/// </summary>
		[ColumnAttribute(OCPI.CKSDMSID,
			false,
			true,
			OdbcType.Int,
			4,
			false,
			null,
			"QUALARO.DMS Id",
			"2;0;11",
			409,
			false)]
		public ValueColumn<Int32> CKSDMSID
		{
			get { return _cKSDMSID; }
			set { UpdateColumn(ref _cKSDMSID, value); }
		}

		/// <summary>
		/// QUALARO.DMS Print GUID<br/>
		/// Table OCPI<br/>
		/// Type DbAlpha (OdbcType NVarChar)<br/>
		/// 36 Alpha, 0 Decimal, 36 MaximumLength<br/>
		/// User Defined Field, for a general purpose String<br/>
		/// </summary>
		[ColumnAttribute(OCPI.CKSDMSPRINTGUID,
			false,
			true,
			OdbcType.NVarChar,
			36,
			false,
			null,
			"QUALARO.DMS Print GUID",
			"0;0;36",
			411,
			false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get { return _cKSDMSPRINTGUID; }
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
		}

		public OCPIRow()
		{
			var columns = GetPropertyColumns();
			SetColumn(ref _docEntry, columns[OCPI.DocEntry]);
			SetColumn(ref _draftKey, columns["DraftKey"]);
			SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
			SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
			SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
			SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
			SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
		}

		#region Implementation of TableDefinitionBase

		internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
		{
			var dict = new Dictionary<string, (Column column, object? value)>();
			AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _draftKey, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch1, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdcSearch2, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_AdrDocRef, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_Send_eINV, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
			return dict;
		}

		public OCPIRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new[] {OCPI.DocEntry};
		}

		public override string[] GetPrimaryKeys()
		{
			return new[] {  _docEntry.Value.ToString(),  };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _docEntry, keys[0]);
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

		#region Implementation of IDraftKeyColumn
		public string GetDraftKeyColumn()
		{
			return OCPI.DraftKey;
		}

		public int GetDraftKey()
		{
			return _draftKey.Value;
		}

		public void SetDraftKey(int draftKey)
		{
			UpdateColumn(ref _draftKey, draftKey);
		}
		#endregion
	}
}
