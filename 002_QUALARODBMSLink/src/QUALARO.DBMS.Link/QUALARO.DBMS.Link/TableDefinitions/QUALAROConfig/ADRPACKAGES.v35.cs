/*
 * Maps the @QUALARO_ADRPACKAGES table to a typed row object. The abstract base holds the database
 * column names as string constants and the Engines enum. The row class keeps one ValueColumn field
 * per column, and each field's Column attribute gives its ODBC type and size. The constructor
 * binds every field to its Column metadata, UpdateColumnValues fills the fields from a
 * name-to-value dictionary, and GetColumnValues builds such a dictionary back from the fields. The
 * primary key is the single Code column, read and written through the key methods at the end. The
 * same thirteen fields are listed in the constructor, UpdateColumnValues and GetColumnValues, and
 * a field left out of one list is not bound, loaded or collected by that step.
 */
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Collections.ObjectModel;
using System;
using static System.Environment;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// Column names as constants. The row class below declares properties with the same names, and
    /// these hide the constants, so code inside the row must write ADRPACKAGES.X to get the column
    /// name string.
    /// </summary>
    public abstract class ADRPACKAGES : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPACKAGES";

        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string QualaroSrchFld = "U_QualaroSrchFld";
        public const string Engine = "U_Engine";
        public const string FileData = "U_FileData";
        public const string FileName = "U_FileName";
        public const string IsPaymnt = "U_IsPaymnt";
        public const string IsPrice = "U_IsPrice";
        public const string RecType = "U_RecType";
        public const string SupBseObjs = "U_SupBseObjs";
        public const string SupTgtObjs = "U_SupTgtObjs";
        public const string TblHdrSrch = "U_TblHdrSrch";
        public const string Version = "U_Version";

        /// <summary>
        /// The enum's members number from 0 in declaration order (Iris 0, Sap 1, XSRV 2), which
        /// matches the ValidValue codes on the Int column U_Engine. Reordering the members would
        /// change which engine a stored number denotes.
        /// </summary>
        public enum Engines { Iris, Sap, XSRV }
    }

    [Table(TableName, "QUALARO.DMS Packages", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class ADRPACKAGESRow : ADRPACKAGES, INoObject
    {
        /// <summary>
        /// Every column follows this pattern: a private ValueColumn field behind a property whose
        /// setter goes through UpdateColumn, so an assignment passes through the base class instead
        /// of replacing the field directly.
        /// </summary>
        private ValueColumn<string> _s_Code;
        [QUALARO.DBMS.Link.Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                UpdateColumn(ref _s_Code, value);
            }
        }

        private ValueColumn<string> _s_Name;
        [QUALARO.DBMS.Link.Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set
            {
                UpdateColumn(ref _s_Name, value);
            }
        }

        /// <summary>
        /// Declared as bool over a one-character Char column that defaults to N, and marked YesNo.
        /// IsPaymnt and IsPrice sit on the same kind of column but keep the raw string.
        /// </summary>
        private ValueColumn<bool> _qualaroSrchFld;
        [QUALARO.DBMS.Link.Column("U_QualaroSrchFld", false, false, OdbcType.Char, 1, false, "N", "QualaroSrchFld", "0;0;1", 10)]
        [YesNo]
        public ValueColumn<bool> QualaroSrchFld
        {
            get => _qualaroSrchFld;
            set
            {
                UpdateColumn(ref _qualaroSrchFld, value);
            }
        }

        private ValueColumn<ADRPACKAGES.Engines> _engine;
        [QUALARO.DBMS.Link.Column("U_Engine", false, false, OdbcType.Int, 10, false, "0", "Recognition Engine", "0;0;10", 11)]
        [ValidValue("0", "Iris", Engines.Iris)]
        [ValidValue("1", "Sap", Engines.Sap)]
        public ValueColumn<ADRPACKAGES.Engines> Engine
        {
            get => _engine;
            set
            {
                UpdateColumn(ref _engine, value);
            }
        }

        private ValueColumn<string> _fileData;
        /// <summary>
        /// The length 1073741823 is 2^30 − 1, the largest length NText allows, so the full file
        /// contents fit in this text column.
        /// </summary>
        [QUALARO.DBMS.Link.Column("U_FileData", false, true, OdbcType.NText, 1073741823, false, null, "FileData", "1;0;0", 3)]
        public ValueColumn<string> FileData
        {
            get => _fileData;
            set
            {
                UpdateColumn(ref _fileData, value);
            }
        }

        private ValueColumn<string> _fileName;
        [QUALARO.DBMS.Link.Column("U_FileName", false, true, OdbcType.NVarChar, 100, false, null, "FileName", "0;0;100", 4)]
        public ValueColumn<string> FileName
        {
            get => _fileName;
            set
            {
                UpdateColumn(ref _fileName, value);
            }
        }

        private ValueColumn<string> _isPaymnt;
        /// <summary>
        /// Kept as a one-character string rather than a bool, so callers read and write the
        /// character themselves. The default here is N, while IsPrice defaults to Y.
        /// </summary>
        [QUALARO.DBMS.Link.Column("U_IsPaymnt", false, false, OdbcType.Char, 1, false, "N", "IsPaymnt", "0;0;1", 7)]
        public ValueColumn<string> IsPaymnt
        {
            get => _isPaymnt;
            set
            {
                UpdateColumn(ref _isPaymnt, value);
            }
        }

        private ValueColumn<string> _isPrice;
        [QUALARO.DBMS.Link.Column("U_IsPrice", false, false, OdbcType.Char, 1, false, "Y", "IsPrice", "0;0;1", 6)]
        public ValueColumn<string> IsPrice
        {
            get => _isPrice;
            set
            {
                UpdateColumn(ref _isPrice, value);
            }
        }

        private ValueColumn<string> _recType;
        [QUALARO.DBMS.Link.Column("U_RecType", false, true, OdbcType.NVarChar, 30, false, null, "RecType", "0;0;30", 2)]
        public ValueColumn<string> RecType
        {
            get => _recType;
            set
            {
                UpdateColumn(ref _recType, value);
            }
        }

        private ValueColumn<string> _supBseObjs;
        [QUALARO.DBMS.Link.Column("U_SupBseObjs", false, true, OdbcType.NVarChar, 254, false, null, "SupBseObjs", "0;0;254", 8)]
        public ValueColumn<string> SupBseObjs
        {
            get => _supBseObjs;
            set
            {
                UpdateColumn(ref _supBseObjs, value);
            }
        }

        private ValueColumn<string> _supTgtObjs;
        [QUALARO.DBMS.Link.Column("U_SupTgtObjs", false, true, OdbcType.NVarChar, 254, false, null, "SupTgtObjs", "0;0;254", 9)]
        public ValueColumn<string> SupTgtObjs
        {
            get => _supTgtObjs;
            set
            {
                UpdateColumn(ref _supTgtObjs, value);
            }
        }

        private ValueColumn<bool> _tblHdrSrch;
        [QUALARO.DBMS.Link.Column("U_TblHdrSrch", false, false, OdbcType.Char, 1, false, "N", "Do Tableheader Search", "0;0;1", 12)]
        [YesNo]
        public ValueColumn<bool> TblHdrSrch
        {
            get => _tblHdrSrch;
            set
            {
                UpdateColumn(ref _tblHdrSrch, value);
            }
        }

        private ValueColumn<string> _version;
        [QUALARO.DBMS.Link.Column("U_Version", false, true, OdbcType.NVarChar, 30, false, null, "Package Version", "0;0;30", 5)]
        public ValueColumn<string> Version
        {
            get => _version;
            set
            {
                UpdateColumn(ref _version, value);
            }
        }


        public ADRPACKAGESRow()
            : base()
        {
            // Metadata is looked up by property name through nameof, so the key is "S_Code" and
            // not the database name "Code". A property missing from the dictionary makes the
            // indexer throw KeyNotFoundException while the row is being constructed.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref this._s_Code, columns[nameof(S_Code)]);
            SetColumn(ref this._s_Name, columns[nameof(S_Name)]);
            SetColumn(ref this._qualaroSrchFld, columns[nameof(QualaroSrchFld)]);
            SetColumn(ref this._engine, columns[nameof(Engine)]);
            SetColumn(ref this._fileData, columns[nameof(FileData)]);
            SetColumn(ref this._fileName, columns[nameof(FileName)]);
            SetColumn(ref this._isPaymnt, columns[nameof(IsPaymnt)]);
            SetColumn(ref this._isPrice, columns[nameof(IsPrice)]);
            SetColumn(ref this._recType, columns[nameof(RecType)]);
            SetColumn(ref this._supBseObjs, columns[nameof(SupBseObjs)]);
            SetColumn(ref this._supTgtObjs, columns[nameof(SupTgtObjs)]);
            SetColumn(ref this._tblHdrSrch, columns[nameof(TblHdrSrch)]);
            SetColumn(ref this._version, columns[nameof(Version)]);
        }

        /// <summary>
        /// Applies the incoming dictionary to each field in turn. The valuesAreDbValues flag is
        /// passed unchanged to every call, and this method does no conversion of its own.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref this._s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._qualaroSrchFld, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._engine, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._fileData, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._fileName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._isPaymnt, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._isPrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._recType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._supBseObjs, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._supTgtObjs, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._tblHdrSrch, values, valuesAreDbValues);
            UpdateColumnFromValues(ref this._version, values, valuesAreDbValues);
        }

        /// <summary>
        /// Creates a new dictionary on each call and adds one entry per field, in the same order as
        /// the constructor. The caller receives a dictionary that is separate from the row's own
        /// fields.
        /// </summary>
        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref this._s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._qualaroSrchFld, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._engine, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._fileData, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._fileName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._isPaymnt, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._isPrice, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._recType, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._supBseObjs, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._supTgtObjs, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._tblHdrSrch, dict, valuesAreDbValues);
            AddColumnToDictionary(ref this._version, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// The new modifier hides the base Clone so that callers get an ADRPACKAGESRow back without
        /// a cast.
        /// </summary>
        new public ADRPACKAGESRow Clone() => Clone<ADRPACKAGESRow>(this);


        #region TableDefinition implementation
        /// <summary>
        /// ADRPACKAGES.S_Code is qualified because a bare S_Code here means the ValueColumn
        /// property. The qualified name yields the string "Code".
        /// </summary>
        public override string[] GetPrimaryKeyColumns() => new[] { ADRPACKAGES.S_Code };

        /// <summary>
        /// Has the same one-element shape as GetPrimaryKeyColumns, so index 0 of each array pairs
        /// the column name with its value.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { this._s_Code.Value };

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Exactly one key is accepted. A null array, an empty array, or a call like
            // SetPrimaryKeys("A", "B") returns a failure before the row is touched.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            // Any exception from the update becomes a failed Result instead of propagating, so
            // callers only need to check the return value.
            try
            {
                UpdateColumn(ref _s_Code, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        /// <summary>
        /// This count must stay in step with the one-element arrays above and with the length check
        /// in SetPrimaryKeys.
        /// </summary>
        public override int GetPrimaryKeyCount() => 1;

        public bool UsesCodeAsName() => false;
        #endregion
    }
}
