using System;

using QUALARO.Logging;

namespace QUALARO.Globals.Configuration
{

    /// <summary>
    /// Configurations with minimum set of config properties.
    /// Configurations are stored seperately. This library is still required to contain some basics.
    /// </summary>
    public class Configuration
    {
        #region Properties

        /// <summary>
        /// Application logger
        /// </summary>
        public Logger Logger { get; private set; }

        /// <summary>
        /// SAP configurations
        /// </summary>
        public Sap Sap { get; }

        /// <summary>
        /// Windows configurations
        /// </summary>
        public Windows Windows { get; }

        /// <summary>
        /// WorkingFolder configurations
        /// </summary>
        public WorkingFolder WorkingFolder { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/>.
        /// </summary>
        public Configuration() : this(new Logger.MessageBufferLogger())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/>.
        /// </summary>
        /// <param name="logger">An logger (logging interface)</param>
        public Configuration(Logger logger)
        {
            // Logger is assigned before the child sections are built, since each receives this and
            // WorkingFolder logs through its parent's Logger.
            Logger = logger;
            Sap = new Sap(this);
            Windows = new Windows(this);
            WorkingFolder = new WorkingFolder(this);
        }

        #endregion
    }

    /// <inheritdoc />
    public class Configuration<T> : Configuration
        where T : AppSettings, new()
    {
        #region Properties

        /// <summary>
        /// General AppSettings configurations
        /// </summary>
        public T AppSettings { get; }

        #endregion

        #region Constructor

        /// <inheritdoc />
        public Configuration() : this(System.Configuration.ConfigurationManager.AppSettings)
        {
        }

        /// <inheritdoc />
        public Configuration(System.Collections.Specialized.NameValueCollection appSettings) : 
            this(appSettings, new Logger.MessageBufferLogger())
        {
        }

        /// <inheritdoc />
        public Configuration(System.Collections.Specialized.NameValueCollection appSettings, Logger logger) : base(logger)
        {
            // The base constructor has already set Logger, so it is available to SetValues here.
            // The new() constraint guarantees T can be created without arguments.
            AppSettings = new T();
            AppSettings.SetValues(appSettings, Logger);
        }

        #endregion
    }

    /// <summary>
    /// This exception is thrown when a required config is missing.
    /// </summary>
    public class RequiredPropertyNotFoundException : Exception
    {
        #region Constructor

        /// <inheritdoc/>
        public RequiredPropertyNotFoundException(string message) : base(message)
        {
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// Creates a new RequiredPropertyNotFoundException based on required "RequiredProperties" configurations.
        /// </summary>
        public static RequiredPropertyNotFoundException FromRequiredProperties(RequiredProperties rp)
        {
            var strings = new System.Collections.Generic.List<string>();

            // Enum.GetValues returns members sorted by value, so names come out in the order
            // WorkFolder, CompanyDb, UserName, UserGroup, ExecutingWindowsUser.
            foreach (Enum val in Enum.GetValues(rp.GetType()))
            {
                // WorkFolder is 0, and HasFlag with a zero member is always true, so WorkFolder is
                // always listed. Example: CompanyDb | UserGroup gives
                // "WorkFolder|CompanyDb|UserGroup".
                if (rp.HasFlag(val))
                {
                    strings.Add(val.ToString());
                }
            }

            // The message lists every requested flag, not only the one found missing.
            return new RequiredPropertyNotFoundException("The following configurations are required: " + string.Join("|", strings));
        }

        #endregion
    }
}
