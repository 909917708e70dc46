/*
 * Maps one row of the OCRD business partner table onto typed properties, each backed by a
 * ValueColumn field and described by a Column attribute. The constructor binds every field to its
 * column through GetPropertyColumns. After that, property setters and the bulk UpdateColumnValues
 * write through base-class helpers, and GetColumnValues reads all fields back into a new
 * dictionary. CardCode is the single key and also serves as customer and document number for the
 * row interfaces, so those setters all change the same field. A new column needs a field, an
 * attributed property and a matching line in the constructor, UpdateColumnValues and
 * GetColumnValues.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;


namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// The class is tagged with the OCRD table name and its caption, and inherits from OCRD. The
    /// six interfaces it lists are implemented at the bottom of the class by pointing each one at a
    /// concrete column.
    /// </summary>
    [Table("OCRD", "Geschäftspartner / Business Partner (oBusinessPartners)",
        false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCRDRow : OCRD,
        ICustomerColumn, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn, IUpdateTimeColumn
    {
        /// <summary>
        /// One backing field per column, 37 in all. Every one is passed by ref to the base-class
        /// helpers, which can replace it. The constructor, UpdateColumnValues and GetColumnValues
        /// each touch all 37, in this same order.
        /// </summary>
        ValueColumn<System.String> _addID;
        ValueColumn<System.String> _address;
        ValueColumn<System.String> _cardCode;
        ValueColumn<System.String> _cardFName;
        ValueColumn<System.String> _cardName;
        /// <summary>
        /// The enum-typed fields (CardType, FatherType, MailOrPrint, ZUGFeVersn) are stored in
        /// one-character NVarChar columns. The ValidValue attributes on their properties map each
        /// stored code to an enum member.
        /// </summary>
        ValueColumn<CardTypes> _cardType;
        ValueColumn<System.String> _city;
        ValueColumn<System.String> _country;
        /// <summary>
        /// CreateDate and UpdateDate are the DateTime columns that back the IDateColumn and
        /// IUpdateDateColumn interfaces.
        /// </summary>
        ValueColumn<System.DateTime> _createDate;
        ValueColumn<System.String> _currency;
        ValueColumn<System.String> _dflIBAN;
        ValueColumn<System.Int32> _docEntry;
        ValueColumn<System.String> _e_Mail;
        ValueColumn<FatherTypes> _fatherType;
        ValueColumn<System.String> _fax;
        ValueColumn<System.String> _glblLocNum;
        ValueColumn<System.Int16> _groupCode;
        ValueColumn<System.Int16> _groupNum;
        ValueColumn<System.String> _intrntSite;
        ValueColumn<System.String> _licTradNum;
        ValueColumn<System.String> _mailAddres;
        ValueColumn<System.String> _mailZipCod;
        ValueColumn<System.Int32> _ownerCode;
        ValueColumn<System.String> _phone1;
        /// <summary>
        /// Fields prefixed with qualaRo or cKSDMS back the U_-prefixed columns, whose database
        /// names differ from the property names.
        /// </summary>
        ValueColumn<System.String> _qualaRo_BarcodeID;
        ValueColumn<System.String> _qualaRo_LeitwegId;
        ValueColumn<System.Boolean> _qualaRo_MailDocAllow;
        ValueColumn<QUALARO_MailOrPrints> _qualaRo_MailOrPrint;
        ValueColumn<System.Boolean> _qualaRo_Send_eINV;
        ValueColumn<System.Boolean> _qualaRo_ZUGFeTestInd;
        ValueColumn<QUALARO_ZUGFeVersns> _qualaRo_ZUGFeVersn;
        ValueColumn<System.Int32> _cKSDMSFILEID;
        ValueColumn<System.Int32> _cKSDMSID;
        ValueColumn<System.String> _cKSDMSPRINTGUID;
        ValueColumn<System.DateTime> _updateDate;
        ValueColumn<System.Int32> _updateTS;
        ValueColumn<System.String> _zipCode;

        /// <summary>
        /// Table column property 'AddID'
        /// </summary>
        [Column(nameof(AddID), false, true,
            OdbcType.NVarChar, 64, true, default, "Additional ID No.", default, 61, false)]
        public ValueColumn<System.String> AddID
        {
            // Every getter returns the ValueColumn object itself, not its inner value, so callers
            // read or compare through that wrapper.
            get { return _addID; }
            // Every setter goes through UpdateColumn rather than assigning the field directly. The
            // interface setters further down pass an extra false argument that these property
            // setters do not.
            set { UpdateColumn(ref _addID, value); }
        }

        /// <summary>
        /// Table column property 'Address'
        /// </summary>
        [Column(nameof(Address), false, true,
            OdbcType.NVarChar, 100, true, default, "Bill-to Street", default, 5, false)]
        public ValueColumn<System.String> Address
        {
            get { return _address; }
            set { UpdateColumn(ref _address, value); }
        }

        /// <summary>
        /// Table column property 'CardCode'
        /// </summary>
        [Column(nameof(CardCode), true, false,
            OdbcType.NVarChar, 15, true, default, "BP Code", default, 0, false)]
        public ValueColumn<System.String> CardCode
        {
            // CardCode is the only column whose attribute starts with the flags true, false, and
            // it is also the one name that GetPrimaryKeyColumns returns.
            get { return _cardCode; }
            // Assigning here changes the row's key, its customer value and its document number at
            // once, since all three read _cardCode.
            set { UpdateColumn(ref _cardCode, value); }
        }

        /// <summary>
        /// Table column property 'CardFName'
        /// </summary>
        [Column(nameof(CardFName), false, true,
            OdbcType.NVarChar, 100, true, default, "Foreign Name", default, 64, false)]
        public ValueColumn<System.String> CardFName
        {
            get { return _cardFName; }
            set { UpdateColumn(ref _cardFName, value); }
        }

        /// <summary>
        /// Table column property 'CardName'
        /// </summary>
        [Column(nameof(CardName), false, true,
            OdbcType.NVarChar, 100, true, default, "BP Name", default, 1, false)]
        public ValueColumn<System.String> CardName
        {
            get { return _cardName; }
            set { UpdateColumn(ref _cardName, value); }
        }

        /// <summary>
        /// Table column property 'CardType'
        /// </summary>
        [Column(nameof(CardType), false, true,
            OdbcType.NVarChar, 1, true, "C", "BP Type", default, 2, false)]
        [ValidValue("C", "Customer", CardTypes.Customer)]
        [ValidValue("L", "Lead", CardTypes.Lead)]
        [ValidValue("S", "Vendor", CardTypes.Vendor)]
        public ValueColumn<CardTypes> CardType
        {
            // An unset type defaults to "C", so the value decodes to CardTypes.Customer. A stored
            // "S" decodes to CardTypes.Vendor, not to a supplier code of its own.
            get { return _cardType; }
            set { UpdateColumn(ref _cardType, value); }
        }

        /// <summary>
        /// Table column property 'City'
        /// </summary>
        [Column(nameof(City), false, true,
            OdbcType.NVarChar, 100, true, default, "Bill-to City", default, 50, false)]
        public ValueColumn<System.String> City
        {
            get { return _city; }
            set { UpdateColumn(ref _city, value); }
        }

        /// <summary>
        /// Table column property 'Country'
        /// </summary>
        [Column(nameof(Country), false, true,
            OdbcType.NVarChar, 3, true, default, "Bill-to Country", default, 52, false)]
        public ValueColumn<System.String> Country
        {
            get { return _country; }
            set { UpdateColumn(ref _country, value); }
        }

        /// <summary>
        /// Table column property 'CreateDate'
        /// </summary>
        [Column(nameof(CreateDate), false, true,
            OdbcType.DateTime, 16, true, default, "Creation Date", default, 131, false)]
        public ValueColumn<System.DateTime> CreateDate
        {
            get { return _createDate; }
            set { UpdateColumn(ref _createDate, value); }
        }

        /// <summary>
        /// Table column property 'Currency'
        /// </summary>
        [Column(nameof(Currency), false, true,
            OdbcType.NVarChar, 3, true, default, "BP Currency", default, 43, false)]
        public ValueColumn<System.String> Currency
        {
            get { return _currency; }
            set { UpdateColumn(ref _currency, value); }
        }

        /// <summary>
        /// Table column property 'DflIBAN'
        /// </summary>
        [Column(nameof(DflIBAN), false, true,
            OdbcType.NVarChar, 50, true, default, "Default Bank IBAN", default, 296, false)]
        public ValueColumn<System.String> DflIBAN
        {
            get { return _dflIBAN; }
            set { UpdateColumn(ref _dflIBAN, value); }
        }

        /// <summary>
        /// Table column property 'DocEntry'
        /// </summary>
        [Column(nameof(DocEntry), false, false,
            OdbcType.Int, 4, true, default, "Internal Number", default, 180, true)]
        public ValueColumn<System.Int32> DocEntry
        {
            // DocEntry has its first two flags false and is the only column whose last flag is
            // true. It is not the key here; CardCode is.
            get { return _docEntry; }
            set { UpdateColumn(ref _docEntry, value); }
        }

        /// <summary>
        /// Table column property 'E_Mail'
        /// </summary>
        [Column(nameof(E_Mail), false, true,
            OdbcType.NVarChar, 100, true, default, "E-Mail", default, 56, false)]
        public ValueColumn<System.String> E_Mail
        {
            get { return _e_Mail; }
            set { UpdateColumn(ref _e_Mail, value); }
        }

        /// <summary>
        /// Table column property 'FatherType'
        /// </summary>
        [Column(nameof(FatherType), false, true,
            OdbcType.NVarChar, 1, true, "P", "Parent Summary Type", default, 65, false)]
        [ValidValue("D", "Delivery Consolidation", FatherTypes.DeliveryConsolidation)]
        [ValidValue("P", "Payments Summary", FatherTypes.PaymentsSummary)]
        public ValueColumn<FatherTypes> FatherType
        {
            // The default "P" decodes to FatherTypes.PaymentsSummary. Only "D" and "P" have a
            // ValidValue mapping.
            get { return _fatherType; }
            set { UpdateColumn(ref _fatherType, value); }
        }

        /// <summary>
        /// Table column property 'Fax'
        /// </summary>
        [Column(nameof(Fax), false, true,
            OdbcType.NVarChar, 20, true, default, "Fax Number", default, 11, false)]
        public ValueColumn<System.String> Fax
        {
            get { return _fax; }
            set { UpdateColumn(ref _fax, value); }
        }

        /// <summary>
        /// Table column property 'GlblLocNum'
        /// </summary>
        [Column(nameof(GlblLocNum), false, true,
            OdbcType.NVarChar, 50, true, default, "Global Location Number", default, 307, false)]
        public ValueColumn<System.String> GlblLocNum
        {
            get { return _glblLocNum; }
            set { UpdateColumn(ref _glblLocNum, value); }
        }

        /// <summary>
        /// Table column property 'GroupCode'
        /// </summary>
        [Column(nameof(GroupCode), false, true,
            OdbcType.SmallInt, 2, true, default, "Group Code", default, 3, false)]
        public ValueColumn<System.Int16> GroupCode
        {
            get { return _groupCode; }
            set { UpdateColumn(ref _groupCode, value); }
        }

        /// <summary>
        /// Table column property 'GroupNum'
        /// </summary>
        [Column(nameof(GroupNum), false, true,
            OdbcType.SmallInt, 2, true, "-1", "Payment Terms Code", default, 18, false)]
        public ValueColumn<System.Int16> GroupNum
        {
            // GroupNum is a SmallInt column with default "-1", so a row without payment terms
            // holds -1 rather than 0.
            get { return _groupNum; }
            set { UpdateColumn(ref _groupNum, value); }
        }

        /// <summary>
        /// Table column property 'IntrntSite'
        /// </summary>
        [Column(nameof(IntrntSite), false, true,
            OdbcType.NVarChar, 100, true, default, "Web Site", default, 248, false)]
        public ValueColumn<System.String> IntrntSite
        {
            get { return _intrntSite; }
            set { UpdateColumn(ref _intrntSite, value); }
        }

        /// <summary>
        /// Table column property 'LicTradNum'
        /// </summary>
        [Column(nameof(LicTradNum), false, true,
            OdbcType.NVarChar, 32, true, default, "Federal Tax ID", default, 23, false)]
        public ValueColumn<System.String> LicTradNum
        {
            get { return _licTradNum; }
            set { UpdateColumn(ref _licTradNum, value); }
        }

        /// <summary>
        /// Table column property 'MailAddres'
        /// </summary>
        [Column(nameof(MailAddres), false, true,
            OdbcType.NVarChar, 100, true, default, "Ship-to Street", default, 7, false)]
        public ValueColumn<System.String> MailAddres
        {
            get { return _mailAddres; }
            set { UpdateColumn(ref _mailAddres, value); }
        }

        /// <summary>
        /// Table column property 'MailZipCod'
        /// </summary>
        [Column(nameof(MailZipCod), false, true,
            OdbcType.NVarChar, 20, true, default, "Ship-to Zip Code", default, 8, false)]
        public ValueColumn<System.String> MailZipCod
        {
            get { return _mailZipCod; }
            set { UpdateColumn(ref _mailZipCod, value); }
        }

        /// <summary>
        /// Table column property 'OwnerCode'
        /// </summary>
        [Column(nameof(OwnerCode), false, true,
            OdbcType.Int, 4, true, default, "BP Owner", default, 321, false)]
        public ValueColumn<System.Int32> OwnerCode
        {
            get { return _ownerCode; }
            set { UpdateColumn(ref _ownerCode, value); }
        }

        /// <summary>
        /// Table column property 'Phone1'
        /// </summary>
        [Column(nameof(Phone1), false, true,
            OdbcType.NVarChar, 20, true, default, "Telephone 1", default, 9, false)]
        public ValueColumn<System.String> Phone1
        {
            get { return _phone1; }
            set { UpdateColumn(ref _phone1, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_BarcodeID'
        /// </summary>
        [Column("U_QUALARO_BarcodeID", false, true,
            OdbcType.NVarChar, 50, false, default, "QUALARO.DMS Barcode Id", "0;0;50", 362, false)]
        public ValueColumn<System.String> QUALARO_BarcodeID
        {
            // The column name is written as a string literal because the database name carries a
            // "U_" prefix that the property name lacks. The constructor still looks it up by the
            // property name.
            get { return _qualaRo_BarcodeID; }
            set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_LeitwegId'
        /// </summary>
        [Column("U_QUALARO_LeitwegId", false, true,
            OdbcType.NVarChar, 50, false, default, "QUALARO.DMS Leitweg-ID XRechnung", "0;0;50", 357, false)]
        public ValueColumn<System.String> QUALARO_LeitwegId
        {
            get { return _qualaRo_LeitwegId; }
            set { UpdateColumn(ref _qualaRo_LeitwegId, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_MailDocAllow'
        /// </summary>
        [Column("U_QUALARO_MailDocAllow", false, false,
            OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS Mail Documents Allowed", "0;0;1", 354, false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_MailDocAllow
        {
            // A Boolean stored in a one-character NVarChar column marked YesNo, with default "N".
            // The same pattern is used for Send_eINV and ZUGFeTestInd.
            get { return _qualaRo_MailDocAllow; }
            set { UpdateColumn(ref _qualaRo_MailDocAllow, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_MailOrPrint'
        /// </summary>
        [Column("U_QUALARO_MailOrPrint", false, false,
            OdbcType.NVarChar, 1, false, "M", "QUALARO.DMS Mail or Print Document", "0;0;1", 355, false)]
        [ValidValue("B", "E-Mail and Print", QUALARO_MailOrPrints.E_MailAndPrint)]
        [ValidValue("M", "E-Mail", QUALARO_MailOrPrints.E_Mail)]
        [ValidValue("P", "Print", QUALARO_MailOrPrints.Print)]
        public ValueColumn<QUALARO_MailOrPrints> QUALARO_MailOrPrint
        {
            // The default "M" maps to E_Mail. "B" is the combined E-Mail and Print member, so code
            // that checks for mailing must treat both "M" and "B" as mailing.
            get { return _qualaRo_MailOrPrint; }
            set { UpdateColumn(ref _qualaRo_MailOrPrint, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_Send_eINV'
        /// </summary>
        [Column("U_QUALARO_Send_eINV", false, false,
            OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS Send eINVOICE", "0;0;1", 358, false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_Send_eINV
        {
            get { return _qualaRo_Send_eINV; }
            set { UpdateColumn(ref _qualaRo_Send_eINV, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_ZUGFeTestInd'
        /// </summary>
        [Column("U_QUALARO_ZUGFeTestInd", false, true,
            OdbcType.NVarChar, 1, false, "N", "QUALARO.DMS ZUGFeRD Test run", "0;0;1", 353, false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_ZUGFeTestInd
        {
            get { return _qualaRo_ZUGFeTestInd; }
            set { UpdateColumn(ref _qualaRo_ZUGFeTestInd, value); }
        }

        /// <summary>
        /// Table column property 'U_QUALARO_ZUGFeVersn'
        /// </summary>
        [Column("U_QUALARO_ZUGFeVersn", false, false,
            OdbcType.NVarChar, 1, false, "2", "QUALARO.DMS ZUGFeRD Version", "0;0;1", 356, false)]
        [ValidValue("1", "ZUGFeRD 1.0", QUALARO_ZUGFeVersns.ZUGFeRD10)]
        [ValidValue("2", "ZUGFeRD 2.0", QUALARO_ZUGFeVersns.ZUGFeRD20)]
        [ValidValue("3", "ZUGFeRD 2.1.1 Factur-X", QUALARO_ZUGFeVersns.ZUGFeRD211Factur_X)]
        [ValidValue("4", "ZUGFeRD 2.1.1 XRechnung 1.2.2", QUALARO_ZUGFeVersns.ZUGFeRD211XRechnung122)]
        [ValidValue("5", "XRechnung 1.2.2", QUALARO_ZUGFeVersns.XRechnung122)]
        [ValidValue("6", "XRechnung 2.0", QUALARO_ZUGFeVersns.XRechnung20)]
        [ValidValue("7", "XRechnung 2.1", QUALARO_ZUGFeVersns.XRechnung21)]
        [ValidValue("8", "XRechnung 2.2", QUALARO_ZUGFeVersns.XRechnung22)]
        public ValueColumn<QUALARO_ZUGFeVersns> QUALARO_ZUGFeVersn
        {
            // Codes "1" to "8" map to the eight enum members listed above. The default "2" selects
            // ZUGFeRD20. A code outside this list has no mapping.
            get { return _qualaRo_ZUGFeVersn; }
            set { UpdateColumn(ref _qualaRo_ZUGFeVersn, value); }
        }

        /// <summary>
        /// Table column property 'U_CKSDMSFILEID'
        /// </summary>
        [Column("U_CKSDMSFILEID", false, true,
            OdbcType.Int, 4, false, default, "QUALARO.DMS File Id", "2;0;11", 360, false)]
        public ValueColumn<System.Int32> CKSDMSFILEID
        {
            // CKSDMSFILEID and CKSDMSID are Int columns backed by Int32 fields. The nearby
            // CKSDMSPRINTGUID is a 36-character string.
            get { return _cKSDMSFILEID; }
            set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }

        /// <summary>
        /// Table column property 'U_CKSDMSID'
        /// </summary>
        [Column("U_CKSDMSID", false, true,
            OdbcType.Int, 4, false, default, "QUALARO.DMS Id", "2;0;11", 359, false)]
        public ValueColumn<System.Int32> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn(ref _cKSDMSID, value); }
        }

        /// <summary>
        /// Table column property 'U_CKSDMSPRINTGUID'
        /// </summary>
        [Column("U_CKSDMSPRINTGUID", false, true,
            OdbcType.NVarChar, 36, false, default, "QUALARO.DMS Print GUID", "0;0;36", 361, false)]
        public ValueColumn<System.String> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }

        /// <summary>
        /// Table column property 'UpdateDate'
        /// </summary>
        [Column(nameof(UpdateDate), false, true,
            OdbcType.DateTime, 16, true, default, "Date of Update", default, 132, false)]
        public ValueColumn<System.DateTime> UpdateDate
        {
            // UpdateDate holds the date part of the last change, and UpdateTS below holds a
            // separate Int32. The update-date and update-time interfaces read these two fields.
            get { return _updateDate; }
            set { UpdateColumn(ref _updateDate, value); }
        }

        /// <summary>
        /// Table column property 'UpdateTS'
        /// </summary>
        [Column(nameof(UpdateTS), false, true,
            OdbcType.Int, 4, true, default, "Update Full Time", default, 335, false)]
        public ValueColumn<System.Int32> UpdateTS
        {
            // An Int32, not a DateTime, which is why GetUpdateTime returns int.
            get { return _updateTS; }
            set { UpdateColumn(ref _updateTS, value); }
        }

        /// <summary>
        /// Table column property 'ZipCode'
        /// </summary>
        [Column(nameof(ZipCode), false, true,
            OdbcType.NVarChar, 20, true, default, "Bill-to Zip Code", default, 6, false)]
        public ValueColumn<System.String> ZipCode
        {
            // ZipCode is the last of the 37 columns. Any column added after it also needs its line
            // at the end of each of the three per-field methods.
            get { return _zipCode; }
            set { UpdateColumn(ref _zipCode, value); }
        }

        /// <summary>
        /// Binds every backing field before the row is used. Until SetColumn has run for a field,
        /// its getter returns whatever the field was initialised with.
        /// </summary>
        public OCRDRow()
        {
            // Keys are property names, because each lookup below uses nameof on the property.
            // Renaming a property therefore changes the key that is looked up.
            var dict = GetPropertyColumns();
            SetColumn(ref _addID, dict[nameof(AddID)]);
            SetColumn(ref _address, dict[nameof(Address)]);
            SetColumn(ref _cardCode, dict[nameof(CardCode)]);
            SetColumn(ref _cardFName, dict[nameof(CardFName)]);
            SetColumn(ref _cardName, dict[nameof(CardName)]);
            SetColumn(ref _cardType, dict[nameof(CardType)]);
            SetColumn(ref _city, dict[nameof(City)]);
            SetColumn(ref _country, dict[nameof(Country)]);
            SetColumn(ref _createDate, dict[nameof(CreateDate)]);
            SetColumn(ref _currency, dict[nameof(Currency)]);
            SetColumn(ref _dflIBAN, dict[nameof(DflIBAN)]);
            SetColumn(ref _docEntry, dict[nameof(DocEntry)]);
            SetColumn(ref _e_Mail, dict[nameof(E_Mail)]);
            SetColumn(ref _fatherType, dict[nameof(FatherType)]);
            SetColumn(ref _fax, dict[nameof(Fax)]);
            SetColumn(ref _glblLocNum, dict[nameof(GlblLocNum)]);
            SetColumn(ref _groupCode, dict[nameof(GroupCode)]);
            SetColumn(ref _groupNum, dict[nameof(GroupNum)]);
            SetColumn(ref _intrntSite, dict[nameof(IntrntSite)]);
            SetColumn(ref _licTradNum, dict[nameof(LicTradNum)]);
            SetColumn(ref _mailAddres, dict[nameof(MailAddres)]);
            SetColumn(ref _mailZipCod, dict[nameof(MailZipCod)]);
            SetColumn(ref _ownerCode, dict[nameof(OwnerCode)]);
            SetColumn(ref _phone1, dict[nameof(Phone1)]);
            // For the user-defined columns the key is the property name, for example
            // "QUALARO_BarcodeID", not the database name "U_QUALARO_BarcodeID".
            SetColumn(ref _qualaRo_BarcodeID, dict[nameof(QUALARO_BarcodeID)]);
            SetColumn(ref _qualaRo_LeitwegId, dict[nameof(QUALARO_LeitwegId)]);
            SetColumn(ref _qualaRo_MailDocAllow, dict[nameof(QUALARO_MailDocAllow)]);
            SetColumn(ref _qualaRo_MailOrPrint, dict[nameof(QUALARO_MailOrPrint)]);
            SetColumn(ref _qualaRo_Send_eINV, dict[nameof(QUALARO_Send_eINV)]);
            SetColumn(ref _qualaRo_ZUGFeTestInd, dict[nameof(QUALARO_ZUGFeTestInd)]);
            SetColumn(ref _qualaRo_ZUGFeVersn, dict[nameof(QUALARO_ZUGFeVersn)]);
            SetColumn(ref _cKSDMSFILEID, dict[nameof(CKSDMSFILEID)]);
            SetColumn(ref _cKSDMSID, dict[nameof(CKSDMSID)]);
            SetColumn(ref _cKSDMSPRINTGUID, dict[nameof(CKSDMSPRINTGUID)]);
            SetColumn(ref _updateDate, dict[nameof(UpdateDate)]);
            SetColumn(ref _updateTS, dict[nameof(UpdateTS)]);
            SetColumn(ref _zipCode, dict[nameof(ZipCode)]);
        }

        /// <summary>
        /// Applies a dictionary of values to all 37 fields. Each field receives the same values
        /// dictionary and the same valuesAreDbValues flag, so one call treats every entry the same
        /// way.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            // Each call works on the field by ref, so the helper can replace the ValueColumn just
            // as the property setters do.
            UpdateColumnFromValues(ref _addID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _address, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardFName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _city, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _country, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _currency, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dflIBAN, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _e_Mail, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fatherType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fax, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _glblLocNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _groupCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _groupNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _intrntSite, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _licTradNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _mailAddres, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _mailZipCod, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _ownerCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _phone1, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_LeitwegId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_MailDocAllow, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_MailOrPrint, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_Send_eINV, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_ZUGFeTestInd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_ZUGFeVersn, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTS, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _zipCode, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on every call, pairing each Column with a value. The
        /// valuesAreDbValues flag is passed unchanged to each field.
        /// </summary>
        internal override Dictionary<string, (Column, object?)> GetColumnValues(bool valuesAreDbValues)
        {
            // A fresh instance per call means callers may modify the result without affecting the
            // row.
            var dict = new Dictionary<string, (Column, object?)>();
            AddColumnToDictionary(ref _addID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _address, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cardCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cardFName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cardName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cardType, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _city, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _country, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _createDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _currency, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _dflIBAN, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _docEntry, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _e_Mail, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fatherType, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fax, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _glblLocNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _groupCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _groupNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _intrntSite, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _licTradNum, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _mailAddres, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _mailZipCod, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _ownerCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _phone1, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BarcodeID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_LeitwegId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_MailDocAllow, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_MailOrPrint, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_Send_eINV, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_ZUGFeTestInd, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_ZUGFeVersn, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSFILEID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _cKSDMSPRINTGUID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTS, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _zipCode, dict, valuesAreDbValues);
            // The result covers exactly the fields listed above. A field left out of this list is
            // not returned, even though it has a property.
            return dict;
        }

        /// <summary>
        /// Delegates to the generic base Clone with the concrete type, so the caller receives an
        /// OCRDRow without casting.
        /// </summary>
        public OCRDRow Clone()
        {
            return Clone<OCRDRow>(this);
        }

        /// <summary>
        /// Returns a new one-element array on each call. Its order matches GetPrimaryKeys and
        /// SetPrimaryKeys, which use position 0 for CardCode.
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new[]
        {
            nameof(CardCode)
        };

        /// <summary>
        /// Returns the raw string inside _cardCode. A row with no CardCode set yields whatever
        /// value the ValueColumn holds.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[]
        {
            _cardCode.Value
        };

        /// <summary>
        /// Accepts exactly one key. For example, ("C1") writes "C1" into CardCode, while ("C1",
        /// "C2") fails with "Invalid set of keys" and leaves the row unchanged.
        /// </summary>
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys(params string[] keys)
        {
            // The null and length checks run before any write, so a wrong key count never touches
            // the row.
            if (keys == null || keys.Length != 1)
                return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            try
            {
                // Uses the same three-argument UpdateColumn form as SetCustomer and SetDocNum, so
                // setting the key through any of the three paths behaves alike.
                UpdateColumn(ref _cardCode, keys[0], false);
            }
            catch (Exception ex)
            {
                // An exception thrown while writing is turned into a failed Result rather than
                // propagated, so callers must check the return value.
                return QUALARO.Globals.Utility.ResultExtensions.AsResult(ex, "Unable to set all keys");
            }
            // Success is reported only when the single write completed without throwing.
            return QUALARO.Globals.Utility.Result.SuccessResult;
        }

        /// <summary>
        /// Must stay equal to the length of the arrays from GetPrimaryKeyColumns and
        /// GetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        /// <summary>
        /// ICustomerColumn maps to CardCode, the same field used by the key and by IDocNumColumn.
        /// </summary>
        public string GetCustomerColumn() => nameof(CardCode);
        public string GetCustomer() => _cardCode.Value;
        /// <summary>
        /// Changing the customer also changes the primary key and the document number, because all
        /// three write _cardCode.
        /// </summary>
        public void SetCustomer(string customer) => UpdateColumn(ref _cardCode, customer, false);

        /// <summary>
        /// IDateColumn maps to CreateDate.
        /// </summary>
        public string GetDateColumn() => nameof(CreateDate);
        public DateTime GetDate() => _createDate.Value;
        public void SetDate(DateTime date) => UpdateColumn(ref _createDate, date, false);

        /// <summary>
        /// IDocNumColumn also maps to CardCode, so GetDocNum and GetCustomer always return the same
        /// string.
        /// </summary>
        public string GetDocNumColumn() => nameof(CardCode);
        public string GetDocNum() => _cardCode.Value;
        public void SetDocNum(string docNum) => UpdateColumn(ref _cardCode, docNum, false);

        /// <summary>
        /// IReferenceColumn maps to AddID, the "Additional ID No." column.
        /// </summary>
        public string GetReferenceColumn() => nameof(AddID);
        public string GetReference() => _addID.Value;
        public void SetReference(string reference) => UpdateColumn(ref _addID, reference, false);

        /// <summary>
        /// IUpdateDateColumn and IUpdateTimeColumn read the two separate update fields, UpdateDate
        /// and UpdateTS.
        /// </summary>
        public string GetUpdateDateColumn() => nameof(UpdateDate);
        public DateTime GetUpdateDate() => _updateDate.Value;
        public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);

        public string GetUpdateTimeColumn() => nameof(UpdateTS);
        public int GetUpdateTime() => _updateTS.Value;
        /// <summary>
        /// Takes an int because UpdateTS is an Int32 column, not a DateTime.
        /// </summary>
        public void SetUpdateTime(int updateTime) => UpdateColumn(ref _updateTS, updateTime, false);
    }
}
