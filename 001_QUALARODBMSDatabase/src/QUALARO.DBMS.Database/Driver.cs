/*
 * Translates between QualaroDbType values and ODBC driver names, choosing the 32-bit or 64-bit
 * HANA driver from the bitness of the current process.
 */
using System;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Database {
	public static class Driver {
        public const string MssqlDriver = "SQL Server";
        public const string Hana32Driver = "HDBODBC32";
        public const string Hana64Driver = "HDBODBC";

		public static string GetOdbcDriver(QualaroDbType dbType) {
			switch (dbType) {
				case QualaroDbType.Mssql:
					return MssqlDriver;
				case QualaroDbType.Hana:
					return !Environment.Is64BitProcess ? Hana32Driver : Hana64Driver;
				default:
					throw new ArgumentOutOfRangeException(nameof(dbType), dbType, null);
			}
		}

		public static QualaroDbType GetDbType(string odbcDriver) {
			if (Strings.IsNullOrWhiteSpace(odbcDriver)) {
				throw new ArgumentOutOfRangeException(nameof(odbcDriver), "Driver is " + odbcDriver.QuoteOrNull());
			}

			// The substring test on HDBODBC also matches HDBODBC32, so either HANA driver maps to
			// Hana, and every other non-blank name falls back to Mssql.
			if (odbcDriver.Contains(Hana64Driver)) {
                return QualaroDbType.Hana;
            }

			return QualaroDbType.Mssql;
		}
	}
}
