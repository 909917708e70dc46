using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// An abstract class defining the OPOR table.
	/// </summary>
	public abstract class OPOR : TableDefinitionBase
	{
		public const string TableName = "OPOR";           // Order
		public const string CardCode = "CardCode";               // Customer Code
		public const string CntctCode = "CntctCode";              // Gegenüber Nummer
		public const string DiscSumFC = "DiscSumFC";              // Discount total in FC
		public const string DocCur = "DocCur";                // FC Code
		public const string DocDate = "DocDate";                // Posting Date
		public const string DocEntry = "DocEntry";              // Internal Document number
		public const string DocNum = "DocNum";                // Document number
		public const string DocRate = "DocRate";                // FC Document rate
		public const string DocTotal = "DocTotal";               // Document Total (SC)
		public const string DocTotalFC = "DocTotalFC";             // Document Total (FC)
		public const string DraftKey = "draftKey";              // Entry No. in Draft file for Attachment compatibility (Internal)
		public const string NumAtCard = "NumAtCard";              // Customers ref. no.
		public const string OwnerCode = "OwnerCode";              // Employee ID (IDNo in USR)
		public const string Project = "Project";               // Project Code			
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";      // AdHoc Search Field 1
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";      // AdHoc Search Field 2
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";       // Address Document Reference
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";       // QUALARO.DMS Barcode Id
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";       // Electronic Invoicing to be sent / has been sent
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";       // QUALARO.DMS File Id
		public const string CKSDMSID = "U_CKSDMSID";           // QUALARO.DMS Id
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";     // QUALARO.DMS Print GUID
		public const string UpdateDate = "UpdateDate";           // Date of the Update Status
		public const string UpdateTS = "UpdateTS";             // Update Time Stamp ex. 1552 = 15:52 
		public const string VatSum = "VatSum";               // Sales Tax (SC)
		public const string VatSumFC = "VatSumFC";             // Sales Tax (FC)

		public enum QUALARO_Send_eINVs : int { BPDefault, Yes_GenerateNew, No, No_Sent, Yes };
	}
}
