using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Diagnostics;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Database
{
  ///<summary>
  ///A single connection to a database.
  ///</summary>
  public class Connection : IDatabase, IDisposable
  {
    private readonly OdbcConnection _connection;

    ///<summary>The underlying <see cref="OdbcConnection"/>.</summary>
    public OdbcConnection OdbcConnection => _connection;

    ///<summary>Whether the underlying <see cref="OdbcConnection"/> should be kept open when calling <see cref="Connection.Dispose"/>.</summary>
    public bool KeepOpen { get; }
    public Database Database { get; }

    ///<summary>Create a new connection object. When disposed, the underlying connection stays open.</summary>
    internal Connection(Database database, OdbcConnection connection)
      : this(database, connection, true) { }

    ///<summary>Create a new connection object.</summary>
    ///<param name="keepOpen">If false, the underlying connection will close when dispose.</param>
    internal Connection(Database database, OdbcConnection connection, bool keepOpen)
    {
      this.Database = database;
      this._connection = connection;
      this.KeepOpen = keepOpen;
    }

    public QualaroDbType GetDatabaseType()
      => Database.GetDatabaseType();

    public string GetDatabaseName()
      => Database.GetDatabaseName();

    ///<summary>Run a database command. Results are pre-fetched and buffered.</summary>
    public virtual BufferedResultIterator RunQuery(Query query)
      => Database.RunQuery(query, this._connection);

    ///<summary>Run a database command. Results are lazily fetched.</summary>
    public virtual ActiveResultIterator RunQueryLazy(Query query)
      => Database.RunQueryLazy(query, this._connection);

    ///<summary>Run a database command without result set. Execut an UPDATE, DELETE, etc.</summary>
    public virtual CommandResult RunNonQuery(Query command)
      => Database.RunNonQuery(command, this._connection);

    ///<summary>Run a database query to retrieve a scalar value. E.g. SELECT a FROM b WHERE id = 1.</summary>
    public virtual ScalarResult<T> RunScalarQuery<T>(Query query)
      => Database.RunScalarQuery<T>(query, this._connection);

    ///<summary>Run a database query to retrieve the first row, if any. E.g. SELECT TOP 1 a FROM b WHERE id = 1</summary>
    public virtual QueryResult<Row> RunFirstRowQuery(Query query)
      => Database.RunFirstRowQuery(query, this._connection);

    ///<summary>Run a stored procedure.</summary>
    public virtual QueryResult RunProcedure(Query procedure)
      => Database.RunProcedure(procedure, this._connection);

    ///<summary>Get the profiler</summary>
    public DatabaseProfiler GetProfiler()
      => Database.GetProfiler();

    ///<summary>Disposes the connection</summary>
    public virtual void Dispose()
    {
      if (this.KeepOpen)
        return;

      Stopwatch s = Stopwatch.StartNew();

      this._connection?.Dispose();

      s.Stop();

      Database.Profiler.ClosedConnection(this._connection, s.Elapsed);
    }
  }
}
