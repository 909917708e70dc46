/*
 * Result of a non-query command, which carries the affected row count alongside the query text,
 * timing and status inherited from QueryResult.
 */
using System;

namespace QUALARO.DBMS.Database
{
    public class CommandResult : QueryResult
    {
        public const string EMPTY_MESSAGE = "";

        /// <summary>
        /// Stored exactly as given, because the constructors do not check it; its meaning on a
        /// failed result depends on what the creator passed.
        /// </summary>
        public int AffectedRows { get; }

        internal CommandResult(int affectedRows,
                               bool success, string message, Exception exception,
                               string query, TimeSpan elapsedTime)
            : base(success, message, exception, query, elapsedTime)
        {
            AffectedRows = affectedRows;
        }

        internal CommandResult(int affectedRows,
                               int code, string message, Exception exception,
                               string query, TimeSpan elapsedTime)
            : base(code, message, exception, query, elapsedTime)
        {
            AffectedRows = affectedRows;
        }

        /// <summary>
        /// The overloads without an elapsed time record TimeSpan.Zero, and they pick the
        /// success-flag or code form of the base constructor.
        /// </summary>
        internal CommandResult(int affectedRows,
                               bool success, string message, Exception exception,
                               string query)
            : this(affectedRows, success, message, exception, query, TimeSpan.Zero) { }

        internal CommandResult(int affectedRows,
                               int code, string message, Exception exception,
                               string query)
            : this(affectedRows, code, message, exception, query, TimeSpan.Zero) { }
    }
}
