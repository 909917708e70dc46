/*
 * Runs Database against a live server. It creates DBRUN, fills it through parameters with a null
 * and non-ASCII text, and reads it back through each query form: plain, lazy, scalar and first
 * row. The statements use T-SQL forms such as ISNULL, TOP and GETDATE. The transaction part
 * commits one change and leaves a second uncommitted, and the final reads show which of them
 * lasted. A query on a missing table is expected to come back as a failed result, not an
 * exception.
 */
using System.Linq;
using QUALARO.DBMS.Database;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Database
{
    // Job 5: queries, lazy queries, commands, scalars and first rows with parameters; transactions; failures as results.
    [Collection(StandIn.Collection)]
    public class DatabaseRunTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own Database
        /// object.
        /// </summary>
        private readonly Db database = new Db(StandIn.ConnectionString(StandIn.TestDatabase));

        [Fact]
        public void RunsQueriesCommandsAndTransactions()
        {
            // Dropping the table first lets CREATE succeed even if an earlier run left DBRUN
            // behind.
            database.RunNonQuery("DROP TABLE IF EXISTS [DBRUN]");
            Assert.True(database.RunNonQuery("CREATE TABLE [DBRUN] ([Code] INT NOT NULL PRIMARY KEY, [Name] NVARCHAR(50) NULL)").Success);
            // Four placeholders fill two rows, so AffectedRows is 2. Row 2 gets a null Name, which
            // the next query turns into '-'.
            Assert.Equal(2, database.RunNonQuery("INSERT INTO [DBRUN] ([Code], [Name]) VALUES (?, ?), (?, ?)".AddParams(1, "Größe", 2, null)).AffectedRows);

            var rows = database.RunQuery("SELECT [Code], ISNULL([Name], N'-') AS [Name] FROM [DBRUN] WHERE [Code] >= ? ORDER BY [Code]".AddParams(1));
            Assert.Equal(new[] { "Größe", "-" }, rows.ToList(r => r.Get<string>("Name")));
            using (var lazy = database.RunQueryLazy("SELECT TOP 1 [Code] FROM [DBRUN] ORDER BY [Code] DESC"))
                Assert.Equal(new[] { 2 }, lazy.Select(r => r.Get<int>(0)).ToArray());
            // GETDATE() IS NOT NULL is true on every row, so the OR matches both rows whatever
            // their Name.
            Assert.Equal(2, database.RunScalarQuery<int>("SELECT COUNT(*) FROM [DBRUN] WHERE [Name] IS NULL OR GETDATE() IS NOT NULL").Value);
            // a count (a long) read as a nullable int
            Assert.Equal(2, database.RunScalarQuery<int?>("SELECT COUNT(*) FROM [DBRUN]").Value);
            Assert.Equal(2, database.RunFirstRowQuery("SELECT COUNT(*) FROM [DBRUN]").Value.Get<int?>(0));

            using (var transaction = database.GetTransaction().Value)
            {
                transaction.RunNonQuery("UPDATE [DBRUN] SET [Name] = ? WHERE [Code] = ?".AddParams("kept", 2));
                transaction.Commit = true;
            }
            // Commit is never set on this transaction, so the delete of row 1 is undone on
            // dispose, even though it reported one affected row.
            using (var transaction = database.GetTransaction().Value)
            {
                Assert.Equal(1, transaction.RunNonQuery("DELETE FROM [DBRUN] WHERE [Code] = ?".AddParams(1)).AffectedRows);
            }
            var first = database.RunFirstRowQuery("SELECT [Code], [Name] FROM [DBRUN] ORDER BY [Code]");
            Assert.Equal((1, "Größe"), (first.Value.Get<int>("Code"), first.Value.Get<string>("Name")));
            Assert.Equal("kept", database.RunScalarQuery<string>("SELECT [Name] FROM [DBRUN] WHERE [Code] = 2").Value);
        }

        [Fact]
        public void QueryOnMissingTableComesBackAsFailedResult()
        {
            // The missing table is reported through Success and Exception on the result rather
            // than thrown.
            var result = database.RunQuery("SELECT [Code] FROM [NOSUCHTABLE]");
            Assert.False(result.Success);
            Assert.NotNull(result.Exception);
            Assert.False(database.RunFirstRowQuery("SELECT [Code] FROM [NOSUCHTABLE]").Success);
        }
    }
}
