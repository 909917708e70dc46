/*
 * Maps the OHEM table, labelled as employee master data, onto fourteen typed ValueColumn fields,
 * and lets generic code find its date, number, reference and update-date columns through four
 * small interfaces. OHEM supplies the column-name constants, and OHEMRow binds every field in its
 * constructor, then moves values in and out through UpdateColumnValues and GetColumnValues. The
 * interface methods are thin views over existing fields: two interfaces share UpdateDate, the
 * document number is EmpID (also the primary key), and the reference is LastName. Setting one of
 * these through an interface therefore changes the same column as the matching property.
 */
#pragma warning disable 1591

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
	using System;
	using System.Collections.Generic;
	using System.Data.Odbc;
	using QUALARO.Globals.Utility;

	public abstract class OHEM : TableDefinitionBase
	{
		public const string TableName = "OHEM";
		/// <summary>
		/// Several constants keep a lower-case spelling, such as branch and empID, while the
		/// properties use Pascal case. The Column attributes and GetPrimaryKeyColumns use these
		/// constants, not the property names.
		/// </summary>
		public const string Branch = "branch";
		public const string Dept = "dept";
		public const string EmpID = "empID";
		public const string FirstName = "firstName";
		public const string JobTitle = "jobTitle";
		public const string LastName = "lastName";
		public const string Manager = "manager";
		public const string Position = "position";
		/// <summary>
		/// The U_ prefix marks user-defined fields, and the property names drop it.
		/// </summary>
		public const string QUALARO_BarcodeID = "U_QUALARO_BarcodeID";
		public const string CKSDMSFILEID = "U_CKSDMSFILEID";
		public const string CKSDMSID = "U_CKSDMSID";
		public const string CKSDMSPRINTGUID = "U_CKSDMSPRINTGUID";
		public const string UpdateDate = "UpdateDate";
		public const string UserId = "userId";

		protected OHEM()
		{
		}
	}

	[Table(TableName, "Mitarbeiterstammdaten / Employee Master Data (oEmployeesInfo)", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
	public class OHEMRow : OHEM, IDateColumn, IDocNumColumn, IReferenceColumn, IUpdateDateColumn
	{
	#region Property Columns
		private ValueColumn<short> _branch;
		private ValueColumn<short> _dept;
		private ValueColumn<int> _empID;
		private ValueColumn<string> _firstName;
		private ValueColumn<string> _jobTitle;
		private ValueColumn<string> _lastName;
		private ValueColumn<int> _manager;
		private ValueColumn<int> _position;
		private ValueColumn<string> _qualaRo_BarcodeID;
		private ValueColumn<int> _cKSDMSFILEID;
		private ValueColumn<int> _cKSDMSID;
		private ValueColumn<string> _cKSDMSPRINTGUID;
		/// <summary>
		/// Shared by the IDateColumn and IUpdateDateColumn members below.
		/// </summary>
		private ValueColumn<DateTime> _updateDate;
		private ValueColumn<int> _userId;

		[Column(OHEM.Branch, false, true, OdbcType.SmallInt, 2, true, null, "Branch", null, 8, false)]
		public ValueColumn<short> Branch
        {
			get { return _branch; }
			set { UpdateColumn(ref _branch, value); }
        }
		[Column(OHEM.Dept, false, true, OdbcType.SmallInt, 2, true, null, "Department", null, 7, false)]
		public ValueColumn<short> Dept
        {
			get { return _dept; }
			set { UpdateColumn(ref _dept, value); }
        }
		[Column(OHEM.EmpID, true, false, OdbcType.Int, 4, true, null, "Employee No.", null, 0, false)]
		public ValueColumn<int> EmpID
        {
			get { return _empID; }
			set { UpdateColumn(ref _empID, value); }
        }
		[Column(OHEM.FirstName, false, true, OdbcType.NVarChar, 50, true, null, "First Name", null, 2, false)]
		public ValueColumn<string> FirstName
        {
			get { return _firstName; }
			set { UpdateColumn(ref _firstName, value); }
        }
		[Column(OHEM.JobTitle, false, true, OdbcType.NVarChar, 20, true, null, "Job Title", null, 5, false)]
		public ValueColumn<string> JobTitle
        {
			get { return _jobTitle; }
			set { UpdateColumn(ref _jobTitle, value); }
        }
		[Column(OHEM.LastName, false, true, OdbcType.NVarChar, 50, true, null, "Last Name", null, 1, false)]
		public ValueColumn<string> LastName
        {
			get { return _lastName; }
			set { UpdateColumn(ref _lastName, value); }
        }
		[Column(OHEM.Manager, false, true, OdbcType.Int, 4, true, null, "Manager", null, 16, false)]
		public ValueColumn<int> Manager
        {
			get { return _manager; }
			set { UpdateColumn(ref _manager, value); }
        }
		[Column(OHEM.Position, false, true, OdbcType.Int, 4, true, null, "Position", null, 60, false)]
		public ValueColumn<int> Position
        {
			get { return _position; }
			set { UpdateColumn(ref _position, value); }
        }
		[Column(OHEM.QUALARO_BarcodeID, false, true, OdbcType.NVarChar, 50, false, null, "QUALARO.DMS Barcode Id", "0;0;50", 126, false)]
		public ValueColumn<string> QUALARO_BarcodeID
        {
			get { return _qualaRo_BarcodeID; }
			set { UpdateColumn(ref _qualaRo_BarcodeID, value); }
        }
		[Column(OHEM.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 124, false)]
		public ValueColumn<int> CKSDMSFILEID
        {
			get { return _cKSDMSFILEID; }
			set { UpdateColumn(ref _cKSDMSFILEID, value); }
        }
		[Column(OHEM.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 123, false)]
		public ValueColumn<int> CKSDMSID
        {
			get { return _cKSDMSID; }
			set { UpdateColumn(ref _cKSDMSID, value); }
        }
		[Column(OHEM.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 125, false)]
		public ValueColumn<string> CKSDMSPRINTGUID
        {
			get { return _cKSDMSPRINTGUID; }
			set { UpdateColumn(ref _cKSDMSPRINTGUID, value); }
        }
		[Column(OHEM.UpdateDate, false, true, OdbcType.DateTime, 16, true, null, "Update Date", null, 97, false)]
		public ValueColumn<DateTime> UpdateDate
        {
			get { return _updateDate; }
			set { UpdateColumn(ref _updateDate, value); }
        }
		[Column(OHEM.UserId, false, true, OdbcType.Int, 4, true, null, "User ID", null, 17, false)]
		public ValueColumn<int> UserId
        {
			get { return _userId; }
			set { UpdateColumn(ref _userId, value); }
        }
	#endregion
		/// <summary>
		/// The keys here are property names, so every key except UpdateDate is a literal that
		/// differs from its OHEM constant. For example, "Branch" stands against "branch", and
		/// "QUALARO_BarcodeID" against "U_QUALARO_BarcodeID". Renaming a property means changing
		/// its literal here as well.
		/// </summary>
		public OHEMRow()
		{
			var columns = GetPropertyColumns();

			SetColumn(ref _branch, columns["Branch"]);
			SetColumn(ref _dept, columns["Dept"]);
			SetColumn(ref _empID, columns["EmpID"]);
			SetColumn(ref _firstName, columns["FirstName"]);
			SetColumn(ref _jobTitle, columns["JobTitle"]);
			SetColumn(ref _lastName, columns["LastName"]);
			SetColumn(ref _manager, columns["Manager"]);
			SetColumn(ref _position, columns["Position"]);
			SetColumn(ref _qualaRo_BarcodeID, columns["QUALARO_BarcodeID"]);
			SetColumn(ref _cKSDMSFILEID, columns["CKSDMSFILEID"]);
			SetColumn(ref _cKSDMSID, columns["CKSDMSID"]);
			SetColumn(ref _cKSDMSPRINTGUID, columns["CKSDMSPRINTGUID"]);
			SetColumn(ref _updateDate, columns[OHEM.UpdateDate]);
			SetColumn(ref _userId, columns["UserId"]);
		}
		/// <summary>
		/// Forwards the dictionary and flag to all fourteen fields. A field added to the class
		/// needs a line here, in GetColumnValues and in the constructor; otherwise it is left out
		/// of loading without any error.
		/// </summary>
		internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
		{
			UpdateColumnFromValues(ref _branch, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _dept, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _empID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _firstName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _jobTitle, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _lastName, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _manager, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _position, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSFILEID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _updateDate, values, valuesAreDbValues);
			UpdateColumnFromValues(ref _userId, values, valuesAreDbValues);
		}

		/// <summary>
		/// Returns a new dictionary with one entry per field, each built by AddColumnToDictionary
		/// with the given flag.
		/// </summary>
		internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
		{
			var values = new Dictionary<string, (Column column, object value)>();

			AddColumnToDictionary(ref _branch, values, valuesAreDbValues);
			AddColumnToDictionary(ref _dept, values, valuesAreDbValues);
			AddColumnToDictionary(ref _empID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _firstName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _jobTitle, values, valuesAreDbValues);
			AddColumnToDictionary(ref _lastName, values, valuesAreDbValues);
			AddColumnToDictionary(ref _manager, values, valuesAreDbValues);
			AddColumnToDictionary(ref _position, values, valuesAreDbValues);
			AddColumnToDictionary(ref _qualaRo_BarcodeID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSFILEID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
			AddColumnToDictionary(ref _updateDate, values, valuesAreDbValues);
			AddColumnToDictionary(ref _userId, values, valuesAreDbValues);

			return values;
		}

		public OHEMRow Clone()
		{
			return Clone<OHEMRow>(this);
		}
	#region Primary Keys
		public override string[] GetPrimaryKeyColumns()
		{
			return new[] { OHEM.EmpID };
		}
		/// <summary>
		/// For example, EmpID 7 yields ["7"].
		/// </summary>
		public override string[] GetPrimaryKeys()
		{
			return new[] { _empID.Value.ToString() };
		}
		/// <summary>
		/// Takes one key only. The string goes to UpdateColumn with false as its third argument,
		/// the same call SetDocNum makes, so both routes write the same field.
		/// </summary>
		public override Result SetPrimaryKeys(params string[] keys)
		{
			if (keys == null || keys.Length != 1)
				return Result.Fail("Invalid set of keys");
			try
			{
				UpdateColumn(ref _empID, keys[0], false);
			}
			catch (Exception ex)
			{
				return ex.AsResult("Unable to set all keys");
			}

			return Result.SuccessResult;
		}
		public override int GetPrimaryKeyCount() => 1;
	#endregion
	#region IDateColumn
		/// <summary>
		/// IDateColumn and IUpdateDateColumn both read and write _updateDate, so SetDate and
		/// SetUpdateDate overwrite each other.
		/// </summary>
		public string GetDateColumn() => OHEM.UpdateDate;
		public DateTime GetDate() => _updateDate.Value;
		public void SetDate(DateTime date) => UpdateColumn(ref _updateDate, date, false);
	#endregion
	#region IDocNumColumn
		/// <summary>
		/// The document number is the primary key EmpID, so SetDocNum changes the row's identity
		/// just as SetPrimaryKeys does. It does so without the key-count check or the exception
		/// handling.
		/// </summary>
		public string GetDocNumColumn() => OHEM.EmpID;
		public string GetDocNum() => _empID.Value.ToString();
		public void SetDocNum(string docNum) => UpdateColumn(ref _empID, docNum, false);
	#endregion
	#region IReferenceColumn
		/// <summary>
		/// LastName serves as the reference, and GetReference returns the stored string as it is.
		/// </summary>
		public string GetReferenceColumn() => OHEM.LastName;
		public string GetReference() => _lastName.Value;
		public void SetReference(string reference) => UpdateColumn(ref _lastName, reference, false);
	#endregion
	#region IUpdateDateColumn
		public string GetUpdateDateColumn() => OHEM.UpdateDate;
		public DateTime GetUpdateDate() => _updateDate.Value;
		public void SetUpdateDate(DateTime updateDate) => UpdateColumn(ref _updateDate, updateDate, false);
	#endregion
	}
}
#pragma warning restore 1591
