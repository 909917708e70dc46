using System;

namespace QUALARO.DBMS.Database
{
    public partial class ScalarResult<T>
    {
        /// <summary>
        /// Converts the value read by ExecuteScalar; null means the query had no result, DBNull a null value.
        /// A failed conversion makes the result fail with the conversion's message and exception.
        /// </summary>
        internal ScalarResult(object value, bool success, string message, Exception exception,
                              string query, TimeSpan elapsedTime)
            : base(ConvertValue(value, out var converted, out var conversionMessage, out var conversionException),
                   success && converted,
                   success && !converted ? conversionMessage : message,
                   success && !converted ? conversionException : exception,
                   query, elapsedTime)
        {
            // HasResult is false only when ExecuteScalar returned null, meaning no row. A DBNull
            // value still counts as a result, and IsNull marks it.
            HasResult = value != null;
            IsNull = value == DBNull.Value;
        }

        /// <summary>
        /// Converts the value read by ExecuteScalar; the code is given by whether the conversion succeeded.
        /// </summary>
        internal ScalarResult(object value, Func<bool, int> codeAfterConversion, string message, Exception exception,
                              string query, TimeSpan elapsedTime)
            : base(ConvertValue(value, out var converted, out var conversionMessage, out var conversionException),
                   codeAfterConversion(converted),
                   converted ? message : conversionMessage,
                   converted ? exception : conversionException,
                   query, elapsedTime)
        {
            // The flags follow the same rule as the other constructor. They read the raw value, so
            // they hold even when the conversion failed.
            HasResult = value != null;
            IsNull = value == DBNull.Value;
        }
    }
}
