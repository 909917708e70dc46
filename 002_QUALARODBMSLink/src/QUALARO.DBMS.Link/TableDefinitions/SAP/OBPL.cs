/*
 * Holds one row of the Business Place table as two typed columns: an integer branch ID, which
 * alone forms the key, and a branch name. The constructor binds both backing fields to their
 * column metadata. The properties, the bulk update and export methods and the key methods then all
 * work on those same two fields through the base class helpers.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(OBPL.TableName, "Business Place", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OBPLRow : OBPL
    {
        private ValueColumn<int> _bPLId;
        private ValueColumn<string> _bPLName;

        [Column(OBPL.BPLId, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Branch ID", null, 0)]
        public ValueColumn<int> BPLId
        {
            get => _bPLId;
            set => UpdateColumn(ref _bPLId, value);
        }

        [Column(OBPL.BPLName, false, false, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Branch Name", null, 1, true)]
        public ValueColumn<string> BPLName
        {
            get => _bPLName;
            set => UpdateColumn(ref _bPLName, value);
        }

        /// <summary>
        /// Each column field has to be listed here, in UpdateColumnValues and in GetColumnValues; a
        /// field left out of one of them is skipped by that step.
        /// </summary>
        public OBPLRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _bPLId, properties[OBPL.BPLId]);
            SetColumn(ref _bPLName, properties[OBPL.BPLName]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _bPLId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _bPLName, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _bPLId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _bPLName, dict, valuesAreDbValues);
            return dict;
        }

        public OBPLRow Clone() => Clone(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OBPL.BPLId };

        /// <summary>
        /// The integer ID is returned in its string form, e.g. BPLId 5 gives { "5" }, in step with
        /// the single name from GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { _bPLId.Value.ToString() };

        /// <summary>
        /// Accepts exactly one key string. Null or any other count returns a failed result before
        /// the field is touched, and an exception while applying the value is returned as a failed
        /// result instead of being thrown.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length !=1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _bPLId, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;
    }
}
