/*
 * Declares the column-name constants for the OIEI table and an enum named after its
 * U_QUALARO_Send_eINV column.
 */
#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System.Data.Odbc;
    using QUALARO.Globals.Utility;

	public abstract class OIEI : TableDefinitionBase
	{
		public const string TableName = "OIEI";
		public const string DocEntry = "DocEntry";
		public const string DraftKey = "draftKey";
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		public const string CKSDMSID = "U_CKSDMSID";
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		protected OIEI()
		{
		}

		/// <summary>
		/// Each member has an explicit number, so reordering the members leaves their values
		/// unchanged. BPDefault is 0, the default value of the type.
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			BPDefault = 0,
			Yes_GenerateNew = 1,
			No = 2,
			No_Sent = 3,
			Yes = 4,
		}
	}
}
#pragma warning restore 1591
