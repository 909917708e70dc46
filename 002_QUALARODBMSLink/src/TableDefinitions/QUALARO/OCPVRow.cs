/*
 * Maps one row of the OCPV table, described as A/P correction invoice reversals, onto typed
 * ValueColumn fields: the DocEntry primary key, the DraftKey column and eight user-defined U_
 * columns. The constructor binds each field to its definition from GetPropertyColumns. The update
 * and read methods walk the same ten fields in the same order, and the primary-key methods all
 * work on DocEntry alone. The class also implements IDraftKeyColumn, exposing the draft key's
 * column name and letting callers read and overwrite its value.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;

	using QUALARO.DBMS.Database;
	using QUALARO.Globals.Utility;


	[Table(OCPV.TableName, "A/P Correction Invoice Reversal", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OCPVRow : OCPV, IDraftKeyColumn
	{
		// Column values
		private ValueColumn<int>				_docEntry	   		;	// Primary key
		/// <summary>
		/// Nullable column with a declared default of "-1"; it is the field behind the
		/// IDraftKeyColumn methods at the end of the class.
		/// </summary>
		private ValueColumn<int>				_draftKey	   		;	// Possible null
		private ValueColumn<string>				_qualaRo_AdcSearch1	   	;	// Possible null
		private ValueColumn<string>				_qualaRo_AdcSearch2	   	;	// Possible null
		private ValueColumn<string>				_qualaRo_AdrDocRef	   	;	// Possible null
		private ValueColumn<string>				_qualaRo_BarcodeID	   	;	// Possible null
		/// <summary>
		/// The only user column declared canBeNull: false; its default "B" goes with
		/// QUALARO_Send_eINVs.BPDefault.
		/// </summary>
		private ValueColumn<QUALARO_Send_eINVs>		_qualaRo_Send_eINV	   	;
		private ValueColumn<int>				_cKSDMSFILEID	   	;	// Possible null
		private ValueColumn<int>				_cKSDMSID	   		;	// Possible null
		private ValueColumn<string>				_cKSDMSPRINTGUID   	;	// Possible null


		// Column properties
		[Column(SAP.OCPV.DocEntry,isPrimary: true,canBeNull: false,type: System.Data.Odbc.OdbcType.Int,size: 4,readOnly: true,defaultValue: null,description: "Numerator", weight: 0)]
		public ValueColumn<int>				DocEntry			{ get { return _docEntry			; } set { UpdateColumn(ref _docEntry			, value); } }
		[Column(SAP.OCPV.DraftKey,isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.Int,size: 4,readOnly: true,defaultValue: "-1",description: "Document Draft Internal ID",weight: 83)]
		public ValueColumn<int>				DraftKey			{ get { return _draftKey			; } set { UpdateColumn(ref _draftKey			, value); } }
		/// <summary>
		/// User columns keep their full U_ name in the attribute and are the only ones here
		/// declared readOnly: false, while DocEntry and DraftKey are read-only.
		/// </summary>
		[Column("U_QUALARO_AdcSearch1",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 254,readOnly: false,defaultValue: null,description: "Adc Search Field 1",weight: 430,b1MetaData: "0;0;254")]
		public ValueColumn<string>			QUALARO_AdcSearch1		{ get { return _qualaRo_AdcSearch1		; } set { UpdateColumn(ref _qualaRo_AdcSearch1		, value); } }
		[Column("U_QUALARO_AdcSearch2",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 254,readOnly: false,defaultValue: null,description: "Adc Search Field 2",weight: 431,b1MetaData: "0;0;254")]
		public ValueColumn<string>			QUALARO_AdcSearch2		{ get { return _qualaRo_AdcSearch2		; } set { UpdateColumn(ref _qualaRo_AdcSearch2		, value); } }
		[Column("U_QUALARO_AdrDocRef",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 100,readOnly: false,defaultValue: null,description: "QUALARO.DMS Adr Reference",weight: 412,b1MetaData: "0;0;100")]
		public ValueColumn<string>			QUALARO_AdrDocRef		{ get { return _qualaRo_AdrDocRef		; } set { UpdateColumn(ref _qualaRo_AdrDocRef		, value); } }
		[Column("U_QUALARO_BarcodeID",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 50,readOnly: false,defaultValue: null,description: "QUALARO.DMS Barcode Id",weight: 433,b1MetaData: "0;0;50")]
		public ValueColumn<string>			QUALARO_BarcodeID		{ get { return _qualaRo_BarcodeID		; } set { UpdateColumn(ref _qualaRo_BarcodeID		, value); } }
		/// <summary>
		/// Five ValidValue entries pair each one-letter code with a caption and an enum member, so
		/// a stored "S" reads as No_Sent.
		/// </summary>
		[Column("U_QUALARO_Send_eINV",isPrimary: false,canBeNull: false,type: System.Data.Odbc.OdbcType.NVarChar,size: 1,readOnly: false,defaultValue: "B",description: "QUALARO.DMS Send eINVOICE",weight: 432,b1MetaData: "0;0;1")]
		[ValidValue("B", "BP Default", QUALARO_Send_eINVs.BPDefault)]
		[ValidValue("G", "Yes - Generate new", QUALARO_Send_eINVs.Yes_GenerateNew)]
		[ValidValue("N", "No", QUALARO_Send_eINVs.No)]
		[ValidValue("S", "No - Sent", QUALARO_Send_eINVs.No_Sent)]
		[ValidValue("Y", "Yes", QUALARO_Send_eINVs.Yes)]
		public ValueColumn<QUALARO_Send_eINVs>	QUALARO_Send_eINV		{ get { return _qualaRo_Send_eINV		; } set { UpdateColumn(ref _qualaRo_Send_eINV		, value); } }
		[Column("U_CKSDMSFILEID",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.Int,size: 4,readOnly: false,defaultValue: null,description: "QUALARO.DMS File Id",weight: 410,b1MetaData: "2;0;11")]
		public ValueColumn<int>				CKSDMSFILEID		{ get { return _cKSDMSFILEID		; } set { UpdateColumn(ref _cKSDMSFILEID		, value); } }
		[Column("U_CKSDMSID",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.Int,size: 4,readOnly: false,defaultValue: null,description: "QUALARO.DMS Id",weight: 409,b1MetaData: "2;0;11")]
		public ValueColumn<int>				CKSDMSID			{ get { return _cKSDMSID		   	; } set { UpdateColumn(ref _cKSDMSID		   	, value); } }
		[Column("U_CKSDMSPRINTGUID",isPrimary: false,canBeNull: true,type: System.Data.Odbc.OdbcType.NVarChar,size: 36,readOnly: false,defaultValue: null,description: "QUALARO.DMS Print GUID",weight: 411,b1MetaData: "0;0;36")]
		public ValueColumn<string>			CKSDMSPRINTGUID	   	{ get { return _cKSDMSPRINTGUID		; } set { UpdateColumn(ref _cKSDMSPRINTGUID		, value); } }

		/// <summary>
		/// Apart from DocEntry, the lookups use the property names as literals, because the keys
		/// here carry no U_ prefix while the attribute column names do; for example
		/// "QUALARO_AdcSearch1" is the key for column U_QUALARO_AdcSearch1.
		/// </summary>
		public OCPVRow ()
		{
			var	_columns = GetPropertyColumns () ;

			SetColumn(ref _docEntry			, _columns [OCPV.DocEntry]) ;
			SetColumn(ref _draftKey			, _columns ["DraftKey"]) ;
			SetColumn(ref _qualaRo_AdcSearch1	, _columns ["QUALARO_AdcSearch1"]) ;
			SetColumn(ref _qualaRo_AdcSearch2	, _columns ["QUALARO_AdcSearch2"]) ;
			SetColumn(ref _qualaRo_AdrDocRef	, _columns ["QUALARO_AdrDocRef"]) ;
			SetColumn(ref _qualaRo_BarcodeID	, _columns ["QUALARO_BarcodeID"]) ;
			SetColumn(ref _qualaRo_Send_eINV	, _columns ["QUALARO_Send_eINV"]) ;
			SetColumn(ref _cKSDMSFILEID		, _columns ["CKSDMSFILEID"]) ;
			SetColumn(ref _cKSDMSID			, _columns ["CKSDMSID"]) ;
			SetColumn(ref _cKSDMSPRINTGUID	, _columns ["CKSDMSPRINTGUID"]) ;
		}

		/// <summary>
		/// Reads all ten columns from the dictionary in field order, forwarding valuesAreDbValues
		/// unchanged.
		/// </summary>
		internal	override void	UpdateColumnValues (IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _docEntry		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _draftKey		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_AdcSearch1	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_AdcSearch2	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_AdrDocRef	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_BarcodeID	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _qualaRo_Send_eINV	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _cKSDMSFILEID	, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _cKSDMSID		, values, valuesAreDbValues) ;
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID	, values, valuesAreDbValues) ;
		}

		/// <summary>
		/// Returns a new dictionary per call holding each column definition with its current value;
		/// the constructor, UpdateColumnValues and this method must list the same fields for a new
		/// column to be loaded and written.
		/// </summary>
		internal	override Dictionary<string, (Column, object)>	GetColumnValues (bool valuesAreDbValues)
		{
			var	__values = new Dictionary<string, (Column, object)> () ;

			AddColumnToDictionary(ref _docEntry			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _draftKey			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_AdcSearch1	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_AdcSearch2	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_AdrDocRef	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_BarcodeID	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _qualaRo_Send_eINV	, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _cKSDMSFILEID		, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _cKSDMSID			, __values, valuesAreDbValues) ;
			AddColumnToDictionary(ref _cKSDMSPRINTGUID	, __values, valuesAreDbValues) ;

			return __values ;
		}

		/// <summary>
		/// Typed copy through the generic Clone helper.
		/// </summary>
		public OCPVRow	Clone()
		{
			return Clone<OCPVRow>(this) ;
		}

		// Primary Keys
		public	override string[]	GetPrimaryKeyColumns ()
		{
			// DocEntry is the sole key, matching GetPrimaryKeys and the count of 1.
			return new string[] { OCPV.DocEntry } ;
		}

		public	override string[]	GetPrimaryKeys ()
		{
			// A document entry of 17 comes back as { "17" }; the int is turned into text to fit
			// the string[] contract.
			return new string[] { _docEntry.Value.ToString() } ;
		}

		public	override Result	SetPrimaryKeys (params string[] keys)
		{
			// Rejects null and any array whose length is not one, before the row changes.
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys") ;

			try
			{
				// UpdateColumn receives the string and has to produce the int held by _docEntry;
				// any exception it throws becomes a failed Result.
				UpdateColumn(ref _docEntry	, keys [0], false) ;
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

		// IDraftKeyColumn implementation
		public	string		GetDraftKeyColumn ()
		{
			// Gives the draft key's column name from the OCPV constants, while GetDraftKey and
			// SetDraftKey deal with its value.
			return OCPV.DraftKey ;
		}

		public	int			GetDraftKey ()
		{
			// Reads the draft key straight from the backing field, without the argument checks
			// that SetPrimaryKeys applies to keys.
			return _draftKey.Value ;
		}

		public	void		SetDraftKey (int draftKey)
		{
			// Writes through UpdateColumn with the same false flag that SetPrimaryKeys passes,
			// here with an int, so no text has to be turned into a number.
			UpdateColumn(ref _draftKey	, draftKey, false);
		}
	}
}
