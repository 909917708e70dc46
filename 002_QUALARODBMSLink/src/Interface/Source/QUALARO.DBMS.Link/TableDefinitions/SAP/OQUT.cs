using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Table "Sales Quotation" (given name: OQUT)
	/// </summary>
	public abstract class OQUT : TableDefinitionBase
	{
		/// <summary>
		/// Table name = OQUT.
		/// </summary>
		public const string TableName = "OQUT";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Customer/Vendor Code, ColumnType = CHAR[15], columnName = CardCode.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Customer No.'.
		/// </summary>
		public const string CardCode = "CardCode";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Contact Person, ColumnType = INTEGER, columnName = CntctCode.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Contact Person'.
		/// </summary>
		public const string CntctCode = "CntctCode";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Document Currency, ColumnType = CHAR[3], columnName = DocCur.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Document currency'.
		/// </summary>
		public const string DocCur = "DocCur";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Posting Date, ColumnType = DATE, columnName = DocDate.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Posting Date'.
		/// </summary>
		public const string DocDate = "DocDate";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Internal Number, ColumnType = INTEGER, columnName = DocEntry.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Internal Numbering'.
		/// </summary>
		public const string DocEntry = "DocEntry";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Document Number, ColumnType = INTEGER, columnName = DocNum.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Document Numbering'.
		/// </summary>
		public const string DocNum = "DocNum";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Document Rate, ColumnType = MONEY, columnName = DocRate.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Document Exchange Rate'.
		/// </summary>
		public const string DocRate = "DocRate";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = DocTotal, ColumnType = MONEY, columnName = DocTotal.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Document Total Incl. Tax'.
		/// </summary>
		public const string DocTotal = "DocTotal";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Document Draft Internal ID, ColumnType = INTEGER, columnName = draftKey.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is '-1').
		///<para></para>
		/// description = 'Document Draft Internal ID'.
		/// </summary>
		public const string DraftKey = "draftKey";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = BP Reference No., ColumnType = CHAR[100], columnName = NumAtCard.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Customer Reference No.'.
		/// </summary>
		public const string NumAtCard = "NumAtCard";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Owner Code, ColumnType = INTEGER, columnName = OwnerCode.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Employee ID'.
		/// </summary>
		public const string OwnerCode = "OwnerCode";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Project ID, ColumnType = CHAR[20], columnName = Project.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Project'.
		/// </summary>
		public const string Project = "Project";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Adc Search Field 1, ColumnType = CHAR[254], columnName = U_QUALARO_AdcSearch1.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'ADC Search field 1'.
		/// </summary>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Adc Search Field 2, ColumnType = CHAR[254], columnName = U_QUALARO_AdcSearch2.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'ADC Search field 2'.
		/// </summary>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS Adr Reference, ColumnType = CHAR[100], columnName = U_QUALARO_AdrDocRef.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Adr Reference'.
		/// </summary>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS Barcode Id, ColumnType = CHAR[50], columnName = U_QUALARO_BarcodeID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Barcode ID'.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS Send eINVOICE, ColumnType = CHAR[1], columnName = U_QUALARO_Send_eINV.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is 'B').
		///<para></para>
		/// description = 'QUALARO.DMS Send eINVOICE'.
		///<para></para>
		/// isValidValue is set, with values:
		///<para></para>
		/// 'B' = 'BP Default',
		///<para></para>
		/// 'G' = 'Yes - Generate new',
		///<para></para>
		/// 'N' = 'No',
		///<para></para>
		/// 'S' = 'No - Sent',
		///<para></para>
		/// 'Y' = 'Yes'.
		/// </summary>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS File Id, ColumnType = INTEGER, columnName = U_CKSDMSFILEID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS File Id'.
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS Id, ColumnType = INTEGER, columnName = U_CKSDMSID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Id'.
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = QUALARO.DMS Print GUID, ColumnType = CHAR[36], columnName = U_CKSDMSPRINTGUID.
		///<para></para>
		/// Can be 'NULL' because (nullable is true, defaultValue is missing or null).
		///<para></para>
		/// description = 'QUALARO.DMS Print GUID'.
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Date of Update, ColumnType = DATE, columnName = UpdateDate.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Update or creation date of the document'.
		/// </summary>
		public const string UpdateDate = "UpdateDate";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Update Full Time, ColumnType = INTEGER, columnName = UpdateTS.
		///<para></para>
		/// Cannot be 'NULL'.
		/// </summary>
		public const string UpdateTS = "UpdateTS";

		/// <summary>
		/// Column name for the ColumnInfo detail:
		///Title = Total Tax, ColumnType = MONEY, columnName = VatSum.
		///<para></para>
		/// Cannot be 'NULL'.
		///<para></para>
		/// description = 'Total tax amount in system currency'.
		/// </summary>
		public const string VatSum = "VatSum";

		/// <summary>
		/// Abstract class, default constructor inheritance locked.
		/// </summary>
		protected OQUT()
		{
		}
		/// <summary>
		/// Valid enumeration counter-part of the 'QUALARO_Send_eINV'column's valid values
		///<para></para>
		/// 'B' = 'BP Default',
		///<para></para>
		/// 'G' = 'Yes - Generate new',
		///<para></para>
		/// 'N' = 'No',
		///<para></para>
		/// 'S' = 'No - Sent',
		///<para></para>
		/// 'Y' = 'Yes'.
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// 'B'.
			/// </summary>
			BPDefault,
			/// <summary>
			/// 'G'.
			/// </summary>
			Yes_GenerateNew,
			/// <summary>
			/// 'N'.
			/// </summary>
			No,
			/// <summary>
			/// 'S'.
			/// </summary>
			No_Sent,
			/// <summary>
			/// 'Y'.
			/// </summary>
			Yes
		}
	}
}
