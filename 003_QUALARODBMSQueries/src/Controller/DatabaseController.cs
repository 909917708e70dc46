/*
 * Holds the two databases, the logger, and helpers that turn results into logged, normalized
 * Result values. The constructor creates and tests the SAP database. It creates a separate QUALARO
 * database only when a different, non-blank connection string is given; otherwise both properties
 * refer to the same instance. GetDatabase routes three named QUALARO tables to QualaroDatabase and
 * every other table to SapDatabase. On failure, the LogErrorGetResult and WrapOrLog helpers log
 * the original result as a warning, replace its message with a generic one and clamp its code to
 * -1 or lower.
 */
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using QUALARO.Globals.SAP;
using QUALARO.Logging;
using System;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using QUALARO.DBMS.Link.TableDefinitions;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Provides methods for basic SELECT, INSERT, UPDATE and DELETE tasks on the given database using table definitions.
    /// </summary>
    [SuppressMessage("Style", "IDE0060", Justification = "<Ausstehend>")]
    public partial class DatabaseController
    {
        /// <summary>
        /// Gets the SAP database.
        /// </summary>
        public Database.Database SapDatabase { get; }

        /// <summary>
        /// Gets the QUALARO database.
        /// </summary>
        public Database.Database QualaroDatabase { get; }

        /// <summary>
        /// Gets the logger.
        /// </summary>
        public Logger Logger { get; private set; }

        /// <summary>
        /// Constructs a new instance of <see cref="DatabaseController"/> using the given string. If the given <see cref="Logger"/> is null, a <see cref="Logger.MessageBufferLogger"/> instance is used instead.
        /// Uses the given strings as <see cref="Database.Database"/> instances for SAP.
        /// </summary>
        /// <param name="logger">The logger or null.</param>
        /// <param name="connectionStringSap">The connection string for SAP.</param>
        /// <param name="connectionStringQualaro">The connection string for QUALARO (optional).</param>
        /// <exception cref="DatabaseException">Thrown if a connection could not be established.</exception>
        private protected DatabaseController(Logger logger, string connectionStringSap, string connectionStringQualaro = null)
        {
            // A missing logger is replaced by a MessageBufferLogger, so Logger is not null once
            // the constructor finishes.
            Logger = logger ?? new Logger.MessageBufferLogger();

            SapDatabase = new Database.Database(connectionStringSap);
            // A failed connection test stops construction with a DatabaseException tagged
            // SapConnection, so no instance exists without a reachable SAP database.
            var result = SapDatabase.TestConnection();
            if (!result.Success)
                throw new DatabaseException(result.Message, DatabaseException.ErrorCodes.SapConnection, result.Exception);

            // A blank QUALARO string, or one exactly equal to the SAP string, reuses the SAP
            // instance. The comparison is ordinal and case-sensitive, so strings that differ only
            // in case or spacing create a second Database and a second connection test.
            if (Strings.IsNullOrWhiteSpace(connectionStringQualaro) || connectionStringSap.Equals(connectionStringQualaro))
                QualaroDatabase = SapDatabase;
            else
            {
                QualaroDatabase = new Database.Database(connectionStringQualaro);
                result = QualaroDatabase.TestConnection();
                if (!result.Success)
                    throw new DatabaseException(result.Message, DatabaseException.ErrorCodes.QualaroConnection, result.Exception);
            }
        }

        internal Database.Database GetDatabase(Table table)
        {
            return GetDatabase(table.Name);
        }

        internal Database.Database GetDatabase(string table)
        {
            // Table names are matched exactly and case-sensitively; any other name, including the
            // same names in another case, goes to SapDatabase.
            if (table == "@QUALARO_PRESYSTEMS" || table == "@QUALARO_FILES" || table == "@QUALARO_THUMBNAILS")
                return QualaroDatabase;
            else
                return SapDatabase;
        }

        /// <summary>
        /// skipFrames + 1 adds this method's own frame, so the message points at the method that
        /// called into the helper chain. The NoInlining attributes on the helpers keep each one as
        /// a separate stack frame, so these counts stay correct.
        /// </summary>
        private void LogError(Result result, int skipFrames)
        {
            IMessageContent mc = new TextContent(result.GetFormattedMessage());
            Logger.LogNewMessage(new Message(LogLevel.Warning, mc, false, skipFrames + 1, "DBMS", "Result"));
        }

        /// <summary>
        /// Returns true for a successful result without logging. A failed result is logged with one
        /// extra frame skipped so that the caller of this method is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected bool LogFailedGetSuccess(Result result)
        {
            if (result.Success)
                return true;
            LogError(result, 1);
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result LogExceptionGetResult(Exception exception)
        {
            // A null exception is still logged, with a note that none was given, and a generic
            // failure result is returned.
            if (exception == null)
            {
                var mt = new TextContent($"An attempt was made to log an exception, but none was provided");
                Logger.LogNewMessage(new Message(LogLevel.Warning, mt, false, 1, "DBMS"));
                return Result.Fail("Database encountered an unknown error.");
            }
            var mc = new ExceptionContent(exception);
            Logger.LogNewMessage(new Message(LogLevel.Warning, mc, false, 1, "DBMS"));
            return Result.Fail("Database error. See log for details.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> LogExceptionGetResult<T>(Exception exception, T value = default)
        {
            if (exception == null)
            {
                var mt = new TextContent($"An attempt was made to log an exception, but none was provided");
                Logger.LogNewMessage(new Message(LogLevel.Warning, mt, false, 1, "DBMS"));
                return Result.Fail("Database encountered an unknown error.", value);
            }
            var mc = new ExceptionContent(exception);
            Logger.LogNewMessage(new Message(LogLevel.Warning, mc, false, 1, "DBMS"));
            return Result.Fail("Database error. See log for details.", value);
        }

        /// <summary>
        /// Code example: a result code of -5 stays -5, while 0, 1 or -1 all become -1. This keeps
        /// specific negative codes and turns every other code into a plain failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result LogErrorGetResult(Result result) => LogErrorGetResult(result.Code < -1 ? result.Code : -1, result, 1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result LogErrorGetResult(int code, Result result)
        {
            return LogErrorGetResult(code, result, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Result LogErrorGetResult(int code, Result result, int skipFrames)
        {
            LogError(result, skipFrames + 1);
            return Result.Create(code < -1 ? code : -1, "Database error. See log for details.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> LogErrorGetResult<T>(Result result, T value = default) => LogErrorGetResult<T>(result.Code < -1 ? result.Code : -1, result, value, 1);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> LogErrorGetResult<T>(int code, Result result, T value = default)
        {
            return LogErrorGetResult<T>(code, result, value, 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<TOut> LogScalarErrorGetResult<TIn, TOut>(ScalarResult<TIn> result, TOut value = default)
        {
            // Every branch returns a failure code. A failed query is logged with its clamped code;
            // otherwise the result is -2 for no row, -3 for DBNull, and -4 when the result looked
            // usable.
            if (!result.Success)
                return LogErrorGetResult<TOut>(result.Code < -1 ? result.Code : -1, result, value, 1);
            else if (!result.HasResult)
                return Result.Create(-2, "Scalar query had no result", value);
            else if (result.IsNull)
                return Result.Create(-3, "Scalar query returned DBNull", value);
            else
                return Result.Create(-4, "Unknown error", value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Result<T> LogErrorGetResult<T>(int code, Result result, T value, int skipFrames)
        {
            LogError(result, skipFrames + 1);
            return Result.Create(code < -1 ? code : -1, "Database error. See log for details.", value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result WrapOrLog(Result result)
        {
            if (!result.Success)
            {
                return LogErrorGetResult(result.Code < -1 ? result.Code : -1, result, 1);
            }
            // On success only the code is kept; the original message is dropped.
            return Result.Create(result.Code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> WrapOrLog<T>(QueryResult<T> result)
        {
            if (!result.Success)
                return LogErrorGetResult<T>(result.Code < -1 ? result.Code : -1, result, result.Value, 1);
            return Result.Create(result.Code, result.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> WrapOrLog<T>(Result result, T value)
        {
            if (!result.Success)
                return LogErrorGetResult(result.Code < -1 ? result.Code : -1, result, value, 1);
            return Result.Create(result.Code, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> WrapOrLog<T>(Result result, T value, T failedValue)
        {
            // On failure, failedValue is returned in place of value, so callers can supply a
            // separate fallback value.
            if (!result.Success)
                return LogErrorGetResult(result.Code < -1 ? result.Code : -1, result, failedValue, 1);
            return Result.Create(result.Code, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> WrapOrLog<T>(Result<T> result)
        {
            if (!result.Success)
                return LogErrorGetResult<T>(result.Code < -1 ? result.Code : -1, result, result.Value, 1);
            return Result.Create(result.Code, result.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<T> WrapOrLogScalar<T>(ScalarResult<T> result, bool allowDbNull = false)
        {
            // With allowDbNull set to true, a DBNull result passes with the success code and
            // whatever Value holds. No row still gives -2.
            if (!result.Success)
                return LogErrorGetResult<T>(result.Code < -1 ? result.Code : -1, result, result.Value, 1);
            else if (!result.HasResult)
                return Result.Create(-2, "Scalar query had no result", result.Value);
            else if (result.IsNull && !allowDbNull)
                return Result.Create(-3, "Scalar query returned DBNull", result.Value);
            return Result.Create(result.Code, result.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private protected Result<TOut> WrapOrLogScalar<TIn, TOut>(ScalarResult<TIn> result, Func<TIn, TOut> successTransformer, bool allowDbNull = false)
        {
            // The transformer is checked before the result, so a null transformer throws even when
            // the result itself has failed.
            if (successTransformer == null)
                throw new ArgumentNullException(nameof(successTransformer));

            if (!result.Success)
                return LogErrorGetResult<TOut>(result.Code < -1 ? result.Code : -1, result, default, 1);
            else if (!result.HasResult)
                return Result.Create(-2, "Scalar query had no result", default(TOut));
            else if (result.IsNull && !allowDbNull)
                return Result.Create(-3, "Scalar query returned DBNull", default(TOut));
            else
            {
                try
                {
                    // An exception thrown by the transformer becomes a failure with code -4
                    // instead of propagating to the caller.
                    return Result.Wrap(successTransformer(result.Value));
                }
                catch (Exception e)
                {
                    return e.AsResult<TOut>(-4, "Failed to transform value");
                }
            }
        }
    }
}
