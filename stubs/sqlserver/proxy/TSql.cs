// Stand-in for SQL Server (stubs/sqlserver): the rules that turn the T-SQL of the project's queries into MariaDB's SQL.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerProxy
{
    public static class TSql
    {
        private const RegexOptions Options = RegexOptions.Compiled | RegexOptions.IgnoreCase;

        // String literals, quoted names and comments, which no rule may touch.
        private static readonly Regex Quoted = new Regex(@"'(?:[^']|'')*'?|\[[^\]]*\]?|""[^""]*""?|`[^`]*`?|--[^\n]*|/\*.*?(?:\*/|$)", Options | RegexOptions.Singleline);

        private static readonly Regex Top = new Regex(@"(?<=(?<!\w)SELECT\s+(?:(?:DISTINCT|ALL)\s+)?)TOP\s*(?:\(\s*(?<n>\d+|\?)\s*\)|(?<n>\d+|\?))", Options);
        private static readonly Regex IsNull = new Regex(@"(?<!\w)ISNULL(?=\s*\()", Options);
        private static readonly Regex GetDate = new Regex(@"(?<!\w)GETDATE\s*\(\s*\)", Options);
        private static readonly Regex GetUtcDate = new Regex(@"(?<!\w)GETUTCDATE\s*\(\s*\)", Options);
        private static readonly Regex Len = new Regex(@"(?<!\w)LEN(?=\s*\()", Options);
        private static readonly Regex DataLength = new Regex(@"(?<!\w)DATALENGTH(?=\s*\()", Options);
        private static readonly Regex SchemaColumns = new Regex(@"(?<![\w.\]])\[?INFORMATION_SCHEMA\]?\.\[?COLUMNS\]?(?![\w\]])(?!\s+AS\b)", Options);
        private static readonly Regex ConstraintColumns = new Regex(@"(?<![\w.\]])\[?INFORMATION_SCHEMA\]?\.\[?CONSTRAINT_COLUMN_USAGE\]?(?![\w\]])", Options);
        private static readonly Regex SysObjects = new Regex(@"(?<![\w.\]])\[?sys\]?\.\[?objects\]?(?![\w\]])", Options);
        private static readonly Regex SysDatabases = new Regex(@"(?<![\w.\]])\[?sys\]?\.\[?databases\]?(?![\w\]])", Options);
        private static readonly Regex ObjectDefinition = new Regex(@"(?<!\w)OBJECT_DEFINITION\s*\(\s*OBJECT_ID\s*\(\s*(?<name>[^()]*?)\s*\)\s*\)", Options);
        private static readonly Regex ServerProperty = new Regex(@"(?<!\w)SERVERPROPERTY\s*\(\s*'productversion'\s*\)", Options);
        private static readonly Regex DboSchema = new Regex(@"(?<=\])\.\[?dbo\]?(?=\.)|(?<![\w.\]])\[?dbo\]?\.(?=[\[\w])", Options);
        private static readonly Regex NVarCharCast = new Regex(@"(?<=(?<!\w)AS\s+)N?VARCHAR\s*(?:\(\s*(?<n>\d+|MAX)\s*\))?", Options);
        private static readonly Regex StringPlus = new Regex(@"(?<=\u0002\s*)\+|\+(?=\s*N?\u0002)", Options);

        // SQL Server lists the current database's columns, with the tables' names as created; MariaDB lists every database's, lower-cased.
        private const string CurrentDatabaseColumns = "(SELECT TABLE_CATALOG, TABLE_SCHEMA, UPPER(TABLE_NAME) AS TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION, COLUMN_DEFAULT, IS_NULLABLE, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = DATABASE()) AS COLUMNS";

        /// <summary>
        /// Rewrites a T-SQL text into MariaDB's SQL (sql_mode=MSSQL); a text that needs nothing comes back as it is.
        /// </summary>
        public static string ToMariaDb(string sql)
        {
            sql = SchemaColumns.Replace(sql, m => CurrentDatabaseColumns);
            sql = ConstraintColumns.Replace(sql, m => "(SELECT * FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE WHERE TABLE_SCHEMA = DATABASE())");
            sql = SysObjects.Replace(sql, m => "(SELECT ROUTINE_NAME AS name, ROUTINE_TYPE AS type FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE()) AS [objects]");
            sql = SysDatabases.Replace(sql, m => "(SELECT SCHEMA_NAME AS name, ROW_NUMBER() OVER (ORDER BY SCHEMA_NAME) AS database_id FROM information_schema.SCHEMATA) AS [databases]");
            sql = ObjectDefinition.Replace(sql, m => $"(SELECT ROUTINE_DEFINITION FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = {m.Groups["name"].Value})");
            sql = ServerProperty.Replace(sql, m => "SUBSTRING_INDEX(VERSION(), '-', 1)");
            sql = DboSchema.Replace(sql, m => string.Empty);
            sql = Quoted.Replace(sql, m => m.Value.StartsWith("--") && m.Length > 2 && !char.IsWhiteSpace(m.Value[2]) ? "-- " + m.Value.Substring(2) : m.Value);
            var text = new Text(sql);
            TopToLimit(text);
            text.Replace(IsNull, m => "IFNULL");
            text.Replace(GetDate, m => "NOW()");
            text.Replace(GetUtcDate, m => "UTC_TIMESTAMP()");
            text.Replace(Len, m => "CHAR_LENGTH");
            text.Replace(DataLength, m => "LENGTH");
            text.Replace(NVarCharCast, m => m.Groups["n"].Success && m.Groups["n"].Value.ToUpperInvariant() != "MAX" ? $"CHAR({m.Groups["n"].Value})" : "CHAR");
            text.Replace(StringPlus, m => "||");
            return text.Sql;
        }

        /// <summary>
        /// SELECT [DISTINCT] TOP n … becomes SELECT [DISTINCT] … LIMIT n, the LIMIT at the end of that (sub-)query.
        /// </summary>
        private static void TopToLimit(Text text)
        {
            Match top;
            while ((top = Top.Match(text.Masked)).Success)
            {
                int end = EndOfQuery(text.Masked, top.Index + top.Length);
                text.Splice(end, 0, " LIMIT " + top.Groups["n"].Value);
                text.Splice(top.Index, top.Length, string.Empty);
            }
        }

        /// <summary>
        /// Where the query that goes on at <paramref name="start"/> ends: at the ')' that closes it, at ';' or at the end of the text.
        /// </summary>
        private static int EndOfQuery(string masked, int start)
        {
            int depth = 0;
            for (int i = start; i < masked.Length; i++)
            {
                char c = masked[i];
                if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) return i;
                else if (c == ';' && depth == 0) return i;
            }
            return masked.TrimEnd().Length;
        }

        /// <summary>
        /// The SQL text with a copy of it where literals and quoted names are blotted out and comments blanked, so that rules see only code.
        /// </summary>
        private class Text
        {
            private readonly StringBuilder sql;
            private readonly StringBuilder masked;

            public Text(string sql)
            {
                this.sql = new StringBuilder(sql);
                masked = new StringBuilder(Quoted.Replace(sql, m => new string(m.Value.StartsWith("-") || m.Value.StartsWith("/") ? ' ' : m.Value.StartsWith("'") ? '\u0002' : '\u0001', m.Length)));
            }

            public string Sql => sql.ToString();
            public string Masked => masked.ToString();

            public void Splice(int index, int length, string replacement)
            {
                sql.Remove(index, length).Insert(index, replacement);
                masked.Remove(index, length).Insert(index, replacement);
            }

            public void Replace(Regex rule, Func<Match, string> replacement)
            {
                var matches = rule.Matches(Masked);
                for (int i = matches.Count - 1; i >= 0; i--)
                {
                    Splice(matches[i].Index, matches[i].Length, replacement(matches[i]));
                }
            }
        }
    }
}
