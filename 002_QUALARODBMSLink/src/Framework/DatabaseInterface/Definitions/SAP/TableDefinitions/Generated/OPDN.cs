#pragma warning disable CS1591
using System;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions
{
	namespace SAP
	{
		/// <summary>
		/// Table "OPDN" - Delivery
		/// </summary>
		public abstract class OPDN : TableDefinitionBase
		{
			public enum QUALARO_Send_eINVs : int
			{
				BPDefault = 0,
				Yes_GenerateNew = 1,
				No = 2,
				No_Sent = 3,
				Yes = 4
			}
			/// <summary>
			/// This field refers to <see cref="Table.Name"/>.
			/// <para>For table <see cref="OPDN"/>, this property has the value <value>OPDN</value></para>
			/// </summary>
			public const string TableName = "OPDN";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>15</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="CardCode"/></para>
			/// </summary>
			public const string CardCode = "CardCode";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="CntctCode"/></para>
			/// </summary>
			public const string CntctCode = "CntctCode";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DiscSumFC"/></para>
			/// </summary>
			public const string DiscSumFC = "DiscSumFC";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>3</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocCur"/></para>
			/// </summary>
			public const string DocCur = "DocCur";
			/// <summary>
			/// This column has <value>DATE</value> type with length <value>16</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocDate"/></para>
			/// </summary>
			public const string DocDate = "DocDate";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>True</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>False</value></para>
			/// <para>- Code field for property <see cref="DocEntry"/></para>
			/// </summary>
			public const string DocEntry = "DocEntry";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocNum"/></para>
			/// </summary>
			public const string DocNum = "DocNum";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocRate"/></para>
			/// </summary>
			public const string DocRate = "DocRate";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocTotal"/></para>
			/// </summary>
			public const string DocTotal = "DocTotal";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DocTotalFC"/></para>
			/// </summary>
			public const string DocTotalFC = "DocTotalFC";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="DraftKey"/></para>
			/// </summary>
			public const string DraftKey = "draftKey";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>100</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="NumAtCard"/></para>
			/// </summary>
			public const string NumAtCard = "NumAtCard";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="OwnerCode"/></para>
			/// </summary>
			public const string OwnerCode = "OwnerCode";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>20</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="Project"/></para>
			/// </summary>
			public const string Project = "Project";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>50</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="QUALARO_AdcSearch1"/></para>
			/// <para>- Default value: <value>0;0;50</value></para>
			/// </summary>
			public const string QUALARO_AdcSearch1 = "U_QUALARO_AdcSearch1";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>50</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="QUALARO_AdcSearch2"/></para>
			/// <para>- Default value: <value>0;0;50</value></para>
			/// </summary>
			public const string QUALARO_AdcSearch2 = "U_QUALARO_AdcSearch2";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>50</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="QUALARO_AdrDocRef"/></para>
			/// <para>- Default value: <value>0;0;50</value></para>
			/// </summary>
			public const string QUALARO_AdrDocRef = "U_QUALARO_AdrDocRef";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>50</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="QUALARO_BarcodeID"/></para>
			/// <para>- Default value: <value>0;0;50</value></para>
			/// </summary>
			public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>10</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="QUALARO_Send_eINV"/></para>
			/// <para>- Default value: <value>0;0;1;No - Sent;No;Yes - GenerateNew;Yes</value></para>
			/// </summary>
			public const string QUALARO_Send_eINV = "U_QUALARO_Send_eINV";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>11</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="CKSDMSFILEID"/></para>
			/// <para>- Default value: <value>2;0;11</value></para>
			/// </summary>
			public const string CKSDMSFILEID = "U_CKSDMSFILEID";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>11</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="CKSDMSID"/></para>
			/// <para>- Default value: <value>2;0;11</value></para>
			/// </summary>
			public const string CKSDMSID = "U_CKSDMSID";
			/// <summary>
			/// This column has <value>NVARCHAR</value> type with length <value>36</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="CKSDMSPRINTGUID"/></para>
			/// <para>- Default value: <value>0;0;36</value></para>
			/// </summary>
			public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
			/// <summary>
			/// This column has <value>DATE</value> type with length <value>16</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="UpdateDate"/></para>
			/// </summary>
			public const string UpdateDate = "UpdateDate";
			/// <summary>
			/// This column has <value>INT</value> type with length <value>4</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="UpdateTS"/></para>
			/// </summary>
			public const string UpdateTS = "UpdateTS";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="VatSum"/></para>
			/// </summary>
			public const string VatSum = "VatSum";
			/// <summary>
			/// This column has <value>DECIMAL</value> type with length <value>21</value>.
			/// <para>- PK: <value>False</value></para>
			/// <para>- Primary: <value>False</value></para>
			/// <para>- Nullable: <value>True</value></para>
			/// <para>- Code field for property <see cref="VatSumFC"/></para>
			/// </summary>
			public const string VatSumFC = "VatSumFC";
			protected OPDN() { }
		}
	}
}
#pragma warning restore CS1591
