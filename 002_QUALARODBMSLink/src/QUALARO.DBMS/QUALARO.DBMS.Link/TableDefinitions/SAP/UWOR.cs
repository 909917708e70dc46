/*
 * Defines the UWOR table's column name constants and a row class, UWORRow, holding DocEntry plus
 * four user columns as typed ValueColumn fields. The constructor binds each field to its Column
 * metadata, and UpdateColumnValues and GetColumnValues move values through the TableDefinitionBase
 * helpers. DocEntry alone is the key, so every key method works with exactly one element.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;
	using static Table;

	/// <summary>
	/// Production Order
	/// </summary>
	public abstract class UWOR : TableDefinitionBase
	{
		/// <summary>
		/// The name of this table
		/// </summary>
		public const string TableName = "UWOR";

		/// <summary>
		///  Internal Number
		/// </summary>
		public const string DocEntry = "DocEntry";

		/// <summary>
		/// QUALARO.DMS Barcode Id
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		/// <summary>
		/// QUALARO.DMS File Id
		/// </summary>
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		/// <summary>
		/// QUALARO.DMS Id
		/// </summary>
		public const string CKSDMSID = "U_CKSDMSID";

		/// <summary>
		/// QUALARO.DMS Print GUID
		/// </summary>
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		/// <summary>
		/// Protected constructor to avoid being able to instantiate this class
		/// </summary>
		protected UWOR()
		{
		}
	}

	/// <summary>
	/// A class representing a row in the Production Order table
	/// </summary>
	[Table(UWOR.TableName, "Production Order", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
	public class UWORRow : UWOR
	{
		/// <summary>
		/// Each field is bound in the constructor and afterwards changed only by being passed by
		/// ref to a base helper.
		/// </summary>
		private ValueColumn<int> _docEntry;
		private ValueColumn<string> _qualaRo_BarcodeID;
		/// <summary>
		/// Typed int over an Int column, while the barcode and print GUID fields are strings.
		/// </summary>
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;

		[Column("DocEntry", true, false, OdbcType.Int, 4, true, null, "Internal Number", null, 0, false)]
		public ValueColumn<int> DocEntry
		{
			get
			{
				return _docEntry;
			}
			set
			{
				UpdateColumn(ref this._docEntry, value);
			}
		}

		/// <summary>
		/// Database name U_QUALARO_BarcodeID; the property name drops the U_ prefix.
		/// </summary>
		[Column("U_QUALARO_BarcodeID", false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 52, false)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get
			{
				return _qualaRo_BarcodeID;
			}
			set
			{
				UpdateColumn(ref this._qualaRo_BarcodeID, value);
			}
		}

		[Column("U_CKSDMSFILEID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 50, false)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get
			{
				return _cKSDMSFILEID;
			}
			set
			{
				UpdateColumn(ref this._cKSDMSFILEID, value);
			}
		}

		[Column("U_CKSDMSID", false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 49, false)]
		public ValueColumn<int> CKSDMSID
		{
			get
			{
				return _cKSDMSID;
			}
			set
			{
				UpdateColumn(ref this._cKSDMSID, value);
			}
		}

		/// <summary>
		/// Sized at 36 NVarChar characters. The property name again drops the U_ prefix of the
		/// database name.
		/// </summary>
		[Column("U_CKSDMSPRINTGUID", false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 51, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get
			{
				return _cKSDMSPRINTGUID;
			}
			set
			{
				UpdateColumn(ref this._cKSDMSPRINTGUID, value);
			}
		}

		/// <summary>
		/// Throws KeyNotFoundException from the indexer if any looked-up name is absent from the
		/// map.
		/// </summary>
		public UWORRow() : base()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = base.GetPropertyColumns();
			SetColumn(ref this._docEntry, propertyColumns[UWOR.DocEntry]);
			// For the user columns, the lookup key is a literal property name. The UWOR constants
			// hold the U_-prefixed database names, which differ from the property names, so they
			// are not used here.
			SetColumn(ref this._qualaRo_BarcodeID, propertyColumns["QUALARO_BarcodeID"]);
			SetColumn(ref this._cKSDMSFILEID, propertyColumns["CKSDMSFILEID"]);
			SetColumn(ref this._cKSDMSID, propertyColumns["CKSDMSID"]);
			SetColumn(ref this._cKSDMSPRINTGUID, propertyColumns["CKSDMSPRINTGUID"]);
		}
		
		/// <inheritdoc />
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			// Forwards the same dictionary and flag to each of the five fields.
			UpdateColumnFromValues(ref this._docEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref this._cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		/// <inheritdoc />
		internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			// A new dictionary per call, holding one Column-and-value pair per field added below.
			var columns = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref this._docEntry, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._qualaRo_BarcodeID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSFILEID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSID, columns, valuesAreDbValues);
			AddColumnToDictionary(ref this._cKSDMSPRINTGUID, columns, valuesAreDbValues);
			return columns;
		}

		public UWORRow Clone()
		{
			// The type argument lets the base Clone return a UWORRow directly.
			return Clone<UWORRow>(this);
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeyColumns()
		{
			// A single-column key; the other key methods depend on this one-element shape.
			return new string[]
			{
				UWOR.DocEntry
			};
		}

		/// <inheritdoc />
		public override string[] GetPrimaryKeys()
		{
			// For example, DocEntry 1500 gives {"1500"}.
			return new string[]
			{
				_docEntry.Value.ToString()
			};
		}

		/// <inheritdoc />
		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly one key is accepted; null, an empty array or two keys all fail without
			// touching DocEntry.
			if (keys == null
				|| keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}

			try
			{
				// The string overload of UpdateColumn converts the key. A value it cannot handle
				// throws and is reported through the catch below.
				UpdateColumn(ref _docEntry, keys[0], false);
			}
			catch (Exception e)
			{
				// The exception becomes a failed Result rather than propagating.
				return e.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}

		/// <inheritdoc />
		public override int GetPrimaryKeyCount()
		{
			// Must stay 1 to match the single-element arrays above.
			return 1;
		}
	}
}
