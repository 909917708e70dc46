/*
 * Maps one row of the OCRN table, a currency code plus its ISO code, to two typed ValueColumn
 * fields. The constructor binds each field to its Column metadata from GetPropertyColumns.
 * UpdateColumnValues then loads the fields from a name-to-value dictionary, and GetColumnValues
 * turns them back into column-and-value pairs, both passing valuesAreDbValues through unchanged.
 * CurrCode is the single primary key, and the four key methods must agree on that one column.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP // Generated Code QUALARO_OCRNRow
{
    [Table("OCRN", "Currency Codes", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCRNRow : OCRN
    {
        private ValueColumn<string> _currCode;
        private ValueColumn<string> _iSOCurrCod;

        [Column("CurrCode", true, false, OdbcType.NVarChar, 3, true, null, "Currency Code", null, 0, false)]
        public ValueColumn<string> CurrCode
        {
        	get { return _currCode; }
            set { UpdateColumn<string>(ref _currCode, value); }
        }
        [Column("ISOCurrCod", false, true, OdbcType.NVarChar, 3, true, null, "ISO Currency Code", null, 22, false)]
        public ValueColumn<string> ISOCurrCod
        {
        	get { return _iSOCurrCod; }
            set { UpdateColumn<string>(ref _iSOCurrCod, value); }
        }

        public OCRNRow()
        {
            // Each lookup below must find its key in this dictionary, or the indexer throws
            // KeyNotFoundException and the constructor fails instead of leaving a field unbound.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn<string>(ref _currCode, columns[OCRN.CurrCode]);
            SetColumn<string>(ref _iSOCurrCod, columns[OCRN.ISOCurrCod]);
        }

        internal override void UpdateColumnValues(IDictionary<string, dynamic> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<string>(ref _currCode, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _iSOCurrCod, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, dynamic)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, dynamic)> columns = new Dictionary<string, (Column, dynamic)>();
            AddColumnToDictionary<string>(ref _currCode, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _iSOCurrCod, columns, valuesAreDbValues);
            return columns;
        }

        public OCRNRow Clone()
        {
            return Clone<OCRNRow>(this);
        }

		public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{ OCRN.CurrCode };
        }

        /// <summary>
        /// Returns the raw string value, so this array lines up position by position with the one
        /// from GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _currCode.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted, matching GetPrimaryKeyCount; null, an empty array or
            // two keys all return a failed Result without touching the field.
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            
            try
            {
                UpdateColumn<string>(ref _currCode, keys[0], false);
            }
            catch(Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
