/*
 * Records ODBC connection, transaction and query activity, and passes each recorded change to
 * subscribers through two events. Code inside the assembly reports opens, begins, closes, commits,
 * rollbacks and executed queries. The profiler maps each connection and transaction object to a
 * numeric id held in two dictionaries, builds a read-only event record and raises the matching
 * event outside the lock. One lock object guards all shared state. Opens and begins are tracked
 * only after Start with connection details on, and Stop and Dispose empty the id maps, so ids
 * handed out before that are no longer resolved afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.Text;

namespace QUALARO.DBMS.Database {
    public class DatabaseProfiler : IDisposable {
        public bool Running {
            get { lock (_lock) { return _running; } }
        }

        public bool TrackConnectionDetails {
            get { lock (_lock) { return _includeConnectionDetails; } }
        }

        public bool IncludeStackTrace {
            get { lock (_lock) { return _includeStackTrace; } }
        }

        public event Action<QueryExecution> QueryWasExecuted;

        public event Action<ConnectionChange> ConnectionChanged;

        /// <summary>
        /// Maps each open connection to the id it got when its open was reported. Entries are added
        /// only while running with connection details on, removed by ClosedConnection, and cleared
        /// by Stop and Dispose.
        /// </summary>
        private readonly Dictionary<OdbcConnection, long> _activeConnectionsCache;
        private readonly Dictionary<OdbcTransaction, long> _activeTransactionsCache;
        private readonly object _lock;
        /// <summary>
        /// Advanced by every NewConnection call with a non-null connection, even while stopped or
        /// without details, so ids have gaps: three opens while stopped followed by Start(true)
        /// give the next connection id 4.
        /// </summary>
        private long _connectionCounter;
        /// <summary>
        /// Transaction counterpart of _connectionCounter, advanced by every NewTransaction call
        /// with a non-null transaction.
        /// </summary>
        private long _transactionCounter;
        private bool _running;
        private bool _includeConnectionDetails;
        private bool _includeStackTrace;

        public enum ConnectionChangeType {
            OpenConnection,
            CloseConnection,
            BeginTransaction,
            CommitTransaction,
            RollbackTransaction
        }

        public class ConnectionChange {
            public DateTime Timestamp { get; }
            public long ConnectionId { get; }
            public long TransactionId { get; }
            public ConnectionChangeType Type { get; }
            public TimeSpan ElapsedTime { get; }
            public StackTrace StackTrace { get; }

            /// <summary>
            /// Ids use -1 for an object not found in the id maps and -2 where no transaction
            /// applies; Timestamp is taken in UTC when the record is built.
            /// </summary>
            internal ConnectionChange(long connectionId, long transactionId, ConnectionChangeType type, TimeSpan time, StackTrace stackTrace) {
                Timestamp = DateTime.UtcNow;
                ConnectionId = connectionId;
                TransactionId = transactionId;
                Type = type;
                ElapsedTime = time;
                StackTrace = stackTrace;
            }

            public override string ToString() {
                var sb = new StringBuilder();
                // Only positive ids are printed, so -1 and -2 drop their part: an open of
                // connection 3 that took 1.5 s prints C=3;OpenConnection;00:00:01.500.
                if (ConnectionId > 0) sb.Append("C=").Append(ConnectionId).Append(";");
                if (TransactionId > 0) sb.Append("T=").Append(TransactionId).Append(";");
                sb.Append(Type.ToString()).Append(';').Append(ElapsedTime.ToString(@"hh\:mm\:ss\.fff"));
                return sb.ToString();
            }
        }

        public class QueryExecution {
            public DateTime Timestamp { get; }
            public long ConnectionId { get; }
            public long TransactionId { get; }
            public QueryResult Result { get; }
            public StackTrace StackTrace { get; }

            internal QueryExecution(long connectionId, long transactionId, QueryResult result, StackTrace stackTrace) {
                Timestamp = DateTime.UtcNow;
                ConnectionId = connectionId;
                TransactionId = transactionId;
                Result = result;
                StackTrace = stackTrace;
            }

            public override string ToString() {
                var sb = new StringBuilder();
                if (ConnectionId > 0) sb.Append("C=").Append(ConnectionId).Append(";");
                if (TransactionId > 0) sb.Append("T=").Append(TransactionId).Append(";");
                sb.Append(Result.Success ? "Success (" : "Fail (").Append(Result.Code).Append(");").Append(Result.ElapsedTime.ToString(@"hh\:mm\:ss\.fff"));
                return sb.ToString();
            }
        }

        internal DatabaseProfiler() {
            _activeConnectionsCache = new Dictionary<OdbcConnection, long>();
            _activeTransactionsCache = new Dictionary<OdbcTransaction, long>();
            _lock = new object();
            _connectionCounter = 0;
            _transactionCounter = 0;
            _running = false;
            _includeConnectionDetails = false;
            _includeStackTrace = false;
        }

        /// <summary>
        /// A second Start while running is ignored and its flags have no effect; call Stop first to
        /// change the options.
        /// </summary>
        public void Start(bool connectionDetails = false, bool stackTrace = false) {
            lock (_lock) {
                if (_running) return;

                _includeConnectionDetails = connectionDetails;
                _includeStackTrace = stackTrace;
                _running = true;
            }
        }

        public void Stop() {
            lock (_lock) {
                if (!_running) return;

                _activeConnectionsCache.Clear();
                _activeTransactionsCache.Clear();
                _running = false;
            }
        }

        internal void NewConnection(OdbcConnection connection, TimeSpan elapsedTime) {
            if (connection == null) return;

            long id;
            lock (_lock) {
                _connectionCounter++;
                // The counter has already moved above, so a skipped call still uses up an id.
                if (!_running || !_includeConnectionDetails) return;

                // A connection reported twice keeps its first id.
                if (!_activeConnectionsCache.TryGetValue(connection, out id)) {
                    _activeConnectionsCache.Add(connection, _connectionCounter);
                    id = _connectionCounter;
                }
            }

            // StackTrace(1, true) skips this method's own frame and captures file and line
            // information.
            var change = new ConnectionChange(id, -2, ConnectionChangeType.OpenConnection, elapsedTime, _includeStackTrace ? new StackTrace(1, true) : null);
            
            // Exceptions thrown by listeners are swallowed, so they never reach the database code
            // that reported the event.
            try { ConnectionChanged?.Invoke(change); }
            catch {}
        }

        internal void NewTransaction(OdbcTransaction transaction, TimeSpan elapsedTime, OdbcConnection parentConnection = null) {
            if (transaction == null) return;

            long transcId, connId;
            lock (_lock) {
                _transactionCounter++;
                if (!_running || !_includeConnectionDetails) return;

                if (!_activeTransactionsCache.TryGetValue(transaction, out transcId)) {
                    _activeTransactionsCache.Add(transaction, _transactionCounter);
                    transcId = _transactionCounter;
                }

                // An explicit parent connection takes precedence over the transaction's Connection
                // property; a missing or unmapped connection is reported as -1.
                var conn = parentConnection ?? transaction.Connection;
                if (conn == null || !_activeConnectionsCache.TryGetValue(conn, out connId)) {
                    connId = -1;
                }
            }

            var change = new ConnectionChange(connId, transcId, ConnectionChangeType.BeginTransaction, elapsedTime, _includeStackTrace ? new StackTrace(1, true) : null);
            
            try { ConnectionChanged?.Invoke(change); }
            catch {}
        }

        internal void ClosedConnection(OdbcConnection connection, TimeSpan elapsedTime) {
            if (connection == null) return;

            long id;
            lock (_lock) {
                // Closes are reported whether or not profiling is running; a connection that was
                // never mapped gets id -1.
                if (_activeConnectionsCache.Count > 0 && _activeConnectionsCache.TryGetValue(connection, out id)) {
                    _activeConnectionsCache.Remove(connection);
                } else {
                    id = -1;
                }
            }

            var change = new ConnectionChange(id, -2, ConnectionChangeType.CloseConnection, elapsedTime, _includeStackTrace ? new StackTrace(1, true) : null);
            
            try { ConnectionChanged?.Invoke(change); }
            catch {}
        }

        internal void ClosedTransaction(OdbcTransaction transaction, TimeSpan elapsedTime, bool committed, OdbcConnection parentConnection = null) {
            if (transaction == null) return;

            long transcId, connId;
            lock (_lock) {
                var conn = parentConnection ?? transaction.Connection;
                if (conn == null || !_activeConnectionsCache.TryGetValue(conn, out connId)) {
                    connId = -1;
                }

                // The transaction leaves the map on commit and rollback alike, while its
                // connection stays mapped until it is closed.
                if (_activeTransactionsCache.Count > 0 && _activeTransactionsCache.TryGetValue(transaction, out transcId)) {
                    _activeTransactionsCache.Remove(transaction);
                } else {
                    transcId = -1;
                }
            }

            var change = new ConnectionChange(connId, transcId, committed ? ConnectionChangeType.CommitTransaction : ConnectionChangeType.RollbackTransaction, elapsedTime, _includeStackTrace ? new StackTrace(1, true) : null);
            
            try { ConnectionChanged?.Invoke(change); }
            catch {}
        }

        internal T ExecutedQuery<T>(T result, OdbcConnection connection, OdbcTransaction transaction) where T : QueryResult {
            long connId, transcId;
            lock (_lock) {
                // Queries are reported whenever profiling is running, even without connection
                // details; the maps are then empty and both ids come out as -1.
                if (!_running) return result;

                connId = -1;
                if (connection != null && _activeConnectionsCache.Count > 0 && _activeConnectionsCache.TryGetValue(connection, out var c)) {
                    connId = c;
                }

                // -2 marks a query run without a transaction, and -1 one whose transaction is not
                // in the map.
                transcId = transaction == null ? -2 : -1;
                if (transaction != null && _activeTransactionsCache.Count > 0 && _activeTransactionsCache.TryGetValue(transaction, out var t)) {
                    transcId = t;
                }
            }

            // Listeners receive a new QueryResult built from the same fields, and the caller gets
            // back its original instance.
            var copy = new QueryResult(result.Code, result.Message, result.Exception, result.Query, result.ElapsedTime);
            var execution = new QueryExecution(connId, transcId, copy, _includeStackTrace ? new StackTrace(1, true) : null);
            
            try { QueryWasExecuted?.Invoke(execution); }
            catch {}

            return result;
        }

        /// <summary>
        /// Unlike Stop, this runs even when not running; subscribers stay attached to both events.
        /// </summary>
        public void Dispose() {
            lock (_lock) {
                _running = false;
                _activeConnectionsCache.Clear();
                _activeTransactionsCache.Clear();
            }
        }
    }
}
