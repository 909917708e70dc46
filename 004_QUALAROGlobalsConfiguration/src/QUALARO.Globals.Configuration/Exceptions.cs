using System;

namespace QUALARO.Globals.Configuration
{
    /// <summary>
    /// This exception is thrown when getting a working folder path fails.
    /// </summary>
    public class WorkingFolderGetFailed : Exception
    {
        /// <summary>
        /// Thrown by WorkingFolder getters when a folder path cannot be resolved or created.
        /// </summary>
        public WorkingFolderGetFailed(string message) : base(message)
        {
        }
    }
}
