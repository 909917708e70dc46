using System.Data.Odbc;
using System.Diagnostics;

namespace QUALARO.DBMS.Database
{
    /// <summary>
    ///     Represents a database transaction
    /// </summary>
    public class Transaction : Connection
    {
        /// <summary>
        ///     The underlying sql transaction
        /// </summary>
        private readonly OdbcTransaction _transaction;

        /// <summary>
        ///     Whether the transaction or connection was disposed
        /// </summary>
        private bool _disposed;

        /// <summary>
        ///     Gets or sets whether the transaction should commit or rollback on disposal
        /// </summary>
        public bool Commit { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Transaction" /> class
        /// </summary>
        /// <param name="database">The underlying database</param>
        /// <param name="transaction">The underlying sql transaction</param>
        internal Transaction(Database database, OdbcTransaction transaction) : this(database, transaction, true)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="Transaction" /> class
        /// </summary>
        /// <param name="database">The underlying database</param>
        /// <param name="transaction">The underlying sql transaction</param>
        /// <param name="keepOpen">Whether the connection should be kept open</param>
        internal Transaction(Database database, OdbcTransaction transaction, bool keepOpen) : base(database,
            transaction?.Connection, keepOpen)
        {
            _transaction = transaction;
            Commit = false;
            _disposed = false;
        }

        /// <summary>
        ///     Runs the specified query with results iterated buffered
        /// </summary>
        /// <param name="query">The query</param>
        /// <returns>The query result</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="query" /> is null</exception>
        public override BufferedResultIterator RunQuery(Query query)
        {
            return Database.RunQuery(query, _transaction);
        }

        /// <summary>
        ///     Runs the specified query with results.
        ///     <para>After the query has finished all results should be iterated, otherwise the data stream will not be closed.</para>
        /// </summary>
        /// <param name="query">The query</param>
        /// <returns>The query result</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="query" /> is null</exception>
        public override ActiveResultIterator RunQueryLazy(Query query)
        {
            return Database.RunQueryLazy(query, _transaction);
        }

        /// <summary>
        ///     Runs the specified command
        /// </summary>
        /// <param name="command">The command</param>
        /// <returns>The command result</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="command" /> is null</exception>
        public override CommandResult RunNonQuery(Query command)
        {
            return Database.RunNonQuery(command, _transaction);
        }

        /// <summary>
        ///     Runs the specified query with result.
        /// </summary>
        /// <param name="query">The query</param>
        /// <returns>The query result</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="query" /> is null</exception>
        /// <typeparam name="T">The scalar value type</typeparam>
        /// <see cref="ScalarQuery" />
        public override ScalarResult<T> RunScalarQuery<T>(Query query)
        {
            return Database.RunScalarQuery<T>(query, _transaction);
        }

        /// <summary>
        ///     Runs the specified query, that may return one row
        /// </summary>
        /// <param name="query">The query</param>
        /// <returns>The query result</returns>
        /// <exception cref="ArgumentException">Thrown if the <paramref name="query" /> is null</exception>
        public override QueryResult<Row> RunFirstRowQuery(Query query)
        {
            return Database.RunFirstRowQuery(query, _transaction);
        }

        /// <summary>
        ///     Runs the specified procedure
        /// </summary>
        /// <param name="procedure">The procedure</param>
        /// <returns>whether the procedure executed successfully</returns>
        /// <exception cref="ArgumentNullException">Thrown if the <paramref name="procedure" /> is null</exception>
        public override QueryResult RunProcedure(Query procedure)
        {
            return Database.RunProcedure(procedure, _transaction);
        }

        /// <summary>
        ///     Disposes the transaction and commits or rolls it back
        /// </summary>
        public override void Dispose()
        {
            if (KeepOpen || _disposed)
            {
                return;
            }

            var connection = _transaction?.Connection;
            var watch = Stopwatch.StartNew();
            if (Commit)
            {
                _transaction?.Commit();
            }
            else
            {
                _transaction?.Rollback();
            }

            _transaction?.Dispose();

            watch.Stop();
            Database.Profiler.ClosedTransaction(_transaction, watch.Elapsed, Commit, connection);

            base.Dispose();
            _disposed = true;
        }
    }
}
