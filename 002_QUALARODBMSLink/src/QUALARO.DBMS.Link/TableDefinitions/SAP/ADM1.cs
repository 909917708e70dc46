/*
 * Maps the ADM1 table onto a row class with an integer Code column and a Street text column, using
 * the same pattern as the other table definitions. The abstract ADM1 supplies the name constants,
 * and ADM1Row binds its fields in the constructor, copies values to and from dictionaries, and
 * exposes Code as its single primary key.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{

    using System;
    using System.Collections.Generic;
    using QUALARO.Globals.Utility;

 
    /// <summary>
    /// Holds the table and column name constants, which match the property names in ADM1Row
    /// exactly.
    /// </summary>
    public abstract class ADM1 : TableDefinitionBase
    {
        public const string TableName = "ADM1";
        public const string Code = "Code";
        public const string Street = "Street";
 
        protected ADM1()
        {
        }
    }
   [Table(ADM1.TableName, "Administration Extension", canInsert: false, canSelect: true, canUpdate: true , canDelete: false, autoGeneratePrimaryKeys: true, Table.ModificationPermission.ColumnsOnly )]

    public class ADM1Row : ADM1
    {
       private ValueColumn<int> _code;
       private ValueColumn<string> _street;
        /// <summary>
        /// Code is the only key column. Its declared default is "1".
        /// </summary>
        [Column(ADM1.Code, true, false, System.Data.Odbc.OdbcType.Int, 4, true, "1", "Code", null, 14, unique: false)]
        public ValueColumn<int> Code
        {
            get
            {
                return  _code;
            }

            set
            {
                UpdateColumn(ref _code, value);
            }
        }
        [Column(ADM1.Street, false, true, System.Data.Odbc.OdbcType.NVarChar, 100, true, null, "Street", null, 1, unique: false)]
        public ValueColumn<string> Street
        {
            get
            {
                return  _street;
            }

            set
            {
                UpdateColumn(ref _street, value);
            }
        }
        /// <summary>
        /// Binds both fields through the constant names, which are also the property names.
        /// </summary>
        public ADM1Row() : base()
         {
            var props = GetPropertyColumns();
            SetColumn(ref _code, props[ADM1.Code]);
            SetColumn(ref _street, props[ADM1.Street]);
         }        
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _code,values,valuesAreDbValues);
            UpdateColumnFromValues(ref _street,values,valuesAreDbValues);
        }
        internal override System.Collections.Generic.Dictionary< string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            var retVal = new Dictionary<string,(Column column, object value)>();
            AddColumnToDictionary(ref _code, retVal, valuesAreDbValues);
            AddColumnToDictionary(ref _street, retVal, valuesAreDbValues);
            return retVal;
        }
        public ADM1Row Clone( )
        {
            return Clone<ADM1Row>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return  new string[] {ADM1.Code }; 
        }
                
        /// <summary>
        /// Returns one element, with Code turned into text, for example {"1"} for Code 1.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[] { _code.Value.ToString() };
        }
        /// <summary>
        /// Any array that is null or does not hold exactly one key fails. An exception while
        /// setting Code is returned as a failed Result.
        /// </summary>
        public override QUALARO.Globals.Utility.Result SetPrimaryKeys( params string[] keys )
        {
            if (keys == null || keys.Length != 1)
                return QUALARO.Globals.Utility.Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _code, keys[0]);
            }
            catch( Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return QUALARO.Globals.Utility.Result.SuccessResult;
         }
        /// <summary>
        /// Must stay equal to the one-element key arrays above.
        /// </summary>
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }

}
