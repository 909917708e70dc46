/*
 * Checks whether an ODBC driver is installed by looking for its name among the value names under
 * the local machine's ODBC Drivers registry key. Returns false when the name is null or empty,
 * when the key is missing, or when no name matches exactly.
 */
using Microsoft.Win32;

namespace QUALARO.Globals.Windows
{
    public static class Registry
    {
        public static bool IsOdbcDriverAvailable(string driverName)
        {
            if (string.IsNullOrEmpty(driverName))
            {
                return false;
            }

            // it might be a '{DriverName}' so get rid of the brackets if they are there
            if (driverName.Length > 0 && 
                driverName[0] == '{' && 
                driverName[driverName.Length - 1] == '}' &&
                driverName.Length > 2)
            {
                // For example, "{SQL Server}" becomes "SQL Server", while "{}" is kept unchanged
                // because its length is not greater than 2.
                driverName = driverName.Substring(1, driverName.Length - 2);
            }

            string[] driverNamesInRegistry = null;

            using (RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine)
            {
                using (RegistryKey odbcInstalledDrivers = localMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers"))
                {
                    if (odbcInstalledDrivers != null)
                    {
                        driverNamesInRegistry = odbcInstalledDrivers.GetValueNames();
                    }
                }
            }

            if (driverNamesInRegistry == null)
            {
                return false;
            }

            foreach (string odbcDriverName in driverNamesInRegistry)
            {
                // This is an exact, case-sensitive comparison, so "sql server" does not match "SQL
                // Server".
                if (odbcDriverName == driverName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
