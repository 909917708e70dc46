/*
 * Maps rows of PDF1, titled Payment Draft - Checks in its Table attribute, onto five typed
 * ValueColumn fields whose database names come from the PDF1 constants. It follows the same
 * pattern as PCH1Row: the constructor binds each field to its column description, and
 * UpdateColumnValues and GetColumnValues move values in and out by name. DocNum and LineID form
 * the two-part primary key.
 */
using QUALARO.Globals.Utility;
using System;
using System.Collections.Generic;
using System.Data.Odbc;

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    [Table(PDF1.TableName, "Payment Draft - Checks", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class PDF1Row : PDF1
    {
        private ValueColumn<int> _docNum;
        private ValueColumn<int> _lineID;
        private ValueColumn<int> _cKSDMSFILEID;
        private ValueColumn<int> _cKSDMSID;
        private ValueColumn<string> _cKSDMSPRINTGUID;

        /// <summary>
        /// DocNum and LineID are the pair whose Column attribute has true and then false as its
        /// second and third arguments, matching GetPrimaryKeyColumns.
        /// </summary>
        [Column(PDF1.DocNum, true, false, OdbcType.Int, 4, true, null, "Document Number", null, 0, false)]
        public ValueColumn<int> DocNum
        {
            get { return _docNum; }
            set { UpdateColumn<int>(ref _docNum, value); }
        }

        [Column(PDF1.LineID, true, false, OdbcType.Int, 4, true, null, "Row Number", null, 1, false)]
        public ValueColumn<int> LineID
        {
            get { return _lineID; }
            set { UpdateColumn<int>(ref _lineID, value); }
        }

        /// <summary>
        /// The three CKSDMS columns have false as their sixth Column argument and a
        /// semicolon-separated string as the ninth, like the U_QUALARO columns in PCH1Row.
        /// </summary>
        [Column(PDF1.CKSDMSFILEID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS File Id", "2;0;11", 24, false)]
        public ValueColumn<int> CKSDMSFILEID
        {
            get { return _cKSDMSFILEID; }
            set { UpdateColumn<int>(ref _cKSDMSFILEID, value); }
        }

        [Column(PDF1.CKSDMSID, false, true, OdbcType.Int, 4, false, null, "QUALARO.DMS Id", "2;0;11", 23, false)]
        public ValueColumn<int> CKSDMSID
        {
            get { return _cKSDMSID; }
            set { UpdateColumn<int>(ref _cKSDMSID, value); }
        }

        [Column(PDF1.CKSDMSPRINTGUID, false, true, OdbcType.NVarChar, 36, false, null, "QUALARO.DMS Print GUID", "0;0;36", 25, false)]
        public ValueColumn<string> CKSDMSPRINTGUID
        {
            get { return _cKSDMSPRINTGUID; }
            set { UpdateColumn<string>(ref _cKSDMSPRINTGUID, value); }
        }

        /// <summary>
        /// Binds each field through GetPropertyColumns, looked up by property name. Each of the
        /// five properties needs a line here.
        /// </summary>
        public PDF1Row() : base()
        {
            var colmDict = GetPropertyColumns();
            SetColumn<int>(ref _docNum, colmDict[nameof(DocNum)]);
            SetColumn<int>(ref _lineID, colmDict[nameof(LineID)]);
            SetColumn<int>(ref _cKSDMSFILEID, colmDict[nameof(CKSDMSFILEID)]);
            SetColumn<int>(ref _cKSDMSID, colmDict[nameof(CKSDMSID)]);
            SetColumn<string>(ref _cKSDMSPRINTGUID, colmDict[nameof(CKSDMSPRINTGUID)]);
        }

        /// <summary>
        /// Every field is read with the same valuesAreDbValues mode. A column left out here is
        /// skipped when values are loaded.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues<int>(ref _docNum, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _lineID, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _cKSDMSFILEID, values, valuesAreDbValues);
            UpdateColumnFromValues<int>(ref _cKSDMSID, values, valuesAreDbValues);
            UpdateColumnFromValues<string>(ref _cKSDMSPRINTGUID, values, valuesAreDbValues);
        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues)
        {
            // Returns a new dictionary with one entry per field, in the same order as
            // UpdateColumnValues.
            Dictionary<string, (Column, object)> retVal = new Dictionary<string, (Column, object)>();
            AddColumnToDictionary<int>(ref _docNum, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _lineID, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _cKSDMSFILEID, retVal, valuesAreDbValues);
            AddColumnToDictionary<int>(ref _cKSDMSID, retVal, valuesAreDbValues);
            AddColumnToDictionary<string>(ref _cKSDMSPRINTGUID, retVal, valuesAreDbValues);
            return retVal;
        }

        public PDF1Row Clone()
        {
            return Clone<PDF1Row>(this);
        }

        public override string[] GetPrimaryKeyColumns()
        {
            return new string[] { PDF1.DocNum, PDF1.LineID };
        }

        public override string[] GetPrimaryKeys()
        {
            // For DocNum 7 and LineID 0 this returns {"7", "0"}, in the order given by
            // GetPrimaryKeyColumns.
            return new string[] { _docNum.Value.ToString(), _lineID.Value.ToString() };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Accepts exactly two keys, DocNum first; null or any other count fails before either
            // field changes.
            if (keys == null || keys.Length != 2)
                return Result.Fail("Invalid set of keys");
            try
            {
                // DocNum is written before LineID, so if the second update throws, DocNum keeps
                // its new value while a failed Result is returned.
                UpdateColumn<int>(ref _docNum, keys[0], false);
                UpdateColumn<int>(ref _lineID, keys[1], false);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }
            return Result.SuccessResult;
        }

        public override int GetPrimaryKeyCount()
        {
            // Must match the two-element arrays above and the length check in SetPrimaryKeys.
            return 2;
        }
    }
}
