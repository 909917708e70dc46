/*
 * Declares the ODSC table name and its six column names as string constants on an abstract
 * TableDefinitionBase subclass, so other code can refer to these names without repeating the
 * literals.
 */
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class ODSC : TableDefinitionBase
    {
        public const string TableName = @"ODSC";

        public const string AbsEntry = @"AbsEntry";

        public const string BankCode = @"BankCode";

        public const string BankName = @"BankName";

        public const string CountryCod = @"CountryCod";

        public const string PostOffice = @"PostOffice";

        public const string SwiftNum = @"SwiftNum";
    }
}
