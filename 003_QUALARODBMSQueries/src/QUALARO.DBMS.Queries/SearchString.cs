using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Patterns the queries use on search strings and query templates.
    /// </summary>
    internal static class RegexPatterns
    {
        /// <summary>
        /// The parts of a full text search string: quoted phrases, the operators AND and OR, and words.
        /// </summary>
        public static readonly Regex SearchStringConditionPattern = new Regex(@"""[^""]*""|[^\s""]+", RegexOptions.Compiled);

        /// <summary>
        /// The words of a search string (group "word"); a quoted phrase is one word, without its quotes.
        /// </summary>
        public static readonly Regex SplitSearchStringPattern = new Regex(@"""(?<word>[^""]*)""|(?<word>[^\s""]+)", RegexOptions.Compiled);

        /// <summary>
        /// A column placeholder in a custom query template, {FieldName} (group "field").
        /// </summary>
        public static readonly Regex CustomColumnPlaceholderPattern = new Regex(@"\{(?<field>[A-Za-z_][A-Za-z0-9_]*)\}", RegexOptions.Compiled);
    }

    /// <summary>
    /// Helpers that turn a search string into a full text search condition.
    /// </summary>
    internal static class SearchStringExtensions
    {
        /// <summary>
        /// Whether the part is one of the operators AND or OR.
        /// </summary>
        public static bool IsAndOrOr(this string part)
        {
            return string.Equals(part, "AND", StringComparison.OrdinalIgnoreCase)
                || string.Equals(part, "OR", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Removes the quotes of a quoted phrase and any quote inside it.
        /// </summary>
        public static string AdjustQuotes(this string part)
        {
            return part.Replace("\"", string.Empty);
        }

        /// <summary>
        /// Wraps the part in double quotes, the form of a term in a full text condition.
        /// </summary>
        public static string FullyWrap(this string part)
        {
            return "\"" + part + "\"";
        }

        /// <summary>
        /// Puts the filler between each two neighbouring parts.
        /// </summary>
        public static IEnumerable<T> FillBetween<T>(this T[] parts, T filler)
        {
            return parts.FillBetween(filler, _ => false);
        }

        /// <summary>
        /// Puts the filler between each two neighbouring parts of which neither is skipped.
        /// </summary>
        public static IEnumerable<T> FillBetween<T>(this T[] parts, T filler, Func<T, bool> skip)
        {
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0 && !skip(parts[i - 1]) && !skip(parts[i]))
                {
                    yield return filler;
                }
                yield return parts[i];
            }
        }
    }
}
