using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Database {
	public static class OdbcErrorCodes {
		/// <summary>General Error - Could not use ‘%1!.*ls!’ file as ODBC driver</summary>
		public const string Driver = "IM002";
        /// <summary>Server Error - connection failed with specified driver and connection string.</summary>
		public const string Server = "08001";
        /// <summary>Database error - invalid database name specified in connection string</summary>
		public const string Database = "42000";
        /// <summary>Login Error - invalid password specified in connection string</summary>
		public const string Login = "28000";
		/// <summary>Constraint violation - an integrity constraint was violated</summary>
		public const string Constraint = "23000";

		public static IEnumerable<string> GetErrorCodes(this OdbcException exception) {
			if (exception == null) {
				yield break;
			}

			for (int i = 0; i < exception.Errors.Count; i++) {
				yield return exception.Errors[i].SQLState;
			}
		}
	}
}
