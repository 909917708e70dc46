/*
 * Exercises Database.ConvertQuery and Query, and neither test runs a statement. For a HANA
 * connection, ConvertQuery turns brackets into double quotes, drops dbo, renames T-SQL functions
 * and moves TOP ahead of DISTINCT. For SQL Server it only strips FROM DUMMY. Query builds its text
 * and an OdbcParameter list, naming each parameter by position and typing it by the value's type.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using QUALARO.DBMS.Database;
using Xunit;
using Db = QUALARO.DBMS.Database.Database;

namespace Backend.Tests.Database
{
    // Job 5 without a server: T-SQL to HANA conversion and parameter building.
    public class QueryTests
    {
        [Fact]
        public void ConvertsTsqlForHanaAndLeavesItForSqlServer()
        {
            var hana = new Db("Driver={HDBODBC};ServerNode=hana:30015;CS=SBO_DB;UID=u;PWD=p");
            // [dbo] is dropped both at the start and after a database name, and [SBO-COMMON] loses
            // its hyphen. GETDATE() and GETUTCDATE() become keywords without parentheses.
            Assert.Equal("SELECT TOP 5 DISTINCT IFNULL(\"T0\".\"U_Name\", ''), LENGTH(\"T0\".\"Code\"), CURRENT_TIMESTAMP, CURRENT_UTCTIMESTAMP " +
                         "FROM \"@QUALARO_FILES\" T0 JOIN \"SBOCOMMON\".\"CINF\" T1 ON 1 = 1",
                         hana.ConvertQuery("SELECT DISTINCT TOP 5 ISNULL([T0].[U_Name], ''), LEN([T0].[Code]), GETDATE(), GETUTCDATE() " +
                                           "FROM [dbo].[@QUALARO_FILES] T0 JOIN [SBO-COMMON].[dbo].[CINF] T1 ON 1 = 1"));

            var mssql = new Db("Driver={SQL Server};Server=srv;Database=SBO;UID=sa;PWD=secret");
            // Only FROM DUMMY is removed, so the space before it stays at the end.
            Assert.Equal("SELECT GETDATE() ", mssql.ConvertQuery("SELECT GETDATE() FROM DUMMY"));
        }

        [Fact]
        public void BuildsParametersByValueType()
        {
            var query = new Query("SELECT [CardCode] FROM [OCRD] WHERE [CardCode] IN (")
                .AddValuesAsParamsWithPlaceholder(new object[] { "C1", 7, true })
                .Text(")")
                .AddParams(null, (5, "@Id"), DayOfWeek.Friday, new List<string> { "a", "b" }, new byte[] { 1 });
            Assert.Equal("SELECT [CardCode] FROM [OCRD] WHERE [CardCode] IN (?,?,?)", query.GetQuery());

            var parameters = query.GetParams();
            // Unnamed parameters are called P plus their position from 1. A (value, name) tuple
            // takes its own name, but it still uses up a position, so the next is P6. The list
            // expands into one parameter per element: P7 and P8.
            Assert.Equal(new[] { "P1", "P2", "P3", "P4", "@Id", "P6", "P7", "P8", "P9" }, parameters.Select(p => p.ParameterName));
            // true becomes "Y" as NVarChar, null becomes DBNull.Value, and DayOfWeek.Friday
            // becomes its number 5 as Int.
            Assert.Equal(new object[] { "C1", 7, "Y", DBNull.Value, 5, 5, "a", "b", new byte[] { 1 } }, parameters.Select(p => p.Value));
            Assert.Equal(new[] { OdbcType.NVarChar, OdbcType.Int, OdbcType.NVarChar, OdbcType.NVarChar, OdbcType.Int, OdbcType.Int, OdbcType.NVarChar, OdbcType.NVarChar, OdbcType.VarBinary },
                         parameters.Select(p => p.OdbcType));

            var where = new Query("WHERE [Code] = ?").AddParams(1);
            // The + operator returns a new Query with both texts and parameters, and leaves where
            // unchanged.
            Assert.Equal("WHERE [Code] = ? AND [Name] = ?", (where + " AND [Name] = ?".AddParams("a")).GetQuery());
            Assert.Equal(("WHERE [Code] = ?", 1), (where.GetQuery(), where.GetParams().Length));

            var command = new OdbcCommand();
            command.Parameters.AddParamsWithName(7.ToOdbc(), 7.ToOdbc());
            // The two parameters come from the same value, yet they get the distinct names @7 and
            // @P1.
            Assert.Equal(new[] { "@7", "@P1" }, command.Parameters.Cast<OdbcParameter>().Select(p => p.ParameterName));
        }
    }
}
