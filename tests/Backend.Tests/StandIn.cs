using System;
using System.Collections.Generic;
using System.IO;
using QUALARO.DBMS.Queries;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// Reads the settings of the SQL Server stand-in (stubs/sqlserver/settings.ini) for the tests.
    /// </summary>
    public static class StandIn
    {
        /// <summary>The xunit collection of every test that writes to the stand-in's shared databases, so that they do not run in parallel.</summary>
        public const string Collection = "stand-in";

        /// <summary>
        /// Read once at type initialisation, which also sets RootFolder. A missing file or key
        /// fails the first test that touches StandIn.
        /// </summary>
        private static readonly Dictionary<string, string> settings = Read();

        /// <summary>The folder that holds Backend.sln.</summary>
        public static string RootFolder { get; private set; }

        /// <summary>
        /// The indexer throws KeyNotFoundException if the key is absent from settings.ini.
        /// </summary>
        public static string Host => settings["Host"];
        public static string User => settings["User"];
        public static string Password => settings["Password"];

        /// <summary>The SAP company database.</summary>
        public static string SapDatabase => settings["SapDatabase"];

        /// <summary>The QUALARO database.</summary>
        public static string QualaroDatabase => settings["QualaroDatabase"];

        /// <summary>A scratch database for tests that make their own tables.</summary>
        public static string TestDatabase => settings["TestDatabase"];

        /// <summary>The ODBC connection string to a database of the stand-in.</summary>
        public static string ConnectionString(string database)
        {
            // Doubled braces give the literal {SQL Server} driver name.
            return $"Driver={{SQL Server}};Server={Host};Database={database};UID={User};PWD={Password}";
        }

        /// <summary>The queries on the stand-in's SAP and QUALARO databases, as a caller of the back end makes them.</summary>
        public static DatabaseQueries Queries()
        {
            return new DatabaseQueries(null, 1000000, ConnectionString(SapDatabase), ConnectionString(QualaroDatabase));
        }

        private static Dictionary<string, string> Read()
        {
            string folder = AppContext.BaseDirectory;
            // Walks up from the test binaries. Without Backend.sln above, GetDirectoryName
            // eventually yields null and Path.Combine throws.
            while (!File.Exists(Path.Combine(folder, "Backend.sln")))
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            RootFolder = folder;

            var values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(folder, "stubs", "sqlserver", "settings.ini")))
            {
                int equals = line.IndexOf('=');
                // Only lines that start with '#' count as comments; an indented '#' is read as a
                // setting.
                if (line.StartsWith("#") || equals < 0) continue;
                // Splits at the first '='. "Password = a=b" gives key Password and value a=b. A
                // repeated key keeps its last value.
                values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return values;
        }
    }

    /// <summary>
    /// Also keeps this collection from running alongside any other collection.
    /// </summary>
    [CollectionDefinition(StandIn.Collection, DisableParallelization = true)]
    public class StandInCollection
    {
    }
}
