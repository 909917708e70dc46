/*
 * Names the OACP table and its three columns as constants that OACPRow uses as column lookup keys.
 */
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;
using System.Data.Odbc;
using System.Data.SqlTypes;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OACP : TableDefinitionBase
    {
        public const string TableName = "OACP";
        public const string AbsEntry = "AbsEntry";
        public const string PeriodName = "PeriodName";
        public const string Year = "Year";
    }
}
