using System.Data.Common;
using System.Data.Odbc;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	#region OPRR
	/// <summary>
	/// Table definition for OPRR - Anfragen / Purchase Quotation (oPurchaseQuotation)
	/// </summary>
	public abstract class OPRR: TableDefinitionBase
	{
		/// <summary>
		/// Name of the table
		/// </summary>
		public const string TableName = "OPRR";


		/// <summary>
		/// CardCode
		/// </summary>
		/// <remarks>
		/// Customer/Vendor Code
		/// </remarks>
		public const string CardCode = "CardCode";
		/// <summary>
		/// CntctCode
		/// </summary>
		/// <remarks>
		/// Contact Person
		/// </remarks>
		public const string CntctCode = "CntctCode";
		/// <summary>
		/// DocDate
		/// </summary>
		/// <remarks>
		/// Posting Date
		/// </remarks>
		public const string DocDate = "DocDate";
		/// <summary>
		/// DocEntry
		/// </summary>
		/// <remarks>
		/// Numerator
		/// </remarks>
		public const string DocEntry = "DocEntry";
		/// <summary>
		/// DocNum
		/// </summary>
		/// <remarks>
		/// Document Number
		/// </remarks>
		public const string DocNum = "DocNum";
		/// <summary>
		/// draftKey
		/// </summary>
		/// <remarks>
		/// Document Draft Internal ID
		/// </remarks>
		public const string DraftKey = "draftKey";
		/// <summary>
		/// NumAtCard
		/// </summary>
		/// <remarks>
		/// Customer/Vendor Ref. No.
		/// </remarks>
		public const string NumAtCard = "NumAtCard";
		/// <summary>
		/// U_QUALARO_AdcSearch1
		/// </summary>
		/// <remarks>
		/// Adc Search Field 1
		/// </remarks>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
		/// <summary>
		/// U_QUALARO_AdcSearch2
		/// </summary>
		/// <remarks>
		/// Adc Search Field 2
		/// </remarks>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
		/// <summary>
		/// U_QUALARO_AdrDocRef
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS Adr Reference
		/// </remarks>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
		/// <summary>
		/// U_QUALARO_BarcodeID
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS Barcode Id
		/// </remarks>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// U_QUALARO_Send_eINV
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS Send eINVOICE
		/// </remarks>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
		/// <summary>
		/// U_CKSDMSFILEID
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS File Id
		/// </remarks>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// U_CKSDMSID
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS Id
		/// </remarks>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// U_CKSDMSPRINTGUID
		/// </summary>
		/// <remarks>
		/// QUALARO.DMS Print GUID
		/// </remarks>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		/// <summary>
		/// UpdateDate
		/// </summary>
		/// <remarks>
		/// Date of Update
		/// </remarks>
		public const string UpdateDate = "UpdateDate";
		/// <summary>
		/// UpdateTS
		/// </summary>
		/// <remarks>
		/// Update Full Time
		/// </remarks>
		public const string UpdateTS = "UpdateTS";
		/// <summary>
		/// VatSum
		/// </summary>
		/// <remarks>
		/// Total Tax
		/// </remarks>
		public const string VatSum = "VatSum";

		/// <summary>
		/// Possible values of U_QUALARO_Send_eINV
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// BP Default
			/// </summary>
			BPDefault,
			/// <summary>
			/// Yes - Generate new
			/// </summary>
			Yes_GenerateNew,
			/// <summary>
			/// No
			/// </summary>
			No,
			/// <summary>
			/// No - Sent
			/// </summary>
			No_Sent,
			/// <summary>
			/// Yes
			/// </summary>
			Yes
		}


		/// <summary>
		/// Default constructor of the OPRR table
		/// </summary>
		protected OPRR() { }
	}
	#endregion // OPRR
}
