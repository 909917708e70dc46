using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	/// <summary>
	/// Represents the table OPRQ in the database.
	/// </summary>
	public abstract class OPRQ : TableDefinitionBase
	{
		#region Constants

		/// <summary>
		/// The name of the table in the database.
		/// </summary>
		public new const string TableName = "OPRQ";

		#region Columns

		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string CardCode = "CardCode";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string CntctCode = "CntctCode";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string DocDate = "DocDate";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string DocEntry = "DocEntry";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string DocNum = "DocNum";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string DraftKey = "draftKey";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string NumAtCard = "NumAtCard";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string OwnerCode = "OwnerCode";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string Project = "Project";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string UpdateDate = "UpdateDate";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string UpdateTS = "UpdateTS";
		/// <summary>
		/// The name of the column in the C# object.
		/// </summary>
		public const string VatSum = "VatSum";

		/// <summary>
		/// The name of the column's data in the database.
		/// </summary>
		public enum QUALARO_Send_eINVs
		{
			/// <summary>
			/// The name of the column's data in the database.
			/// </summary>
			BPDefault = 0,
			/// <summary>
			/// The name of the column's data in the database.
			/// </summary>
			Yes_GenerateNew = 1,
			/// <summary>
			/// The name of the column's data in the database.
			/// </summary>
			No = 2,
			/// <summary>
			/// The name of the column's data in the database.
			/// </summary>
			No_Sent = 3,
			/// <summary>
			/// The name of the column's data in the database.
			/// </summary>
			Yes = 4,
		}

		#endregion
		#endregion

		#region Construction

		protected OPRQ()
		{
		}

		#endregion
	}
}
