/*
 * Declares the "@QUALARO_ARCHIVELINKINGS" table name and its column names as string constants for
 * subclasses to use. The five U_ constants carry the prefix in their value, while the S_ constants
 * hold the plain column name. The protected constructor means only derived classes create
 * instances.
 */
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
	public abstract class ARCHIVELINKINGS : TableDefinitionBase
	{
		public const string TableName = "@QUALARO_ARCHIVELINKINGS";

		public const string S_Canceled = "Canceled";
		public const string S_CreateDate = "CreateDate";
		public const string S_CreateTime = "CreateTime";
		public const string S_Creator = "Creator";
		public const string S_DataSource = "DataSource";
		public const string S_DocEntry = "DocEntry";
		public const string S_DocNum = "DocNum";
		public const string S_Handwrtten = "Handwrtten";
		public const string S_Instance = "Instance";
		public const string S_LogInst = "LogInst";
		public const string S_Object = "Object";
		public const string S_Period = "Period";
		public const string S_Remark = "Remark";
		public const string S_RequestStatus = "RequestStatus";
		public const string S_Series = "Series";
		public const string S_Status = "Status";
		public const string S_Transfered = "Transfered";
		public const string B1ToArchiveId = "U_B1ToArchiveId";
		public const string ObjType = "U_ObjType";
		public const string PrimaryKey1 = "U_PrimaryKey1";
		public const string PrimaryKey2 = "U_PrimaryKey2";
		public const string UserCodeCreator = "U_UserCodeCreator";
		public const string S_UpdateDate = "UpdateDate";
		public const string S_UpdateTime = "UpdateTime";
		public const string S_UserSign = "UserSign";
		/// <summary>
		/// These three repeat the values of S_CreateDate, S_CreateTime and S_DocEntry, so either
		/// name refers to the same column.
		/// </summary>
		public const string CreateDate = "CreateDate";
		public const string CreateTime = "CreateTime";
		public const string Id = "DocEntry";

		protected ARCHIVELINKINGS()
		{
		}
	}
}
