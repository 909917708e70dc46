/*
 * Holds the ordered list of permitted values for one column and translates between its stored
 * strings and its client-side values by scanning that list. Lookups go through GetValue, which
 * returns ValidValue.Empty when nothing matches, and the conversion methods turn that result into
 * a failed Result. An empty list sets no limit, so the IsValid checks accept every value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link {

    /// <summary>
    /// The object represents all the valid values for a table's column.
    /// And basic utility extensions like reversing from database value representation to client value representation and vice-versa.
    /// </summary>
    public sealed class ValidValues : IEquatable<ValidValues> {
        public static readonly ValidValues None = new ValidValues();
        /// <summary>
        /// Maps "Y" to true and "N" to false; bool is not an enum, so these entries are not added
        /// to the enum conversion registry.
        /// </summary>
        public static readonly ValidValues YesNo = new ValidValues(new ValidValue("Y", "Yes", true), new ValidValue("N", "No", false));
        private readonly List<ValidValue> _validValues;

        internal ValidValues(params ValidValue[] values) : this(values.AsEnumerable()) {}
        internal ValidValues(IEnumerable<ValidValue> values) {
            _validValues = new List<ValidValue>(values);
        }

        public List<ValidValue> GetValues() {
            // Returns a copy, so callers cannot change the values held here.
            return new List<ValidValue>(_validValues);
        }

        public Result<string> GetDbValue(object value) {
            // The match is on the mapped value, so its type matters. With YesNo, GetDbValue(true)
            // yields "Y", but GetDbValue("Y") fails because true does not equal the string.
            var validValue = GetValue(v => v.MappedValue.Equals(value));
            return !validValue.Equals(ValidValue.Empty)
                ? Result.Wrap(validValue.DbValue)
                : Result.Fail<string>($"{value} is not a valid value", string.Empty);
        }

        public Result<object> GetMappedValue(string dbValue) {
            var validValue = GetValue(v => v.DbValue.Equals(dbValue));
            return !validValue.Equals(ValidValue.Empty)
                ? Result.Wrap(validValue.MappedValue)
                : Result.Fail<object>($"{dbValue} is not a valid value", null);
        }

        public ValidValue GetValue(Predicate<ValidValue> match) {
            var idx = _validValues.FindIndex(match);
            return idx >= 0
                ? _validValues[idx]
                : ValidValue.Empty;
        }

        public bool IsValid(object value) {
            // An empty list, as in None, makes the column unrestricted, so any value passes.
            return _validValues.Count == 0 || _validValues.Any(v => v.MappedValue.Equals(value));
        }

        public bool IsValidInDb(string dbValue) {
            return _validValues.Count == 0 || _validValues.Any(v => v.DbValue.Equals(dbValue));
        }

        public override bool Equals(object obj) {
            return ReferenceEquals(this, obj) || obj is ValidValues vv && Equals(vv);
        }
        public override int GetHashCode() {
            if (_validValues == null)
                return 0;
            unchecked {
                var hashCode = 17;
                foreach (var validValue in _validValues)
                    hashCode = hashCode * 31 + (validValue?.GetHashCode() ?? 0);
                return hashCode;
            }
        }

        public bool Equals(ValidValues other) {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return _validValues.SequenceEqual(other._validValues);
        }
    }
}
