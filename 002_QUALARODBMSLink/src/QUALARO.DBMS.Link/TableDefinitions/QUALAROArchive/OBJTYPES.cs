/*
 * Gives string constants for the column names of the @QUALARO_OBJTYPES table, so code can refer to
 * its columns by name through this abstract type. It declares no row fields or methods.
 */
#pragma warning disable CA1068
// Generated code. Regeneration will overwrite.

using QUALARO.DBMS;
using System;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive {
    public abstract class OBJTYPES : TableDefinitionBase {
        // Table Name - For indexing based on table name. View generator for a more friendly method to index.
        public new const string TableName = "@QUALARO_OBJTYPES";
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
        /// These two are the only names with the U_ prefix; all the other constants use the bare
        /// database column name.
        /// </summary>
        public const string DefaultCategory = "U_DefaultCategory";
        public const string Name = "U_Name";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";

        /// <summary>
        /// Hides the base Id constant and points it at DocEntry, so code indexing by Id reaches the
        /// key column.
        /// </summary>
        public new const string Id = "DocEntry";
    }
}
#pragma warning restore CA1068
