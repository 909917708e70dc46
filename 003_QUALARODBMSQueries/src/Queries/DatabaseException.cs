namespace QUALARO.DBMS.Queries
{
    using System;
    using System.Runtime.CompilerServices;
    using Logging;

    /// <summary>
    /// Exceptions raised by the Database class.
    /// </summary>
    /// <seealso cref="Logging.QualaroException" />
    public class DatabaseException : QualaroException
    {
        #region METHODS

        internal DatabaseException(string message, ErrorCodes errorCode, Exception innerException) : base(message, (int)errorCode, innerException)
        { }

        #region STATICS

        /// <summary>
        /// Defines the errors that may occur in this module.
        /// </summary>
        public enum ErrorCodes
        {
            /// <summary>
            /// A <see cref="Database"/> object,
            /// or a <see cref="ComponentDatabase"/> object,
            /// is in a state of unknown origins.
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// The database connection operation failed.
            /// </summary>
            Connection = 1000,

            /// <summary>
            /// The SAP connection operation failed.
            /// </summary>
            SapConnection = 1100,

            /// <summary>
            /// The QUALARO connection operation failed.
            /// </summary>
            QualaroConnection = 1200
        }

        #endregion
        #endregion
    }
}
