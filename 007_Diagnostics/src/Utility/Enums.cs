using System;
using System.Globalization;

namespace QUALARO.Globals.Utility
{
    /// <summary>
    /// Typed helpers for enumerations.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Gets all values of <typeparamref name="T"/>.
        /// </summary>
        public static T[] GetValues<T>() where T : struct, Enum
        {
            return Enum.GetValues<T>();
        }

        /// <summary>
        /// Whether <typeparamref name="T"/> has a member with the value <paramref name="value"/>.
        /// </summary>
        public static bool IsDefined<T>(int value) where T : struct, Enum
        {
            return Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), value));
        }

        public static int ToInt<T>(this T value) where T : struct, Enum
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the number of the value as text, e.g. for a database parameter.
        /// </summary>
        public static string ToIntString<T>(this T value) where T : struct, Enum
        {
            return value.ToInt().ToString(CultureInfo.InvariantCulture);
        }
    }
}
