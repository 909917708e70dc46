using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Text;

namespace QUALARO.DBMS.Database
{
    /// <summary>
    /// A class that allows for the performance of operations against a database.
    /// </summary>
    public class Database : IDatabase
    {
        /// <summary>
        /// Every connection opened, transaction begun, query executed and connection closed by this
        /// class is reported here. The value returned by ExecutedQuery is what callers receive.
        /// </summary>
        internal readonly DatabaseProfiler Profiler;
        /// <summary>
        /// The connection string that this <see cref="Database"/> was instantiated with.
        /// </summary>
        public string ConnectionString { get; }
        /// <summary>
        /// The type of database supported by this <see cref="Database"/>.
        /// </summary>
        public QualaroDbType DatabaseType { get; }
        /// <summary>
        /// The name of the database in the connection string.
        /// </summary>
        public string DbName { get; }

        /// <summary>
        /// Specifies the time, in seconds, to wait while trying to establish a connection before terminating the attempt and generating an error.
        /// </summary>
        public int ConnectionTimeout { get; set; }
        /// <summary>
        /// Specifies the number of seconds for the attempt to execute a command before terminating the attempt and generating an error.
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// Instantiates a new database
        /// </summary>
        /// <param name="connectionString">The connection string for the database.</param>
        public Database(string connectionString)
        {
            ConnectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
            var parsedConnectionString = new ConnectionString(ConnectionString);
            DatabaseType = parsedConnectionString.DatabaseType;
            // A connection string without a database part gives an empty name rather than null.
            DbName = parsedConnectionString.Database ?? string.Empty;
            // These defaults apply whenever a Query's own timeout is not positive.
            ConnectionTimeout = 30;
            CommandTimeout = 30;
            Profiler = new DatabaseProfiler();
        }

        internal static string GetOdbcErrorDescription(OdbcError error)
        {
            // Common SQLStates get a fixed short text; any other state falls back to the driver's
            // own message.
            switch (error.SQLState)
            {
                // Help for common errors
                case OdbcErrorCodes.Driver:
                    return "Unknown or missing driver";
                case OdbcErrorCodes.Server:
                    return "Server cannot be reached";
                case OdbcErrorCodes.Database:
                    return "Database not found";
                case OdbcErrorCodes.Login:
                    return "Invalid login data";
                case OdbcErrorCodes.Constraint:
                    return "Integrity constraint violation";
                default:
                    return error.Message;
            }
        }

        internal static string GetOdbcErrorDescription(OdbcException odbcException)
        {
            var sb = new StringBuilder("ODBC Exception");
            // With no error records the text is just "ODBC Exception", with no colon.
            if (odbcException.Errors.Count < 1) return sb.ToString();
            sb.Append(":");
            // Several errors are listed one per indented line. A single error stays on the same
            // line, for example "ODBC Exception: Database not found".
            if (odbcException.Errors.Count > 1)
            {
                foreach (OdbcError error in odbcException.Errors)
                {
                    sb.AppendLine().Append(GetOdbcErrorDescription(error).Indent());
                }
            }
            else
            {
                sb.Append(" ").Append(GetOdbcErrorDescription(odbcException.Errors[0]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Tests a connection against a database.
        /// </summary>
        /// <param name="connectionString">The connection string of the database. Remember to add the driver part to it.</param>
        /// <returns>A <see cref="Result"/>.</returns>
        public static Result TestConnection(string connectionString)
        {
            // A null connection string gives a failed Result here, while the constructor throws on
            // null.
            if (connectionString == null) return Result.Fail("Connection string is null");
            using (var connection = new OdbcConnection(connectionString))
            {
                try
                {
                    connection.Open();
                    var query = "SELECT 1";
                    // HANA needs a FROM clause, so its dummy table is added. The check is a plain
                    // substring search for the HANA driver name in the connection string.
                    if (connectionString.Contains(Driver.Hana64Driver)) query += " FROM \"DUMMY\"";
                    object n;
                    using (var command = new OdbcCommand(query, connection))
                    {
                        // ExecuteScalar can return null.
                        n = command.ExecuteScalar();
                    }
                    // Only a boxed int equal to 1 counts as success. A driver that returns the
                    // literal as another numeric type fails with the type message.
                    if (n is int i)
                    {
                        return i == 1 ? Result.SuccessResult : Result.Fail($"Query did not return expected result ({i})");
                    }
                    return Result.Fail($"Query did not return expected result type ({n?.GetType()})");
                }
                catch (OdbcException e)
                {
                    // ODBC errors get the summarised SQLState text; any other exception gets a
                    // generic message.
                    return e.AsResult(GetOdbcErrorDescription(e));
                }
                catch (Exception e)
                {
                    return e.AsResult("Failed to connect to database");
                }
            }
        }

        /// <summary>
        /// Generates a <see cref="Globals.Utility.ConnectionString"/> from this <see cref="Database"/>'s connection string.
        /// </summary>
        /// <returns>A <see cref="Globals.Utility.ConnectionString"/> generated from the connection string.</returns>
        public ConnectionString GetConnectionString() => new ConnectionString(ConnectionString);

        /// <summary>
        /// Tests the <c>Connection</c> of this <see cref="Database"/>.
        /// </summary>
        /// <returns>a <see cref="Result"/>.</returns>
        public Result TestConnection() => TestConnection(ConnectionString);

        /// <summary>
        /// Converts a mssql query depending on the type on <see cref="Database"/>.
        /// </summary>
        /// <param name="mssqlQuery">The query to convert.</param>
        /// <returns>The query converted to the right DBMS.</returns>
        public string ConvertQuery(string mssqlQuery) => Query.ConvertMsSqlQuery(mssqlQuery, DatabaseType, null);

        /// <summary>
        /// Opens a Connection to database
        /// </summary>
        /// <returns>A <see cref="Connection"/> object that holds a connection to the database or null if it fails</returns>
        public Result<Connection> GetConnection()
        {
            Connection result = null;
            OdbcConnection conn = null;
            try
            {
                var sw = Stopwatch.StartNew();
                conn = new OdbcConnection(ConnectionString);
                conn.Open();
                sw.Stop();
                Profiler.NewConnection(conn, sw.Elapsed);
                result = new Connection(this, conn, false);
                return Result.Wrap(result);
            }
            catch (Exception e)
            {
                // A null result means the failure happened before the raw connection was handed to
                // a Connection. This method still owns that connection, so it disposes it itself.
                // The profiler call is made even when conn is null.
                if (result == null)
                {
                    var sw = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw.Stop();
                    Profiler.ClosedConnection(conn, sw.Elapsed);
                }
                else result.Dispose();

                // The returned failure carries result, which is null unless the failure came after
                // it was wrapped.
                return e.AsResult(e is OdbcException ex ? GetOdbcErrorDescription(ex) : e.Message, result);
            }
        }

        /// <summary>
        /// Opens a <see cref="Transaction"/> for the database.
        /// </summary>
        /// <param name="isolationLevel">
        /// A constant that specifies the isolation level with which the transaction is executed.
        /// </param>
        /// <returns>
        /// A new <see cref="Transaction"/> that carries the <paramref name="isolationLevel"/> assigned to it,
        /// unless an exception is thrown.
        /// </returns>
        /// <remarks>
        /// A <see cref="InvalidOperationException"/> is thrown when:
        /// - The connection does not have a valid open connection
        /// </remarks>
        public Result<Transaction> GetTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            Transaction result = null;
            OdbcConnection conn = null;
            OdbcTransaction transaction = null;
            try
            {
                var sw = Stopwatch.StartNew();
                conn = new OdbcConnection(ConnectionString);
                conn.Open();
                sw.Stop();
                Profiler.NewConnection(conn, sw.Elapsed);

                // Restart resets the clock, so the transaction timing excludes the time spent
                // opening the connection.
                sw.Restart();
                transaction = conn.BeginTransaction(isolationLevel);
                sw.Stop();
                Profiler.NewTransaction(transaction, sw.Elapsed, null);
                result = new Transaction(this, transaction, false);
                return Result.Wrap(result);
            }
            catch (Exception e)
            {
                if (result == null)
                {
                    // The transaction is reported closed and disposed before its connection, since
                    // it depends on that connection. The profiler is told even when
                    // BeginTransaction failed and the transaction is null, with a zero duration.
                    Profiler.ClosedTransaction(transaction, TimeSpan.Zero, false, null);
                    transaction?.Dispose();
                    var sw = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw.Stop();
                    Profiler.ClosedConnection(conn, sw.Elapsed);
                }
                else result.Dispose();

                return e.AsResult(e is OdbcException ex ? GetOdbcErrorDescription(ex) : e.Message, result);
            }
        }

        /// <summary>
        /// Gets the version of the database.
        /// </summary>
        /// <returns>A Result with the version of a database.</returns>
        public Result<string> GetServerVersion()
        {
            // Every type other than Mssql is sent the HANA system view query. The string converts
            // directly to a Query.
            Query query = DatabaseType == QualaroDbType.Mssql
                ? "SELECT SERVERPROPERTY('productversion')"
                : "SELECT \"VERSION\" FROM \"SYS\".\"M_DATABASE\"";
            // The version is read as a string. The SERVERPROPERTY result on Mssql is converted by
            // ScalarResult<string>.
            var result = RunScalarQuery<string>(query);
            // The scalar query's own formatted message is indented under the header, so the cause
            // is kept.
            if (!result.HasValue) return Result.Fail<string>("Unable to read version information:" + Environment.NewLine +
                                                             result.GetFormattedMessage().Indent(), null);
            return Result.Wrap(result.Value);
        }
        /// <summary>
        /// Gets the <see cref="DatabaseProfiler"/> associated with this <see cref="Database"/>.
        /// </summary>
        /// <returns>The profiler associated with this <see cref="Database"/>.</returns>
        public DatabaseProfiler GetProfiler() => Profiler;
        /// <summary>
        /// Gets the <see cref="QualaroDbType"/> of this database.
        /// </summary>
        /// <returns>This database's type.</returns>
        public QualaroDbType GetDatabaseType() => DatabaseType;
        /// <summary>
        /// Gets the database name this database is connected to.
        /// </summary>
        /// <returns>The name of the database this object connects to.</returns>
        public string GetDatabaseName() => DbName;

        #region Querying

        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="BufferedResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <returns>The result of the query in a <see cref="BufferedResultIterator"/></returns>
        public BufferedResultIterator RunQuery(Query query) => RunQuery(query, null, null);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="BufferedResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <returns>The result of the query in a <see cref="BufferedResultIterator"/></returns>
        /// <remarks>If there is a transaction with a connection in the query, then that will be prioritized</remarks>
        public BufferedResultIterator RunQuery(Query query, OdbcConnection connection) => RunQuery(query, connection, null);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="BufferedResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the query in a <see cref="BufferedResultIterator"/></returns>
        /// <remarks>The connection of the transaction is prioritized over any connection of the query</remarks>
        public BufferedResultIterator RunQuery(Query query, OdbcTransaction transaction) => RunQuery(query, null, transaction);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="BufferedResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the query in a <see cref="BufferedResultIterator"/></returns>
        /// <remarks>The connection of the transaction is prioritized over any connection given as parameter or in the query</remarks>
        public BufferedResultIterator RunQuery(Query query, OdbcConnection connection, OdbcTransaction transaction)
        {
            string queryText = null;
            var needToCloseConnection = false;
            // The transaction's connection takes precedence over the connection argument, and the
            // query does not choose one. Only when both are null does this method open a
            // connection of its own. Only a connection it opened itself is closed in the finally
            // block; a caller's connection is left open.
            var conn = transaction?.Connection ?? connection;
            Stopwatch sw = new Stopwatch();
            try
            {
                // If there is no connection then we need to create it
                if (conn == null)
                {
                    needToCloseConnection = true;
                    var connStart = Stopwatch.StartNew();
                    // A timeout on the query is used only when it is positive. Zero or a negative
                    // value falls back to this instance's ConnectionTimeout, which is 30 by
                    // default.
                    conn = new OdbcConnection(ConnectionString) { ConnectionTimeout = query.ConnectionTimeout > 0 ? query.ConnectionTimeout : ConnectionTimeout };
                    conn.Open();
                    connStart.Stop();
                    Profiler.NewConnection(conn, connStart.Elapsed);
                }

                // Executes the query.
                using (var cmd = new OdbcCommand(ConvertQuery(query.GetQuery()), conn, transaction) { CommandTimeout = query.CommandTimeout > 0 ? query.CommandTimeout : CommandTimeout })
                {
                    // Adds parameters to the query.
                    cmd.Parameters.AddParamsWithName(query.GetParams());
                    // The command is captured after conversion and parameter binding, so the
                    // logged text is the statement that was actually sent.
                    queryText = QueryToString(cmd);
                    sw.Start();
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The recorded time covers only ExecuteReader. Reading and copying the
                        // rows is not included.
                        sw.Stop();
                        // An empty result still counts as a success, with the message "Query had
                        // no results" and no column names. Column names are read only after the
                        // first Read succeeds.
                        if (!reader.Read()) return Profiler.ExecutedQuery(new BufferedResultIterator(new string[0], new List<object[]>(), true, "Query had no results", null, queryText, sw.Elapsed), conn, transaction);
                        // Reads out the result
                        var columns = new string[reader.FieldCount];
                        for (var i = 0; i < columns.Length; i++)
                        {
                            columns[i] = reader.GetName(i);
                        }
                        var rows = new List<object[]>();
                        do
                        {
                            // A new array is needed for every row, because the list keeps the
                            // reference. Reusing one array would make every stored row show the
                            // values of the last row.
                            var row = new object[reader.FieldCount];
                            for (var j = 0; j < row.Length; j++)
                            {
                                // A SQL NULL arrives here as DBNull.Value, not as null.
                                row[j] = reader[j];
                            }

                            rows.Add(row);
                        } while (reader.Read());

                        return Profiler.ExecutedQuery(new BufferedResultIterator(columns, rows, true, null, null, queryText, sw.Elapsed), conn, transaction);
                    }
                }
            }
            catch (Exception e)
            {
                sw.Stop();
                // The failure may happen before the command exists, for example while opening the
                // connection. In that case the text of the unconverted Query is logged instead of
                // the converted command. The stopwatch may never have started, which gives a zero
                // duration.
                return Profiler.ExecutedQuery(new BufferedResultIterator(new string[0], new List<object[]>(), false, e is OdbcException ex ? GetOdbcErrorDescription(ex) : null, e, queryText ?? QueryToString(query), sw.Elapsed), conn, transaction);
            }
            finally
            {
                // This runs after the return value has been built, so the profiler records the
                // executed query before it records the closing of the connection. The buffered
                // rows are already copied into memory, so the result stays readable after the
                // connection is disposed.
                if (needToCloseConnection)
                {
                    var sw2 = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw2.Stop();
                    Profiler.ClosedConnection(conn, sw2.Elapsed);
                }
            }
        }
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="ActiveResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <returns>The result of the query in a <see cref="ActiveResultIterator"/></returns>
        public ActiveResultIterator RunQueryLazy(Query query) => RunQueryLazy(query, null, null);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="ActiveResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <returns>The result of the query in a <see cref="ActiveResultIterator"/></returns>
        public ActiveResultIterator RunQueryLazy(Query query, OdbcConnection connection) => RunQueryLazy(query, connection, null);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="ActiveResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the query in a <see cref="ActiveResultIterator"/></returns>
        public ActiveResultIterator RunQueryLazy(Query query, OdbcTransaction transaction) => RunQueryLazy(query, null, transaction);
        /// <summary>
        /// Runs a query on the database and returns the result of the query in a <see cref="ActiveResultIterator"/>
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the query in a <see cref="ActiveResultIterator"/></returns>
        public ActiveResultIterator RunQueryLazy(Query query, OdbcConnection connection, OdbcTransaction transaction) => ActiveResultIterator.Initialize(query, connection, transaction, this);

        /// <summary>
        /// Runs a command that does not return a result, like an update or an insert on the database
        /// </summary>
        /// <param name="command">The command to run</param>
        /// <returns>The result of the command</returns>
        public CommandResult RunNonQuery(Query command) => RunNonQuery(command, null, null);
        /// <summary>
        /// Runs a command that does not return a result, like an update or an insert on the database
        /// </summary>
        /// <param name="command">The command to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <returns>The result of the command</returns>
        public CommandResult RunNonQuery(Query command, OdbcConnection connection) => RunNonQuery(command, connection, null);
        /// <summary>
        /// Runs a command that does not return a result, like an update or an insert on the database
        /// </summary>
        /// <param name="command">The command to run</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the command</returns>
        public CommandResult RunNonQuery(Query command, OdbcTransaction transaction) => RunNonQuery(command, null, transaction);

        /// <summary>
        /// Runs a command that does not return a result, like an update or an insert on the database
        /// </summary>
        /// <param name="command">The command to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <returns>The result of the command</returns>
        public CommandResult RunNonQuery(Query command, OdbcConnection connection, OdbcTransaction transaction)
        {
            string query = null;
            var needToCloseConnection = false;
            var conn = transaction?.Connection ?? connection;
            Stopwatch sw = new Stopwatch();
            try
            {
                // If there is no connection then we need to create it
                if (conn == null)
                {
                    needToCloseConnection = true;
                    var connStart = Stopwatch.StartNew();
                    conn = new OdbcConnection(ConnectionString) { ConnectionTimeout = command.ConnectionTimeout > 0 ? command.ConnectionTimeout : ConnectionTimeout };
                    conn.Open();
                    connStart.Stop();
                    Profiler.NewConnection(conn, connStart.Elapsed);
                }

                // Executes the commmand.
                var converted = ConvertQuery(command.GetQuery());
                // This is the same command in both cases. The transaction is attached only when
                // one is present.
                using (var cmd = transaction != null ? new OdbcCommand(converted, conn, transaction) : new OdbcCommand(converted, conn))
                {
                    // As with the connection timeout, only a positive per-command value overrides
                    // the instance default.
                    cmd.CommandTimeout = command.CommandTimeout > 0 ? command.CommandTimeout : CommandTimeout;
                    // Adds parameters to the query.
                    cmd.Parameters.AddParamsWithName(command.GetParams());
                    query = QueryToString(cmd);
                    sw.Start();
                    // This is the affected-row count reported by the driver. A failure returns -1,
                    // but ExecuteNonQuery can also return -1 for statements that affect no rows,
                    // so only the success flag separates the two cases.
                    var output = cmd.ExecuteNonQuery();
                    sw.Stop();
                    return Profiler.ExecutedQuery(new CommandResult(output, true, null, null, query, sw.Elapsed), conn, transaction);
                }
            }
            catch (Exception e)
            {
                sw.Stop();
                return Profiler.ExecutedQuery(new CommandResult(-1, false, e is OdbcException oe ? GetOdbcErrorDescription(oe) : null, e, query ?? QueryToString(command), sw.Elapsed), conn, transaction);
            }
            finally
            {
                if (needToCloseConnection)
                {
                    var sw2 = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw2.Stop();
                    Profiler.ClosedConnection(conn, sw2.Elapsed);
                }
            }
        }

        /// <summary>
        /// Runs a query on the database that returns only one value
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <typeparam name="T">The type of the value that will be retrieved from the database</typeparam>
        /// <returns>The result of the query in a <see cref="ScalarResult{T}"/></returns>
        public ScalarResult<T> RunScalarQuery<T>(Query query) => RunScalarQuery<T>(query, null, null);
        /// <summary>
        /// Runs a query on the database that returns only one value
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <typeparam name="T">The type of the value that will be retrieved from the database</typeparam>
        /// <returns>The result of the query in a <see cref="ScalarResult{T}"/></returns>
        public ScalarResult<T> RunScalarQuery<T>(Query query, OdbcConnection connection) => RunScalarQuery<T>(query, connection, null);
        /// <summary>
        /// Runs a query on the database that returns only one value
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="transaction">The transaction that the query will run on</param>
        /// <typeparam name="T">The type of the value that will be retrieved from the database</typeparam>
        /// <returns>The result of the query in a <see cref="ScalarResult{T}"/></returns>
        public ScalarResult<T> RunScalarQuery<T>(Query query, OdbcTransaction transaction) => RunScalarQuery<T>(query, null, transaction);
        /// <summary>
        /// Runs a query on the database that returns only one value
        /// </summary>
        /// <param name="query">The query to run</param> 
        /// <param name="connection">The connection that the query will run on</param>
        /// <param name="transaction">The transaction that the query will run on<</param>
        /// <typeparam name="T">The type of the value that will be retrieved from the database</typeparam>
        /// <returns>The result of the query in a <see cref="ScalarResult{T}"/></returns>
        public ScalarResult<T> RunScalarQuery<T>(Query query, OdbcConnection connection, OdbcTransaction transaction)
        {
            string command = null;
            var needToCloseConnection = false;
            // Same ownership rule as RunQuery: the transaction's connection wins, and a connection
            // is opened and closed here only when neither a transaction nor a connection was
            // passed.
            var conn = transaction?.Connection ?? connection;
            Stopwatch sw = new Stopwatch();
            try
            {
                // If there is no connection then we need to create it
                if (conn == null)
                {
                    needToCloseConnection = true;
                    var connStart = Stopwatch.StartNew();
                    conn = new OdbcConnection(ConnectionString) { ConnectionTimeout = query.ConnectionTimeout > 0 ? query.ConnectionTimeout : ConnectionTimeout };
                    conn.Open();
                    connStart.Stop();
                    Profiler.NewConnection(conn, connStart.Elapsed);
                }

                // Executes the query.
                var converted = ConvertQuery(query.GetQuery());
                // Same rule as RunNonQuery: the transaction is attached only when one is present,
                // otherwise the command runs on the connection alone.
                using (var cmd = transaction == null ? new OdbcCommand(converted, conn) : new OdbcCommand(converted, conn, transaction))
                {
                    cmd.CommandTimeout = query.CommandTimeout > 0 ? query.CommandTimeout : CommandTimeout;
                    // Adds parameters to the query.
                    cmd.Parameters.AddParamsWithName(query.GetParams());
                    command = QueryToString(cmd);
                    // Saves the result of the query
                    sw.Start();
                    // ExecuteScalar gives null when there is no row and DBNull.Value for a SQL
                    // NULL. Turning the value into T is left to ScalarResult<T>.
                    var output = cmd.ExecuteScalar();
                    sw.Stop();
                    return Profiler.ExecutedQuery(new ScalarResult<T>(output, true, null, null, command, sw.Elapsed), conn, transaction);
                }
            }
            catch (Exception e)
            {
                sw.Stop();
                // On failure no value is passed, so the result carries null whatever T is.
                return Profiler.ExecutedQuery(new ScalarResult<T>(null, false, e is OdbcException oe ? GetOdbcErrorDescription(oe) : null, e, command ?? QueryToString(query), sw.Elapsed), conn, transaction);
            }
            finally
            {
                if (needToCloseConnection)
                {
                    var sw2 = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw2.Stop();
                    Profiler.ClosedConnection(conn, sw2.Elapsed);
                }
            }
        }


        /// <summary>
        /// Runs a query on the database that returns a single row, only the first row will be retrieved if there are multiple.
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <returns>
        /// A <see cref="QueryResult{T}"/> where the raw result is the <see cref="Row"/>
        /// </returns>
        public QueryResult<Row> RunFirstRowQuery(Query query) => RunFirstRowQuery(query, null, null);
        /// <summary>
        /// Runs a query on the database that returns a single row, only the first row will be retrieved if there are multiple.
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <returns>
        /// A <see cref="QueryResult{T}"/> where the raw result is the <see cref="Row"/>
        /// </returns>
        public QueryResult<Row> RunFirstRowQuery(Query query, OdbcConnection connection) => RunFirstRowQuery(query, connection, null);
        /// <summary>
        /// Runs a query on the database that returns a single row, only the first row will be retrieved if there are multiple.
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="transaction">The transaction that the query will run on</param>
        /// <returns>
        /// A <see cref="QueryResult{T}"/> where the raw result is the <see cref="Row"/>
        /// </returns>
        public QueryResult<Row> RunFirstRowQuery(Query query, OdbcTransaction transaction) => RunFirstRowQuery(query, null, transaction);
        /// <summary>
        /// Runs a query on the database that returns a single row, only the first row will be retrieved if there are multiple.
        /// </summary>
        /// <param name="query">The query to run</param>
        /// <param name="connection">The connection that the query will run on</param>
        /// <param name="transaction">The transaction that the query will run on</param>
        /// <returns>
        /// A <see cref="QueryResult{T}"/> where the raw result is the <see cref="Row"/>
        /// </returns>
        public QueryResult<Row> RunFirstRowQuery(Query query, OdbcConnection connection, OdbcTransaction transaction)
        {
            // We do want to use the LazyQuery, because we want the dispose to be called even if we return in the foreach loop
            using (var reader = RunQueryLazy(query, connection, transaction))
            {
                // A failed lazy query passes its message, exception and query text on unchanged.
                if (!reader.Success) return new QueryResult<Row>(Row.Empty, false, reader.Message, reader.Exception, reader.Query);
                // Only the first row is fetched. Disposing the enumerator and the lazy reader ends
                // the query without reading the remaining rows.
                using (var iterator = reader.GetEnumerator())
                {
                    // Unlike RunQuery, an empty result is a failure here. It is returned with
                    // Row.Empty, so callers must check Success before using the row.
                    if (!iterator.MoveNext()) return new QueryResult<Row>(Row.Empty, false, "Query had no results", null, reader.Query);
                    return new QueryResult<Row>(iterator.Current, true, string.Empty, null, reader.Query);
                }
            }
        }

        /// <summary>
        /// Executes a SQL statement on the database.
        /// </summary>
        /// <param name="procedure">The query to execute.</param>
        /// <returns>A <see cref="QueryResult"/> object.</returns>
        public QueryResult RunProcedure(Query procedure) => RunProcedure(procedure, null, null);
        /// <summary>
        /// Executes a SQL statement on the database.
        /// </summary>
        /// <param name="procedure">The query to execute.</param>
        /// <param name="connection">The database connection to use while running the procedure. A new connection will be created if parameter is null</param>
        /// <returns>A <see cref="QueryResult"/> object.</returns>
        public QueryResult RunProcedure(Query procedure, OdbcConnection connection) => RunProcedure(procedure, connection, null);
        /// <summary>
        /// Executes a SQL statement on the database.
        /// </summary>
        /// <param name="procedure">The query to execute.</param>
        /// <param name="transaction">The transaction to use while running the procedure. If both connection and transaction contains connections, then the transactions connection is used</param>
        /// <returns>A <see cref="QueryResult"/> object.</returns>
        public QueryResult RunProcedure(Query procedure, OdbcTransaction transaction) => RunProcedure(procedure, null, transaction);
        /// <summary>
        /// Executes a SQL statement on the database.
        /// </summary>
        /// <param name="procedure">The query to execute.</param>
        /// <param name="connection">The database connection to use while running the procedure. A new connection will be created if parameter is null</param>
        /// <param name="transaction">The transaction to use while running the procedure. If both connection and transaction contains connections, then the transactions connection is used</param>
        /// <returns>A <see cref="QueryResult"/> object.</returns>
        public QueryResult RunProcedure(Query procedure, OdbcConnection connection, OdbcTransaction transaction)
        {
            string query = null;
            var needToCloseConnection = false;
            // Same ownership rule as RunQuery; a caller's connection or transaction is never
            // closed here.
            var conn = transaction?.Connection ?? connection;
            Stopwatch sw = new Stopwatch();
            try
            {
                // If there is no connection then we need to create it
                if (conn == null)
                {
                    needToCloseConnection = true;
                    var connStart = Stopwatch.StartNew();
                    conn = new OdbcConnection(ConnectionString) { ConnectionTimeout = procedure.ConnectionTimeout > 0 ? procedure.ConnectionTimeout : ConnectionTimeout };
                    conn.Open();
                    connStart.Stop();
                    Profiler.NewConnection(conn, connStart.Elapsed);
                }
                // Procedure calls skip ConvertQuery. The Query text is the callee with its
                // argument list. For every type except HANA it is wrapped in the ODBC call escape,
                // so "P(?)" becomes "{call P(?)}"; HANA gets the bare "call P(?)".
                var p = "call " + procedure.GetQuery();
                if (DatabaseType != QualaroDbType.Hana) p = "{" + p + "}";
                using (var cmd = transaction != null ? new OdbcCommand(p, conn, transaction) : new OdbcCommand(p, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = procedure.CommandTimeout > 0 ? procedure.CommandTimeout : CommandTimeout;
                    cmd.Parameters.AddParamsWithName(procedure.GetParams());
                    query = QueryToString(cmd);
                    sw.Start();
                    // Any rows or affected-row count from the procedure are discarded; only
                    // success or failure is reported.
                    cmd.ExecuteNonQuery();
                    sw.Stop();
                    return Profiler.ExecutedQuery(new QueryResult(true, null, null, query, sw.Elapsed), conn, transaction);
                }
            }
            catch (Exception e)
            {
                sw.Stop();
                return Profiler.ExecutedQuery(new QueryResult(false, e is OdbcException oe ? GetOdbcErrorDescription(oe) : null, e, query ?? QueryToString(procedure), sw.Elapsed), conn, transaction);
            }
            finally
            {
                if (needToCloseConnection)
                {
                    var sw2 = Stopwatch.StartNew();
                    conn?.Dispose();
                    sw2.Stop();
                    Profiler.ClosedConnection(conn, sw2.Elapsed);
                }
            }
        }

        /// <summary>
        /// Converts an <see cref="OdbcCommand"/> into a printable string highlighting its text and all its parameters.
        /// </summary>
        /// <param name="command">The command to convert to string.</param>
        /// <returns>A string representing the command passed.</returns>
        public static string QueryToString(OdbcCommand command)
        {
            // A null command prints as "Query:N/A" with no parameter list.
            if (command == null) return QueryToString((string)null, null);
            // The ODBC parameter collection is copied into a list so it can be passed as an
            // ICollection<OdbcParameter>.
            var parameters = new List<OdbcParameter>();
            foreach (OdbcParameter param in command.Parameters)
            {
                parameters.Add(param);
            }
            return QueryToString(command.CommandText, parameters);
        }
        /// <summary>
        /// Converts an <see cref="Query"/> into a printable string highlighting its text and all its parameters.
        /// </summary>
        /// <param name="query">The query to convert to string.</param>
        /// <returns>A string representing the query passed.</returns>
        public static string QueryToString(Query query) => QueryToString(query?.GetQuery(), query?.GetParams());

        /// <summary>
        /// Converts a query and parameters into a printable string.
        /// </summary>
        /// <param name="query">The <see cref="string"/> representation of a query.</param>
        /// <param name="parameters">The collection of <see cref="OdbcParameter"/> that act as parameters for the query.</param>
        /// <returns>The query and its parameters passed as text.</returns>
        public static string QueryToString(string query, ICollection<OdbcParameter> parameters)
        {
            var sb = new StringBuilder();
            sb.Append("Query:");
            // Blank text is shown as N/A on the header line. Any other text starts on its own
            // line, indented.
            if (query.IsNullOrWhiteSpace()) sb.AppendLine("N/A");
            else
            {
                sb.AppendLine();
                sb.AppendLine(query.Indent());
            }
            // Without parameters the output ends after the query text.
            if (parameters == null || parameters.Count == 0) return sb.ToString();
            sb.AppendLine("Parameters:");
            foreach (var param in parameters)
            {
                sb.Append(param.ParameterName.QuoteOrNull()).Append(", ");
                // Each parameter prints as name, type(size), then the value in quotes and its
                // runtime type, for example Int(4): "5" (System.Int32).
                sb.Append(param.OdbcType).Append("(").Append(param.Size).Append("): ");
                // Only a true null prints as null. DBNull.Value takes the quoted branch and prints
                // an empty value followed by its type, System.DBNull.
                if (param.Value == null)
                {
                    sb.AppendLine("null");
                    continue;
                }
                sb.Append("\"").Append(param.Value).Append("\" (").Append(param.Value.GetType()).AppendLine(")");
            }
            return sb.ToString();
        }

        #endregion
    }
}
