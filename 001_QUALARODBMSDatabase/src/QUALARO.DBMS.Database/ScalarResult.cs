/*
 * Holds a single value returned by a query and keeps failure, "no result" and database null apart
 * through Success, HasResult and IsNull. HasValue is true only when all three allow it, and
 * ValueOrDefault and TryGetValue both depend on it. The shorter constructors forward with
 * TimeSpan.Zero as the final argument.
 */
using System;

namespace QUALARO.DBMS.Database
{
    public partial class ScalarResult<T> : QueryResult<T>
    {
        public bool HasResult { get; }
        public bool IsNull { get; }
        public bool HasValue => Success && HasResult && !IsNull;

        internal ScalarResult(object value, bool success, string message, Exception exception,
                              string query)
            : this(value, success, message, exception, query, TimeSpan.Zero) { }

        internal ScalarResult(T value, bool success, string message, Exception exception = null)
            : this((object)value, success, message, exception, string.Empty) { }

        internal ScalarResult(object value, Func<bool, int> codeAfterConversion, string message, Exception exception,
                              string query)
            : this(value, codeAfterConversion, message, exception, query, TimeSpan.Zero) { }

        /// <summary>
        /// Null and DBNull give default(T) while still reporting success, and a value already of
        /// type T is returned as is. Nullable targets are converted to their underlying type, so
        /// for int? a decimal 5m becomes 5 through Convert.ChangeType. Values that are not
        /// IConvertible go through ToString first. For enums, a value of the underlying type is
        /// unboxed directly; anything else is parsed by name, ignoring case. Any failure sets
        /// success to false and returns default(T) with an InvalidCastException that wraps the
        /// cause.
        /// </summary>
        private static T ConvertValue(object value,
                                      out bool success, out string message, out Exception exception)
        {
            success = true;
            message = string.Empty;
            exception = null;

            if (value is null || value == DBNull.Value)
            {
                return default(T);
            }

            if (value is T typedValue)
            {
                return typedValue;
            }

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (!type.IsEnum)
                {
                    var conversionValue = value is IConvertible convertibleValue ? convertibleValue : value.ToString();
                    return (T)Convert.ChangeType(conversionValue, type);
                }
                if (type.GetEnumUnderlyingType().IsInstanceOfType(value))
                {
                    return (T)value;
                }
                return (T)Enum.Parse(type, value.ToString(), true);
            }
            catch (Exception e)
            {
                success = false;
                message = "Unable to parse value";
                exception = new InvalidCastException(
                    $"Cannot convert {nameof(value)} with type {value.GetType()} to a valid value of type {type}",
                    e);
                return default(T);
            }
        }

        /// <summary>
        /// Returns the fallback whenever HasValue is false, even if Value holds something.
        /// </summary>
        public override T ValueOrDefault(T valueIfFailed = default(T))
        {
            if (!HasValue)
            {
                return valueIfFailed;
            }
            return Value;
        }

        /// <summary>
        /// When HasValue is false, value is default(T), not the stored Value.
        /// </summary>
        public override bool TryGetValue(out T value)
        {
            value = ValueOrDefault();
            return HasValue;
        }
    }
}
