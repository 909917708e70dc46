using System;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link
{
    public static class EnumRowConversionExtension
    {
        /// <summary>
        /// Read and convert a Row column to the desired enum type by mapping it to the ValidValue attributed values defined in the enum type
        /// </summary>
        /// <typeparam name="TEnum">Target type to convert column to</typeparam>
        /// <param name="row">The row to read from</param>
        /// <param name="columnName">Name of the column to read and convert</param>
        /// <param name="defaultIfDbNull">Value to return in case the value of the passed column is DBNull</param>
        /// <returns>Target value for the passed column</returns>
        /// <exception cref="ArgumentException">Passed column name is invalid</exception>
        public static TEnum GetEnum<TEnum>(this Row row, string columnName, TEnum defaultIfDbNull = default) where TEnum : Enum
        {
            return GetEnum(row, row.GetOrdinal(columnName), defaultIfDbNull);
        }

        /// <summary>
        /// Read and convert a Row column to the desired enum type by mapping it to the ValidValue attributed values defined in the enum type
        /// </summary>
        /// <typeparam name="TEnum">Target type to convert column to</typeparam>
        /// <param name="row">The row to read from</param>
        /// <param name="ordinal">Index of the column to read and convert</param>
        /// <param name="defaultIfDbNull">Value to return in case the value of the passed column is DBNull</param>
        /// <returns>Target value for the passed column</returns>
        public static TEnum GetEnum<TEnum>(this Row row, int ordinal, TEnum defaultIfDbNull = default) where TEnum : Enum
        {
            object rawObject = row.GetObject(ordinal);
            if (rawObject == null || DBNull.Value.Equals(rawObject))
                return defaultIfDbNull;
            string asString = rawObject.ToString();
            return ValidValue.IsDefined<TEnum>(asString) ? ValidValue.FromDb<TEnum>(asString, default(TEnum)) : (TEnum)Enum.Parse(typeof(TEnum),asString,true);
        }

        /// <summary>
        /// Converts an enum value into its database value, see <see cref="ValidValue.ToDb{T}"/>
        /// </summary>
        public static string ToDb<TEnum>(this TEnum value) where TEnum : Enum
        {
            return ValidValue.ToDb(value);
        }
    }
}
