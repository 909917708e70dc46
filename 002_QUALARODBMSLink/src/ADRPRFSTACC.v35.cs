/*
 * Maps one row of "@QUALARO_ADRPRFSTACC", which pairs an account code and its description with a
 * profile setting code. The abstract class supplies the table and column name strings, and the row
 * class wraps each column in a ValueColumn field tagged with a Column attribute. Construction
 * binds each field to its metadata by property name. After that, UpdateColumnValues and
 * GetColumnValues move the five fields in and out of dictionaries in one fixed order. Code is the
 * only key, and Name is always written with it.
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
    public abstract class ADRPRFSTACC : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPRFSTACC";

        /// <summary>
        /// The row class declares properties with these same names, which hide the constants, so
        /// the class refers to them through ADRPRFSTACC.
        /// </summary>
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AcctCode = "U_AcctCode";
        public const string AcctDscription = "U_AcctDscription";
        public const string AdrProfSetCode = "U_AdrProfSetCode";
    }

    [Table(TableName, "QUALARO.DMS ADR Prof. Set. Accts.", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPRFSTACCRow : ADRPRFSTACC, INoObject
    {
        private ValueColumn<string> _s_Code;
        [QUALARO.DBMS.Link.Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Both columns get the same value. Because Name cannot be set directly, this is
                // how it tracks Code outside of loading and SetPrimaryKeys.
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
                // Always throws, so assigning Name on its own is a runtime error, not a silent
                // mismatch with Code.
                throw new InvalidOperationException($"Cannot set explicit value for column \"{ADRPRFSTACC.S_Name}\", it must be identical to \"{ADRPRFSTACC.S_Code}\"");
            }
        }

        private ValueColumn<string> _acctCode;
        [QUALARO.DBMS.Link.Column("U_AcctCode", false, true, OdbcType.NVarChar, 50, false, null, "G/L Account code", "0;0;50", 3)]
        public ValueColumn<string> AcctCode
        {
            get => _acctCode;
            set
            {
                UpdateColumn(ref _acctCode, value);
            }
        }

        private ValueColumn<string> _acctDscription;
        [QUALARO.DBMS.Link.Column("U_AcctDscription", false, true, OdbcType.NVarChar, 100, false, null, "G/L Account Custom description", "0;0;100", 4)]
        public ValueColumn<string> AcctDscription
        {
            get => _acctDscription;
            set
            {
                UpdateColumn(ref _acctDscription, value);
            }
        }

        private ValueColumn<string> _adrProfSetCode;
        /// <summary>
        /// The trailing attribute number is 2 here although this property is declared after the
        /// ones numbered 3 and 4. The constructor and both value methods list fields in declaration
        /// order, not by that number.
        /// </summary>
        [QUALARO.DBMS.Link.Column("U_AdrProfSetCode", false, true, OdbcType.NVarChar, 50, false, null, "Adr Profile Setting Code", "0;0;50", 2)]
        public ValueColumn<string> AdrProfSetCode
        {
            get => _adrProfSetCode;
            set
            {
                UpdateColumn(ref _adrProfSetCode, value);
            }
        }


        public ADRPRFSTACCRow()
            : base()
        {
            // The dictionary is keyed by property name. A name missing from it makes the indexer
            // throw KeyNotFoundException while the object is being constructed.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
            SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
            SetColumn(ref this._acctCode, columns[nameof(AcctCode)]);
            SetColumn(ref this._acctDscription, columns[nameof(AcctDscription)]);
            SetColumn(ref this._adrProfSetCode, columns[nameof(AdrProfSetCode)]);
        }

        /// <summary>
        /// The same field list appears in the constructor and in GetColumnValues, and all three
        /// must change together when a column is added or removed.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._acctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._acctDscription, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._adrProfSetCode, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // Each call returns a new dictionary that covers all five fields, including Name,
            // which always equals Code.
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref this._s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._acctCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._acctDscription, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._adrProfSetCode, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Hides the inherited Clone with one that returns the concrete row type.
        /// </summary>
        new public ADRPRFSTACCRow Clone() => Clone<ADRPRFSTACCRow>(this);


        #region TableDefinition implementation
        public override string[] GetPrimaryKeyColumns() => new[] { ADRPRFSTACC.S_Code };

        /// <summary>
        /// The result has exactly one element, the Code value, which matches GetPrimaryKeyColumns
        /// and GetPrimaryKeyCount.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { this._s_Code.Value };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A call such as SetPrimaryKeys("X", "Y") returns "Invalid set of keys" and leaves the
            // row unchanged. Only a single key gets past this check.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                // Code and Name both receive keys[0], which keeps the rule the S_Code setter
                // enforces. An exception from either update is returned as a failed Result with
                // the message "Unable to set all keys".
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
        /// The value 1 agrees with the length check in SetPrimaryKeys and the one-element key
        /// arrays.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// Returns true in every case, since Name only ever receives the Code value.
        /// </summary>
        public bool UsesCodeAsName() => true;
        #endregion
    }
}
