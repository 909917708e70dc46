/*
 * Defines the OCRD table name, its column names and the enums used by some of its columns, as
 * constants for derived row classes. User-defined columns keep their U_ prefix in the constant
 * value, while the standard ones equal their identifier names.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using QUALARO.DBMS.Database;

	public abstract class OCRD : TableDefinitionBase
	{
		public const string		TableName			= "OCRD" ;
		public const string		AddID				= "AddID" ;
		public const string		Address				= "Address" ;
		public const string		CardCode			= "CardCode" ;
		public const string		CardFName			= "CardFName" ;
		public const string		CardName			= "CardName" ;
		public const string		CardType			= "CardType" ;
		public const string		City				= "City" ;
		public const string		Country				= "Country" ;
		public const string		CreateDate			= "CreateDate" ;
		public const string		Currency			= "Currency" ;
		public const string		DflIBAN				= "DflIBAN" ;
		public const string		DocEntry			= "DocEntry" ;
		public const string		E_Mail				= "E_Mail" ;
		public const string		FatherType			= "FatherType" ;
		public const string		Fax					= "Fax" ;
		public const string		GlblLocNum			= "GlblLocNum" ;
		public const string		GroupCode			= "GroupCode" ;
		public const string		GroupNum			= "GroupNum" ;
		public const string		IntrntSite			= "IntrntSite" ;
		public const string		LicTradNum			= "LicTradNum" ;
		public const string		MailAddres			= "MailAddres" ;
		public const string		MailZipCod			= "MailZipCod" ;
		public const string		OwnerCode			= "OwnerCode" ;
		public const string		Phone1				= "Phone1" ;
		public const string		QUALARO_BarcodeID		= "U_QUALARO_BarcodeID" ;
		public const string		QUALARO_LeitwegId		= "U_QUALARO_LeitwegId" ;
		public const string		QUALARO_MailDocAllow	= "U_QUALARO_MailDocAllow" ;
		public const string		QUALARO_MailOrPrint		= "U_QUALARO_MailOrPrint" ;
		/// <summary>
		/// Same U_QUALARO_Send_eINV column name as the one declared on OCPVRow.
		/// </summary>
		public const string		QUALARO_Send_eINV		= "U_QUALARO_Send_eINV" ;
		public const string		QUALARO_ZUGFeTestInd	= "U_QUALARO_ZUGFeTestInd" ;
		public const string		QUALARO_ZUGFeVersn		= "U_QUALARO_ZUGFeVersn" ;
		public const string		CKSDMSFILEID		= "U_CKSDMSFILEID" ;
		public const string		CKSDMSID			= "U_CKSDMSID" ;
		public const string		CKSDMSPRINTGUID		= "U_CKSDMSPRINTGUID" ;
		public const string		UpdateDate			= "UpdateDate" ;
		public const string		UpdateTS			= "UpdateTS" ;
		public const string		ZipCode				= "ZipCode" ;

		protected OCRD ()
		{
		}

		/// <summary>
		/// Members get implicit values from declaration order, E_MailAndPrint 0, E_Mail 1 and Print
		/// 2, so inserting or reordering members changes the numbers of existing ones.
		/// </summary>
		public enum QUALARO_MailOrPrints
		{
			E_MailAndPrint,
			E_Mail,
			Print,
		}

		/// <summary>
		/// Implicit values again: ZUGFeRD10 is 0 and QUALARO_None, placed last, is 8, so any
		/// version added before it shifts its value.
		/// </summary>
		public enum QUALARO_ZUGFeVersns
		{
			ZUGFeRD10,
			ZUGFeRD20,
			ZUGFeRD211Factur_X,
			ZUGFeRD211XRechnung122,
			XRechnung122,
			XRechnung20,
			XRechnung21,
			XRechnung22,
			// no stored code: the fallback of U_QUALARO_ZUGFeVersn
			QUALARO_None,
		}

		/// <summary>
		/// Customer is 0, Lead 1 and Vendor 2 by declaration order.
		/// </summary>
		public enum CardTypes
		{
			Customer,
			Lead,
			Vendor,
		}

		/// <summary>
		/// Two members, DeliveryConsolidation 0 and PaymentsSummary 1.
		/// </summary>
		public enum FatherTypes
		{
			DeliveryConsolidation,
			PaymentsSummary,
		}
	}
}
