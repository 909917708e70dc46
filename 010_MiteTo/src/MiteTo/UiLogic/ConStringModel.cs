/*
 * Holds one set of database connection settings as bindable properties and turns them into a
 * connection string. Every setter ignores a value equal to the stored one, otherwise stores it and
 * raises PropertyChanged with the property's own name. Clearing TypeMssql also clears Trusted, and
 * clearing TypeHana2 empties Tenant. CopyFrom pulls all values from another instance through these
 * same setters. GetConnectionString hands the current values to a ConnectionString and returns
 * what its GetValidConnectionString produces.
 */
using System.Runtime.CompilerServices;
using MiteTo.Annotations;

namespace MiteTo.UiLogic
{
    using System.ComponentModel;
    using QUALARO.DBMS.Database;
    using QUALARO.Globals.Utility;

    public class ConStringModel : INotifyPropertyChanged
    {
        #region fields
        
        /// <summary>
        /// Backing fields start as false or null until a setter runs; the three type flags are
        /// independent here, so more than one or none can be true at once.
        /// </summary>
        private bool _typeMssql;
        private bool _typeHana;
        private bool _typeHana2;
        private string _server;
        private string _tenant;
        private bool _trusted;
        private string _user;
        private string _password;
        private string _database;
        
        #endregion

        #region properties

        public bool TypeMssql
        {
            get
            {
                return _typeMssql;
            }
            set
            {
                // Equal values return before the assignment, so listeners get an event only on a
                // real change; for strings this is value equality, so null and empty still count
                // as different.
                if (value == _typeMssql)
                    {
                        return;
                }
                _typeMssql = value;
                OnPropertyChanged();
                // Turning MSSQL off forces Trusted to false through its setter, which raises a
                // second notification for Trusted when it was true.
                if (!_typeMssql)
                {
                    Trusted = false;
                }
            }
        }

        public bool TypeHana
        {
            get
            {
                return _typeHana;
            }
            set
            {
                if (value == _typeHana)
                    {
                        return;
                }
                _typeHana = value;
                OnPropertyChanged();
            }
        }

        public bool TypeHana2
        {
            get
            {
                return _typeHana2;
            }
            set
            {
                if (value == _typeHana2)
                    {
                        return;
                }
                _typeHana2 = value;
                OnPropertyChanged();
                // Turning TypeHana2 off empties Tenant through its setter, so a stale tenant is
                // not kept; setting it to true leaves Tenant unchanged.
                if (!_typeHana2)
                {
                    Tenant = string.Empty;
                }
            }
        }

        public string Server
        {
            get
            {
                return _server;
            }
            set
            {
                if (value == _server)
                    {
                        return;
                }
                _server = value;
                OnPropertyChanged();
            }
        }

        public string Tenant
        {
            get
            {
                return _tenant;
            }
            set
            {
                if (value == _tenant)
                    {
                        return;
                }
                _tenant = value;
                OnPropertyChanged();
            }
        }

        public bool Trusted
        {
            get
            {
                return _trusted;
            }
            set
            {
                if (value == _trusted)
                    {
                        return;
                    }
                _trusted = value;
                OnPropertyChanged();
            }
        }

        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                if (value == _user)
                    {
                        return;
                    }
                _user = value;
                OnPropertyChanged();
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (value == _password)
                    {
                        return;
                    }
                _password = value;
                OnPropertyChanged();
            }
        }

        public string Database
        {
            get
            {
                return _database;
            }
            set
            {
                if (value == _database)
                    {
                        return;
                    }
                _database = value;
                OnPropertyChanged();
            }
        }

        #endregion
        
        #region events

        public event PropertyChangedEventHandler PropertyChanged;
        
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the name of the calling property setter, and the
            // null-conditional call skips raising when nobody is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        
        #region public

        /// <summary>
        /// The type flags are copied before Tenant and Trusted on purpose: if other has TypeMssql
        /// false and Trusted true, the TypeMssql setter may first reset Trusted, and copying
        /// Trusted afterwards restores true. Properties whose value already matches raise no event,
        /// and a null other throws a NullReferenceException on the first read.
        /// </summary>
        public void CopyFrom(ConStringModel other)
        {
            this.TypeMssql = other.TypeMssql;
            this.TypeHana = other.TypeHana;
            this.TypeHana2 = other.TypeHana2;
            this.Server = other.Server;
            this.Tenant = other.Tenant;
            this.Trusted = other.Trusted;
            this.User = other.User;
            this.Password = other.Password;
            this.Database = other.Database;
        }

        public string GetConnectionString(string driverOverwrite = null)
        {
            // The constructor argument is the negation of TypeMssql, so it is true whenever the
            // MSSQL flag is off, whatever the two HANA flags say.
            var conString = new ConnectionString(!this.TypeMssql)
                                {
                                    Server = this.Server,
                                    Tenant = this.Tenant,
                                    IsTrusted = this.Trusted,
                                    User = this.User,
                                    Password = this.Password,
                                    Database = this.Database,
                                };
            // The driver is replaced only when Strings.IsNullOrWhiteSpace reports false for the
            // argument, so the default null keeps whatever driver ConnectionString sets up itself.
            if (!Strings.IsNullOrWhiteSpace(driverOverwrite))
            {
                conString.Driver = driverOverwrite;
            }
            // The final string comes from ConnectionString's own validation step rather than from
            // these properties directly.
            return conString.GetValidConnectionString();
        }
        #endregion
    }
}
