/*
 * Declares only the table name and column name constants for @QUALARO_USRCATPRMSSNS, with no row
 * class. The S_ names, including LineId, are unprefixed columns, and the others use the U_ prefix.
 */
using System;
using System.Data.Odbc;
using System.Runtime.CompilerServices;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class USRCATPRMSSNS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_USRCATPRMSSNS";

        public const string S_Code = "Code";
        public const string S_LineId = "LineId";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";

        public const string CategoryId = "U_CategoryId";
        public const string Permission = "U_Permission";
        public const string USERID = "U_USERID";
    }
}
