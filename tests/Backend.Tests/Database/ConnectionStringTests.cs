/*
 * Checks that ConnectionString splits SQL Server and HANA ODBC strings into their parts, takes the
 * database type from the Driver key, and rebuilds a string whose key order differs from the input.
 * A string with no driver is refused when it is built. A string with no server is built, but it
 * reports itself invalid and rebuilds to an empty string.
 */
using System;
using QUALARO.DBMS.Database;
using Xunit;

namespace Backend.Tests.Database
{
    // Job 4: SQL Server and HANA ODBC connection strings, driver and type detection, validity.
    public class ConnectionStringTests
    {
        [Fact]
        public void ReadsAndWritesSqlServerAndHanaConnectionStrings()
        {
            var mssql = new ConnectionString("Driver={SQL Server};Server=srv;Database=SBO;UID=sa;PWD=secret");
            Assert.Equal(QualaroDbType.Mssql, mssql.DatabaseType);
            Assert.Equal(("srv", "SBO", "sa", "secret"), (mssql.Server, mssql.Database, mssql.User, mssql.Password));
            // The rebuilt string moves Database to the end, after UID and PWD.
            Assert.Equal("Driver={SQL Server};Server=srv;UID=sa;PWD=secret;Database=SBO", mssql.GetValidConnectionString());

            var trusted = new ConnectionString("Driver={SQL Server};Server=srv;Database=SBO;Trusted_Connection=yes");
            Assert.True(trusted.IsTrusted);
            // Trusted_Connection=yes is written back as True, and no UID or PWD appears.
            Assert.Equal("Driver={SQL Server};Server=srv;Trusted_Connection=True;Database=SBO", trusted.GetValidConnectionString());

            var hana = new ConnectionString("Driver={HDBODBC};ServerNode=hana:30015;CS=\"SBO_DB\";DATABASENAME=NDB;UID=u;PWD=p");
            Assert.True(hana.DatabaseTypeIsHana);
            Assert.Equal(("hana:30015", "SBO_DB", "NDB"), (hana.Server, hana.Database, hana.Tenant));
            // The quotes around the CS value are dropped, and CS moves to the end after
            // DATABASENAME.
            Assert.Equal("Driver={HDBODBC};ServerNode=hana:30015;UID=u;PWD=p;DATABASENAME=NDB;CS=SBO_DB", hana.GetValidConnectionString());
        }

        [Fact]
        public void RejectsAnEmptyDriverAndIsInvalidWithoutServer()
        {
            Assert.Throws<NotSupportedException>(() => new ConnectionString("Server=srv;Database=SBO"));

            var noServer = new ConnectionString("Driver={SQL Server};Database=SBO;UID=sa;PWD=secret");
            Assert.False(noServer.IsValid());
            Assert.Equal(string.Empty, noServer.GetValidConnectionString());
        }
    }
}
