/*
 * Holds only name constants for the AUSR table and three of its columns, with LogInstanc stored in
 * lowercase as "logInstanc".
 */
using QUALARO.Globals.Utility;
using System.Data.Odbc;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
#region Abstract
public abstract class AUSR : TableDefinitionBase
{
	public const string TableName         ="AUSR";
	public const string LogInstanc        ="logInstanc";
	public const string QUALARO_PRINTER       ="U_QUALARO_PRINTER";
	public const string USERID            ="USERID";
}
#endregion
} // namespace
