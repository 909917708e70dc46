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
        name: OINV.TableName,
        description: "Ausgangsrechnung / A/R Invoice (oInvoices)",
        canInsert: false,
        canSelect: true,
        canUpdate: true,
        canDelete: false,
        autoGeneratePrimaryKeys: true,
        modificationPermission:Table.ModificationPermission.ColumnsOnly
        )]
    public class OINVRow : OINV, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Customer/Vendor Code
        private ValueColumn<string> _cardCode;
        [Column(name:OINV.CardCode,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 15,
		readOnly: true,
		defaultValue:null,
		description:"Customer/Vendor Code",
		b1MetaData: null,
		weight: 12,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> CardCode
        {
            get { return _cardCode; } 
			set { UpdateColumn(ref _cardCode, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Contact Person
        private ValueColumn<int> _cntctCode;
        [Column(name:OINV.CntctCode,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: true,
		defaultValue:null,
		description:"Contact Person",
		b1MetaData: null,
		weight: 51,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> CntctCode
        {
            get { return _cntctCode; } 
			set { UpdateColumn(ref _cntctCode, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Total Discount (FC)
        private ValueColumn<decimal> _discSumFC;
        [Column(name:OINV.DiscSumFC,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: false,
		defaultValue:null,
		description:"Total Discount (FC)",
		b1MetaData: null,
		weight: 21,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DiscSumFC
        {
            get { return _discSumFC; } 
			set { UpdateColumn(ref _discSumFC, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Currency
        private ValueColumn<string> _docCur;
        [Column(name:OINV.DocCur,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.NVarChar,
		size: 3,
		readOnly: false,
		defaultValue:null,
		description:"Document Currency",
		b1MetaData: null,
		weight: 22,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> DocCur
        {
            get { return _docCur; } 
			set { UpdateColumn(ref _docCur, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Posting Date
        private ValueColumn<System.DateTime> _docDate;
        [Column(name:OINV.DocDate,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.DateTime,
		size: 16,
		readOnly: true,
		defaultValue:null,
		description:"Posting Date",
		b1MetaData: null,
		weight: 10,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<System.DateTime> DocDate
        {
            get { return _docDate; } 
			set { UpdateColumn(ref _docDate, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Internal Number
        private ValueColumn<int> _docEntry;
        [Column(name:OINV.DocEntry,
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
		/// Description: Document Number
        private ValueColumn<int> _docNum;
        [Column(name:OINV.DocNum,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: true,
		defaultValue:null,
		description:"Document Number",
		b1MetaData: null,
		weight: 1,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DocNum
        {
            get { return _docNum; } 
			set { UpdateColumn(ref _docNum, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Rate
        private ValueColumn<decimal> _docRate;
        [Column(name:OINV.DocRate,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: false,
		defaultValue:null,
		description:"Document Rate",
		b1MetaData: null,
		weight: 23,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DocRate
        {
            get { return _docRate; } 
			set { UpdateColumn(ref _docRate, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Total
        private ValueColumn<decimal> _docTotal;
        [Column(name:OINV.DocTotal,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: false,
		defaultValue:null,
		description:"Document Total",
		b1MetaData: null,
		weight: 24,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DocTotal
        {
            get { return _docTotal; } 
			set { UpdateColumn(ref _docTotal, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Total (FC)
        private ValueColumn<decimal> _docTotalFC;
        [Column(name:OINV.DocTotalFC,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: false,
		defaultValue:null,
		description:"Document Total (FC)",
		b1MetaData: null,
		weight: 25,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> DocTotalFC
        {
            get { return _docTotalFC; } 
			set { UpdateColumn(ref _docTotalFC, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Draft Internal ID
        private ValueColumn<int> _draftKey;
        [Column(name:"draftKey",
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: false,
		defaultValue:"-1",
		description:"Document Draft Internal ID",
		b1MetaData: null,
		weight: 83,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> DraftKey
        {
            get { return _draftKey; } 
			set { UpdateColumn(ref _draftKey, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: BP Reference No.
        private ValueColumn<string> _numAtCard;
        [Column(name:OINV.NumAtCard,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 100,
		readOnly: true,
		defaultValue:null,
		description:"BP Reference No.",
		b1MetaData: null,
		weight: 15,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> NumAtCard
        {
            get { return _numAtCard; } 
			set { UpdateColumn(ref _numAtCard, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Document Owner
        private ValueColumn<int> _ownerCode;
        [Column(name:OINV.OwnerCode,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: false,
		defaultValue:null,
		description:"Document Owner",
		b1MetaData: null,
		weight: 211,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> OwnerCode
        {
            get { return _ownerCode; } 
			set { UpdateColumn(ref _ownerCode, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Adc Search Field 1
        private ValueColumn<string> _qualaRo_AdcSearch1;
        [Column(name:"U_QUALARO_AdcSearch1",
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 254,
		readOnly: false,
		defaultValue:null,
		description:"Adc Search Field 1",
		b1MetaData: "0;0;254",
		weight: 430,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdcSearch1
        {
            get { return _qualaRo_AdcSearch1; } 
			set { UpdateColumn(ref _qualaRo_AdcSearch1, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Adc Search Field 2
        private ValueColumn<string> _qualaRo_AdcSearch2;
        [Column(name:"U_QUALARO_AdcSearch2",
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 254,
		readOnly: false,
		defaultValue:null,
		description:"Adc Search Field 2",
		b1MetaData: "0;0;254",
		weight: 431,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdcSearch2
        {
            get { return _qualaRo_AdcSearch2; } 
			set { UpdateColumn(ref _qualaRo_AdcSearch2, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS Adr Reference
        private ValueColumn<string> _qualaRo_AdrDocRef;
        [Column(name:"U_QUALARO_AdrDocRef",
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.NVarChar,
		size: 100,
		readOnly: false,
		defaultValue:null,
		description:"QUALARO.DMS Adr Reference",
		b1MetaData: "0;0;100",
		weight: 412,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_AdrDocRef
        {
            get { return _qualaRo_AdrDocRef; } 
			set { UpdateColumn(ref _qualaRo_AdrDocRef, value); }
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
		weight: 413,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> QUALARO_BarcodeID
        {
            get { return _qualaRo_BarcodeID; } 
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: QUALARO.DMS Send eINVOICE
        private ValueColumn<QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        [Column(name:"U_QUALARO_Send_eINV",
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.NVarChar,
		size: 1,
		readOnly: false,
		defaultValue:"B",
		description:"QUALARO.DMS Send eINVOICE",
		b1MetaData: "0;0;1",
		weight: 432,
        unique: false)]
        [ValidValue(dbValue: "B",description: "BP Default", value: QUALARO_Send_eINVs.BPDefault)]
        [ValidValue(dbValue: "G",description: "Yes - Generate new", value: QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue(dbValue: "N",description: "No", value: QUALARO_Send_eINVs.No)]
        [ValidValue(dbValue: "S",description: "No - Sent", value: QUALARO_Send_eINVs.No_Sent)]
        [ValidValue(dbValue: "Y",description: "Yes", value: QUALARO_Send_eINVs.Yes)]
        public QUALARO.DBMS.Link.ValueColumn<QUALARO_Send_eINVs> QUALARO_Send_eINV
        {
            get { return _qualaRo_Send_eINV; } 
			set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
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
		weight: 410,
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
		weight: 409,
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
		weight: 411,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; } 
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Date of Update
        private ValueColumn<System.DateTime> _updateDate;
        [Column(name:OINV.UpdateDate,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.DateTime,
		size: 16,
		readOnly: true,
		defaultValue:null,
		description:"Date of Update",
		b1MetaData: null,
		weight: 62,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<System.DateTime> UpdateDate
        {
            get { return _updateDate; } 
			set { UpdateColumn(ref _updateDate, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Update Full Time
        private ValueColumn<int> _updateTS;
        [Column(name:OINV.UpdateTS,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Int,
		size: 4,
		readOnly: true,
		defaultValue:null,
		description:"Update Full Time",
		b1MetaData: null,
		weight: 321,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<int> UpdateTS
        {
            get { return _updateTS; } 
			set { UpdateColumn(ref _updateTS, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Total Tax
        private ValueColumn<decimal> _vatSum;
        [Column(name:OINV.VatSum,
		isPrimary: false,
		canBeNull: true,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: true,
		defaultValue:null,
		description:"Total Tax",
		b1MetaData: null,
		weight: 17,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> VatSum
        {
            get { return _vatSum; } 
			set { UpdateColumn(ref _vatSum, value); }
        }
        /// <summary>
		///Value for the specified table column 
		/// </summary>
		/// Description: Tax Amount (FC)
        private ValueColumn<decimal> _vatSumFC;
        [Column(name:OINV.VatSumFC,
		isPrimary: false,
		canBeNull: false,
		type: OdbcType.Decimal,
		size: 21,
		readOnly: false,
		defaultValue:null,
		description:"Tax Amount (FC)",
		b1MetaData: null,
		weight: 18,
        unique: false)]
        public QUALARO.DBMS.Link.ValueColumn<decimal> VatSumFC
        {
            get { return _vatSumFC; } 
			set { UpdateColumn(ref _vatSumFC, value); }
        }
        
        #region Constructors
        
        /// <summary>
		/// Constructor which initializes all the columns
		/// </summary>
		public OINVRow()
		{
		    var columns = GetPropertyColumns();
            SetColumn(ref _cardCode, columns[OINV.CardCode]);
            SetColumn(ref _cntctCode, columns[OINV.CntctCode]);
            SetColumn(ref _discSumFC, columns[OINV.DiscSumFC]);
            SetColumn(ref _docCur, columns[OINV.DocCur]);
            SetColumn(ref _docDate, columns[OINV.DocDate]);
            SetColumn(ref _docEntry, columns[OINV.DocEntry]);
            SetColumn(ref _docNum, columns[OINV.DocNum]);
            SetColumn(ref _docRate, columns[OINV.DocRate]);
            SetColumn(ref _docTotal, columns[OINV.DocTotal]);
            SetColumn(ref _docTotalFC, columns[OINV.DocTotalFC]);
            SetColumn(ref _draftKey, columns["DraftKey"]);
            SetColumn(ref _numAtCard, columns[OINV.NumAtCard]);
            SetColumn(ref _ownerCode, columns[OINV.OwnerCode]);
            SetColumn(ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"]);
            SetColumn(ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"]);
            SetColumn(ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"]);
            SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
            SetColumn(ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"]);
            SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
            SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
            SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
            SetColumn(ref _updateDate, columns[OINV.UpdateDate]);
            SetColumn(ref _updateTS, columns[OINV.UpdateTS]);
            SetColumn(ref _vatSum, columns[OINV.VatSum]);
            SetColumn(ref _vatSumFC, columns[OINV.VatSumFC]);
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
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cntctCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _discSumFC, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docCur, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docRate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docTotalFC, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _draftKey, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _numAtCard, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdcSearch2, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_AdrDocRef, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatSum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _vatSumFC, values, valuesAreDbValues);
        }

        /// <summary>
        /// Gets the actual column values of the row
        /// </summary>
        /// <param name="valuesAreDbValues">Indicates that the returned values should first be converted to the database equivalent</param>
        /// <returns>Returns the actual column values of the row</returns>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column column, object value)> dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _cardCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cntctCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _discSumFC, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docCur, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docRate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotal, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotalFC, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _draftKey, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _numAtCard, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch1, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdcSearch2, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_AdrDocRef, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _vatSumFC, dict, valuesAreDbValues);     
            return dict;
		}
		#endregion Column Value Methods
                
        #region Copy/Clone
        /// <summary>Clones this instance</summary>
        /// <returns>The new clone</returns>
        public OINVRow Clone() => Clone(this);
        #endregion Copy/Clone

        #region Row Key Methods	
		/// <summary>
		/// Gets all the columns which comprise the primary key
		/// </summary>
		/// <returns>An array of all the columns which comprise the primary key</returns>
		public override string[] GetPrimaryKeyColumns() => new [] {OINV.DocEntry};
        		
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
        #region Getter/Setter Methods
        /// <summary>Gets the name of the contact column</summary>
        /// <returns>The name of the contact column</returns>
        public string GetContactColumn() => OINV.CntctCode;

        /// <summary>Gets the contact</summary>
        /// <returns>The contact</returns>
        public int GetContact() => _cntctCode.Value;

        /// <summary>Sets the contact</summary>
        /// <param name="contact">The contact</param>
        public void SetContact(int contact) => UpdateColumn(ref _cntctCode, contact, false);

        /// <summary>Gets the name of the customer column</summary>
        /// <returns>The name of the customer column</returns>
        public string GetCustomerColumn() => OINV.CardCode;

        /// <summary>Gets the customer</summary>
        /// <returns>The customer</returns>
        public string GetCustomer() => _cardCode.Value;

        /// <summary>Sets the customer</summary>
        /// <param name="customer">The customer</param>
        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer, false);

        /// <summary>Gets the name of the date column</summary>
        /// <returns>The name of the date column</returns>
        public string GetDateColumn() => OINV.DocDate;

        /// <summary>Gets the date</summary>
        /// <returns>The date</returns>
        public System.DateTime GetDate() => _docDate.Value;

        /// <summary>Sets the date</summary>
        /// <param name="date">The date</param>
        public void SetDate(System.DateTime date) => UpdateColumn(ref _docDate, date, false);

        /// <summary>Gets the name of the doc num column</summary>
        /// <returns>The name of the doc num column</returns>
        public string GetDocNumColumn() => OINV.DocNum;

        /// <summary>Gets the doc num</summary>
        /// <returns>The doc num</returns>
        public string GetDocNum() => _docNum.Value.ToString();

        /// <summary>Sets the doc num</summary>
        /// <param name="docNum">The doc num</param>
        public void SetDocNum(string docNum) => UpdateColumn(ref _docNum, docNum, false);

        /// <summary>Gets the name of the draft key column</summary>
        /// <returns>The name of the draft key column</returns>
        public string GetDraftKeyColumn() => OINV.DraftKey;

        /// <summary>Gets the draft key</summary>
        /// <returns>The draft key</returns>
        public int GetDraftKey() => _draftKey.Value;

        /// <summary>Sets the draft key</summary>
        /// <param name="draftKey">The draft key</param>
        public void SetDraftKey(int draftKey) => UpdateColumn(ref _draftKey, draftKey, false);

        /// <summary>Gets the name of the reference column</summary>
        /// <returns>The name of the reference column</returns>
        public string GetReferenceColumn() => OINV.NumAtCard;

        /// <summary>Gets the reference</summary>
        /// <returns>The reference</returns>
        public string GetReference() => _numAtCard.Value;

        /// <summary>Sets the reference</summary>
        /// <param name="reference">The reference</param>
        public void SetReference(string reference) => UpdateColumn(ref _numAtCard, reference, false);

        /// <summary>Gets the name of the update date column</summary>
        /// <returns>The name of the update date column</returns>
        public string GetUpdateDateColumn() => OINV.UpdateDate;

        /// <summary>Gets the update date</summary>
        /// <returns>The update date</returns>
        public System.DateTime GetUpdateDate() => _updateDate.Value;

        /// <summary>Sets the update date</summary>
        /// <param name="updateDate">The update date</param>
        public void SetUpdateDate(System.DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);

        /// <summary>Gets the name of the update time column</summary>
        /// <returns>The name of the update time column</returns>
        public string GetUpdateTimeColumn() => OINV.UpdateTS;

        /// <summary>Gets the update time</summary>
        /// <returns>The update time</returns>
        public int GetUpdateTime() => _updateTS.Value;

        /// <summary>Sets the update time</summary>
        /// <param name="updateTime">The update time</param>
        public void SetUpdateTime(int updateTime) => UpdateColumn(ref _updateTS, updateTime, false);

        /// <summary>Gets the name of the vat column</summary>
        /// <returns>The name of the vat column</returns>
        public string GetVatColumn() => OINV.VatSum;

        /// <summary>Gets the vat</summary>
        /// <returns>The vat</returns>
        public decimal GetVat() => _vatSum.Value;

        /// <summary>Sets the vat</summary>
        /// <param name="vat">The vat</param>
        public void SetVat(decimal vat) => UpdateColumn(ref _vatSum, vat, false);
        #endregion
    }
}
