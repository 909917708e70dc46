/*
 * Maps the @QUALARO_USERSTAMPS table onto USERSTAMPSRow. The row has Code as its single key, a
 * unique Name, a FileName, and a FileData column of type NText. As in the other row classes, the
 * constructor binds the four backing fields to their column metadata. UpdateColumnValues and
 * GetColumnValues move all four fields in and out of dictionaries. Unlike USERACCARCHRow, Code and
 * Name are set independently here, and Name can also be reached through an alias property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Odbc;
using System.Runtime.CompilerServices;

using QUALARO.Globals.Utility;
using QUALARO.DBMS.Database;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class USERSTAMPS : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_USERSTAMPS";

        public const string S_Code = "Code";
        public const string S_Name = "Name";

        public const string FileData = "U_FileData";
        public const string FileName = "U_FileName";
        /// <summary>
        /// Name repeats the S_Name string, so both constants address the same column.
        /// </summary>
        public const string Name = "Name";
    }

    [Table(USERSTAMPS.TableName, "QUALARO.DMS User Stamps", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class USERSTAMPSRow : USERSTAMPS, INoObject
    {
        ValueColumn<string> _s_Code;
        [Column(USERSTAMPS.S_Code, true, false, OdbcType.NVarChar, 50, false, null, description: "Code", weight: 0)]
        public ValueColumn<string> S_Code { get => _s_Code; set => UpdateColumn(ref _s_Code, value); }

        ValueColumn<string> _s_Name;
        /// <summary>
        /// Name is marked unique, and nothing in this class derives it from Code, so callers set it
        /// themselves for each row.
        /// </summary>
        [Column(USERSTAMPS.S_Name, false, false, OdbcType.NVarChar, 100, false, null, description: "Name", weight: 1, unique: true)]
        public ValueColumn<string> S_Name { get => _s_Name; set => UpdateColumn(ref _s_Name, value); }

        ValueColumn<string> _fileData;
        /// <summary>
        /// FileData is NText with the 1073741823 size, much larger than the 100-character FileName
        /// beside it.
        /// </summary>
        [Column(USERSTAMPS.FileData, false, true, OdbcType.NText, 1073741823, false, null, description: "FileData", weight: 3)]
        public ValueColumn<string> FileData { get => _fileData; set => UpdateColumn(ref _fileData, value); }

        ValueColumn<string> _fileName;
        [Column(USERSTAMPS.FileName, false, true, OdbcType.NVarChar, 100, false, null, description: "FileName", weight: 2)]
        public ValueColumn<string> FileName { get => _fileName; set => UpdateColumn(ref _fileName, value); }

        /// <summary>
        /// Alias for S_Name with no backing field, so it is not bound in the constructor or listed
        /// in either dictionary method. Reads and writes go through the S_Name property.
        /// </summary>
        [OverloadColumn(nameof(S_Name))]
        public ValueColumn<string> Name { get => S_Name; set => S_Name = value; }

        public USERSTAMPSRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _s_Code, columns[nameof(S_Code)]);
            SetColumn(ref _s_Name, columns[nameof(S_Name)]);
            SetColumn(ref _fileData, columns[nameof(FileData)]);
            SetColumn(ref _fileName, columns[nameof(FileName)]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileData, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fileName, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, object)> retDict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _s_Code, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _s_Name, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileData, retDict, valuesAreDbValues);
            AddColumnToDictionary(ref _fileName, retDict, valuesAreDbValues);
            return retDict;
        }

        public USERSTAMPSRow Clone() => Clone<USERSTAMPSRow>(this);
        public override string[] GetPrimaryKeyColumns() => new string[] { USERSTAMPS.S_Code };
        public override string[] GetPrimaryKeys() => new string[] { _s_Code.Value };
        /// <summary>
        /// Accepts exactly one key, and a null array or any other count fails. Only Code is written
        /// and Name keeps its value, which is consistent with UsesCodeAsName returning false. An
        /// exception from the write is returned as a failed Result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length != 1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _s_Code, (object)keys[0], false);
            }
            catch (Exception x)
            {
                return x.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }
        public override int GetPrimaryKeyCount() => 1;
        public bool UsesCodeAsName() => false;
    }
}
