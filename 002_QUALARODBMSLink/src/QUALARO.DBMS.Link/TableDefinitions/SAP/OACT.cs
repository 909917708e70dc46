/*
 * Names the OACT table and its two columns as constants that OACTRow uses as column lookup keys.
 */
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;
using System.Data.Odbc;
using System.Data.SqlTypes;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OACT : TableDefinitionBase
    {
        public const string TableName = "OACT";
        public const string AcctCode = "AcctCode";
        public const string AcctName = "AcctName";
    }
}
