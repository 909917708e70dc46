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
                Directory.CreateDirectory(fullDirectoryPath);
                string directory;
                List<string> directoryListToBeCreated =
                    new List<string>(fullDirectoryPath.Split(Path.DirectorySeparatorChar));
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

        private static void AddAuthUserAccessToDirectory(
            string directoryPath)
        {
            DirectorySecurity directorySecurity = new DirectoryInfo(directoryPath).GetAccessControl();
            directorySecurity.AddAccessRule(
                new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null),
                    FileSystemRights.Modify,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow));
            new DirectoryInfo(directoryPath).SetAccessControl(directorySecurity);
        }

        public static void CreateLocalAppDataDir(
            string fullDirectoryPath)
        {
            DirectorySecurity directorySecurity = GetAccessRuleFromAppData();

            try
            {
                directorySecurity.CreateDirectory(fullDirectoryPath);
            }
            catch (Exception)
            {
                var windowsIdentity = WindowsIdentity.GetCurrent();
                if (windowsIdentity.User != null)
                {
                    IdentityReference identityReference =
                        new SecurityIdentifier(windowsIdentity.User.ToString()).Translate(typeof(NTAccount));
                    directorySecurity.SetOwner(identityReference);
                }
                directorySecurity.CreateDirectory(fullDirectoryPath);
            }
        }

        public static DirectorySecurity GetAccessRuleFromAppData()
        {
            return new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).GetAccessControl(AccessControlSections.Access);
        }
    }
}
