/*
 * Creates directories, and for paths under the machine-wide or per-user application data folders
 * also sets their access control. CreateCustomDirectory routes a path by its leading text. Paths
 * under the common application data folder go to CreateCommonAppDataDir, which grants
 * Authenticated Users modify rights on each level from the leaf up to the "Example Vendor"
 * segment. Paths under the local application data folder go to CreateLocalAppDataDir, which
 * creates them with access rules copied from that root. Any other path is created with default
 * security.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;

namespace QUALARO.Globals.Windows
{
    public static class FileSystem
    {
        [Obsolete("Use QUALARO.Globals.Utility.FileSystem.CreateDirectory(string)")]
        public static void CreateCustomDirectory(
            string fullDirectoryPath)
        {
            // The match is a plain text prefix test, and the common folder is checked first. A
            // path that matches neither prefix falls through to ordinary creation.
            if (fullDirectoryPath.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)))
            {
                CreateCommonAppDataDir(fullDirectoryPath);
            }
            else if (fullDirectoryPath.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
            {
                CreateLocalAppDataDir(fullDirectoryPath);
            }
            else
            {
                Directory.CreateDirectory(fullDirectoryPath);
            }
        }

        public static void CreateCommonAppDataDir(
            string fullDirectoryPath)
        {
            try
            {
                // The directory is created before any security work. A path without the "Example
                // Vendor" segment therefore still exists when the method returns early below.
                Directory.CreateDirectory(fullDirectoryPath);
                string directory;
                List<string> directoryListToBeCreated =
                    new List<string>(fullDirectoryPath.Split(Path.DirectorySeparatorChar));
                if (!directoryListToBeCreated.Contains("Example Vendor"))
                {
                    return;
                }
                // Walks from the full path upward, one segment per pass. For
                // C:\ProgramData\Example Vendor\App\Data it grants rights on ...\App\Data, then
                // ...\App, then ...\Example Vendor, and stops after removing that segment.
                do
                {
                    string directoryToBeCreated = string.Join(@"\", directoryListToBeCreated.ToArray());
                    if (Directory.Exists(directoryToBeCreated))
                    {
                        AddAuthUserAccessToDirectory(directoryToBeCreated);
                    }
                    directory = directoryListToBeCreated[directoryListToBeCreated.Count - 1];
                    directoryListToBeCreated.RemoveAt(directoryListToBeCreated.Count - 1);
                } while (directory != "Example Vendor");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Adds an allow rule giving Authenticated Users Modify rights, inherited by subfolders and
        /// files. The rule only takes effect once the updated ACL is written back with
        /// SetAccessControl.
        /// </summary>
        private static void AddAuthUserAccessToDirectory(
            string directoryPath)
        {
            DirectorySecurity directorySecurity = Directory.GetAccessControl(directoryPath);
            directorySecurity.AddAccessRule(
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
                    FileSystemRights.Modify,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));
            Directory.SetAccessControl(directoryPath, directorySecurity);
        }

        public static void CreateLocalAppDataDir(
            string fullDirectoryPath)
        {
            // Only the Access section of the local application data folder's ACL is read, and it
            // is reused as the security for the new directory.
            DirectorySecurity directorySecurity = GetAccessRuleFromAppData();

            try
            {
                Directory.CreateDirectory(fullDirectoryPath, directorySecurity);
            }
            catch (Exception)
            {
                // If the first attempt fails for any reason, the current user's account is set as
                // owner and creation is retried. An exception from the retry is not caught and
                // reaches the caller.
                var windowsIdentity = WindowsIdentity.GetCurrent();
                if (windowsIdentity.User != null)
                {
                    IdentityReference identityReference =
                        new SecurityIdentifier(windowsIdentity.User.ToString()).Translate(typeof(NTAccount));
                    directorySecurity.SetOwner(identityReference);
                }
                Directory.CreateDirectory(fullDirectoryPath, directorySecurity);
            }
        }

        public static DirectorySecurity GetAccessRuleFromAppData()
        {
            return Directory.GetAccessControl(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AccessControlSections.Access);
        }
    }
}
