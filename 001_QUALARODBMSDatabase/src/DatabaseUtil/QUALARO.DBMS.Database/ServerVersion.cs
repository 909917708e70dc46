/*
 * Works out which database server sits behind a version string or a server address, and maps the
 * resulting server type to a database type. The address overload probes over ODBC, first as HANA
 * on port 30015 and then as MSSQL. Once a connection opens, the version the connection reports
 * goes to the string overload. The string overload picks a type from the major version number.
 * Failed checks come back as failed results carrying ServerType.Unknown.
 */
using System;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.Logging;

namespace QUALARO.DBMS.Database
{
    /// <summary>
    ///     Server version reflection class
    /// </summary>
    public static class ServerVersion
    {
        /// <summary>
        ///     Retrieves the server type from the provided version information string
        /// </summary>
        /// <param name="version">The version information</param>
        /// <param name="isHana">Whether the version was retrieved from the hana driver</param>
        /// <returns>The server type</returns>
        public static Result<ServerType> GetServerType(string version, bool isHana)
        {
            if (version == null)
            {
                return Result.Fail($"Version is null", ServerType.Unknown);
            }

            // Parsing happens before the HANA branch, but its result is only used on the non-HANA
            // path.
            var couldParse = Version.TryParse(version, out var generalVerion);
            if (isHana)
            {
                if (!HanaVersion.TryParse(version, out var hanaVersion))
                {
                    return Result.Fail($"Unable to parse version information: {version.QuoteOrNull()}", ServerType.Unknown);
                }

                // Only majors 1 and 2 are recognised; a HANA major of 2 yields HANA2, and any
                // other major fails.
                switch (hanaVersion.Major)
                {
                    case 1:
                        return Result.Wrap(ServerType.HANA);
                    case 2:
                        return Result.Wrap(ServerType.HANA2);
                    default:
                        return Result.Fail($"Unknown hana server version: {version.QuoteOrNull()}", ServerType.Unknown);
                }
            }

            if (!couldParse)
            {
                return Result.Fail($"Unable to parse version information: {version.QuoteOrNull()}", ServerType.Unknown);
            }

            // For "13.0.5026.0", Version gives Major 13, which maps to MSSQL2016; majors outside
            // 10 to 15 fail.
            switch (generalVerion.Major)
            {
                case 10:
                    return Result.Wrap(ServerType.MSSQL2008);
                case 11:
                    return Result.Wrap(ServerType.MSSQL2012);
                case 12:
                    return Result.Wrap(ServerType.MSSQL2014);
                case 13:
                    return Result.Wrap(ServerType.MSSQL2016);
                case 14:
                    return Result.Wrap(ServerType.MSSQL2017);
                case 15:
                    return Result.Wrap(ServerType.MSSQL2019);
                default:
                    return Result.Fail($"Unknown mssql server version: {version.QuoteOrNull()}", ServerType.Unknown);
            }
        }

        /// <summary>
        ///     Retrieves the server type of the provided server address
        /// </summary>
        /// <param name="serverAddress">The server address</param>
        /// <returns>The database type</returns>
        public static Result<ServerType> GetServerType(string serverAddress)
        {
            // Strips a port suffix, so "db01:1433" becomes "db01", because each probe appends its
            // own port or none. The check is portIndex > 0, so a string that starts with a colon
            // is left unchanged.
            var portIndex = serverAddress.IndexOf(':');
            if (portIndex > 0)
            {
                serverAddress = serverAddress.Substring(0, portIndex);
            }

            try
            {
                try
                {
                    using (var conn =
                        new OdbcConnection(
                            $"Driver={{{Driver.GetOdbcDriver(QualaroDbType.Hana)}}};ServerNode={serverAddress}:30015"))
                    {
                        // The two-second timeout keeps a probe against the wrong server type
                        // short.
                        conn.ConnectionTimeout = 2;
                        conn.Open();
                        return GetServerType(conn.ServerVersion, true);
                    }
                }
                catch (OdbcException exc)
                {
                    // Errors are checked in order. SQLState 08S01 or the driver code stops the
                    // scan and falls through to the MSSQL probe. An HY000 error reached first is
                    // taken to mean a HANA server answered.
                    foreach (OdbcError error in exc.Errors)
                    {
                        if (error.SQLState.Equals("08S01", StringComparison.InvariantCultureIgnoreCase) ||
                            error.SQLState.Equals(OdbcErrorCodes.Driver, StringComparison.InvariantCultureIgnoreCase))
                        {
                            break;
                        }

                        if (error.SQLState.Equals("HY000", StringComparison.InvariantCultureIgnoreCase))
                        {
                            return Result.Wrap(ServerType.HANA);
                        }
                    }
                }

                // Reached only when the HANA probe threw an OdbcException that the loop above did
                // not resolve to HANA.
                try
                {
                    using (var conn =
                        new OdbcConnection($"Driver={{{Driver.GetOdbcDriver(QualaroDbType.Mssql)}}};Server={serverAddress}")
                    )
                    {
                        conn.ConnectionTimeout = 2;
                        conn.Open();

                        return GetServerType(conn.ServerVersion, false);
                    }
                }
                catch (OdbcException exc)
                {
                    // This loop only breaks and never returns. An OdbcException from the MSSQL
                    // probe therefore always ends in the connection-not-possible failure below.
                    foreach (OdbcError error in exc.Errors)
                    {
                        if (error.SQLState.Equals("08S01",
                                StringComparison.InvariantCultureIgnoreCase) ||
                            error.SQLState.Equals(OdbcErrorCodes.Driver,
                                StringComparison.InvariantCultureIgnoreCase))
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any non-ODBC exception from either probe, or from the nested parsing, is turned
                // into a failed result instead of propagating.
                return exception.AsResult<ServerType>("Unable to determine server version");
            }

            return Result.Fail("Unable to determine server version, server connection not possible",
                ServerType.Unknown);
        }

        /// <summary>
        ///     Determines whether the provided server type is hana
        /// </summary>
        /// <param name="serverType">The type</param>
        /// <returns>whether the type is hana</returns>
        public static bool IsHana(this ServerType serverType)
        {
            // Both HANA generations count, so callers need not list them separately.
            return serverType == ServerType.HANA || serverType == ServerType.HANA2;
        }

        /// <summary>
        ///     Converts the server type to the corresponding qualaro database type
        /// </summary>
        /// <param name="serverType">The server type</param>
        /// <returns>The qualaro database type</returns>
        public static QualaroDbType GetDbType(this ServerType serverType)
        {
            // Every type that is not HANA, including Unknown, maps to Mssql.
            switch (serverType)
            {
                case ServerType.HANA:
                case ServerType.HANA2:
                    return QualaroDbType.Hana;

                default:
                    return QualaroDbType.Mssql;
            }
        }
    }
}
