/*
 * Holds one row of the "@QUALARO_ADCKEYWVAT" table as typed fields: the Code key, a Name that
 * mirrors it, a VatGroup string and a VisOrder integer. The constructor binds the fields to their
 * column metadata, and the setters and dictionary methods then share them. Setting Code also sets
 * Name, while setting Name directly throws. The primary-key methods treat Code as the one key.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table(TableName, "QUALARO.DMS ADC Keyword Vat Group", true, true, true, true, false, Table.ModificationPermission.Full)]
    public class ADCKEYWVATRow : ADCKEYWVAT, INoObject
    {
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<string> _vatGroup;
        private ValueColumn<int> _visOrder;


        [Column(ADCKEYWVAT.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                UpdateColumn(ref _s_Code, value);
                //Name is a copy of code, that maintains an extra unique index.
                UpdateColumn(ref _s_Name, value);
            }
        }
        [Column(ADCKEYWVAT.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 0, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Every assignment throws, so Name can follow Code only through the S_Code setter or
            // be loaded by UpdateColumnValues, which writes the field by reference.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }
        [Column(ADCKEYWVAT.VatGroup, false, true, OdbcType.NVarChar, 85, false, null, "VatGroup", "0;0;85", 2, false)]
        public ValueColumn<string> VatGroup
        {
            get => _vatGroup;
            set
            {
                UpdateColumn(ref _vatGroup, value);
            }
        }
        [Column(ADCKEYWVAT.VisOrder, false, true, OdbcType.Int, 4, false, null, "VisOrder", "2;0;10", 3, false)]
        public ValueColumn<int> VisOrder
        {
            get => _visOrder;
            set
            {
                UpdateColumn(ref _visOrder, value);
            }
        }

        public ADCKEYWVATRow() : base()
        {
            // Looks up each field's metadata under its property name, so a field with no entry
            // here would be unbound when the other methods use it.
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _vatGroup, columns[nameof(VatGroup)]);
            SetColumn(ref _visOrder, columns[nameof(VisOrder)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Loads the four fields in declaration order from the given values; the
            // valuesAreDbValues flag is handed on untouched.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatGroup, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _visOrder, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // Each call returns a new dictionary holding every column's metadata together with its
            // value.
            var dictionary = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _vatGroup, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _visOrder, dictionary, valuesAreDbValues);
            return dictionary;
        }
        public ADCKEYWVATRow Clone()
        {
            return TableDefinitionBase.Clone<ADCKEYWVATRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { ADCKEYWVAT.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Only exactly one key passes; null, an empty array or two keys return the "Invalid
            // set of keys" failure.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // An exception thrown by the update is reported as a failed Result rather than
                // rethrown.
                UpdateColumn(ref _s_Code, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }



        /// <summary>
        /// Always true; Name is kept equal to Code by the S_Code setter.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }


    }
}
