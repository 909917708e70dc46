using System;
using System.Linq;

namespace QUALARO.DBMS.Database
{
    /// <summary>
    ///     Represents a row of a query result
    /// </summary>
    public class Row
    {
        /// <summary>
        ///     Gets a instance of <see cref="Row" /> that represents an empty row
        /// </summary>
        public static readonly Row Empty = new Row(Array.Empty<string>(), Array.Empty<object>());

        /// <summary>
        ///     The names of the columns
        /// </summary>
        private readonly string[] _columnNames;

        /// <summary>
        ///     The row data
        /// </summary>
        private readonly object[] _data;

        /// <summary>
        ///     Gets the field count of the row
        /// </summary>
        public int FieldCount => _columnNames.Length;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Row" /> class
        /// </summary>
        /// <param name="columnNames">The column names</param>
        /// <param name="data">The data</param>
        internal Row(string[] columnNames, object[] data)
        {
            // Both arrays are kept as given, not copied. data must hold one value per column name,
            // in the same order, because the ordinal checks use only the name count.
            _columnNames = columnNames;
            _data = data;
        }

        /// <summary>
        ///     Gets the name of the column for the given ordinal
        /// </summary>
        /// <param name="ordinal">The requested ordinal</param>
        /// <returns>The column name</returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Thrown if <paramref name="ordinal" /> is out of range</exception>
        public string GetColumnName(int ordinal)
        {
            if (ordinal < 0 || _columnNames.Length <= ordinal)
            {
                throw new ArgumentOutOfRangeException(nameof(ordinal));
            }

            return _columnNames[ordinal];
        }

        /// <summary>
        ///     Gets the ordinal for the give column name
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <returns>The ordinal</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="columnName" /> is not present in the query result</exception>
        public int GetOrdinal(string columnName)
        {
            if (columnName == null)
            {
                throw new ArgumentNullException(nameof(columnName));
            }

            // Linear scan with case-sensitive ordinal comparison. If column names repeat, the
            // lowest ordinal wins.
            for (var index = 0; index < _columnNames.Length; index++)
            {
                if (columnName.Equals(_columnNames[index]))
                {
                    return index;
                }
            }

            // A missing column throws rather than returning -1. Use HasColumn to probe first.
            throw new ArgumentOutOfRangeException(nameof(columnName));
        }

        /// <summary>
        ///     Determines whether the row has the provided column
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <returns>whether the column exists in this row</returns>
        public bool HasColumn(string columnName)
        {
            // Unlike GetOrdinal, a null name gives false instead of throwing.
            return columnName != null && _columnNames.Any(columnName.Equals);
        }

        /// <summary>
        ///     Determines whether the value at <paramref name="columnName" /> is <see cref="DBNull.Value" />
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <returns>Whether the value
        ///     <code>IsNull(GetOrdinal(<paramref name="columnName" />))</code></returns>
        /// <see cref="DBNull.Value" />
        public bool IsNull(string columnName)
        {
            return IsNull(GetOrdinal(columnName));
        }

        /// <summary>
        ///     Determines whether the value at <paramref name="ordinal" /> is <see cref="DBNull.Value" />
        /// </summary>
        /// <param name="ordinal">The ordinal</param>
        /// <returns>Whether the value</returns>
        /// <see cref="DBNull.Value" />
        public bool IsNull(int ordinal)
        {
            // Only DBNull.Value counts as null here. A plain C# null stored in the data gives
            // false.
            return DBNull.Value.Equals(GetObject(ordinal));
        }

        /// <summary>
        ///     Retrieves data of the column identified by <paramref name="columnName" /> as an object
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <typeparam name="T">The request object type</typeparam>
        /// <returns>The object at the requested ordinal, or the provided value <paramref name="defaultIfDbNull" /> if the
        ///     value is <see cref="DBNull" />.<see cref="DBNull.Value" /></returns>
        /// <exception cref="InvalidCastException">Thrown if the value cannot be casted to the requested type</exception>
        /// <seealso cref="Get{T}(int,T)" /> <seealso cref="GetOrdinal" />
        public T Get<T>(string columnName, T defaultIfDbNull = default)
        {
            return Get(GetOrdinal(columnName), defaultIfDbNull);
        }

        /// <summary>
        ///     Retrieves data of the column identified by <paramref name="columnName" /> as a string
        /// </summary>
        /// <seealso cref="Get{T}(string,T)" />
        public string Get(string columnName, string defaultIfDbNull = null)
        {
            // The explicit type argument forces the generic overload. Without it, this call would
            // resolve back to this method and recurse forever.
            return Get<string>(columnName, defaultIfDbNull);
        }

        /// <summary>
        ///     Retrieves data of the column identified by <paramref name="ordinal" /> as a string
        /// </summary>
        /// <seealso cref="Get{T}(int,T)" />
        public string Get(int ordinal, string defaultIfDbNull = null)
        {
            return Get<string>(ordinal, defaultIfDbNull);
        }

        /// <summary>
        ///     Retrieves data of the column identified by <paramref name="ordinal" /> as an object
        /// </summary>
        /// <param name="ordinal">The ordinal</param>
        /// <typeparam name="T">The request object type</typeparam>
        /// <returns>The object at the requested ordinal, or the provided value <paramref name="defaultIfDbNull" /> if the
        ///     value is <see cref="DBNull" />.<see cref="DBNull.Value" /></returns>
        /// <exception cref="InvalidCastException">Thrown if the value cannot be casted to the requested type</exception>
        /// <seealso cref="Get{T}(string,T)" />
        public T Get<T>(int ordinal, T defaultIfDbNull = default)
        {
            var value = GetObject(ordinal);
            // DBNull is checked before any cast, so defaultIfDbNull is returned even when T could
            // not hold DBNull.
            if (DBNull.Value.Equals(value))
            {
                return defaultIfDbNull;
            }

            // An exact match returns the value unchanged. A boxed int also matches when T is int?.
            if (value is T converted)
            {
                return converted;
            }

            // Nullable targets are unwrapped because Convert.ChangeType cannot convert to
            // Nullable<T>. For example, int? converts through int.
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                // Enums are parsed from the value's text, ignoring case. A numeric value such as 3
                // parses to the member with that number, whether or not it is defined.
                return (T) Enum.Parse(type, value.ToString(), true);
            }

            var convertedValue = value as IConvertible;
            // Values without IConvertible are converted through their text, so the conversion
            // becomes a string parse. That parse uses the current culture and throws if the text
            // does not fit the type.
            if (!(value is IConvertible))
            {
                convertedValue = value.ToString();
            }

            return (T) Convert.ChangeType(convertedValue, type);
        }

        /// <summary>
        ///     Retrieves data of the field identified by <paramref name="columnName" /> as an object
        /// </summary>
        /// <param name="columnName">The name of the column</param>
        /// <returns>The object at the requested ordinal</returns>
        /// <seealso cref="GetObject(int)" />
        /// <seealso cref="GetOrdinal" />
        public object GetObject(string columnName)
        {
            return GetObject(GetOrdinal(columnName));
        }

        /// <summary>
        ///     Retrieves data of the field identified by <paramref name="ordinal" /> as an object
        /// </summary>
        /// <param name="ordinal">The ordinal</param>
        /// <returns>The object at the requested ordinal</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     Thrown if <paramref name="ordinal" /> is out of range
        /// </exception>
        /// <seealso cref="GetObject(string)" />
        public object GetObject(int ordinal)
        {
            if (ordinal < 0 || FieldCount <= ordinal)
            {
                throw new ArgumentOutOfRangeException(nameof(ordinal));
            }

            return _data[ordinal];
        }
    }
}
