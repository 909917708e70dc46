/*
 * Holds the CINF table name and its column names as constants, each equal to its own identifier,
 * for use without a row instance.
 */
using System;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class CINF : TableDefinitionBase
    {
        public const string TableName = "CINF";
        public const string CompnyName = nameof(CompnyName);
        public const string DoFilter = nameof(DoFilter);
        public const string InstallNo = nameof(InstallNo);
        public const string LawsSet = nameof(LawsSet);
        public const string Version = nameof(Version);
    }
}
