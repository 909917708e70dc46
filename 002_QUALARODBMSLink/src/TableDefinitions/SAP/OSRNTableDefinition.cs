/*
 * Defines the OSRN column names and a row class with nine columns: the integer key AbsEntry,
 * creation and update dates, ItemCode, Notes, and four user-defined U_ columns. The constructor
 * binds every field to its metadata, the bulk methods walk all nine fields in the same order, and
 * the primary key is AbsEntry alone. The row also implements the date, document-number, reference
 * and update-date interfaces, mapping them to CreateDate, ItemCode, Notes and UpdateDate. Generic
 * code therefore treats the item number as the document number, while the key stays AbsEntry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OSRN : TableDefinitionBase
	{
		public const string TableName = "OSRN";

		public const string AbsEntry = "AbsEntry";

		public const string CreateDate = "CreateDate";

		public const string ItemCode = "ItemCode";

		public const string Notes = "Notes";

		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		public const string CKSDMSID = "U_CKSDMSID";

		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";

		public const string UpdateDate = "UpdateDate";
	}

	[Table(OSRN.TableName, "Seriennummer / Serialnumber (oSerialNumbers)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OSRNRow : OSRN, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
	{
		private ValueColumn<int> _absEntry;
		private ValueColumn<DateTime> _createDate;
		private ValueColumn<string> _itemCode;
		private ValueColumn<string> _notes;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		private ValueColumn<DateTime> _updateDate;
		
		[Column(OSRN.AbsEntry, true, false, OdbcType.Int, 4, true, null, "abs entry", null, 18)]
		public ValueColumn<int> AbsEntry
		{
			get => _absEntry;
			set => UpdateColumn(ref _absEntry, value);
		}

		[Column(OSRN.CreateDate, false, true, OdbcType.DateTime, 16, true, null, "Creation Date", null, 10)]
		public ValueColumn<DateTime> CreateDate
		{
			get => _createDate;
			set => UpdateColumn(ref _createDate, value);
		}

		[Column(OSRN.ItemCode, false, false, OdbcType.NVarChar, 50, true, null, "Item No.", null, 0, true)]
		public ValueColumn<string> ItemCode
		{
			get => _itemCode;
			set => UpdateColumn(ref _itemCode, value);
		}

		[Column(OSRN.Notes, false, true, OdbcType.NText, 1073741823, true, null, "Details", null, 13)]
		public ValueColumn<string> Notes
		{
			get => _notes;
			set => UpdateColumn(ref _notes, value);
		}

		[Column(OSRN.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 35)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get => _qualaRo_BarcodeID;
			set => UpdateColumn(ref _qualaRo_BarcodeID, value);
		}

		[Column(OSRN.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 33)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get => _cKSDMSFILEID;
			set => UpdateColumn(ref _cKSDMSFILEID, value);
		}

		[Column(OSRN.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 32)]
		public ValueColumn<int> CKSDMSID
		{
			get => _cKSDMSID;
			set => UpdateColumn(ref _cKSDMSID, value);
		}

		[Column(OSRN.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 34)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get => _cKSDMSPRINTGUID;
			set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
		}

		[Column(OSRN.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Update Date", null, 23)]
		public ValueColumn<DateTime> UpdateDate
		{
			get => _updateDate;
			set => UpdateColumn(ref _updateDate, value);
		}

		public OSRNRow()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _absEntry, propertyColumns[OSRN.AbsEntry]);
			SetColumn(ref _createDate, propertyColumns[OSRN.CreateDate]);
			SetColumn(ref _itemCode, propertyColumns[OSRN.ItemCode]);
			SetColumn(ref _notes, propertyColumns[OSRN.Notes]);
			// As in the other rows, nameof gives the property name without the U_ prefix as the
			// lookup key, while the column constants keep the prefix.
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
			SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
			SetColumn(ref _updateDate, propertyColumns[OSRN.UpdateDate]);
		}

		/// <summary>
		/// Each of the nine fields is offered the dictionary in turn; a column added without a line
		/// here and in GetColumnValues is never loaded or exported.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _absEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _createDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _itemCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _notes, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
		}

		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column, object)> dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _absEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _createDate, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _itemCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _notes, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OSRNRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[1] { OSRN.AbsEntry };
		}

		public override string[] GetPrimaryKeys()
		{
			// AbsEntry 1001 yields {"1001"}; ItemCode, although exposed as the document number, is
			// not part of the key.
			return new string[1] { _absEntry.Value.ToString() };
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// Any exception from UpdateColumn while filling the int key is caught below and
				// returned as a failed Result.
				UpdateColumn(ref _absEntry, keys[0], valueIsDbValue: false);
				return Result.SuccessResult;
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}
		}

		public override int GetPrimaryKeyCount()
		{
			return 1;
		}

		public string GetDateColumn()
		{
			return OSRN.CreateDate;
		}

		public DateTime GetDate()
		{
			return _createDate.Value;
		}

		public void SetDate(DateTime date)
		{
			// Only CreateDate is written here; UpdateDate has its own setter through
			// IUpdateDateColumn.
			UpdateColumn(ref _createDate, date, valueIsDbValue: false);
		}

		public string GetDocNumColumn()
		{
			// The document number here is ItemCode, a non-key string, so GetDocNum and
			// GetPrimaryKeys return different columns, and SetDocNum leaves AbsEntry unchanged.
			return OSRN.ItemCode;
		}

		public string GetDocNum()
		{
			return _itemCode.Value;
		}

		public void SetDocNum(string docNum)
		{
			// There is no try/catch here, so any exception from UpdateColumn reaches the caller,
			// unlike SetPrimaryKeys.
			UpdateColumn(ref _itemCode, docNum, valueIsDbValue: false);
		}

		public string GetReferenceColumn()
		{
			// The reference maps to Notes, which is declared as an NText column rather than a
			// short NVarChar.
			return OSRN.Notes;
		}

		public string GetReference()
		{
			return _notes.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref _notes, reference, valueIsDbValue: false);
		}

		public string GetUpdateDateColumn()
		{
			// The update date is kept apart from the creation date, so SetDate and SetUpdateDate
			// write different fields.
			return OSRN.UpdateDate;
		}

		public DateTime GetUpdateDate()
		{
			return _updateDate.Value;
		}

		public void SetUpdateDate(DateTime updateDate)
		{
			UpdateColumn(ref _updateDate, updateDate, valueIsDbValue: false);
		}
	}
}
