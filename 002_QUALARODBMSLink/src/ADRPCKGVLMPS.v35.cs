/*
 * Maps one row of the "@QUALARO_ADRPCKGVLMPS" table onto typed fields. The abstract class holds
 * the table and column name strings, and the row class holds one ValueColumn per column, described
 * by its Column attribute. The constructor binds each field to the column metadata found under its
 * property name. UpdateColumnValues then fills the fields from a dictionary, and GetColumnValues
 * reads them back out. The key is the single Code column, and every write to Code also writes
 * Name, so the two always match.
 */
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System;
using static System.Environment;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADRPCKGVLMPS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPCKGVLMPS";

        public const string S_Code = "Code";
        public const string S_Name = "Name";
        /// <summary>
        /// "U_Name" is a user column separate from the system "Name" column held by S_Name, so Name
        /// and S_Name are not interchangeable.
        /// </summary>
        public const string Name = "U_Name";
        public const string PackageCode = "U_PackageCode";
        public const string Value = "U_Value";
    }

    [Table(TableName, "QUALARO.DMS Package Value Maps", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPCKGVLMPSRow : ADRPCKGVLMPS, INoObject
    {
        private ValueColumn<string> _s_Code;
        [QUALARO.DBMS.Link.Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            // Name has no setter of its own, so writing Code here is also what keeps Name equal to
            // it.
            set
            {
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        private ValueColumn<string> _s_Name;
        [QUALARO.DBMS.Link.Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set
            {
                // Inside this class the bare name S_Name means the property, which hides the
                // inherited constant, so the message has to qualify it with the base type to get
                // the column string.
                throw new InvalidOperationException($"Cannot set explicit value for column \"{ADRPCKGVLMPS.S_Name}\", it must be identical to \"{ADRPCKGVLMPS.S_Code}\"");
            }
        }

        private ValueColumn<string> _name;
        [QUALARO.DBMS.Link.Column("U_Name", false, true, OdbcType.NVarChar, 100, false, null, "Name", "0;0;100", 2)]
        public ValueColumn<string> Name
        {
            get => _name;
            set
            {
                UpdateColumn(ref _name, value);
            }
        }

        private ValueColumn<string> _packageCode;
        [QUALARO.DBMS.Link.Column("U_PackageCode", false, true, OdbcType.NVarChar, 50, false, null, "PackageCode", "0;0;50", 3)]
        public ValueColumn<string> PackageCode
        {
            get => _packageCode;
            set
            {
                UpdateColumn(ref _packageCode, value);
            }
        }

        private ValueColumn<string> _value;
        [QUALARO.DBMS.Link.Column("U_Value", false, true, OdbcType.NVarChar, 100, false, null, "Value", "0;0;100", 4)]
        public ValueColumn<string> Value
        {
            get => _value;
            set
            {
                UpdateColumn(ref _value, value);
            }
        }


        public ADRPCKGVLMPSRow()
            : base()
        {
            // The lookups use nameof, so they follow property renames, but a property with no
            // entry in the dictionary makes the indexer throw KeyNotFoundException as soon as the
            // row is created.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
            SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
            SetColumn(ref this._name, columns[nameof(Name)]);
            SetColumn(ref this._packageCode, columns[nameof(PackageCode)]);
            SetColumn(ref this._value, columns[nameof(Value)]);
        }

        /// <summary>
        /// Loads the same five fields the constructor binds. A column added to this class must also
        /// be added here and in GetColumnValues, or it will never be read or written.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._packageCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._value, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, with the fields added in the same order as
            // in UpdateColumnValues.
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref this._s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._packageCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._value, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// The new modifier hides the base Clone so callers get an ADRPCKGVLMPSRow back without a
        /// cast.
        /// </summary>
        new public ADRPCKGVLMPSRow Clone() => Clone<ADRPCKGVLMPSRow>(this);


        #region TableDefinition implementation
        public override string[] GetPrimaryKeyColumns() => new[] { ADRPCKGVLMPS.S_Code };

        /// <summary>
        /// Returns a one-element array holding the current Code value, which agrees with
        /// GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { this._s_Code.Value };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. For example, SetPrimaryKeys("A1") sets both Code and
            // Name to "A1", while null, an empty call or two keys return a failed Result before
            // any column is touched.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // Unlike the S_Code setter, these calls pass false as a third argument. An
                // exception from either call comes back as a failed Result instead of being
                // thrown.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// Returns true unconditionally, because in this row Name is only ever written together
        /// with Code.
        /// </summary>
        public bool UsesCodeAsName() => true;
        #endregion
    }
}
