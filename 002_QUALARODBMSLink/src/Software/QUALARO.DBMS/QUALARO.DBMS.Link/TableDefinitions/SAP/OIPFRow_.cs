using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.CI.DBGenerate;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using static QUALARO.Globals.Utility.ResultExtensions;
using static QUALARO.DBMSRow.DBTable;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{    
    /// <summary>
	/// Table with definition of each column
    /// This table is derived from the base table because the base table needs to define the column properties and the row table needs to implement them.
	/// </summary>
	[Table(
        tableName:OIPF.TableName,
        tableDescription:"Landed Costs",
        autoIncrementIdentity:false,
        readonlyOnCloud:true,
        onLocal:true,
        requiresConnection:false,
        attacheOnly:true,
        modificationPermission:Table.ModificationPermission.ColumnsOnly
        )]
    public class OIPFRow : OIPF
    {
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Internal Number
        private ValueColumn<int> _docEntry;
        [Column(name:OIPF.DocEntry,
		primaryKey:true,
		ciKey:false,
		odbcType:OdbcType.Int,
		odbcSize:4,
		valueCanBeNull:true,
		defaultValue:null,
		description:"Internal Number",
		values:null,
		generationOrder:0,
        excludeFromDbMigrationComparison:false)]
        public QUALARO.DBMS.ValueColumn<int> DocEntry
        {
            get { return _docEntry; } 
			set { UpdateColumn(ref _docEntry, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS Barcode Id
        private ValueColumn<string> _qualaRo_BarcodeID;
        [Column(name:"U_QUALARO_BarcodeID",
		primaryKey:false,
		ciKey:true,
		odbcType:OdbcType.NVarChar,
		odbcSize:50,
		valueCanBeNull:false,
		defaultValue:null,
		description:"QUALARO.DMS Barcode Id",
		values:"0;0;50",
		generationOrder:66,
        excludeFromDbMigrationComparison:false)]
        public QUALARO.DBMS.ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; } 
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS File Id
        private ValueColumn<int> _cKSDMSFILEID;
        [Column(name:"U_CKSDMSFILEID",
		primaryKey:false,
		ciKey:true,
		odbcType:OdbcType.Int,
		odbcSize:4,
		valueCanBeNull:false,
		defaultValue:null,
		description:"QUALARO.DMS File Id",
		values:"2;0;11",
		generationOrder:64,
        excludeFromDbMigrationComparison:false)]
        public QUALARO.DBMS.ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; } 
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS Id
        private ValueColumn<int> _cKSDMSID;
        [Column(name:"U_CKSDMSID",
		primaryKey:false,
		ciKey:true,
		odbcType:OdbcType.Int,
		odbcSize:4,
		valueCanBeNull:false,
		defaultValue:null,
		description:"QUALARO.DMS Id",
		values:"2;0;11",
		generationOrder:63,
        excludeFromDbMigrationComparison:false)]
        public QUALARO.DBMS.ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; } 
			set { UpdateColumn(ref _cKSDMSID, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS Print GUID
        private ValueColumn<string> _cKSDMSPRINTGUID;
        [Column(name:"U_CKSDMSPRINTGUID",
		primaryKey:false,
		ciKey:true,
		odbcType:OdbcType.NVarChar,
		odbcSize:36,
		valueCanBeNull:false,
		defaultValue:null,
		description:"QUALARO.DMS Print GUID",
		values:"0;0;36",
		generationOrder:65,
        excludeFromDbMigrationComparison:false)]
        public QUALARO.DBMS.ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; } 
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }

        #region Constructors
        
        /// <summary>
		/// Constructor which initializes all the columns
		/// </summary>
		public OIPFRow()
		{
		    var columns = GetPropertyColumns();
            SetColumn(ref _docEntry, columns[OIPF.DocEntry]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
		}
        #endregion
        
        #region Column Value Methods
		/// <summary>
		/// Updates the columns with the specified values.  This method ignores the specified columns readonly state.
		/// </summary>
		/// <param name="values">The values to use to update the columns.  The key is the name of the column and the value is the value to set</param>
        /// <param name="valuesAreDbValues">Indicates that the specified values in the dictionary should be converted to their column equivalent first</param>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        { 
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        /// <summary>
        /// Gets the actual column values of the row
        /// </summary>
        /// <param name="valuesAreDbValues">Indicates that the returned values should first be converted to the database equivalent</param>
        /// <returns>Returns the actual column values of the row</returns>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);     
            return dict;
		}
		#endregion Column Value Methods
                
        #region Copy/Clone
        /// <summary>Clones this instance</summary>
        /// <returns>The new clone</returns>
        public OIPFRow Clone() => Clone(this);
        #endregion Copy/Clone

        #region Row Key Methods	
		/// <summary>
		/// Gets all the columns which comprise the primary key
		/// </summary>
		/// <returns>An array of all the columns which comprise the primary key</returns>
		public override string[] GetPrimaryKeyColumns() => new [] {OIPF.DocEntry};
        		
		/// <summary>
		/// Gets the primary keys of the row, which can be used to reobtain the row from the database.
		/// </summary>
		/// <returns>An array of primary key values which can be used to call GetRow.</returns>
		public override string[] GetPrimaryKeys() => new [] { _docEntry.Value.ToString() };

		/// <summary>Sets the primary keys of the row</summary>
		/// <param name="keys">The keys to set as the primary keys of the row in the same order as they are defined as a primary key</param>
		/// <returns>Whether the primary keys were set successfully</returns>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if(keys == null)
				return Result.Fail("Invalid set of keys");

			try
			{
				if(keys.Length != 1) 
					return Result.Fail("Invalid set of keys");

				UpdateColumn(ref _docEntry, keys[0], false);
				
			} 
			catch(Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <summary>Gets the total number of primary keys the row has</summary>
		/// <returns>The total number of primary keys</returns>
		public override int GetPrimaryKeyCount() => 1;
#endregion Row Key Methods
    }
}
