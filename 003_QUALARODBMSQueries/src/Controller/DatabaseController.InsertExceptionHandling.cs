/*
 * Runs caller-supplied batch work inside one or two transactions or a single connection, and turns
 * setup failures and exceptions into logged Result values. Transactions and the connection are
 * held in using declarations and are disposed when the method leaves. A Transaction's Commit flag
 * is set only after the batch reports success. Failures to open a transaction or connection are
 * passed through LogErrorGetResult, and exceptions go through LogExceptionGetResult.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System;
using System.Data;
using System.Data.Odbc;

namespace QUALARO.DBMS.Queries
{
    partial class DatabaseController
    {
        /// <summary>
        /// Both transactions are opened before the batch runs. If the second one cannot be opened,
        /// the first is disposed without its Commit flag set. The using declarations dispose
        /// transactionB before transactionA.
        /// </summary>
        private protected Result RunInTransaction(Database.Database databaseA, Database.Database databaseB, Func<Transaction, Transaction, Result> batchActions, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            if (databaseA == null)
                return Result.Fail("No first database to connect to");
            if (databaseB == null)
                return Result.Fail("No second database to connect to");

            try
            {
                var transactionResult = databaseA.GetTransaction(isolationLevel);
                if (!transactionResult.Success)
                    return LogErrorGetResult(transactionResult);
                using Transaction transactionA = transactionResult.Value;
                transactionResult = databaseB.GetTransaction(isolationLevel);
                if (!transactionResult.Success)
                    return LogErrorGetResult(transactionResult);
                using Transaction transactionB = transactionResult.Value;

                // An exception thrown by batchActions skips both Commit assignments and is logged
                // by the catch below.
                Result result = batchActions(transactionA, transactionB);
                if (result.Success)
                {
                    transactionB.Commit = true;
                    transactionA.Commit = true;
                }
                return result;
            }
            catch (Exception exc)
            {
                return LogExceptionGetResult(exc);
            }
        }

        private protected Result RunInTransaction(Database.Database database, Func<Transaction, Result> batchActions, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            if (database == null)
                return Result.Fail("No database to connect to");

            try
            {
                var transactionResult = database.GetTransaction(isolationLevel);
                if (!transactionResult.Success)
                    return LogErrorGetResult(transactionResult);
                using var transaction = transactionResult.Value;

                Result result = batchActions(transaction);
                transaction.Commit = result.Success;
                return result;
            }
            catch (Exception exc)
            {
                return LogExceptionGetResult(exc);
            }
        }

        /// <summary>
        /// The connection is obtained before the try block, so an exception thrown by GetConnection
        /// itself is not caught here.
        /// </summary>
        private protected Result RunInConnection(Database.Database database, Func<Connection, Result> batchActions)
        {
            if (database == null)
                return Result.Fail("No database to connect to");
            var connectionResult = database.GetConnection();
            if (!connectionResult.Success)
                return LogErrorGetResult(connectionResult);
            using Connection conn = connectionResult.Value;
            try
            {

                return batchActions(conn);
            }
            catch (Exception exc)
            {
                return LogExceptionGetResult(exc);
            }
        }

    }
}
