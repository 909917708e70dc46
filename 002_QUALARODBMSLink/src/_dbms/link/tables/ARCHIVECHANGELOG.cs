using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
	/// <summary>Base class to be used for UDT @QUALARO_ARCHIVECHNGELOG in the code</summary>
	public abstract class ARCHIVECHANGELOG : TableDefinitionBase
	{
		/// <summary>Table name in the database</summary>
		public const string TableName = "@QUALARO_ARCHIVECHNGELOG";

		/// <summary>Property name for the column Canceled: Cancelled</summary>
		public const string S_Canceled = "Canceled";

		/// <summary>Property name for the column CreateDate: Create Date</summary>
		public const string S_CreateDate = "CreateDate";

		/// <summary>Property name for the column CreateTime: Create Time</summary>
		public const string S_CreateTime = "CreateTime";

		/// <summary>Property name for the column Creator: Creator</summary>
		public const string S_Creator = "Creator";

		/// <summary>Property name for the column DataSource: Data Source</summary>
		public const string S_DataSource = "DataSource";

		/// <summary>Property name for the column DocEntry: Container</summary>
		public const string S_DocEntry = "DocEntry";

		/// <summary>Property name for the column DocNum: Document Number</summary>
		public const string S_DocNum = "DocNum";

		/// <summary>Property name for the column Handwrtten: Manual</summary>
		public const string S_Handwrtten = "Handwrtten";

		/// <summary>Property name for the column Instance: Instance</summary>
		public const string S_Instance = "Instance";

		/// <summary>Property name for the column LogInst: Log Instance</summary>
		public const string S_LogInst = "LogInst";

		/// <summary>Property name for the column Object: Object</summary>
		public const string S_Object = "Object";

		/// <summary>Property name for the column Period: Period</summary>
		public const string S_Period = "Period";

		/// <summary>Property name for the column Remark: Remark</summary>
		public const string S_Remark = "Remark";

		/// <summary>Property name for the column RequestStatus: Request Status</summary>
		public const string S_RequestStatus = "RequestStatus";

		/// <summary>Property name for the column Series: Series</summary>
		public const string S_Series = "Series";

		/// <summary>Property name for the column Status: Document Status</summary>
		public const string S_Status = "Status";

		/// <summary>Property name for the column Transfered: Transferred</summary>
		public const string S_Transfered = "Transfered";

		/// <summary>Property name for the column ArchiveId: ArchiveId</summary>
		public const string ArchiveId = "U_ArchiveId";

		/// <summary>Property name for the column CategoryId: CategoryId</summary>
		public const string CategoryId = "U_CategoryId";

		/// <summary>Property name for the column DepartmentId: DepartmentId</summary>
		public const string DepartmentId = "U_DepartmentId";

		/// <summary>Property name for the column Dictionary: Dictionary</summary>
		public const string Dictionary = "U_Dictionary";

		/// <summary>Property name for the column Reference: Reference</summary>
		public const string Reference = "U_Reference";

		/// <summary>Property name for the column UserCodeUpdate: UserCodeUpdate</summary>
		public const string UserCodeUpdate = "U_UserCodeUpdate";

		/// <summary>Property name for the column UpdateDate: Update Date</summary>
		public const string S_UpdateDate = "UpdateDate";

		/// <summary>Property name for the column UpdateTime: Update Time</summary>
		public const string S_UpdateTime = "UpdateTime";

		/// <summary>Property name for the column UserSign: Owner</summary>
		public const string S_UserSign = "UserSign";

		/// <summary>Property name for the column Id: Container</summary>
		public const string Id = "DocEntry";

		/// <summary>Property name for the column UpdateDate: Update Date</summary>
		public const string UpdateDate = "UpdateDate";

		/// <summary>Property name for the column UpdateTime: Update Time</summary>
		public const string UpdateTime = "UpdateTime";

	}
}
