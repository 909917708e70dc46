/*
 * Builds and lazily creates a tree of working directories under one configured root, mostly by
 * joining a parent property's path with a fixed segment or an escaped value (SAP CompanyDb,
 * UserName, user group values, executing Windows user, machine name). Every getter goes through
 * CheckDirectory, which checks the settings named by RequiredProperties flags, creates the folder,
 * proves it is writable with a temporary probe file and stores the path in that property's backing
 * field. NoCache and Recreate decide whether cached paths are reused, replaced or revalidated. The
 * owning Configuration supplies the logger, Sap and Windows settings. Failures surface as
 * WorkingFolderGetFailed or RequiredPropertyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using QUALARO.Logging;

namespace QUALARO.Globals.Configuration
{
    /// <summary>
    /// Enum to select required properties by flag
    /// </summary>
    [Flags]
    public enum RequiredProperties
    {
        /// <summary>
        /// WorkFolder is 0, so HasFlag reports it as set in every combination. CheckDirectory
        /// therefore touches the WorkFolder getter for any non-null set, and FromRequiredProperties
        /// always lists it; for CompanyDb|UserGroup (5) the message reads
        /// "WorkFolder|CompanyDb|UserGroup".
        /// </summary>
        WorkFolder = 0,
        CompanyDb = 1,
        UserName = 2,
        ExecutingWindowsUser = 8,
        UserGroup = 4
    }

    /// <summary>
    /// Working folder configuration.
    /// </summary>
    public class WorkingFolder
    {
        #region Properties (public)

        /// <summary>
        /// Determines if "WorkFolder" is set.
        /// </summary>
        public bool Initialized => !string.IsNullOrWhiteSpace(_workFolder);

        /// <summary>
        /// Backing field for NoCache. When true, CheckDirectory overwrites a cached field with the
        /// newly computed path on each call, but it skips directory validation unless Recreate is
        /// also set.
        /// </summary>
        private bool _noCache;
        /// <summary>
        /// Determines if the folders should be read from cache or should be revalidated every time.
        /// <para>
        /// Is set by last function call.
        /// </para>
        /// </summary>
        public bool NoCache { 
            get { return _noCache; }
            set
            {
                // An unchanged value returns early, so only real changes are logged.
                if (value == _noCache) return;
                _noCache = value;

                _parent.Logger.Info($"Set {nameof(NoCache)} to {_noCache}",
                    tags: new string[] { nameof(NoCache) });
            }
        }

        /// <summary>
        /// Backing field for Recreate. When true, every getter revalidates the required settings,
        /// recreates the directory, repeats the write probe and overwrites the cached path.
        /// </summary>
        private bool _recreate;
        /// <summary>
        /// Determines if the values of folders should be revalidated every time.
        /// <para>
        /// Is set by last function call.
        /// </para>
        /// </summary>
        public bool Recreate { 
            get { return _recreate; }
            set
            {
                if (value == _recreate) return;
                _recreate = value;

                _parent.Logger.Info($"Set {nameof(Recreate)} to {Recreate}",
                    tags: new string[] { nameof(Recreate) });
            }
        }

        #region Basic

        /// <summary>
        /// Raw root path. The setter stores null for blank input, so Initialized is true exactly
        /// when this is non-null. The getter may append a trailing backslash to it.
        /// </summary>
        private string _workFolder;
        /// <summary>
        /// The working folder in which all needed files are stored.
        /// </summary>
        public string WorkFolder
        {
            get
            {
                if (_workFolder != null)
                {
                    // The trailing separator lets every child getter append its segment by plain
                    // concatenation, for example "C:\Work" becomes "C:\Work\" and then
                    // "C:\Work\License\".
                    if (!_workFolder.EndsWith("\\"))
                        _workFolder += "\\";

                    // The field passed here is _workFolder itself and is non-null on this branch,
                    // so CheckDirectory only checks and creates the root when Recreate is set;
                    // otherwise it returns the stored path as is.
                    if (CheckDirectory(_workFolder, default, ref _workFolder))
                        return _workFolder;
                }
                else
                {
                    throw new WorkingFolderGetFailed("\"WorkFolder\" is not set!");
                }

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(WorkFolder)}\"");
            }
            set
            {
                // Null, empty and whitespace-only values all reset the root to null. Later reads
                // of WorkFolder, and of every path built on it, then throw WorkingFolderGetFailed.
                _workFolder = string.IsNullOrWhiteSpace(value) ? null : value;

                _parent.Logger.Debug(_workFolder == null
                    ? $"Reset WorkFolder: Value was {value.QuoteOrNull()}"
                    : $"Set WorkFolder to \"{_workFolder}\"",
                    tags: new string[] { nameof(WorkFolder) });
            }
        }

        private string _companyFolder;
        /// <summary>
        /// The working folder of the current SAP CompanyDb.
        /// </summary>
        public string CompanyFolder
        {
            get
            {
                // Example: with WorkFolder "C:\Work\" and CompanyDb "SBO:1", EscapeForPath turns
                // ':' into "$3A", so the path becomes "C:\Work\SBO$3A1\". The parent getter runs
                // first on every read, even when _companyFolder is already cached.
                if (CheckDirectory(WorkFolder + EscapeForPath(_parent.Sap.CompanyDb) + "\\", RequiredProperties.CompanyDb, ref _companyFolder))
                    return _companyFolder;

                throw new WorkingFolderGetFailed("");
            }
        }

        private string _companyAdrFolder;
        /// <summary>
        /// The ADR working folder path with the current electronic device.
        /// </summary>
        public string CompanyAdrFolder
        {
            get
            {
                // Each nested getter reads its parent property first, so one read can validate and
                // create the whole chain, here the company folder and then its ADR subfolder.
                if (CheckDirectory(CompanyFolder + "ADR\\", RequiredProperties.CompanyDb, ref _companyAdrFolder))
                    return _companyAdrFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAdrFolder)}\"");
            }
        }

        private string _companyAdrDocRecFolder;
        /// <summary>
        /// The order recognition working folder path with the current electronic device.
        /// </summary>
        public string CompanyAdrDocRecFolder
        {
            get
            {
                if (CheckDirectory(CompanyAdrFolder + "DocumentRecognition\\", RequiredProperties.CompanyDb, ref _companyAdrDocRecFolder))
                    return _companyAdrDocRecFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAdrDocRecFolder)}\"");
            }
        }

        private string _companyAdrDocRecOutputFolder;
        /// <summary>
        /// The order recognition node fax directory output path.
        /// </summary>
        public string CompanyAdrDocRecOutputFolder
        {
            get
            {
                if (CheckDirectory(CompanyAdrDocRecFolder + "Output\\", RequiredProperties.CompanyDb, ref _companyAdrDocRecOutputFolder))
                    return _companyAdrDocRecOutputFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAdrDocRecOutputFolder)}\"");
            }
        }

        private string _companyGlobalFolder;
        public string CompanyGlobalFolder
        {
            get
            {
                if (CheckDirectory(CompanyFolder + "GlobalArchiving\\", RequiredProperties.CompanyDb, ref _companyGlobalFolder))
                    return _companyGlobalFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyGlobalFolder)}\"");
            }
        }

        private string _companyLocalFolder;
        public string CompanyLocalFolder
        {
            get
            {
                if (CheckDirectory(CompanyFolder + "LocalArchiving\\", RequiredProperties.CompanyDb, ref _companyLocalFolder))
                    return _companyLocalFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyLocalFolder)}\"");
            }
        }

        private string _companyLocalUserFolder;
        public string CompanyLocalUserFolder
        {
            get
            {
                // The user segment comes from the SAP UserName and is escaped like the company
                // segment, giving for example "...\LocalArchiving\jdoe\".
                if (CheckDirectory(CompanyLocalFolder + EscapeForPath(_parent.Sap.UserName) + "\\", RequiredProperties.UserName, ref _companyLocalUserFolder))
                    return _companyLocalUserFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyLocalUserFolder)}\"");
            }
        }

        private string _companyUserGroupFolder;
        public string CompanyUserGroupFolder
        {
            get
            {
                if (CheckDirectory(CompanyFolder + "UserGroupsArchiving\\", RequiredProperties.CompanyDb, ref _companyUserGroupFolder))
                    return _companyUserGroupFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyUserGroupFolder)}\"");
            }
        }

        /// <summary>
        /// A single list instance is reused across reads. A caller holding the list from an earlier
        /// read sees it cleared and refilled on the next read.
        /// </summary>
        private List<string> _companyUserGroupFolders;
        public List<string> CompanyUserGroupFolders
        {
            get
            {
                if (_companyUserGroupFolders == null)
                { _companyUserGroupFolders = new List<string>(); }
                _companyUserGroupFolders.Clear();

                // A null group collection yields an empty list instead of an exception; the
                // UserGroup flag is checked only per group below.
                if (_parent.Sap.UserGroups == null)
                { return _companyUserGroupFolders; }

                foreach (var userGroup in _parent.Sap.UserGroups)
                {
                    string f = null;
                    // A fresh local null field is passed for each group, so every group folder is
                    // validated and created on every read, whatever the NoCache and Recreate
                    // settings. Only each entry's Value names the folder.
                    if (CheckDirectory(CompanyUserGroupFolder + EscapeForPath(userGroup.Value) + "\\", 
                        RequiredProperties.CompanyDb | RequiredProperties.UserGroup, ref f))
                    {
                        _companyUserGroupFolders.Add(f);
                    }
                    else
                    {
                        throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyUserGroupFolders)}\"");
                    }
                }
                return _companyUserGroupFolders;
            }
        }

        private string _companyAutomationFolder;
        public string CompanyAutomationFolder
        {
            get
            {
                if (CheckDirectory(CompanyFolder + "Automation\\", RequiredProperties.CompanyDb, ref _companyAutomationFolder))
                    return _companyAutomationFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationFolder)}\"");
            }
        }

        private string _companyAutomationGlobalFolder;
        public string CompanyAutomationGlobalFolder
        {
            get
            {
                if (CheckDirectory(CompanyAutomationFolder + "GlobalArchiving\\", RequiredProperties.CompanyDb, ref _companyAutomationGlobalFolder))
                    return _companyAutomationGlobalFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationGlobalFolder)}\"");
            }
        }

        private string _companyAutomationLocalFolder;
        public string CompanyAutomationLocalFolder
        {
            get
            {
                if (CheckDirectory(CompanyAutomationFolder + "LocalArchiving\\", RequiredProperties.CompanyDb, ref _companyAutomationLocalFolder))
                    return _companyAutomationLocalFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationLocalFolder)}\"");
            }
        }

        private string _companyAutomationLocalUserFolder;
        public string CompanyAutomationLocalUserFolder
        {
            get
            {
                if (CheckDirectory(CompanyAutomationLocalFolder + EscapeForPath(_parent.Sap.UserName) + "\\", RequiredProperties.UserName, ref _companyAutomationLocalUserFolder))
                    return _companyAutomationLocalUserFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationLocalUserFolder)}\"");
            }
        }

        private string _companyAutomationUserGroupFolder;
        public string CompanyAutomationUserGroupFolder
        {
            get
            {
                if (CheckDirectory(CompanyAutomationFolder + "UserGroupsArchiving\\", RequiredProperties.CompanyDb, ref _companyAutomationUserGroupFolder))
                    return _companyAutomationUserGroupFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationUserGroupFolder)}\"");
            }
        }

        private List<string> _companyAutomationUserGroupFolders;
        public List<string> CompanyAutomationUserGroupFolders
        {
            get
            {
                // This mirrors CompanyUserGroupFolders under the Automation branch, with the same
                // list reuse, null handling and per-group creation.
                if (_companyAutomationUserGroupFolders == null)
                {
                    _companyAutomationUserGroupFolders = new List<string>();
                }
                _companyAutomationUserGroupFolders.Clear();

                if (_parent.Sap.UserGroups == null)
                {
                    return _companyAutomationUserGroupFolders;
                }

                foreach (var kv in _parent.Sap.UserGroups)
                {
                    string f = null;

                    if (CheckDirectory(CompanyAutomationUserGroupFolder + EscapeForPath(kv.Value) + "\\",
                        RequiredProperties.CompanyDb | RequiredProperties.UserGroup, ref f))
                    {
                        _companyAutomationUserGroupFolders.Add(f);
                    }
                    else
                    {
                        throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAutomationUserGroupFolders)}\"");
                    }
                }
                return _companyAutomationUserGroupFolders;
            }
        }

        private string _companyAppDataFolder;
        public string CompanyAppDataFolder
        {
            get
            {
                if (CheckDirectory(CompanyFolder + "AppData\\", RequiredProperties.CompanyDb, ref _companyAppDataFolder))
                    return _companyAppDataFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataFolder)}\"");
            }
        }

        private string _companyAppDataTempFolder;
        public string CompanyAppDataTempFolder
        {
            get
            {
                if (CheckDirectory(CompanyAppDataFolder + "Temp\\", RequiredProperties.CompanyDb, ref _companyAppDataTempFolder))
                    return _companyAppDataTempFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataTempFolder)}\"");
            }
        }

        private string _companyAppDataUserFolder;
        public string CompanyAppDataUserFolder
        {
            get
            {
                // The user name sits below a fixed "User" segment, for example
                // "...\AppData\User\jdoe\", which keeps user folders apart from the "Temp"
                // sibling.
                if (CheckDirectory(CompanyAppDataFolder + "User\\" + EscapeForPath(_parent.Sap.UserName) + "\\", RequiredProperties.UserName, ref _companyAppDataUserFolder))
                    return _companyAppDataUserFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataUserFolder)}\"");
            }
        }

        private string _companyAppDataUserLogsFolder;
        public string CompanyAppDataUserLogsFolder
        {
            get
            {
                // The flags checked here are WorkFolder (always) and ExecutingWindowsUser, while
                // the parent segment comes from the SAP UserName.
                if (CheckDirectory(CompanyAppDataUserFolder + "Logs\\", RequiredProperties.ExecutingWindowsUser, ref _companyAppDataUserLogsFolder))
                    return _companyAppDataUserLogsFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataUserLogsFolder)}\"");
            }
        }

        private string _companyAppDataUserIncidentsFolder;
        /// <summary>
        /// The incident working folder path with the current electronic device.
        /// </summary>
        public string CompanyAppDataUserIncidentsFolder
        {
            get
            {
                if (CheckDirectory(CompanyAppDataUserFolder + "Incidents\\", RequiredProperties.ExecutingWindowsUser, ref _companyAppDataUserIncidentsFolder))
                    return _companyAppDataUserIncidentsFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataUserTempFolder)}\"");
            }
        }

        private string _companyAppDataUserTempFolder;
        public string CompanyAppDataUserTempFolder
        {
            get
            {
                if (CheckDirectory(CompanyAppDataUserFolder + "Temp\\", RequiredProperties.ExecutingWindowsUser, ref _companyAppDataUserTempFolder))
                    return _companyAppDataUserTempFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(CompanyAppDataUserTempFolder)}\"");
            }
        }

        #endregion

        #region Global

        private string _licenseFolder;
        public string LicenseFolder
        {
            get
            {
                // Global folders depend only on the root, so only the always-present WorkFolder
                // flag is passed.
                if (CheckDirectory(WorkFolder + "License\\", RequiredProperties.WorkFolder, ref _licenseFolder))
                    return _licenseFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(LicenseFolder)}\"");
            }
        }

        private string _supportFolder;
        public string SupportFolder
        {
            get
            {
                if (CheckDirectory(WorkFolder + "Support\\", RequiredProperties.WorkFolder, ref _supportFolder))
                    return _supportFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(SupportFolder)}\"");
            }
        }

        private string _installerFolder;
        public string InstallerFolder
        {
            get
            {
                if (CheckDirectory(WorkFolder + "Installer\\", RequiredProperties.WorkFolder, ref _installerFolder))
                    return _installerFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(InstallerFolder)}\"");
            }
        }

        private string _appDataFolder;
        public string AppDataFolder
        {
            get
            {
                if (CheckDirectory(WorkFolder + "AppData\\", RequiredProperties.WorkFolder, ref _appDataFolder))
                    return _appDataFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataFolder)}\"");
            }
        }

        private string _appDataUserFolder;
        public string AppDataUserFolder
        {
            get
            {
                // Unlike the company user folders, this level uses the Windows account from
                // Windows.ExecutingWindowsUser, not the SAP user name.
                if (CheckDirectory(AppDataFolder + "User\\" + EscapeForPath(_parent.Windows.ExecutingWindowsUser) + "\\", RequiredProperties.ExecutingWindowsUser, ref _appDataUserFolder))
                    return _appDataUserFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataUserFolder)}\"");
            }
        }

        private string _appDataUserOutlookFolder;
        public string AppDataUserOutlookFolder
        {
            get
            {
                if (CheckDirectory(AppDataUserFolder + "Outlook\\", RequiredProperties.ExecutingWindowsUser, ref _appDataUserOutlookFolder))
                    return _appDataUserOutlookFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataUserOutlookFolder)}\"");
            }
        }
        private string _appDataUserMachineFolder;
        public string AppDataUserMachineFolder
        {
            get
            {
                // Environment.MachineName is appended unescaped, giving one folder per user and
                // machine, for example "...\User\jdoe\Machine\PC01\".
                if (CheckDirectory(AppDataUserFolder + "Machine\\" + Environment.MachineName + "\\", 
                    RequiredProperties.ExecutingWindowsUser, ref _appDataUserMachineFolder))
                    return _appDataUserMachineFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataUserMachineFolder)}\"");
            }
        }
        private string _appDataQualaroDmsFolder;
        public string AppDataQualaroDmsFolder
        {
            get
            {
                if (CheckDirectory(AppDataFolder + "QUALARO.DMS\\", RequiredProperties.WorkFolder, ref _appDataQualaroDmsFolder))
                    return _appDataQualaroDmsFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataQualaroDmsFolder)}\"");
            }
        }

        private string _appDataQualaroDmsPrintGuidFolder;
        public string AppDataQualaroDmsPrintGuidFolder
        {
            get
            {
                if (CheckDirectory(AppDataQualaroDmsFolder + "PrintGuid\\", RequiredProperties.WorkFolder, ref _appDataQualaroDmsPrintGuidFolder))
                    return _appDataQualaroDmsPrintGuidFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataQualaroDmsPrintGuidFolder)}\"");
            }
        }

        private string _appDataTempFolder;
        public string AppDataTempFolder
        {
            get {
                if (CheckDirectory(AppDataFolder + "Temp\\", RequiredProperties.WorkFolder, ref _appDataTempFolder))
                    return _appDataTempFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataTempFolder)}\"");
            }
        }

        private string _appDataUserTempFolder;
        public string AppDataUserTempFolder
        {
            get {
                if (CheckDirectory(AppDataUserFolder + "Temp\\", RequiredProperties.ExecutingWindowsUser, ref _appDataUserTempFolder))
                    return _appDataUserTempFolder;

                throw new WorkingFolderGetFailed($"Could not get \"{nameof(AppDataUserTempFolder)}\"");
            }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Source of the logger and of the Sap and Windows settings that the path segments and
        /// required-property checks read. It is set once by the internal constructor, so instances
        /// are created only inside this assembly.
        /// </summary>
        private readonly Configuration _parent;

        /// <summary>
        /// Creates new WorkingFolder instance with parent Configurations instance.
        /// </summary>
        internal WorkingFolder(Configuration parent)
        {
            _parent = parent;
        }

        #endregion

        #region Methods (internal)

        /// <summary>
        /// Central gate for every path getter. It either throws or returns true, and it writes the
        /// accepted path into the caller's backing field through the ref parameter. reqProps is
        /// null only for the root, which skips the settings checks.
        /// </summary>
        internal bool CheckDirectory(string path, RequiredProperties? reqProps, ref string field)
        {
            // Work is done only on the first use of a field (still null) or when Recreate is set.
            // A cached field skips both the checks and the creation.
            if (Recreate || field == default)
            {
                _parent.Logger.Debug($"Checking directory {path.QuoteOrNull()}", 1, 1, true,
                    tags: new[] { "Directory", "Check" });

                if (reqProps != null)
                {
                    // Enum.GetValues includes WorkFolder (0), and HasFlag(0) is always true, so
                    // the WorkFolder case runs for any non-null reqProps.
                    foreach (Enum prop in Enum.GetValues(reqProps.Value.GetType()))
                    {
                        if (reqProps.Value.HasFlag(prop) && prop is RequiredProperties rprop)
                        {
                            switch (rprop)
                            {
                                case RequiredProperties.WorkFolder:
                                    // Reading WorkFolder here goes through its getter, which
                                    // throws WorkingFolderGetFailed when the root is unset and may
                                    // append a backslash.
                                    if (WorkFolder == null)
                                        throw RequiredPropertyNotFoundException.FromRequiredProperties(reqProps.Value);
                                    break;
                                case RequiredProperties.CompanyDb:
                                    if (_parent.Sap.CompanyDb == null)
                                        throw RequiredPropertyNotFoundException.FromRequiredProperties(reqProps.Value);
                                    break;
                                case RequiredProperties.UserName:
                                    if (_parent.Sap.UserName == null)
                                        throw RequiredPropertyNotFoundException.FromRequiredProperties(reqProps.Value);
                                    break;
                                case RequiredProperties.ExecutingWindowsUser:
                                    if (_parent.Windows.ExecutingWindowsUser == null)
                                        throw RequiredPropertyNotFoundException.FromRequiredProperties(reqProps.Value);
                                    break;
                                case RequiredProperties.UserGroup:
                                    // UserGroup fails only when the whole collection is null; an
                                    // empty collection passes.
                                    if (_parent.Sap.UserGroups == null)
                                        throw RequiredPropertyNotFoundException.FromRequiredProperties(reqProps.Value);
                                    break;
                            }
                        }
                    }
                }

                // Settings checks come before creation, so a missing setting is reported before
                // any folder is made.
                if (!CreateDirectory(path))
                { 
                    throw new WorkingFolderGetFailed("WorkingFolder " + path + " could not be created!");
                }
            }

            // With neither flag set, a cached field keeps its first path even if CompanyDb or
            // UserName change later. NoCache replaces it with the current path without re-running
            // the checks above.
            if (NoCache || Recreate || field == default)
            {
                field = path;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the folder exists or was created and a probe file could be written in
        /// it. Any failure is logged and returns false instead of throwing.
        /// </summary>
        internal bool CreateDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    // Directory.CreateDirectory also creates any missing intermediate folders.
                    Directory.CreateDirectory(path);
                }

                // A random number from 0 to 99999 goes into the probe file name, for example
                // "Access4711.QualaroWriteTest", which keeps it apart from other files in the
                // folder.
                var rnd = new Random().Next(0, 100000).ToString();
                // Creating the file proves write access. FileOptions.DeleteOnClose removes it when
                // the using block disposes the stream, so no probe is left behind on success.
                using (File.Create(Path.Combine(path, "Access" + rnd + ".QualaroWriteTest"), 1, FileOptions.DeleteOnClose))
                { }
            }
            catch (Exception ex)
            {
                _parent.Logger.Error("Error while creating directory " + path.QuoteOrNull(), ex,
                    tags: new[] { "Directory", "Create" });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes a setting value usable as one folder name by turning every invalid file name
        /// character into '$' plus its code in hexadecimal. text must not be null, since Replace is
        /// called on it directly.
        /// </summary>
        public string EscapeForPath(string text)
        {
            // '$' is escaped first as "$24", so a literal "$3A" in the input cannot be confused
            // with an escaped ':'. Escaping it after the loop would also rewrite the '$' signs the
            // loop introduces.
            var preInput = text.Replace("$", "$24");

            // Each invalid character is replaced in turn, for example "A/B:C" becomes "A$2FB$3AC".
            // The X2 format writes at least two uppercase hex digits.
            return Path.GetInvalidFileNameChars().Aggregate(
                preInput,
                (c, n) => c.Replace(n.ToString(), $"${(int)n:X2}")
            );
        }

        #endregion
    }
}
