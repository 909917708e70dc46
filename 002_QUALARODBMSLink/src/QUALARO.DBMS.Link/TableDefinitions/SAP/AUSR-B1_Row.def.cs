/*
 * Holds one row of the AUSR table as a typed object, with each of its three columns kept in a
 * ValueColumn field behind a property whose Column attribute describes the database column. The
 * constructor binds every field to that metadata, and setters and the bulk load/save overrides all
 * go through the same three fields. The primary key is the pair USERID then LogInstanc, and all
 * four key methods rely on that order.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("AUSR", "Archive Users - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class AUSRRow : AUSR
    {
        #region Fields
        private ValueColumn<int> _logInstanc;
        private ValueColumn<string> _qualaRo_PRINTER;
        private ValueColumn<short> _uSERID;
        #endregion

        #region Properties
        [Column("logInstanc", true, false, OdbcType.Int, 4, true, null, "Log Instance", null, 66, false)]
        public ValueColumn<int> LogInstanc
        {
            get
            { 
                return _logInstanc; 
            }
            set
            { 
                this.UpdateColumn(ref _logInstanc, value);
            }
        }

        /// <summary>
        /// The database name U_QUALARO_PRINTER differs from the property name, and the constructor
        /// looks columns up by property name.
        /// </summary>
        [Column("U_QUALARO_PRINTER", false, true, OdbcType.NVarChar, 254, false, null, "QUALARO.DMS Printer", "0;0;254", 102, false)]
        public ValueColumn<string> QUALARO_PRINTER
        {
            get
            { 
                return _qualaRo_PRINTER; 
            }
            set
            { 
                this.UpdateColumn(ref _qualaRo_PRINTER, value);
            }
        }

        [Column("USERID", true, false, OdbcType.SmallInt, 2, true, null, "User Signature", null, 0, false)]
        public ValueColumn<short> USERID
        {
            get
            { 
                return _uSERID; 
            }
            set
            { 
                this.UpdateColumn(ref _uSERID, value);
            }
        }


#endregion

        #region Constructors

        public AUSRRow()
        {
            // The metadata map is indexed by property name through nameof, so renaming a property
            // keeps each lookup in step with it.
            var columns = GetPropertyColumns();
            SetColumn(ref _logInstanc, columns[nameof(LogInstanc)]);
            SetColumn(ref _qualaRo_PRINTER, columns[nameof(QUALARO_PRINTER)]);
            SetColumn(ref _uSERID, columns[nameof(USERID)]);
        }
#endregion

        #region Base Table Implementation


        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_PRINTER, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _uSERID, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call and adds one entry for each of the three columns.
        /// </summary>
        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            var values = new Dictionary<string, ValueTuple<Column, object>>();
            AddColumnToDictionary(ref _logInstanc, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_PRINTER, values, valuesAreDbValues);
            AddColumnToDictionary(ref _uSERID, values, valuesAreDbValues);
            return values;
        }

        public AUSRRow Clone()
        {
            return Clone(this);
        }
        #endregion

        #region Table Definition Implementation

        public override string[] GetPrimaryKeyColumns()
        {
            // Qualified with AUSR because this class's own USERID and LogInstanc properties hide
            // the inherited string constants.
            return new string[]
            {
                AUSR.USERID,
                AUSR.LogInstanc
            };
        }

        /// <summary>
        /// Key values come back as strings in the same order as GetPrimaryKeyColumns; USERID 5 and
        /// LogInstanc 12 give "5", "12".
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _uSERID.Value.ToString(),
                _logInstanc.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array or any count other than two fails before either column is touched.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _uSERID, keys[0], false);
                UpdateColumn(ref _logInstanc, keys[1], false);
            }
            catch (Exception Exception)
            {
                // If the LogInstanc update throws after USERID was set, USERID keeps its new value
                // and the error is returned as a Result, not thrown.
                return Exception.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Must match the length checked in SetPrimaryKeys and the size of both key arrays.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 2;
        }
        #endregion
    }
}
