/*
 * Maps one row of the approval template table onto eight typed ValueColumn properties, with
 * WtmCode as the single primary key. Four of the properties are bool but sit on one-character
 * NVarChar columns marked with the YesNo attribute. The constructor binds each field to its Column
 * metadata through the OWTM name constants. UpdateColumnValues and GetColumnValues then move
 * values in and out of dictionaries, walking the fields in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;

using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(TableName, "Approval Templates", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OWTMRow : OWTM
    {
        #region Columns

        /// <summary>
        /// Active, AppOnUpd, Conds and PmptChg all pair a bool property with a one-character
        /// NVarChar column and carry YesNo; any new flag column declared this way should carry it
        /// too.
        /// </summary>
        [Column(OWTM.Active, false, true, OdbcType.NVarChar, 1, true, "Y", "Active", null, 4)]
        [YesNo]
        public ValueColumn<bool> Active
        {
            get => _active;
            set => UpdateColumn(ref _active, value);
        }
        private ValueColumn<bool> _active;

        [Column(OWTM.AppOnUpd, false, true, OdbcType.NVarChar, 1, true, "Y", "Apply on Update", null, 7)]
        [YesNo]
        public ValueColumn<bool> AppOnUpd
        {
            get => _appOnUpd;
            set => UpdateColumn(ref _appOnUpd, value);
        }
        private ValueColumn<bool> _appOnUpd;

        /// <summary>
        /// Conds is the only flag column here whose default literal is "N"; Active, AppOnUpd and
        /// PmptChg use "Y".
        /// </summary>
        [Column(OWTM.Conds, false, true, OdbcType.NVarChar, 1, true, "N", "Conditions", null, 3)]
        [YesNo]
        public ValueColumn<bool> Conds
        {
            get => _conds;
            set => UpdateColumn(ref _conds, value);
        }
        private ValueColumn<bool> _conds;

        /// <summary>
        /// Name is an ordinary column; WtmCode identifies the row.
        /// </summary>
        [Column(OWTM.Name, false, false, OdbcType.NVarChar, 20, true, null, "Name", null, 1, true)]
        public ValueColumn<string> Name
        {
            get => _name;
            set => UpdateColumn(ref _name, value);
        }
        private ValueColumn<string> _name;

        [Column(OWTM.PmptChg, false, true, OdbcType.NVarChar, 1, true, "Y", "Prompt Change", null, 6)]
        [YesNo]
        public ValueColumn<bool> PmptChg
        {
            get => _pmptChg;
            set => UpdateColumn(ref _pmptChg, value);
        }
        private ValueColumn<bool> _pmptChg;

        [Column(OWTM.Remarks, false, true, OdbcType.NVarChar, 100, true, null, "Description", null, 2)]
        public ValueColumn<string> Remarks
        {
            get => _remarks;
            set => UpdateColumn(ref _remarks, value);
        }
        private ValueColumn<string> _remarks;

        [Column(OWTM.UserSign, false, true, OdbcType.SmallInt, 2, true, null, "User Signature", null, 5)]
        public ValueColumn<Int16> UserSign
        {
            get => _userSign;
            set => UpdateColumn(ref _userSign, value);
        }
        private ValueColumn<Int16> _userSign;

        /// <summary>
        /// WtmCode is the only column whose first attribute flag is true, and it is the one
        /// GetPrimaryKeyColumns returns.
        /// </summary>
        [Column(OWTM.WtmCode, true, false, OdbcType.Int, 4, true, null, "Code", null, 0)]
        public ValueColumn<int> WtmCode
        {
            get => _wtmCode;
            set => UpdateColumn(ref _wtmCode, value);
        }
        private ValueColumn<int> _wtmCode;


        #endregion

        #region SetupColumns
        /// <summary>
        /// Binds all eight fields. Every key comes from an OWTM constant, so a constant that does
        /// not match a property column throws KeyNotFoundException here.
        /// </summary>
        public OWTMRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();

            SetColumn(ref _active, columns[OWTM.Active]);
            SetColumn(ref _appOnUpd, columns[OWTM.AppOnUpd]);
            SetColumn(ref _conds, columns[OWTM.Conds]);
            SetColumn(ref _name, columns[OWTM.Name]);
            SetColumn(ref _pmptChg, columns[OWTM.PmptChg]);
            SetColumn(ref _remarks, columns[OWTM.Remarks]);
            SetColumn(ref _userSign, columns[OWTM.UserSign]);
            SetColumn(ref _wtmCode, columns[OWTM.WtmCode]);
        }
        /// <summary>
        /// Hands the values dictionary and flag to each of the eight fields, the four bool flag
        /// columns included.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _appOnUpd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _conds, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _pmptChg, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _remarks, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _userSign, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _wtmCode, values, valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary per call with one entry per field, in constructor order.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> outputValues = new Dictionary<string, (Column column, object value)>();

            AddColumnToDictionary(ref _active, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _appOnUpd, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _conds, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _name, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _pmptChg, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _remarks, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _userSign, outputValues, valuesAreDbValues);
            AddColumnToDictionary(ref _wtmCode, outputValues, valuesAreDbValues);

            return outputValues;
        }
        #endregion

        /// <summary>
        /// Typed wrapper over the generic base Clone.
        /// </summary>
        public OWTMRow Clone() => Clone<OWTMRow>(this);

        #region TableDefinition Overrides
        public override string[] GetPrimaryKeyColumns() => new string[] { OWTM.WtmCode };
        /// <summary>
        /// For example, template code 12 becomes { "12" }, matching the one-entry array from
        /// GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys() => new string[] { _wtmCode.Value.ToString() };
        /// <summary>
        /// Writes a single key string into WtmCode and reports failure as a Result rather than
        /// throwing.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or a count other than one is rejected before WtmCode changes; for
            // example, passing "1" and "2" fails with "Invalid set of keys".
            if (keys == null || keys.Length != 1) { return Result.Fail("Invalid set of keys"); }

            try
            {
                // An exception from this update is caught below and returned as "Unable to set all
                // keys".
                UpdateColumn(ref _wtmCode, keys[0], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        /// <summary>
        /// Must agree with the single key in the arrays above and in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;
        #endregion
    }

}
