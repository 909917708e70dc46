/*
 * Copy-based helpers for arrays. Insert, Remove and Extract each allocate a new array and fill it
 * with Array.Copy calls, leaving the source untouched. The two IndexOf overloads scan from the
 * front for the first match. The copying helpers return null for a null source, while IndexOf
 * throws instead.
 */
using System;

namespace QUALARO.Globals.Utility {

    public static class ArrayExtensions {

        /// <summary>
        /// Splits source at index and builds source[0..index), then every value, then the rest of
        /// source. Example: [a,b,c].Insert(1, x, y) gives [a,x,y,b,c]. An index equal to Length
        /// appends the values at the end.
        /// </summary>
        public static T[] Insert<T>(this T[] source, int index, params T[] values) {
            if (source == null) {
                return null;
            }
            if (index < 0 || index > source.Length) {
                throw new ArgumentOutOfRangeException(nameof(index), index, $"{nameof(index)} must be at least 0, but at most {source.Length}");
            }
            if (values == null) {
                throw new ArgumentNullException(nameof(values));
            }
            T[] result = new T[source.Length + values.Length];
            Array.Copy(source, 0, result, 0, index);
            int offset = index;
            Array.Copy(values, 0, result, offset, values.Length);
            offset += values.Length;
            Array.Copy(source, index, result, offset, source.Length - index);
            return result;
        }

        /// <summary>
        /// Copies the part before index, then skips count elements and copies the rest. Example:
        /// [a,b,c,d].Remove(1, 2) keeps [a] and [d], giving [a,d]. A count of 0 returns a new array
        /// of equal length.
        /// </summary>
        public static T[] Remove<T>(this T[] source, int index, int count) {
            if (source == null) {
                return null;
            }
            if (index < 0 || index > source.Length) {
                throw new ArgumentOutOfRangeException(nameof(index), index, $"{nameof(index)} must be at least 0, but at most {source.Length}");
            }
            if (count < 0) {
                throw new ArgumentOutOfRangeException(nameof(count), count, $"{nameof(count)} must be at least 0");
            }
            if (index + count > source.Length) {
                throw new ArgumentOutOfRangeException(nameof(count), count, $"{nameof(index)}+{nameof(count)} must not exceed {source.Length}");
            }
            T[] result = new T[source.Length - count];
            Array.Copy(source, 0, result, 0, index);
            Array.Copy(source, index + count, result, index, source.Length - index - count);
            return result;
        }

        /// <summary>
        /// Compares with the static object.Equals, so a null item matches a null entry. Returns -1
        /// when no entry matches.
        /// </summary>
        public static int IndexOf<T>(this T[] source, T item) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            for (int i = 0; i < source.Length; i++) {
                if (Equals(source[i], item)) {
                    return i;
                }
            }
            return -1;
        }

        public static int IndexOf<T>(this T[] source, Predicate<T> predicate) {
            if (source == null) {
                throw new ArgumentNullException(nameof(source));
            }
            if (predicate == null) {
                throw new ArgumentNullException(nameof(predicate));
            }
            for (int i = 0; i < source.Length; i++) {
                if (predicate(source[i])) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns a new array holding source[index..index+count). A zero count returns the shared
        /// Array.Empty instance instead of a fresh array.
        /// </summary>
        public static T[] Extract<T>(this T[] source, int index, int count) {
            if (source == null) {
                return null;
            }
            if (index < 0 || index > source.Length) {
                throw new ArgumentOutOfRangeException(nameof(index), index, $"{nameof(index)} must be at least 0 and at most source.Length");
            }
            if (count < 0 || index + count > source.Length) {
                throw new ArgumentOutOfRangeException(nameof(count), count, $"{nameof(count)} must be at least 0 and at most source.Length-index");
            }
            if (count < 1) {
                return Array.Empty<T>();
            }
            T[] result = new T[count];
            Array.Copy(source, index, result, 0, count);
            return result;
        }
    }
}
