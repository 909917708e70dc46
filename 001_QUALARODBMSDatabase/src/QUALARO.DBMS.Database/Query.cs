/*
 * Builds SQL text and an ordered list of ODBC parameters together through chained calls, each of
 * which returns the same instance. Parameters are positional, so the order they are added in must
 * match the order of the "?" placeholders in the text; AddValuesAsParamsWithPlaceholder writes
 * both in step. AddParam chooses an OdbcType from the runtime type of each value and names it by
 * position unless a name is supplied. Static helpers escape column lists, build placeholder lists,
 * join queries with UNION and rewrite MSSQL-style text for HANA. Timeouts travel with the query,
 * and merging two queries keeps the larger of each.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Database
{
    public class Query
    {
        public const int NVarCharMax = 4000;

        /// <summary>
        /// Matches "FROM DUMMY" only as whole words, in any case; for MSSQL the match is removed,
        /// so "SELECT 1 FROM DUMMY" becomes "SELECT 1 ".
        /// </summary>
        private static readonly Regex MssqlQueryRemoveReplacePattern =
            new Regex(@"(?<!\w)FROM\s+DUMMY(?!\w)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches ".dbo", ".[dbo]", "dbo." or "[dbo].", so "[DB].[dbo].[T]" loses ".[dbo]" and
        /// becomes "[DB].[T]".
        /// </summary>
        private static readonly Regex HanaQueryRemoveReplacePattern =
            new Regex(@"\.(dbo|\[dbo\])|(dbo|\[dbo\])\.", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static readonly Regex HanaQueryBracketsReplacePattern =
            new Regex(@"\[|\]", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// ConvertMsSqlQuery runs this after brackets have become double quotes, so there it
        /// matches the bare SBO-COMMON and the surrounding quotes stay.
        /// </summary>
        private static readonly Regex HanaQueryCommonReplacePattern =
            new Regex(@"(?<!\w)\[?SBO-COMMON\]?(?!\w)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static readonly Regex HanaQueryGetDateReplacePattern =
            new Regex(@"(?<!\w)GETDATE\s*\(\s*\)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static readonly Regex HanaQueryGetUtcDateReplacePattern =
            new Regex(@"(?<!\w)GETUTCDATE\s*\(\s*\)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The word boundaries keep names that merely contain ISNULL from being rewritten.
        /// </summary>
        private static readonly Regex HanaQueryIsNullReplacePattern =
            new Regex(@"(?<!\w)ISNULL(?!\w)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The trailing (?!\w) stops LEN from matching inside LENGTH, so text that already uses
        /// LENGTH is left as it is.
        /// </summary>
        private static readonly Regex HanaQueryLenReplacePattern =
            new Regex(@"(?<!\w)(?:LEN|DATALENGTH)(?!\w)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Captures the row count in the group "top"; "DISTINCT TOP 5" is rewritten to "TOP 5
        /// DISTINCT".
        /// </summary>
        private static readonly Regex HanaQueryDistinctTopReplacePattern =
            new Regex(@"(?<!\w)DISTINCT\s+TOP\s+(?<top>\d+)(?!\w)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private readonly StringBuilder _stringBuilder;
        /// <summary>
        /// Kept in placeholder order; nothing here ties a parameter to a particular "?" except its
        /// position.
        /// </summary>
        private readonly List<OdbcParameter> _params;

        /// <summary>
        /// 0 is the default; SetTimeouts clamps negative values to 0.
        /// </summary>
        public int ConnectionTimeout { get; set; }
        public int CommandTimeout { get; set; }

        public Query()
        {
            _stringBuilder = new StringBuilder();
            _params = new List<OdbcParameter>();
            ConnectionTimeout = 0;
            CommandTimeout = 0;
        }

        public Query(string text) : this()
        {
            Text(text);
        }

        /// <summary>
        /// The parameters are added after the text and get generated names P1, P2 and so on, unless
        /// a value is a (value, name) tuple.
        /// </summary>
        public Query(string text, params object[] parameters) : this(text)
        {
            AddParams(parameters);
        }

        public Query(OdbcParameter parameter) : this()
        {
            Param(parameter);
        }

        /// <summary>
        /// Each parameter is rebuilt from its name, type, size, source column and value, so the
        /// copy holds its own OdbcParameter objects; other parameter properties keep their
        /// defaults, and the timeouts are not copied.
        /// </summary>
        public Query(Query copy) : this()
        {
            _stringBuilder.Append(copy.GetQuery());
            _params.AddRange(copy._params.Select(p =>
                                                     new OdbcParameter(p.ParameterName, p.OdbcType, p.Size, p.SourceColumn)
                                                     {Value = p.Value}));
        }

        /// <summary>
        /// Null or empty pieces are skipped, and no separator is put between pieces.
        /// </summary>
        public Query Text(params string[] texts)
        {
            foreach (var text in texts.Where(t => !t.IsNullOrEmpty()))
            {
                _stringBuilder.Append(text);
            }
            return this;
        }

        public Query NewLine()
        {
            _stringBuilder.AppendLine();
            return this;
        }

        /// <summary>
        /// Added unchanged, with no generated name.
        /// </summary>
        public Query Param(OdbcParameter parameter)
        {
            _params.Add(parameter);
            return this;
        }

        public Query ClearParams()
        {
            _params.Clear();
            return this;
        }

        /// <summary>
        /// Unlike the copy constructor, this shares the other query's parameter objects rather than
        /// rebuilding them. The text is joined with no separator. Each timeout becomes the larger
        /// of the two, so 30 and 60 give 60.
        /// </summary>
        public Query Append(Query other)
        {
            _stringBuilder.Append(other._stringBuilder);
            _params.AddRange(other._params);
            ConnectionTimeout = ConnectionTimeout > other.ConnectionTimeout ? ConnectionTimeout : other.ConnectionTimeout;
            CommandTimeout = CommandTimeout > other.CommandTimeout ? CommandTimeout : other.CommandTimeout;
            return this;
        }

        public Query Append(IEnumerable<OdbcParameter> parameters)
        {
            _params.AddRange(parameters);
            return this;
        }

        public Query SetTimeouts(int connectionTimeout = 0, int commandTimeout = 0)
        {
            ConnectionTimeout = connectionTimeout < 0 ? 0 : connectionTimeout;
            CommandTimeout = commandTimeout < 0 ? 0 : commandTimeout;
            return this;
        }

        /// <summary>
        /// Writes one "?" per value, comma-separated, next to its parameter: three values give
        /// "?,?,?" plus three parameters. A null or empty sequence writes nothing.
        /// </summary>
        public Query AddValuesAsParamsWithPlaceholder<T>(IEnumerable<T> values)
        {
            if (values is null)
            {
                return this;
            }

            bool hasPrevious = false;
            foreach (var value in values)
            {
                if (hasPrevious)
                {
                    _stringBuilder.Append(',');
                }
                else
                {
                    hasPrevious = true;
                }
                _stringBuilder.Append('?');
                AddParam(value);
            }
            return this;
        }

        public Query AddParams<T>(IEnumerable<T> values)
        {
            if (values is null)
            {
                return this;
            }

            foreach (var value in values)
            {
                AddParam(value);
            }
            return this;
        }

        public Query AddParams(params string[] values)
        {
            if (values is null || values.Length < 1)
            {
                return this;
            }

            foreach (var value in values)
            {
                AddParam(value);
            }
            return this;
        }

        public Query AddParams(params object[] values)
        {
            if (values is null || values.Length < 1)
            {
                return this;
            }

            foreach (var value in values)
            {
                AddParam(value);
            }
            return this;
        }

        /// <summary>
        /// The parameter name comes from a (value, string) ValueTuple when one is passed; otherwise
        /// it is generated from the current parameter count. The type is then chosen by matching on
        /// the runtime type of the value.
        /// </summary>
        private void AddParam(object value)
        {
            string name = null;
            var valueType = value?.GetType();
            // Only two-item ValueTuples whose second item is a string count as named values; the
            // first item becomes the value.
            if (valueType != null &&
                valueType.IsGenericType &&
                valueType.GetGenericTypeDefinition() == typeof(ValueTuple<,>) &&
                valueType.GenericTypeArguments[1] == typeof(string))
            {
                name = valueType.GetField(nameof(ValueTuple<int, string>.Item2))
                                .GetValue(value) as string;
                value = valueType.GetField(nameof(ValueTuple<int, string>.Item1))
                                 .GetValue(value);
            }

            if (name is null)
            {
                // Counts the parameters already held, so when two exist the new one is named "P3".
                name = $"P{_params.Count + 1}";
            }

            // Null and DBNull are both sent as DBNull.Value with no explicit OdbcType.
            if (value is null ||
                value is DBNull)
            {
                _params.Add(new OdbcParameter(name, DBNull.Value));
                return;
            }

            switch (value)
            {
                // The parameter keeps its own name, and the generated or tuple name is dropped.
                case OdbcParameter parameterValue:
                    _params.Add(parameterValue);
                    return;

                case int intValue:
                    _params.Add(new OdbcParameter(name, OdbcType.Int) { Value = intValue });
                    return;

                case string strValue:
                    _params.Add(new OdbcParameter(name, OdbcType.NVarChar) { Value = strValue });
                    return;

                case DateTime dtValue:
                    _params.Add(new OdbcParameter(name, OdbcType.DateTime) { Value = dtValue });
                    return;

                // A bool is stored as the text "Y" or "N" in an NVarChar parameter, not as a bit.
                case bool boolValue:
                    _params.Add(new OdbcParameter(name, OdbcType.NVarChar) { Value = (boolValue ? "Y" : "N") });
                    return;

                case byte[] bytesValue:
                    _params.Add(new OdbcParameter(name, OdbcType.VarBinary) { Value = bytesValue });
                    return;

                // The OdbcType comes from the enum's underlying type. The casts unbox the boxed
                // enum straight to that type, and every other type code takes the BigInt branch.
                case Enum enumValue:
                    switch (enumValue.GetTypeCode())
                    {
                        case TypeCode.Byte: _params.Add(new OdbcParameter(name, OdbcType.TinyInt) { Value = (byte)value }); return;
                        case TypeCode.Int16: _params.Add(new OdbcParameter(name, OdbcType.SmallInt) { Value = (short)value }); return;
                        case TypeCode.Int32: _params.Add(new OdbcParameter(name, OdbcType.Int) { Value = (int)value }); return;
                        default: _params.Add(new OdbcParameter(name, OdbcType.BigInt) { Value = (long)value }); return;
                    }

                case decimal decimalValue:
                    _params.Add(new OdbcParameter(name, OdbcType.Decimal) { Value = decimalValue });
                    return;

                default:
                {
                    // A List<string> expands into one parameter per element, each named from the
                    // count at the time it is added, so no tuple name applies to its elements.
                    if (valueType.IsGenericType &&
                        value is List<string> stringValues)
                    {
                        foreach (var v in stringValues)
                        {
                            AddParam(v);
                        }
                        return;
                    }

                    // Any other type is passed to the OdbcParameter constructor that takes only a
                    // name and a value, with no explicit type.
                    _params.Add(new OdbcParameter(name, value));
                    return;
                }
            }
        }

        /// <summary>
        /// Rewrites the whole text built so far through the string Indent extension; a count of 0
        /// leaves it untouched.
        /// </summary>
        public Query Indent(int count = 1)
        {
            if (count == 0)
            {
                return this;
            }

            string indentQuery = _stringBuilder.ToString().Indent(count);
            _stringBuilder.Clear();
            _stringBuilder.Append(indentQuery);
            return this;
        }

        public string GetQuery()
        {
            return _stringBuilder.ToString();
        }
        /// <summary>
        /// ToArray returns a new array, so parameters added later do not appear in an array already
        /// returned.
        /// </summary>
        public OdbcParameter[] GetParams()
        {
            return _params.ToArray();
        }

        public override string ToString()
        {
            return GetQuery();
        }

        /// <summary>
        /// The first query is appended as it is, and each later one is preceded by a line break,
        /// "UNION" and a line break, so A, B, C give "A", UNION, "B", UNION, "C" on separate lines.
        /// Parameters are appended in the same order, so they stay aligned with the placeholders. A
        /// null or empty sequence gives an empty Query.
        /// </summary>
        public static Query Union(IEnumerable<Query> queries)
        {
            var result = new Query();
            if (queries is null)
            {
                return result;
            }

            using (var enumerator = queries.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    return result;
                }
                result.Append(enumerator.Current);
                while (enumerator.MoveNext())
                {
                    result.NewLine()
                          .Text("UNION").NewLine()
                          .Append(enumerator.Current);
                }
            }

            return result;
        }

        public static string ListEscapeColumns(params string[] columnNames)
        {
            return ListEscapeColumns(columnNames, null);
        }

        /// <summary>
        /// Wraps each name in square brackets and joins them with ", ". A non-blank alias becomes
        /// the prefix "[alias].", so ["Id","Name"] with alias "T" gives "[T].[Id], [T].[Name]". A
        /// null or empty sequence gives an empty string.
        /// </summary>
        public static string ListEscapeColumns(IEnumerable<string> columnNames, string alias = null)
        {
            if (columnNames is null)
            {
                return string.Empty;
            }
            using (var enumerator = columnNames.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    return string.Empty;
                }

                bool prependAlias = false;
                if (!alias.IsNullOrWhiteSpace())
                {
                    alias = $"[{alias}].";
                    prependAlias = true;
                }

                var builder = new StringBuilder();
                if (prependAlias)
                {
                    builder.Append(alias);
                }
                builder.Append('[').Append(enumerator.Current).Append(']');
                while (enumerator.MoveNext())
                {
                    builder.Append(", ");
                    if (prependAlias)
                    {
                        builder.Append(alias);
                    }
                    builder.Append('[').Append(enumerator.Current).Append(']');
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// PlaceholderList(3) starts from "?" and inserts ", ?" twice to give "?, ?, ?". The
        /// capacity (3-1)*3+1 = 7 is exactly that length. A count below 1 gives an empty string.
        /// </summary>
        public static string PlaceholderList(int count)
        {
            if (count < 1)
            {
                return string.Empty;
            }

            var builder = new StringBuilder((count - 1) * 3 + 1);
            builder.Append('?');
            builder.Insert(1, ", ?", count - 1);
            return builder.ToString();
        }

        /// <summary>
        /// MSSQL only removes "FROM DUMMY", and any other type except Hana is returned unchanged.
        /// For HANA the order of steps matters: owner references are removed while their brackets
        /// are still there to match, and database names lose their brackets before all remaining
        /// brackets turn into double quotes.
        /// </summary>
        public static string ConvertMsSqlQuery(string query, QualaroDbType dbType, List<string> databaseNames = null)
        {
            if (dbType == QualaroDbType.Mssql)
            {
                // Remove temporary added query form only works at HANA
                return MssqlQueryRemoveReplacePattern.Replace(query, string.Empty);
            }

            if (dbType == QualaroDbType.Hana)
            {
                // Remove database owner references from query
                query = HanaQueryRemoveReplacePattern.Replace(query, string.Empty);

                // Remove brackets from database & table names
                if (databaseNames != null)
                {
                    // Plain string replacement, so this is case-sensitive and only matches an
                    // exactly bracketed name; it must run before the bracket pattern, or these
                    // names would end up quoted.
                    foreach (var databaseName in databaseNames)
                    {
                        query = query.Replace($"[{databaseName}]", databaseName);
                    }
                }

                // Change brackets back to double-quotes, so columns/tables stay recognized
                query = HanaQueryBracketsReplacePattern.Replace(query, "\"");

                // Fix for common database
                query = HanaQueryCommonReplacePattern.Replace(query, "SBOCOMMON");

                // Change GETDATE into CURRENT_TIMESTAMP
                query = HanaQueryGetDateReplacePattern.Replace(query, "CURRENT_TIMESTAMP");

                // Change GETUTCDATE into CURRENT_UTCTIMESTAMP
                query = HanaQueryGetUtcDateReplacePattern.Replace(query, "CURRENT_UTCTIMESTAMP");

                // Change ISNULL into IFNULL
                query = HanaQueryIsNullReplacePattern.Replace(query, "IFNULL");

                // Change LEN into LENGTH (https://archive.sap.com/discussions/thread/3627534)
                query = HanaQueryLenReplacePattern.Replace(query, "LENGTH");

                // Change DISTINCT TOP into TOP DISTINCT
                query = HanaQueryDistinctTopReplacePattern.Replace(query, m => $"TOP {(m.Groups["top"])} DISTINCT");
            }

            return query;
        }

        /// <summary>
        /// Lets a string be used wherever a Query is expected; a null string gives a null Query.
        /// </summary>
        public static implicit operator Query(string text)
        {
            if (text is null)
            {
                return null;
            }
            return new Query(text);
        }

        public static explicit operator string(Query query)
        {
            return query?.GetQuery();
        }

        /// <summary>
        /// Copies a, then restores a's timeouts because the copy constructor does not carry them,
        /// then appends b. The result's text combines both, and a's own parameters stay as they
        /// were, but b's parameter objects are shared with the result.
        /// </summary>
        public static Query operator +(Query a, Query b)
        {
            return new Query(a).SetTimeouts(a.ConnectionTimeout, a.CommandTimeout).Append(b);
        }
    }
}
