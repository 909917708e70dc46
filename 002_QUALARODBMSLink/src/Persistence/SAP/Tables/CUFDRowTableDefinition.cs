/*
 * Describes the user-field description table CUFD. An abstract base holds the table and column
 * names as constants, and CUFDRow binds three columns: AliasID, FieldID and TableID. Its key is
 * TableID then FieldID, which is not the order in which the properties are declared. Every column
 * attribute is marked readOnly, and the table attribute sets canInsert and canDelete to false.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    #region CUFD

    /// <summary>
    /// The constants serve both as column names in the Column attributes and as lookup keys in the
    /// constructor, since each one equals its property name.
    /// </summary>
    public abstract class CUFD : TableDefinitionBase
    {
        public const string TableName = "CUFD";
        public const string AliasID = "AliasID";
        public const string FieldID = "FieldID";
        public const string TableID = "TableID";

        /// <summary>
        /// Protected, so only derived row classes can be built.
        /// </summary>
        protected CUFD()
        {
        }
    }

    #endregion CUFD

    #region CUFDRow

    [Table(CUFD.TableName, "User Fields - Description", canInsert: false, canSelect: true, canUpdate: true, canDelete: false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CUFDRow : CUFD
    {
        #region Column Definitions

        private ValueColumn<System.String> _aliasID;
        private ValueColumn<System.Int16> _fieldID;
        private ValueColumn<System.String> _tableID;

        #endregion Column Definitions

        #region Properties

        /// <summary>
        /// AliasID is not part of the key, even though it is declared first.
        /// </summary>
        [Column(CUFD.AliasID, isPrimary: false, canBeNull: false, type: OdbcType.NVarChar, size: 50, readOnly: true, defaultValue: null, description: "Title", b1MetaData: null, weight: 2, unique: true)]
        public ValueColumn<System.String> AliasID
        {
            get => _aliasID;
            set => UpdateColumn(ref _aliasID, value);
        }
        [Column(CUFD.FieldID, isPrimary: true, canBeNull: false, type: OdbcType.SmallInt, size: 2, readOnly: true, defaultValue: null, description: "Field", b1MetaData: null, weight: 1, unique: false)]
        public ValueColumn<System.Int16> FieldID
        {
            get => _fieldID;
            set => UpdateColumn(ref _fieldID, value);
        }
        [Column(CUFD.TableID, isPrimary: true, canBeNull: false, type: OdbcType.NVarChar, size: 20, readOnly: true, defaultValue: null, description: "Table", b1MetaData: null, weight: 0, unique: true)]
        public ValueColumn<System.String> TableID
        {
            get => _tableID;
            set => UpdateColumn(ref _tableID, value);
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Each key string must match an entry from GetPropertyColumns; here the constant and the
        /// property name are the same text.
        /// </summary>
        public CUFDRow(): base()
        {
            var propertyColumns = GetPropertyColumns();
            this.SetColumn(ref _aliasID, propertyColumns[CUFD.AliasID]);
            this.SetColumn(ref _fieldID, propertyColumns[CUFD.FieldID]);
            this.SetColumn(ref _tableID, propertyColumns[CUFD.TableID]);

        }

        #endregion Constructor

        #region UpdateColumnValues

        internal override void UpdateColumnValues(IDictionary<string, Object> values, Boolean valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _aliasID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _fieldID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _tableID, values, valuesAreDbValues);
        }

        #endregion UpdateColumnValues

        #region GetColumnValues

        internal override Dictionary<String, (Column column, Object value)> GetColumnValues(Boolean valuesAreDbValues)
        {
            var dictionary = new Dictionary<String, (Column, Object)>();
            AddColumnToDictionary(ref _aliasID, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _fieldID, dictionary, valuesAreDbValues);
            AddColumnToDictionary(ref _tableID, dictionary, valuesAreDbValues);
            return dictionary;
        }

        #endregion GetColumnValues

        #region Clone

        public new CUFDRow Clone() => Clone(this);

        #endregion Clone

        #region GetPrimaryKeyColumns

        /// <summary>
        /// Key order is TableID first, then FieldID; GetPrimaryKeys and SetPrimaryKeys follow the
        /// same indices.
        /// </summary>
        public override String[] GetPrimaryKeyColumns()
        {
            var l = new List<string>();
            l.Add(CUFD.TableID);
            l.Add(CUFD.FieldID);
            return l.ToArray();
        }

        #endregion GetPrimaryKeyColumns

        #region GetPrimaryKeys

        public override String[] GetPrimaryKeys()
        {
            var l = new List<String>();
            // TableID is a string and is added without conversion, so a null TableID gives a null
            // element; FieldID's Int16 value is turned into text.
            l.Add(_tableID.Value);
            l.Add(_fieldID.Value.ToString());
            return l.ToArray();
        }

        #endregion GetPrimaryKeys

        #region SetPrimaryKeys

        public override Result SetPrimaryKeys(params String[] keys)
        {
            // Exactly two keys are accepted; anything else fails before either column is changed.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // For example, ("DLN1", "3") sets TableID to "DLN1" and FieldID to 3. A conversion
                // exception, such as text that is not a valid Int16, is returned as a failed
                // Result.
                UpdateColumn(ref _tableID, keys[0]);
                UpdateColumn(ref _fieldID, keys[1]);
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
        /// Matches the two entries of GetPrimaryKeyColumns and the length test in SetPrimaryKeys.
        /// </summary>
        public override Int32 GetPrimaryKeyCount() => 2;

        #endregion GetPrimaryKeyCount

    }

    #endregion CUFDRow

}
