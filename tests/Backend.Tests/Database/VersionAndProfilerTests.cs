/*
 * ServerVersion maps a version string plus a HANA flag to a ServerType, and a string it cannot map
 * gives a failed result. HanaVersion parses HANA version strings, orders them by their parts, and
 * prints them in one padded form. The profiler test uses a driver that does not exist, so every
 * run fails without any server. It checks that Database reports each run to QueryWasExecuted only
 * between Start and Stop.
 */
using System;
using System.Collections.Generic;
using QUALARO.DBMS.Database;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Database
{
    // Job 6: ServerVersion and HanaVersion read and compare versions; DatabaseProfiler records what Database reports.
    public class VersionAndProfilerTests
    {
        [Fact]
        public void ReadsAndComparesServerVersions()
        {
            Assert.Equal(ServerType.MSSQL2019, ServerVersion.GetServerType("15.0.2000.5", false).Value);
            var hana2 = ServerVersion.GetServerType("2.00.045.00.1575639312", true);
            Assert.True(hana2.Success);
            Assert.Equal(QualaroDbType.Hana, hana2.Value.GetDbType());
            var unknown = ServerVersion.GetServerType("9.0.1", false);
            Assert.False(unknown.Success);
            // A failed result still carries a value, here ServerType.Unknown.
            Assert.Equal(ServerType.Unknown, unknown.Value);

            var older = HanaVersion.Parse("2.00.040.00.1553674765");
            var newer = HanaVersion.Parse("2.00.045.00.1575639312");
            Assert.True(older.CompareTo(newer) < 0);
            Assert.Equal(45, newer.RevisionNumber);
            // Parse accepts extra leading zeros and space or hyphen separators. Equality compares
            // the parsed parts, so this equals newer, and ToString pads the revision to three
            // digits.
            Assert.Equal(newer, HanaVersion.Parse("02.00.0045 00-1575639312"));
            Assert.Equal("2.00.045.00.1575639312", newer.ToString());
            // A SQL Server version string is not accepted as a HANA version.
            Assert.False(HanaVersion.TryParse("15.0.2000.5", out _));

            // the server version read from a live connection
            Assert.True(Version.TryParse(new Db(StandIn.ConnectionString(StandIn.SapDatabase)).GetServerVersion().Value, out _));
        }

        [Fact]
        public void ProfilerRecordsTheQueriesDatabaseReportsWhileRunning()
        {
            var database = new Db("Driver={No Such Driver};Server=127.0.0.1;Database=SBO;UID=sa;PWD=secret");
            var executions = new List<DatabaseProfiler.QueryExecution>();
            var profiler = database.GetProfiler();
            profiler.QueryWasExecuted += executions.Add;
            profiler.Start();

            var result = database.RunQuery("SELECT 1");
            Assert.False(result.Success);
            var execution = Assert.Single(executions);
            Assert.Equal((result.Code, result.Message, result.Query), (execution.Result.Code, execution.Result.Message, execution.Result.Query));
            Assert.Contains("SELECT 1", execution.Result.Query);

            // After Stop, the failed UPDATE raises no event, so executions still holds one entry.
            profiler.Stop();
            database.RunNonQuery("UPDATE [OCRD] SET [CardName] = ''");
            Assert.Single(executions);
        }
    }
}
