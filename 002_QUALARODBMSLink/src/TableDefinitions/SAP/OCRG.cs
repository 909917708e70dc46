/*
 * Abstract base for OCRG table rows, holding the table name, three column names as constants and a
 * two-value group type enum.
 */
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OCRG : TableDefinitionBase
    {
        public const string TableName = "OCRG";

        public const string GroupCode = nameof(GroupCode);
        public const string GroupName = nameof(GroupName);
        public const string GroupType = nameof(GroupType);

        protected OCRG()
        {
        }

        public enum GroupTypes { CustomerGroup = 0, VendorGroup = 1 }
    }
}
