/*
 * Runs a query over ODBC and exposes its rows as a forward-only stream read directly from the open
 * data reader, without buffering them. Initialize picks the connection (the transaction's, the
 * given one, or a newly opened one), executes the command, and reads the first row to detect an
 * empty result. It then wraps the reader, command and column names into an iterator, and every
 * outcome is passed through the database profiler. Enumeration goes through
 * MoveReaderAndDisposeAtEnd, which hands out the pre-read first row once, then advances the reader
 * and disposes everything after the last row. Resources are released by Initialize's finally block
 * when no iterator took ownership of them, and by Dispose otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;

namespace QUALARO.DBMS.Database
{
    public class ActiveResultIterator : QueryResult, IDisposable, IEnumerable<Row>
    {
        /// <summary>
        /// The connection the reader runs on; Dispose closes it only when _disposeConnection is
        /// set, which happens only when Initialize opened the connection itself.
        /// </summary>
        private OdbcConnection _connection;
        private bool _disposeConnection;

        private OdbcCommand _command;
        private OdbcDataReader _reader;
        private string[] _columnNames;
        /// <summary>
        /// True until the first advance: Initialize already called Read once to test for rows, so
        /// the reader starts positioned on row one.
        /// </summary>
        private bool _isFirstRow;

        /// <summary>
        /// Set only for self-opened connections, so ClosedConnection is reported only for
        /// connections this class opened.
        /// </summary>
        private DatabaseProfiler _profiler;

        /// <summary>
        /// These constructors leave connection, reader and columns null, which is how the empty and
        /// failed results are built; Initialize fills the fields through an object initializer.
        /// </summary>
        private ActiveResultIterator(bool success, string message, Exception exception,
                                     string query, TimeSpan elapsedTime)
            : base(success, message, exception, query, elapsedTime)
        {
            _isFirstRow = true;
        }

        private ActiveResultIterator(int code, string message, Exception exception,
                                     string query, TimeSpan elapsedTime)
            : base(code, message, exception, query, elapsedTime)
        {
            _isFirstRow = true;
        }

        private ActiveResultIterator(bool success, string message, Exception exception,
                                     string query)
            : this(success, message, exception, query, TimeSpan.Zero) { }

        private ActiveResultIterator(int code, string message, Exception exception,
                                     string query)
            : this(code, message, exception, query, TimeSpan.Zero) { }

        internal static ActiveResultIterator Initialize(Query query,
                                                        OdbcConnection connection, OdbcTransaction transaction, Database database)
        {            
            string queryString = null;
            bool openedOwnConnection = false;
            // A transaction's connection takes precedence over the passed connection; if both are
            // null, a new connection is opened below and owned by the iterator.
            var ownConnectionOrFromTransaction = transaction?.Connection ?? connection;
            OdbcCommand command = null;
            OdbcDataReader reader = null;
            bool isFullyInitialized = false;

            var stopwatch = new Stopwatch();
            try
            {
                if (ownConnectionOrFromTransaction is null)
                {
                    openedOwnConnection = true;

                    var stopwatchOpen = Stopwatch.StartNew();

                    ownConnectionOrFromTransaction = new OdbcConnection(database.ConnectionString);
                    // A positive per-query timeout overrides the database default, while zero or a
                    // negative value falls back to it; for example, query 0 and database 30 gives
                    // 30.
                    ownConnectionOrFromTransaction.ConnectionTimeout =
                        query.ConnectionTimeout > 0
                            ? query.ConnectionTimeout
                            : database.ConnectionTimeout;
                    ownConnectionOrFromTransaction.Open();

                    stopwatchOpen.Stop();
                    database.Profiler.NewConnection(ownConnectionOrFromTransaction, stopwatchOpen.Elapsed);
                }

                command = new OdbcCommand(database.ConvertQuery(query.GetQuery()), ownConnectionOrFromTransaction, transaction);
                command.CommandTimeout =
                    query.CommandTimeout > 0
                        ? query.CommandTimeout
                        : database.CommandTimeout;
                command.Parameters.AddParamsWithName(query.GetParams());

                // Captured before execution so that a failure in ExecuteReader still reports the
                // converted query text; if building the command fails first, the catch block
                // formats the Query object instead.
                queryString = Database.QueryToString(command);

                // Only ExecuteReader is timed here; opening the connection is timed separately and
                // reported through NewConnection.
                stopwatch.Start();
                reader = command.ExecuteReader();
                stopwatch.Stop();
                // This Read consumes the first row. When there is none, a successful result
                // without a reader is returned, and because isFullyInitialized stays false,
                // finally disposes the reader, the command and any self-opened connection.
                if (!reader.Read())
                {
                    return database.Profiler.ExecutedQuery(new ActiveResultIterator(
                                                               true,
                                                               "Query had no results", null,
                                                               queryString, stopwatch.Elapsed),
                                                           ownConnectionOrFromTransaction, transaction);
                }

                var columnNames = new string[reader.FieldCount];
                for (int i = 0; i < columnNames.Length; i++)
                {
                    columnNames[i] = reader.GetName(i);
                }

                var iterator = new ActiveResultIterator(true, "", null,
                                                        queryString, stopwatch.Elapsed)
                { _connection = ownConnectionOrFromTransaction, _disposeConnection = openedOwnConnection, _command = command, _reader = reader, _columnNames = columnNames };
                if (openedOwnConnection)
                {
                    iterator._profiler = database.Profiler;
                }

                // From here the iterator owns the reader, command and connection, so finally must
                // leave them open.
                isFullyInitialized = true;
                return database.Profiler.ExecutedQuery(iterator, ownConnectionOrFromTransaction, transaction);
            }
            catch (Exception e)
            {
                // Every exception becomes a failed result instead of propagating; only an
                // OdbcException gets a decoded message, and all others get an empty one.
                stopwatch.Stop();
                return database.Profiler.ExecutedQuery(new ActiveResultIterator(
                                                           false,
                                                           e is OdbcException odbcException
                                                               ? Database.GetOdbcErrorDescription(odbcException)
                                                               : string.Empty,
                                                           e,
                                                           queryString ?? Database.QueryToString(query), stopwatch.Elapsed),
                                                       ownConnectionOrFromTransaction, transaction);
            }
            finally
            {
                if (!isFullyInitialized)
                {
                    reader?.Dispose();
                    command?.Dispose();

                    // A borrowed or transaction connection is left open for its owner.
                    if (openedOwnConnection)
                    {
                        var stopwatchClose = Stopwatch.StartNew();

                        ownConnectionOrFromTransaction?.Dispose();

                        stopwatchClose.Stop();
                        database.Profiler.ClosedConnection(ownConnectionOrFromTransaction, stopwatchClose.Elapsed);
                    }
                }
            }
        }

        /// <summary>
        /// Every enumerator of this iterator shares this method and the same reader, so a second
        /// enumeration continues where the first stopped instead of restarting.
        /// </summary>
        private bool MoveReaderAndDisposeAtEnd()
        {
            if (!Success || _reader is null)
            {
                return false;
            }

            if (_isFirstRow)
            {
                _isFirstRow = false;
                return true;
            }
            if (_reader.Read())
            {
                return true;
            }

            // Autoclose after reading last row
            Dispose();
            return false;
        }

        /// <summary>
        /// Setting _reader to null makes later advances return false instead of touching a disposed
        /// reader.
        /// </summary>
        public void Dispose()
        {
            _reader?.Dispose();
            _reader = null;
            _command?.Dispose();

            if (_disposeConnection)
            {
                var stopwatchClose = Stopwatch.StartNew();

                _connection?.Dispose();

                stopwatchClose.Stop();
                // _profiler is set only for self-opened connections, which matches the
                // _disposeConnection check above.
                _profiler?.ClosedConnection(_connection, stopwatchClose.Elapsed);
            }
        }

        public IEnumerator<Row> GetEnumerator()
        {
            return new RowEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class RowEnumerator : IEnumerator<Row>
        {
            private readonly ActiveResultIterator _parent;
            private object[] _current;

            internal RowEnumerator(ActiveResultIterator parent)
            {
                _parent = parent;
            }

            public bool MoveNext()
            {
                if (!_parent.MoveReaderAndDisposeAtEnd())
                {
                    _current = null;
                    return false;
                }
                // Each row gets a fresh array, so an array already handed to an earlier Row is not
                // overwritten when the reader advances.
                _current = new object[_parent._columnNames.Length];
                for (int i = 0; i < _current.Length; i++)
                {
                    _current[i] = _parent._reader[i];
                }
                return true;
            }

            public void Reset()
            {
                // The underlying reader cannot rewind, so resetting is refused.
                throw new NotSupportedException($"This enumeration is forward only");
            }

            public Row Current
            {
                get
                {
                    // Null before the first MoveNext and after the end has been reached.
                    if (_current is null)
                    {
                        throw new InvalidOperationException($"The enumerator is not at a valid position");
                    }
                    return new Row(_parent._columnNames, _current);
                }
            }

            object IEnumerator.Current => Current;

            public void Dispose() { }
        }
    }
}
