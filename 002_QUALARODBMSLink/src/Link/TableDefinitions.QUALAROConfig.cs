using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    #region Table QUALARO_LICENSE
    
    /// <summary>
    /// Represents a table for storing license data.
    /// </summary>
    [Table("@QUALARO_LICENSE", "QUALARO.DMS License", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class LICENSERow : LICENSE, INoObject
    {
                
        /// <summary>
        /// Code is the only key column (second Column argument true) and the only non-nullable one
        /// apart from Name. It allows 50 characters while Name allows 100, so copying any Code into
        /// Name always fits.
        /// </summary>
        private ValueColumn<System.String> _s_Code;
        /// <summary>
        /// Code / Code
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<System.String> S_Code 
        { 
            get 
            { 
                return _s_Code; 
            }
            set 
            { 
                // Setting Code also writes the same value into Name, because Name has no setter of
                // its own and must always equal Code. Both writes use the value passed here, so
                // any change to this setter must keep the two fields in step.
                UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value);
            } 
        }
                
        private ValueColumn<System.String> _s_Name;
        /// <summary>
        /// Name / Name
        /// <br/><br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<System.String> S_Name 
        { 
            get 
            { 
                return _s_Name; 
            }
            set 
            { 
                // Name can only change through the Code setter or SetPrimaryKeys, which both copy
                // the Code value into it. Assigning this property directly always throws.
                throw new System.InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            } 
        }
                
        /// <summary>
        /// The column is NVarChar(254) held as String, not DateTime, so no date conversion happens
        /// here.
        /// </summary>
        private ValueColumn<System.String> _cloudExpiressDate;
        /// <summary>
        /// U_CloudExpiressDate / CloudExpiressDate
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_CloudExpiressDate", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "CloudExpiressDate", "0;0;254", 7, false)]
        public ValueColumn<System.String> CloudExpiressDate 
        { 
            get 
            { 
                return _cloudExpiressDate; 
            }
            set 
            { 
                UpdateColumn(ref _cloudExpiressDate, value);
            } 
        }
                
        private ValueColumn<System.String> _cloudLicState;
        /// <summary>
        /// U_CloudLicState / CloudLicState
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_CloudLicState", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "CloudLicState", "0;0;254", 6, false)]
        public ValueColumn<System.String> CloudLicState 
        { 
            get 
            { 
                return _cloudLicState; 
            }
            set 
            { 
                UpdateColumn(ref _cloudLicState, value);
            } 
        }
                
        private ValueColumn<System.DateTime> _date;
        /// <summary>
        /// U_Date / Date
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// 
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Date", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 2, false)]
        public ValueColumn<System.DateTime> Date 
        { 
            get 
            { 
                return _date; 
            }
            set 
            { 
                UpdateColumn(ref _date, value);
            } 
        }
                
        /// <summary>
        /// NText with length 1073741823, which is 2^30 − 1. LicFile is therefore not capped at 254
        /// characters like the NVarChar columns.
        /// </summary>
        private ValueColumn<System.String> _licFile;
        /// <summary>
        /// U_LicFile / LicFile
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Memo<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_LicFile", false, true, System.Data.Odbc.OdbcType.NText, 1073741823, false, null, "LicFile", "1;0;0", 5, false)]
        public ValueColumn<System.String> LicFile 
        { 
            get 
            { 
                return _licFile; 
            }
            set 
            { 
                UpdateColumn(ref _licFile, value);
            } 
        }
                
        private ValueColumn<System.String> _licFolder;
        /// <summary>
        /// U_LicFolder / LicFolder
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_LicFolder", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "LicFolder", "0;0;254", 4, false)]
        public ValueColumn<System.String> LicFolder 
        { 
            get 
            { 
                return _licFolder; 
            }
            set 
            { 
                UpdateColumn(ref _licFolder, value);
            } 
        }
                
        /// <summary>
        /// Time is held as Int16 and stored as SmallInt, although its description says db_Date with
        /// subtype st_Time. Code reading it gets a number, not a DateTime, and combines it with
        /// Date itself if needed.
        /// </summary>
        private ValueColumn<System.Int16> _time;
        /// <summary>
        /// U_Time / Time
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// Subtype = st_Time<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Time", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 3, false)]
        public ValueColumn<System.Int16> Time 
        { 
            get 
            { 
                return _time; 
            }
            set 
            { 
                UpdateColumn(ref _time, value);
            } 
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="LICENSERow"/> clas.
        /// </summary>
        public LICENSERow() : base()
        {
            // Entries are looked up by property name (S_Code, not the database name Code).
            // Renaming a property without changing its key here makes the ReadOnlyDictionary
            // indexer throw KeyNotFoundException whenever a row is constructed.
            System.Collections.ObjectModel.ReadOnlyDictionary<System.String, Column> c = GetPropertyColumns();
            // Each ValueColumn field is bound here to its column metadata. A column added to this
            // class needs a line here, in UpdateColumnValues and in GetColumnValues. Otherwise
            // those methods leave it out.
            SetColumn<System.String>(ref _s_Code, c["S_Code"]);
            SetColumn<System.String>(ref _s_Name, c["S_Name"]);
            SetColumn<System.String>(ref _cloudExpiressDate, c["CloudExpiressDate"]);
            SetColumn<System.String>(ref _cloudLicState, c["CloudLicState"]);
            SetColumn<System.DateTime>(ref _date, c["Date"]);
            SetColumn<System.String>(ref _licFile, c["LicFile"]);
            SetColumn<System.String>(ref _licFolder, c["LicFolder"]);
            SetColumn<System.Int16>(ref _time, c["Time"]);
        }
        
        /// <summary>
        /// Fills every column field from the dictionary. valuesAreDbValues is passed unchanged to
        /// each call, so every column handles it the same way.
        /// </summary>
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<System.String, System.Object> values, bool valuesAreDbValues)
        {
            // Update values.
            UpdateColumnFromValues<System.String>(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _cloudExpiressDate, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _cloudLicState, values, valuesAreDbValues);
            UpdateColumnFromValues<System.DateTime>(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _licFile, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _licFolder, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int16>(ref _time, values, valuesAreDbValues);
        }
        
        /// <summary>
        /// Builds a new dictionary on each call. Callers may add or remove entries without changing
        /// this row's fields.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<System.String, (Column column, System.Object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new System.Collections.Generic.Dictionary<System.String, (Column Column, System.Object Value)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cloudExpiressDate, result, valuesAreDbValues);
            AddColumnToDictionary(ref _cloudLicState, result, valuesAreDbValues);
            AddColumnToDictionary(ref _date, result, valuesAreDbValues);
            AddColumnToDictionary(ref _licFile, result, valuesAreDbValues);
            AddColumnToDictionary(ref _licFolder, result, valuesAreDbValues);
            AddColumnToDictionary(ref _time, result, valuesAreDbValues);
            return result;
        }
        
        /// <summary>
        /// Performs runtime cloning of this <see cref="LICENSERow"/>.
        /// </summary>
        /// <returns>A cloned <see cref="LICENSERow"/>.</returns>
        /// <remarks>
        /// One use for this is to break object links when setting default values for a new row.
        /// </remarks>
        public LICENSERow Clone()
        {
            return Clone<LICENSERow>(this);
        }
        
        /// <summary>
        /// Names the key columns in the same order in which GetPrimaryKeys returns their values and
        /// SetPrimaryKeys takes them. Its length must equal GetPrimaryKeyCount.
        /// </summary>
        public override System.String[] GetPrimaryKeyColumns()
        {
            return new System.String[] {
                    LICENSE.S_Code};
        }
        
        /// <summary>
        /// Reads only the Code field. Name is not part of the key, even though it always carries
        /// the same value.
        /// </summary>
        public override System.String[] GetPrimaryKeys()
        {
            return new System.String[]
            {
                    _s_Code.Value};
        }
        
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params System.String[] keys)
        {
            // Exactly one key is accepted because Code is the only key column. A null array, an
            // empty array or more than one element returns a failed Result instead of throwing.
            if (keys == null || keys.Length != 1) {
				return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
			}

            try
            {
                // Set all keys.
				UpdateColumn<string>(ref _s_Code, keys[0]);
				// Name gets the same key as Code, so the rule enforced by the S_Name setter still
				// holds after a key change. The field is written directly because the S_Name
				// property setter would throw.
				UpdateColumn<string>(ref _s_Name, keys[0]);
            }
            catch (System.Exception ex)
            {
				// Any exception from either update becomes a failed Result. Callers must check the
				// returned Result rather than wait for an exception.
				return ex.AsResult("Unable to set all keys");
			}

			return QUALARO.Globals.Utility.Result.SuccessResult;
        }
        
        /// <summary>
        /// Must stay equal to the length of GetPrimaryKeyColumns and to the single key that
        /// SetPrimaryKeys checks for.
        /// </summary>
        public override int GetPrimaryKeyCount() { return 1; }
        
        /// <summary>
        /// Always true here, matching the S_Code and S_Name setters that keep Name equal to Code.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }
    }
    #endregion
    
    #region Table QUALARO_MAILDOCSETTINGS
    
    /// <summary>
    /// Represents a base class to use for tables whose underlying row type is <see cref="MAILDOCSETTINGSRow"/>.
    /// </summary>
    /// <remarks>
    /// Intended to be used by table classes such as <code>public class SMS : MAILDOCSETTINGS</code>.
    /// </remarks>
    public abstract class MAILDOCSETTINGS : TableDefinitionBase
    {
        /// <summary>
        /// These constants are database column names, with a "U_" prefix on user fields. Each must
        /// match the first argument of the corresponding Column attribute in MAILDOCSETTINGSRow.
        /// GetPrimaryKeyColumns returns S_Code from here.
        /// </summary>
        public const string TableName = "@QUALARO_MAILDOCSETTINGS";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string Date = "U_Date";
        public const string DocTotal = "U_DocTotal";
        public const string ObjType = "U_ObjType";
        public const string Time = "U_Time";
        public const string TotalSent = "U_TotalSent";
        /// <summary>
        /// Prevents a default instance of the <see cref="MAILDOCSETTINGS"/> class from being created.
        /// </summary>
        protected MAILDOCSETTINGS() : base() { }
    }
    
    
    /// <summary>
    /// Represents a table for storing Mail Document Settings.</summary>
    [Table("@QUALARO_MAILDOCSETTINGS", "QUALARO.DMS Mail Document Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class MAILDOCSETTINGSRow : MAILDOCSETTINGS, INoObject
    {
                
        /// <summary>
        /// Code is limited to 50 characters, and Name to 100, so the copy into Name never exceeds
        /// its length.
        /// </summary>
        private ValueColumn<System.String> _s_Code;
        /// <summary>
        /// Code / Code
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<System.String> S_Code 
        { 
            get 
            { 
                return _s_Code; 
            }
            set 
            { 
                // As in LICENSERow, assigning Code also copies the value into Name. This is the
                // only property path that changes Name.
                UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value);
            } 
        }
                
        private ValueColumn<System.String> _s_Name;
        /// <summary>
        /// Name / Name
        /// <br/><br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<System.String> S_Name 
        { 
            get 
            { 
                return _s_Name; 
            }
            set 
            { 
                // Direct assignment always throws. Name follows Code through the S_Code setter and
                // SetPrimaryKeys.
                throw new System.InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            } 
        }
                
        private ValueColumn<System.DateTime> _date;
        /// <summary>
        /// U_Date / Date
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// 
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Date", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 2, false)]
        public ValueColumn<System.DateTime> Date 
        { 
            get 
            { 
                return _date; 
            }
            set 
            { 
                UpdateColumn(ref _date, value);
            } 
        }
                
        private ValueColumn<System.Int32> _docTotal;
        /// <summary>
        /// U_DocTotal / DocTotal
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Numeric<br/>
        /// Subtype = st_None<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_DocTotal", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "DocTotal", "2;0;10", 5, false)]
        public ValueColumn<System.Int32> DocTotal 
        { 
            get 
            { 
                return _docTotal; 
            }
            set 
            { 
                UpdateColumn(ref _docTotal, value);
            } 
        }
                
        private ValueColumn<System.Int32> _objType;
        /// <summary>
        /// U_ObjType / ObjType
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Numeric<br/>
        /// Subtype = st_None<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_ObjType", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "ObjType", "2;0;10", 4, false)]
        public ValueColumn<System.Int32> ObjType 
        { 
            get 
            { 
                return _objType; 
            }
            set 
            { 
                UpdateColumn(ref _objType, value);
            } 
        }
                
        /// <summary>
        /// Like LICENSERow.Time, this is a SmallInt held as Int16, not a DateTime.
        /// </summary>
        private ValueColumn<System.Int16> _time;
        /// <summary>
        /// U_Time / Time
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// Subtype = st_Time<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Time", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 3, false)]
        public ValueColumn<System.Int16> Time 
        { 
            get 
            { 
                return _time; 
            }
            set 
            { 
                UpdateColumn(ref _time, value);
            } 
        }
                
        private ValueColumn<System.Int32> _totalSent;
        /// <summary>
        /// U_TotalSent / TotalSent
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Numeric<br/>
        /// Subtype = st_None<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_TotalSent", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "TotalSent", "2;0;10", 6, false)]
        public ValueColumn<System.Int32> TotalSent 
        { 
            get 
            { 
                return _totalSent; 
            }
            set 
            { 
                UpdateColumn(ref _totalSent, value);
            } 
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="MAILDOCSETTINGSRow"/> clas.
        /// </summary>
        public MAILDOCSETTINGSRow() : base()
        {
            // Keys are property names, not database names. A mismatch throws KeyNotFoundException
            // on construction.
            System.Collections.ObjectModel.ReadOnlyDictionary<System.String, Column> c = GetPropertyColumns();
            // Every field must be bound here before UpdateColumnValues or GetColumnValues runs on
            // it. The list must cover the same seven columns as both of those methods.
            SetColumn<System.String>(ref _s_Code, c["S_Code"]);
            SetColumn<System.String>(ref _s_Name, c["S_Name"]);
            SetColumn<System.DateTime>(ref _date, c["Date"]);
            SetColumn<System.Int32>(ref _docTotal, c["DocTotal"]);
            SetColumn<System.Int32>(ref _objType, c["ObjType"]);
            SetColumn<System.Int16>(ref _time, c["Time"]);
            SetColumn<System.Int32>(ref _totalSent, c["TotalSent"]);
        }
        
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<System.String, System.Object> values, bool valuesAreDbValues)
        {
            // Update values.
            UpdateColumnFromValues<System.String>(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues<System.DateTime>(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int32>(ref _docTotal, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int32>(ref _objType, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int16>(ref _time, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int32>(ref _totalSent, values, valuesAreDbValues);
        }
        
        /// <summary>
        /// A new dictionary per call, holding one entry for each of the seven columns bound in the
        /// constructor.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<System.String, (Column column, System.Object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new System.Collections.Generic.Dictionary<System.String, (Column Column, System.Object Value)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _date, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docTotal, result, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, result, valuesAreDbValues);
            AddColumnToDictionary(ref _time, result, valuesAreDbValues);
            AddColumnToDictionary(ref _totalSent, result, valuesAreDbValues);
            return result;
        }
        
        /// <summary>
        /// Performs runtime cloning of this <see cref="MAILDOCSETTINGSRow"/>.
        /// </summary>
        /// <returns>A cloned <see cref="MAILDOCSETTINGSRow"/>.</returns>
        /// <remarks>
        /// One use for this is to break object links when setting default values for a new row.
        /// </remarks>
        public MAILDOCSETTINGSRow Clone()
        {
            // Uses the shared Clone helper typed to this row class, so the copy is a
            // MAILDOCSETTINGSRow with the same columns.
            return Clone<MAILDOCSETTINGSRow>(this);
        }
        
        public override System.String[] GetPrimaryKeyColumns()
        {
            return new System.String[] {
                    MAILDOCSETTINGS.S_Code};
        }
        
        public override System.String[] GetPrimaryKeys()
        {
            return new System.String[]
            {
                    _s_Code.Value};
        }
        
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params System.String[] keys)
        {
            // Only a single-element key array is accepted. Any other shape returns a failed Result
            // and leaves both fields untouched.
            if (keys == null || keys.Length != 1) {
				return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
			}

            try
            {
                // Set all keys.
				UpdateColumn<string>(ref _s_Code, keys[0]);
				// Name is written from the field, not the property, for the same reason as in
				// LICENSERow: the S_Name setter always throws.
				UpdateColumn<string>(ref _s_Name, keys[0]);
            }
            catch (System.Exception ex)
            {
				// Exceptions are returned as a failed Result, not rethrown.
				return ex.AsResult("Unable to set all keys");
			}

			return QUALARO.Globals.Utility.Result.SuccessResult;
        }
        
        public override int GetPrimaryKeyCount() { return 1; }
        
        public bool UsesCodeAsName()
        {
            return true;
        }
    }
    #endregion
    
    #region Table QUALARO_MAILDOCTRANSFER
    
    /// <summary>
    /// Represents a base class to use for tables whose underlying row type is <see cref="MAILDOCTRANSFERRow"/>.
    /// </summary>
    /// <remarks>
    /// Intended to be used by table classes such as <code>public class SMS : MAILDOCTRANSFER</code>.
    /// </remarks>
    public abstract class MAILDOCTRANSFER : TableDefinitionBase
    {
        /// <summary>
        /// Database column names for MAILDOCTRANSFERRow. Each must match the first argument of the
        /// matching Column attribute. Constants without the S_ prefix carry the "U_" prefix in
        /// their value.
        /// </summary>
        public const string TableName = "@QUALARO_MAILDOCTRANSFER";
        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string Date = "U_Date";
        public const string DocSettingsCode = "U_DocSettingsCode";
        public const string Log = "U_Log";
        public const string PrimaryKey1 = "U_PrimaryKey1";
        public const string PrimaryKey2 = "U_PrimaryKey2";
        public const string ReceiverMail = "U_ReceiverMail";
        public const string Successful = "U_Successful";
        public const string Time = "U_Time";
        /// <summary>
        /// Prevents a default instance of the <see cref="MAILDOCTRANSFER"/> class from being created.
        /// </summary>
        protected MAILDOCTRANSFER() : base() { }
    }
    
    
    /// <summary>
    /// Represents a table for storing Mail Document Transfer.</summary>
    [Table("@QUALARO_MAILDOCTRANSFER", "QUALARO.DMS Mail Document Transfer", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class MAILDOCTRANSFERRow : MAILDOCTRANSFER, INoObject
    {
                
        /// <summary>
        /// The only key column, 50 characters. The value is mirrored into the 100-character Name
        /// column.
        /// </summary>
        private ValueColumn<System.String> _s_Code;
        /// <summary>
        /// Code / Code
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<System.String> S_Code 
        { 
            get 
            { 
                return _s_Code; 
            }
            set 
            { 
                // Code and Name are written together here, as in the other row classes, so Name
                // always mirrors Code after a property assignment.
                UpdateColumn(ref _s_Code, value); UpdateColumn(ref _s_Name, value);
            } 
        }
                
        private ValueColumn<System.String> _s_Name;
        /// <summary>
        /// Name / Name
        /// <br/><br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<System.String> S_Name 
        { 
            get 
            { 
                return _s_Name; 
            }
            set 
            { 
                // Always throws. Set Code instead, which fills Name with the same value.
                throw new System.InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            } 
        }
                
        private ValueColumn<System.DateTime> _date;
        /// <summary>
        /// U_Date / Date
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// 
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Date", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 3, false)]
        public ValueColumn<System.DateTime> Date 
        { 
            get 
            { 
                return _date; 
            }
            set 
            { 
                UpdateColumn(ref _date, value);
            } 
        }
                
        /// <summary>
        /// Allows 50 characters, the same length as the Code column of MAILDOCSETTINGSRow, so any
        /// Code from that table fits without truncation.
        /// </summary>
        private ValueColumn<System.String> _docSettingsCode;
        /// <summary>
        /// U_DocSettingsCode / DocSettingsCode
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..50<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_DocSettingsCode", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "DocSettingsCode", "0;0;50", 2, false)]
        public ValueColumn<System.String> DocSettingsCode 
        { 
            get 
            { 
                return _docSettingsCode; 
            }
            set 
            { 
                UpdateColumn(ref _docSettingsCode, value);
            } 
        }
                
        /// <summary>
        /// NText of up to 2^30 − 1 characters, the same size as LICENSERow.LicFile, unlike the
        /// 254-character text columns.
        /// </summary>
        private ValueColumn<System.String> _log;
        /// <summary>
        /// U_Log / Log
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Memo<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Log", false, true, System.Data.Odbc.OdbcType.NText, 1073741823, false, null, "Log", "1;0;0", 8, false)]
        public ValueColumn<System.String> Log 
        { 
            get 
            { 
                return _log; 
            }
            set 
            { 
                UpdateColumn(ref _log, value);
            } 
        }
                
        private ValueColumn<System.String> _primaryKey1;
        /// <summary>
        /// U_PrimaryKey1 / PrimaryKey1
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_PrimaryKey1", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "PrimaryKey1", "0;0;254", 5, false)]
        public ValueColumn<System.String> PrimaryKey1 
        { 
            get 
            { 
                return _primaryKey1; 
            }
            set 
            { 
                UpdateColumn(ref _primaryKey1, value);
            } 
        }
                
        private ValueColumn<System.String> _primaryKey2;
        /// <summary>
        /// U_PrimaryKey2 / PrimaryKey2
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_PrimaryKey2", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "PrimaryKey2", "0;0;254", 6, false)]
        public ValueColumn<System.String> PrimaryKey2 
        { 
            get 
            { 
                return _primaryKey2; 
            }
            set 
            { 
                UpdateColumn(ref _primaryKey2, value);
            } 
        }
                
        private ValueColumn<System.String> _receiverMail;
        /// <summary>
        /// U_ReceiverMail / ReceiverMail
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Alpha<br/>
        /// Subtype = st_None<br/>
        /// 0..254<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_ReceiverMail", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "ReceiverMail", "0;0;254", 7, false)]
        public ValueColumn<System.String> ReceiverMail 
        { 
            get 
            { 
                return _receiverMail; 
            }
            set 
            { 
                UpdateColumn(ref _receiverMail, value);
            } 
        }
                
        /// <summary>
        /// Held as Int16 (SmallInt) rather than a bool, so readers compare numbers.
        /// </summary>
        private ValueColumn<System.Int16> _successful;
        /// <summary>
        /// U_Successful / Successful
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Numeric<br/>
        /// Subtype = st_None<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Successful", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Successful", "2;0;3", 9, false)]
        public ValueColumn<System.Int16> Successful 
        { 
            get 
            { 
                return _successful; 
            }
            set 
            { 
                UpdateColumn(ref _successful, value);
            } 
        }
                
        /// <summary>
        /// A SmallInt held as Int16, separate from the DateTime in Date.
        /// </summary>
        private ValueColumn<System.Int16> _time;
        /// <summary>
        /// U_Time / Time
        /// <br/><br/>
        /// Is nullable: 
        /// True<br/>
        /// Is key column: 
        /// False<br/>
        /// Is calculated column: 
        /// False
        /// <br/><br/>
        /// 
        /// Data description:<br/>
        /// Type = db_Date<br/>
        /// Subtype = st_Time<br/>
        /// Default value implementation: <code><![CDATA[Not defined]]></code>
        /// </summary>
        [Column("U_Time", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 4, false)]
        public ValueColumn<System.Int16> Time 
        { 
            get 
            { 
                return _time; 
            }
            set 
            { 
                UpdateColumn(ref _time, value);
            } 
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="MAILDOCTRANSFERRow"/> clas.
        /// </summary>
        public MAILDOCTRANSFERRow() : base()
        {
            // Keys are property names such as "DocSettingsCode", not "U_DocSettingsCode". A
            // missing key throws when a row is constructed.
            System.Collections.ObjectModel.ReadOnlyDictionary<System.String, Column> c = GetPropertyColumns();
            // The ten columns bound here must match the ten handled in UpdateColumnValues and
            // GetColumnValues.
            SetColumn<System.String>(ref _s_Code, c["S_Code"]);
            SetColumn<System.String>(ref _s_Name, c["S_Name"]);
            SetColumn<System.DateTime>(ref _date, c["Date"]);
            SetColumn<System.String>(ref _docSettingsCode, c["DocSettingsCode"]);
            SetColumn<System.String>(ref _log, c["Log"]);
            SetColumn<System.String>(ref _primaryKey1, c["PrimaryKey1"]);
            SetColumn<System.String>(ref _primaryKey2, c["PrimaryKey2"]);
            SetColumn<System.String>(ref _receiverMail, c["ReceiverMail"]);
            SetColumn<System.Int16>(ref _successful, c["Successful"]);
            SetColumn<System.Int16>(ref _time, c["Time"]);
        }
        
        internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<System.String, System.Object> values, bool valuesAreDbValues)
        {
            // Update values.
            UpdateColumnFromValues<System.String>(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues<System.DateTime>(ref _date, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _docSettingsCode, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _log, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _primaryKey1, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _primaryKey2, values, valuesAreDbValues);
            UpdateColumnFromValues<System.String>(ref _receiverMail, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int16>(ref _successful, values, valuesAreDbValues);
            UpdateColumnFromValues<System.Int16>(ref _time, values, valuesAreDbValues);
        }
        
        /// <summary>
        /// A new dictionary per call, holding one entry for each of the ten columns bound in the
        /// constructor.
        /// </summary>
        internal override System.Collections.Generic.Dictionary<System.String, (Column column, System.Object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new System.Collections.Generic.Dictionary<System.String, (Column Column, System.Object Value)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _date, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docSettingsCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _log, result, valuesAreDbValues);
            AddColumnToDictionary(ref _primaryKey1, result, valuesAreDbValues);
            AddColumnToDictionary(ref _primaryKey2, result, valuesAreDbValues);
            AddColumnToDictionary(ref _receiverMail, result, valuesAreDbValues);
            AddColumnToDictionary(ref _successful, result, valuesAreDbValues);
            AddColumnToDictionary(ref _time, result, valuesAreDbValues);
            return result;
        }
        
        /// <summary>
        /// Performs runtime cloning of this <see cref="MAILDOCTRANSFERRow"/>.
        /// </summary>
        /// <returns>A cloned <see cref="MAILDOCTRANSFERRow"/>.</returns>
        /// <remarks>
        /// One use for this is to break object links when setting default values for a new row.
        /// </remarks>
        public MAILDOCTRANSFERRow Clone()
        {
            // Uses the shared Clone helper typed to MAILDOCTRANSFERRow.
            return Clone<MAILDOCTRANSFERRow>(this);
        }
        
        public override System.String[] GetPrimaryKeyColumns()
        {
            return new System.String[] {
                    MAILDOCTRANSFER.S_Code};
        }
        
        public override System.String[] GetPrimaryKeys()
        {
            return new System.String[]
            {
                    _s_Code.Value};
        }
        
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params System.String[] keys)
        {
            // A null array or any length other than one fails before either field is touched.
            if (keys == null || keys.Length != 1) {
				return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
			}

            try
            {
                // Set all keys.
				UpdateColumn<string>(ref _s_Code, keys[0]);
				// Keeps Name equal to the new Code. The field is updated directly because the
				// S_Name setter throws.
				UpdateColumn<string>(ref _s_Name, keys[0]);
            }
            catch (System.Exception ex)
            {
				// Exceptions are returned as a failed Result, not rethrown.
				return ex.AsResult("Unable to set all keys");
			}

			return QUALARO.Globals.Utility.Result.SuccessResult;
        }
        
        public override int GetPrimaryKeyCount() { return 1; }
        
        public bool UsesCodeAsName()
        {
            return true;
        }
    }
    #endregion
    
    #region Table QUALARO_MAILEDARCHIVES
    
    /// <summary>
    /// Represents a base class to use for tables whose underlying row type is <see cref="MAILEDARCHIVESRow"/>.
    /// </summary>
    /// <remarks>
    /// Intended to be used by table classes such as <code>public class SMS : MAILEDARCHIVES</code>.
    /// </remarks>
    public abstract class MAILEDARCHIVES : TableDefinitionBase
    {
        /// <summary>
        /// Here most constants carry the S_ prefix and a value without "U_". Only ArchiveId,
        /// SentBy, SentTo and Smtp have "U_" values.
        /// </summary>
        public const string TableName = "@QUALARO_MAILEDARCHIVES";
        public const string S_Canceled = "Canceled";
        public const string S_CreateDate = "CreateDate";
        public const string S_CreateTime = "CreateTime";
        public const string S_Creator = "Creator";
        public const string S_DataSource = "DataSource";
        public const string S_DocEntry = "DocEntry";
        public const string S_DocNum = "DocNum";
        /// <summary>
        /// The value is spelled "Handwrtten" and must stay exactly as written to match the column
        /// name.
        /// </summary>
        public const string S_Handwrtten = "Handwrtten";
        public const string S_Instance = "Instance";
        public const string S_LogInst = "LogInst";
        public const string S_Object = "Object";
        public const string S_Period = "Period";
        public const string S_Remark = "Remark";
        public const string S_RequestStatus = "RequestStatus";
        public const string S_Series = "Series";
        public const string S_Status = "Status";
        /// <summary>
        /// The value is spelled "Transfered" and is kept exactly as written.
        /// </summary>
        public const string S_Transfered = "Transfered";
        public const string ArchiveId = "U_ArchiveId";
        public const string SentBy = "U_SentBy";
        public const string SentTo = "U_SentTo";
        public const string Smtp = "U_Smtp";
        public const string S_UpdateDate = "UpdateDate";
        public const string S_UpdateTime = "UpdateTime";
        public const string S_UserSign = "UserSign";
        /// <summary>
        /// CreateDate and S_CreateDate hold the same string, as do CreateTime and S_CreateTime, so
        /// either constant names the same column.
        /// </summary>
        public const string CreateDate = "CreateDate";
        public const string CreateTime = "CreateTime";
        /// <summary>
        /// Prevents a default instance of the <see cref="MAILEDARCHIVES"/> class from being created.
        /// </summary>
        protected MAILEDARCHIVES() : base() { }
    }
    #endregion
}
