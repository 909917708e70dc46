/*
 * Represents one line of the @QUALARO_PACKAGEDATA table, keyed by Code plus an integer LineId,
 * with Object and LogInst columns and a large text DataBlock. There is no Name column and no
 * mirroring, so each setter writes only its own wrapper. The constructor binds the five wrappers
 * to column metadata, UpdateColumnValues fills them from a dictionary, and GetColumnValues reads
 * them back. The key methods turn the composite key into a two-string array and set it back from
 * one.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Data;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    [Table("@QUALARO_PACKAGEDATA", "QUALARO.DMS Package Data", true, true, true, true, false, Table.ModificationPermission.Full)]
    public class PACKAGEDATARow : PACKAGEDATA, IMasterDataLines
    {
        private ValueColumn<string> _s_Code;
        /// <summary>
        /// Second part of the key. Because it is an int, GetPrimaryKeys turns it into text and
        /// SetPrimaryKeys hands it over as text.
        /// </summary>
        private ValueColumn<int> _s_LineId;
        private ValueColumn<int> _s_LogInst;
        private ValueColumn<string> _s_Object;
        /// <summary>
        /// Declared as NText in its Column attribute, the only large-text column of this row.
        /// </summary>
        private ValueColumn<string> _dataBlock;

        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code")]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set => UpdateColumn(ref _s_Code, value);
        }

        [Column("LineId", true, false, OdbcType.Int, 4, false, null, "LineId", null, 1)]
        public ValueColumn<int> S_LineId
        {
            get => _s_LineId;
            set => UpdateColumn(ref _s_LineId, value);
        }

        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 3)]
        public ValueColumn<int> S_LogInst
        {
            get => _s_LogInst;
            set => UpdateColumn(ref _s_LogInst, value);
        }

        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 2)]
        public ValueColumn<string> S_Object
        {
            get => _s_Object;
            set => UpdateColumn(ref _s_Object, value);
        }

        [Column("U_DataBlock", false, true, OdbcType.NText, 1073741823, false, null, "DataBlock", "1;0;0", 4)]
        public ValueColumn<string> DataBlock
        {
            get => _dataBlock;
            set => UpdateColumn(ref _dataBlock, value);
        }

        public PACKAGEDATARow()
        {
            var _columns = GetPropertyColumns();
            SetColumn(ref _s_Code, _columns["S_Code"]);
            SetColumn(ref _s_LineId, _columns["S_LineId"]);
            SetColumn(ref _s_LogInst, _columns["S_LogInst"]);
            SetColumn(ref _s_Object, _columns["S_Object"]);
            SetColumn(ref _dataBlock, _columns["DataBlock"]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_LineId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dataBlock, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LineId, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_LogInst, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Object, result, valuesAreDbValues);
            AddColumnToDictionary(ref _dataBlock, result, valuesAreDbValues);
            return result;
        }

        public new PACKAGEDATARow Clone() => Clone<PACKAGEDATARow>(this);

        public override string[] GetPrimaryKeyColumns()
        {
            // Code comes first and LineId second, the same order that GetPrimaryKeys returns and
            // SetPrimaryKeys expects.
            return new[] { PACKAGEDATA.S_Code, PACKAGEDATA.S_LineId };
        }
        
        public override string[] GetPrimaryKeys()
        {
            // For Code "PKG" and LineId 3, this returns {"PKG", "3"}. LineId is formatted with
            // int.ToString() under the current culture.
            return new[] { _s_Code.Value, _s_LineId.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly two keys are required. A single key such as {"PKG"} fails here without
            // changing the row.
            if (keys is null || keys.Length != 2) return Result.Fail($"Invalid set of keys");
            try
            {
                UpdateColumn(ref _s_Code, (object)keys[0], false);
                // The LineId text reaches UpdateColumn as object, so turning "3" into the int 3 is
                // left to UpdateColumn. Any exception it throws comes back as a failed Result.
                UpdateColumn(ref _s_LineId, (object)keys[1], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;

        }

        public override int GetPrimaryKeyCount() => 2;
        /// <summary>
        /// Returns false, because LineId is written directly through S_LineId or SetPrimaryKeys.
        /// </summary>
        public bool IsAutoIncrement() => false;
    }
}
