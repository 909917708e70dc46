/*
 * Maps one row of the confirmation-level table onto six typed ValueColumn properties. WstCode is
 * the single primary key. The constructor binds each backing field to its Column metadata through
 * keys that are the OWST name constants. UpdateColumnValues then fills the fields from an incoming
 * dictionary, and GetColumnValues builds the outgoing dictionary; both walk the fields in the same
 * order. Key access goes through the same one-key pattern used by the other row classes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(TableName, "Confirmation Level", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OWSTRow : OWST
    {
        #region Columns

        [Column(OWST.MaxRejReqr, false, true, OdbcType.SmallInt, 2, true, "1", "No. of Rejects", null, 5)]
        public ValueColumn<Int16> MaxRejReqr
        {
            get => _maxRejReqr;
            set => UpdateColumn(ref _maxRejReqr, value);
        }
        private ValueColumn<Int16> _maxRejReqr;

        [Column(OWST.MaxReqr, false, true, OdbcType.SmallInt, 2, true, "1", "No. of Authorizers", null, 3)]
        public ValueColumn<Int16> MaxReqr
        {
            get => _maxReqr;
            set => UpdateColumn(ref _maxReqr, value);
        }
        private ValueColumn<Int16> _maxReqr;

        /// <summary>
        /// Name is a plain column, not the key; rows are identified by WstCode.
        /// </summary>
        [Column(OWST.Name, false, false, OdbcType.NVarChar, 20, true, null, "Name", null, 1, true)]
        public ValueColumn<string> Name
        {
            get => _name;
            set => UpdateColumn(ref _name, value);
        }
        private ValueColumn<string> _name;

        [Column(OWST.Remarks, false, true, OdbcType.NVarChar, 100, true, null, "Description", null, 2)]
        public ValueColumn<string> Remarks
        {
            get => _remarks;
            set => UpdateColumn(ref _remarks, value);
        }
        private ValueColumn<string> _remarks;

        [Column(OWST.UserSign, false, true, OdbcType.SmallInt, 2, true, null, "User Signature", null, 4)]
        public ValueColumn<Int16> UserSign
        {
            get => _userSign;
            set => UpdateColumn(ref _userSign, value);
        }
        private ValueColumn<Int16> _userSign;

        /// <summary>
        /// WstCode is the only column here whose first attribute flag is true, and it is the one
        /// GetPrimaryKeyColumns returns.
        /// </summary>
        [Column(OWST.WstCode, true, false, OdbcType.Int, 4, true, null, "Stage", null, 0)]
        public ValueColumn<int> WstCode
        {
            get => _wstCode;
            set => UpdateColumn(ref _wstCode, value);
        }
        private ValueColumn<int> _wstCode;


        #endregion

        #region SetupColumns
        /// <summary>
        /// Each key is an OWST constant whose value equals the property name, for example
        /// "MaxRejReqr". A constant missing from the property dictionary makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public OWSTRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();

            SetColumn(ref _maxRejReqr, columns[OWST.MaxRejReqr]);
            SetColumn(ref _maxReqr, columns[OWST.MaxReqr]);
            SetColumn(ref _name, columns[OWST.Name]);
            SetColumn(ref _remarks, columns[OWST.Remarks]);
            SetColumn(ref _userSign, columns[OWST.UserSign]);
            SetColumn(ref _wstCode, columns[OWST.WstCode]);
        }
        /// <summary>
        /// Passes the values dictionary and flag to all six fields in turn. A field added to the
        /// class but not listed here would never be filled.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _maxRejReqr, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maxReqr, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _remarks, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userSign, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _wstCode, values, valuesAreDbValues);
        }
        /// <summary>
        /// Returns a new dictionary on each call, holding the six columns in constructor order.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> outputValues = new Dictionary<string, (Column column, object value)>();

            AddColumnToDictionary(ref _maxRejReqr, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _maxReqr, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _name, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _remarks, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _userSign, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _wstCode, outputValues, valuesAreDbValues);

            return outputValues;
        }
        #endregion

        /// <summary>
        /// Typed wrapper over the generic base Clone.
        /// </summary>
        public OWSTRow Clone() => Clone<OWSTRow>(this);

        #region TableDefinition Overrides
        public override string[] GetPrimaryKeyColumns() => new string[] { OWST.WstCode };
        /// <summary>
        /// The WstCode int becomes its string form, so stage 3 gives { "3" }.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _wstCode.Value.ToString() };
        /// <summary>
        /// A null array or any count other than one fails at once; for example, SetPrimaryKeys()
        /// with no keys returns "Invalid set of keys". An exception while writing WstCode is
        /// returned as "Unable to set all keys" rather than thrown.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            try
            {
                UpdateColumn(ref _wstCode, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Matches the single entry in the key arrays above.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
        #endregion
    }

}
