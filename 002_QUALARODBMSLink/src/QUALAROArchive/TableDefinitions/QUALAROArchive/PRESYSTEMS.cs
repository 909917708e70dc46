/*
 * Maps one row of the "@QUALARO_PRESYSTEMS" table onto 24 typed ValueColumn fields, each exposed
 * through a property whose Column attribute gives the column name, ODBC type and size. The
 * constructor binds every field to its Column metadata. Property setters and UpdateColumnValues
 * write values through the base class helpers, and GetColumnValues reads them all back as a
 * dictionary pairing each Column with its value. DocEntry is the only key column, and S_DocEntry,
 * Id and the primary-key methods all share its field. The constructor, UpdateColumnValues and
 * GetColumnValues list the same 24 fields in the same order, so adding or removing a column means
 * changing all three.
 */
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{

	/// <summary>
	/// The Table attribute carries the database table name, a second descriptive text and
	/// Table.ModificationPermission.Full for the whole row type, which also derives from PRESYSTEMS
	/// and implements IDocument.
	/// </summary>
	[Table("@QUALARO_PRESYSTEMS", "QUALARO.DMS PreSystems", true, true, true, true, true, Table.ModificationPermission.Full)]
	public class PRESYSTEMSRow : PRESYSTEMS, IDocument
	{
		/// <summary>
		/// SetColumn in the constructor gives each field its first value, and later changes pass it
		/// by ref to base class helpers. The twenty S_ fields map to columns without a "U_" prefix.
		/// _active, _dBDescription, _erpIdentifier and _preSystemName map to "U_" columns.
		/// </summary>
		private ValueColumn<string> _s_Canceled;
		/// <summary>
		/// Creation and update moments are each split over a DateTime column and a separate
		/// SmallInt column, so a pair such as S_CreateDate and S_CreateTime together describe one
		/// moment.
		/// </summary>
		private ValueColumn<System.DateTime> _s_CreateDate;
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
		private ValueColumn<bool> _active;
		private ValueColumn<string> _dBDescription;
		private ValueColumn<string> _erpIdentifier;
		private ValueColumn<string> _preSystemName;
		private ValueColumn<System.DateTime> _s_UpdateDate;
		private ValueColumn<short> _s_UpdateTime;
		private ValueColumn<int> _s_UserSign;

		/// <summary>
		/// Every property follows this pattern: the getter returns the field, and the setter hands
		/// the new ValueColumn to UpdateColumn by ref instead of assigning the field directly, so
		/// the base class decides how the stored column changes.
		/// </summary>
		[Column("Canceled", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
		public ValueColumn<string> S_Canceled {
			get {
				return _s_Canceled;
			}
			set {
				UpdateColumn(ref _s_Canceled, value);
			}
		}

		[Column("CreateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
		public ValueColumn<System.DateTime> S_CreateDate {
			get {
				return _s_CreateDate;
			}
			set {
				UpdateColumn(ref _s_CreateDate, value);
			}
		}

		[Column("CreateTime", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
		public ValueColumn<short> S_CreateTime {
			get {
				return _s_CreateTime;
			}
			set {
				UpdateColumn(ref _s_CreateTime, value);
			}
		}

		[Column("Creator", false, true, System.Data.Odbc.OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
		public ValueColumn<string> S_Creator {
			get {
				return _s_Creator;
			}
			set {
				UpdateColumn(ref _s_Creator, value);
			}
		}

		[Column("DataSource", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
		public ValueColumn<string> S_DataSource {
			get {
				return _s_DataSource;
			}
			set {
				UpdateColumn(ref _s_DataSource, value);
			}
		}

		/// <summary>
		/// Among all the Column attributes here, only S_DocEntry has its first two flags as true
		/// and false instead of false and true. It is also the column that GetPrimaryKeyColumns
		/// names as the key.
		/// </summary>
		[Column("DocEntry", true, false, System.Data.Odbc.OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
		public ValueColumn<int> S_DocEntry {
			get {
				return _s_DocEntry;
			}
			set {
				UpdateColumn(ref _s_DocEntry, value);
			}
		}

		/// <summary>
		/// DocNum is a separate column from DocEntry and takes no part in the primary-key methods
		/// below.
		/// </summary>
		[Column("DocNum", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
		public ValueColumn<int> S_DocNum {
			get {
				return _s_DocNum;
			}
			set {
				UpdateColumn(ref _s_DocNum, value);
			}
		}

		[Column("Handwrtten", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
		public ValueColumn<string> S_Handwrtten {
			get {
				return _s_Handwrtten;
			}
			set {
				UpdateColumn(ref _s_Handwrtten, value);
			}
		}

		[Column("Instance", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
		public ValueColumn<short> S_Instance {
			get {
				return _s_Instance;
			}
			set {
				UpdateColumn(ref _s_Instance, value);
			}
		}

		[Column("LogInst", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
		public ValueColumn<int> S_LogInst {
			get {
				return _s_LogInst;
			}
			set {
				UpdateColumn(ref _s_LogInst, value);
			}
		}

		[Column("Object", false, true, System.Data.Odbc.OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
		public ValueColumn<string> S_Object {
			get {
				return _s_Object;
			}
			set {
				UpdateColumn(ref _s_Object, value);
			}
		}

		[Column("Period", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Period", null, 2, false)]
		public ValueColumn<int> S_Period {
			get {
				return _s_Period;
			}
			set {
				UpdateColumn(ref _s_Period, value);
			}
		}

		/// <summary>
		/// Remark is the only NText column, and its size is given as 0x3fffffff rather than a short
		/// length like the NVarChar columns.
		/// </summary>
		[Column("Remark", false, true, System.Data.Odbc.OdbcType.NText, 0x3fffffff, false, null, "Remark", null, 0x13, false)]
		public ValueColumn<string> S_Remark {
			get {
				return _s_Remark;
			}
			set {
				UpdateColumn(ref _s_Remark, value);
			}
		}

		[Column("RequestStatus", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
		public ValueColumn<string> S_RequestStatus {
			get {
				return _s_RequestStatus;
			}
			set {
				UpdateColumn(ref _s_RequestStatus, value);
			}
		}

		[Column("Series", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "Series", null, 4, false)]
		public ValueColumn<int> S_Series {
			get {
				return _s_Series;
			}
			set {
				UpdateColumn(ref _s_Series, value);
			}
		}

		[Column("Status", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
		public ValueColumn<string> S_Status {
			get {
				return _s_Status;
			}
			set {
				UpdateColumn(ref _s_Status, value);
			}
		}

		[Column("Transfered", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
		public ValueColumn<string> S_Transfered {
			get {
				return _s_Transfered;
			}
			set {
				UpdateColumn(ref _s_Transfered, value);
			}
		}

		/// <summary>
		/// Active is the only bool property and the only one marked [YesNo], yet its column is
		/// declared as a one-character NVarChar, so the property type and the declared column type
		/// differ.
		/// </summary>
		[Column("U_Active", false, true, System.Data.Odbc.OdbcType.NVarChar, 1, false, null, "Active", "0;0;3", 24, false)]
		[YesNo]
		public ValueColumn<bool> Active {
			get {
				return _active;
			}
			set {
				UpdateColumn(ref _active, value);
			}
		}

		/// <summary>
		/// For DBDescription, ErpIdentifier and PreSystemName the size argument equals the last
		/// number of the format string. For example, 0xfe is 254 for "0;0;254" and 0x24 is 36 for
		/// "0;0;36".
		/// </summary>
		[Column("U_DBDescription", false, true, System.Data.Odbc.OdbcType.NVarChar, 0xfe, false, null, "DBDescription", "0;0;254", 20, false)]
		public ValueColumn<string> DBDescription {
			get {
				return _dBDescription;
			}
			set {
				UpdateColumn(ref _dBDescription, value);
			}
		}

		[Column("U_ErpIdentifier", false, true, System.Data.Odbc.OdbcType.NVarChar, 0x24, false, null, "ErpIdentifier", "0;0;36", 21, false)]
		public ValueColumn<string> ErpIdentifier {
			get {
				return _erpIdentifier;
			}
			set {
				UpdateColumn(ref _erpIdentifier, value);
			}
		}

		[Column("U_PreSystemName", false, true, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "PreSystemName", "0;0;100", 22, false)]
		public ValueColumn<string> PreSystemName {
			get {
				return _preSystemName;
			}
			set {
				UpdateColumn(ref _preSystemName, value);
			}
		}

		[Column("UpdateDate", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
		public ValueColumn<System.DateTime> S_UpdateDate {
			get {
				return _s_UpdateDate;
			}
			set {
				UpdateColumn(ref _s_UpdateDate, value);
			}
		}

		[Column("UpdateTime", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
		public ValueColumn<short> S_UpdateTime {
			get {
				return _s_UpdateTime;
			}
			set {
				UpdateColumn(ref _s_UpdateTime, value);
			}
		}

		[Column("UserSign", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
		public ValueColumn<int> S_UserSign {
			get {
				return _s_UserSign;
			}
			set {
				UpdateColumn(ref _s_UserSign, value);
			}
		}

		/// <summary>
		/// Id has no Column attribute and no field of its own; both accessors go through
		/// S_DocEntry. Setting Id therefore runs the same UpdateColumn call, and the constructor
		/// and both value methods handle the key only once, through _s_DocEntry.
		/// </summary>
		[OverloadColumn("S_DocEntry")]
		public ValueColumn<int> Id {
			get {
				return S_DocEntry;
			}
			set {
				S_DocEntry = value;
			}
		}
		/// <summary>
		/// Looks up each field's metadata under the property name, for example "Active" rather than
		/// "U_Active". If a string here no longer matches a key returned by GetPropertyColumns, the
		/// ReadOnlyDictionary indexer throws KeyNotFoundException and construction fails.
		/// </summary>
		public PRESYSTEMSRow()
		{
			ReadOnlyDictionary<string, Column> propertyColumns = GetPropertyColumns();
			SetColumn(ref _s_Canceled, propertyColumns["S_Canceled"]);
			SetColumn(ref _s_CreateDate, propertyColumns["S_CreateDate"]);
			SetColumn(ref _s_CreateTime, propertyColumns["S_CreateTime"]);
			SetColumn(ref _s_Creator, propertyColumns["S_Creator"]);
			SetColumn(ref _s_DataSource, propertyColumns["S_DataSource"]);
			SetColumn(ref _s_DocEntry, propertyColumns["S_DocEntry"]);
			SetColumn(ref _s_DocNum, propertyColumns["S_DocNum"]);
			SetColumn(ref _s_Handwrtten, propertyColumns["S_Handwrtten"]);
			SetColumn(ref _s_Instance, propertyColumns["S_Instance"]);
			SetColumn(ref _s_LogInst, propertyColumns["S_LogInst"]);
			SetColumn(ref _s_Object, propertyColumns["S_Object"]);
			SetColumn(ref _s_Period, propertyColumns["S_Period"]);
			SetColumn(ref _s_Remark, propertyColumns["S_Remark"]);
			SetColumn(ref _s_RequestStatus, propertyColumns["S_RequestStatus"]);
			SetColumn(ref _s_Series, propertyColumns["S_Series"]);
			SetColumn(ref _s_Status, propertyColumns["S_Status"]);
			SetColumn(ref _s_Transfered, propertyColumns["S_Transfered"]);
			SetColumn(ref _active, propertyColumns["Active"]);
			SetColumn(ref _dBDescription, propertyColumns["DBDescription"]);
			SetColumn(ref _erpIdentifier, propertyColumns["ErpIdentifier"]);
			SetColumn(ref _preSystemName, propertyColumns["PreSystemName"]);
			SetColumn(ref _s_UpdateDate, propertyColumns["S_UpdateDate"]);
			SetColumn(ref _s_UpdateTime, propertyColumns["S_UpdateTime"]);
			SetColumn(ref _s_UserSign, propertyColumns["S_UserSign"]);
		}

		/// <summary>
		/// Each field is offered the same values dictionary, and valuesAreDbValues is passed
		/// unchanged to every UpdateColumnFromValues call, so one call updates the whole row from a
		/// single source.
		/// </summary>
		internal override void UpdateColumnValues(System.Collections.Generic.IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _s_Canceled, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_CreateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_CreateTime, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Creator, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_DataSource, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_DocEntry, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_DocNum, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Handwrtten, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Instance, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_LogInst, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Object, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Period, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Remark, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_RequestStatus, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Series, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Status, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_Transfered, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dBDescription, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _erpIdentifier, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _preSystemName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UpdateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UpdateTime, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _s_UserSign, values, valuesAreDbValues);
		}

		/// <summary>
		/// Builds a new dictionary on every call and fills it field by field in the constructor's
		/// order. Each entry pairs a field's Column metadata with its value, and valuesAreDbValues
		/// is forwarded to each AddColumnToDictionary call.
		/// </summary>
		internal override System.Collections.Generic.Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
		{
			System.Collections.Generic.Dictionary<string, (Column, object)> dictionary = new System.Collections.Generic.Dictionary<string, (Column, object)>();
			AddColumnToDictionary(ref _s_Canceled, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_CreateDate, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_CreateTime, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Creator, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_DataSource, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_DocEntry, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_DocNum, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Handwrtten, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Instance, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_LogInst, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Object, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Period, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Remark, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_RequestStatus, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Series, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Status, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_Transfered, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _active, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _dBDescription, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _erpIdentifier, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _preSystemName, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UpdateDate, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UpdateTime, dictionary, valuesAreDbValues);
			AddColumnToDictionary(ref _s_UserSign, dictionary, valuesAreDbValues);
			return dictionary;
		}

		/// <summary>
		/// Wraps the generic base Clone so callers get a PRESYSTEMSRow back without a cast.
		/// </summary>
		public PRESYSTEMSRow Clone()
		{
			return Clone<PRESYSTEMSRow>(this);
		}

		/// <summary>
		/// The key is named by its database column, "DocEntry", not by the property names
		/// S_DocEntry or Id.
		/// </summary>
		public override string[] GetPrimaryKeyColumns()
		{
			return new string[] {
				"DocEntry"
			};
		}

		/// <summary>
		/// Returns the key as text, so a DocEntry of 42 gives { "42" }. The array holds one entry
		/// to match GetPrimaryKeyColumns and GetPrimaryKeyCount.
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new string[] {
				_s_DocEntry.Value.ToString()
			};
		}

		public override Result SetPrimaryKeys(params string[] keys)
		{
			// Exactly one key string is accepted. A null array, an empty one or ("7", "8") returns
			// a failed Result before the field is touched.
			if (((keys == null) || (keys.Length != 1)))
			{
				return Result.Fail("Invalid set of keys");
			}
			try
			{
				// The key stays a string passed as object, with the last argument false, so
				// UpdateColumn receives the raw text rather than an int.
				UpdateColumn(ref _s_DocEntry, (object)keys[0], false);
			}
			catch (System.Exception e)
			{
				// Any exception from UpdateColumn is turned into a failed Result instead of
				// propagating, so callers must check the returned Result.
				return e.AsResult("Unable to set all keys");
			}
			return Result.SuccessResult;
		}

		/// <summary>
		/// Fixed at 1, matching the single-entry arrays above and the length check in
		/// SetPrimaryKeys.
		/// </summary>
		public override int GetPrimaryKeyCount()
		{
			return 1;
		}
	}
}
