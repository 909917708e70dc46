/*
 * Describes one permitted database value of a column, with its display text and the client-side
 * value it maps to, and keeps a process-wide registry from enum types to (database value, enum
 * member) pairs. Each instance whose mapped value is an enum adds itself to that registry when it
 * is constructed. FromDb, ToDb and IsDefined read the registry to convert in either direction. The
 * static constructor makes the row definitions get built first, so lookups see the registered
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUALARO.DBMS.Link {
    public class ValidValue : IEquatable<ValidValue> {
        /// <summary>
        /// Its mapped value is null, so MappedValue becomes the empty string and nothing is
        /// registered; this matters because static fields initialise in textual order and the
        /// dictionary below does not exist yet when Empty is built.
        /// </summary>
        public static readonly ValidValue Empty = new ValidValue(string.Empty, string.Empty, null);
        /// <summary>
        /// Keyed by the concrete enum type; each list keeps pairs in construction order and keeps
        /// duplicates, so lookups return the first match registered.
        /// </summary>
        private static readonly Dictionary<Type, List<(string DbValue, Enum MappedValue)>> EnumConversionMapping = new Dictionary<Type, List<(string, Enum)>>();

        public string DbValue { get; }
        public string Description { get; }
        public object MappedValue { get; }

        static ValidValue() {
            // the enum conversion maps are filled by TableDefinitionBase's registration of the row classes: run it before any look-up
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TableDefinitionBase).TypeHandle);
        }

        /// <summary>
        /// Without a mapped value the database string itself becomes the mapped value. Registration
        /// runs last, after the properties it reads are set.
        /// </summary>
        internal ValidValue(string dbValue, string description, object mappedValue = null) {
            DbValue = dbValue;
            Description = description;
            MappedValue = mappedValue ?? dbValue;
            AddToEnumConversionMapping();
        }

        /// <summary>
        /// Converts a database value into a mapped Enum value
        /// </summary>
        /// <typeparam name="T">Enum Type to convert to</typeparam>
        /// <param name="dbValue">database value to convert to <see cref="T"/></param>
        /// <param name="fallback">value to return if value could not be converted</param>
        /// <returns>The Enum representation of the dbValue or the fallback value if Enumeration check was unsuccessful</returns>
        public static T FromDb<T>(string dbValue, T fallback = default(T)) where T : Enum {
            if (!EnumConversionMapping.TryGetValue(typeof(T), out var mapping))
                return fallback;

            // Example: if "R" was registered for a member Red of T, FromDb("R") returns Red, while
            // an unknown string, or an enum type with no registered values, returns fallback.
            var idx = mapping.FindIndex(m => Equals(m.DbValue, dbValue));
            return idx < 0
                ? fallback
                : (T) mapping[idx].MappedValue;
        }

        public static string ToDb<T>(T value, string fallback = null) where T : Enum {
            if (!EnumConversionMapping.TryGetValue(typeof(T), out var mapping))
                return fallback;

            // Boxed enum equality compares both type and numeric value, so the first pair
            // registered for this member supplies the string.
            var idx = mapping.FindIndex(m => Equals(m.MappedValue, value));
            return idx < 0
                ? fallback
                : mapping[idx].DbValue;
        }

        public static bool IsDefined<T>(string dbValue) where T : Enum {
            return EnumConversionMapping.TryGetValue(typeof(T), out var mapping)
                && mapping.Any(m => Equals(m.DbValue, dbValue));
        }

        public static bool IsDefined(Type type) {
            return EnumConversionMapping.ContainsKey(type);
        }

        public override bool Equals(object obj) {
            if (obj is null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != this.GetType())
                return false;
            return Equals((ValidValue) obj);
        }
        /// <summary>
        /// Uses the same three fields that Equals compares; unchecked lets the products wrap around
        /// instead of throwing.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                var hashCode = (DbValue != null ? DbValue.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (MappedValue != null ? MappedValue.GetHashCode() : 0);
                return hashCode;
            }
        }

        private void AddToEnumConversionMapping() {
            if (! (MappedValue is Enum enumValue))
                return;

            var type = enumValue.GetType();
            if (!EnumConversionMapping.TryGetValue(type, out var mapping)) {
                mapping = new List<(string DbValue, Enum MappedValue)>();
                EnumConversionMapping.Add(type, mapping);
            }
            mapping.Add((DbValue, enumValue));
        }

        public bool Equals(ValidValue other) {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return DbValue == other.DbValue && Description == other.Description && Equals(MappedValue, other.MappedValue);
        }
    }
}
