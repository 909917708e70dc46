/*
 * Describes the cash discount table: a string key Code and a BaseDate column whose one-letter
 * stored values map to the BaseDates enum through ValidValue attributes. The constructor binds
 * both fields to their column metadata before the properties, the bulk update and export methods
 * and the key methods use them.
 */
using System;
using System.Collections.Generic;
using QUALARO.Globals.Utility;
using static QUALARO.DBMS.Link.Table;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    public abstract class OCDC : TableDefinitionBase
    {
        public const string TableName            = "OCDC";
        public const string BaseDate             = "BaseDate";
        public const string Code                 = "Code";

        /// <summary>
        /// These integers are not stored; ValidValue pairs the letters C, P, S and T with these
        /// members in order, so DocumentDate is "T", not "D".
        /// </summary>
        public enum BaseDates
        {
            ClosingDate = 0,
            PostingDate = 1,
            SystemDate = 2,
            DocumentDate = 3,
        }
    }

    [Table(OCDC.TableName, "Cash Discount", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class OCDCRow : OCDC
    {
        private ValueColumn<BaseDates> _baseDate;
        private ValueColumn<string> _code;

        /// <summary>
        /// Reading a stored "S" yields BaseDates.SystemDate, and setting PostingDate corresponds to
        /// the letter "P".
        /// </summary>
        [Column(OCDC.BaseDate, false, true, System.Data.Odbc.OdbcType.NVarChar, 1, true, "P", "Base Date", null, 6)]
        [ValidValue("C", "Closing Date", BaseDates.ClosingDate)]
        [ValidValue("P", "Posting Date", BaseDates.PostingDate)]
        [ValidValue("S", "System Date", BaseDates.SystemDate)]
        [ValidValue("T", "Document Date", BaseDates.DocumentDate)]
        public ValueColumn<BaseDates> BaseDate
        {
            get => _baseDate;
            set => UpdateColumn(ref _baseDate, value);
        }

        [Column(OCDC.Code, true, false, System.Data.Odbc.OdbcType.NVarChar, 20, true, null, "Code", null, 0)]
        public ValueColumn<string> Code
        {
            get => _code;
            set => UpdateColumn(ref _code, value);
        }

        /// <summary>
        /// Both fields have to be bound here and also listed in UpdateColumnValues and
        /// GetColumnValues.
        /// </summary>
        public OCDCRow()
        {
            var properties = GetPropertyColumns();
            SetColumn(ref _baseDate, properties[OCDC.BaseDate]);
            SetColumn(ref _code, properties[OCDC.Code]);
        }

        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _baseDate, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _code, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column, object)> GetColumnValues(bool valuesAreDbValues)
        {
            var dict = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary(ref _baseDate, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _code, dict, valuesAreDbValues);
            return dict;
        }

        public OCDCRow Clone() => Clone(this);

        public override string[] GetPrimaryKeyColumns() => new[] { OCDC.Code };

        /// <summary>
        /// Code is already a string, so the key is returned without conversion, e.g. Code "30"
        /// gives { "30" }.
        /// </summary>
        public override string[] GetPrimaryKeys() => new[] { _code.Value };

        /// <summary>
        /// Needs exactly one key. Null or another count fails before Code is touched, and an
        /// exception while setting it is returned as a failed result.
        /// </summary>
        public override Result SetPrimaryKeys(params string[] keys)
        {
            if (keys == null || keys.Length !=1)
                return Result.Fail("Invalid set of keys");
            try
            {
                UpdateColumn(ref _code, keys[0], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount() => 1;
    }
}
