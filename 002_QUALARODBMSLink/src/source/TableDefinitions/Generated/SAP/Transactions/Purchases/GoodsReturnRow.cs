/*
 * Maps one header record of the ORPD table, a purchase goods return per its Table attribute, to a
 * typed row object with twenty columns, each held in a ValueColumn backing field. The constructor
 * binds every field to the column metadata that GetPropertyColumns returns for the matching
 * attributed property. UpdateColumnValues then loads values from a name-keyed dictionary, and
 * GetColumnValues exports them again, walking the same fields in the same order. DocEntry is the
 * only primary key and is read and written as text through the key methods. The interface sections
 * expose the contact, business partner, date, document number, draft key, reference, update stamp
 * and tax columns through common get and set methods.
 */
using QUALARO.Globals;
using QUALARO.Globals.Utility;
using Utility = QUALARO.Globals.Utility;
using System.Collections.Generic;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{

    /// <summary>
    /// The positional flags are passed to the Table attribute as they stand, and ColumnsOnly is the
    /// modification permission declared for the whole table. The base class ORPD supplies both the
    /// table name and every column-name constant used below, so changing a constant there changes
    /// what each method here reads and writes.
    /// </summary>
    [Table(ORPD.TableName, "Retoure (Lieferant) / A/P Goods Return (oPurchaseReturns)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ORPDRow : ORPD, IContactColumn, ICustomerColumn, IDateColumn, IDocNumColumn, IDraftKeyColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn, IVatColumn
    {

        #region | Backing Fields |

        /// <summary>
        /// There is one backing field per column, and each must appear in four places: the
        /// constructor, UpdateColumnValues, GetColumnValues and an attributed property. A field
        /// missing from the constructor is never bound to its column, and one missing from either
        /// dictionary method is simply left out by that method.
        /// </summary>
        private ValueColumn<string> _cardCode;
        private ValueColumn<int> _cntctCode;
        private ValueColumn<System.DateTime> _docDate;
        private ValueColumn<int> _docEntry;
        private ValueColumn<int> _docNum;
        /// <summary>
        /// The Column attribute declares the text default "-1" for DraftKey, while the other
        /// standard columns declare null.
        /// </summary>
        private ValueColumn<int> _draftKey;
        private ValueColumn<string> _numAtCard;
        private ValueColumn<int> _ownerCode;
        private ValueColumn<string> _project;
        private ValueColumn<string> _qualaRo_AdcSearch1;
        private ValueColumn<string> _qualaRo_AdcSearch2;
        private ValueColumn<string> _qualaRo_AdrDocRef;
        private ValueColumn<string> _qualaRo_BarcodeID;
        /// <summary>
        /// This field holds the ORPD enum rather than a string. The ValidValue attributes on its
        /// property tie each enum member to the one-letter code stored in the column.
        /// </summary>
        private ValueColumn<ORPD.QUALARO_Send_eINVs> _qualaRo_Send_eINV;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;
        private ValueColumn<System.DateTime> _updateDate;
        private ValueColumn<int> _updateTS;
        private ValueColumn<decimal> _vatSum;
        #endregion
        #region | Properties |

        /// <summary>
        /// Each Column attribute describes the database side of its property: the name taken from
        /// ORPD, the ODBC type and size, nullability, the read-only flag, the default and a
        /// description. CardCode is also the field the ICustomerColumn methods read and write.
        /// </summary>
        [Column(name: ORPD.CardCode, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 15, readOnly: true, defaultValue: null, description: "Customer/Vendor Code", b1MetaData: null, weight: 12, unique: false)]
        public ValueColumn<string> CardCode { get { return _cardCode; } set { this.UpdateColumn<string>(ref _cardCode, value); } }

        [Column(name: ORPD.CntctCode, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Contact Person", b1MetaData: null, weight: 51, unique: false)]
        public ValueColumn<int> CntctCode { get { return _cntctCode; } set { this.UpdateColumn<int>(ref _cntctCode, value); } }

        [Column(name: ORPD.DocDate, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.DateTime, size: 16, readOnly: true, defaultValue: null, description: "Posting Date", b1MetaData: null, weight: 10, unique: false)]
        public ValueColumn<System.DateTime> DocDate { get { return _docDate; } set { this.UpdateColumn<System.DateTime>(ref _docDate, value); } }

        /// <summary>
        /// DocEntry is the only column flagged isPrimary. GetPrimaryKeyColumns, GetPrimaryKeys and
        /// SetPrimaryKeys all work on it alone.
        /// </summary>
        [Column(name: ORPD.DocEntry, isPrimary: true, canBeNull: false, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Internal Number", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<int> DocEntry { get { return _docEntry; } set { this.UpdateColumn<int>(ref _docEntry, value); } }

        [Column(name: ORPD.DocNum, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Document Number", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<int> DocNum { get { return _docNum; } set { this.UpdateColumn<int>(ref _docNum, value); } }

        /// <summary>
        /// DraftKey and OwnerCode are the only standard columns whose attribute is not read-only.
        /// </summary>
        [Column(name: ORPD.DraftKey, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: false, defaultValue: "-1", description: "Document Draft Internal ID", b1MetaData: null, weight: 83, unique: false)]
        public ValueColumn<int> DraftKey { get { return _draftKey; } set { this.UpdateColumn<int>(ref _draftKey, value); } }

        [Column(name: ORPD.NumAtCard, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 100, readOnly: true, defaultValue: null, description: "BP Reference No.", b1MetaData: null, weight: 15, unique: false)]
        public ValueColumn<string> NumAtCard { get { return _numAtCard; } set { this.UpdateColumn<string>(ref _numAtCard, value); } }

        [Column(name: ORPD.OwnerCode, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "Document Owner", b1MetaData: null, weight: 211, unique: false)]
        public ValueColumn<int> OwnerCode { get { return _ownerCode; } set { this.UpdateColumn<int>(ref _ownerCode, value); } }

        [Column(name: ORPD.Project, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 20, readOnly: true, defaultValue: null, description: "Project Code", b1MetaData: null, weight: 135, unique: false)]
        public ValueColumn<string> Project { get { return _project; } set { this.UpdateColumn<string>(ref _project, value); } }

        /// <summary>
        /// Each QUALARO and CKSDMS column here is writable and carries a b1MetaData string, whereas
        /// the standard columns leave b1MetaData null. The constructor looks these columns up by
        /// property name rather than by an ORPD constant.
        /// </summary>
        [Column(name: ORPD.QUALARO_AdcSearch1, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 1", b1MetaData: "0;0;254", weight: 430, unique: false)]
        public ValueColumn<string> QUALARO_AdcSearch1 { get { return _qualaRo_AdcSearch1; } set { this.UpdateColumn<string>(ref _qualaRo_AdcSearch1, value); } }

        [Column(name: ORPD.QUALARO_AdcSearch2, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 254, readOnly: false, defaultValue: null, description: "Adc Search Field 2", b1MetaData: "0;0;254", weight: 431, unique: false)]
        public ValueColumn<string> QUALARO_AdcSearch2 { get { return _qualaRo_AdcSearch2; } set { this.UpdateColumn<string>(ref _qualaRo_AdcSearch2, value); } }

        [Column(name: ORPD.QUALARO_AdrDocRef, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 100, readOnly: false, defaultValue: null, description: "QUALARO.DMS Adr Reference", b1MetaData: "0;0;100", weight: 412, unique: false)]
        public ValueColumn<string> QUALARO_AdrDocRef { get { return _qualaRo_AdrDocRef; } set { this.UpdateColumn<string>(ref _qualaRo_AdrDocRef, value); } }

        [Column(name: ORPD.QUALARO_BarcodeID, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 50, readOnly: false, defaultValue: null, description: "QUALARO.DMS Barcode Id", b1MetaData: "0;0;50", weight: 413, unique: false)]
        public ValueColumn<string> QUALARO_BarcodeID { get { return _qualaRo_BarcodeID; } set { this.UpdateColumn<string>(ref _qualaRo_BarcodeID, value); } }

        /// <summary>
        /// This column is declared not nullable, with the default code "B". Each ValidValue below
        /// pairs a stored code with a display text and an enum member, so the codes B, G, N, S and
        /// Y are listed. For example, "N" pairs with QUALARO_Send_eINVs.No, and "S" pairs with
        /// No_Sent.
        /// </summary>
        [Column(name: ORPD.QUALARO_Send_eINV, isPrimary: false, canBeNull: false, type: System.Data.Odbc.OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: "B", description: "QUALARO.DMS Send eINVOICE", b1MetaData: "0;0;1", weight: 432, unique: false)]
        [ValidValue("B", "BP Default", ORPD.QUALARO_Send_eINVs.BPDefault)]
        [ValidValue("G", "Yes - Generate new", ORPD.QUALARO_Send_eINVs.Yes_GenerateNew)]
        [ValidValue("N", "No", ORPD.QUALARO_Send_eINVs.No)]
        [ValidValue("S", "No - Sent", ORPD.QUALARO_Send_eINVs.No_Sent)]
        [ValidValue("Y", "Yes", ORPD.QUALARO_Send_eINVs.Yes)]
        public ValueColumn<ORPD.QUALARO_Send_eINVs> QUALARO_Send_eINV { get { return _qualaRo_Send_eINV; } set { this.UpdateColumn<ORPD.QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, value); } }

        [Column(name: ORPD.CKSDMSFILEID, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS File Id", b1MetaData: "2;0;11", weight: 410, unique: false)]
        public ValueColumn<int> CKSDMSFILEID { get { return _cKSDMSFILEID; } set { this.UpdateColumn<int>(ref _cKSDMSFILEID, value); } }

        [Column(name: ORPD.CKSDMSID, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: false, defaultValue: null, description: "QUALARO.DMS Id", b1MetaData: "2;0;11", weight: 409, unique: false)]
        public ValueColumn<int> CKSDMSID { get { return _cKSDMSID; } set { this.UpdateColumn<int>(ref _cKSDMSID, value); } }

        [Column(name: ORPD.CKSDMSPRINTGUID, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.NVarChar, size: 36, readOnly: false, defaultValue: null, description: "QUALARO.DMS Print GUID", b1MetaData: "0;0;36", weight: 411, unique: false)]
        public ValueColumn<string> CKSDMSPRINTGUID { get { return _cKSDMSPRINTGUID; } set { this.UpdateColumn<string>(ref _cKSDMSPRINTGUID, value); } }

        /// <summary>
        /// UpdateDate holds the date of the last change, and UpdateTS holds an int time value.
        /// Separate interface sections below expose these two columns.
        /// </summary>
        [Column(name: ORPD.UpdateDate, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.DateTime, size: 16, readOnly: true, defaultValue: null, description: "Date of Update", b1MetaData: null, weight: 62, unique: false)]
        public ValueColumn<System.DateTime> UpdateDate { get { return _updateDate; } set { this.UpdateColumn<System.DateTime>(ref _updateDate, value); } }

        [Column(name: ORPD.UpdateTS, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Update Full Time", b1MetaData: null, weight: 321, unique: false)]
        public ValueColumn<int> UpdateTS { get { return _updateTS; } set { this.UpdateColumn<int>(ref _updateTS, value); } }

        /// <summary>
        /// VatSum is the only decimal column in the row. The IVatColumn methods read and write it
        /// directly.
        /// </summary>
        [Column(name: ORPD.VatSum, isPrimary: false, canBeNull: true, type: System.Data.Odbc.OdbcType.Decimal, size: 21, readOnly: true, defaultValue: null, description: "Total Tax", b1MetaData: null, weight: 17, unique: false)]
        public ValueColumn<decimal> VatSum { get { return _vatSum; } set { this.UpdateColumn<decimal>(ref _vatSum, value); } }
        #endregion //Properties
        #region | Constructors |

        public ORPDRow() : base()
        {
            // GetPropertyColumns supplies the column metadata for the attributed properties,
            // indexed by name. Each lookup below must find its key in that result for the row to
            // be constructed.
            var propCols = GetPropertyColumns();
            // Each field is passed by ref so that SetColumn can assign it in place. The column key
            // comes from the ORPD constant for the standard columns.
            this.SetColumn<string>(ref _cardCode, propCols[ORPD.CardCode]);
            this.SetColumn<int>(ref _cntctCode, propCols[ORPD.CntctCode]);
            this.SetColumn<System.DateTime>(ref _docDate, propCols[ORPD.DocDate]);
            this.SetColumn<int>(ref _docEntry, propCols[ORPD.DocEntry]);
            this.SetColumn<int>(ref _docNum, propCols[ORPD.DocNum]);
            // The key here is the property name taken through nameof, not an ORPD constant. The
            // same holds for the QUALARO and CKSDMS columns below, so GetPropertyColumns must
            // index these entries under the property name.
            this.SetColumn<int>(ref _draftKey, propCols[nameof(DraftKey)]);
            this.SetColumn<string>(ref _numAtCard, propCols[ORPD.NumAtCard]);
            this.SetColumn<int>(ref _ownerCode, propCols[ORPD.OwnerCode]);
            this.SetColumn<string>(ref _project, propCols[ORPD.Project]);
            this.SetColumn<string>(ref _qualaRo_AdcSearch1, propCols[nameof(QUALARO_AdcSearch1)]);
            this.SetColumn<string>(ref _qualaRo_AdcSearch2, propCols[nameof(QUALARO_AdcSearch2)]);
            this.SetColumn<string>(ref _qualaRo_AdrDocRef, propCols[nameof(QUALARO_AdrDocRef)]);
            this.SetColumn<string>(ref _qualaRo_BarcodeID, propCols[nameof(QUALARO_BarcodeID)]);
            this.SetColumn<ORPD.QUALARO_Send_eINVs>(ref _qualaRo_Send_eINV, propCols[nameof(QUALARO_Send_eINV)]);
            this.SetColumn<int>(ref _cKSDMSFILEID, propCols[nameof(CKSDMSFILEID)]);
            this.SetColumn<int>(ref _cKSDMSID, propCols[nameof(CKSDMSID)]);
            this.SetColumn<string>(ref _cKSDMSPRINTGUID, propCols[nameof(CKSDMSPRINTGUID)]);
            // The remaining standard columns go back to ORPD constants as their lookup keys.
            this.SetColumn<System.DateTime>(ref _updateDate, propCols[ORPD.UpdateDate]);
            this.SetColumn<int>(ref _updateTS, propCols[ORPD.UpdateTS]);
            this.SetColumn<decimal>(ref _vatSum, propCols[ORPD.VatSum]);
        }
        #endregion // Constructors
        #region | Functions |

        /// <summary>
        /// Refreshes every column from a dictionary of values. Each helper call picks out the entry
        /// for its own field, and valuesAreDbValues is passed unchanged to every call. Fields are
        /// passed by ref so that the helper can replace the field itself.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            this.UpdateColumnFromValues<string>(ref this._cardCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._cntctCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<System.DateTime>(ref this._docDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._docEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._docNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._draftKey, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._numAtCard, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._ownerCode, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._project, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._qualaRo_AdcSearch1, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._qualaRo_AdcSearch2, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._qualaRo_AdrDocRef, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
            // The enum column is updated with its enum type as the type argument. Any conversion
            // from the stored one-letter code happens inside UpdateColumnFromValues.
            this.UpdateColumnFromValues<ORPD.QUALARO_Send_eINVs>(ref this._qualaRo_Send_eINV, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._cKSDMSFILEID, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._cKSDMSID, values, valuesAreDbValues);
            this.UpdateColumnFromValues<string>(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
            this.UpdateColumnFromValues<System.DateTime>(ref this._updateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues<int>(ref this._updateTS, values, valuesAreDbValues);
            this.UpdateColumnFromValues<decimal>(ref this._vatSum, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call and has each column add its own entry. Each entry
        /// is a tuple of the column metadata and its value, keyed by string. Callers therefore get
        /// a separate instance each time, and the flag is passed unchanged to every
        /// AddColumnToDictionary call.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var retVal = new Dictionary<string, (Column, object)>();
            this.AddColumnToDictionary<string>(ref this._cardCode, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._cntctCode, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<System.DateTime>(ref this._docDate, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._docEntry, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._docNum, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._draftKey, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._numAtCard, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._ownerCode, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._project, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._qualaRo_AdcSearch1, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._qualaRo_AdcSearch2, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._qualaRo_AdrDocRef, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._qualaRo_BarcodeID, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<ORPD.QUALARO_Send_eINVs>(ref this._qualaRo_Send_eINV, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._cKSDMSFILEID, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._cKSDMSID, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<string>(ref this._cKSDMSPRINTGUID, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<System.DateTime>(ref this._updateDate, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<int>(ref this._updateTS, retVal, valuesAreDbValues);
            this.AddColumnToDictionary<decimal>(ref this._vatSum, retVal, valuesAreDbValues);
            // The result holds one entry per field listed above, so it stays in step with
            // UpdateColumnValues only as long as both lists name the same fields.
            return retVal;
        }

        /// <summary>
        /// This is a typed wrapper over the generic Clone helper, so callers receive an ORPDRow
        /// without a cast.
        /// </summary>
        public ORPDRow Clone()
        {
            return Clone<ORPDRow>(this);
        }

        /// <summary>
        /// Returns the key column by its database name. It must stay in step with GetPrimaryKeys,
        /// SetPrimaryKeys and GetPrimaryKeyCount, which all assume exactly one key.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { ORPD.DocEntry };
        }

        public override string[] GetPrimaryKeys()
        {
            // The key is returned as text; for example, a DocEntry of 512 yields the array { "512"
            // }.
            return new string[] { this._docEntry.Value.ToString() };
        }

        public override Utility.Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. A null array, an empty array or two keys such as
            // ("512", "1") return a failed Result before any column is touched, instead of
            // throwing.
            if (keys == null || keys.Length != 1)
            {
                return Utility.Result.Fail("Invalid set of keys");
            }
            try
            {
                // The key arrives as a string and is handed to UpdateColumn for the int column.
                // Any exception raised while it is applied is caught below and turned into a
                // failed Result.
                this.UpdateColumn<int>(ref this._docEntry, keys[0], false);
            }
            catch (System.Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            // Success is reported only after the single update has returned without an exception.
            return Utility.Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // This constant matches the single entry in GetPrimaryKeyColumns and the length check
            // in SetPrimaryKeys, so all three must change together.
            return 1;
        }
        #endregion // Functions
        #region | Interface Implementations |
        #region IContactColumn

        /// <summary>
        /// Each interface section pairs a method that returns the database column name with a
        /// getter and a setter on the same backing field. The setters pass the raw value to
        /// UpdateColumn with false, the same call shape SetPrimaryKeys uses, rather than going
        /// through the property setters.
        /// </summary>
        public string GetContactColumn()
        {
            return ORPD.CntctCode;
        }

        /// <inheritdoc />
        public int GetContact()
        {
            // Returns the Value of the contact column, the same field that the CntctCode property
            // exposes.
            return this._cntctCode.Value;
        }

        /// <inheritdoc />
        public void SetContact(int contact)
        {
            this.UpdateColumn<int>(ref this._cntctCode, contact, false);
        }
        #endregion // IContactColumn
        #region ICustomerColumn

        /// <summary>
        /// The customer is the CardCode column, so SetCustomer writes the same backing field as the
        /// CardCode property.
        /// </summary>
        public string GetCustomerColumn()
        {
            return ORPD.CardCode;
        }

        /// <inheritdoc />
        public string GetCustomer()
        {
            return this._cardCode.Value;
        }

        /// <inheritdoc />
        public void SetCustomer(string customer)
        {
            this.UpdateColumn<string>(ref this._cardCode, customer, false);
        }
        #endregion // ICustomerColumn
        #region IDateColumn

        /// <summary>
        /// The date used by IDateColumn is DocDate, whose attribute describes it as the posting
        /// date.
        /// </summary>
        public string GetDateColumn()
        {
            return ORPD.DocDate;
        }

        /// <inheritdoc />
        public System.DateTime GetDate()
        {
            // Returns the DateTime held in the column's Value.
            return this._docDate.Value;
        }

        /// <inheritdoc />
        public void SetDate(System.DateTime date)
        {
            this.UpdateColumn<System.DateTime>(ref this._docDate, date, false);
        }
        #endregion // IDateColumn
        #region IDocNumColumn

        public string GetDocNumColumn()
        {
            return ORPD.DocNum;
        }

        /// <inheritdoc />
        public string GetDocNum()
        {
            // The document number is an int column exposed as text; for example, a DocNum of 1005
            // is returned as "1005".
            return this._docNum.Value.ToString();
        }

        /// <inheritdoc />
        public void SetDocNum(string docNum)
        {
            // The string is handed to UpdateColumn for the int column, mirroring how
            // SetPrimaryKeys handles DocEntry. Unlike SetPrimaryKeys, this method has no try
            // block, so any exception from the update reaches the caller.
            this.UpdateColumn<int>(ref this._docNum, docNum, false);
        }
        #endregion // IDocNumColumn
        #region IDraftKeyColumn

        /// <summary>
        /// The draft key column has the declared default "-1" and is one of the writable standard
        /// columns.
        /// </summary>
        public string GetDraftKeyColumn()
        {
            return ORPD.DraftKey;
        }

        /// <inheritdoc />
        public int GetDraftKey()
        {
            return this._draftKey.Value;
        }

        /// <inheritdoc />
        public void SetDraftKey(int draftKey)
        {
            this.UpdateColumn<int>(ref this._draftKey, draftKey, false);
        }
        #endregion // IDraftKeyColumn
        #region IReferenceColumn

        /// <summary>
        /// The reference is the NumAtCard column, which the attribute describes as the business
        /// partner reference number. It is up to 100 characters long.
        /// </summary>
        public string GetReferenceColumn()
        {
            return ORPD.NumAtCard;
        }

        /// <inheritdoc />
        public string GetReference()
        {
            return this._numAtCard.Value;
        }

        /// <inheritdoc />
        public void SetReference(string reference)
        {
            this.UpdateColumn<string>(ref this._numAtCard, reference, false);
        }
        #endregion // IReferenceColumn
        #region IUpdateDateColumn

        /// <summary>
        /// IUpdateDateColumn works on UpdateDate, and the time part lives in a separate column
        /// exposed by IUpdateTimeColumn.
        /// </summary>
        public string GetUpdateDateColumn()
        {
            return ORPD.UpdateDate;
        }

        /// <inheritdoc />
        public System.DateTime GetUpdateDate()
        {
            return this._updateDate.Value;
        }

        /// <inheritdoc />
        public void SetUpdateDate(System.DateTime updateDate)
        {
            this.UpdateColumn<System.DateTime>(ref this._updateDate, updateDate, false);
        }
        #endregion // IUpdateDateColumn
        #region IUpdateTimeColumn

        /// <summary>
        /// The update time is the int column UpdateTS, not a DateTime. Callers therefore combine it
        /// with GetUpdateDate themselves if they need a single timestamp.
        /// </summary>
        public string GetUpdateTimeColumn()
        {
            return ORPD.UpdateTS;
        }

        /// <inheritdoc />
        public int GetUpdateTime()
        {
            return this._updateTS.Value;
        }

        /// <inheritdoc />
        public void SetUpdateTime(int updateTime)
        {
            this.UpdateColumn<int>(ref this._updateTS, updateTime, false);
        }
        #endregion // IUpdateTimeColumn
        #region IVatColumn

        /// <summary>
        /// The VAT total is the decimal VatSum column.
        /// </summary>
        public string GetVatColumn()
        {
            return ORPD.VatSum;
        }

        /// <inheritdoc />
        public decimal GetVat()
        {
            return this._vatSum.Value;
        }

        /// <inheritdoc />
        public void SetVat(decimal vat)
        {
            // The decimal is passed unchanged to UpdateColumn, so any rounding to the declared
            // column size happens there or in the database, not in this method.
            this.UpdateColumn<decimal>(ref this._vatSum, vat, false);
        }
        #endregion // IVatColumn
        #endregion // Interface Implementations
    }
}
