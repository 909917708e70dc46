#pragma warning disable CS1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Defines column names and values for the ORPC table
	/// </summary>
	public abstract class ORPC : TableDefinitionBase
	{
		#region TableDef

		/// <summary>
		/// The name of the table
		/// </summary>
		public const string TableName = "ORPC";

		/// <summary>
		/// Customer/Vendor Code
		/// </summary>
		public const string CardCode = "CardCode";

		/// <summary>
		/// Contact Person
		/// </summary>
		public const string CntctCode = "CntctCode";

		/// <summary>
		/// Total Discount in FC
		/// </summary>
		public const string DiscSumFC = "DiscSumFC";

		/// <summary>
		/// Posting Date
		/// </summary>
		public const string DocDate = "DocDate";

		/// <summary>
		/// Numerator
		/// </summary>
		public const string DocEntry = "DocEntry";

		/// <summary>
		/// Document Number
		/// </summary>
		public const string DocNum = "DocNum";

		/// <summary>
		/// Document Total in FC
		/// </summary>
		public const string DocTotalFC = "DocTotalFC";

		/// <summary>
		/// Document Draft Internal ID
		/// </summary>
		public const string DraftKey = "draftKey";

		/// <summary>
		/// Customer/Vendor Ref. No.
		/// </summary>
		public const string NumAtCard = "NumAtCard";

		/// <summary>
		/// Document Owner
		/// </summary>
		public const string OwnerCode = "OwnerCode";

		/// <summary>
		/// Project Code
		/// </summary>
		public const string Project = "Project";

		/// <summary>
		/// Adc Search Field 1
		/// </summary>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";

		/// <summary>
		/// Adc Search Field 2
		/// </summary>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";

		/// <summary>
		/// QUALARO.DMS Adr Reference
		/// </summary>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";

		/// <summary>
		/// QUALARO.DMS Barcode Id
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		/// <summary>
		/// QUALARO.DMS Send eINVOICE
		/// </summary>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";

		/// <summary>
		/// QUALARO.DMS File Id
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// QUALARO.DMS Id
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// QUALARO.DMS Print GUID
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		/// <summary>
		/// Date of Update
		/// </summary>
		public const string UpdateDate = "UpdateDate";

		/// <summary>
		/// Update Full Time
		/// </summary>
		public const string UpdateTS = "UpdateTS";

		/// <summary>
		/// Total Tax
		/// </summary>
		public const string VatSum = "VatSum";

		/// <summary>
		/// Tax Amount (FC)
		/// </summary>
		public const string VatSumFC = "VatSumFC";

		/// <summary>
		/// Defines possible values for the QUALARO.DMS Send eINVOICE column
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// Marks the QUALARO_Send_eINV column as having the value 'BP Default'
			/// </summary>
			BPDefault = 0,

			/// <summary>
			/// Marks the QUALARO_Send_eINV column as having the value 'Yes - Generate new'
			/// </summary>
			Yes_GenerateNew = 1,

			/// <summary>
			/// Marks the QUALARO_Send_eINV column as having the value 'No'
			/// </summary>
			No = 2,

			/// <summary>
			/// Marks the QUALARO_Send_eINV column as having the value 'No - Sent'
			/// </summary>
			No_Sent = 3,

			/// <summary>
			/// Marks the QUALARO_Send_eINV column as having the value 'Yes'
			/// </summary>
			Yes = 4
		}

		protected ORPC() : base() { }

		#endregion TableDef
	}
}

#pragma warning restore CS1591
