/*
 * Maps rows of the table named by CSV1.TableName onto an object holding a DocEntry/LineNum key and
 * three QUALARO user fields: base price, base quantity and a has-base-price flag. Each column
 * lives in a private ValueColumn field. The constructor binds each field to metadata from
 * GetPropertyColumns, and the properties read the fields and write through UpdateColumn. The
 * dictionary methods and the key methods walk the same fields, so a new column must be added to
 * the field list, properties, constructor, UpdateColumnValues and GetColumnValues together.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    #region CSV1Row

    [Table(CSV1.TableName, "A/R Correction Invoice Reversal - Rows", allowFind: false, deleteForRecoveryID: true, changeLog: true, allowUserFields: false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CSV1Row : CSV1
    {
        #region Column Definitions

        /// <summary>
        /// The fields are private, so outside code reaches them through the properties, the
        /// dictionary methods or the key methods.
        /// </summary>
        private ValueColumn<System.Int32> _docEntry;
        private ValueColumn<System.Int32> _lineNum;
        private ValueColumn<System.Decimal> _qualaRo_BasePrice;
        private ValueColumn<System.Decimal> _qualaRo_BaseQuantity;
        /// <summary>
        /// Boolean in code, but the property maps it to a one-character NVarChar column whose
        /// default is "N", marked with [YesNo].
        /// </summary>
        private ValueColumn<System.Boolean> _qualaRo_HasBasePrice;

        #endregion Column Definitions

        #region Properties

        /// <summary>
        /// DocEntry and LineNum are the two columns flagged as key; GetPrimaryKeyColumns,
        /// GetPrimaryKeys and SetPrimaryKeys list them in this same order.
        /// </summary>
        [Column(CSV1.DocEntry, primaryKey: true, isMandatory: false, dbType: OdbcType.Int, size: 4, isUpdatable: true, defaultValue: null, title: "Document Internal ID", formula: null, orderNum: 0, reportOutput: false)]
        public ValueColumn<System.Int32> DocEntry
        {
            get => _docEntry;
            // The field goes by reference, so UpdateColumn can change or replace the stored column
            // object.
            set => UpdateColumn(ref _docEntry, value);
        }
        [Column(CSV1.LineNum, primaryKey: true, isMandatory: false, dbType: OdbcType.Int, size: 4, isUpdatable: true, defaultValue: null, title: "Row Number", formula: null, orderNum: 1, reportOutput: false)]
        public ValueColumn<System.Int32> LineNum
        {
            get => _lineNum;
            set => UpdateColumn(ref _lineNum, value);
        }
        /// <summary>
        /// The user-field columns carry the U_ prefix in their names, while the constructor looks
        /// them up by property name without it.
        /// </summary>
        [Column("U_QUALARO_BasePrice", primaryKey: false, isMandatory: true, dbType: OdbcType.Decimal, size: 21, isUpdatable: false, defaultValue: null, title: "Preis Basisbeleg", formula: "4;80;16", orderNum: 275, reportOutput: false)]
        public ValueColumn<System.Decimal> QUALARO_BasePrice
        {
            get => _qualaRo_BasePrice;
            set => UpdateColumn(ref _qualaRo_BasePrice, value);
        }
        [Column("U_QUALARO_BaseQuantity", primaryKey: false, isMandatory: true, dbType: OdbcType.Numeric, size: 21, isUpdatable: false, defaultValue: null, title: "ADC Base Quantity", formula: "4;81;16", orderNum: 289, reportOutput: false)]
        public ValueColumn<System.Decimal> QUALARO_BaseQuantity
        {
            get => _qualaRo_BaseQuantity;
            set => UpdateColumn(ref _qualaRo_BaseQuantity, value);
        }
        [Column("U_QUALARO_HasBasePrice", primaryKey: false, isMandatory: false, dbType: OdbcType.NVarChar, size: 1, isUpdatable: false, defaultValue: "N", title: "QUALARO_HasBasePrice", formula: "0;0;1", orderNum: 276, reportOutput: false)]
        [YesNo]
        public ValueColumn<System.Boolean> QUALARO_HasBasePrice
        {
            get => _qualaRo_HasBasePrice;
            set => UpdateColumn(ref _qualaRo_HasBasePrice, value);
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Lookup keys are property names, e.g. "QUALARO_BasePrice" for column
        /// "U_QUALARO_BasePrice", so renaming a property means changing its key string here too.
        /// </summary>
        public CSV1Row() : base()
        {
            var propertyColumns = GetPropertyColumns();
            this.SetColumn(ref _docEntry, propertyColumns[CSV1.DocEntry]);
            this.SetColumn(ref _lineNum, propertyColumns[CSV1.LineNum]);
            this.SetColumn(ref _qualaRo_BasePrice, propertyColumns["QUALARO_BasePrice"]);
            this.SetColumn(ref _qualaRo_BaseQuantity, propertyColumns["QUALARO_BaseQuantity"]);
            this.SetColumn(ref _qualaRo_HasBasePrice, propertyColumns["QUALARO_HasBasePrice"]);

        }

        #endregion Constructor

        #region UpdateColumnValues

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
        /// A new dictionary is built on each call in field order, so adding or removing its entries
        /// leaves the row's fields as they were.
        /// </summary>
        internal override Dictionary<String, (Column Column, Object Value)> GetColumnValues(Boolean valuesAreDbValues)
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
        /// Hides the inherited Clone with one typed as CSV1Row; a call made through a base-typed
        /// reference still reaches the base member.
        /// </summary>
        public new CSV1Row Clone() => Clone(this);

        #endregion Clone

        #region GetPrimaryKeyColumns

        public override String[] GetPrimaryKeyColumns()
        {
            var l = new List<string>();
            l.Add(CSV1.DocEntry);
            l.Add(CSV1.LineNum);
            return l.ToArray();
        }

        #endregion GetPrimaryKeyColumns

        #region GetPrimaryKeys

        /// <summary>
        /// Key values come back as text in key-column order, e.g. DocEntry 17 and LineNum 3 give
        /// ["17", "3"].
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
            // A null array, one key or three keys return a failed Result before any column
            // changes.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // keys[0] goes to DocEntry and keys[1] to LineNum; an exception from either call
                // is returned as a failed Result instead of propagating.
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
        /// Must stay equal to the length checked in SetPrimaryKeys and the count listed by
        /// GetPrimaryKeyColumns.
        /// </summary>
        public override Int32 GetPrimaryKeyCount() => 2;

        #endregion GetPrimaryKeyCount

    }

    #endregion CSV1Row

}
