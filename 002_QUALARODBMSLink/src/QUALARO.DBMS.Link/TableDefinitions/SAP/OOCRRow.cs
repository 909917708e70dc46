/*
 * Maps one OOCR row to the three typed columns Active, OcrCode and OcrName. The constructor binds
 * each field to its Column metadata, and UpdateColumnValues and GetColumnValues move values
 * between the fields and a dictionary. OcrCode is the single primary key, and it is the only key
 * that is already a string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data.Odbc;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Link.TableDefinitions.SAP;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("OOCR",
        "Cost Rate",
        false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OOCRRow : OOCR
    {
        #region Columns

        private ValueColumn<bool> _active;
        /// <summary>
        /// Active is a bool property over a column declared as one-character NVarChar with default
        /// "Y"; the YesNo attribute marks this pairing for whatever code reads the attributes.
        /// </summary>
        [Column(OOCR.Active, false, true, OdbcType.NVarChar, 1, true, "Y", "Active", null, 9, false)]
        [YesNo]
        public ValueColumn<bool> Active
        {
            get { return _active; }
            set { UpdateColumn(ref _active, value); }
        }

        private ValueColumn<string> _ocrCode;
        /// <summary>
        /// OcrCode is the only column flagged by its second Column argument, which matches
        /// GetPrimaryKeyColumns, and it is declared with size 8.
        /// </summary>
        [Column(OOCR.OcrCode, true, false, OdbcType.NVarChar, 8, true, null, "Factor Code", null, 0, false)]
        public ValueColumn<string> OcrCode
        {
            get { return _ocrCode; }
            set { UpdateColumn(ref _ocrCode, value); }
        }

        private ValueColumn<string> _ocrName;
        [Column(OOCR.OcrName, false, true, OdbcType.NVarChar, 30, true, null, "Factor Description", null, 1, false)]
        public ValueColumn<string> OcrName
        {
            get { return _ocrName; }
            set { UpdateColumn(ref _ocrName, value); }
        }

        #endregion

        /// <summary>
        /// Binds the three fields in the same order that UpdateColumnValues and GetColumnValues
        /// use; a new column must be added to all three places.
        /// </summary>
        public OOCRRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _active, properties[OOCR.Active]);
            SetColumn(ref _ocrCode, properties[OOCR.OcrCode]);
            SetColumn(ref _ocrName, properties[OOCR.OcrName]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ocrName, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues = false)
        {
            var results = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _active, results, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _ocrName, results, valuesAreDbValues);
            return results;
        }

        public OOCRRow Clone()
        {
            return TableDefinitionBase.Clone(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{OOCR.OcrCode};
        }

        public override string[] GetPrimaryKeys()
        {
            // The key is stored as a string, so it is returned without the ToString formatting
            // that the int keys of OOATRow and OOEIRow need.
            return new string[]{_ocrCode.Value};
        }

        /// <summary>
        /// Rejects null and any key count other than one. An exception from UpdateColumn is turned
        /// into a failed Result, so callers must check the Result rather than catch.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                UpdateColumn(ref _ocrCode, keys[0], false);
            }
            catch(Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
