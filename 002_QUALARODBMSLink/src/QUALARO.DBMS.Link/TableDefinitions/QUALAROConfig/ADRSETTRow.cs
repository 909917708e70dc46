/*
 * Maps one row of the @QUALARO_ADRSETT table onto typed ValueColumn fields, one per database
 * column, each exposed through a property whose Column attribute carries that column's metadata.
 * The constructor binds every field to its column description from GetPropertyColumns;
 * UpdateColumnValues then fills the fields from a dictionary of values, and GetColumnValues turns
 * them back into a dictionary. All three go through base-class helpers that take the field by ref.
 * The row is keyed by Code alone, and Name is kept equal to Code by the S_Code setter and by
 * SetPrimaryKeys, which matches UsesCodeAsName returning true.
 */
using QUALARO.DBMS.Database;
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// The new modifier on the properties below declares them as hiding same-named members
	/// inherited from ADRSETT, so code reached through an ADRSETT reference does not reach these
	/// column-backed versions. INoObject contributes UsesCodeAsName at the end of the class.
	/// </summary>
	[Table("@QUALARO_ADRSETT", "QUALARO.DMS ADR General Settings", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class ADRSETTRow : ADRSETT, INoObject
	{
		#region Fields
        /// <summary>
        /// Each of these 43 fields appears, in this same order, in the constructor binding, in
        /// UpdateColumnValues and in GetColumnValues. Adding a column therefore needs a field, a
        /// property with a Column attribute, and one line in each of those three methods. Leaving
        /// one out means that column is never bound, loaded or emitted.
        /// </summary>
        private ValueColumn<string> _s_Code;
        /// <summary>
        /// Besides loading and binding, _s_Name is written only by the S_Code setter and by
        /// SetPrimaryKeys. UpdateColumnValues still loads it from its own dictionary entry, so Code
        /// and Name come in exactly as the dictionary holds them.
        /// </summary>
        private ValueColumn<string> _s_Name;
        private ValueColumn<bool> _addBankAccount;
        private ValueColumn<bool> _baseDocClosed;
        private ValueColumn<bool> _baseTypeMix;
        private ValueColumn<bool> _bpNoBranches;
        private ValueColumn<bool> _bpNoItmFound;
        private ValueColumn<string> _clientId;
        private ValueColumn<string> _clientScrt;
        /// <summary>
        /// The only int-typed column in the row, declared as OdbcType.Int with a default of "30".
        /// </summary>
        private ValueColumn<int> _connTimeout;
        private ValueColumn<bool> _copySpecialLines;
        private ValueColumn<bool> _defaultItem;
        private ValueColumn<string> _defBusPar;
        private ValueColumn<string> _defBusParC;
        private ValueColumn<string> _defItem;
        private ValueColumn<bool> _docCurToBpCur;
        private ValueColumn<bool> _docDatClsdPrd;
        private ValueColumn<bool> _docDatNtInPrd;
        private ValueColumn<bool> _dplItmBpCtNo;
        private ValueColumn<bool> _dplItmBrcd;
        private ValueColumn<bool> _dplItmCd;
        private ValueColumn<bool> _dplItmDsc;
        private ValueColumn<string> _fieldNameTAXCode;
        private ValueColumn<string> _fieldNameVATCode;
        private ValueColumn<bool> _fldsNtRcDrft;
        private ValueColumn<string> _glAccount;
        /// <summary>
        /// ItemDesc and PosSearch hold enum values from ADRSETT rather than strings; the ValidValue
        /// attributes on their properties tie each stored string to an enum member.
        /// </summary>
        private ValueColumn<ADRSETT.ItemDescs> _itemDesc;
        private ValueColumn<bool> _itemFuzzy;
        private ValueColumn<bool> _lineAmntDiff;
        private ValueColumn<bool> _mltplDstrRls;
        private ValueColumn<ADRSETT.PosSearchs> _posSearch;
        private ValueColumn<bool> _prcEInvArch;
        private ValueColumn<bool> _reqBsDcNtFnd;
        private ValueColumn<string> _salBanTra;
        private ValueColumn<bool> _saveAsDraft;
        private ValueColumn<string> _serviceUrl;
        private ValueColumn<bool> _taxDatClsdPrd;
        private ValueColumn<bool> _taxDatNtInPrd;
        private ValueColumn<string> _uaaUrl;
        private ValueColumn<bool> _valueGuessed;
        private ValueColumn<bool> _wrgLnTtlQtyRc;
        private ValueColumn<bool> _wrongDocTotal;
        private ValueColumn<bool> _zeroQuantity;

		#endregion
		#region Properties
        /// <summary>
        /// Code is the only column whose attribute passes true as its second argument, and it is
        /// the single column named by GetPrimaryKeyColumns.
        /// </summary>
        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // The same value is written first to Code and then to Name, so each assignment to
                // S_Code keeps the two columns equal. For example, setting S_Code to a value "X"
                // leaves both S_Code and S_Name holding "X".
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        /// <summary>
        /// Name shares Code's value and is declared with a length of 100 against Code's 50, so any
        /// Code value fits in Name.
        /// </summary>
        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public new ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Assigning S_Name always throws, so Name can change only through S_Code or
            // SetPrimaryKeys, which keeps the rule that Name equals Code.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }

        /// <summary>
        /// Boolean columns marked YesNo are stored as a one-character Char column. AddBankAccount
        /// and CopySpecialLines default to "N"; every other YesNo column except ItemFuzzy defaults
        /// to "Y".
        /// </summary>
        [Column("U_AddBankAccount", false, false, OdbcType.Char, 1, false, "N", "AddBankAccount", "0;0;1", 13, false)]
        [YesNo]
        public new ValueColumn<bool> AddBankAccount
        {
            get => _addBankAccount;
            // Each writable property passes its field by ref, so UpdateColumn can assign a new
            // ValueColumn to the field and not just change the one it holds. The property getter
            // then returns whatever UpdateColumn left there.
            set => UpdateColumn(ref _addBankAccount, value);
        }

        [Column("U_BaseDocClosed", false, false, OdbcType.Char, 1, false, "Y", "BaseDocClosed", "0;0;1", 22, false)]
        [YesNo]
        public new ValueColumn<bool> BaseDocClosed
        {
            get => _baseDocClosed;
            set => UpdateColumn(ref _baseDocClosed, value);
        }

        [Column("U_BaseTypeMix", false, false, OdbcType.Char, 1, false, "Y", "BaseTypeMix", "0;0;1", 32, false)]
        [YesNo]
        public new ValueColumn<bool> BaseTypeMix
        {
            get => _baseTypeMix;
            set => UpdateColumn(ref _baseTypeMix, value);
        }

        [Column("U_BpNoBranches", false, false, OdbcType.Char, 1, false, "Y", "BpNoBranches", "0;0;1", 25, false)]
        [YesNo]
        public new ValueColumn<bool> BpNoBranches
        {
            get => _bpNoBranches;
            set => UpdateColumn(ref _bpNoBranches, value);
        }

        [Column("U_BpNoItmFound", false, false, OdbcType.Char, 1, false, "Y", "BpNoItmFound", "0;0;1", 35, false)]
        [YesNo]
        public new ValueColumn<bool> BpNoItmFound
        {
            get => _bpNoItmFound;
            set => UpdateColumn(ref _bpNoItmFound, value);
        }

        /// <summary>
        /// The string columns declared NVarChar with a length of 254 are ClientId, ClientScrt,
        /// ServiceUrl and UaaUrl.
        /// </summary>
        [Column("U_ClientId", false, true, OdbcType.NVarChar, 254, false, null, "Sap Adc Client Id", "0;0;254", 41, false)]
        public new ValueColumn<string> ClientId
        {
            get => _clientId;
            set => UpdateColumn(ref _clientId, value);
        }

        [Column("U_ClientScrt", false, true, OdbcType.NVarChar, 254, false, null, "Sap Adc Client Secret", "0;0;254", 40, false)]
        public new ValueColumn<string> ClientScrt
        {
            get => _clientScrt;
            set => UpdateColumn(ref _clientScrt, value);
        }

        /// <summary>
        /// The default "30" is a string in the attribute even though the column and property are
        /// int-typed.
        /// </summary>
        [Column("U_ConnTimeout", false, false, OdbcType.Int, 4, false, "30", "Connection Timeout", "2;0;10", 11, false)]
        public new ValueColumn<int> ConnTimeout
        {
            get => _connTimeout;
            set => UpdateColumn(ref _connTimeout, value);
        }

        [Column("U_CopySpecialLines", false, false, OdbcType.Char, 1, false, "N", "CopySpecialLines", "0;0;1", 12, false)]
        [YesNo]
        public new ValueColumn<bool> CopySpecialLines
        {
            get => _copySpecialLines;
            set => UpdateColumn(ref _copySpecialLines, value);
        }

        [Column("U_DefaultItem", false, false, OdbcType.Char, 1, false, "Y", "DefaultItem", "0;0;1", 21, false)]
        [YesNo]
        public new ValueColumn<bool> DefaultItem
        {
            get => _defaultItem;
            set => UpdateColumn(ref _defaultItem, value);
        }

        /// <summary>
        /// DefBusPar and DefBusParC are separate columns with the same length of 15 and no default.
        /// </summary>
        [Column("U_DefBusPar", false, true, OdbcType.NVarChar, 15, false, null, "DefBusPar", "0;0;15", 4, false)]
        public new ValueColumn<string> DefBusPar
        {
            get => _defBusPar;
            set => UpdateColumn(ref _defBusPar, value);
        }

        [Column("U_DefBusParC", false, true, OdbcType.NVarChar, 15, false, null, "DefBusParC", "0;0;15", 5, false)]
        public new ValueColumn<string> DefBusParC
        {
            get => _defBusParC;
            set => UpdateColumn(ref _defBusParC, value);
        }

        /// <summary>
        /// DefItem is a free-text string column of length 50. The separate DefaultItem property
        /// above is a YesNo flag, not this value.
        /// </summary>
        [Column("U_DefItem", false, true, OdbcType.NVarChar, 50, false, null, "DefItem", "0;0;50", 6, false)]
        public new ValueColumn<string> DefItem
        {
            get => _defItem;
            set => UpdateColumn(ref _defItem, value);
        }

        [Column("U_DocCurToBpCur", false, false, OdbcType.Char, 1, false, "Y", "DocCurToBpCur", "0;0;1", 20, false)]
        [YesNo]
        public new ValueColumn<bool> DocCurToBpCur
        {
            get => _docCurToBpCur;
            set => UpdateColumn(ref _docCurToBpCur, value);
        }

        [Column("U_DocDatClsdPrd", false, false, OdbcType.Char, 1, false, "Y", "DocDatClsdPrd", "0;0;1", 16, false)]
        [YesNo]
        public new ValueColumn<bool> DocDatClsdPrd
        {
            get => _docDatClsdPrd;
            set => UpdateColumn(ref _docDatClsdPrd, value);
        }

        [Column("U_DocDatNtInPrd", false, false, OdbcType.Char, 1, false, "Y", "DocDatNtInPrd", "0;0;1", 17, false)]
        [YesNo]
        public new ValueColumn<bool> DocDatNtInPrd
        {
            get => _docDatNtInPrd;
            set => UpdateColumn(ref _docDatNtInPrd, value);
        }

        [Column("U_DplItmBpCtNo", false, false, OdbcType.Char, 1, false, "Y", "DplItmBpCtNo", "0;0;1", 29, false)]
        [YesNo]
        public new ValueColumn<bool> DplItmBpCtNo
        {
            get => _dplItmBpCtNo;
            set => UpdateColumn(ref _dplItmBpCtNo, value);
        }

        [Column("U_DplItmBrcd", false, false, OdbcType.Char, 1, false, "Y", "DplItmBrcd", "0;0;1", 28, false)]
        [YesNo]
        public new ValueColumn<bool> DplItmBrcd
        {
            get => _dplItmBrcd;
            set => UpdateColumn(ref _dplItmBrcd, value);
        }

        [Column("U_DplItmCd", false, false, OdbcType.Char, 1, false, "Y", "DplItmCd", "0;0;1", 31, false)]
        [YesNo]
        public new ValueColumn<bool> DplItmCd
        {
            get => _dplItmCd;
            set => UpdateColumn(ref _dplItmCd, value);
        }

        [Column("U_DplItmDsc", false, false, OdbcType.Char, 1, false, "Y", "DplItmDsc", "0;0;1", 30, false)]
        [YesNo]
        public new ValueColumn<bool> DplItmDsc
        {
            get => _dplItmDsc;
            set => UpdateColumn(ref _dplItmDsc, value);
        }

        /// <summary>
        /// FieldNameTAXCode and FieldNameVATCode are both limited to 9 characters, so longer names
        /// cannot be stored in these columns.
        /// </summary>
        [Column("U_FieldNameTAXCode", false, true, OdbcType.NVarChar, 9, false, null, "FieldNameTAXCode", "0;0;9", 3, false)]
        public new ValueColumn<string> FieldNameTAXCode
        {
            get => _fieldNameTAXCode;
            set => UpdateColumn(ref _fieldNameTAXCode, value);
        }

        [Column("U_FieldNameVATCode", false, true, OdbcType.NVarChar, 9, false, null, "FieldNameVATCode", "0;0;9", 2, false)]
        public new ValueColumn<string> FieldNameVATCode
        {
            get => _fieldNameVATCode;
            set => UpdateColumn(ref _fieldNameVATCode, value);
        }

        [Column("U_FldsNtRcDrft", false, false, OdbcType.Char, 1, false, "Y", "FldsNtRcDrft", "0;0;1", 34, false)]
        [YesNo]
        public new ValueColumn<bool> FldsNtRcDrft
        {
            get => _fldsNtRcDrft;
            set => UpdateColumn(ref _fldsNtRcDrft, value);
        }

        /// <summary>
        /// GlAccount and SalBanTra are the two string columns declared with a length of 200.
        /// </summary>
        [Column("U_GlAccount", false, true, OdbcType.NVarChar, 200, false, null, "GlAccount", "0;0;200", 14, false)]
        public new ValueColumn<string> GlAccount
        {
            get => _glAccount;
            set => UpdateColumn(ref _glAccount, value);
        }

        /// <summary>
        /// The stored string "1" is bound to ItemDescs.ScaBasArt and "2" to ItemDescs.BasArtSca.
        /// The column default "1" therefore matches ScaBasArt. The column itself is NVarChar 50, so
        /// the enum value is kept in its string form.
        /// </summary>
        [Column("U_ItemDesc", false, false, OdbcType.NVarChar, 50, false, "1", "ItemDesc", "0;0;50", 9, false)]
        [ValidValue("1", "ScaBasArt", ADRSETT.ItemDescs.ScaBasArt)]
        [ValidValue("2", "BasArtSca", ADRSETT.ItemDescs.BasArtSca)]
        public new ValueColumn<ADRSETT.ItemDescs> ItemDesc
        {
            get => _itemDesc;
            set => UpdateColumn(ref _itemDesc, value);
        }

        /// <summary>
        /// ItemFuzzy is the only YesNo column whose default argument is null rather than "Y" or
        /// "N".
        /// </summary>
        [Column("U_ItemFuzzy", false, true, OdbcType.Char, 1, false, null, "ItemFuzzy", "0;0;1", 10, false)]
        [YesNo]
        public new ValueColumn<bool> ItemFuzzy
        {
            get => _itemFuzzy;
            set => UpdateColumn(ref _itemFuzzy, value);
        }

        [Column("U_LineAmntDiff", false, false, OdbcType.Char, 1, false, "Y", "LineAmntDiff", "0;0;1", 36, false)]
        [YesNo]
        public new ValueColumn<bool> LineAmntDiff
        {
            get => _lineAmntDiff;
            set => UpdateColumn(ref _lineAmntDiff, value);
        }

        [Column("U_MltplDstrRls", false, false, OdbcType.Char, 1, false, "Y", "MltplDstrRls", "0;0;1", 24, false)]
        [YesNo]
        public new ValueColumn<bool> MltplDstrRls
        {
            get => _mltplDstrRls;
            set => UpdateColumn(ref _mltplDstrRls, value);
        }

        /// <summary>
        /// Same scheme as ItemDesc: "1" is bound to PosSearchs.BarIteCatNumDef and "2" to
        /// PosSearchs.BarIteCatNumQtySumDef, with "1" as the column default.
        /// </summary>
        [Column("U_PosSearch", false, false, OdbcType.NVarChar, 50, false, "1", "PosSearch", "0;0;50", 7, false)]
        [ValidValue("1", "BarIteCatNumDef", ADRSETT.PosSearchs.BarIteCatNumDef)]
        [ValidValue("2", "BarIteCatNumQtySumDef", ADRSETT.PosSearchs.BarIteCatNumQtySumDef)]
        public new ValueColumn<ADRSETT.PosSearchs> PosSearch
        {
            get => _posSearch;
            set => UpdateColumn(ref _posSearch, value);
        }

        [Column("U_PrcEInvArch", false, false, OdbcType.Char, 1, false, "Y", "Process EInoivce on Archiving", "0;0;1", 38, false)]
        [YesNo]
        public new ValueColumn<bool> PrcEInvArch
        {
            get => _prcEInvArch;
            set => UpdateColumn(ref _prcEInvArch, value);
        }

        [Column("U_ReqBsDcNtFnd", false, false, OdbcType.Char, 1, false, "Y", "ReqBsDcNtFnd", "0;0;1", 33, false)]
        [YesNo]
        public new ValueColumn<bool> ReqBsDcNtFnd
        {
            get => _reqBsDcNtFnd;
            set => UpdateColumn(ref _reqBsDcNtFnd, value);
        }

        [Column("U_SalBanTra", false, true, OdbcType.NVarChar, 200, false, null, "SalBanTra", "0;0;200", 8, false)]
        public new ValueColumn<string> SalBanTra
        {
            get => _salBanTra;
            set => UpdateColumn(ref _salBanTra, value);
        }

        [Column("U_SaveAsDraft", false, false, OdbcType.Char, 1, false, "Y", "SaveAsDraft", "0;0;1", 15, false)]
        [YesNo]
        public new ValueColumn<bool> SaveAsDraft
        {
            get => _saveAsDraft;
            set => UpdateColumn(ref _saveAsDraft, value);
        }

        [Column("U_ServiceUrl", false, true, OdbcType.NVarChar, 254, false, null, "Sap Adc Service Url", "0;0;254", 42, false)]
        public new ValueColumn<string> ServiceUrl
        {
            get => _serviceUrl;
            set => UpdateColumn(ref _serviceUrl, value);
        }

        [Column("U_TaxDatClsdPrd", false, false, OdbcType.Char, 1, false, "Y", "TaxDatClsdPrd", "0;0;1", 18, false)]
        [YesNo]
        public new ValueColumn<bool> TaxDatClsdPrd
        {
            get => _taxDatClsdPrd;
            set => UpdateColumn(ref _taxDatClsdPrd, value);
        }

        [Column("U_TaxDatNtInPrd", false, false, OdbcType.Char, 1, false, "Y", "TaxDatNtInPrd", "0;0;1", 19, false)]
        [YesNo]
        public new ValueColumn<bool> TaxDatNtInPrd
        {
            get => _taxDatNtInPrd;
            set => UpdateColumn(ref _taxDatNtInPrd, value);
        }

        [Column("U_UaaUrl", false, true, OdbcType.NVarChar, 254, false, null, "Sap Adc Uaa Url", "0;0;254", 39, false)]
        public new ValueColumn<string> UaaUrl
        {
            get => _uaaUrl;
            set => UpdateColumn(ref _uaaUrl, value);
        }

        [Column("U_ValueGuessed", false, false, OdbcType.Char, 1, false, "Y", "ValueGuessed", "0;0;1", 37, false)]
        [YesNo]
        public new ValueColumn<bool> ValueGuessed
        {
            get => _valueGuessed;
            set => UpdateColumn(ref _valueGuessed, value);
        }

        [Column("U_WrgLnTtlQtyRc", false, false, OdbcType.Char, 1, false, "Y", "WrgLnTtlQtyRc", "0;0;1", 26, false)]
        [YesNo]
        public new ValueColumn<bool> WrgLnTtlQtyRc
        {
            get => _wrgLnTtlQtyRc;
            set => UpdateColumn(ref _wrgLnTtlQtyRc, value);
        }

        [Column("U_WrongDocTotal", false, false, OdbcType.Char, 1, false, "Y", "WrongDocTotal", "0;0;1", 27, false)]
        [YesNo]
        public new ValueColumn<bool> WrongDocTotal
        {
            get => _wrongDocTotal;
            set => UpdateColumn(ref _wrongDocTotal, value);
        }

        /// <summary>
        /// ZeroQuantity is the last property. Its attribute carries 23 as the second-to-last
        /// argument, and the order of the properties in the file does not follow those numbers.
        /// </summary>
        [Column("U_ZeroQuantity", false, false, OdbcType.Char, 1, false, "Y", "ZeroQuantity", "0;0;1", 23, false)]
        [YesNo]
        public new ValueColumn<bool> ZeroQuantity
        {
            get => _zeroQuantity;
            set => UpdateColumn(ref _zeroQuantity, value);
        }
		#endregion
		#region Constructors
        /// <summary>
        /// Until the constructor runs, each field is null, so a property getter called before
        /// binding returns null. The base-class constructor runs before this body, as C# requires.
        /// </summary>
        public ADRSETTRow()
        {
            // The column descriptions are fetched once and looked up by property name. Each string
            // key must match its property name exactly, so renaming a property also means changing
            // its key here.
            var propColumns = GetPropertyColumns();
            // Code and Name are bound as two separate fields even though they hold the same value;
            // only the setters link them.
            SetColumn(ref _s_Code, propColumns["S_Code"]);
            SetColumn(ref _s_Name, propColumns["S_Name"]);
            SetColumn(ref _addBankAccount, propColumns["AddBankAccount"]);
            SetColumn(ref _baseDocClosed, propColumns["BaseDocClosed"]);
            SetColumn(ref _baseTypeMix, propColumns["BaseTypeMix"]);
            SetColumn(ref _bpNoBranches, propColumns["BpNoBranches"]);
            SetColumn(ref _bpNoItmFound, propColumns["BpNoItmFound"]);
            SetColumn(ref _clientId, propColumns["ClientId"]);
            SetColumn(ref _clientScrt, propColumns["ClientScrt"]);
            SetColumn(ref _connTimeout, propColumns["ConnTimeout"]);
            SetColumn(ref _copySpecialLines, propColumns["CopySpecialLines"]);
            SetColumn(ref _defaultItem, propColumns["DefaultItem"]);
            SetColumn(ref _defBusPar, propColumns["DefBusPar"]);
            SetColumn(ref _defBusParC, propColumns["DefBusParC"]);
            SetColumn(ref _defItem, propColumns["DefItem"]);
            SetColumn(ref _docCurToBpCur, propColumns["DocCurToBpCur"]);
            SetColumn(ref _docDatClsdPrd, propColumns["DocDatClsdPrd"]);
            SetColumn(ref _docDatNtInPrd, propColumns["DocDatNtInPrd"]);
            SetColumn(ref _dplItmBpCtNo, propColumns["DplItmBpCtNo"]);
            SetColumn(ref _dplItmBrcd, propColumns["DplItmBrcd"]);
            SetColumn(ref _dplItmCd, propColumns["DplItmCd"]);
            SetColumn(ref _dplItmDsc, propColumns["DplItmDsc"]);
            SetColumn(ref _fieldNameTAXCode, propColumns["FieldNameTAXCode"]);
            SetColumn(ref _fieldNameVATCode, propColumns["FieldNameVATCode"]);
            SetColumn(ref _fldsNtRcDrft, propColumns["FldsNtRcDrft"]);
            SetColumn(ref _glAccount, propColumns["GlAccount"]);
            SetColumn(ref _itemDesc, propColumns["ItemDesc"]);
            SetColumn(ref _itemFuzzy, propColumns["ItemFuzzy"]);
            SetColumn(ref _lineAmntDiff, propColumns["LineAmntDiff"]);
            SetColumn(ref _mltplDstrRls, propColumns["MltplDstrRls"]);
            SetColumn(ref _posSearch, propColumns["PosSearch"]);
            SetColumn(ref _prcEInvArch, propColumns["PrcEInvArch"]);
            SetColumn(ref _reqBsDcNtFnd, propColumns["ReqBsDcNtFnd"]);
            SetColumn(ref _salBanTra, propColumns["SalBanTra"]);
            SetColumn(ref _saveAsDraft, propColumns["SaveAsDraft"]);
            SetColumn(ref _serviceUrl, propColumns["ServiceUrl"]);
            SetColumn(ref _taxDatClsdPrd, propColumns["TaxDatClsdPrd"]);
            SetColumn(ref _taxDatNtInPrd, propColumns["TaxDatNtInPrd"]);
            SetColumn(ref _uaaUrl, propColumns["UaaUrl"]);
            SetColumn(ref _valueGuessed, propColumns["ValueGuessed"]);
            SetColumn(ref _wrgLnTtlQtyRc, propColumns["WrgLnTtlQtyRc"]);
            SetColumn(ref _wrongDocTotal, propColumns["WrongDocTotal"]);
            SetColumn(ref _zeroQuantity, propColumns["ZeroQuantity"]);
        }
		#endregion
		#region Methods
        /// <summary>
        /// Each field is updated from the same values dictionary. The valuesAreDbValues flag is
        /// passed on unchanged to every call, so how values are read is decided by
        /// UpdateColumnFromValues and not here.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Code and Name are loaded as two separate entries, so the pairing that the S_Code
            // setter enforces is not applied on this path.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _addBankAccount, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _baseDocClosed, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _baseTypeMix, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _bpNoBranches, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _bpNoItmFound, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _clientId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _clientScrt, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _connTimeout, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _copySpecialLines, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _defaultItem, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _defBusPar, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _defBusParC, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _defItem, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docCurToBpCur, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDatClsdPrd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _docDatNtInPrd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dplItmBpCtNo, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dplItmBrcd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dplItmCd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _dplItmDsc, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fieldNameTAXCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fieldNameVATCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fldsNtRcDrft, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _glAccount, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemDesc, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _itemFuzzy, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineAmntDiff, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _mltplDstrRls, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _posSearch, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _prcEInvArch, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _reqBsDcNtFnd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _salBanTra, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _saveAsDraft, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _serviceUrl, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _taxDatClsdPrd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _taxDatNtInPrd, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _uaaUrl, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _valueGuessed, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _wrgLnTtlQtyRc, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _wrongDocTotal, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _zeroQuantity, values, valuesAreDbValues);
        }

        /// <summary>
        /// A new dictionary is built on each call by passing every field, with the flag, to
        /// AddColumnToDictionary. Each entry pairs a Column with its value, and the keys are
        /// whatever that helper chooses.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // A fresh dictionary per call means a caller that adds or removes entries does not
            // change later results from this method.
            var result = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _addBankAccount, result, valuesAreDbValues);
            AddColumnToDictionary(ref _baseDocClosed, result, valuesAreDbValues);
            AddColumnToDictionary(ref _baseTypeMix, result, valuesAreDbValues);
            AddColumnToDictionary(ref _bpNoBranches, result, valuesAreDbValues);
            AddColumnToDictionary(ref _bpNoItmFound, result, valuesAreDbValues);
            AddColumnToDictionary(ref _clientId, result, valuesAreDbValues);
            AddColumnToDictionary(ref _clientScrt, result, valuesAreDbValues);
            AddColumnToDictionary(ref _connTimeout, result, valuesAreDbValues);
            AddColumnToDictionary(ref _copySpecialLines, result, valuesAreDbValues);
            AddColumnToDictionary(ref _defaultItem, result, valuesAreDbValues);
            AddColumnToDictionary(ref _defBusPar, result, valuesAreDbValues);
            AddColumnToDictionary(ref _defBusParC, result, valuesAreDbValues);
            AddColumnToDictionary(ref _defItem, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docCurToBpCur, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docDatClsdPrd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _docDatNtInPrd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _dplItmBpCtNo, result, valuesAreDbValues);
            AddColumnToDictionary(ref _dplItmBrcd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _dplItmCd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _dplItmDsc, result, valuesAreDbValues);
            AddColumnToDictionary(ref _fieldNameTAXCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _fieldNameVATCode, result, valuesAreDbValues);
            AddColumnToDictionary(ref _fldsNtRcDrft, result, valuesAreDbValues);
            AddColumnToDictionary(ref _glAccount, result, valuesAreDbValues);
            AddColumnToDictionary(ref _itemDesc, result, valuesAreDbValues);
            AddColumnToDictionary(ref _itemFuzzy, result, valuesAreDbValues);
            AddColumnToDictionary(ref _lineAmntDiff, result, valuesAreDbValues);
            AddColumnToDictionary(ref _mltplDstrRls, result, valuesAreDbValues);
            AddColumnToDictionary(ref _posSearch, result, valuesAreDbValues);
            AddColumnToDictionary(ref _prcEInvArch, result, valuesAreDbValues);
            AddColumnToDictionary(ref _reqBsDcNtFnd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _salBanTra, result, valuesAreDbValues);
            AddColumnToDictionary(ref _saveAsDraft, result, valuesAreDbValues);
            AddColumnToDictionary(ref _serviceUrl, result, valuesAreDbValues);
            AddColumnToDictionary(ref _taxDatClsdPrd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _taxDatNtInPrd, result, valuesAreDbValues);
            AddColumnToDictionary(ref _uaaUrl, result, valuesAreDbValues);
            AddColumnToDictionary(ref _valueGuessed, result, valuesAreDbValues);
            AddColumnToDictionary(ref _wrgLnTtlQtyRc, result, valuesAreDbValues);
            AddColumnToDictionary(ref _wrongDocTotal, result, valuesAreDbValues);
            AddColumnToDictionary(ref _zeroQuantity, result, valuesAreDbValues);
            // The result holds an entry for each field added above, Name included, even though
            // Name is not independent of Code.
            return result;
        }

        /// <summary>
        /// Passes this row to the base-class generic Clone with ADRSETTRow as the type argument, so
        /// callers get a copy typed as this class without a cast.
        /// </summary>
        public ADRSETTRow Clone() => Clone<ADRSETTRow>(this);

        /// <summary>
        /// Returns a single-element array holding ADRSETT.S_Code, which keeps it in line with
        /// GetPrimaryKeyCount returning 1 and with SetPrimaryKeys accepting exactly one key.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { ADRSETT.S_Code };
        }

        /// <summary>
        /// Returns the current value of Code as the only key, in the same position as the column
        /// name from GetPrimaryKeyColumns. Name is not returned, because it only repeats Code.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _s_Code.Value };
        }

        /// <summary>
        /// Accepts exactly one key and writes it to both Code and Name. For example, keys {"K1"}
        /// sets both to "K1". A null array, an empty array or {"K1","K2"} returns a failed Result
        /// before any field is touched.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys is null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The cast to object and the added false argument select a different UpdateColumn
                // overload from the one the property setters use. Code is written before Name, the
                // same order as in the S_Code setter.
                UpdateColumn(ref _s_Code, (object)keys[0], false);
                UpdateColumn(ref _s_Name, (object)keys[0], false);
            }
            catch(Exception ex)
            {
                // Any exception from either write is returned as a failed Result with this message
                // instead of being thrown, so callers must check the Result.
                return ex.AsResult("Unable to set all keys");
            }
            // Reached only when both writes completed, and then Code and Name hold the same key.
            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1 because Code is the only key column. It must change together with
        /// GetPrimaryKeyColumns, GetPrimaryKeys and the length check in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
		#endregion
        #region NameIsCode
        /// <summary>
        /// Always true for this row, which matches Name being kept identical to Code by the S_Code
        /// setter and SetPrimaryKeys and being refused by the S_Name setter.
        /// </summary>
        public bool UsesCodeAsName() => true;
        #endregion
    }
}
