/*
 * Describes the data-ownership objects table. The abstract ODOW holds the table name and its three
 * column names as constants. ODOWRow maps a row onto typed ValueColumn fields that its constructor
 * binds to Column metadata. The key is composite, Object then SubObject, and every key method
 * keeps that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// Abstract with a protected constructor, so it serves only as the base that carries the name
    /// constants for row classes.
    /// </summary>
    public abstract class ODOW : TableDefinitionBase
    {
        public const string TableName = "ODOW";
        public const string Active = "Active";
        public const string Object = "Object";
        public const string SubObject = "SubObject";
        protected ODOW(){}
    }
    [Table(TableName, "Data Ownership - Objects", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class ODOWRow : ODOW
    {
        private ValueColumn<bool> _active;
        private ValueColumn<string> _object;
        private ValueColumn<short> _subObject;
        /// <summary>
        /// Active is a bool backed by a one-character NVarChar column with default "Y". It carries
        /// the YesNo attribute alongside its Column attribute.
        /// </summary>
        [Column(ODOW.Active,false,true,System.Data.Odbc.OdbcType.NVarChar,1,true,"Y","Indication: Does it Work",null,3,false)]
        [YesNo]
        public ValueColumn<bool> Active { get => _active; set => UpdateColumn(ref _active, value); }
        /// <summary>
        /// Object and SubObject are the two columns with true as the second Column argument, the
        /// same two that GetPrimaryKeyColumns returns. SubObject defaults to "0".
        /// </summary>
        [Column(ODOW.Object,true,false,System.Data.Odbc.OdbcType.NVarChar,20,true,null,"The Object Number",null,0,false)]
        public ValueColumn<string> Object { get => _object; set => UpdateColumn(ref _object, value); }
        [Column(ODOW.SubObject,true,false,System.Data.Odbc.OdbcType.SmallInt,2,true,"0","Array Offset",null,1,false)]
        public ValueColumn<short> SubObject { get => _subObject; set => UpdateColumn(ref _subObject, value); }
        public ODOWRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn(ref _active,columns[ODOW.Active]);
            SetColumn(ref _object,columns[ODOW.Object]);
            SetColumn(ref _subObject,columns[ODOW.SubObject]);
        }
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _active,values, valuesAreDbValues);
            UpdateColumnFromValues(ref _object,values, valuesAreDbValues);
            UpdateColumnFromValues(ref _subObject,values, valuesAreDbValues);
        }
            
        /// <summary>
        /// Returns a new dictionary on every call, with one entry for each of the three fields.
        /// </summary>
        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column Column, object Value)> values = new Dictionary<string, (Column Column, object Value)>();
            AddColumnToDictionary(ref _active,values, valuesAreDbValues);
            AddColumnToDictionary(ref _object,values, valuesAreDbValues);
            AddColumnToDictionary(ref _subObject,values, valuesAreDbValues);
            return values;
        }
        public ODOWRow Clone()
        {
            return Clone<ODOWRow>(this);
        }

        /// <summary>
        /// The order Object, SubObject must match GetPrimaryKeys and SetPrimaryKeys. For Object
        /// "17" and SubObject 0, GetPrimaryKeys yields { "17", "0" }.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{ODOW.Object, ODOW.SubObject};
        }

        public override string[] GetPrimaryKeys()
        {
            return new string[]{_object.Value, _subObject.Value.ToString()};
        }

        /// <summary>
        /// Needs exactly two strings, Object first. Object is assigned before SubObject, and
        /// nothing here restores Object if the SubObject assignment throws. A failed Result can
        /// therefore follow a changed Object.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 2){
                return Result.Fail("Invalid set of keys");
            }
            try
            {
                UpdateColumn(ref _object, keys[0], false);
                UpdateColumn(ref _subObject, keys[1], false);
            }
            catch(Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            return 2;
        }
    }

}
