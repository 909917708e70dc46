/*
 * Maps the @QUALARO_USERACCARCH table. An abstract class holds the table and column name
 * constants, and USERACCARCHRow exposes each column as a typed ValueColumn property. The
 * constructor binds all eight backing fields to their column metadata. UpdateColumnValues loads
 * those fields from a name-to-value dictionary, and GetColumnValues gathers them back into a new
 * dictionary. Code is the only primary key. The Code setter and SetPrimaryKeys copy the same value
 * into Name, and assigning Name directly throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Runtime.CompilerServices;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// The constants name the columns for the attributes below and for callers. The S_ entries are
    /// unprefixed columns (Code, Name), and the rest carry the U_ prefix.
    /// </summary>
    public abstract class USERACCARCH : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_USERACCARCH";

        public const string S_Code = "Code";
        public const string S_Name = "Name";

        public const string ArchivId = "U_ArchivId";
        public const string Date = "U_Date";
        public const string TenantId = "U_TenantId";
        public const string Time = "U_Time";
        public const string Type = "U_Type";
        public const string User = "U_User";
    }

    [Table(USERACCARCH.TableName, "QUALARO.DMS User.Acc.Arch", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class USERACCARCHRow : USERACCARCH, INoObject
    {
        ValueColumn<string> _s_Code;
        /// <summary>
        /// Setting Code also writes the same value into the Name column, so the two stay identical
        /// whenever Code is changed through this property. Code is the key column returned by
        /// GetPrimaryKeyColumns.
        /// </summary>
        [Column(USERACCARCH.S_Code, true, false, OdbcType.NVarChar, 50, false, null, description: "Code", weight: 0, unique: false)]
        public ValueColumn<string> S_Code { get => _s_Code; set { UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value); } }

        ValueColumn<string> _s_Name;
        /// <summary>
        /// Assigning Name throws InvalidOperationException, so Name changes only through the Code
        /// setter, SetPrimaryKeys or UpdateColumnValues. The column is marked unique, and since it
        /// copies Code, two rows with the same Code would also collide on Name.
        /// </summary>
        [Column(USERACCARCH.S_Name, false, false, OdbcType.NVarChar, 100, false, null, description: "Name", weight: 1, unique: true)]
        public ValueColumn<string> S_Name { get => _s_Name; set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\""); }

        ValueColumn<int> _archivId;
        [Column(USERACCARCH.ArchivId, false, true, OdbcType.Int, 4, false, null, description: "ArchivId", weight: 5, unique: false)]
        public ValueColumn<int> ArchivId { get => _archivId; set => UpdateColumn(ref _archivId, value); }

        ValueColumn<DateTime> _date;
        [Column(USERACCARCH.Date, false, true, OdbcType.DateTime, 16, false, null, description: "Date", weight: 2, unique: false)]
        public ValueColumn<DateTime> Date { get => _date; set => UpdateColumn(ref _date, value); }

        ValueColumn<string> _tenantId;
        [Column(USERACCARCH.TenantId, false, true, OdbcType.NVarChar, 254, false, null, description: "TenantId", weight: 7)]
        public ValueColumn<string> TenantId { get => _tenantId; set => UpdateColumn(ref _tenantId, value); }

        ValueColumn<short> _time;
        /// <summary>
        /// Time is held as a SmallInt (short), not as a DateTime, and is kept apart from the Date
        /// column.
        /// </summary>
        [Column(USERACCARCH.Time, false, true, OdbcType.SmallInt, 2, false, null, description: "Time", weight: 3, unique: false)]
        public ValueColumn<short> Time { get => _time; set => UpdateColumn(ref _time, value); }

        ValueColumn<int> _type;
        [Column(USERACCARCH.Type, false, true, OdbcType.Int, 4, false, null, description: "Type", weight: 6, unique: false)]
        public ValueColumn<int> Type { get => _type; set => UpdateColumn(ref _type, value); }

        ValueColumn<string> _user;
        [Column(USERACCARCH.User, false, true, OdbcType.NVarChar, 25, false, null, description: "User", weight: 4)]
        public ValueColumn<string> User { get => _user; set => UpdateColumn(ref _user, value); }


        /// <summary>
        /// Column metadata is looked up by property name through nameof, so each key must match a
        /// property that carries a Column attribute. If a key is missing, the dictionary indexer
        /// throws KeyNotFoundException and the row cannot be constructed.
        /// </summary>
        public USERACCARCHRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _archivId, columns[nameof(ArchivId)]);
            SetColumn(ref _date, columns[nameof(Date)]);
            SetColumn(ref _tenantId, columns[nameof(TenantId)]);
            SetColumn(ref _time, columns[nameof(Time)]);
            SetColumn(ref _type, columns[nameof(Type)]);
            SetColumn(ref _user, columns[nameof(User)]);
        }

        /// <summary>
        /// Refreshes each field from the values dictionary and passes valuesAreDbValues unchanged
        /// to every helper call. Name is loaded here as its own entry rather than copied from Code.
        /// A new column needs a line here, in the constructor and in GetColumnValues, or this
        /// method will not touch it.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _archivId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _tenantId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _type, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _user, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, with one helper call per field, in the same order
        /// as the constructor.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> retDict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _archivId, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _date, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _tenantId, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _time, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _type, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _user, retDict, valuesAreDbValues);
            return retDict;
        }

        public USERACCARCHRow Clone() => Clone<USERACCARCHRow>(this);
        /// <summary>
        /// The key is the Code column alone. This matches GetPrimaryKeyCount returning 1 and the
        /// single value that GetPrimaryKeys returns.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new string[] { USERACCARCH.S_Code };
        public override string[] GetPrimaryKeys() => new string[] { _s_Code.Value };
        /// <summary>
        /// Accepts exactly one key. A null array or any other count fails before the row is
        /// touched. The key is written to both Code and Name, which mirrors the Code setter. An
        /// exception from either write is returned as a failed Result instead of propagating.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _s_Code, (object)keys[0], false);
                UpdateColumn(ref _s_Name, (object)keys[0], false);
            }
            catch (Exception x)
            {
                return x.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
        /// <summary>
        /// Returns true because Name mirrors Code in this table, unlike USERSTAMPSRow, where the
        /// two are set separately.
        /// </summary>
        public bool UsesCodeAsName() => true;
    }
}
