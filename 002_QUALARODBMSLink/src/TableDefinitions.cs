/*
 * Maps rows of the "@QUALARO_PDFTYPES" table onto a typed object and lists the column names of
 * "@QUALARO_PRESYSTEMS" as constants. Each column of the row class is a ValueColumn field behind a
 * property whose Column attribute carries the database name, ODBC type and size. The constructor
 * binds each field to the column entry that GetPropertyColumns returns for its property.
 * UpdateColumnValues then fills the fields from a name/value dictionary, and GetColumnValues
 * builds such a dictionary from them. Both use the same list of fields, and that list must match
 * the constructor's. The key methods treat DocEntry as the only primary key column.
 */
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// Row class for the PDF types table; its properties hide same-named members of PDFTYPES with
    /// new, so code that holds the row through this type gets these ValueColumn wrappers.
    /// </summary>
    [Table("@QUALARO_PDFTYPES", "QUALARO.DMS PdfTypes", true, true, false, false, true, Table.ModificationPermission.Full)]
    public class PDFTYPESRow : PDFTYPES, IDocument
    {
        /// <summary>
        /// One backing field per mapped column. Each is given its column binding in the constructor
        /// and is then read or replaced only through the base helpers (SetColumn, UpdateColumn,
        /// UpdateColumnFromValues, AddColumnToDictionary), all of which take it by ref.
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
        private ValueColumn<string> _type;
        private ValueColumn<DateTime> _s_UpdateDate;
        private ValueColumn<short> _s_UpdateTime;
        private ValueColumn<int> _s_UserSign;

        /// <summary>
        /// Every setter goes through UpdateColumn rather than assigning the field, so the base
        /// class sees each change; the same pattern repeats for every column below.
        /// </summary>
        [Column("Canceled", false, true, OdbcType.NVarChar, 1, false, null, "Canceled", null, 6, false)]
        public new ValueColumn<string> S_Canceled { get { return this._s_Canceled; } set { this.UpdateColumn(ref this._s_Canceled, value); } }

        [Column("CreateDate", false, true, OdbcType.DateTime, 16, false, null, "CreateDate", null, 12, false)]
        public new ValueColumn<DateTime> S_CreateDate { get { return this._s_CreateDate; } set { this.UpdateColumn(ref this._s_CreateDate, value); } }

        [Column("CreateTime", false, true, OdbcType.SmallInt, 2, false, null, "CreateTime", null, 13, false)]
        public new ValueColumn<short> S_CreateTime { get { return this._s_CreateTime; } set { this.UpdateColumn(ref this._s_CreateTime, value); } }

        [Column("Creator", false, true, OdbcType.NVarChar, 8, false, null, "Creator", null, 18, false)]
        public new ValueColumn<string> S_Creator { get { return this._s_Creator; } set { this.UpdateColumn(ref this._s_Creator, value); } }

        [Column("DataSource", false, true, OdbcType.NVarChar, 1, false, null, "DataSource", null, 16, false)]
        public new ValueColumn<string> S_DataSource { get { return this._s_DataSource; } set { this.UpdateColumn(ref this._s_DataSource, value); } }

        /// <summary>
        /// DocEntry's attribute is the only one here whose first two flags are true, false instead
        /// of false, true, and it is the column the key methods below read and write.
        /// </summary>
        [Column("DocEntry", true, false, OdbcType.Int, 4, false, null, "DocEntry", null, 0, false)]
        public new ValueColumn<int> S_DocEntry { get { return this._s_DocEntry; } set { this.UpdateColumn(ref this._s_DocEntry, value); } }

        [Column("DocNum", false, true, OdbcType.Int, 4, false, null, "DocNum", null, 1, false)]
        public new ValueColumn<int> S_DocNum { get { return this._s_DocNum; } set { this.UpdateColumn(ref this._s_DocNum, value); } }

        [Column("Handwrtten", false, true, OdbcType.NVarChar, 1, false, null, "Handwrtten", null, 5, false)]
        public new ValueColumn<string> S_Handwrtten { get { return this._s_Handwrtten; } set { this.UpdateColumn(ref this._s_Handwrtten, value); } }

        [Column("Instance", false, true, OdbcType.SmallInt, 2, false, null, "Instance", null, 3, false)]
        public new ValueColumn<short> S_Instance { get { return this._s_Instance; } set { this.UpdateColumn(ref this._s_Instance, value); } }

        [Column("LogInst", false, true, OdbcType.Int, 4, false, null, "LogInst", null, 8, false)]
        public new ValueColumn<int> S_LogInst { get { return this._s_LogInst; } set { this.UpdateColumn(ref this._s_LogInst, value); } }

        [Column("Object", false, true, OdbcType.NVarChar, 20, false, null, "Object", null, 7, false)]
        public new ValueColumn<string> S_Object { get { return this._s_Object; } set { this.UpdateColumn(ref this._s_Object, value); } }

        [Column("Period", false, true, OdbcType.Int, 4, false, null, "Period", null, 2, false)]
        public new ValueColumn<int> S_Period { get { return this._s_Period; } set { this.UpdateColumn(ref this._s_Period, value); } }

        /// <summary>
        /// The size 1073741823 is 2^30 − 1, the largest length an NText value can have.
        /// </summary>
        [Column("Remark", false, true, OdbcType.NText, 1073741823, false, null, "Remark", null, 19, false)]
        public new ValueColumn<string> S_Remark { get { return this._s_Remark; } set { this.UpdateColumn(ref this._s_Remark, value); } }

        [Column("RequestStatus", false, true, OdbcType.NVarChar, 1, false, null, "RequestStatus", null, 17, false)]
        public new ValueColumn<string> S_RequestStatus { get { return this._s_RequestStatus; } set { this.UpdateColumn(ref this._s_RequestStatus, value); } }

        [Column("Series", false, true, OdbcType.Int, 4, false, null, "Series", null, 4, false)]
        public new ValueColumn<int> S_Series { get { return this._s_Series; } set { this.UpdateColumn(ref this._s_Series, value); } }

        [Column("Status", false, true, OdbcType.NVarChar, 1, false, null, "Status", null, 11, false)]
        public new ValueColumn<string> S_Status { get { return this._s_Status; } set { this.UpdateColumn(ref this._s_Status, value); } }

        [Column("Transfered", false, true, OdbcType.NVarChar, 1, false, null, "Transfered", null, 10, false)]
        public new ValueColumn<string> S_Transfered { get { return this._s_Transfered; } set { this.UpdateColumn(ref this._s_Transfered, value); } }

        /// <summary>
        /// Unlike the other columns, the property name (Type) differs from the database name
        /// (U_Type). The constructor and the value methods key it by nameof(Type), while the
        /// attribute carries U_Type and the extra "0;0;100" argument.
        /// </summary>
        [Column("U_Type", false, true, OdbcType.NVarChar, 100, false, null, "Type", "0;0;100", 20, false)]
        public new ValueColumn<string> Type { get { return this._type; } set { this.UpdateColumn(ref this._type, value); } }

        [Column("UpdateDate", false, true, OdbcType.DateTime, 16, false, null, "UpdateDate", null, 14, false)]
        public new ValueColumn<DateTime> S_UpdateDate { get { return this._s_UpdateDate; } set { this.UpdateColumn(ref this._s_UpdateDate, value); } }

        [Column("UpdateTime", false, true, OdbcType.SmallInt, 2, false, null, "UpdateTime", null, 15, false)]
        public new ValueColumn<short> S_UpdateTime { get { return this._s_UpdateTime; } set { this.UpdateColumn(ref this._s_UpdateTime, value); } }

        [Column("UserSign", false, true, OdbcType.Int, 4, false, null, "UserSign", null, 9, false)]
        public new ValueColumn<int> S_UserSign { get { return this._s_UserSign; } set { this.UpdateColumn(ref this._s_UserSign, value); } }

        /// <summary>
        /// Id is an alias for S_DocEntry: both the getter and the setter forward to it, so a write
        /// to Id still goes through UpdateColumn on _s_DocEntry.
        /// </summary>
        [OverloadColumn(nameof(S_DocEntry))]
        public ValueColumn<int> Id { get { return this.S_DocEntry; } set { this.S_DocEntry = value; } }

        /// <summary>
        /// Binds every backing field to its column description; GetPropertyColumns supplies entries
        /// keyed by property name.
        /// </summary>
        public PDFTYPESRow()
        {
            // The keys are taken with nameof, so renaming a property keeps this lookup in step
            // with it. A new column needs a line here, in UpdateColumnValues and in
            // GetColumnValues, or its field stays unbound or is skipped when values move.
            var dict = this.GetPropertyColumns();
            this.SetColumn(ref this._s_Canceled, dict[nameof(this.S_Canceled)]);
            this.SetColumn(ref this._s_CreateDate, dict[nameof(this.S_CreateDate)]);
            this.SetColumn(ref this._s_CreateTime, dict[nameof(this.S_CreateTime)]);
            this.SetColumn(ref this._s_Creator, dict[nameof(this.S_Creator)]);
            this.SetColumn(ref this._s_DataSource, dict[nameof(this.S_DataSource)]);
            this.SetColumn(ref this._s_DocEntry, dict[nameof(this.S_DocEntry)]);
            this.SetColumn(ref this._s_DocNum, dict[nameof(this.S_DocNum)]);
            this.SetColumn(ref this._s_Handwrtten, dict[nameof(this.S_Handwrtten)]);
            this.SetColumn(ref this._s_Instance, dict[nameof(this.S_Instance)]);
            this.SetColumn(ref this._s_LogInst, dict[nameof(this.S_LogInst)]);
            this.SetColumn(ref this._s_Object, dict[nameof(this.S_Object)]);
            this.SetColumn(ref this._s_Period, dict[nameof(this.S_Period)]);
            this.SetColumn(ref this._s_Remark, dict[nameof(this.S_Remark)]);
            this.SetColumn(ref this._s_RequestStatus, dict[nameof(this.S_RequestStatus)]);
            this.SetColumn(ref this._s_Series, dict[nameof(this.S_Series)]);
            this.SetColumn(ref this._s_Status, dict[nameof(this.S_Status)]);
            this.SetColumn(ref this._s_Transfered, dict[nameof(this.S_Transfered)]);
            this.SetColumn(ref this._type, dict[nameof(this.Type)]);
            this.SetColumn(ref this._s_UpdateDate, dict[nameof(this.S_UpdateDate)]);
            this.SetColumn(ref this._s_UpdateTime, dict[nameof(this.S_UpdateTime)]);
            this.SetColumn(ref this._s_UserSign, dict[nameof(this.S_UserSign)]);
        }

        /// <summary>
        /// Copies values from the dictionary into each field in turn; valuesAreDbValues is passed
        /// to every call unchanged, so it tells the helper whether the incoming values are in
        /// database form or in .NET form.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // The order of these calls matches the field list but not the numbers in the Column
            // attributes; each call works on one field alone, so order does not change the result.
            this.UpdateColumnFromValues(ref this._s_Canceled, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_CreateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_CreateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Creator, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_DataSource, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_DocEntry, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_DocNum, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Handwrtten, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Instance, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_LogInst, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Object, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Period, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Remark, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_RequestStatus, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Series, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Status, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_Transfered, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._type, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_UpdateDate, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_UpdateTime, values, valuesAreDbValues);
            this.UpdateColumnFromValues(ref this._s_UserSign, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a fresh dictionary from the current field values, one AddColumnToDictionary call
        /// per column, each storing the column together with its value. Each call receives the same
        /// valuesAreDbValues flag, so the caller picks whether the values come out in database
        /// form.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column column, object value)>();
            this.AddColumnToDictionary(ref this._s_Canceled, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_CreateDate, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_CreateTime, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Creator, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_DataSource, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_DocEntry, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_DocNum, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Handwrtten, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Instance, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_LogInst, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Object, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Period, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Remark, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_RequestStatus, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Series, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Status, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_Transfered, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._type, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_UpdateDate, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_UpdateTime, dict, valuesAreDbValues);
            this.AddColumnToDictionary(ref this._s_UserSign, dict, valuesAreDbValues);
            // A new dictionary is returned each time, so a caller may change it without touching
            // the row's fields.
            return dict;
        }

        /// <summary>
        /// Hides the base Clone and calls the generic clone with PDFTYPESRow as the type argument,
        /// so callers get the copy typed as this row class without a cast.
        /// </summary>
        public new PDFTYPESRow Clone() => TableDefinitionBase.Clone<PDFTYPESRow>(this);

        #region Keys

        /// <summary>
        /// Returns the database column name "DocEntry", not the property name S_DocEntry or the
        /// alias Id.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { "DocEntry" };
        }

        /// <summary>
        /// Turns the key value into its string form, so a row whose DocEntry holds 42 yields the
        /// one-item array "42". The array has the same length and order as GetPrimaryKeyColumns.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new[] { this._s_DocEntry.Value.ToString() };
        }

        /// <summary>
        /// Accepts exactly one key string. A null array fails, and so does any other count: ("1",
        /// "2") fails before the row is touched, while ("42") is written into DocEntry.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The key arrives as a string and is handed to UpdateColumn for the int column
                // with the third argument false. Whatever that call does with the text happens
                // inside it.
                this.UpdateColumn(ref this._s_DocEntry, keys[0], false);
            }
            catch (Exception ex)
            {
                // Any exception from UpdateColumn is caught and turned into a failed Result, so
                // callers get a Result rather than an exception even when the key cannot be
                // stored.
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// Fixed at 1, matching the single entry from GetPrimaryKeyColumns and GetPrimaryKeys and
        /// the single key SetPrimaryKeys accepts.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }

        #endregion
    }

    /// <summary>
    /// Name-only description of the pre-systems table: it has no fields or instance members of its
    /// own, so callers use its constants to refer to the table and its columns by name.
    /// </summary>
    public abstract class PRESYSTEMS : TableDefinitionBase
    {
        /// <summary>
        /// These constants use new, so they hide members of the same names that TableDefinitionBase
        /// provides for system columns; the name resolves to these values when read through
        /// PRESYSTEMS.
        /// </summary>
        public new const string TableName = "@QUALARO_PRESYSTEMS";
        public new const string S_Canceled = "Canceled";
        public new const string S_CreateDate = "CreateDate";
        public new const string S_CreateTime = "CreateTime";
        public new const string S_Creator = "Creator";
        public new const string S_DataSource = "DataSource";
        public new const string S_DocEntry = "DocEntry";
        public new const string S_DocNum = "DocNum";
        public new const string S_Handwrtten = "Handwrtten";
        public new const string S_Instance = "Instance";
        public new const string S_LogInst = "LogInst";
        public new const string S_Object = "Object";
        public new const string S_Period = "Period";
        public new const string S_Remark = "Remark";
        public new const string S_RequestStatus = "RequestStatus";
        public new const string S_Series = "Series";
        public new const string S_Status = "Status";
        public new const string S_Transfered = "Transfered";
        /// <summary>
        /// The four columns with the U_ prefix have no new and keep that prefix in their value,
        /// unlike the system columns above.
        /// </summary>
        public const string Active = "U_Active";
        public const string DBDescription = "U_DBDescription";
        public const string ErpIdentifier = "U_ErpIdentifier";
        public const string PreSystemName = "U_PreSystemName";
        public new const string S_UpdateDate = "UpdateDate";
        public new const string S_UpdateTime = "UpdateTime";
        public new const string S_UserSign = "UserSign";
        /// <summary>
        /// Id holds the same name as S_DocEntry, just as the Id property of the row class forwards
        /// to S_DocEntry.
        /// </summary>
        public const string Id = "DocEntry";
    }
}
