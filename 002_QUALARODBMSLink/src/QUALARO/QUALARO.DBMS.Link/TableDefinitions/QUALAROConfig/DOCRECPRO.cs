/*
 * Maps one row of the table @QUALARO_DOCRECPRO onto typed column holders, with an abstract class
 * that holds the database column names as constants and a row class that holds one ValueColumn per
 * column. The constructor binds each field to the Column metadata taken from the property
 * attributes. The two internal overrides fill the fields from a name-keyed dictionary and dump
 * them back into one, so the base class can move values between the row and the database. Code is
 * the single primary key, and Name is kept identical to it: setting Code or the keys writes both
 * columns, while setting Name directly throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// Constants hold the real database column names, so queries can refer to columns without a row
    /// instance; user columns carry the U_ prefix, while Code and Name do not.
    /// </summary>
    public abstract class DOCRECPRO : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_DOCRECPRO";

        /// <summary>
        /// The S_ constants share their names with the row's S_Code and S_Name properties, so
        /// inside the row class an unqualified S_Code means the property; GetPrimaryKeyColumns
        /// therefore qualifies it as DOCRECPRO.S_Code.
        /// </summary>
        public const string S_Code = "Code";

        public const string S_Name = "Name";

        public const string ApRecSetCode = "U_ApRecSetCode";

        public const string ArchiveId = "U_ArchiveId";

        public const string CreationTime = "U_CreationTime";

        public const string ErrorCode = "U_ErrorCode";

        public const string FileId = "U_FileId";

        public const string ModiResultXml = "U_ModiResultXml";

        public const string Msg = "U_Msg";

        public const string ParamClientOutXml = "U_ParamClientOutXml";

        public const string ResultXml = "U_ResultXml";

        public const string SapJobId = "U_SapJobId";

        public const string SapJobState = "U_SapJobState";

        public const string Status = "U_Status";

        public const string UpdateTime = "U_UpdateTime";

    }

    /// <summary>
    /// Row for SQL table: @QUALARO_DOCRECPRO
    /// </summary>
    [Table("@QUALARO_DOCRECPRO", "QUALARO.DMS Auto.Doc.Rec.Pro.Inf.", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class DOCRECPRORow : DOCRECPRO, INoObject
    {
        /// <summary>
        /// Each field's generic type follows its column's OdbcType: NVarChar and NText become
        /// string, SmallInt becomes short, Int becomes int, and DateTime stays DateTime.
        /// </summary>
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<short> _apRecSetCode;
        private ValueColumn<int> _archiveId;
        private ValueColumn<DateTime> _creationTime;
        private ValueColumn<string> _errorCode;
        private ValueColumn<int> _fileId;
        private ValueColumn<string> _modiResultXml;
        private ValueColumn<string> _msg;
        private ValueColumn<string> _paramClientOutXml;
        private ValueColumn<string> _resultXml;
        private ValueColumn<string> _sapJobId;
        private ValueColumn<string> _sapJobState;
        private ValueColumn<short> _status;
        private ValueColumn<DateTime> _updateTime;

        /// <summary>
        /// The first attribute argument is true only on this column, matching GetPrimaryKeyColumns,
        /// which returns Code as the table's only key.
        /// </summary>
        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Code and Name are written from the same value, in this order, so the pair stays
                // equal whenever Code is assigned through this property.
                UpdateColumn(ref _s_Code, value);
                // Because the S_Name setter always throws, the only ways to change Name are here,
                // in SetPrimaryKeys, or in UpdateColumnValues, which writes the backing field
                // directly.
                UpdateColumn(ref _s_Name, value);
            }
        }

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set
            {
                // Any assignment to S_Name fails, even one that passes the value Code already
                // holds; callers must assign S_Code instead.
                throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            }
        }

        /// <summary>
        /// The attribute's property name must match the constructor's nameof lookup, because the
        /// Column metadata is fetched by property name.
        /// </summary>
        [Column("U_ApRecSetCode", false, true, OdbcType.SmallInt, 2, false, null, "ApRecSetCode", "2;0;3", 10, false)]
        public ValueColumn<short> ApRecSetCode
        {
            get => _apRecSetCode;
            set
            {
                UpdateColumn(ref _apRecSetCode, value);
            }
        }

        [Column("U_ArchiveId", false, true, OdbcType.Int, 4, false, null, "ArchiveId", "2;0;11", 2, false)]
        public ValueColumn<int> ArchiveId
        {
            get => _archiveId;
            set
            {
                UpdateColumn(ref _archiveId, value);
            }
        }

        [Column("U_CreationTime", false, true, OdbcType.DateTime, 16, false, null, "CreationTime", "3;0;8", 3, false)]
        public ValueColumn<DateTime> CreationTime
        {
            get => _creationTime;
            set
            {
                UpdateColumn(ref _creationTime, value);
            }
        }

        [Column("U_ErrorCode", false, true, OdbcType.NVarChar, 50, false, null, "Error code", "0;0;50", 13, false)]
        public ValueColumn<string> ErrorCode
        {
            get => _errorCode;
            set
            {
                UpdateColumn(ref _errorCode, value);
            }
        }

        [Column("U_FileId", false, true, OdbcType.Int, 4, false, null, "FileId", "2;0;11", 11, false)]
        public ValueColumn<int> FileId
        {
            get => _fileId;
            set
            {
                UpdateColumn(ref _fileId, value);
            }
        }

        [Column("U_ModiResultXml", false, true, OdbcType.NText, 1073741823, false, null, "ModiResultXml", "1;0;0", 9, false)]
        public ValueColumn<string> ModiResultXml
        {
            get => _modiResultXml;
            set
            {
                UpdateColumn(ref _modiResultXml, value);
            }
        }

        [Column("U_Msg", false, true, OdbcType.NText, 1073741823, false, null, "Msg", "1;0;0", 6, false)]
        public ValueColumn<string> Msg
        {
            get => _msg;
            set
            {
                UpdateColumn(ref _msg, value);
            }
        }

        [Column("U_ParamClientOutXml", false, true, OdbcType.NText, 1073741823, false, null, "ParamClientOutXml", "1;0;0", 8, false)]
        public ValueColumn<string> ParamClientOutXml
        {
            get => _paramClientOutXml;
            set
            {
                UpdateColumn(ref _paramClientOutXml, value);
            }
        }

        [Column("U_ResultXml", false, true, OdbcType.NText, 1073741823, false, null, "ResultXml", "1;0;0", 7, false)]
        public ValueColumn<string> ResultXml
        {
            get => _resultXml;
            set
            {
                UpdateColumn(ref _resultXml, value);
            }
        }

        [Column("U_SapJobId", false, true, OdbcType.NVarChar, 254, false, null, "Sap Adc Job Id", "0;0;254", 14, false)]
        public ValueColumn<string> SapJobId
        {
            get => _sapJobId;
            set
            {
                UpdateColumn(ref _sapJobId, value);
            }
        }

        [Column("U_SapJobState", false, true, OdbcType.NVarChar, 100, false, null, "Sap Adc Job State", "0;0;254", 15, false)]
        public ValueColumn<string> SapJobState
        {
            get => _sapJobState;
            set
            {
                UpdateColumn(ref _sapJobState, value);
            }
        }

        [Column("U_Status", false, true, OdbcType.SmallInt, 2, false, null, "Status", "2;0;2", 5, false)]
        public ValueColumn<short> Status
        {
            get => _status;
            set
            {
                UpdateColumn(ref _status, value);
            }
        }

        [Column("U_UpdateTime", false, true, OdbcType.DateTime, 16, false, null, "UpdateTime", "3;0;8", 4, false)]
        public ValueColumn<DateTime> UpdateTime
        {
            get => _updateTime;
            set
            {
                UpdateColumn(ref _updateTime, value);
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public DOCRECPRORow()
        {
            // GetPropertyColumns supplies the metadata keyed by property name; each lookup below
            // throws KeyNotFoundException if a property is renamed without its Column attribute
            // being present.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            // Every field must be bound here before the row is used; a new column needs a field, a
            // property, a line here, and a line in both UpdateColumnValues and GetColumnValues.
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _apRecSetCode, columns[nameof(ApRecSetCode)]);
            SetColumn(ref _archiveId, columns[nameof(ArchiveId)]);
            SetColumn(ref _creationTime, columns[nameof(CreationTime)]);
            SetColumn(ref _errorCode, columns[nameof(ErrorCode)]);
            SetColumn(ref _fileId, columns[nameof(FileId)]);
            SetColumn(ref _modiResultXml, columns[nameof(ModiResultXml)]);
            SetColumn(ref _msg, columns[nameof(Msg)]);
            SetColumn(ref _paramClientOutXml, columns[nameof(ParamClientOutXml)]);
            SetColumn(ref _resultXml, columns[nameof(ResultXml)]);
            SetColumn(ref _sapJobId, columns[nameof(SapJobId)]);
            SetColumn(ref _sapJobState, columns[nameof(SapJobState)]);
            SetColumn(ref _status, columns[nameof(Status)]);
            SetColumn(ref _updateTime, columns[nameof(UpdateTime)]);
        }

        /// <summary>
        /// Loads field values from a dictionary, either raw database values or plain .NET values
        /// depending on valuesAreDbValues, and passes each field by ref so the base helper can
        /// replace the holder.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            // Name is filled from the dictionary on its own rather than copied from Code, so after
            // a load the two match only if the source data has them equal.
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _apRecSetCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _archiveId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _creationTime, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _errorCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _modiResultXml, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _msg, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _paramClientOutXml, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _resultXml, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapJobId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapJobState, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _status, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _updateTime, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a dictionary of each column's metadata and value, in the same field order as
        /// UpdateColumnValues, so the base class can write the row or compare it.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            // A new dictionary is built on every call, so callers can change the result without
            // affecting the row.
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _apRecSetCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _archiveId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _creationTime, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _errorCode, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _modiResultXml, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _msg, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _paramClientOutXml, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _resultXml, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _sapJobId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _sapJobState, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _status, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _updateTime, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Creates a shallow copy of the row and returns it
        /// </summary>
        /// <returns>
        /// A shallow copy of the row.
        /// </returns>
        public DOCRECPRORow Clone()
        {
            // The generic base helper builds the copy and is typed to this row class, so the
            // caller gets a DOCRECPRORow back with no cast.
            return TableDefinitionBase.Clone<DOCRECPRORow>(this);
        }

        /// <summary>
        /// Get the names of all the primary key columns of the table
        /// </summary>
        /// <returns>
        /// Names of the primary key columns in no particular order
        /// </returns>
        public override string[] GetPrimaryKeyColumns()
        {
            // Has exactly one entry, which matches GetPrimaryKeyCount and the single-key check in
            // SetPrimaryKeys.
            return new string[] {
                DOCRECPRO.S_Code
            };
        }
        /// <summary>
        /// Get values of the primary key columns
        /// </summary>
        /// <returns>
        /// Values of the primary key columns in no particular order
        /// </returns>
        public override string[] GetPrimaryKeys()
        {
            // Returns the current Code value; Name is not included even though it mirrors Code.
            return new string[]
            {
                _s_Code.Value
            };
        }

        /// <summary>
        /// Set values of the primary key columns
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted: null, an empty array, or two keys all give a failed
            // Result rather than an exception.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            // Exceptions from the column updates are turned into a Result, so callers check the
            // return value instead of catching.
            try
            {
                // Code is written first; if the Name update below throws, Code keeps its new value
                // and the method reports failure.
                UpdateColumn(ref _s_Code, keys[0], false);
                // Writing Name to the same key keeps the Code and Name equality that the S_Code
                // setter also keeps.
                UpdateColumn(ref _s_Name, keys[0], false);

            }
            catch (Exception e)
            {
                // The original exception is wrapped with this message, so the cause travels back
                // inside the failed Result.
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// Get number of the primary key columns
        /// </summary>
        /// <returns>
        /// Number of the primary key columns
        /// </returns>
        public override int GetPrimaryKeyCount()
        {
            // Hard-coded to match the one entry returned by GetPrimaryKeyColumns and
            // GetPrimaryKeys; all three must change together if the key changes.
            return 1;
        }

        /// <summary>
        /// This name indicates if the udo contains an automatic properties
        /// related to name and it should be the same as code even if it can
        /// not be set.
        /// </summary>
        public bool UsesCodeAsName()
        {
            // Returns true because this row keeps Name equal to Code, through the S_Code setter,
            // the throwing S_Name setter and SetPrimaryKeys.
            return true;
        }

    }

}
