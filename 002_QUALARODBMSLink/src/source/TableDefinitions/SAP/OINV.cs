namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// A/R Invoice documents
	/// </summary>
	public abstract class OINV : TableDefinitionBase
	{
		/// <summary>
		/// Name of the table supplied with this definition
		/// </summary>
		public const string TableName = "OINV";
		/// <summary>
		/// Customer/Vendor Code Data source: C (Business Partner Code)
		/// </summary>
		public const string CardCode = "CardCode";
		/// <summary>
		/// Contact Person Field: Account Code
		/// </summary>
		public const string CntctCode = "CntctCode";
		/// <summary>
		/// DiscSumFC
		/// </summary>
		public const string DiscSumFC = "DiscSumFC";

		/// <summary>
		/// The document currency Data source: C (Currency)
		/// </summary>
		public const string DocCur = "DocCur";

		/// <summary>
		/// The posting date Data source: D
		/// </summary>
		public const string DocDate = "DocDate";

		/// <summary>
		/// Primary key Data source: 0
		/// </summary>
		public const string DocEntry = "DocEntry";

		/// <summary>
		/// Document number Data source: 0
		/// </summary>
		public const string DocNum = "DocNum";
		/// <summary>
		/// The exchange rate between the local currency and the document currency. Data source: B
		/// </summary>
		public const string DocRate = "DocRate";

		/// <summary>
		/// The total amount of the document in the local currency including tax. Data source: S
		/// </summary>
		public const string DocTotal = "DocTotal";

		/// <summary>
		/// Total document amount in foreign currency Data source: S
		/// </summary>
		public const string DocTotalFC = "DocTotalFC";
		/// <summary>
		/// Key to a reserve object Field: Draft
		/// </summary>
		public const string DraftKey = "draftKey";

		/// <summary>
		/// The customer’s order number. Data source: F
		/// </summary>
		public const string NumAtCard = "NumAtCard";

		/// <summary>
		/// Owner ID Data source: O
		/// </summary>
		public const string OwnerCode = "OwnerCode";
		/// <summary>
		/// QUALARO.DMS ADC Search Code 1 U_QUALARO_AdcSearch1 (1;0;1;)
		/// </summary>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
		/// <summary>
		/// QUALARO.DMS ADC Search Code 2 U_QUALARO_AdcSearch2 (1;0;1;)
		/// </summary>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
		/// <summary>
		/// QUALARO.DMS ADC Document Ref U_QUALARO_AdrDocRef (1;0;100;)
		/// </summary>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
		/// <summary>
		/// QUALARO.DMS Barcode Id U_QUALARO_BarcodeID (0;0;50;)
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// QUALARO.DMS eINV Fiag U_QUALARO_Send_eINV (1;21;18;4;10;Yes;Y;Yes and gen new;E;No;N;No send;S;No not sent;A;)
		/// </summary>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// Business Partner based
			/// </summary>
			BPDefault,
			/// <summary>
			/// Yes and gen new
			/// </summary>
			Yes_GenerateNew,
			/// <summary>
			/// No send
			/// </summary>
			No,
			/// <summary>
			/// No not sent
			/// </summary>
			No_Sent,
			/// <summary>
			/// Yes
			/// </summary>
			Yes,
		}
		/// <summary>
		/// QUALARO.DMS File Id U_CKSDMSFILEID (2;0;11;)
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// QUALARO.DMS Id U_CKSDMSID (2;0;11;)
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// QUALARO.DMS Print GUID U_CKSDMSPRINTGUID (0;0;36;)
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		/// <summary>
		/// The current date Data source: D
		/// </summary>
		public const string UpdateDate = "UpdateDate";
		/// <summary>
		/// The current time Data source: F
		/// </summary>
		public const string UpdateTS = "UpdateTS";
		/// <summary>
		/// The total VAT amount in local currency Data source: S
		/// </summary>
		public const string VatSum = "VatSum";
		/// <summary>
		/// The total VAT amount in the document currency Data source: S
		/// </summary>
		public const string VatSumFC = "VatSumFC";

		protected OINV()
		{
		}
	}
}
