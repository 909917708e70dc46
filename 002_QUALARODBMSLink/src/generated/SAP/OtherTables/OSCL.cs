/*
 * Holds the OSCL table name and its column names as constants, which OSCLRow inherits and uses for
 * keys and interface lookups.
 */
#nullable enable

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OSCL : TableDefinitionBase
	{
		public const string TableName = "OSCL";

		/// <summary>
		/// The values are database column names such as "callID", which differ in case from
		/// OSCLRow's property names.
		/// </summary>
		public const string CallID = "callID";
		public const string CreateDate = "createDate";
		public const string Customer = "customer";
		public const string DocNum = "DocNum";
		public const string Subject = "subject";
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		public const string CKSDMSID = "U_CKSDMSID";
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
	}
}
