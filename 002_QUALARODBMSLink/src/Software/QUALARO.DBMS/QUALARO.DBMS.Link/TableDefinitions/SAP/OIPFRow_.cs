using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using static QUALARO.Globals.Utility.ResultExtensions;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{    
    /// <summary>
	/// Table with definition of each column
    /// This table is derived from the base table because the base table needs to define the column properties and the row table needs to implement them.
	/// </summary>
	[Table(
        name: OIPF.TableName,
        description: "Landed Costs",
        canInsert: false,
        canSelect: true,
        canUpdate: true,
        canDelete: false,
        autoGeneratePrimaryKeys: true,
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
		isPrimary: true,
		canBeNull: false,
		type: OdbcType.Int,
		size: 4,
		readOnly: true,
		defaultValue:null,
		description:"Internal Number",
		b1MetaData: null,
		weight: 0,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DocEntry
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
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 50,
		readOnly: false,
		defaultValue:null,
		description:"QUALARO.DMS Barcode Id",
		b1MetaData: "0;0;50",
		weight: 66,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_BarcodeID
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
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: false,
		defaultValue:null,
		description:"QUALARO.DMS File Id",
		b1MetaData: "2;0;11",
		weight: 64,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CKSDMSFILEID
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
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: false,
		defaultValue:null,
		description:"QUALARO.DMS Id",
		b1MetaData: "2;0;11",
		weight: 63,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CKSDMSID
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
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 36,
		readOnly: false,
		defaultValue:null,
		description:"QUALARO.DMS Print GUID",
		b1MetaData: "0;0;36",
		weight: 65,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> CKSDMSPRINTGUID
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
