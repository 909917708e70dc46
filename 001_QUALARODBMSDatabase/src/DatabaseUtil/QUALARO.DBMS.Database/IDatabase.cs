/*
 * Contract for a database backend: reports its kind and name, runs queries in buffered, lazy,
 * non-query, scalar, first-row and procedure forms, and exposes a profiler.
 */
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Database
{
    public interface IDatabase
    {
        QualaroDbType GetDatabaseType();

        string GetDatabaseName();

		BufferedResultIterator RunQuery(Query query);

		ActiveResultIterator RunQueryLazy(Query query);

		CommandResult RunNonQuery(Query command);

		ScalarResult<T> RunScalarQuery<T>(Query query);

		QueryResult<Row> RunFirstRowQuery(Query query);

		QueryResult RunProcedure(Query procedure);

        DatabaseProfiler GetProfiler();
    }
}
