/*
 * Defines the OSLT column names and a row class with seven columns: an integer key SltCode, the
 * creation date, the subject text, and four user-defined columns whose database names carry the U_
 * prefix. Besides the usual metadata binding, bulk update, value export and single-key methods,
 * the row implements the date, document-number and reference interfaces. It points these at
 * DateCreate, SltCode and Subject, so generic code can read and write those columns without
 * knowing this table. Because SltCode is both the primary key and the document number,
 * SetPrimaryKeys and SetDocNum change the same field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	public abstract class OSLT : TableDefinitionBase
	{
		public const string TableName = "OSLT";

		public const string DateCreate = "DateCreate";

		public const string SltCode = "SltCode";

		public const string Subject = "Subject";

		/// <summary>
		/// The constant holds the database name with the U_ prefix, while the C# property of the
		/// same name drops it.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";

		public const string CKSDMSFILEID = "U_CKSDMSFILEID";

		public const string CKSDMSID = "U_CKSDMSID";

		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
	}

	[Table(OSLT.TableName, "Lösungsdatenbank / Solution Knowledge Base (oKnowledgeBaseSolutions)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OSLTRow : OSLT, IDateColumn, IDocNumColumn, IReferenceColumn
	{
		private ValueColumn<DateTime> _dateCreate;
		private ValueColumn<int> _sltCode;
		private ValueColumn<string> _subject;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		
		[Column(OSLT.DateCreate, false, true, OdbcType.DateTime, 16, true, null, "Creation Date", null, 5)]
		public ValueColumn<DateTime> DateCreate
		{
			get => _dateCreate;
			set => UpdateColumn(ref _dateCreate, value);
		}

		[Column(OSLT.SltCode, true, false, OdbcType.Int, 4, true, null, "Solution Code", null, 0)]
		public ValueColumn<int> SltCode
		{
			get => _sltCode;
			set => UpdateColumn(ref _sltCode, value);
		}

		[Column(OSLT.Subject, false, true, OdbcType.NVarChar, 254, true, null, "Subject", null, 8)]
		public ValueColumn<string> Subject
		{
			get => _subject;
			set => UpdateColumn(ref _subject, value);
		}

		[Column(OSLT.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 19)]
		public ValueColumn<string> QUALARO_BarcodeID
		{
			get => _qualaRo_BarcodeID;
			set => UpdateColumn(ref _qualaRo_BarcodeID, value);
		}

		[Column(OSLT.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 17)]
		public ValueColumn<int> CKSDMSFILEID
		{
			get => _cKSDMSFILEID;
			set => UpdateColumn(ref _cKSDMSFILEID, value);
		}

		[Column(OSLT.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 16)]
		public ValueColumn<int> CKSDMSID
		{
			get => _cKSDMSID;
			set => UpdateColumn(ref _cKSDMSID, value);
		}

		[Column(OSLT.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 18)]
		public ValueColumn<string> CKSDMSPRINTGUID
		{
			get => _cKSDMSPRINTGUID;
			set => UpdateColumn(ref _cKSDMSPRINTGUID, value);
		}

		public OSLTRow()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _dateCreate, propertyColumns[OSLT.DateCreate]);
			SetColumn(ref _sltCode, propertyColumns[OSLT.SltCode]);
			SetColumn(ref _subject, propertyColumns[OSLT.Subject]);
			// For the four U_ columns the lookup key comes from nameof, which yields the bare
			// property name ("CKSDMSID", not "U_CKSDMSID"), unlike the first three lookups, which
			// use the constants; the indexer throws if GetPropertyColumns has no entry under that
			// exact string.
			SetColumn(ref _qualaRo_BarcodeID, propertyColumns[nameof(QUALARO_BarcodeID)]);
			SetColumn(ref _cKSDMSFILEID, propertyColumns[nameof(CKSDMSFILEID)]);
			SetColumn(ref _cKSDMSID, propertyColumns[nameof(CKSDMSID)]);
			SetColumn(ref _cKSDMSPRINTGUID, propertyColumns[nameof(CKSDMSPRINTGUID)]);
		}

		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _dateCreate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _sltCode, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _subject, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
		}

		/// <summary>
		/// A new dictionary is built on each call, so callers can add or remove entries without
		/// touching the row's fields.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			Dictionary<string, (Column, object)> dictionary = new Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _dateCreate, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _sltCode, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _subject, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, dictionary, valuesAreDbValues);
			return dictionary;
		}

		public OSLTRow Clone()
		{
			return Clone(this);
		}

		public override string[] GetPrimaryKeyColumns()
		{
			return new string[1] { OSLT.SltCode };
		}

		public override string[] GetPrimaryKeys()
		{
			// SltCode 42 yields {"42"}; the date, the subject and the U_ columns are never part of
			// the key.
			return new string[1] { _sltCode.Value.ToString() };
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
				UpdateColumn(ref _sltCode, keys[0], valueIsDbValue: false);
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
			// DateCreate answers the IDateColumn contract, so date-based generic code reads and
			// writes the creation date.
			return OSLT.DateCreate;
		}

		public DateTime GetDate()
		{
			return _dateCreate.Value;
		}

		public void SetDate(DateTime date)
		{
			UpdateColumn(ref _dateCreate, date, valueIsDbValue: false);
		}

		public string GetDocNumColumn()
		{
			return OSLT.SltCode;
		}

		public string GetDocNum()
		{
			// Returns the same text as GetPrimaryKeys()[0], because the document number and the
			// key are the same column.
			return _sltCode.Value.ToString();
		}

		public void SetDocNum(string docNum)
		{
			// Unlike SetPrimaryKeys, this method has no try/catch, so any exception from
			// UpdateColumn reaches the caller directly.
			UpdateColumn(ref _sltCode, docNum, valueIsDbValue: false);
		}

		public string GetReferenceColumn()
		{
			// Subject stands in as the reference text, so SetReference overwrites the subject.
			return OSLT.Subject;
		}

		public string GetReference()
		{
			return _subject.Value;
		}

		public void SetReference(string reference)
		{
			UpdateColumn(ref _subject, reference, valueIsDbValue: false);
		}
	}
}
