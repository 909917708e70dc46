/*
 * Holds one row of the keyword cost-center table as typed ValueColumn fields: a Code key, a Name
 * that mirrors it, five OcrCode strings and a VisOrder integer. The constructor binds every field
 * to the column metadata that GetPropertyColumns returns. After that, the property setters,
 * UpdateColumnValues and GetColumnValues all read and write those same fields. Writing Code
 * through its setter also writes Name, and Name refuses direct assignment, so the two stay equal;
 * UsesCodeAsName reports that rule. The key methods treat Code as the single primary key.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table(TableName, "QUALARO.DMS ADC Keyword CostCenter", true, true, true, true, false, Table.ModificationPermission.Full)]
    public class ADCKEYWCSTRow : ADCKEYWCST, INoObject
    {
        /// <summary>
        /// Backing fields for the column properties; the constructor binds each one to its column
        /// metadata before any setter or dictionary method uses it.
        /// </summary>
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<string> _ocrCode1;
        private ValueColumn<string> _ocrCode2;
        private ValueColumn<string> _ocrCode3;
        private ValueColumn<string> _ocrCode4;
        private ValueColumn<string> _ocrCode5;
        private ValueColumn<int> _visOrder;


        [Column(ADCKEYWCST.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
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
        [Column(ADCKEYWCST.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 0, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Throws on every assignment. Name therefore changes only through the S_Code setter or
            // through UpdateColumnValues, which passes the field by reference instead of going
            // through this setter.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }
        [Column(ADCKEYWCST.OcrCode1, false, true, OdbcType.NVarChar, 8, false, null, "OcrCode1", "0;0;8", 2, false)]
        public ValueColumn<string> OcrCode1
        {
            get => _ocrCode1;
            set
            {
                UpdateColumn(ref _ocrCode1, value);
            }
        }
        [Column(ADCKEYWCST.OcrCode2, false, true, OdbcType.NVarChar, 8, false, null, "OcrCode2", "0;0;8", 3, false)]
        public ValueColumn<string> OcrCode2
        {
            get => _ocrCode2;
            set
            {
                UpdateColumn(ref _ocrCode2, value);
            }
        }
        [Column(ADCKEYWCST.OcrCode3, false, true, OdbcType.NVarChar, 8, false, null, "OcrCode3", "0;0;8", 4, false)]
        public ValueColumn<string> OcrCode3
        {
            get => _ocrCode3;
            set
            {
                UpdateColumn(ref _ocrCode3, value);
            }
        }
        [Column(ADCKEYWCST.OcrCode4, false, true, OdbcType.NVarChar, 8, false, null, "OcrCode4", "0;0;8", 5, false)]
        public ValueColumn<string> OcrCode4
        {
            get => _ocrCode4;
            set
            {
                UpdateColumn(ref _ocrCode4, value);
            }
        }
        [Column(ADCKEYWCST.OcrCode5, false, true, OdbcType.NVarChar, 8, false, null, "OcrCode5", "0;0;8", 6, false)]
        public ValueColumn<string> OcrCode5
        {
            get => _ocrCode5;
            set
            {
                UpdateColumn(ref _ocrCode5, value);
            }
        }
        [Column(ADCKEYWCST.VisOrder, false, true, OdbcType.Int, 4, false, null, "VisOrder", "2;0;10", 7, false)]
        public ValueColumn<int> VisOrder
        {
            get => _visOrder;
            set
            {
                UpdateColumn(ref _visOrder, value);
            }
        }

        public ADCKEYWCSTRow() : base()
        {
            // Each field is looked up by its property name through nameof, so the keys follow a
            // property rename; every backing field needs a lookup here because the other methods
            // use the fields as bound.
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _ocrCode1, columns[nameof(OcrCode1)]);
            SetColumn(ref _ocrCode2, columns[nameof(OcrCode2)]);
            SetColumn(ref _ocrCode3, columns[nameof(OcrCode3)]);
            SetColumn(ref _ocrCode4, columns[nameof(OcrCode4)]);
            SetColumn(ref _ocrCode5, columns[nameof(OcrCode5)]);
            SetColumn(ref _visOrder, columns[nameof(VisOrder)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Loads each field from the dictionary, passing valuesAreDbValues through unchanged to
            // the base helper. Name is read from the dictionary here, not copied from Code.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode3, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode4, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode5, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _visOrder, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, with one entry for each of the eight
            // fields, added in the same order that UpdateColumnValues reads them.
            var dictionary = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode1, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode2, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode3, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode4, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode5, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _visOrder, dictionary, valuesAreDbValues);
            return dictionary;
        }
        public ADCKEYWCSTRow Clone()
        {
            return TableDefinitionBase.Clone<ADCKEYWCSTRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            // Code is the only key column; GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount
            // all assume this one-element shape.
            return new[] { ADCKEYWCST.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, a call with no arguments, or more than one key fails here; for
            // example, SetPrimaryKeys("A", "B") has Length 2 and returns the failure without
            // touching the row.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // Any exception from the update becomes a failed Result instead of reaching the
                // caller.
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
        /// Always true, in line with the S_Code setter that copies Code into Name.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }


    }
}
