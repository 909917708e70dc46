/*
 * Maps one row of the OCPR table, described in its Table attribute as contact persons, onto nine
 * typed ValueColumn fields, each exposed by a property whose Column attribute gives its ODBC type,
 * size, nullability and default. The constructor binds every field to its column definition. After
 * that, UpdateColumnValues fills the fields from a string-keyed dictionary and GetColumnValues
 * reads them back out, both passing valuesAreDbValues through unchanged. CntctCode is the single
 * primary key, and the four primary-key methods must agree on that one column.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;

	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;

	[Table(OCPR.TableName, "Contact Persons", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OCPRRow : OCPR
	{
		// Column values
		private ValueColumn<string>				_cardCode			;
		private ValueColumn<int>				_cntctCode			;	// Primary key
		private ValueColumn<string>				_e_MailL			;	// Possible null
		private ValueColumn<string>				_emlGrpCode			;	// Possible null
		private ValueColumn<string>				_firstName			;	// Possible null
		/// <summary>
		/// Stored as a one-letter NVarChar code but held as the Genders enum; the ValidValue
		/// attributes on the Gender property give the mapping.
		/// </summary>
		private ValueColumn<Genders>			_gender				;	// Possible null
		private ValueColumn<string>				_lastName			;	// Possible null
		private ValueColumn<string>				_name				;
		private ValueColumn<string>				_title				;	// Possible null

		// Column properties
		[Column(SAP.OCPR.CardCode,isPrimary: false,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 15,readOnly: true,defaultValue: null,description: "BP Code", weight: 1, unique: true)]
		public ValueColumn<string>			CardCode			{ get { return _cardCode	; } set { UpdateColumn(ref _cardCode	, value); } }
		/// <summary>
		/// isPrimary: true here has to agree with the primary-key methods at the end of the class,
		/// which also name CntctCode as the only key.
		/// </summary>
		[Column(SAP.OCPR.CntctCode,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.Int,size: 4,readOnly: true,defaultValue: null,description: "Internal Number", weight: 0)]
		public ValueColumn<int>				CntctCode			{ get { return _cntctCode	; } set { UpdateColumn(ref _cntctCode	, value); } }
		[Column(SAP.OCPR.E_MailL,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 100,readOnly: true,defaultValue: null,description: "E-Mail", weight: 9)]
		public ValueColumn<string>			E_MailL				{ get { return _e_MailL		; } set { UpdateColumn(ref _e_MailL		, value); } }
		[Column(SAP.OCPR.EmlGrpCode,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 20,readOnly: true,defaultValue: null,description: "E-Mail Group Code", weight: 35)]
		public ValueColumn<string>			EmlGrpCode			{ get { return _emlGrpCode	; } set { UpdateColumn(ref _emlGrpCode	, value); } }
		[Column(SAP.OCPR.FirstName,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: true,defaultValue: null,description: "First Name", weight: 27)]
		public ValueColumn<string>			FirstName			{ get { return _firstName	; } set { UpdateColumn(ref _firstName	, value); } }
		/// <summary>
		/// Each ValidValue pairs a stored code with a caption and a Genders member, so a stored "F"
		/// reads as Genders.Female, and the default "E" goes with Genders.Empty and an empty
		/// caption.
		/// </summary>
		[Column(SAP.OCPR.Gender,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 1,readOnly: true,defaultValue: "E",description: "Gender", weight: 20)]
		[ValidValue("E", "", Genders.Empty)]
		[ValidValue("F", "Female", Genders.Female)]
		[ValidValue("M", "Male", Genders.Male)]
		public ValueColumn<Genders>			Gender				{ get { return _gender	   	; } set { UpdateColumn(ref _gender	   	, value); } }
		[Column(SAP.OCPR.LastName,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: true,defaultValue: null,description: "Last Name", weight: 29)]
		public ValueColumn<string>			LastName			{ get { return _lastName	; } set { UpdateColumn(ref _lastName	, value); } }
		[Column(SAP.OCPR.Name,isPrimary: false,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: true,defaultValue: null,description: "Contact Person Name", weight: 2, unique: true)]
		public ValueColumn<string>			Name				{ get { return _name		; } set { UpdateColumn(ref _name		, value); } }
		[Column(SAP.OCPR.Title,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 10,readOnly: true,defaultValue: null,description: "Title", weight: 24)]
		public ValueColumn<string>			Title				{ get { return _title		; } set { UpdateColumn(ref _title		, value); } }

		/// <summary>
		/// Binds each backing field to the column definition that GetPropertyColumns returns for
		/// it, keyed by the OCPR name constants; the setters, UpdateColumnValues and
		/// GetColumnValues then work on these bound fields.
		/// </summary>
		public OCPRRow ()
		{
			var	_columns = GetPropertyColumns () ;

			SetColumn(ref _cardCode		, _columns [OCPR.CardCode]) ;
			SetColumn(ref _cntctCode	, _columns [OCPR.CntctCode]) ;
			SetColumn(ref _e_MailL		, _columns [OCPR.E_MailL]) ;
			SetColumn(ref _emlGrpCode	, _columns [OCPR.EmlGrpCode]) ;
			SetColumn(ref _firstName	, _columns [OCPR.FirstName]) ;
			SetColumn(ref _gender		, _columns [OCPR.Gender]) ;
			SetColumn(ref _lastName 	, _columns [OCPR.LastName]) ;
			SetColumn(ref _name 		, _columns [OCPR.Name]) ;
			SetColumn(ref _title		, _columns [OCPR.Title]) ;
		}

		/// <summary>
		/// Reads all nine columns from the dictionary in field order, forwarding valuesAreDbValues
		/// unchanged to each call.
		/// </summary>
		internal	override void	UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _cardCode	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _cntctCode	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _e_MailL		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _emlGrpCode	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _firstName	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _gender		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _lastName	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _name		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _title		, values, valuesAreDbValues) ;
		}

		/// <summary>
		/// Builds a fresh dictionary on every call with one entry per field, pairing the Column
		/// definition with its value; a new column has to be added here, in UpdateColumnValues and
		/// in the constructor to be covered.
		/// </summary>
		internal	override Dictionary<string, (Column, object)>	GetColumnValues (bool valuesAreDbValues)
		{
			var	__values = new Dictionary<string, (Column, object)> () ;

			AddColumnToDictionary(ref _cardCode		, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _cntctCode	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _e_MailL		, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _emlGrpCode	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _firstName	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _gender		, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _lastName		, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _name			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _title		, __values, valuesAreDbValues) ;

			return __values ;
		}

		/// <summary>
		/// Returns a typed copy through the generic Clone helper, so callers get an OCPRRow without
		/// casting.
		/// </summary>
		public OCPRRow	Clone()
		{
			return Clone<OCPRRow>(this) ;
		}

		// Primary Keys
		public	override string[]	GetPrimaryKeyColumns ()
		{
			// Must match GetPrimaryKeys element for element and the count returned by
			// GetPrimaryKeyCount.
			return new string[] { OCPR.CntctCode } ;
		}

		public	override string[]	GetPrimaryKeys ()
		{
			// The int key is turned into text to fit the string[] contract; a contact code of 42
			// comes back as { "42" }.
			return new string[] { _cntctCode.Value.ToString() } ;
		}

		public	override Result	SetPrimaryKeys (params string[] keys)
		{
			// Exactly one key is accepted; null, an empty array or { "1", "2" } fails here before
			// the row changes.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys") ;

			try
			{
				// The key arrives as a string while _cntctCode holds an int, so the value must
				// become an int inside UpdateColumn; any exception thrown there is returned as a
				// failed Result instead of escaping.
				UpdateColumn(ref _cntctCode	, keys [0], false) ;
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys") ;
			}


			return Result.SuccessResult ;
		}

		public	override int	GetPrimaryKeyCount ()
		{
			return 1 ;	// Count of primary keys
		}
	}
}
