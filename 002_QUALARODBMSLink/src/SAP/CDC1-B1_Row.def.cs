/*
 * Maps rows of table CDC1 to a typed object whose properties each wrap one column in a
 * ValueColumn. The constructor binds every backing field to the column metadata that
 * GetPropertyColumns supplies, and each property setter routes through UpdateColumn so every
 * change passes through the base class. UpdateColumnValues fills the fields from a name-keyed
 * dictionary, and GetColumnValues builds one back from them, so reads and writes share the same
 * four fields. The key methods handle CdcCode and LineId as strings, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The table name given here matches the TableName constant in CDC1.
    /// </summary>
    [Table("CDC1", "Cash Discount - Rows", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CDC1Row : CDC1
    {
        #region Fields
        /// <summary>
        /// Each field is touched in four places: its property, the constructor, UpdateColumnValues
        /// and GetColumnValues. A new column needs all four, or it is never bound or never copied.
        /// </summary>
        private ValueColumn<string> _cdcCode;
        private ValueColumn<decimal> _discount;
        private ValueColumn<int> _lineId;
        private ValueColumn<short> _numOfDays;
        #endregion

        #region Properties
        /// <summary>
        /// The second attribute argument is true only for CdcCode and LineId, the two columns that
        /// GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("CdcCode", true, false, OdbcType.NVarChar, 20, true, null, "Code", null, 0, false)]
        public ValueColumn<string> CdcCode
        {
            get
            { 
                return _cdcCode; 
            }
            set
            { 
                this.UpdateColumn(ref _cdcCode, value);
            }
        }

        [Column("Discount", false, true, OdbcType.Decimal, 21, true, null, "Discount %", null, 3, false)]
        public ValueColumn<decimal> Discount
        {
            get
            { 
                return _discount; 
            }
            set
            { 
                this.UpdateColumn(ref _discount, value);
            }
        }

        [Column("LineId", true, false, OdbcType.Int, 4, true, null, "Row No.", null, 1, false)]
        public ValueColumn<int> LineId
        {
            get
            { 
                return _lineId; 
            }
            set
            { 
                this.UpdateColumn(ref _lineId, value);
            }
        }

        [Column("NumOfDays", false, true, OdbcType.SmallInt, 2, true, null, "Days", null, 2, false)]
        public ValueColumn<short> NumOfDays
        {
            get
            { 
                return _numOfDays; 
            }
            set
            { 
                this.UpdateColumn(ref _numOfDays, value);
            }
        }


#endregion

        #region Constructors

        public CDC1Row()
        {
            // Columns are looked up by property name through nameof, so the dictionary key must
            // match the property name, not a database name.
            var columns = GetPropertyColumns();
            SetColumn(ref _cdcCode, columns[nameof(CdcCode)]);
            SetColumn(ref _discount, columns[nameof(Discount)]);
            SetColumn(ref _lineId, columns[nameof(LineId)]);
            SetColumn(ref _numOfDays, columns[nameof(NumOfDays)]);
        }
#endregion

        #region Base Table Implementation


        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cdcCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _discount, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numOfDays, values, valuesAreDbValues);
        }

        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on each call, so adding or removing entries does not
            // affect the row.
            var values = new Dictionary<string, ValueTuple<Column, object>>();
            AddColumnToDictionary(ref _cdcCode, values, valuesAreDbValues);
            AddColumnToDictionary(ref _discount, values, valuesAreDbValues);
            AddColumnToDictionary(ref _lineId, values, valuesAreDbValues);
            AddColumnToDictionary(ref _numOfDays, values, valuesAreDbValues);
            return values;
        }

        public CDC1Row Clone()
        {
            // Passes this to the base Clone and returns the result typed as CDC1Row.
            return Clone(this);
        }
        #endregion

        #region Table Definition Implementation

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                nameof(CdcCode),
                nameof(LineId)
            };
        }

        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _cdcCode.Value,
                _lineId.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly two keys are required; null or any other count fails without touching the
            // row.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // keys[0] goes to CdcCode and keys[1] to LineId, and the string is handed to
                // UpdateColumn for the int column too. If the second call throws, CdcCode has
                // already changed by the time the failed Result is returned.
                UpdateColumn(ref _cdcCode, keys[0], false);
                UpdateColumn(ref _lineId, keys[1], false);
            }
            catch (Exception Exception)
            {
                return Exception.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Must agree with the number of keys that the three key methods above use.
            return 2;
        }
        #endregion
    }
}
