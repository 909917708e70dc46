using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    //abstract class representing the SAP table OBPL
    public abstract class OBPL : TableDefinitionBase
    {
      public const string TableName = "OBPL";
      public const string BPLId = "BPLId";
      public const string BPLName = "BPLName";
    }
}
