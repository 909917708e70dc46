/*
 * Models one AWOR row with six typed columns: two integer identifiers that form the key and four
 * further columns. Each field is bound to its Column metadata in the constructor, read and written
 * through its property, and moved in bulk by UpdateColumnValues and GetColumnValues, which visit
 * the columns in one fixed order. Every key method uses DocEntry then LogInstanc, with the column
 * names taken from the AWOR constants.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table("AWOR", "Production Order - History", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class AWORRow : AWOR
    {
        #region Fields
        
        private ValueColumn<int> _docEntry;
        
        private ValueColumn<int> _logInstanc;
        
        private ValueColumn<string> _qualaRo_BarcodeID;
        
        private ValueColumn<int> _cKSDMSFILEID;
        
        private ValueColumn<int> _cKSDMSID;
        
        private ValueColumn<string> _cKSDMSPRINTGUID;
        

        #endregion
        
        #region Properties
        [Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
        public ValueColumn<int> DocEntry
        {
            get { return _docEntry; }
            set { this.UpdateColumn(ref _docEntry, value);}
        }

        /// <summary>
        /// Unlike DocEntry, this attribute passes "0" and true in the positions where DocEntry
        /// passes null and false.
        /// </summary>
        [Column("LogInstanc", true, false, OdbcType.Int, 4, true, "0", "Log Instance", null, 37, true)]
        public ValueColumn<int> LogInstanc
        {
            get { return _logInstanc; }
            set { this.UpdateColumn(ref _logInstanc, value);}
        }

        /// <summary>
        /// The database name U_QUALARO_BarcodeID differs from the property name, so the constant in
        /// AWOR is needed wherever the column is named in SQL.
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 52, false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; }
            set { this.UpdateColumn(ref _qualaRo_BarcodeID, value);}
        }

        [Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 50, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { this.UpdateColumn(ref _cKSDMSFILEID, value);}
        }

        [Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 49, false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { this.UpdateColumn(ref _cKSDMSID, value);}
        }

        [Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 51, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { this.UpdateColumn(ref _cKSDMSPRINTGUID, value);}
        }

        #endregion
        
        #region Constructors

        public AWORRow()
        {
            // The map is keyed by property name, so each nameof lookup below must name a property
            // carrying a Column attribute or the indexer finds no entry.
            var cols = GetPropertyColumns();
            
            SetColumn(ref _docEntry, cols[nameof(DocEntry)]);
            
            SetColumn(ref _logInstanc, cols[nameof(LogInstanc)]);
            
            SetColumn(ref _qualaRo_BarcodeID, cols[nameof(QUALARO_BarcodeID)]);
            
            SetColumn(ref _cKSDMSFILEID, cols[nameof(CKSDMSFILEID)]);
            
            SetColumn(ref _cKSDMSID, cols[nameof(CKSDMSID)]);
            
            SetColumn(ref _cKSDMSPRINTGUID, cols[nameof(CKSDMSPRINTGUID)]);
            
        }
        #endregion
        
        #region Base Table Implementation


        /// <summary>
        /// Each helper reads its own column from the shared dictionary, and valuesAreDbValues is
        /// passed unchanged to every one of them.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _logInstanc, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            
        }


        /// <summary>
        /// A new dictionary is built on every call, with one entry added for each of the six
        /// columns.
        /// </summary>
        internal override Dictionary<string, ValueTuple<Column, object>> GetColumnValues(bool valuesAreDbValues)
        {
            var values = new Dictionary<string, ValueTuple<Column, object>>();
            AddColumnToDictionary(ref _docEntry, values, valuesAreDbValues);
            AddColumnToDictionary(ref _logInstanc, values, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            return values;
        }

        /// <summary>
        /// Delegates to the base Clone and returns the copy typed as AWORRow.
        /// </summary>
        public AWORRow Clone()
        {
            return Clone(this);
        }
        #endregion
        
        #region Table Definition Implementation

        public override string[] GetPrimaryKeyColumns()
        {
            // Qualified with AWOR because the DocEntry and LogInstanc properties of this class
            // would otherwise be chosen instead of the string constants.
            return new string[]{AWOR.DocEntry, AWOR.LogInstanc};
        }

        public override string[] GetPrimaryKeys()
        {
            // Same order as GetPrimaryKeyColumns; DocEntry 1500 and LogInstanc 3 give "1500", "3".
            return new string[] 
            {
                _docEntry.Value.ToString(),
                _logInstanc.Value.ToString()
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Rejects a null array or any length other than two without changing either key.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // keys[0] goes to DocEntry and keys[1] to LogInstanc, matching the order
                // GetPrimaryKeys produces.
                UpdateColumn(ref _docEntry, keys[0], false);
                UpdateColumn(ref _logInstanc, keys[1], false);
            }
            catch(Exception Exception)
            {
                // A failure on LogInstanc leaves DocEntry already updated; the exception becomes a
                // failed Result instead of propagating.
                return Exception.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Stays equal to the two-element arrays and the length check above.
            return 2;
        }
        #endregion
    }
}
