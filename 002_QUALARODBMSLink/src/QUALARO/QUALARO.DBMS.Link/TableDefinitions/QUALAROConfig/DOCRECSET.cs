using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class DOCRECSET : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_DOCRECSET";

        public const string S_Code = "Code";

        public const string S_Name = "Name";

        public const string LicSerUrl = "U_LicSerUrl";

        public const string MaDaExDaTi = "U_MaDaExDaTi";

        public const string MaDaExRedHou = "U_MaDaExRedHou";

        public const string Path = "U_Path";

    }

    /// <summary>
    /// Row for SQL table: @QUALARO_DOCRECSET
    /// </summary>
    [Table("@QUALARO_DOCRECSET", "QUALARO.DMS Auto.Doc.Recog.Set.", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class DOCRECSETRow : DOCRECSET, INoObject
    {
        /// <summary>
        /// Each field must be bound in the constructor and listed in UpdateColumnValues and
        /// GetColumnValues, or it is not loaded or returned.
        /// </summary>
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<string> _licSerUrl;
        private ValueColumn<DateTime> _maDaExDaTi;
        private ValueColumn<short> _maDaExRedHou;
        private ValueColumn<string> _path;

        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Name is always given the Code value here. This is the only way to change Name,
                // because the Name setter throws.
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set
            {
                // Rejects direct assignment so that Name cannot move away from Code.
                throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
            }
        }

        [Column("U_LicSerUrl", false, true, OdbcType.NVarChar, 254, false, null, "LicSerUrl", "0;0;254", 2, false)]
        public ValueColumn<string> LicSerUrl
        {
            get => _licSerUrl;
            set
            {
                UpdateColumn(ref _licSerUrl, value);
            }
        }

        [Column("U_MaDaExDaTi", false, true, OdbcType.DateTime, 16, false, null, "MaDaExDaTi", "3;0;8", 4, false)]
        public ValueColumn<DateTime> MaDaExDaTi
        {
            get => _maDaExDaTi;
            set
            {
                UpdateColumn(ref _maDaExDaTi, value);
            }
        }

        [Column("U_MaDaExRedHou", false, true, OdbcType.SmallInt, 2, false, null, "MaDaExRedHou", "2;0;3", 5, false)]
        public ValueColumn<short> MaDaExRedHou
        {
            get => _maDaExRedHou;
            set
            {
                UpdateColumn(ref _maDaExRedHou, value);
            }
        }

        [Column("U_Path", false, true, OdbcType.NVarChar, 254, false, null, "Path", "0;0;254", 3, false)]
        public ValueColumn<string> Path
        {
            get => _path;
            set
            {
                UpdateColumn(ref _path, value);
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public DOCRECSETRow()
        {
            // The columns are looked up by property name. A missing name throws
            // KeyNotFoundException when the row is built.
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _licSerUrl, columns[nameof(LicSerUrl)]);
            SetColumn(ref _maDaExDaTi, columns[nameof(MaDaExDaTi)]);
            SetColumn(ref _maDaExRedHou, columns[nameof(MaDaExRedHou)]);
            SetColumn(ref _path, columns[nameof(Path)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _licSerUrl, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maDaExDaTi, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _maDaExRedHou, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _path, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _licSerUrl, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _maDaExDaTi, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _maDaExRedHou, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _path, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Creates a shallow copy of the row and returns it
        /// </summary>
        /// <returns>
        /// A shallow copy of the row.
        /// </returns>
        public DOCRECSETRow Clone()
        {
            return TableDefinitionBase.Clone<DOCRECSETRow>(this);
        }

        /// <summary>
        /// Get the names of all the primary key columns of the table
        /// </summary>
        /// <returns>
        /// Names of the primary key columns in no particular order
        /// </returns>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] {
                DOCRECSET.S_Code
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
            // Exactly one key is required. A null array or any other count gives a failed Result
            // instead of an exception.
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try
            {
                // Code and Name both receive the key. If the Name update throws, Code is already
                // changed, and the exception is returned as a failed Result.
                UpdateColumn(ref _s_Code, keys[0], false);
                UpdateColumn(ref _s_Name, keys[0], false);

            }
            catch (Exception e)
            {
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
            // Must match the one-element arrays from GetPrimaryKeyColumns and GetPrimaryKeys.
            return 1;
        }

        /// <summary>
        /// This name indicates if the udo contains an automatic properties
        /// related to name and it should be the same as code even if it can
        /// not be set.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return true;
        }

    }

}
