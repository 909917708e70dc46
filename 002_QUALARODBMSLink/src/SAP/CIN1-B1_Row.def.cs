/*
 * Maps rows of table CIN1 to a typed object keyed by DocEntry and LineNum. It adds three columns
 * whose database names carry a "U_" prefix that the property names drop. The constructor binds
 * each ValueColumn field to metadata from GetPropertyColumns, and setters go through UpdateColumn.
 * UpdateColumnValues and GetColumnValues copy all five fields in from and out to name-keyed
 * dictionaries. The primary key methods exchange the two int keys as strings, in DocEntry, LineNum
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("CIN1", "Correction Invoice - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CIN1Row : CIN1
    {
        #region Fields
        
        private ValueColumn<int> _docEntry;
        
        private ValueColumn<int> _lineNum;
        
        /// <summary>
        /// Property and field names drop the "U_" prefix; the database name appears only in the
        /// Column attribute and in the CIN1 constants.
        /// </summary>
        private ValueColumn<decimal> _qualaRo_BasePrice;
        
        private ValueColumn<decimal> _qualaRo_BaseQuantity;
        
        private ValueColumn<bool> _qualaRo_HasBasePrice;
        

        #endregion
        
        #region Properties
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            set { this.UpdateColumn(ref _docEntry, value);}
        }

        [Column("LineNum", true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineNum
        {
            get { return _lineNum; }
            set { this.UpdateColumn(ref _lineNum, value);}
        }

        [Column("U_QUALARO_BasePrice", false, true, OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, false)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get { return _qualaRo_BasePrice; }
            set { this.UpdateColumn(ref _qualaRo_BasePrice, value);}
        }

        /// <summary>
        /// This column is declared Numeric while QUALARO_BasePrice is Decimal, though both map to
        /// decimal properties.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", false, true, OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get { return _qualaRo_BaseQuantity; }
            set { this.UpdateColumn(ref _qualaRo_BaseQuantity, value);}
        }

        /// <summary>
        /// Stored as a one-character NVarChar with default "N" but exposed as bool. The YesNo
        /// attribute marks that mapping, and DoFilter in CINF uses the same form.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", false, false, OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, false)]
        [YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get { return _qualaRo_HasBasePrice; }
            set { this.UpdateColumn(ref _qualaRo_HasBasePrice, value);}
        }

        #endregion
        
        #region Constructors

        public CIN1Row()
        {
            // The lookup key is the property name from nameof, such as "QUALARO_BasePrice", not
            // the CIN1 constant "U_QUALARO_BasePrice", so the two must not be swapped.
            var cols = GetPropertyColumns();
            
            SetColumn(ref _docEntry, cols[nameof(DocEntry)]);
            
            SetColumn(ref _lineNum, cols[nameof(LineNum)]);
            
            SetColumn(ref _qualaRo_BasePrice, cols[nameof(QUALARO_BasePrice)]);
            
            SetColumn(ref _qualaRo_BaseQuantity, cols[nameof(QUALARO_BaseQuantity)]);
            
            SetColumn(ref _qualaRo_HasBasePrice, cols[nameof(QUALARO_HasBasePrice)]);
            
        }
        #endregion
        
        #region Base Table Implementation


        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            
        }


        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            // Built fresh on every call in field order, so each caller gets its own dictionary.
            var values = new Dictionary<string, ValueTuple<Column, object>>();
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
            return values;
        }

        public CIN1Row Clone()
        {
            return Clone(this);
        }
        #endregion
        
        #region Table Definition Implementation

        public override string[] GetPrimaryKeyColumns()
        {
            // Qualified with CIN1 because inside this class DocEntry and LineNum name the
            // properties, which hide the base constants. The constants equal the property names,
            // so these match the keys the constructor uses.
            return new string[]{CIN1.DocEntry, CIN1.LineNum};
        }

        public override string[] GetPrimaryKeys()
        {
            // Both keys are ints, so DocEntry 15 with LineNum 0 gives {"15","0"}. The order must
            // stay aligned with GetPrimaryKeyColumns and SetPrimaryKeys.
            return new string[] 
            {
                _docEntry.Value.ToString(),
                _lineNum.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Null or any count other than two fails before either column changes.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // Both strings are passed to UpdateColumn for int columns. An exception from
                // either is caught and returned as a failed Result, but if only LineNum fails,
                // DocEntry keeps its new value.
                UpdateColumn(ref _docEntry, keys[0], false);
                UpdateColumn(ref _lineNum, keys[1], false);
            }
            catch(Exception Exception)
            {
                return Exception.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Kept equal to the two keys that the methods above use.
            return 2;
        }
        #endregion
    }
}
