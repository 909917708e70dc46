/*
 * A value holder for one database column value: it tracks whether the value is NULL, the column it
 * belongs to, and the typed value itself. Values come in through FromObject, FromDbObject or the
 * implicit conversions, and they go back out through GetDbValue. When the column restricts its
 * allowed values, FromDbObject maps the stored form to the typed value and GetDbValue maps it
 * back. Null strings and arrays are stored as empty instances, so Value is not null for those
 * types even when IsNull is true.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link {
    /// <summary>
    /// Simple value wrapper used for database columns.
    /// Because the database value could be NULL or not. If it's not null, then it could be set or not. ValueColumn<T> allows us to use ValueColumn<String> field; and they could easily be used as "String" as it converts implicitly between the two data types.
    /// This also allows us to store meta information bundled with a value. See <see cref="Column"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [System.Diagnostics.DebuggerDisplay("{_value}")]
    public struct ValueColumn<T> : IEquatable<ValueColumn<T>> {
        /// <summary>
        /// Database Column information
        /// </summary>
        public Column Column { get; }
        /// <summary>
        /// Whether the value is NULL or not
        /// </summary>
        public bool IsNull { get; internal set; }

        private T _value;
        public T Value {
            get => _value;
            // The setter normalises null the same way as the constructor, so a string Value cannot
            // be set back to null.
            internal set => _value = ValueOrDefault(value);
        }

        private ValueColumn(Column column, bool isNull, T value) {
            Column = column;
            IsNull = isNull;
            _value = ValueOrDefault(value);
        }

        internal static ValueColumn<T> FromObject(object obj, bool tryConversion = false) {
            if (obj == null || DBNull.Value.Equals(obj))
                return new ValueColumn<T>(null, true, default(T));

            // Passing a Column builds a placeholder that takes the column's default value, and
            // IsNull is set from whether the column allows NULL.
            if (obj is Column column)
                return new ValueColumn<T>(column, column.CanBeNull, GetDefault(column));

            if (obj is T value)
                return new ValueColumn<T>(null, false, value);

            var valueType = typeof(T);
            if (valueType.IsEnum) {
                // A boxed underlying number, such as an int for an int-based enum, is unboxed
                // directly into the enum type; strings are parsed, ignoring case, only when
                // tryConversion is set.
                if (valueType.GetEnumUnderlyingType().IsInstanceOfType(obj))
                    return (T) obj;
                if (tryConversion)
                    return (T) Enum.Parse(valueType, obj.ToString(), true);
            }

            // Conversion applies only when T implements IConvertible; a source that is not
            // IConvertible goes through ToString first. For example, "42" with T = int becomes 42.
            if (tryConversion && typeof(IConvertible).IsAssignableFrom(valueType)) {
                var convertible = obj as IConvertible ?? obj.ToString();
                var cVal = (T)Convert.ChangeType(convertible, valueType);
                return new ValueColumn<T>(null, false, cVal);
            }
            throw new InvalidCastException($"Cannot convert {nameof(obj)} with type {obj.GetType()} to a valid value of type {valueType}");
        }

        internal static ValueColumn<T> FromDbObject(Column column, object obj, bool tryConversion = false) {
            // For columns with restricted values, the raw database form is translated through
            // GetMappedValue before the type conversion, and anything unmapped throws. The column
            // is then reattached, because FromObject returns no column.
            if (column != null && !column.ValidValues.Equals(ValidValues.None)) {
                if (obj == null)
                    obj = DBNull.Value;
                else if (obj != DBNull.Value) {
                    var dbValue = obj as string ?? obj.ToString();
                    var result = column.ValidValues.GetMappedValue(dbValue);
                    if (!result.Success)
                        throw new ArgumentOutOfRangeException(nameof(obj), obj, $"The value is not allowed for {column.Parent?.Name}.{column.Name}");
                    obj = result.Value;
                }
            }

            var conVal = FromObject(obj, tryConversion);
            return new ValueColumn<T>(column, conVal.IsNull, conVal.Value);
        }

        public static implicit operator ValueColumn<T>(DBNull _) {
            return new ValueColumn<T>(null, true, default(T));
        }

        public static implicit operator ValueColumn<T>(Column column) {
            return new ValueColumn<T>(column, column.CanBeNull, GetDefault(column));
        }

        public static implicit operator ValueColumn<T>(T value) {
            // Only a null reference marks the result as NULL; any value type, Nullable<T>
            // included, gives IsNull false here.
            var isNull = !typeof(T).IsValueType && ReferenceEquals(value, null);
            return new ValueColumn<T>(null, isNull, value);
        }

        public static implicit operator T(ValueColumn<T> valueColumn) {
            return valueColumn.Value;
        }

        public static implicit operator Column(ValueColumn<T> valueColumn) {
            return valueColumn.Column;
        }

        /// <summary>
        /// This is the reverse of FromDbObject: NULL becomes DBNull, a mapped value is written back
        /// in its stored form, and an enum is written as its underlying number.
        /// </summary>
        internal object GetDbValue() {
            if (IsNull)
                return DBNull.Value;
            if (Column != null) {
                var dbValue = Column.ValidValues.GetDbValue(Value);
                if (dbValue.Success)
                    return dbValue.Value;
            }
            return typeof(T).IsEnum
                ? Convert.ChangeType(Value, typeof(T).GetEnumUnderlyingType())
                : Value;
        }

        /// <summary>
        /// The column's textual default is parsed into T, or, for restricted columns, looked up
        /// among the valid values, where a miss throws InvalidOperationException.
        /// </summary>
        private static T GetDefault(Column column) {
            if (column?.DefaultValue == null)
                return default(T);
            if (column.ValidValues.Equals(ValidValues.None)) {
                var type = typeof(T);
                if (type.IsEnum)
                    return (T) Enum.Parse(type, column.DefaultValue, true);
                return (T) Convert.ChangeType(column.DefaultValue, type);
            }

            var val = column.ValidValues.GetMappedValue(column.DefaultValue);
            if (val.Success)
                return (T) val.Value;

            throw new InvalidOperationException($"The default value in {column.Parent?.Name}.{column.Name} is not part of its valid values");
        }

        /// <summary>
        /// A null string becomes string.Empty and a null int[] becomes a zero-length int[], while
        /// other reference types stay null.
        /// </summary>
        private static T ValueOrDefault(T value) {
            if (typeof(T).IsValueType)
                return value;
            if (value != null)
                return value;
            if (typeof(T).IsArray)
                return (T) (object) Array.CreateInstance(typeof(T).GetElementType(), 0);
            if (typeof(T) == typeof(string))
                return (T) (object) string.Empty;
            return default(T);
        }

        public override string ToString() {
            var sb = new System.Text.StringBuilder();
            if (Column != null) {
                if (Column.Parent != null)
                    sb.Append(Column.Parent.Name).Append(".");
                sb.Append(Column.Name).Append(" ");
            }
            if (IsNull)
                sb.Append("NULL");
            else
                sb.Append("\"").Append(_value).Append("\"").Append("(").Append(typeof(T)).Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Two instances are equal only when the NULL flag, the value and the column all match.
        /// </summary>
        public bool Equals(ValueColumn<T> other) {
            return IsNull == other.IsNull && EqualityComparer<T>.Default.Equals(_value, other._value) && Equals(Column, other.Column);
        }

        public override bool Equals(object obj) {
            return obj is ValueColumn<T> col
                   && Equals(col);
        }

        /// <summary>
        /// Only the column is hashed, so equal instances always share a hash, and every instance
        /// without a column hashes to 0.
        /// </summary>
        public override int GetHashCode() {
            return Column != null ? Column.GetHashCode() : 0;
        }
    }

}
