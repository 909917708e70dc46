/*
 * Maps one row of the CRD1 business-partner address table to typed column wrappers. The abstract
 * CRD1 holds the column-name constants and the AdresTypes enum. CRD1Row keeps one private
 * ValueColumn field per column and exposes each through a property whose setter routes through
 * UpdateColumn. It attaches each field to its Column metadata in the constructor and hands all
 * fields to the base class for bulk reads and writes through UpdateColumnValues and
 * GetColumnValues. The row is identified by the three-part key Address, CardCode, AdresType, whose
 * order must be the same across all four primary-key methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using QUALARO.Globals.Utility;

#nullable enable

namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    /// <summary>
    /// CRD1 - Business Partners - Addresses
    /// </summary>
    public abstract class CRD1 : TableDefinitionBase
    {
        /// <summary>
        /// Table name that the Table attribute on CRD1Row reaches through this inherited constant.
        /// </summary>
        public const string TableName = "CRD1";

        /// <summary>Address - Address Name</summary>
        public const string Address = "Address";

        /// <summary>AdresType - Address Type</summary>
        public const string AdresType = "AdresType";

        /// <summary>CardCode - BP Code</summary>
        public const string CardCode = "CardCode";

        /// <summary>LicTradNum - Federal Tax ID</summary>
        public const string LicTradNum = "LicTradNum";

        /// <summary>U_QUALARO_ExtCmpCode - QUALARO external company code</summary>
        public const string QUALARO_ExtCmpCode = "U_QUALARO_ExtCmpCode";

        /// <summary>U_QUALARO_LeitwegId - XRechnung Leitweg Id</summary>
        public const string QUALARO_LeitwegId = "U_QUALARO_LeitwegId";

        /// <summary>
        /// Contains all possible values of column  <see cref="AdresType"/>.
        /// </summary>
        public enum AdresTypes
        {
            /// <summary>Bill to</summary>
            BillTo = 0,

            /// <summary>Ship To</summary>
            ShipTo = 1
        }
    }

    /// <summary>
    /// CRD1 - Business Partners - Addresses
    /// </summary>
    [Table(TableName, "Business Partners - Addresses", false, true, true, false, true, Table.ModificationPermission.ColumnsOnly)]
    public class CRD1Row : CRD1
    {
        /// <summary>
        /// One field per table column. Every field must be bound in the constructor and listed in
        /// both UpdateColumnValues and GetColumnValues, or that column is left out of the bulk read
        /// and write paths below.
        /// </summary>
        private ValueColumn<string> _address;
        /// <summary>
        /// Held as the AdresTypes enum although the column is one-character text. The ValidValue
        /// attributes on the property pair the codes "B" and "S" with BillTo and ShipTo, so the
        /// enum numbers 0 and 1 are not the stored values.
        /// </summary>
        private ValueColumn<CRD1.AdresTypes> _adresType;
        private ValueColumn<string> _cardCode;
        private ValueColumn<string> _licTradNum;
        private ValueColumn<string> _qualaRo_ExtCmpCode;
        private ValueColumn<string> _qualaRo_LeitwegId;

        /// <summary>
        /// Address Name
        /// </summary>
        [Column(CRD1.Address, true, false, OdbcType.NVarChar, 50, true, null, "Address Name", null, 0, false)]
        public ValueColumn<string> Address
        {
            get => _address;
            // The setter passes the field by ref to UpdateColumn instead of assigning it, so the
            // base class sees every change. The same pattern repeats for each property below.
            set => UpdateColumn(ref _address, value);
        }

        /// <summary>
        /// Address Type
        /// <para>Possible Values:</para>
        /// <para><see cref="AdresTypes.BillTo"/> - Bill to</para>
        /// <para><see cref="AdresTypes.ShipTo"/> - Ship To</para>
        /// </summary>
        [Column(CRD1.AdresType, true, false, OdbcType.NVarChar, 1, true, @"S", "Address Type", null, 16, false)]
        [ValidValue(@"B", "Bill to", AdresTypes.BillTo)]
        [ValidValue(@"S", "Ship To", AdresTypes.ShipTo)]
        public ValueColumn<CRD1.AdresTypes> AdresType
        {
            get => _adresType;
            set => UpdateColumn(ref _adresType, value);
        }

        /// <summary>
        /// BP Code
        /// </summary>
        [Column(CRD1.CardCode, true, false, OdbcType.NVarChar, 15, true, null, "BP Code", null, 1, false)]
        public ValueColumn<string> CardCode
        {
            get => _cardCode;
            set => UpdateColumn(ref _cardCode, value);
        }

        /// <summary>
        /// Federal Tax ID
        /// </summary>
        [Column(CRD1.LicTradNum, false, true, OdbcType.NVarChar, 32, true, null, "Federal Tax ID", null, 12, false)]
        public ValueColumn<string> LicTradNum
        {
            get => _licTradNum;
            set => UpdateColumn(ref _licTradNum, value);
        }

        /// <summary>
        /// QUALARO external company code
        /// </summary>
        [Column(CRD1.QUALARO_ExtCmpCode, false, true, OdbcType.NVarChar, 100, false, null, "QUALARO external company code", "0;0;100", 30, false)]
        public ValueColumn<string> QUALARO_ExtCmpCode
        {
            get => _qualaRo_ExtCmpCode;
            set => UpdateColumn(ref _qualaRo_ExtCmpCode, value);
        }

        /// <summary>
        /// XRechnung Leitweg Id
        /// </summary>
        [Column(CRD1.QUALARO_LeitwegId, false, true, OdbcType.NVarChar, 50, false, null, "XRechnung Leitweg Id", "0;0;50", 31, false)]
        public ValueColumn<string> QUALARO_LeitwegId
        {
            get => _qualaRo_LeitwegId;
            set => UpdateColumn(ref _qualaRo_LeitwegId, value);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="CRD1Row"/> class.
        /// </summary>
        public CRD1Row()
        {
            // The column map is fetched once and then each field is bound to its entry. This must
            // happen before any property is read, since the getters return the fields as they
            // stand.
            var columns = GetPropertyColumns();
            SetColumn(ref _address, columns[CRD1.Address]);
            SetColumn(ref _adresType, columns[CRD1.AdresType]);
            SetColumn(ref _cardCode, columns[CRD1.CardCode]);
            SetColumn(ref _licTradNum, columns[CRD1.LicTradNum]);
            // The user fields are looked up by nameof, which yields the property name
            // "QUALARO_ExtCmpCode", not the column constant "U_QUALARO_ExtCmpCode". For the
            // standard fields the constant and the property name are the same string, so every key
            // in this constructor equals a property name.
            SetColumn(ref _qualaRo_ExtCmpCode, columns[nameof(QUALARO_ExtCmpCode)]);
            SetColumn(ref _qualaRo_LeitwegId, columns[nameof(QUALARO_LeitwegId)]);
        }

        /// <summary>
        /// Copies values from the dictionary into each column in turn. The same valuesAreDbValues
        /// flag is forwarded to every call, so the whole dictionary is read in one form.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object?> values, bool valuesAreDbValues)
        {
            UpdateColumnFromValues(ref _address, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _adresType, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _cardCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _licTradNum, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_ExtCmpCode, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _qualaRo_LeitwegId, values, valuesAreDbValues);
        }

        /// <summary>
        /// Builds a new dictionary on each call, with one AddColumnToDictionary call per column
        /// pairing that Column with its value in the form chosen by valuesAreDbValues.
        /// </summary>
        internal override Dictionary<string, (Column column, object? value)> GetColumnValues(bool valuesAreDbValues)
        {
            var results = new Dictionary<string, (Column column, object? value)>();

            AddColumnToDictionary(ref _address, results, valuesAreDbValues);
            AddColumnToDictionary(ref _adresType, results, valuesAreDbValues);
            AddColumnToDictionary(ref _cardCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _licTradNum, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_ExtCmpCode, results, valuesAreDbValues);
            AddColumnToDictionary(ref _qualaRo_LeitwegId, results, valuesAreDbValues);

            return results;
        }

        /// <summary>
        /// Clones this instance in such a way that any registered validators and a register object will also be cloned.
        /// </summary>
        /// <returns>The cloned instance</returns>
        public CRD1Row Clone() => Clone<CRD1Row>(this);

        /// <inheritdoc />
        public override string[] GetPrimaryKeyColumns()
        {
            // Key order is Address, CardCode, AdresType, which is not the field order.
            // GetPrimaryKeys and SetPrimaryKeys rely on the same positions.
            return new string[]
            {
                CRD1.Address,
                CRD1.CardCode,
                CRD1.AdresType
            };
        }

        /// <inheritdoc />
        public override string?[]? GetPrimaryKeys()
        {
            // The enum key is turned into text with ToString, which gives the member name, so a
            // ship-to row yields "ShipTo" rather than "S".
            return new string?[]
            {
                _address.Value,
                _cardCode.Value,
                _adresType.Value.ToString()
            };
        }

        /// <inheritdoc />
        public override Result SetPrimaryKeys(params string?[]? keys)
        {
            // A null array or any count other than three fails before any column is touched.
            if (keys == null || keys.Length != 3)
                return Result.Fail("Invalid set of keys");

            try
            {
                // Keys are applied one after another. If a later call throws, the earlier calls
                // have already run, and the exception is returned as a failed Result rather than
                // propagated.
                UpdateColumn(ref _address, keys[0], false);
                UpdateColumn(ref _cardCode, keys[1], false);
                // The third key arrives as text and is handed to the enum column's UpdateColumn.
                // Any exception from it ends in the "Unable to set all keys" result below.
                UpdateColumn(ref _adresType, keys[2], false);
            }
            catch (Exception e)
            {
                return e.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <inheritdoc />
        public override int GetPrimaryKeyCount()
        {
            // Fixed at three to match the key arrays above and the length check in SetPrimaryKeys.
            return 3;
        }
    }
}
