/*
 * Extends Result with the executed query text and its elapsed time, and formats both into
 * messages. QueryResult<T> adds a value with accessors that fall back to a default when the result
 * failed. Code, Message, Success and Exception come from the base Result.
 */
using System;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Database
{
    public class QueryResult : Result
    {
        public string Query { get; }
        public TimeSpan ElapsedTime { get; }

        internal QueryResult(bool success, string message, Exception exception,
                             string query, TimeSpan elapsedTime)
            : base(success, message, exception)
        {
            // Null query text is stored as empty, so the formatted messages do not print a null.
            Query = query ?? string.Empty;
            ElapsedTime = elapsedTime;
        }

        internal QueryResult(int code, string message, Exception exception,
                             string query, TimeSpan elapsedTime)
            : base(code, message, exception)
        {
            Query = query ?? string.Empty;
            ElapsedTime = elapsedTime;
        }

        internal QueryResult(bool success, string message, Exception exception,
                             string query)
            : this(success, message, exception, query, TimeSpan.Zero) { }

        internal QueryResult(int code, string message, Exception exception,
                             string query)
            : this(code, message, exception, query, TimeSpan.Zero) { }

        /// <summary>
        /// Produces a code line, the message or "No message" when it is empty, a blank line, the
        /// query, and then the time. For example, 1.5 seconds prints Time: 00:00:01.500; the format
        /// shows only hours, minutes, seconds and milliseconds, so days are not shown.
        /// </summary>
        public string GetMessageWithQuery()
        {
            return $"Code {Code}{Environment.NewLine}" +
                   $"{(Message.IsNullOrEmpty() ? "No message" : Message)}{Environment.NewLine}" +
                   $"{Environment.NewLine}" +
                   $"{Query}{Environment.NewLine}" +
                   $"Time: {ElapsedTime:hh\\:mm\\:ss\\.fff}";
        }

        /// <summary>
        /// Appends the formatted exception only when one exists.
        /// </summary>
        public override string GetFormattedMessage()
        {
            if (Exception is null)
            {
                return GetMessageWithQuery();
            }
            return GetMessageWithQuery() + Environment.NewLine + DebugDataHelper.ToFormattedString(Exception);
        }
    }

    public class QueryResult<T> : QueryResult
    {
        public T Value { get; }

        internal QueryResult(T value, bool success, string message, Exception exception,
                             string query, TimeSpan elapsedTime)
            : base(success, message, exception, query, elapsedTime)
        {
            Value = value;
        }

        internal QueryResult(T value, int code, string message, Exception exception,
                             string query, TimeSpan elapsedTime)
            : base(code, message, exception, query, elapsedTime)
        {
            Value = value;
        }

        internal QueryResult(T value, bool success, string message, Exception exception,
                             string query)
            : this(value, success, message, exception, query, TimeSpan.Zero) { }

        internal QueryResult(T value, int code, string message, Exception exception,
                             string query)
            : this(value, code, message, exception, query, TimeSpan.Zero) { }

        /// <summary>
        /// Shorthand for a successful result with an empty message and query, no exception and zero
        /// time.
        /// </summary>
        internal QueryResult(T value)
            : this(value, true, string.Empty, null, string.Empty) { }

        /// <summary>
        /// Returns Value only on success; a failed result yields the fallback even if a value was
        /// stored.
        /// </summary>
        public virtual T ValueOrDefault(T valueIfFailed = default(T))
        {
            if (!Success)
            {
                return valueIfFailed;
            }
            return Value;
        }

        /// <summary>
        /// On failure the out value is default(T), so callers should check the return value before
        /// using it.
        /// </summary>
        public virtual bool TryGetValue(out T value)
        {
            value = ValueOrDefault();
            return Success;
        }
    }
}
