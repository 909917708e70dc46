// Stand-in for SQL Server (stubs/sqlserver): creates the SAP tables and the @QUALARO_ user tables in the stand-in's databases
// from the project's own table definitions (QUALARO.DBMS.Link: TableAttribute/ColumnAttribute, read through Table and Column).
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using QUALARO.DBMS.Link;

namespace SqlServerTables
{
    public static class Program
    {
        /// <summary>
        /// The tables DatabaseController.GetDatabase (QUALARO.DBMS.Queries) sends to the QUALARO database; the SAP database holds all tables.
        /// </summary>
        private static readonly string[] QualaroTables = { "@QUALARO_PRESYSTEMS", "@QUALARO_FILES", "@QUALARO_THUMBNAILS" };

        /// <summary>
        /// Usage: SqlServerTables &lt;settings.ini&gt;
        /// </summary>
        public static void Main(string[] args)
        {
            var settings = File.ReadAllLines(args[0]).Where(l => !l.StartsWith("#") && l.Contains('='))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            List<Table> tables = TableDefinitionBase.GetAllRegisteredTables().OrderBy(t => t.Name, StringComparer.Ordinal).ToList();

            Create(settings, settings["SapDatabase"], tables);
            Create(settings, settings["QualaroDatabase"], tables.Where(t => QualaroTables.Contains(t.Name)).ToList());
            AddSapColumns(settings, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), "sap-columns.txt"), tables);
        }

        private static void Create(Dictionary<string, string> settings, string database, List<Table> tables)
        {
            Run(settings, database, tables.Select(CreateTable));
            Console.WriteLine($"{database}: {tables.Count} tables");
        }

        private static void Run(Dictionary<string, string> settings, string database, IEnumerable<string> statements)
        {
            using (var connection = new OdbcConnection($"Driver={{SQL Server}};Server={settings["Host"]};Port={settings["Port"]};Database={database};UID={settings["User"]};PWD={settings["Password"]}"))
            {
                connection.Open();
                foreach (string statement in statements)
                {
                    using (var command = new OdbcCommand(statement, connection))
                        command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The SAP columns and tables that 002 does not define (sap-columns.txt): "role &lt;name&gt; &lt;tables&gt;" names a role's
        /// tables, "&lt;table or role&gt; &lt;column&gt; &lt;type&gt;" adds a column to the table, or to the role's tables that 002 defines.
        /// </summary>
        private static void AddSapColumns(Dictionary<string, string> settings, string file, List<Table> tables)
        {
            var defined = new HashSet<string>(tables.Select(t => t.Name), StringComparer.OrdinalIgnoreCase);
            var roles = new Dictionary<string, string[]>();
            var statements = new Dictionary<string, List<string>>();
            foreach (string[] words in File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).Select(l => l.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)))
            {
                if (words[0] == "role")
                {
                    roles[words[1]] = words[2].Split(' ', StringSplitOptions.RemoveEmptyEntries).Where(defined.Contains).ToArray();
                    continue;
                }
                foreach (string target in roles.TryGetValue(words[0], out var roleTables) ? roleTables : new[] { words[0] })
                {
                    int dot = target.IndexOf('.');
                    string database = dot < 0 ? settings["SapDatabase"] : target.Substring(0, dot);
                    string table = target.Substring(dot + 1);
                    if (!statements.ContainsKey(database))
                        statements[database] = new List<string>();
                    statements[database].Add($"CREATE TABLE IF NOT EXISTS [{table}] ([{words[1]}] {SapType(words[2])} NULL)");
                    statements[database].Add($"ALTER TABLE [{table}] ADD COLUMN IF NOT EXISTS [{words[1]}] {SapType(words[2])} NULL");
                }
            }
            foreach (var database in statements)
            {
                Run(settings, database.Key, database.Value);
                Console.WriteLine($"{database.Key}: {database.Value.Count / 2} SAP columns");
            }
        }

        /// <summary>
        /// SAP's SQL Server type of a column, as MariaDB takes it: the long text and binary types become LONGTEXT and LONGBLOB
        /// </summary>
        private static string SapType(string type)
        {
            switch (type.ToLowerInvariant())
            {
                case "ntext":
                case "text":
                case "nvarchar(max)":
                    return "LONGTEXT";
                case "image":
                case "varbinary(max)":
                    return "LONGBLOB";
                default:
                    return type;
            }
        }

        /// <summary>
        /// No AUTO_INCREMENT: where a table has AutoGeneratePrimaryKeys, DatabaseController's INSERT fills the key itself (MAX + 1)
        /// </summary>
        private static string CreateTable(Table table)
        {
            var lines = table.GetColumns().Select(c => $"[{c.Name}] {ColumnType(c)}"
                + (c.CanBeNull ? " NULL" : " NOT NULL")
                + (c.DefaultValue == null ? string.Empty : $" DEFAULT '{c.DefaultValue.Replace("'", "''")}'")).ToList();
            if (table.GetPrimaryColumns().Any())
                lines.Add($"PRIMARY KEY ({string.Join(", ", table.GetPrimaryColumns().Select(c => $"[{c.Name}]" + (IsLong(c) ? "(255)" : string.Empty)))})");
            return $"CREATE TABLE IF NOT EXISTS [{table.Name}] ({string.Join(", ", lines)})";
        }

        /// <summary>
        /// A text column without a size, or larger than SQL Server's NVARCHAR(4000): NVARCHAR(MAX), NTEXT, TEXT
        /// </summary>
        private static bool IsLong(Column column)
        {
            switch (column.Type)
            {
                case OdbcType.NText:
                case OdbcType.Text:
                    return true;
                case OdbcType.NVarChar:
                case OdbcType.VarChar:
                    return column.Size <= 0 || column.Size > 4000;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The MariaDB type of a column; text takes the database's character set (utf8mb4), decimals SAP's NUMERIC(19,6)
        /// </summary>
        private static string ColumnType(Column column)
        {
            if (IsLong(column))
                return "LONGTEXT";
            switch (column.Type)
            {
                case OdbcType.NVarChar:
                case OdbcType.VarChar:
                    return $"VARCHAR({column.Size})";
                case OdbcType.NChar:
                case OdbcType.Char:
                    return $"CHAR({Math.Max(column.Size, 1)})";
                case OdbcType.Int:
                    return "INT";
                case OdbcType.SmallInt:
                    return "SMALLINT";
                case OdbcType.TinyInt:
                    return "TINYINT";
                case OdbcType.BigInt:
                    return "BIGINT";
                case OdbcType.Bit:
                    return "BIT";
                case OdbcType.Numeric:
                case OdbcType.Decimal:
                    return "DECIMAL(19,6)";
                case OdbcType.Double:
                    return "DOUBLE";
                case OdbcType.Real:
                    return "FLOAT";
                case OdbcType.DateTime:
                case OdbcType.SmallDateTime:
                    return "DATETIME";
                case OdbcType.Date:
                    return "DATE";
                case OdbcType.Time:
                    return "TIME";
                case OdbcType.UniqueIdentifier:
                    return "CHAR(36)";
                case OdbcType.Binary:
                case OdbcType.VarBinary:
                case OdbcType.Image:
                case OdbcType.Timestamp:
                    return "LONGBLOB";
                default:
                    throw new NotSupportedException($"{column}: no MariaDB type for {column.Type}");
            }
        }
    }
}
