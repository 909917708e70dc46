/*
 * Runs one DatabaseQueries through a chain of maintenance reads and writes on the SAP database, a
 * scratch database and a second database it creates. The rows the test writes are keyed by fixed
 * codes in Seeded. Those rows are deleted before the run, so rows left by an aborted run cannot
 * collide, and again in the finally block. The finally block drops the created database last. Each
 * check is an assertion on the Result a query returns, so the first failing step ends the run and
 * goes straight to the cleanup.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using MiteTo.UiLogic;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup;
using QUALARO.DBMS.Queries;
using QUALARO.Globals.SAP.Enumerations;
using QUALARO.Globals.Utility;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Queries
{
    /// <summary>
    /// Shares the collection that has parallel runs disabled, because this test writes to databases
    /// the other test classes also use.
    /// </summary>
    [Collection(StandIn.Collection)]
    public class MaintenanceTests
    {
        private const string External = "QUALARO_EXT94";

        /// <summary>
        /// Each entry is a table plus a WHERE clause, prefixed with "DELETE FROM " when used.
        /// Between them they name only the rows this test inserts or makes the queries write.
        /// </summary>
        private static readonly string[] Seeded =
        {
            "[OINV] WHERE [DocEntry] = 940002", "[@QUALARO_INSTALLPACKAGE] WHERE [Code] = 'T94PKG'", "[@QUALARO_PACKAGEDATA] WHERE [Code] = 'T94PKG'",
            "[@QUALARO_DBVERSION] WHERE [U_Version] = '9.4.0.94'", "[@QUALARO_DBCONNECTIONS] WHERE [Code] = 'T94'",
        };

        // Job 16: tables and fields looked up, a primary key where clause, an install package uploaded and read back, the
        // QUALARO database version set and read, the external QUALARO database that @QUALARO_DBCONNECTIONS names (as MiteTo
        // copies it, encrypted) with a file read from it, and the licence data read as stored (nothing written, no key made).
        [Fact]
        public void TablesKeysPackagesVersionExternalDatabaseAndLicenceData()
        {
            var sap = new Db(StandIn.ConnectionString(StandIn.SapDatabase));
            var test = new Db(StandIn.ConnectionString(StandIn.TestDatabase));
            // Pre-clean whose results are not checked: on an unused database there is nothing to
            // delete, and that is no error.
            foreach (string rows in Seeded)
                sap.RunNonQuery("DELETE FROM " + rows);
            try
            {
                var queries = StandIn.Queries();
                Assert.True(queries.DoesTableExist("@QUALARO_ARCHIVE").Value);
                Assert.False(queries.DoesTableExist("T94_NONE").Value);
                Assert.True(queries.DoesFieldExist("@QUALARO_ARCHIVE", "U_CategoryId").Value);
                Assert.False(queries.DoesFieldExist("@QUALARO_ARCHIVE", "U_T94None").Value);

                Assert.True(sap.RunNonQuery("INSERT INTO [OINV] ([DocEntry], [DocNum], [DocCur]) VALUES (940002, 94002, 'EUR')"));
                // The clause is appended after WHERE with the alias DOC, so it has to qualify the
                // key column with that alias. For invoice 940002 it selects the seeded row, and
                // the scalar query yields DocNum 94002.
                Query byKey = new Query("SELECT [DocNum] FROM [OINV] [DOC] WHERE").Append(queries.GeneratePrimaryKeyWhereClause(new SboId(QualaroObjTypes.oInvoices, 940002), "DOC"));
                Assert.Equal(94002, queries.SapDatabase.RunScalarQuery<int>(byKey).Value);
                // The seeded invoice row shows that DocEntry is an integer, and the test expects
                // no clause for the non-numeric key "T94".
                Assert.False(queries.TryGeneratePrimaryKeyWhereClause(new SboId(QualaroObjTypes.oInvoices, "T94")));

                // The package body is base64 text sent as ASCII bytes. The test later expects this
                // same base64 string, unchanged, as the DataBlock of the single PACKAGEDATA row.
                string package = Convert.ToBase64String(Encoding.UTF8.GetBytes("T94 package"));
                Assert.True(queries.UploadNewInstallPackage("T94PKG", new Version(9, 4), new MemoryStream(Encoding.ASCII.GetBytes(package)), "u94a", "T94WIN"));
                // Only the key S_Code is set, and Refresh fills the other columns from the stored
                // row. Version(9, 4) is expected back as "9.4", and Installed as "N".
                var uploaded = new INSTALLPACKAGERow { S_Code = "T94PKG" };
                Assert.True(queries.Refresh(uploaded));
                Assert.Equal(("9.4", "u94a", "N"), (uploaded.Version.Value, uploaded.SapUserCode.Value, uploaded.Installed.Value));
                Assert.Equal(package, Assert.Single(queries.SelectAllResultsWhere(new PACKAGEDATARow { S_Code = "T94PKG" }).Value).DataBlock.Value);

                // A four-part version, so that the read-back compares major, minor, build and
                // revision.
                Assert.True(queries.SetQualaroDbVersion(new Version(9, 4, 0, 94)));
                Assert.Equal(new Version(9, 4, 0, 94), queries.GetDbVersion().Value);

                // the external QUALARO database holds file 940001; its connection string is stored as MiteTo's Move window copies it
                Assert.True(test.RunNonQuery($"CREATE DATABASE IF NOT EXISTS [{External}]"));
                // Same host and login as the other connections; only the database name differs.
                var external = new Db(StandIn.ConnectionString(External));
                // LIKE copies the column layout of the main database's @QUALARO_FILES, so the
                // created table has the columns GetFile reads.
                Assert.True(external.RunNonQuery($"CREATE TABLE IF NOT EXISTS [@QUALARO_FILES] LIKE [{StandIn.QualaroDatabase}].[@QUALARO_FILES]"));
                byte[] file = Encoding.UTF8.GetBytes("%PDF T94");
                // The file is stored as base64 text with Remark 'Base64', and GetFile on the
                // external queries is expected to return the original bytes.
                Assert.True(external.RunNonQuery("INSERT INTO [@QUALARO_FILES] ([DocEntry], [Remark], [U_File], [U_SHA1]) VALUES (940001, 'Base64', ?, 'T94')".AddParams(Convert.ToBase64String(file))));
                // GetConnectionString(null) yields the plain connection string to the created
                // database, which is encrypted before it is stored in U_QualaroDbConStr.
                var target = new ConStringModel { TypeMssql = true, Server = StandIn.Host, User = StandIn.User, Password = StandIn.Password, Database = External };
                string stored = Crypto.EncryptString(target.GetConnectionString(null), "ENCRYPTION_KEY_PLACEHOLDER").Value;
                Assert.True(sap.RunNonQuery("INSERT INTO [@QUALARO_DBCONNECTIONS] ([Code], [Name], [U_QualaroDbConStr]) VALUES ('T94', 'T94', ?)".AddParams(stored)));
                // A Result converts to bool for Assert.True. To succeed, GetWithExternalOrSelf has
                // to turn the stored value back into a working connection string.
                Result<DatabaseQueries> withExternal = queries.GetWithExternalOrSelf();
                Assert.True(withExternal);
                Assert.Equal(file, withExternal.Value.GetFile(940001).Value);
                // The original queries find no file 940001 in their own files table, so the read
                // has to go through the external instance.
                Assert.False(queries.GetFile(940001));

                // licence data: read as stored, nothing written
                string latestStored = sap.RunScalarQuery<string>("SELECT [U_LicFile] FROM [@QUALARO_LICENSE] ORDER BY CAST([Code] AS INT) DESC LIMIT 1").Value;
                Assert.Equal(latestStored, queries.LoadLatestLicenseXml().Value);
                // Only the count is compared with all rows of @QUALARO_LICENSEUSER; the order of
                // the assignments is not checked here.
                Assert.Equal(sap.RunScalarQuery<int>("SELECT COUNT(*) FROM [@QUALARO_LICENSEUSER]").Value, queries.GetOrderedLicenseAssignments().Value.Count);
            }
            finally
            {
                // Runs whether or not an assertion failed; the delete results are ignored.
                foreach (string rows in Seeded)
                    sap.RunNonQuery("DELETE FROM " + rows);
                test.RunNonQuery($"DROP DATABASE IF EXISTS [{External}]");
            }
        }
    }
}
