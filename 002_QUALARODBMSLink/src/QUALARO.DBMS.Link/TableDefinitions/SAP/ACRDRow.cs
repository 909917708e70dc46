/*
 * Maps two history tables onto typed row objects: business-partner history rows (ACRDRow) and A/R
 * invoice row history (ADO1Row). Each row class keeps one ValueColumn field per database column.
 * The constructor binds every field to its column metadata, and each property setter sends writes
 * through UpdateColumn. UpdateColumnValues loads the fields from a name/value dictionary, and
 * GetColumnValues builds one from them. The primary-key methods must agree with each other on
 * count and order: GetPrimaryKeyColumns, GetPrimaryKeys, SetPrimaryKeys and GetPrimaryKeyCount all
 * describe the same key tuple.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{

    using System;
    using System.Collections.Generic;
    using QUALARO.Globals.Utility;

    /// <summary>
    /// The table attribute declares the table with canInsert and canDelete false and canUpdate
    /// true, and with ColumnsOnly as its modification permission.
    /// </summary>
    [Table(ACRD.TableName, "Business Partners - History", canInsert: false, canSelect: true, canUpdate: true , canDelete: false, autoGeneratePrimaryKeys: true, Table.ModificationPermission.ColumnsOnly )]

    public class ACRDRow : ACRD
    {
       /// <summary>
       /// Backing fields for the column properties. The constructor binds them, and every property
       /// setter passes them by reference to UpdateColumn, so they are not replaced by plain
       /// assignment anywhere in this class.
       /// </summary>
       private ValueColumn<string> _cardCode;
       private ValueColumn<int> _logInstanc;
       private ValueColumn<string> _qualaRo_BarcodeID;
       private ValueColumn<string> _qualaRo_LeitwegId;
       private ValueColumn<bool> _qualaRo_MailDocAllow;
       private ValueColumn<QUALARO_MailOrPrints> _qualaRo_MailOrPrint;
       private ValueColumn<bool> _qualaRo_Send_eINV;
       private ValueColumn<bool> _qualaRo_ZUGFeTestInd;
       private ValueColumn<QUALARO_ZUGFeVersns> _qualaRo_ZUGFeVersn;
       private ValueColumn<int> _cKSDMSFILEID;
       private ValueColumn<int> _cKSDMSID;
       private ValueColumn<string> _cKSDMSPRINTGUID;
        /// <summary>
        /// CardCode is the first of the two key columns, so it sits at index 0 in GetPrimaryKeys
        /// and SetPrimaryKeys.
        /// </summary>
        [Column(ACRD.CardCode, true, false, System.Data.Odbc.OdbcType.NVarChar, 15, true, null, "BP Code", null, 0, unique: false)]
        public ValueColumn<string> CardCode
        {
            get
            {
                return  _cardCode;
            }

            set
            {
                // The setter hands the field by reference, together with the new value, to the
                // base UpdateColumn. Whatever the base does on a write therefore happens for every
                // assignment made through this property.
                UpdateColumn(ref _cardCode, value);
            }
        }
        /// <summary>
        /// LogInstanc is the second key column, at index 1. Its declared default is "0", and it is
        /// the only column in this class marked unique: true.
        /// </summary>
        [Column(ACRD.LogInstanc, true, false, System.Data.Odbc.OdbcType.Int, 4, true, "0", "Log Instance", null, 168, unique: true)]
        public ValueColumn<int> LogInstanc
        {
            get
            {
                return  _logInstanc;
            }

            set
            {
                UpdateColumn(ref _logInstanc, value);
            }
        }
        [Column(ACRD.QUALARO_BarcodeID, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 362, unique: false)]
        public ValueColumn<string> QUALARO_BarcodeID
        {
            get
            {
                return  _qualaRo_BarcodeID;
            }

            set
            {
                UpdateColumn(ref _qualaRo_BarcodeID, value);
            }
        }
        [Column(ACRD.QUALARO_LeitwegId, false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Leitweg-ID XRechnung", "0;0;50", 357, unique: false)]
        public ValueColumn<string> QUALARO_LeitwegId
        {
            get
            {
                return  _qualaRo_LeitwegId;
            }

            set
            {
                UpdateColumn(ref _qualaRo_LeitwegId, value);
            }
        }
        /// <summary>
        /// A bool property stored as a one-character NVarChar column with default "N" and marked
        /// YesNo; the other YesNo columns here follow the same pattern.
        /// </summary>
        [Column(ACRD.QUALARO_MailDocAllow, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS Mail Documents Allowed", "0;0;1", 354, unique: false), YesNo]
        public ValueColumn<bool> QUALARO_MailDocAllow
        {
            get
            {
                return  _qualaRo_MailDocAllow;
            }

            set
            {
                UpdateColumn(ref _qualaRo_MailDocAllow, value);
            }
        }
        /// <summary>
        /// The ValidValue entries map the stored codes to enum members: "B" to E_MailAndPrint, "M"
        /// to E_Mail and "P" to Print. The declared default "M" therefore corresponds to E_Mail.
        /// </summary>
        [Column(ACRD.QUALARO_MailOrPrint, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "M", "QUALARO.DMS Mail or Print Document", "0;0;1", 355, unique: false),ValidValue("B", "E-Mail and Print", QUALARO_MailOrPrints.E_MailAndPrint),ValidValue("M", "E-Mail", QUALARO_MailOrPrints.E_Mail),ValidValue("P", "Print", QUALARO_MailOrPrints.Print)]
        public ValueColumn<QUALARO_MailOrPrints> QUALARO_MailOrPrint
        {
            get
            {
                return  _qualaRo_MailOrPrint;
            }

            set
            {
                UpdateColumn(ref _qualaRo_MailOrPrint, value);
            }
        }
        [Column(ACRD.QUALARO_Send_eINV, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS Send eINVOICE", "0;0;1", 358, unique: false), YesNo]
        public ValueColumn<bool> QUALARO_Send_eINV
        {
            get
            {
                return  _qualaRo_Send_eINV;
            }

            set
            {
                UpdateColumn(ref _qualaRo_Send_eINV, value);
            }
        }
        [Column(ACRD.QUALARO_ZUGFeTestInd, false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS ZUGFeRD Test run", "0;0;1", 353, unique: false), YesNo]
        public ValueColumn<bool> QUALARO_ZUGFeTestInd
        {
            get
            {
                return  _qualaRo_ZUGFeTestInd;
            }

            set
            {
                UpdateColumn(ref _qualaRo_ZUGFeTestInd, value);
            }
        }
        /// <summary>
        /// Stored codes "1" to "8" map to QUALARO_ZUGFeVersns members through ValidValue. The
        /// default "2" matches the entry for ZUGFeRD20. A new version needs both an enum member and
        /// a ValidValue entry with a free one-character code.
        /// </summary>
        [Column(ACRD.QUALARO_ZUGFeVersn, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "2", "QUALARO.DMS ZUGFeRD Version", "0;0;1", 356, unique: false),ValidValue("1", "ZUGFeRD 1.0", QUALARO_ZUGFeVersns.ZUGFeRD10),ValidValue("2", "ZUGFeRD 2.0", QUALARO_ZUGFeVersns.ZUGFeRD20),ValidValue("3", "ZUGFeRD 2.1.1 Factur-X", QUALARO_ZUGFeVersns.ZUGFeRD211Factur_X),ValidValue("4", "ZUGFeRD 2.1.1 XRechnung 1.2.2", QUALARO_ZUGFeVersns.ZUGFeRD211XRechnung122),ValidValue("5", "XRechnung 1.2.2", QUALARO_ZUGFeVersns.XRechnung122),ValidValue("6", "XRechnung 2.0", QUALARO_ZUGFeVersns.XRechnung20),ValidValue("7", "XRechnung 2.1", QUALARO_ZUGFeVersns.XRechnung21),ValidValue("8", "XRechnung 2.2", QUALARO_ZUGFeVersns.XRechnung22)]
        public ValueColumn<QUALARO_ZUGFeVersns> QUALARO_ZUGFeVersn
        {
            get
            {
                return  _qualaRo_ZUGFeVersn;
            }

            set
            {
                UpdateColumn(ref _qualaRo_ZUGFeVersn, value);
            }
        }
        [Column(ACRD.CKSDMSFILEID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 360, unique: false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get
            {
                return  _cKSDMSFILEID;
            }

            set
            {
                UpdateColumn(ref _cKSDMSFILEID, value);
            }
        }
        [Column(ACRD.CKSDMSID, false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 359, unique: false)]
        public ValueColumn<int> CKSDMSID
        {
            get
            {
                return  _cKSDMSID;
            }

            set
            {
                UpdateColumn(ref _cKSDMSID, value);
            }
        }
        [Column(ACRD.CKSDMSPRINTGUID, false, true, System.Data.Odbc.OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 361, unique: false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get
            {
                return  _cKSDMSPRINTGUID;
            }

            set
            {
                UpdateColumn(ref _cKSDMSPRINTGUID, value);
            }
        }
        /// <summary>
        /// Binds each backing field to the column metadata returned by GetPropertyColumns. This
        /// must happen before any property is read or written, because the fields start out
        /// unbound.
        /// </summary>
        public ACRDRow() : base()
         {
            var props = GetPropertyColumns();
            SetColumn(ref _cardCode, props[ACRD.CardCode]);
            SetColumn(ref _logInstanc, props[ACRD.LogInstanc]);
            // From here on the lookup key is the property name taken with nameof, not a
            // column-name constant. Renaming one of these properties therefore changes the key it
            // is looked up by.
            SetColumn(ref _qualaRo_BarcodeID, props[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _qualaRo_LeitwegId, props[nameof(QUALARO_LeitwegId)]);
            SetColumn(ref _qualaRo_MailDocAllow, props[nameof(QUALARO_MailDocAllow)]);
            SetColumn(ref _qualaRo_MailOrPrint, props[nameof(QUALARO_MailOrPrint)]);
            SetColumn(ref _qualaRo_Send_eINV, props[nameof(QUALARO_Send_eINV)]);
            SetColumn(ref _qualaRo_ZUGFeTestInd, props[nameof(QUALARO_ZUGFeTestInd)]);
            SetColumn(ref _qualaRo_ZUGFeVersn, props[nameof(QUALARO_ZUGFeVersn)]);
            SetColumn(ref _cKSDMSFILEID, props[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, props[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, props[nameof(CKSDMSPRINTGUID)]);
         }        
        /// <summary>
        /// Every field is offered the same dictionary, and valuesAreDbValues is passed through
        /// unchanged, so one call can refresh any subset of columns present in values.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _cardCode,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _logInstanc,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_LeitwegId,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_MailDocAllow,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_MailOrPrint,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_ZUGFeTestInd,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_ZUGFeVersn,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID,values,valuesAreDbValues);
        }
        /// <summary>
        /// Creates a new dictionary on each call and adds the fields in declaration order, with the
        /// valuesAreDbValues flag forwarded. Callers may change the returned dictionary without
        /// touching the row's fields.
        /// </summary>
        internal override System.Collections.Generic.Dictionary< string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var retVal = new Dictionary<string,(Column column, object value)>();
            AddColumnToDictionary(ref _cardCode, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _logInstanc, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_LeitwegId, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_MailDocAllow, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_MailOrPrint, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_ZUGFeTestInd, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_ZUGFeVersn, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, retVal, valuesAreDbValues);
            return retVal;
        }
        /// <summary>
        /// Delegates to the generic base Clone with ACRDRow as the type argument, so the result is
        /// typed as this row class.
        /// </summary>
        public ACRDRow Clone( )
        {
            return Clone<ACRDRow>(this);
        }

        /// <summary>
        /// The key column order here, CardCode and then LogInstanc, is the order GetPrimaryKeys
        /// returns and SetPrimaryKeys expects.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return  new string[] {ACRD.CardCode, ACRD.LogInstanc }; 
        }
                
        public override string[] GetPrimaryKeys()
        {
            // CardCode is returned as is and LogInstanc is turned into text. For example, CardCode
            // "C100" with LogInstanc 3 gives {"C100", "3"}.
            return new string[] { _cardCode.Value, _logInstanc.Value.ToString() };
        }
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys( params string[] keys )
        {
            // A null array, or one without exactly two entries, is rejected before any column is
            // touched.
            if (keys == null || keys.Length != 2)
                return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            // The keys are applied in order. If the second UpdateColumn throws, the CardCode
            // already written is not restored here, and the exception becomes a failed Result
            // instead of propagating.
            try
            {
                UpdateColumn(ref _cardCode, keys[0]);
                UpdateColumn(ref _logInstanc, keys[1]);
            }
            catch( Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return QUALARO.Globals.Utility.Result.SuccessResult;
         }
        /// <summary>
        /// Must stay equal to the length of the arrays from GetPrimaryKeyColumns and
        /// GetPrimaryKeys, and to the length SetPrimaryKeys checks.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 2;
        }
    }

 
    /// <summary>
    /// Holds the table name and column-name constants that ADO1Row uses in its attributes and key
    /// methods. The constructor is protected, so only derived classes can be created.
    /// </summary>
    public abstract class ADO1 : TableDefinitionBase
    {
        public const string TableName = "ADO1";
        public const string DocEntry = "DocEntry";
        public const string LineNum = "LineNum";
        public const string LogInstanc = "LogInstanc";
        public const string ObjType = "ObjType";
        /// <summary>
        /// The custom column names carry a "U_" prefix, so they differ from the property names that
        /// ADO1Row looks them up by.
        /// </summary>
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";
 
        protected ADO1()
        {
        }
    }
    /// <summary>
    /// The table attribute uses the same permission flags as ACRDRow: canInsert and canDelete
    /// false, canUpdate true, and ColumnsOnly.
    /// </summary>
    [Table(ADO1.TableName, "A/R Invoice (Rows) - History", canInsert: false, canSelect: true, canUpdate: true , canDelete: false, autoGeneratePrimaryKeys: true, Table.ModificationPermission.ColumnsOnly )]

    public class ADO1Row : ADO1
    {
       /// <summary>
       /// The fields are declared with LogInstanc before ObjType, but the key methods list ObjType
       /// before LogInstanc. The key order is set by those methods, not by the field order.
       /// </summary>
       private ValueColumn<int> _docEntry;
       private ValueColumn<int> _lineNum;
       private ValueColumn<int> _logInstanc;
       private ValueColumn<string> _objType;
       private ValueColumn<decimal> _qualaRo_BasePrice;
       private ValueColumn<decimal> _qualaRo_BaseQuantity;
       private ValueColumn<bool> _qualaRo_HasBasePrice;
        [Column(ADO1.DocEntry, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Document Internal ID", null, 0, unique: false)]
        public ValueColumn<int> DocEntry
        {
            get
            {
                return  _docEntry;
            }

            set
            {
                UpdateColumn(ref _docEntry, value);
            }
        }
        [Column(ADO1.LineNum, true, false, System.Data.Odbc.OdbcType.Int, 4, true, null, "Row Number", null, 1, unique: false)]
        public ValueColumn<int> LineNum
        {
            get
            {
                return  _lineNum;
            }

            set
            {
                UpdateColumn(ref _lineNum, value);
            }
        }
        [Column(ADO1.LogInstanc, true, false, System.Data.Odbc.OdbcType.Int, 4, true, "0", "Log Instance", null, 79, unique: false)]
        public ValueColumn<int> LogInstanc
        {
            get
            {
                return  _logInstanc;
            }

            set
            {
                UpdateColumn(ref _logInstanc, value);
            }
        }
        [Column(ADO1.ObjType, true, false, System.Data.Odbc.OdbcType.NVarChar, 20, true, null, "Object Type", null, 78, unique: false)]
        public ValueColumn<string> ObjType
        {
            get
            {
                return  _objType;
            }

            set
            {
                UpdateColumn(ref _objType, value);
            }
        }
        /// <summary>
        /// QUALARO_BasePrice is declared with OdbcType.Decimal and QUALARO_BaseQuantity with
        /// OdbcType.Numeric, but both are exposed as decimal properties.
        /// </summary>
        [Column(ADO1.QUALARO_BasePrice, false, true, System.Data.Odbc.OdbcType.Decimal, 21, false, null, "Preis Basisbeleg", "4;80;16", 275, unique: false)]
        public ValueColumn<decimal> QUALARO_BasePrice
        {
            get
            {
                return  _qualaRo_BasePrice;
            }

            set
            {
                UpdateColumn(ref _qualaRo_BasePrice, value);
            }
        }
        [Column(ADO1.QUALARO_BaseQuantity, false, true, System.Data.Odbc.OdbcType.Numeric, 21, false, null, "ADC Base Quantity", "4;81;16", 289, unique: false)]
        public ValueColumn<decimal> QUALARO_BaseQuantity
        {
            get
            {
                return  _qualaRo_BaseQuantity;
            }

            set
            {
                UpdateColumn(ref _qualaRo_BaseQuantity, value);
            }
        }
        /// <summary>
        /// A bool property stored as a one-character NVarChar column with default "N" and marked
        /// YesNo.
        /// </summary>
        [Column(ADO1.QUALARO_HasBasePrice, false, false, System.Data.Odbc.OdbcType.NVarChar, 1, false, "N", "QUALARO_HasBasePrice", "0;0;1", 276, unique: false), YesNo]
        public ValueColumn<bool> QUALARO_HasBasePrice
        {
            get
            {
                return  _qualaRo_HasBasePrice;
            }

            set
            {
                UpdateColumn(ref _qualaRo_HasBasePrice, value);
            }
        }
        /// <summary>
        /// For the four key columns, the constant and the property name are the same string, for
        /// example "DocEntry". For the custom columns, nameof gives "QUALARO_BasePrice" and not the
        /// column name "U_QUALARO_BasePrice".
        /// </summary>
        public ADO1Row() : base()
         {
            var props = GetPropertyColumns();
            SetColumn(ref _docEntry, props[ADO1.DocEntry]);
            SetColumn(ref _lineNum, props[ADO1.LineNum]);
            SetColumn(ref _logInstanc, props[ADO1.LogInstanc]);
            SetColumn(ref _objType, props[ADO1.ObjType]);
            SetColumn(ref _qualaRo_BasePrice, props[nameof(QUALARO_BasePrice)]);
            SetColumn(ref _qualaRo_BaseQuantity, props[nameof(QUALARO_BaseQuantity)]);
            SetColumn(ref _qualaRo_HasBasePrice, props[nameof(QUALARO_HasBasePrice)]);
         }        
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _logInstanc,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _objType,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BasePrice,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice,values,valuesAreDbValues);
        }
        /// <summary>
        /// Builds a new dictionary on every call, with the fields added in declaration order.
        /// </summary>
        internal override System.Collections.Generic.Dictionary< string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var retVal = new Dictionary<string,(Column column, object value)>();
            AddColumnToDictionary(ref _docEntry, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _logInstanc, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _objType, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, retVal, valuesAreDbValues);
            return retVal;
        }
        public ADO1Row Clone( )
        {
            return Clone<ADO1Row>(this);
        }

        /// <summary>
        /// Key order: DocEntry, LineNum, ObjType, LogInstanc. GetPrimaryKeys and SetPrimaryKeys use
        /// these same positions.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return  new string[] {ADO1.DocEntry, ADO1.LineNum, ADO1.ObjType, ADO1.LogInstanc }; 
        }
                
        public override string[] GetPrimaryKeys()
        {
            // For example, DocEntry 15, LineNum 0, ObjType "13" and LogInstanc 2 give {"15", "0",
            // "13", "2"}.
            return new string[] { _docEntry.Value.ToString(), _lineNum.Value.ToString(), _objType.Value, _logInstanc.Value.ToString() };
        }
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys( params string[] keys )
        {
            // Anything other than exactly four keys, or a null array, fails before any column
            // changes.
            if (keys == null || keys.Length != 4)
                return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            try
            {
                // keys[2] goes to ObjType and keys[3] to LogInstanc, following the key-column
                // order and not the field order. If a later key throws, the keys set before it
                // keep their new values.
                UpdateColumn(ref _docEntry, keys[0]);
                UpdateColumn(ref _lineNum, keys[1]);
                UpdateColumn(ref _objType, keys[2]);
                UpdateColumn(ref _logInstanc, keys[3]);
            }
            catch( Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return QUALARO.Globals.Utility.Result.SuccessResult;
         }
        /// <summary>
        /// Must match the four entries in each key array.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 4;
        }
    }

}
