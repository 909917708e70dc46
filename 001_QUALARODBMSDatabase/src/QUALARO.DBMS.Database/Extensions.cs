/*
 * Extension helpers for building ODBC commands. They turn values into typed OdbcParameters, add
 * those to a parameter collection under unique names, pack a time of day into an HHMM short, and
 * start Query objects from SQL strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Database {
    public static class Extensions {
        public static void AddParamsWithName(this OdbcParameterCollection collection, params OdbcParameter[] parameters) {
            if (collection == null) throw new ArgumentNullException(nameof(collection), "Trying to add parameters to NULL");
            if (parameters.Length == 0) return;

            // The counter is shared across the loop, so generated names keep rising: parameters
            // named @a, @a and empty become @a, @P1 and @P2, and any @Pn already present is
            // skipped.
            var pIx = 1;
            foreach (var parameter in parameters) {
                var name = parameter.ParameterName;
                if (string.IsNullOrWhiteSpace(name) || collection.Contains(name)) {
                    do {
                        name = $"@P{pIx++}";
                    } while (collection.Contains(name));
                }
                // A new parameter is added in place of the given one, copying its type, size,
                // source column and value.
                collection.Add(new OdbcParameter(name, parameter.OdbcType, parameter.Size, parameter.SourceColumn) { Value = parameter.Value });
            }
        }

        public static short Time(this DateTime dateTime) {
            // Packs the time of day as HHMM, so 14:35 becomes 1435; seconds are dropped.
            return (short)(dateTime.Hour * 100 + dateTime.Minute);
        }

        public static DateTime AddTime(this DateTime date, short time) {
            // Reverses Time: 1435 gives 14:35:00 on the date's day, and an hour or minute part out
            // of range makes the DateTime constructor throw.
            return new DateTime(date.Year, date.Month, date.Day, time / 100, time % 100, 0);
        }

        public static T Get<T>(this OdbcDataReader reader, int ordinal) {
            return reader.GetFieldValue<T>(ordinal);
        }

        public static string GetMessage(this OdbcException exception) {
            return Database.GetOdbcErrorDescription(exception);
        }

        #region String related extensions
        public static Query AddParams(this string  query, params object[] values) {
            return new Query(query).AddParams(values);
        }

        public static Query AddParams(this string  query, params string[] values) {
            return new Query(query).AddParams(values);
        }

        public static Query AddParams<T>(this string  query, IEnumerable<T> values) {
            return new Query(query).AddParams(values);
        }
        #endregion

        #region Conversion extensions
        public static OdbcParameter ToOdbc(this int value) {
            return value.ToOdbc(OdbcType.Int);
        }

        public static OdbcParameter ToOdbc(this byte[] value) {
            return value.ToOdbc(OdbcType.VarBinary);
        }

        public static OdbcParameter ToOdbc(this string value, bool nText = false) {
            return value.ToOdbc(nText ? OdbcType.NText : OdbcType.NVarChar);
        }

        public static OdbcParameter ToOdbc(this DateTime value, bool time = false) {
            // With time set, only the HHMM short from Time is sent, as SmallInt.
            if (time) return value.Time().ToOdbc(OdbcType.SmallInt);
            return value.ToOdbc(OdbcType.DateTime);
        }

        public static OdbcParameter ToOdbc(this bool value, bool asInt = false) {
            if (asInt) return (value ? 1 : 0).ToOdbc(OdbcType.TinyInt);
            // By default a bool is stored as the text Y or N; asInt stores 1 or 0 as TinyInt.
            return (value ? "Y" : "N").ToOdbc(OdbcType.NVarChar);
        }

        public static OdbcParameter ToOdbc<T>(this T value, OdbcType type) {
            // A null reference gets the name @DBNull and the value DBNull.Value. Any other value
            // is named from its hash code in hex, so 255 gives @FF, and equal values share a name
            // that AddParamsWithName then renames.
            if (!typeof(T).IsValueType && value == null) {
                return new OdbcParameter("@DBNull", type) { Value = DBNull.Value };
            }

            return new OdbcParameter($"@{value?.GetHashCode():X}", type) { Value = value };
        }
        #endregion
    }
}
