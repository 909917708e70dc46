/*
 * KeyValueSettings fills public properties from a key/value dictionary. It matches keys by
 * property name or by a Name attribute and converts values to int and to an enum regardless of
 * case. A value that cannot be converted leaves the property's initial value. WorkingFolder builds
 * folder paths under WorkFolder, throwing WorkingFolderGetFailed until that root is set. The
 * license and company folders read here exist on disk right after they are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUALARO.Globals.Configuration;
using Xunit;

namespace Backend.Tests.Globals
{
    // Job 18: key-value settings files and the working folder.
    public class ConfigurationTests
    {
        private enum Mode { Off, Archive }

        private class FileSettings : KeyValueSettings
        {
            public string Server { get; set; }
            public int Port { get; set; }
            public Mode Mode { get; set; }
            [Name("Cache.Days")]
            public int CacheDays { get; set; } = 7;

            public FileSettings(string path)
            {
                // Splitting at the first '=' only keeps any later '=' in the value, and
                // ToDictionary throws if a key repeats.
                Read(File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]), null);
            }
        }

        [Fact]
        public void KeyValueSettingsReadsBackAWrittenSettingFile()
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, new[] { "Server=127.0.0.1", "Port=30015", "Mode=archive", "Cache.Days=notanumber" });
                var settings = new FileSettings(path);

                Assert.Equal("127.0.0.1", settings.Server);
                Assert.Equal(30015, settings.Port);
                Assert.Equal(Mode.Archive, settings.Mode);
                // "notanumber" is not an int, so CacheDays keeps its initial 7 and no exception is
                // raised.
                Assert.Equal(7, settings.CacheDays);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void WorkingFolderGivesItsFoldersUnderTheRootSet()
        {
            // A unique folder name per run keeps parallel or repeated runs apart. The root ends in
            // a separator, so the expected paths below hold that separator followed by a
            // backslash.
            var root = Path.Combine(Path.GetTempPath(), "qualaro-wf-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            try
            {
                var configuration = new Configuration();
                // LicenseFolder cannot be built before WorkFolder is set.
                Assert.Throws<WorkingFolderGetFailed>(() => configuration.WorkingFolder.LicenseFolder);
                configuration.WorkingFolder.WorkFolder = root;
                configuration.Windows.ExecutingWindowsUser = "winuser";
                Assert.Equal(root + "\\AppData\\User\\winuser\\", configuration.WorkingFolder.AppDataUserFolder);

                configuration.Sap.CompanyDb = "SBO$DEMO";
                var license = configuration.WorkingFolder.LicenseFolder;
                var company = configuration.WorkingFolder.CompanyAppDataTempFolder;
                configuration.Sap.UserGroups = new Dictionary<int, string> { { 1, "Buyers" } };
                Assert.Single(configuration.WorkingFolder.CompanyUserGroupFolders);
                // Reading the folders a second time still gives one entry, so repeated reads do
                // not add entries.
                Assert.Single(configuration.WorkingFolder.CompanyUserGroupFolders);

                Assert.Equal(root + "\\License\\", license);
                // The '$' in the company name appears as $24, its hexadecimal character code, in
                // the folder name.
                Assert.Equal(root + "\\SBO$24DEMO\\AppData\\Temp\\", company);
                Assert.True(Directory.Exists(license));
                Assert.True(Directory.Exists(company));
            }
            finally
            {
                // The folders were created by the reads above, so the whole tree is removed
                // recursively.
                if (Directory.Exists(root))
                    Directory.Delete(root, true);
            }
        }
    }
}
