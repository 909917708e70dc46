using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Collections.ObjectModel;
using QUALARO.Globals.Utility;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP // Generated Code QUALARO_OCRGRow
{
    [Table("OCRG", "Card Groups", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class OCRGRow : OCRG
    {
        private ValueColumn<short> _groupCode;
        private ValueColumn<string> _groupName;
        private ValueColumn<GroupTypes> _groupType;

        [Column("GroupCode", true, false, OdbcType.SmallInt, 2, true, null, "Group No.", null, 0, false)]
        public ValueColumn<short> GroupCode
        {
        	get { return _groupCode; }
            set { UpdateColumn<short>(ref _groupCode, value); }
        }
        [Column("GroupName", false, false, OdbcType.NVarChar, 20, true, null, "Group Name", null, 1, true)]
        public ValueColumn<string> GroupName
        {
        	get { return _groupName; }
            set { UpdateColumn<string>(ref _groupName, value); }
        }
        [Column("GroupType", false, true, OdbcType.NVarChar, 1, true, "C", "Group Type", null, 2, false)]
		[ValidValue("C", "Customer Group", GroupTypes.CustomerGroup)]
		[ValidValue("S", "Vendor Group", GroupTypes.VendorGroup)]
        public ValueColumn<GroupTypes> GroupType
        {
        	get { return _groupType; }
            set { UpdateColumn<GroupTypes>(ref _groupType, value); }
        }

        public OCRGRow()
        {
            ReadOnlyDictionary<string, Column> columns = GetPropertyColumns();
            SetColumn<short>(ref _groupCode, columns[OCRG.GroupCode]);
            SetColumn<string>(ref _groupName, columns[OCRG.GroupName]);
            SetColumn<GroupTypes>(ref _groupType, columns[OCRG.GroupType]);
        }

        internal override void UpdateColumnValues(IDictionary<string, dynamic> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<short>(ref _groupCode, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _groupName, values, valuesAreDbValues);
            UpdateColumnFromValues<GroupTypes>(ref _groupType, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, dynamic)> GetColumnValues(bool valuesAreDbValues)
        {
            Dictionary<string, (Column, dynamic)> columns = new Dictionary<string, (Column, dynamic)>();
            AddColumnToDictionary<short>(ref _groupCode, columns, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _groupName, columns, valuesAreDbValues);
            AddColumnToDictionary<GroupTypes>(ref _groupType, columns, valuesAreDbValues);
            return columns;
        }

        public OCRGRow Clone()
        {
            return Clone<OCRGRow>(this);
        }

		public override string[] GetPrimaryKeyColumns()
        {
            return new string[]{ OCRG.GroupCode };
        }

        public override string[] GetPrimaryKeys()
        {
            return new string[] { _groupCode.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            if(keys == null || keys.Length != 1)
            {
                return Result.Fail("Invalid set of keys");
            }
            
            try
            {
                UpdateColumn<short>(ref _groupCode, keys[0], false);
            }
            catch(Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }
        
        public override int GetPrimaryKeyCount()
        {
            return 1;
        }
    }
}
