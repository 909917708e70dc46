using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class DOCRECLAN : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_DOCRECLAN";

        public const string S_Code = "Code";

        public const string S_Name = "Name";

        public const string Active = "U_Active";

    }

    /// <summary>
    /// Row for SQL table: @QUALARO_DOCRECLAN
    /// </summary>
    [Table("@QUALARO_DOCRECLAN", "QUALARO.DMS Recognition Languages", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class DOCRECLANRow : DOCRECLAN, INoObject
    {
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<bool> _active;

        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                UpdateColumn(ref _s_Code, value);
            }
        }

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            set
            {
                UpdateColumn(ref _s_Name, value);
            }
        }

        [Column("U_Active", false, false, OdbcType.Char, 1, false, "N", "Active", "0;0;1", 2, false), YesNo]
        public ValueColumn<bool> Active
        {
            get => _active;
            set
            {
                UpdateColumn(ref _active, value);
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public DOCRECLANRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _active, columns[nameof(Active)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _active, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _active, dict, valuesAreDbValues);
            return dict;
        }

        /// <summary>
        /// Creates a shallow copy of the row and returns it
        /// </summary>
        /// <returns>
        /// A shallow copy of the row.
        /// </returns>
        public DOCRECLANRow Clone()
        {
            return TableDefinitionBase.Clone<DOCRECLANRow>(this);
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
                DOCRECLAN.S_Code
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
            if (keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }

            try
            {
                UpdateColumn(ref _s_Code, keys[0], false);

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
            return 1;
        }

        /// <summary>
        /// This name indicates if the udo contains an automatic properties
        /// related to name and it should be the same as code even if it can
        /// not be set.
        /// </summary>
        public bool UsesCodeAsName()
        {
            return false;
        }

    }

}
