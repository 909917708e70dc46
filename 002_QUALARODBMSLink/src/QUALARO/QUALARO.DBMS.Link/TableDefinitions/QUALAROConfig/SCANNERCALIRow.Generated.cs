/*
 * Maps one row of the @QUALARO_SCANNERCALI table onto five typed column wrappers: Code, Name,
 * BarcodeType, OptiSize and ScannerName. The constructor binds each private field to the column
 * that the base class reports for the property of the same name, and later reads and writes go
 * through these fields. UpdateColumnValues fills the fields from a value dictionary, and
 * GetColumnValues builds one back; both visit the five columns in the same order. Code alone is
 * the primary key, so the key methods all work on a single value.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    /// <summary>
    /// QUALARO.DMS Scanner Calibration, a common/simple (no XMPL) user table<para />
    /// Read/write @QUALARO_SCANNERCALI table
    /// </summary>
    [TableAttribute("@QUALARO_SCANNERCALI", "QUALARO.DMS Scanner Calibration", true, true, true, true, true, Table.ModificationPermission.Full)]
    public class SCANNERCALIRow : SCANNERCALI, INoObject
    {
      /// <summary>
      /// Backing fields for the five columns. Each property setter passes its value to UpdateColumn
      /// instead of assigning the field, so every change goes through the base class.
      /// </summary>
      private ValueColumn<string> _s_Code;
      private ValueColumn<string> _s_Name;
      private ValueColumn<SCANNERCALI.BarcodeTypes> _barcodeType;
      private ValueColumn<int> _optiSize;
      private ValueColumn<string> _scannerName;

      [ColumnAttribute("Code", true, false, System.Data.Odbc.OdbcType.NVarChar, 50, false, null, "Code", null, 0, false)]
      public new ValueColumn<string> S_Code
      {
        get
        {
          return _s_Code;
        }
        set
        {
          UpdateColumn(ref _s_Code, value);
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
          UpdateColumn(ref _s_Name, value);
        }
      }
      
      /// <summary>
      /// The stored value is not the enum number. "1" pairs with QrCode (enum 0) and "2" pairs with
      /// Code39 (enum 1), so a stored "1" means QrCode.
      /// </summary>
      [ColumnAttribute("U_BarcodeType", false, false, System.Data.Odbc.OdbcType.Char, 1, false, "1", "BarcodeType", "0;0;1", 4, false)]
      [ValidValueAttribute("1", "QrCode", SCANNERCALI.BarcodeTypes.QrCode)]
      [ValidValueAttribute("2", "Code39", SCANNERCALI.BarcodeTypes.Code39)]
      public new ValueColumn<SCANNERCALI.BarcodeTypes> BarcodeType
      {
        get
        {
          return _barcodeType;
        }
        set
        {
          UpdateColumn(ref _barcodeType, value);
        }
      }
      
      [ColumnAttribute("U_OptiSize", false, true, System.Data.Odbc.OdbcType.Int, 4, false, null, "OptiSize", "2;0;11", 3, false)]
      public new ValueColumn<int> OptiSize
      {
        get
        {
          return _optiSize;
        }
        set
        {
          UpdateColumn(ref _optiSize, value);
        }
      }
      
      [ColumnAttribute("U_ScannerName", false, true, System.Data.Odbc.OdbcType.NVarChar, 254, false, null, "ScannerName", "0;0;254", 2, false)]
      public new ValueColumn<string> ScannerName
      {
        get
        {
          return _scannerName;
        }
        set
        {
          UpdateColumn(ref _scannerName, value);
        }
      }

      public SCANNERCALIRow() : base()
      {
        // The lookup keys are the property names as strings. Renaming a property without changing
        // its key here breaks the binding for that column.
        var props = GetPropertyColumns();
        SetColumn(ref _s_Code, props["S_Code"]);
        SetColumn(ref _s_Name, props["S_Name"]);
        SetColumn(ref _barcodeType, props["BarcodeType"]);
        SetColumn(ref _optiSize, props["OptiSize"]);
        SetColumn(ref _scannerName, props["ScannerName"]);
      }

      /// <summary>
      /// Each method names the fields one by one. Adding or removing a column means changing it
      /// here, in GetColumnValues and in the constructor.
      /// </summary>
      internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
      {
        UpdateColumnFromValues(ref _s_Code, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _s_Name, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _barcodeType, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _optiSize, values, valuesAreDbValues);
        UpdateColumnFromValues(ref _scannerName, values, valuesAreDbValues);
      }
      
      /// <summary>
      /// Builds a new dictionary on each call, filled by AddColumnToDictionary for each of the five
      /// fields. valuesAreDbValues is passed through unchanged to every call.
      /// </summary>
      internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
      {
        var columnValues = new Dictionary<string, (Column column, object value)>();
        AddColumnToDictionary(ref _s_Code, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _s_Name, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _barcodeType, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _optiSize, columnValues, valuesAreDbValues);
        AddColumnToDictionary(ref _scannerName, columnValues, valuesAreDbValues);
        return columnValues;
      }

      /// <summary>
      /// Clone the row
      /// </summary>
      public SCANNERCALIRow Clone()
      {
        return Clone<SCANNERCALIRow>(this);
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeyColumns()
      {
        // Must stay aligned with GetPrimaryKeys and GetPrimaryKeyCount, which also describe one
        // key column, Code.
        return new[]
        {
          SCANNERCALI.S_Code
        };
      }

      /// <inheritdoc />
      public override string[] GetPrimaryKeys()
      {
        return new[]
        {
          _s_Code.Value
        };
      }

      /// <inheritdoc />
      public override Result SetPrimaryKeys(params string[] keys)
      {
        // Exactly one key is accepted. For example, SetPrimaryKeys("A", "B") has length 2, so it
        // returns a failed Result without touching the Code column.
        if (keys == null || keys.Length != 1)
        {
          return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
        }
        // Any exception from the update is returned as a failed Result rather than thrown to the
        // caller.
        try
        {
          UpdateColumn(ref _s_Code, (object)keys[0], false);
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
        return 1;
      }

      /// <summary>
      /// Returns if the object uses the code as its name column. Can be used for setting Name field in disregard of Code
      /// </summary>
      public bool UsesCodeAsName()
      {
        // Always false, so the Name column is set separately from Code for this table.
        return false;
      }
    }
}
