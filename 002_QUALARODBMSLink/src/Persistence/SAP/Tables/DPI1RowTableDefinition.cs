/*
 * Describes the A/R down payment rows table DPI1, holding only its DocEntry/LineNum key and three
 * QUALARO user fields: base price, base quantity and a has-base-price flag. An abstract DPI1 base
 * holds the table and column names. DPI1Row binds one ValueColumn per column in its constructor
 * and reads and writes them through properties, two dictionary methods and three key methods. The
 * user fields are marked writable and the key columns read-only, and a new column must be added to
 * the field list, constructor and both dictionary methods together.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    #region DPI1

    /// <summary>
    /// Name holder for DPI1Row; the U_ constants give full column names, which differ from the
    /// lookup keys the constructor uses.
    /// </summary>
    public abstract class DPI1 : TableDefinitionBase
    {
        public const string TableName = "DPI1";
        public const string DocEntry = "DocEntry";
        public const string LineNum = "LineNum";
        public const string QUALARO_BasePrice = "U_QUALARO_BasePrice";
        public const string QUALARO_BaseQuantity = "U_QUALARO_BaseQuantity";
        public const string QUALARO_HasBasePrice = "U_QUALARO_HasBasePrice";

        /// <summary>
        /// Protected, so only derived classes can build instances.
        /// </summary>
        protected DPI1()
        {
        }
    }

    #endregion DPI1

    #region DPI1Row

    /// <summary>
    /// The table attribute sets canInsert and canDelete to false and canSelect and canUpdate to
    /// true.
    /// </summary>
    [Table(DPI1.TableName, "A/R Down Payment - Rows", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, true, Table.ModificationPermission.ColumnsOnly)]
    public class DPI1Row : DPI1
    {
        #region Column Definitions

        private ValueColumn<System.Int32> _docEntry;
        private ValueColumn<System.Int32> _lineNum;
        private ValueColumn<System.Decimal> _qualaRo_BasePrice;
        private ValueColumn<System.Decimal> _qualaRo_BaseQuantity;
        /// <summary>
        /// The flag is Boolean in code but backed by a one-character NVarChar column.
        /// </summary>
        private ValueColumn<System.Boolean> _qualaRo_HasBasePrice;

        #endregion Column Definitions

        #region Properties

        /// <summary>
        /// DocEntry and LineNum are flagged isPrimary and not nullable, and appear in this order in
        /// the key methods.
        /// </summary>
        [Column(DPI1.DocEntry, isPrimary: true, canBeNull: false, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Document Internal ID", b1MetaData: null, weight: 0, unique: false)]
        public ValueColumn<System.Int32> DocEntry
        {
            get => _docEntry;
            // The field is passed by reference, so UpdateColumn can change or replace the stored
            // column.
            set => UpdateColumn(ref _docEntry, value);
        }
        [Column(DPI1.LineNum, isPrimary: true, canBeNull: false, type: OdbcType.Int, size: 4, readOnly: true, defaultValue: null, description: "Row Number", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<System.Int32> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }
        /// <summary>
        /// The user-field names are literal strings with the U_ prefix; these columns are nullable
        /// and marked readOnly: false.
        /// </summary>
        [Column("U_QUALARO_BasePrice", isPrimary: false, canBeNull: true, type: OdbcType.Decimal, size: 21, readOnly: false, defaultValue: null, description: "Preis Basisbeleg", b1MetaData: "4;80;16", weight: 275, unique: false)]
        public ValueColumn<System.Decimal> QUALARO_BasePrice
        {
            get => _qualaRo_BasePrice;
            set => UpdateColumn(ref _qualaRo_BasePrice, value);
        }
        /// <summary>
        /// Declared as OdbcType.Numeric, while BasePrice uses OdbcType.Decimal; both map to Decimal
        /// in code.
        /// </summary>
        [Column("U_QUALARO_BaseQuantity", isPrimary: false, canBeNull: true, type: OdbcType.Numeric, size: 21, readOnly: false, defaultValue: null, description: "ADC Base Quantity", b1MetaData: "4;81;16", weight: 289, unique: false)]
        public ValueColumn<System.Decimal> QUALARO_BaseQuantity
        {
            get => _qualaRo_BaseQuantity;
            set => UpdateColumn(ref _qualaRo_BaseQuantity, value);
        }
        /// <summary>
        /// Not nullable, defaulting to "N"; [YesNo] marks the Boolean-to-one-character pairing.
        /// </summary>
        [Column("U_QUALARO_HasBasePrice", isPrimary: false, canBeNull: false, type: OdbcType.NVarChar, size: 1, readOnly: false, defaultValue: "N", description: "QUALARO_HasBasePrice", b1MetaData: "0;0;1", weight: 276, unique: false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_HasBasePrice
        {
            get => _qualaRo_HasBasePrice;
            set => UpdateColumn(ref _qualaRo_HasBasePrice, value);
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Binds each field once per instance, keyed by property name. The user fields are looked
        /// up as "QUALARO_BasePrice" and similar, not by the U_ column names, so a property rename
        /// needs its key string changed here.
        /// </summary>
        public DPI1Row() : base()
        {
            var propertyColumns = GetPropertyColumns();
            this.SetColumn(ref _docEntry, propertyColumns[DPI1.DocEntry]);
            this.SetColumn(ref _lineNum, propertyColumns[DPI1.LineNum]);
            this.SetColumn(ref _qualaRo_BasePrice, propertyColumns["QUALARO_BasePrice"]);
            this.SetColumn(ref _qualaRo_BaseQuantity, propertyColumns["QUALARO_BaseQuantity"]);
            this.SetColumn(ref _qualaRo_HasBasePrice, propertyColumns["QUALARO_HasBasePrice"]);

        }

        #endregion Constructor

        #region UpdateColumnValues

        /// <summary>
        /// Updates all five columns from the dictionary, passing valuesAreDbValues unchanged to
        /// each call.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, Object> values, Boolean valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _docEntry, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _lineNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BasePrice, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_BaseQuantity, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_HasBasePrice, values, valuesAreDbValues);
        }

        #endregion UpdateColumnValues

        #region GetColumnValues

        /// <summary>
        /// Builds a new dictionary on each call, in field order. Each entry holds a column's
        /// metadata and its value.
        /// </summary>
        internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
        {
            var dictionary = new Dictionary<String, (Column, Object)>();
            AddColumnToDictionary(ref _docEntry, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _lineNum, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BasePrice, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_BaseQuantity, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_HasBasePrice, dictionary, valuesAreDbValues);
            return dictionary;
        }

        #endregion GetColumnValues

        #region Clone

        /// <summary>
        /// Hides the base Clone so the result is typed as DPI1Row; base-typed callers still reach
        /// the inherited version.
        /// </summary>
        public new DPI1Row Clone() => Clone(this);

        #endregion Clone

        #region GetPrimaryKeyColumns

        /// <summary>
        /// Defines key positions: 0 is DocEntry and 1 is LineNum, which GetPrimaryKeys and
        /// SetPrimaryKeys follow.
        /// </summary>
        public override String[] GetPrimaryKeyColumns()
        {
            var l = new List<string>();
            l.Add(DPI1.DocEntry);
            l.Add(DPI1.LineNum);
            return l.ToArray();
        }

        #endregion GetPrimaryKeyColumns

        #region GetPrimaryKeys

        /// <summary>
        /// Returns both key values as text, e.g. DocEntry 8 and LineNum 2 give ["8", "2"].
        /// </summary>
        public override String[] GetPrimaryKeys()
        {
            var l = new List<String>();
            l.Add(_docEntry.Value.ToString());
            l.Add(_lineNum.Value.ToString());
            return l.ToArray();
        }

        #endregion GetPrimaryKeys

        #region SetPrimaryKeys

        public override Result SetPrimaryKeys(params String[] keys)
        {
            // Exactly two keys are required; a null array or a wrong count fails before any column
            // changes.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // The strings are converted through UpdateColumn, and any exception is returned as
                // a failed Result with the message below.
                UpdateColumn(ref _docEntry, keys[0]);
                UpdateColumn(ref _lineNum, keys[1]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        #endregion SetPrimaryKeys

        #region GetPrimaryKeyCount

        /// <summary>
        /// Fixed count of two, matching GetPrimaryKeyColumns and the check in SetPrimaryKeys.
        /// </summary>
        public override Int32 GetPrimaryKeyCount() => 2;

        #endregion GetPrimaryKeyCount

    }

    #endregion DPI1Row

}
