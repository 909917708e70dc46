/*
 * Maps one bank-account row of the OCRB table onto six typed ValueColumn fields, four of which
 * form a composite primary key. The constructor binds each field to its column definition, and
 * UpdateColumnValues and GetColumnValues then load and read values over the same six fields. The
 * key methods use a fixed order, CardCode, BankCode, Country and then Account, which callers of
 * GetPrimaryKeys and SetPrimaryKeys must follow.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;

	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;

	[Table(OCRB.TableName, "BP - Bank Account", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OCRBRow : OCRB
	{
		// Column values
		private ValueColumn<string>				_account			;	// Primary key
		private ValueColumn<string>				_bankCode			;	// Primary key
		private ValueColumn<string>				_cardCode			;	// Primary key
		private ValueColumn<string>				_country			;	// Primary key
		private ValueColumn<string>				_iBAN				;	// Possible null
		/// <summary>
		/// The only user-defined column, and the only one declared readOnly: false.
		/// </summary>
		private ValueColumn<string>				_qualaRo_MICRTRANSIT	;	// Possible null

		// Column properties
		[Column(SAP.OCRB.Account,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: true,defaultValue: null,description: "Account No.", weight: 4)]
		public ValueColumn<string>			Account				{ get { return _account			; } set { UpdateColumn( ref _account			, value) ; } }
		[Column(SAP.OCRB.BankCode,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 30,readOnly: true,defaultValue: null,description: "Bank Code", weight: 2)]
		public ValueColumn<string>			BankCode			{ get { return _bankCode		; } set { UpdateColumn( ref _bankCode			, value) ; } }
		[Column(SAP.OCRB.CardCode,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 15,readOnly: true,defaultValue: null,description: "BP Code", weight: 1)]
		public ValueColumn<string>			CardCode			{ get { return _cardCode		; } set { UpdateColumn( ref _cardCode			, value) ; } }
		[Column(SAP.OCRB.Country,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 3,readOnly: true,defaultValue: null,description: "Country", weight: 3)]
		public ValueColumn<string>			Country				{ get { return _country			; } set { UpdateColumn( ref _country			, value) ; } }
		[Column(SAP.OCRB.IBAN,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: true,defaultValue: null,description: "IBAN", weight: 17)]
		public ValueColumn<string>			IBAN				{ get { return _iBAN			; } set { UpdateColumn( ref _iBAN				, value) ; } }
		[Column("U_QUALARO_MICRTRANSIT",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 254,readOnly: false,defaultValue: null,description: "MICR Transit",weight: 43,b1MetaData: "0;0;254")]
		public ValueColumn<string>			QUALARO_MICRTRANSIT		{ get { return _qualaRo_MICRTRANSIT	; } set { UpdateColumn( ref _qualaRo_MICRTRANSIT		, value) ; } }

		/// <summary>
		/// The user column is looked up by its property name "QUALARO_MICRTRANSIT", not by
		/// OCRB.QUALARO_MICRTRANSIT, whose value carries the U_ prefix; the other lookups use
		/// constants whose values equal their property names.
		/// </summary>
		public OCRBRow ()
		{
			var	_columns = GetPropertyColumns () ;

			SetColumn( ref _account			, _columns [OCRB.Account]) ;
			SetColumn( ref _bankCode		, _columns [OCRB.BankCode]) ;
			SetColumn( ref _cardCode		, _columns [OCRB.CardCode]) ;
			SetColumn( ref _country			, _columns [OCRB.Country]) ;
			SetColumn( ref _iBAN			, _columns [OCRB.IBAN]) ;
			SetColumn( ref _qualaRo_MICRTRANSIT	, _columns ["QUALARO_MICRTRANSIT"]) ;
		}

		/// <summary>
		/// Loads all six columns from the dictionary, forwarding valuesAreDbValues to each call.
		/// </summary>
		internal	override void	UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _account			, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _bankCode		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _cardCode		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _country			, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _iBAN			, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_MICRTRANSIT	, values, valuesAreDbValues) ;
		}

		/// <summary>
		/// Builds a new dictionary on every call with one entry per field.
		/// </summary>
		internal	override Dictionary<string, (Column, object)>	GetColumnValues (bool valuesAreDbValues)
		{
			var	__values = new Dictionary<string, (Column, object)> () ;

			AddColumnToDictionary(ref _account			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _bankCode			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _cardCode			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _country			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _iBAN				, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_MICRTRANSIT	, __values, valuesAreDbValues) ;

			return __values ;
		}

		/// <summary>
		/// Typed copy through the generic Clone helper.
		/// </summary>
		public OCRBRow	Clone()
		{
			return Clone<OCRBRow>(this) ;
		}

		// Primary Keys
		public	override string[]	GetPrimaryKeyColumns ()
		{
			// Key order is CardCode, BankCode, Country, Account, which follows their weights 1 to
			// 4 and not the field order; GetPrimaryKeys and SetPrimaryKeys use the same positions.
			return new string[] { OCRB.CardCode, OCRB.BankCode, OCRB.Country, OCRB.Account } ;
		}

		public	override string[]	GetPrimaryKeys ()
		{
			// The values are already strings, so they are returned as they are, for example {
			// "C100", "BANK1", "DE", "12345" }.
			return new string[] { _cardCode.Value, _bankCode.Value, _country.Value, _account.Value } ;
		}

		public	override Result	SetPrimaryKeys (params string[] keys)
		{
			// Exactly four keys are required; three or five fail before any field changes.
			if (keys == null || keys.Length != 4)
				return Result.Fail("Invalid set of keys") ;

			try
			{
				// Keys are applied one at a time, so if a later call throws, the earlier key
				// fields keep their new values and the method still returns the failure.
				UpdateColumn(ref _cardCode	, keys [0], false) ;
				UpdateColumn(ref _bankCode	, keys [1], false) ;
				UpdateColumn(ref _country	, keys [2], false) ;
				UpdateColumn(ref _account	, keys [3], false) ;
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys") ;
			}


			return Result.SuccessResult ;
		}

		public	override int	GetPrimaryKeyCount ()
		{
			// Must stay equal to the four keys checked in SetPrimaryKeys.
			return 4 ;	// Count of primary keys
		}
	}
}
