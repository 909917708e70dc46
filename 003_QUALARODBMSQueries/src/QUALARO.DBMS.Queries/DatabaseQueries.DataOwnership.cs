/*
 * Folds every field of a buffered result, row by row in column order, into one 64-bit value, so
 * equal data read twice yields the same number.
 */
using QUALARO.DBMS.Database;
using System;
using System.Globalization;

namespace QUALARO.DBMS.Queries
{
    public partial class DatabaseQueries
    {
        /// <summary>
        /// A hash of all values of the result, the same in every process (FNV-1a, 64 bit).
        /// </summary>
        private static ulong HashResult(BufferedResultIterator result)
        {
            ulong hash = 14695981039346656037UL;
            foreach (Row row in result)
            {
                for (int i = 0; i < row.FieldCount; i++)
                {
                    // Separators after each value and after each row keep the boundaries, so
                    // fields "ab","c" and "a","bc" hash differently.
                    string value = Convert.ToString(row.GetObject(i), CultureInfo.InvariantCulture) + "\u001f";
                    foreach (char c in value)
                    {
                        hash = (hash ^ c) * 1099511628211UL;
                    }
                }
                hash = (hash ^ '\u001e') * 1099511628211UL;
            }
            return hash;
        }
    }
}
