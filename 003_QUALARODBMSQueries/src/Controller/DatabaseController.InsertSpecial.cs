/*
 * Gets the first column of the first row a select query returns, running an insert beforehand only
 * when that select finds nothing. Both commands share one pooled connection; the select runs once
 * to decide whether to insert, then again to read the value. Each failure becomes a QueryResult
 * with its own negative code rather than an exception.
 */
using QUALARO.DBMS.Database;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Queries
{
    partial class DatabaseController
    {
        [SkipInGeneration]
        internal QueryResult<TReturn> InsertIfMissingAndReturnFirstResult<TReturn>(Query insertQuery, Query selectQuery)
        {
            // Only OdbcException is caught here; any other exception propagates to the caller.
            try
            {
                var databaseResult = SapDatabase.GetConnection();
                // A failed connection keeps the code returned by LogErrorGetResult instead of a
                // fixed negative code.
                if (!databaseResult.Success)
                    return new QueryResult<TReturn>(default, LogErrorGetResult(databaseResult).Code, databaseResult.Message, databaseResult.Exception, string.Empty);
                using (var connection = databaseResult.Value)
                {
                    using (var insertCommand = new OdbcCommand(insertQuery.GetQuery(), connection.OdbcConnection))
                    {
                        insertCommand.Parameters.AddRange(insertQuery.GetParams().ToArray());
                        using var selectCommand = new OdbcCommand(selectQuery.GetQuery(), connection.OdbcConnection);
                        selectCommand.Parameters.AddRange(selectQuery.GetParams().ToArray());

                        bool hasRows;
                        // The reader is disposed before the insert runs on the same connection;
                        // only whether a row existed is kept.
                        using (var existingReader = selectCommand.ExecuteReader())
                            hasRows = existingReader.HasRows;
                        if (!hasRows)
                        {
                            // The insert must affect exactly one row, so zero or several affected
                            // rows both return code -1.
                            if (insertCommand.ExecuteNonQuery() != 1)
                                return new QueryResult<TReturn>(default, -1, "Could not insert the data", null, Database.Database.QueryToString(insertQuery));
                        }
                        // The select runs again so the value comes from the database, whether the
                        // row was already there or just inserted.
                        using var reader = selectCommand.ExecuteReader();
                        // Code -2 applies only after an insert; if a row existed at first but not
                        // now, the read below fails with -3.
                        if (!hasRows && !reader.HasRows)
                            return new QueryResult<TReturn>(default, -2, "The reader still did not record valid output from the insert/select query", null, Database.Database.QueryToString(selectQuery));

                        reader.Read();
                        TReturn value;
                        try
                        {
                            // Any failure converting column 0 to TReturn is reported as code -3.
                            value = reader.Get<TReturn>(0);
                        }
                        catch
                        {
                            return new QueryResult<TReturn>(default, -3, "The reader could not record a valid output from the insert/select query after an insert attempt", null, Database.Database.QueryToString(selectQuery));
                        }
                        return new QueryResult<TReturn>(value, 0, CommandResult.EMPTY_MESSAGE, null, Database.Database.QueryToString(selectQuery));
                    }
                }
            }
            catch (OdbcException exc)
            {
                // The select query's text is attached even when the insert threw the exception.
                return new QueryResult<TReturn>(default, -1, exc.GetMessage(), exc, Database.Database.QueryToString(selectQuery));
            }
        }

    }
}
