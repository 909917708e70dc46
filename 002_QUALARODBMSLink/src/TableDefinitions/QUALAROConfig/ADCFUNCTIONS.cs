/*
 * Holds the table name and the column names of the @QUALARO_ADCFUNCTIONS table as string
 * constants, and nothing else. ADCFUNCTIONSRow inherits this class and uses these constants in its
 * Table and Column attributes, so both files use the same spelling of each name.
 */
using System;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADCFUNCTIONS : TableDefinitionBase
    {
        /// <summary>
        /// ADCFUNCTIONSRow passes this constant to its Table attribute, so changing it changes the
        /// table that the row type binds to.
        /// </summary>
        public const string TableName = "@QUALARO_ADCFUNCTIONS";
        public const string S_Canceled = "Canceled";
        public const string S_Code = "Code";
        public const string S_CreateDate = "CreateDate";
        public const string S_CreateTime = "CreateTime";
        public const string S_DataSource = "DataSource";
        public const string S_DocEntry = "DocEntry";
        public const string S_LogInst = "LogInst";
        public const string S_Name = "Name";
        public const string S_Object = "Object";
        public const string S_Transfered = "Transfered";
        /// <summary>
        /// The C# names keep the column's U_ field prefix only in the value, while system columns
        /// get an S_ prefix on the C# name and none on the value (S_Code is "Code").
        /// </summary>
        public const string CanDo = "U_CanDo";
        public const string FuncId = "U_FuncId";
        public const string PackageCode = "U_PackageCode";
        public const string ProfileCode = "U_ProfileCode";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";
    }
}
