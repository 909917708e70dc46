/*
 * Holds one row of the @QUALARO_PRTDOCTRANSFER user table as typed column holders, keyed by Code
 * alone. The constructor binds each private ValueColumn field to its column description from
 * GetPropertyColumns. After that, the property setters, UpdateColumnValues and GetColumnValues all
 * read and write those same fields. Name is kept equal to Code: the Code setter and SetPrimaryKeys
 * write both fields, while the Name setter throws. The primary-key members describe a single key,
 * Code, so their arrays and counts must stay in step.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// QUALARO.DMS Print Doc. Transfer, a common/simple (no XMPL) user table<para />
    /// Read/write @QUALARO_PRTDOCTRANSFER table
    /// </summary>
    [TableAttribute("@QUALARO_PRTDOCTRANSFER", "QUALARO.DMS Print Doc. Transfer", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class PRTDOCTRANSFERRow : PRTDOCTRANSFER, INoObject
    {
      /// <summary>
      /// These fields stay unbound until the constructor's SetColumn calls; every member below
      /// passes them by ref to the base helpers.
      /// </summary>
      private ValueColumn<string> _s_Code;
      private ValueColumn<string> _s_Name;
      private ValueColumn<System.DateTime> _date;
      private ValueColumn<string> _docSettingsCode;
      private ValueColumn<string> _log;
      private ValueColumn<string> _primaryKey1;
      private ValueColumn<string> _primaryKey2;
      private ValueColumn<string> _printer;
      private ValueColumn<short> _printStatus;
      private ValueColumn<short> _time;

      [ColumnAttribute("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
      public new ValueColumn<string> S_Code
      {
        get
        {
          return _s_Code;
        }
        set
        {
          // Writing the same value into Name here is what keeps Name identical to Code, because
          // Name has no working setter of its own.
          UpdateColumn(ref _s_Code, value);
          UpdateColumn(ref _s_Name, value);
        }
      }
      
      [ColumnAttribute("Name", false, false, System.Data.Odbc.OdbcType.NVarChar, 100, false, null, "Name", null, 1, true)]
      public new ValueColumn<string> S_Name
      {
        get
        {
          return _s_Name;
        }
        set
        {
          // Name changes only through S_Code or SetPrimaryKeys, so any direct assignment is
          // rejected.
          throw new System.InvalidOperationException($"Cannot set explicit value for column \"Name\", it must be identical to \"Code\"");
        }
      }
      
      [ColumnAttribute("U_Date", false, true, System.Data.Odbc.OdbcType.DateTime, 16, false, null, "Date", "3;0;8", 3, false)]
      public new ValueColumn<System.DateTime> Date
      {
        get
        {
          return _date;
        }
        set
        {
          UpdateColumn(ref _date, value);
        }
      }
      
      [ColumnAttribute("U_DocSettingsCode", false, true, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "DocSettingsCode", "0;0;50", 2, false)]
      public new ValueColumn<string> DocSettingsCode
      {
        get
        {
          return _docSettingsCode;
        }
        set
        {
          UpdateColumn(ref _docSettingsCode, value);
        }
      }
      
      [ColumnAttribute("U_Log", false, true, System.Data.Odbc.OdbcType.NText, 1073741823, false, null, "Log", "1;0;0", 8, false)]
      public new ValueColumn<string> Log
      {
        get
        {
          return _log;
        }
        set
        {
          UpdateColumn(ref _log, value);
        }
      }
      
      [ColumnAttribute("U_PrimaryKey1", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "PrimaryKey1", "0;0;254", 5, false)]
      public new ValueColumn<string> PrimaryKey1
      {
        get
        {
          return _primaryKey1;
        }
        set
        {
          UpdateColumn(ref _primaryKey1, value);
        }
      }
      
      [ColumnAttribute("U_PrimaryKey2", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "PrimaryKey2", "0;0;254", 6, false)]
      public new ValueColumn<string> PrimaryKey2
      {
        get
        {
          return _primaryKey2;
        }
        set
        {
          UpdateColumn(ref _primaryKey2, value);
        }
      }
      
      [ColumnAttribute("U_Printer", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "Printer", "0;0;254", 7, false)]
      public new ValueColumn<string> Printer
      {
        get
        {
          return _printer;
        }
        set
        {
          UpdateColumn(ref _printer, value);
        }
      }
      
      [ColumnAttribute("U_PrintStatus", false, false, System.Data.Odbc.OdbcType.SmallInt, 2, false, "0", "PrintStatus", "2;0;3", 9, false)]
      public new ValueColumn<short> PrintStatus
      {
        get
        {
          return _printStatus;
        }
        set
        {
          UpdateColumn(ref _printStatus, value);
        }
      }
      
      [ColumnAttribute("U_Time", false, true, System.Data.Odbc.OdbcType.SmallInt, 2, false, null, "Time", "3;84;6", 4, false)]
      public new ValueColumn<short> Time
      {
        get
        {
          return _time;
        }
        set
        {
          UpdateColumn(ref _time, value);
        }
      }

      public PRTDOCTRANSFERRow() : base()
      {
        // The lookup strings must match the property names exactly, since props is indexed by
        // property name ("S_Code", "Date", and so on), not by database column name.
        var props = GetPropertyColumns();
        SetColumn(ref _s_Code, props["S_Code"]);
        SetColumn(ref _s_Name, props["S_Name"]);
        SetColumn(ref _date, props["Date"]);
        SetColumn(ref _docSettingsCode, props["DocSettingsCode"]);
        SetColumn(ref _log, props["Log"]);
        SetColumn(ref _primaryKey1, props["PrimaryKey1"]);
        SetColumn(ref _primaryKey2, props["PrimaryKey2"]);
        SetColumn(ref _printer, props["Printer"]);
        SetColumn(ref _printStatus, props["PrintStatus"]);
        SetColumn(ref _time, props["Time"]);
      }

      /// <summary>
      /// Loads all ten columns from one dictionary and passes valuesAreDbValues through unchanged
      /// to each call. Name is read from the dictionary on its own here, not copied from Code as
      /// the setter path does.
      /// </summary>
      internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
      {
        UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _date, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _docSettingsCode, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _log, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _primaryKey1, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _primaryKey2, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _printer, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _printStatus, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _time, values, valuesAreDbValues);
      }
      
      internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
      {
        // A new dictionary is built on each call, so changes to the returned dictionary do not
        // reach the row's fields.
        var columnValues = new Dictionary<string, (Column column, object value)>();
        AddColumnToDictionary(ref _s_Code, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _s_Name, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _date, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _docSettingsCode, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _log, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _primaryKey1, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _primaryKey2, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _printer, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _printStatus, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _time, columnValues, valuesAreDbValues);
        return columnValues;
      }

      /// <summary>
      /// Clone the row
      /// </summary>
      public PRTDOCTRANSFERRow Clone()
      {
        // Delegates to the base generic Clone, typed to this row class so callers get a
        // PRTDOCTRANSFERRow back.
        return Clone<PRTDOCTRANSFERRow>(this);
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeyColumns()
      {
        // Returns the key column name, not its value. GetPrimaryKeys returns the matching value at
        // the same index.
        return new[]
        {
          PRTDOCTRANSFER.S_Code
        };
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeys()
      {
        // The single entry lines up with GetPrimaryKeyColumns and with the count of 1 returned by
        // GetPrimaryKeyCount.
        return new[]
        {
          _s_Code.Value
        };
      }

      /// <inheritdoc />
      public override Result SetPrimaryKeys(params string[] keys)
      {
        // Exactly one key is accepted. A null array, an empty array or, for example, two keys
        // returns a failed Result before the row is touched.
        if (keys == null || keys.Length != 1)
        {
          return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
        }
        try
        {
          // Code and Name get the same key, mirroring the S_Code setter. If the Name write throws
          // after the Code write has succeeded, the Code change stays in place. The exception is
          // returned as a failed Result instead of being rethrown.
          UpdateColumn(ref _s_Code, (object)keys[0], false);
          UpdateColumn(ref _s_Name, (object)keys[0], false);
        }
        catch (System.Exception ex)
        {
          return ex.AsResult("Unable to set all keys");
        }
        return Result.SuccessResult;
      }

      /// <inheritdoc />
      public override int GetPrimaryKeyCount()
      {
        // Must stay equal to the length of the arrays returned by GetPrimaryKeyColumns and
        // GetPrimaryKeys, and to the length SetPrimaryKeys demands.
        return 1;
      }

      /// <summary>
      /// Returns if the object uses the code as its name column. Can be used for setting Name field in disregard of Code
      /// </summary>
      public bool UsesCodeAsName()
      {
        // This is always true for this table, because every path that sets Code also writes the
        // same value into Name.
        return true;
      }
    }
}
