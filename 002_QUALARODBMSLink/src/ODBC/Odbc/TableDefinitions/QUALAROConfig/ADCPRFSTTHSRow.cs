/*
 * Holds one row of the "@QUALARO_ADCPRFSTTHS" table as typed fields: the Code key, a Name that
 * mirrors it, several descriptive string columns, an integer Order and four flags. The flags are
 * bool properties stored in one-character nvarchar columns with a default of "N". The constructor
 * binds all eleven fields to the metadata from GetPropertyColumns, and the setters,
 * UpdateColumnValues and GetColumnValues then work on those fields. Setting Code also sets Name,
 * and direct assignment to Name throws, which keeps the two equal. The key methods use Code as the
 * sole primary key.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using System.Data.Odbc;
using System.Linq;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    [Table(TableName, "qualaro.DMS ADC Prof. Set. TblHd.", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADCPRFSTTHSRow : ADCPRFSTTHS, INoObject
    {
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<string> _adcProfSetCode;
        private ValueColumn<string> _columnHeader;
        /// <summary>
        /// The bool fields back columns declared as nvarchar of length 1, so reading and writing
        /// them rely on the conversion the base class applies to properties that carry the YesNo
        /// attribute.
        /// </summary>
        private ValueColumn<bool> _endSgmntBrd;
        private ValueColumn<string> _fieldName;
        private ValueColumn<string> _irisTable;
        private ValueColumn<bool> _leftOpen;
        private ValueColumn<int> _order;
        private ValueColumn<bool> _rightOpen;
        private ValueColumn<bool> _startSgmntBrd;


        [Column(ADCPRFSTTHS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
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
        [Column(ADCPRFSTTHS.S_Name, false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Always throws, so Name is written only by the S_Code setter or loaded by
            // UpdateColumnValues, which passes the field by reference.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }
        [Column(ADCPRFSTTHS.AdcProfSetCode, false, false, OdbcType.NVarChar, 50, false, null, "ADC Profile Settings Code", "0;0;50", 2, false)]
        public ValueColumn<string> AdcProfSetCode
        {
            get => _adcProfSetCode;
            set
            {
                UpdateColumn(ref _adcProfSetCode, value);
            }
        }
        [Column(ADCPRFSTTHS.ColumnHeader, false, false, OdbcType.NVarChar, 100, false, null, "Column Header", "0;0;100", 6, false)]
        public ValueColumn<string> ColumnHeader
        {
            get => _columnHeader;
            set
            {
                UpdateColumn(ref _columnHeader, value);
            }
        }
        /// <summary>
        /// Typed bool, but the column attribute declares a one-character nvarchar with default "N";
        /// the YesNo attribute ties the two together.
        /// </summary>
        [Column(ADCPRFSTTHS.EndSgmntBrd, false, false, OdbcType.NVarChar, 1, false, "N", "End at segment border", "0;0;1", 10, false)]
        [YesNo()]
        public ValueColumn<bool> EndSgmntBrd
        {
            get => _endSgmntBrd;
            set
            {
                UpdateColumn(ref _endSgmntBrd, value);
            }
        }
        [Column(ADCPRFSTTHS.FieldName, false, false, OdbcType.NVarChar, 100, false, null, "Iris Field Name", "0;0;100", 5, false)]
        public ValueColumn<string> FieldName
        {
            get => _fieldName;
            set
            {
                UpdateColumn(ref _fieldName, value);
            }
        }
        [Column(ADCPRFSTTHS.IrisTable, false, false, OdbcType.NVarChar, 100, false, null, "Iris Table Name", "0;0;100", 4, false)]
        public ValueColumn<string> IrisTable
        {
            get => _irisTable;
            set
            {
                UpdateColumn(ref _irisTable, value);
            }
        }
        [Column(ADCPRFSTTHS.LeftOpen, false, false, OdbcType.NVarChar, 1, false, "N", "Left Open", "0;0;100", 7, false)]
        [YesNo()]
        public ValueColumn<bool> LeftOpen
        {
            get => _leftOpen;
            set
            {
                UpdateColumn(ref _leftOpen, value);
            }
        }
        /// <summary>
        /// The only integer column besides the key columns. A value read back from the database
        /// reaches this field through UpdateColumnValues, not through this setter.
        /// </summary>
        [Column(ADCPRFSTTHS.Order, false, false, OdbcType.Int, 10, false, null, "Order", "2;0;10", 3, false)]
        public ValueColumn<int> Order
        {
            get => _order;
            set
            {
                UpdateColumn(ref _order, value);
            }
        }
        [Column(ADCPRFSTTHS.RightOpen, false, false, OdbcType.NVarChar, 1, false, "N", "Right Open", "0;0;1", 8, false)]
        [YesNo()]
        public ValueColumn<bool> RightOpen
        {
            get => _rightOpen;
            set
            {
                UpdateColumn(ref _rightOpen, value);
            }
        }
        [Column(ADCPRFSTTHS.StartSgmntBrd, false, false, OdbcType.NVarChar, 1, false, "N", "Start at segment border", "0;0;1", 9, false)]
        [YesNo()]
        public ValueColumn<bool> StartSgmntBrd
        {
            get => _startSgmntBrd;
            set
            {
                UpdateColumn(ref _startSgmntBrd, value);
            }
        }

        public ADCPRFSTTHSRow() : base()
        {
            // Each field is bound using its property name from nameof, so property and key stay in
            // step on a rename; all eleven fields need a line here for the later methods to work.
            var columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _adcProfSetCode, columns[nameof(AdcProfSetCode)]);
            SetColumn(ref _columnHeader, columns[nameof(ColumnHeader)]);
            SetColumn(ref _endSgmntBrd, columns[nameof(EndSgmntBrd)]);
            SetColumn(ref _fieldName, columns[nameof(FieldName)]);
            SetColumn(ref _irisTable, columns[nameof(IrisTable)]);
            SetColumn(ref _leftOpen, columns[nameof(LeftOpen)]);
            SetColumn(ref _order, columns[nameof(Order)]);
            SetColumn(ref _rightOpen, columns[nameof(RightOpen)]);
            SetColumn(ref _startSgmntBrd, columns[nameof(StartSgmntBrd)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Fills all eleven fields from the given values in declaration order, with
            // valuesAreDbValues passed straight to the base helper; the flag fields depend on that
            // helper's conversion from the stored one-character form.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _adcProfSetCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _columnHeader, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _endSgmntBrd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fieldName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _irisTable, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _leftOpen, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _order, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _rightOpen, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _startSgmntBrd, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // Builds a new dictionary on every call, adding each column's metadata with its value
            // in the same order that UpdateColumnValues uses.
            var dictionary = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _adcProfSetCode, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _columnHeader, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _endSgmntBrd, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _fieldName, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _irisTable, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _leftOpen, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _order, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _rightOpen, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _startSgmntBrd, dictionary, valuesAreDbValues);
            return dictionary;
        }
        public ADCPRFSTTHSRow Clone()
        {
            // Delegates to the base class's generic Clone, typed to this row class so callers get
            // an ADCPRFSTTHSRow back.
            return TableDefinitionBase.Clone<ADCPRFSTTHSRow>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            // Code is the single key column, matching the one-element arrays in GetPrimaryKeys and
            // SetPrimaryKeys and the count returned by GetPrimaryKeyCount.
            return new[] { ADCPRFSTTHS.S_Code };
        }

        public override string[] GetPrimaryKeys()
        {
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Rejects a null array and any length other than one; for example, SetPrimaryKeys()
            // with no arguments gives an empty array and returns the failure.
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // Any exception raised while updating the key is turned into a failed Result, so
                // callers inspect the return value instead of catching.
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
        /// Always true, reflecting the Name-equals-Code rule that the S_Code and S_Name setters
        /// enforce.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }


    }
}
