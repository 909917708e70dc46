/*
 * Represents one row of the @QUALARO_DBCONNECTIONS table, holding a code and two connection
 * strings, one for the QUALARO database and one for the SAP database, each in a ValueColumn
 * wrapper. The constructor binds the wrappers to column metadata, UpdateColumnValues fills them
 * from a dictionary, and GetColumnValues reads them back out. The Code setter and SetPrimaryKeys
 * both copy the code into Name, and the Name setter refuses any value.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;
using System.Data;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Link;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROStartup
{
    [Table("@QUALARO_DBCONNECTIONS", "QUALARO.DMS DB connections", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class DBCONNECTIONSRow : DBCONNECTIONS, INoObject
    {
        private ValueColumn<string> _s_Code;
        private ValueColumn<string> _s_Name;
        private ValueColumn<string> _qualaroDbConStr;
        private ValueColumn<string> _sapDbConStr;

        [Column("Code", true, false, OdbcType.NVarChar, 50, false, null, "Code")]
        public ValueColumn<string> S_Code
        {
            get => _s_Code;
            set
            {
                // Writes the code into Name as well, which keeps the two columns equal, as
                // UsesCodeAsName reports.
                UpdateColumn(ref _s_Code, value);
                UpdateColumn(ref _s_Name, value);
            }
        }

        [Column("Name", false, false, OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
        public ValueColumn<string> S_Name
        {
            get => _s_Name;
            // Any assignment throws InvalidOperationException. Name changes only through S_Code,
            // SetPrimaryKeys or UpdateColumnValues.
            set => throw new InvalidOperationException("Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }

        [Column("U_QualaroDbConStr", false, true, OdbcType.NText, 1073741823, false, null, "QUALARO DB Connection String", "1;0;0", 3)]
        public ValueColumn<string> QualaroDbConStr
        {
            get => _qualaroDbConStr;
            set => UpdateColumn(ref _qualaroDbConStr, value);
        }

        [Column("U_SapDbConStr", false, true, OdbcType.NText, 1073741823, false, null, "SAP DB Connection String", "1;0;0", 2)]
        public ValueColumn<string> SapDbConStr
        {
            get => _sapDbConStr;
            set => UpdateColumn(ref _sapDbConStr, value);
        }

        public DBCONNECTIONSRow()
        {
            // Keys are property names, such as "S_Code" rather than the column name "Code", so
            // renaming a property means changing its key string here too.
            var _columns = GetPropertyColumns();
            SetColumn(ref _s_Code, _columns["S_Code"]);
            SetColumn(ref _s_Name, _columns["S_Name"]);
            SetColumn(ref _qualaroDbConStr, _columns["QualaroDbConStr"]);
            SetColumn(ref _sapDbConStr, _columns["SapDbConStr"]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaroDbConStr, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _sapDbConStr, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var result = new Dictionary<string, (Column, object)>();
            // Each call builds a new dictionary from the four wrappers, and a column not added
            // here is absent from the result.
            AddColumnToDictionary(ref _s_Code, result, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, result, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaroDbConStr, result, valuesAreDbValues);
            AddColumnToDictionary(ref _sapDbConStr, result, valuesAreDbValues);
            return result;
        }

        public new DBCONNECTIONSRow Clone() => Clone<DBCONNECTIONSRow>(this);

        public override string[] GetPrimaryKeyColumns()
        {
            return new[] { DBCONNECTIONS.S_Code };
        }
        
        public override string[] GetPrimaryKeys()
        {
            return new[] { _s_Code.Value };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // A null array, or any count other than one, returns a failed Result before any column
            // is touched. For example, passing {"A", "B"} fails here.
            if (keys is null || keys.Length != 1) return Result.Fail($"Invalid set of keys");
            try
            {
                // The single key goes to both Code and Name, which keeps the Code-equals-Name rule
                // without going through the throwing Name setter. An exception from either update
                // becomes a failed Result.
                UpdateColumn(ref _s_Code, (object)keys[0], false);
                UpdateColumn(ref _s_Name, (object)keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;

        }

        public override int GetPrimaryKeyCount() => 1;
        /// <summary>
        /// Returns true, which matches the Code setter and SetPrimaryKeys, since both copy Code
        /// into Name.
        /// </summary>
        public bool UsesCodeAsName() => true;
    }
}
