using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;

using QUALARO.Logging;

namespace QUALARO.Globals.Configuration
{
    /// <summary>
    /// Settings reader for key/value pair (like App.config, AppSettings).
    /// </summary>
    public abstract class KeyValueSettings
    {
        #region Internal

        /// <summary><para>
        /// Reads the values of properties with a given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para><para>
        /// Looks up the string representation of a key for each public property in the instance of deriving class, if they are set asigns the , if they do not exists then sets the value from a dictionary with given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para></summary>
        /// <param name="settings">Key/value settings-source which should be read</param>
        protected void Read(NameValueCollection settings, Logger logger)
        {
            if (logger == null)
                logger = Logger.Void;

            // A null source only logs a warning, and no property changes.
            if (settings == null)
            {
                logger.Warning($"Settings is null");
                return;
            }

            // NameValueCollection returns null for a missing key, which leaves that property
            // unchanged.
            ApplySettings(name => settings[name], logger);
        }

        /// <summary><para>
        /// Reads the values of properties with a given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para><para>
        /// Looks up the string representation of a key for each public property in the instance of deriving class, if they are set asigns the , if they do not exists then sets the value from a dictionary with given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para>
        /// </summary>
        /// <param name="settings">Key/value settings-source (like a Dictionary<string, string>) which should be read</param>
        protected void Read(IDictionary<string, string> settings, Logger logger)
        {
            if (logger == null)
                logger = Logger.Void;

            if (settings == null)
            {
                logger.Warning($"Settings is null");
                return;
            }

            // A missing key maps to null, so the property keeps its current value.
            ApplySettings(name => settings.ContainsKey(name) ? settings[name] : default, logger);
        }

        /// <summary><para>
        /// Reads the values of properties with a given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para><para>
        /// Looks up the string representation of a key for each public property in the instance of deriving class, if they are set asigns the , if they do not exists then sets the value from a dictionary with given logger instance or if logger is null logs to <see cref="Logger.Void"/>.
        /// </para>
        /// </summary>
        /// <param name="settings">Key/value settings-source (like a Dictionary<string, string>) which should be read</param>
        protected void Read(Func<string, string> settings, Logger logger)
        {
            if (logger == null)
                logger = Logger.Void;

            if (settings == null)
            {
                logger.Warning($"Settings is null");
                return;
            }

            // The function should return null for a missing key. An exception it throws is logged,
            // and only that property is skipped.
            ApplySettings(settings, logger);
        }

        /// <summary>
        /// Sets each public instance property from the source. The key is the NameAttribute name,
        /// or the property name when there is no attribute or its name is null. Enums parse
        /// case-insensitively. Other types go through Convert.ChangeType, which uses the current
        /// culture, so "1.5" may fail or differ where the decimal separator is a comma.
        /// </summary>
        private void ApplySettings(Func<string, string> settings, Logger logger)
        {
            var type = GetType();

            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var key = (property.GetCustomAttribute(typeof(NameAttribute)) as NameAttribute)?.Name ?? property.Name;

                string value;

                try
                {
                    value = settings(key);
                }
                catch (Exception ex)
                {
                    logger.Error($"Exception while reading setting from {property.Name} with name {key.QuoteOrNull()} in {type}", ex);
                    continue;
                }

                if (value != null)
                {
                    try
                    {
                        var result = property.PropertyType.IsEnum ?
                            Enum.Parse(property.PropertyType, value, true) :
                            Convert.ChangeType(value, property.PropertyType);

                        // result is an object, so default is null here. A parsed 0 or false is
                        // boxed and is still assigned.
                        if (result == default)
                        {
                            continue;
                        }

                        // A property without a public setter throws here and is logged like a
                        // parse error.
                        property.SetValue(this, result);
                    }
                    catch (Exception ex)
                    {
                        logger.Error($"Exception while setting property {property.Name} to {value.QuoteOrNull()} in {type}", ex);
                    }
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Deriving types can't be instantiated, but set their own properties by parsed values.
        /// </summary>
        protected KeyValueSettings()
        {
        }

        #endregion

        #region Nested types

        /// <summary>
        /// The name attribute specifies the name which is seached by the Read methods of derived instances.
        /// </summary>
        protected class NameAttribute : Attribute
        {
            #region Properties

            /// <summary>
            /// The name which specifies the name which is seached by the Read methods of derived instances.
            /// </summary>
            public string Name { get; }

            #endregion

            #region Constructor

            public NameAttribute(string name)
            {
                Name = name;
            }

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Key/value pair settings reader for AppSettings.
    /// </summary>
    public abstract class AppSettings
    {
        #region Internal

        /// <summary>
        /// Looks up the string representation of a key for each public property in the instance of deriving class and sets the parsed value if the key exists.
        /// </summary>
        /// <param name="appSettings">Key/value settings-source which should be read</param>
        internal void SetValues(NameValueCollection appSettings, Logger logger)
        {
            // appSettings and logger must not be null. Unlike KeyValueSettings, enum names are
            // matched case-sensitively and the attribute lookup uses inherit: false. NameAttribute
            // here is this class's own nested type, not KeyValueSettings.NameAttribute.
            foreach (var property in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var nameAttribute = property.GetCustomAttributes(typeof(NameAttribute), false).FirstOrDefault() as NameAttribute;
                var value = appSettings[nameAttribute?.Name ?? property.Name];

                if (value != null)
                {
                    try
                    {
                        var result = property.PropertyType.IsEnum ?
                            Enum.Parse(property.PropertyType, value) :
                            Convert.ChangeType(value, property.PropertyType);

                        if (result == null)
                        {
                            continue;
                        }

                        property.SetValue(this, result);
                    }
                    catch (Exception ex)
                    {
                        logger.Error($"Exception while setting property {property.Name} to \"{value}\"", ex,
                            tags: new[] { "AppSettings", "Startup" });
                    }
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Deriving types can't be instantiated, but set their own properties by parsed values.
        /// </summary>
        protected AppSettings()
        {
        }

        #endregion

        #region Nested types

        /// <summary>
        /// The name attribute specifies the name which is seached in derived instances <see cref="SetValues(NameValueCollection, Logger)"/> method.
        /// </summary>
        protected class NameAttribute : Attribute
        {
            #region Properties

            /// <summary>
            /// The name which specifies the name which is seached in derived instances <see cref="SetValues(NameValueCollection, Logger)"/> method.
            /// </summary>
            public string Name { get; }

            #endregion

            #region Constructor

            public NameAttribute(string name)
            {
                Name = name;
            }

            #endregion
        }

        #endregion
    }
}
