/*
 * Maps one row of the @QUALARO_MAILEDARCHIVES table onto typed ValueColumn properties whose Column
 * attributes carry the database column name, ODBC type and size. The constructor binds every
 * private backing field to its Column metadata, looked up by property name, so the fields are
 * ready before any getter, setter or bulk method runs. UpdateColumnValues loads all fields from a
 * name-keyed dictionary, and GetColumnValues builds a fresh dictionary from them; these are the
 * two ways bulk values move in and out of the row. DocEntry is the single primary key, and the
 * CreateDate alias keeps CreateTime in step whenever the date is set through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;
using QUALARO.DBMS.Link;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
	/// <summary>
	/// Every property setter below routes through the base UpdateColumn rather than writing its
	/// field directly, so the base class's column handling sees each assignment.
	/// </summary>
	[Table( "@QUALARO_MAILEDARCHIVES", "qualaro Mailed Archives", true, true, true, true, true, Table.ModificationPermission.Full )]
	public class MAILEDARCHIVESRow : MAILEDARCHIVES, IDocument
	{
#pragma warning disable 1591 // disables warnings that basic properties are not documented.
		/// <summary>
		/// Each S_ property maps a column whose name has no U_ prefix; the unprefixed properties
		/// further down map the U_ columns.
		/// </summary>
		[Column( "Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6 )]
		public ValueColumn<string> S_Canceled { get { return _s_Canceled; } set { UpdateColumn(ref _s_Canceled, value); } }
		[Column( "CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false )]
		public ValueColumn<DateTime> S_CreateDate { get { return _s_CreateDate; } set { UpdateColumn(ref _s_CreateDate, value); } }
		[Column( "CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13 )]
		public ValueColumn<short> S_CreateTime { get { return _s_CreateTime; } set { UpdateColumn(ref _s_CreateTime,value);  } }
		[Column( "Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18 )]
		public ValueColumn<string> S_Creator { get { return _s_Creator; } set { UpdateColumn(ref _s_Creator, value); } }
		[Column( "DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16 )]
		public ValueColumn<string> S_DataSource { get { return _s_DataSource; } set { UpdateColumn(ref _s_DataSource, value); } }
		/// <summary>
		/// DocEntry is the only column here whose second attribute argument is true, and it is the
		/// one column GetPrimaryKeyColumns names.
		/// </summary>
		[Column( "DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0 )]
		public ValueColumn<int> S_DocEntry { get { return _s_DocEntry; } set { UpdateColumn(ref _s_DocEntry, value ); } }
		[Column( "DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1 )]
		public ValueColumn<int> S_DocNum { get { return _s_DocNum; } set { UpdateColumn(ref _s_DocNum, value ); } }
		[Column( "Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5 )]
		public ValueColumn<string> S_Handwrtten { get { return _s_Handwrtten; } set { UpdateColumn(ref _s_Handwrtten, value); } }
		[Column( "Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3 )]
		public ValueColumn<short> S_Instance { get { return _s_Instance; } set { UpdateColumn(ref _s_Instance, value); } }
		[Column( "LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8 )]
		public ValueColumn<int> S_LogInst { get { return _s_LogInst; } set { UpdateColumn(ref _s_LogInst, value ); } }
		[Column( "Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7 )]
		public ValueColumn<string> S_Object { get { return _s_Object; } set { UpdateColumn(ref _s_Object, value); } }
		[Column( "Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2 )]
		public ValueColumn<int> S_Period { get { return _s_Period; } set { UpdateColumn(ref _s_Period, value ); } }
		[Column( "Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19 )]
		public ValueColumn<string> S_Remark { get { return _s_Remark; } set { UpdateColumn(ref _s_Remark, value); } }
		[Column( "RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17 )]
		public ValueColumn<string> S_RequestStatus { get { return _s_RequestStatus; } set { UpdateColumn(ref _s_RequestStatus, value); } }
		[Column( "Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4 )]
		public ValueColumn<int> S_Series { get { return _s_Series; } set { UpdateColumn(ref _s_Series, value ); } }
		[Column( "Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11 )]
		public ValueColumn<string> S_Status { get { return _s_Status; } set { UpdateColumn(ref _s_Status, value); } }
		[Column( "Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10 )]
		public ValueColumn<string> S_Transfered { get { return _s_Transfered; } set { UpdateColumn(ref _s_Transfered, value); } }
		/// <summary>
		/// The U_ columns pass a display label and a spec string as the eighth and ninth arguments,
		/// where the S_ columns pass null for the spec.
		/// </summary>
		[Column( "U_ArchiveId", false, false, OdbcType.Int, 4, false, null, "ArchiveId", "2;0;11", 20 )]
		public ValueColumn<int> ArchiveId { get { return _archiveId; } set { UpdateColumn(ref _archiveId, value ); } }
		[Column( "U_SentBy", false, false, OdbcType.NVarChar, 254, false, null, "Sender UserCode", "0;0;254", 22 )]
		public ValueColumn<string> SentBy { get { return _sentBy; } set { UpdateColumn(ref _sentBy, value); } }
		[Column( "U_SentTo", false, false, OdbcType.NVarChar, 254, false, null, "Mail Recipients", "0;0;254", 21 )]
		public ValueColumn<string> SentTo { get { return _sentTo; } set { UpdateColumn(ref _sentTo, value); } }
		/// <summary>
		/// Exposed as bool although the column is a single NVarChar character whose default is "N";
		/// it carries the YesNo attribute, which the string-typed one-character columns above do
		/// not.
		/// </summary>
		[Column( "U_Smtp", false, false, OdbcType.NVarChar, 1, false, "N", "Sent by SMTP", "0;0;1", 23 )]
		[YesNo]
		public ValueColumn<bool> Smtp { get { return _smtp; } set { UpdateColumn(ref _smtp, value); } }
		[Column( "UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false )]
		public ValueColumn<DateTime> S_UpdateDate { get { return _s_UpdateDate; } set { UpdateColumn(ref _s_UpdateDate, value); } }
		[Column( "UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15 )]
		public ValueColumn<short> S_UpdateTime { get { return _s_UpdateTime; } set { UpdateColumn(ref _s_UpdateTime, value); } }
		[Column( "UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9 )]
		public ValueColumn<int> S_UserSign { get { return _s_UserSign; } set { UpdateColumn(ref _s_UserSign, value ); } }

		/// <summary>
		/// This alias setter also derives CreateTime as hour times 100 plus minute from the stored
		/// date, so 14:35:50 gives 1435; seconds are dropped, and the largest result, 2359, fits a
		/// short. S_CreateDate is assigned first so the read-back sees the new value. Setting
		/// S_CreateDate directly skips this step and leaves CreateTime unchanged.
		/// </summary>
		[OverloadColumn("S_CreateDate")]
		public ValueColumn<DateTime> CreateDate { get { return S_CreateDate; } set { S_CreateDate = value; CreateTime = (short)(S_CreateDate.Value.Hour * 100 + S_CreateDate.Value.Minute); } }
		/// <summary>
		/// Plain alias that forwards to S_CreateTime, so a value set here is not checked against
		/// CreateDate.
		/// </summary>
		[OverloadColumn("S_CreateTime")]
		public ValueColumn<short> CreateTime { get { return S_CreateTime; } set { S_CreateTime = value; } }


		/// <summary>
		/// Backing fields shared by the properties, the constructor and both bulk methods. A field
		/// that is missing from the constructor is left unbound, and one missing from either bulk
		/// method is neither loaded nor returned by that method.
		/// </summary>
		private ValueColumn<string> _s_Canceled;
		private ValueColumn<DateTime> _s_CreateDate;
		private ValueColumn<short> _s_CreateTime;
		private ValueColumn<string> _s_Creator;
		private ValueColumn<string> _s_DataSource;
		private ValueColumn<int> _s_DocEntry;
		private ValueColumn<int> _s_DocNum;
		private ValueColumn<string> _s_Handwrtten;
		private ValueColumn<short> _s_Instance;
		private ValueColumn<int> _s_LogInst;
		private ValueColumn<string> _s_Object;
		private ValueColumn<int> _s_Period;
		private ValueColumn<string> _s_Remark;
		private ValueColumn<string> _s_RequestStatus;
		private ValueColumn<int> _s_Series;
		private ValueColumn<string> _s_Status;
		private ValueColumn<string> _s_Transfered;
		private ValueColumn<int> _archiveId;
		private ValueColumn<string> _sentBy;
		private ValueColumn<string> _sentTo;
		private ValueColumn<bool> _smtp;
		private ValueColumn<DateTime> _s_UpdateDate;
		private ValueColumn<short> _s_UpdateTime;
		private ValueColumn<int> _s_UserSign;

#pragma warning restore

		/// <summary>
		/// Binds each backing field to the Column that GetPropertyColumns returns for its property
		/// name. The string keys must equal the property names exactly, because the dictionary
		/// indexer throws KeyNotFoundException for a missing key and construction then fails.
		/// </summary>
		public MAILEDARCHIVESRow() : base()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn( ref _s_Canceled, propertyColumns[ "S_Canceled" ]);
			SetColumn( ref _s_CreateDate, propertyColumns[ "S_CreateDate" ]);
			SetColumn( ref _s_CreateTime, propertyColumns[ "S_CreateTime" ]);
			SetColumn( ref _s_Creator, propertyColumns[ "S_Creator" ]);
			SetColumn( ref _s_DataSource, propertyColumns[ "S_DataSource" ]);
			SetColumn( ref _s_DocEntry, propertyColumns[ "S_DocEntry" ]);
			SetColumn( ref _s_DocNum, propertyColumns[ "S_DocNum" ]);
			SetColumn( ref _s_Handwrtten, propertyColumns[ "S_Handwrtten" ]);
			SetColumn( ref _s_Instance, propertyColumns[ "S_Instance" ]);
			SetColumn( ref _s_LogInst, propertyColumns[ "S_LogInst" ]);
			SetColumn( ref _s_Object, propertyColumns[ "S_Object" ]);
			SetColumn( ref _s_Period, propertyColumns[ "S_Period" ]);
			SetColumn( ref _s_Remark, propertyColumns[ "S_Remark" ]);
			SetColumn( ref _s_RequestStatus, propertyColumns[ "S_RequestStatus" ]);
			SetColumn( ref _s_Series, propertyColumns[ "S_Series" ]);
			SetColumn( ref _s_Status, propertyColumns[ "S_Status" ]);
			SetColumn( ref _s_Transfered, propertyColumns[ "S_Transfered" ]);
			SetColumn( ref _archiveId, propertyColumns[ "ArchiveId" ]);
			SetColumn( ref _sentBy, propertyColumns[ "SentBy" ]);
			SetColumn( ref _sentTo, propertyColumns[ "SentTo" ]);
			SetColumn( ref _smtp, propertyColumns[ "Smtp" ]);
			SetColumn( ref _s_UpdateDate, propertyColumns[ "S_UpdateDate" ]);
			SetColumn( ref _s_UpdateTime, propertyColumns[ "S_UpdateTime" ]);
			SetColumn( ref _s_UserSign, propertyColumns[ "S_UserSign" ]);
		}

		/// <summary>
		/// Fills every field from values and passes valuesAreDbValues through, so each
		/// UpdateColumnFromValues call knows which form the entries are in. A field not listed here
		/// is not touched by this method and keeps whatever value it had.
		/// </summary>
		internal override void UpdateColumnValues( IDictionary<string, object > values, bool valuesAreDbValues )
		{
			UpdateColumnFromValues( ref _s_Canceled,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_CreateDate,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_CreateTime,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Creator,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_DataSource,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_DocEntry,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_DocNum,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Handwrtten,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Instance,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_LogInst,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Object,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Period,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Remark,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_RequestStatus,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Series,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Status,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_Transfered,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _archiveId,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _sentBy,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _sentTo,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _smtp,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_UpdateDate,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_UpdateTime,  values, valuesAreDbValues );
			UpdateColumnFromValues( ref _s_UserSign,  values, valuesAreDbValues );
		}

		/// <summary>
		/// Builds a new dictionary on every call with one AddColumnToDictionary per field, each
		/// entry pairing the field's Column with its value in the form chosen by valuesAreDbValues.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues )
		{
			Dictionary<string, (Column column, object value)> values = new Dictionary<string, (Column column, object value)>();
			AddColumnToDictionary(ref _s_Canceled, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_CreateDate, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_CreateTime, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Creator, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_DataSource, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_DocEntry, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_DocNum, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Handwrtten, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Instance, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_LogInst, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Object, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Period, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Remark, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_RequestStatus, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Series, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Status, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_Transfered, values, valuesAreDbValues );
			AddColumnToDictionary(ref _archiveId, values, valuesAreDbValues );
			AddColumnToDictionary(ref _sentBy, values, valuesAreDbValues );
			AddColumnToDictionary(ref _sentTo, values, valuesAreDbValues );
			AddColumnToDictionary(ref _smtp, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_UpdateDate, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_UpdateTime, values, valuesAreDbValues );
			AddColumnToDictionary(ref _s_UserSign, values, valuesAreDbValues );
			return values;
		}
		
		/// <summary>
		/// Typed wrapper over the base generic Clone, so callers get a MAILEDARCHIVESRow without a
		/// cast.
		/// </summary>
		public MAILEDARCHIVESRow Clone()
		{
			return Clone<MAILEDARCHIVESRow>(this);
		}

		/// <summary>
		/// The single key column is DocEntry, named through the base class constant. The array
		/// length must agree with GetPrimaryKeyCount and with the count check in SetPrimaryKeys.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[]
			{ MAILEDARCHIVES.S_DocEntry };
		}
		/// <summary>
		/// Formats the int key with ToString, so a DocEntry of 42 gives "42", the same string form
		/// that SetPrimaryKeys accepts.
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new string[]
			{ _s_DocEntry.Value.ToString() };
		}

		/// <summary>
		/// Accepts exactly one key: null or any other count returns a failed Result before the row
		/// is touched, so ["a","b"] fails at once. For ["42"], the string goes to UpdateColumn as
		/// an object, which leaves conversion to the int column to that call. Any exception it
		/// throws becomes a failed Result instead of escaping.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1) return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _s_DocEntry, (object)keys[0], false );
			}
			catch (Exception e)
			{
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}
		/// <summary>
		/// Fixed at 1 to match the single DocEntry key above.
		/// </summary>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
	}

}
