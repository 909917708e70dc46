/*
 * Holds the SAP settings of a parent Configuration: company database, user name and a map of user
 * groups. Each setter stores the value and then writes a debug entry through the parent's Logger,
 * tagged with the property's name. The string properties turn blank input into null, so their
 * getters return either null or non-blank text. The parent is given at construction and is used by
 * every setter.
 */
using System.Collections.Generic;

using QUALARO.Logging;

namespace QUALARO.Globals.Configuration
{
    /// <summary>
    /// Configurations related to SAP server configuration.
    /// </summary>
    public class Sap
    {
        #region Properties (public)

        private string _companyDb;
        /// <summary>
        /// SAP company database reference
        /// </summary>
        public string CompanyDb
        {
            get { return _companyDb; }
            set
            {
                // Empty or whitespace-only input is stored as null, so "  " becomes null and is
                // logged as a reset.
                _companyDb = string.IsNullOrWhiteSpace(value) ? null : value;

                // The message is chosen by the stored value, not the input, so blank input is
                // reported as a reset.
                _parent.Logger.Debug(_companyDb == null
                    ? $"Reset CompanyDb: Value was {value.QuoteOrNull()}"
                    : $"Set CompanyDb to \"{_companyDb}\"",
                    tags: new string[] { nameof(CompanyDb) });
            }
        }

        private string _userName;
        /// <summary>
        /// SAP user name reference
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = string.IsNullOrWhiteSpace(value) ? null : value;

                _parent.Logger.Debug(_userName == null
                    ? $"Reset UserName: Value was {value.QuoteOrNull()}"
                    : $"Set UserName to \"{_userName}\"",
                    tags: new string[] { nameof(UserName) });
            }
        }

        private Dictionary<int, string> _userGroups;
        /// <summary>
        /// SAP user group name reference
        /// </summary>
        public Dictionary<int, string> UserGroups
        {
            get { return _userGroups; }
            set
            {
                // Unlike the string properties, nothing is normalized: an empty dictionary is kept
                // and logged as set, and only null counts as a reset.
                _userGroups = value;

                // string.Join over the dictionary writes each entry as "[key, value]", for example
                // "[1, Admins],[2, Users]".
                _parent.Logger.Debug(_userGroups == null
                    ? $"Reset UserGroups: Value was {(value == null ? "null" : string.Join(",", value))}"
                    : $"Set UserGroups to \"{string.Join(",", _userGroups)}\"",
                    tags: new string[] { nameof(UserGroups) });
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Used only for its Logger; with a null parent, every setter throws
        /// NullReferenceException.
        /// </summary>
        private readonly Configuration _parent;

        /// <summary>
        /// Creates new Sap instance with parent Configurations instance.
        /// </summary>
        internal Sap(Configuration configuration)
        {
            _parent = configuration;
        }

        #endregion
    }
}
