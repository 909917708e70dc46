/*
 * Maps one row of the OPQT table to typed ValueColumn fields, one for each selected database
 * column, with ColumnAttribute metadata on the matching properties. The constructor binds each
 * field to its Column object from GetPropertyColumns. UpdateColumnValues then fills every field
 * from a name/value dictionary, and GetColumnValues reads them all back, so all three must list
 * the same fields. Property setters and the interface Set methods all write through UpdateColumn.
 * DocEntry is the single primary key, and nine small interfaces expose contact, customer, date,
 * document number, draft key, reference, update date, update time and VAT through fixed column
 * names.
 */
#nullable enable

using QUALARO.DBMS.Link;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The table name and description here, together with each property's ColumnAttribute, form the
    /// metadata the row is described by; the boolean flags are positional, so their order must
    /// match the TableAttribute constructor.
    /// </summary>
    [ TableAttribute ( "OPQT", "Lieferantenanfrage / Purchase Quotation (oPurchaseQuotations)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly ) ]
    public class OPQTRow : OPQT, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {

        /// <summary>
        /// The fields are passed by reference to the base helpers, which C# does not allow for
        /// properties, so each column is kept in a field behind its property.
        /// </summary>
        private ValueColumn< string > _cardCode;
        private ValueColumn< int > _cntctCode;
        private ValueColumn< System.DateTime > _docDate;
        /// <summary>
        /// Backs the only primary key column; GetPrimaryKeys reads this field and SetPrimaryKeys
        /// writes it.
        /// </summary>
        private ValueColumn< int > _docEntry;
        private ValueColumn< int > _docNum;
        private ValueColumn< int > _draftKey;
        private ValueColumn< string > _numAtCard;
        private ValueColumn< int > _ownerCode;
        private ValueColumn< string > _project;
        private ValueColumn< string > _qualaRo_AdcSearch1;
        private ValueColumn< string > _qualaRo_AdcSearch2;
        private ValueColumn< string > _qualaRo_AdrDocRef;
        private ValueColumn< string > _qualaRo_BarcodeID;
        private ValueColumn< OPQT.QUALARO_Send_eINVs > _qualaRo_Send_eINV;
        private ValueColumn< int > _cKSDMSFILEID;
        private ValueColumn< int > _cKSDMSID;
        private ValueColumn< string > _cKSDMSPRINTGUID;
        private ValueColumn< System.DateTime > _updateDate;
        private ValueColumn< int > _updateTS;
        private ValueColumn< decimal > _vatSum;

        /// <summary>
        /// The first argument is the database column name, and the OdbcType and 15 give the
        /// parameter type and length; the remaining positional arguments are further column
        /// metadata.
        /// </summary>
        [ ColumnAttribute ( "CardCode", false, true, OdbcType.NVarChar, 15, true, null, "Customer/Vendor Code", null, 12, false ) ]
        public ValueColumn< string > CardCode
        { 
            get { return _cardCode; }
            // Assigning a whole ValueColumn goes through UpdateColumn rather than plain field
            // assignment, so every property set takes the base class's update path.
            set { UpdateColumn ( ref _cardCode, value ); }
        }

        [ ColumnAttribute ( "CntctCode", false, true, OdbcType.Int, 4, true, null, "Contact Person", null, 51, false ) ]
        public ValueColumn< int > CntctCode
        { 
            get { return _cntctCode; }
            set { UpdateColumn ( ref _cntctCode, value ); }
        }

        [ ColumnAttribute ( "DocDate", false, true, OdbcType.DateTime, 16, true, null, "Posting Date", null, 10, false ) ]
        public ValueColumn< System.DateTime > DocDate
        { 
            get { return _docDate; }
            set { UpdateColumn ( ref _docDate, value ); }
        }

        /// <summary>
        /// The only column whose second flag is true, which matches GetPrimaryKeyColumns naming
        /// DocEntry as the single key.
        /// </summary>
        [ ColumnAttribute ( "DocEntry", true, false, OdbcType.Int, 4, true, null, "Numerator", null, 0, false ) ]
        public ValueColumn< int > DocEntry
        { 
            get { return _docEntry; }
            set { UpdateColumn ( ref _docEntry, value ); }
        }

        [ ColumnAttribute ( "DocNum", false, false, OdbcType.Int, 4, true, null, "Document Number", null, 1, true ) ]
        public ValueColumn< int > DocNum
        { 
            get { return _docNum; }
            set { UpdateColumn ( ref _docNum, value ); }
        }

        /// <summary>
        /// The database name is lower-case draftKey while the property is DraftKey, and the
        /// constructor looks it up by the literal "DraftKey"; its default is given as the string
        /// -1.
        /// </summary>
        [ ColumnAttribute ( "draftKey", false, true, OdbcType.Int, 4, false, "-1", "Document Draft Internal ID", null, 83, false ) ]
        public ValueColumn< int > DraftKey
        { 
            get { return _draftKey; }
            set { UpdateColumn ( ref _draftKey, value ); }
        }

        [ ColumnAttribute ( "NumAtCard", false, true, OdbcType.NVarChar, 100, true, null, "Customer/Vendor Ref. No.", null, 15, false ) ]
        public ValueColumn< string > NumAtCard
        { 
            get { return _numAtCard; }
            set { UpdateColumn ( ref _numAtCard, value ); }
        }

        [ ColumnAttribute ( "OwnerCode", false, true, OdbcType.Int, 4, false, null, "Document Owner", null, 211, false ) ]
        public ValueColumn< int > OwnerCode
        { 
            get { return _ownerCode; }
            set { UpdateColumn ( ref _ownerCode, value ); }
        }

        [ ColumnAttribute ( "Project", false, true, OdbcType.NVarChar, 20, true, null, "Project Code", null, 135, false ) ]
        public ValueColumn< string > Project
        { 
            get { return _project; }
            set { UpdateColumn ( ref _project, value ); }
        }

        /// <summary>
        /// User-defined columns carry the U_ prefix in the database name, while the property name
        /// drops it; the string user columns pair a format of 0;0;n with their length n.
        /// </summary>
        [ ColumnAttribute ( "U_QUALARO_AdcSearch1", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 1", "0;0;254", 430, false ) ]
        public ValueColumn< string > QUALARO_AdcSearch1
        { 
            get { return _qualaRo_AdcSearch1; }
            set { UpdateColumn ( ref _qualaRo_AdcSearch1, value ); }
        }

        [ ColumnAttribute ( "U_QUALARO_AdcSearch2", false, true, OdbcType.NVarChar, 254, false, null, "Adc Search Field 2", "0;0;254", 431, false ) ]
        public ValueColumn< string > QUALARO_AdcSearch2
        { 
            get { return _qualaRo_AdcSearch2; }
            set { UpdateColumn ( ref _qualaRo_AdcSearch2, value ); }
        }

        [ ColumnAttribute ( "U_QUALARO_AdrDocRef", false, true, OdbcType.NVarChar, 100, false, null, "QUALARO.DMS Adr Reference", "0;0;100", 412, false ) ]
        public ValueColumn< string > QUALARO_AdrDocRef
        { 
            get { return _qualaRo_AdrDocRef; }
            set { UpdateColumn ( ref _qualaRo_AdrDocRef, value ); }
        }

        [ ColumnAttribute ( "U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 413, false ) ]
        public ValueColumn< string > QUALARO_BarcodeID
        { 
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn ( ref _qualaRo_BarcodeID, value ); }
        }

        /// <summary>
        /// Stored as a single character with default B; each ValidValueAttribute pairs a stored
        /// letter, its label and an enum member, for example G with "Yes - Generate new" and
        /// Yes_GenerateNew, so a new enum member needs its own attribute here.
        /// </summary>
        [ ColumnAttribute ( "U_QUALARO_Send_eINV", false, false, OdbcType.NVarChar, 1, false, "B", "QUALARO.DMS Send eINVOICE", "0;0;1", 432, false ) ]
        [ ValidValueAttribute ( "B", "BP Default", OPQT.QUALARO_Send_eINVs.BPDefault ) ]
        [ ValidValueAttribute ( "G", "Yes - Generate new", OPQT.QUALARO_Send_eINVs.Yes_GenerateNew ) ]
        [ ValidValueAttribute ( "N", "No", OPQT.QUALARO_Send_eINVs.No ) ]
        [ ValidValueAttribute ( "S", "No - Sent", OPQT.QUALARO_Send_eINVs.No_Sent ) ]
        [ ValidValueAttribute ( "Y", "Yes", OPQT.QUALARO_Send_eINVs.Yes ) ]
        public ValueColumn< OPQT.QUALARO_Send_eINVs > QUALARO_Send_eINV
        { 
            get { return _qualaRo_Send_eINV; }
            set { UpdateColumn ( ref _qualaRo_Send_eINV, value ); }
        }

        /// <summary>
        /// The integer user columns use the format 2;0;11, unlike the 0;0;n pattern of the string
        /// user columns.
        /// </summary>
        [ ColumnAttribute ( "U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 410, false ) ]
        public ValueColumn< int > CKSDMSFILEID
        { 
            get { return _cKSDMSFILEID; }
            set { UpdateColumn ( ref _cKSDMSFILEID, value ); }
        }

        [ ColumnAttribute ( "U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 409, false ) ]
        public ValueColumn< int > CKSDMSID
        { 
            get { return _cKSDMSID; }
            set { UpdateColumn ( ref _cKSDMSID, value ); }
        }

        [ ColumnAttribute ( "U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 411, false ) ]
        public ValueColumn< string > CKSDMSPRINTGUID
        { 
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn ( ref _cKSDMSPRINTGUID, value ); }
        }

        [ ColumnAttribute ( "UpdateDate", false, true, OdbcType.DateTime, 16, true, null, "Date of Update", null, 62, false ) ]
        public ValueColumn< System.DateTime > UpdateDate
        { 
            get { return _updateDate; }
            set { UpdateColumn ( ref _updateDate, value ); }
        }

        [ ColumnAttribute ( "UpdateTS", false, true, OdbcType.Int, 4, true, null, "Update Full Time", null, 321, false ) ]
        public ValueColumn< int > UpdateTS
        { 
            get { return _updateTS; }
            set { UpdateColumn ( ref _updateTS, value ); }
        }

        [ ColumnAttribute ( "VatSum", false, true, OdbcType.Decimal, 21, true, null, "Total Tax", null, 17, false ) ]
        public ValueColumn< decimal > VatSum
        { 
            get { return _vatSum; }
            set { UpdateColumn ( ref _vatSum, value ); }
        }

        /// <summary>
        /// Every field must be bound to its Column here before any value is read or set through it.
        /// </summary>
        public OPQTRow () : base ()
        {
            // Indexing this read-only dictionary with a key that is not present throws
            // KeyNotFoundException, so a renamed property or a wrong key below fails as soon as a
            // row is constructed.
            ReadOnlyDictionary< string, Column > columns = GetPropertyColumns ();

            SetColumn ( ref _cardCode, columns[OPQT.CardCode] );
            SetColumn ( ref _cntctCode, columns[OPQT.CntctCode] );
            SetColumn ( ref _docDate, columns[OPQT.DocDate] );
            SetColumn ( ref _docEntry, columns[OPQT.DocEntry] );
            SetColumn ( ref _docNum, columns[OPQT.DocNum] );
            // The literal keys are property names, used where the ColumnAttribute database name
            // (draftKey, U_QUALARO_AdcSearch1 and the other U_ columns) differs from the property;
            // the remaining lookups use OPQT constants.
            SetColumn ( ref _draftKey, columns["DraftKey"] );
            SetColumn ( ref _numAtCard, columns[OPQT.NumAtCard] );
            SetColumn ( ref _ownerCode, columns[OPQT.OwnerCode] );
            SetColumn ( ref _project, columns[OPQT.Project] );
            SetColumn ( ref _qualaRo_AdcSearch1, columns["QUALARO_AdcSearch1"] );
            SetColumn ( ref _qualaRo_AdcSearch2, columns["QUALARO_AdcSearch2"] );
            SetColumn ( ref _qualaRo_AdrDocRef, columns["QUALARO_AdrDocRef"] );
            SetColumn ( ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"] );
            SetColumn ( ref _qualaRo_Send_eINV, columns["QUALARO_Send_eINV"] );
            SetColumn ( ref _cKSDMSFILEID, columns["CKSDMSFILEID"] );
            SetColumn ( ref _cKSDMSID, columns["CKSDMSID"] );
            SetColumn ( ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"] );
            SetColumn ( ref _updateDate, columns[OPQT.UpdateDate] );
            SetColumn ( ref _updateTS, columns[OPQT.UpdateTS] );
            SetColumn ( ref _vatSum, columns[OPQT.VatSum] );
        }

        /// <summary>
        /// Applies a name/value dictionary to all twenty bound fields in the constructor's order,
        /// passing valuesAreDbValues unchanged to each call; a new column needs a line here as well
        /// as in the constructor and in GetColumnValues.
        /// </summary>
        internal override void UpdateColumnValues ( IDictionary< string, object > values, Boolean valuesAreDbValues ) 
        {
            UpdateColumnFromValues ( ref _cardCode, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _cntctCode, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _docDate, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _docEntry, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _docNum, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _draftKey, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _numAtCard, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _ownerCode, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _project, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _qualaRo_AdcSearch1, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _qualaRo_AdcSearch2, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _qualaRo_AdrDocRef, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _qualaRo_BarcodeID, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _qualaRo_Send_eINV, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _cKSDMSFILEID, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _cKSDMSID, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _cKSDMSPRINTGUID, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _updateDate, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _updateTS, values, valuesAreDbValues );
            UpdateColumnFromValues ( ref _vatSum, values, valuesAreDbValues );
        }

        internal override Dictionary< string, (Column column, Object? value) > GetColumnValues ( Boolean valuesAreDbValues ) 
        {
            // A new dictionary is built on each call and filled with all twenty columns, each
            // entry pairing the Column with its value as a tuple.
            Dictionary< string, (Column column, Object? value) > values = new Dictionary< string, (Column column, Object? value) > ();

            AddColumnToDictionary ( ref _cardCode, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _cntctCode, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _docDate, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _docEntry, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _docNum, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _draftKey, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _numAtCard, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _ownerCode, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _project, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _qualaRo_AdcSearch1, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _qualaRo_AdcSearch2, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _qualaRo_AdrDocRef, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _qualaRo_BarcodeID, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _qualaRo_Send_eINV, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _cKSDMSFILEID, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _cKSDMSID, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _cKSDMSPRINTGUID, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _updateDate, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _updateTS, values, valuesAreDbValues );
            AddColumnToDictionary ( ref _vatSum, values, valuesAreDbValues );

            return values;
        }

        public OPQTRow Clone ()
        {
            // Delegates to the generic base Clone typed as OPQTRow, so callers get the concrete
            // row type without a cast.
            return Clone< OPQTRow > ( this );
        }

        public override String[] GetPrimaryKeyColumns ()
        {
            // Names DocEntry as the only key column; GetPrimaryKeys, SetPrimaryKeys and
            // GetPrimaryKeyCount rely on this one-element layout, so all four must change
            // together.
            return new String[] { OPQT.DocEntry };
        }

        public override String[] GetPrimaryKeys ()
        {
            // Converts the integer key to text, so a DocEntry of 42 yields the array ["42"]; the
            // null-forgiving operator only silences the nullable warning on ToString.
            return new String[] { _docEntry.Value.ToString ()! };
        }

        public override Result SetPrimaryKeys ( params String[] keys )
        {
            // Exactly one key is accepted: null, an empty array, or two keys such as ("42", "7")
            // return a failed Result without touching the row.
            if ( keys == null || keys.Length != 1 )
            {
                return Result.Fail ( "Invalid set of keys" );
            }

            try
            {
                // The text key is passed as it is to UpdateColumn for the integer DocEntry column;
                // any exception raised there becomes a failed Result below instead of reaching the
                // caller.
                UpdateColumn ( ref _docEntry, keys[0], false );
            }
            catch ( Exception e )
            {
                return e.AsResult ( "Unable to set all keys" );
            }
            return Result.SuccessResult;
        }

        public override Int32 GetPrimaryKeyCount ()
        {
            // Must equal the length of the arrays returned by GetPrimaryKeyColumns and
            // GetPrimaryKeys.
            return 1;
        }

        /// <summary>
        /// Each interface trio returns a column-name constant, reads the bound field's Value and
        /// writes through UpdateColumn, so code that holds only the interface can reach the contact
        /// person column of any table that implements it.
        /// </summary>
        public String GetContactColumn ()
        {
            return OPQT.CntctCode;
        }

        public Int32 GetContact ()
        {
            return _cntctCode.Value;
        }

        public void SetContact ( Int32 contact )
        {
            UpdateColumn ( ref _cntctCode, contact, false );
        }

        public String GetCustomerColumn ()
        {
            return OPQT.CardCode;
        }

        public String GetCustomer ()
        {
            return _cardCode.Value;
        }

        public void SetCustomer ( String customer )
        {
            UpdateColumn ( ref _cardCode, customer, false );
        }

        public String GetDateColumn ()
        {
            return OPQT.DocDate;
        }

        public DateTime GetDate ()
        {
            return _docDate.Value;
        }

        public void SetDate ( DateTime date )
        {
            UpdateColumn ( ref _docDate, date, false );
        }

        public String GetDocNumColumn ()
        {
            return OPQT.DocNum;
        }

        public String GetDocNum ()
        {
            // The integer document number is returned as text, so 1005 becomes "1005", the same
            // string form that SetDocNum accepts.
            return _docNum.Value.ToString ()!;
        }

        public void SetDocNum ( String docNum )
        {
            // The string goes straight to UpdateColumn for an integer column; unlike
            // SetPrimaryKeys, no exception is caught here, so a failure reaches the caller.
            UpdateColumn ( ref _docNum, docNum, false );
        }

        public String GetDraftKeyColumn ()
        {
            // Returns the OPQT constant, while the constructor looks this column up with the
            // literal "DraftKey".
            return OPQT.DraftKey;
        }

        public Int32 GetDraftKey ()
        {
            return _draftKey.Value;
        }

        public void SetDraftKey ( Int32 draftKey )
        {
            UpdateColumn ( ref _draftKey, draftKey, false );
        }

        public String GetReferenceColumn ()
        {
            // The reference interface maps to NumAtCard, the customer/vendor reference number
            // column.
            return OPQT.NumAtCard;
        }

        public String GetReference ()
        {
            return _numAtCard.Value;
        }

        public void SetReference ( String reference )
        {
            UpdateColumn ( ref _numAtCard, reference, false );
        }

        public String GetUpdateDateColumn ()
        {
            return OPQT.UpdateDate;
        }

        public DateTime GetUpdateDate ()
        {
            return _updateDate.Value;
        }

        public void SetUpdateDate ( DateTime updateDate )
        {
            UpdateColumn ( ref _updateDate, updateDate, false );
        }

        public String GetUpdateTimeColumn ()
        {
            // Update time maps to UpdateTS, which is an integer, so GetUpdateTime and
            // SetUpdateTime exchange that integer rather than a DateTime.
            return OPQT.UpdateTS;
        }

        public Int32 GetUpdateTime ()
        {
            return _updateTS.Value;
        }

        public void SetUpdateTime ( Int32 updateTime )
        {
            UpdateColumn ( ref _updateTS, updateTime, false );
        }

        public String GetVatColumn ()
        {
            // VAT maps to the decimal VatSum column, described as the total tax in its
            // ColumnAttribute.
            return OPQT.VatSum;
        }

        public Decimal GetVat ()
        {
            return _vatSum.Value;
        }

        public void SetVat ( Decimal vat )
        {
            UpdateColumn ( ref _vatSum, vat, false );
        }
    }
}
