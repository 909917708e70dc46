/*
 * Maps one row of "@QUALARO_ADRPRFSTFRG", which ties a profile setting code to freight and freight
 * item codes. The abstract type carries the table and column name constants. The row type wraps
 * each column in a ValueColumn that is bound to its metadata when the object is built.
 * UpdateColumnValues fills those fields from a dictionary, and GetColumnValues copies them into a
 * new one, both in declaration order. The key is the Code column, and Name is copied from Code
 * whenever Code is written.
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
    public abstract class ADRPRFSTFRG : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPRFSTFRG";

        /// <summary>
        /// Properties in the row class have these same identifiers and hide them, which is why
        /// messages there qualify them as ADRPRFSTFRG.S_Name and ADRPRFSTFRG.S_Code.
        /// </summary>
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AdrProfSetCode = "U_AdrProfSetCode";
        public const string SapFreight = "U_SapFreight";
        public const string SapFreightItem = "U_SapFreightItem";
    }

    [Table(TableName, "QUALARO.DMS ADR Prof. Set. Frght.", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPRFSTFRGRow : ADRPRFSTFRG, INoObject
    {
        private ValueColumn<string> _s_Code;
        [QUALARO.DBMS.Link.Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Name is updated with the same value as Code, because its own setter refuses
                // every assignment.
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
                // The exception names both columns so the caller can see that Name can only change
                // through Code.
                throw new InvalidOperationException($"Cannot set explicit value for column \"{ADRPRFSTFRG.S_Name}\", it must be identical to \"{ADRPRFSTFRG.S_Code}\"");
            }
        }

        private ValueColumn<string> _adrProfSetCode;
        [QUALARO.DBMS.Link.Column("U_AdrProfSetCode", false, true, OdbcType.NVarChar, 50, false, null, "Adr Profile Setting Code", "0;0;50", 2)]
        public ValueColumn<string> AdrProfSetCode
        {
            get => _adrProfSetCode;
            set
            {
                UpdateColumn(ref _adrProfSetCode, value);
            }
        }

        private ValueColumn<string> _sapFreight;
        /// <summary>
        /// The attribute number here is 4 and SapFreightItem's is 3, the reverse of their
        /// declaration order. The field lists in the constructor and the value methods follow
        /// declaration order.
        /// </summary>
        [QUALARO.DBMS.Link.Column("U_SapFreight", false, true, OdbcType.NVarChar, 50, false, null, "Sap Freight", "0;0;50", 4)]
        public ValueColumn<string> SapFreight
        {
            get => _sapFreight;
            set
            {
                UpdateColumn(ref _sapFreight, value);
            }
        }

        private ValueColumn<string> _sapFreightItem;
        [QUALARO.DBMS.Link.Column("U_SapFreightItem", false, true, OdbcType.NVarChar, 50, false, null, "Sap Freight Item", "0;0;50", 3)]
        public ValueColumn<string> SapFreightItem
        {
            get => _sapFreightItem;
            set
            {
                UpdateColumn(ref _sapFreightItem, value);
            }
        }


        public ADRPRFSTFRGRow()
            : base()
        {
            // Each field is bound by looking up its property name. A missing entry throws
            // KeyNotFoundException from the dictionary indexer, so the row cannot be created
            // half-bound.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
            SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
            SetColumn(ref this._adrProfSetCode, columns[nameof(AdrProfSetCode)]);
            SetColumn(ref this._sapFreight, columns[nameof(SapFreight)]);
            SetColumn(ref this._sapFreightItem, columns[nameof(SapFreightItem)]);
        }

        /// <summary>
        /// The five fields are loaded in declaration order. A new column needs a matching line
        /// here, in the constructor and in GetColumnValues.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._adrProfSetCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._sapFreight, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._sapFreightItem, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is created on every call, so changes the caller makes to it do not
            // affect other calls.
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref this._s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._adrProfSetCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._sapFreight, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._sapFreightItem, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// With new, this method replaces the base Clone for callers holding an ADRPRFSTFRGRow and
        /// returns that type directly.
        /// </summary>
        new public ADRPRFSTFRGRow Clone() => Clone<ADRPRFSTFRGRow>(this);


        #region TableDefinition implementation
        public override string[] GetPrimaryKeyColumns() => new[] { ADRPRFSTFRG.S_Code };

        /// <summary>
        /// Returns a single-element array with the Code value, matching the one column named by
        /// GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { this._s_Code.Value };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Anything other than exactly one key fails early. For example, passing no arguments
            // or null returns "Invalid set of keys".
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // For a call with "F1", Code and Name both become "F1". The third argument false
                // sets this path apart from the property setter, and any exception from either
                // update is returned as a failed Result instead of being thrown.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// The value 1 is kept in step with the single-key check in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// Returns true without condition, since Name is only ever written with the Code value.
        /// </summary>
        public bool UsesCodeAsName() => true;
        #endregion
    }
}
