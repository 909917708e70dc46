/*
 * Holds Windows-related settings of a parent Configuration. The executing user name is normalized
 * and logged through the parent's Logger, as in the other settings classes. The app data folder is
 * worked out again on each read and checked through the parent's WorkingFolder. A helper turns the
 * current Windows identity name into a "user.domain" form.
 */
using System.IO;
using System.Security.Principal;

using QUALARO.Logging;

namespace QUALARO.Globals.Configuration
{
    /// <summary>
    /// Configurations related to Windows.
    /// </summary>
    public class Windows
    {
        #region Properties (public)

        private string _executingWindowsUser;
        /// <summary>
        /// The current executing windows user account
        /// </summary>
        public string ExecutingWindowsUser
        {
            get { return _executingWindowsUser; }
            set
            {
                // Empty or whitespace-only input is stored as null and logged as a reset.
                _executingWindowsUser = string.IsNullOrWhiteSpace(value) ? null : value;

                _parent.Logger.Debug(_executingWindowsUser == null
                    ? $"Reset ExecutingWindowsUser: Value was {value.QuoteOrNull()}"
                    : $"Set ExecutingWindowsUser to \"{_executingWindowsUser}\"",
                    tags: new string[] { nameof(ExecutingWindowsUser) });
            }
        }

        private string _windowsUserAppDataFolder;
        /// <summary>
        /// The local application data folder of the current windows user
        /// </summary>
        public string WindowsUserAppDataFolder
        {
            get
            {
                // The path is rebuilt on every read, from the user's LocalApplicationData folder
                // plus a fixed subfolder.
                var path = Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                    "Example Vendor");

                // CheckDirectory gets the field by ref and can set it; a false result throws
                // WorkingFolderGetFailed, so no unchecked value is returned.
                if (!_parent.WorkingFolder.CheckDirectory(
                    path, default, ref _windowsUserAppDataFolder))
                    throw new WorkingFolderGetFailed($"Could not get \"{nameof(WindowsUserAppDataFolder)}\"");

                return _windowsUserAppDataFolder;
            }
        }

        #endregion

        #region Constructor

        private readonly Configuration _parent;

        /// <summary>
        /// Creates new Windows instance with parent Configurations instance.
        /// </summary>
        internal Windows(Configuration parent)
        {
            _parent = parent;
        }

        #endregion

        #region Methods (public)

        /// <summary>
        /// Get the current windows executing user.
        /// </summary>
        public string GetCurrentExecutingUser()
        {
            var userName = WindowsIdentity.GetCurrent().Name;
            var slashIndex = userName.IndexOf('\\');
            // Swaps the two parts: "CORP\jdoe" gives slashIndex 4 and returns "jdoe.CORP". Without
            // a backslash, slashIndex is -1 and Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            return $"{userName.Substring(slashIndex + 1)}.{userName.Substring(0, slashIndex)}";
        }

        #endregion
    }
}
