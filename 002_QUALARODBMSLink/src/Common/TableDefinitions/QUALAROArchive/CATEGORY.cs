/*
 * Holds the category table's name and its column names as string constants, for use in place of
 * literal names; the abstract class declares nothing else.
 */
using QUALARO.Globals.Utility;
using System;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    public abstract class CATEGORY : TableDefinitionBase
    {
        #region Constants

        #region Table Name

        public const string TableName = "@QUALARO_CATEGORY";

        #endregion Table Name

        #region Column Names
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
        /// <summary>
        /// CategoryName is the one column here whose name carries the U_ prefix; every other
        /// constant names a column without it.
        /// </summary>
        public const string CategoryName = "U_CategoryName";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";

        #endregion Column Names

        #region Primary Key Columns
        /// <summary>
        /// Id aliases DocEntry, so code can name the key column as Id; both constants yield the
        /// same string.
        /// </summary>
        public const string Id = S_DocEntry;
        #endregion Primary Key Columns
        #endregion Constants
    }
}
