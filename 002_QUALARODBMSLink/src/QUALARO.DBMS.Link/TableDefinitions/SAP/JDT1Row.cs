
/*
 * Represents one row of JDT1, labelled "Journal Entry - Rows", as five ValueColumn fields in the
 * same pattern as the other row classes. The constructor binds each field to its Column from
 * GetPropertyColumns, and UpdateColumnValues and GetColumnValues move values in and out by column
 * name. The key methods treat TransId plus Line_ID as the row's identity. TransType differs from
 * the other columns in being typed as the JDT1.TransTypes enum, with ValidValue attributes giving
 * a string for each enum member.
 */
namespace QUALARO.DBMS.Link.TableDefinitions.SAP
{
    using System;
    using System.Collections.Generic;
    using QUALARO.Globals.Utility;
    using static QUALARO.DBMS.Link.Table;
    using System.Collections.ObjectModel;
    using System.Data.Odbc;
    using static QUALARO.DBMS.Link.TableDefinitions.SAP.JDT1;

    [Table("JDT1", "Journal Entry - Rows", false, true, true, false, true, ModificationPermission.ColumnsOnly)]
    public class JDT1Row : JDT1
    {
        #region Alias's

        #endregion Alias's

        #region Columns

        private ValueColumn<string> _account;
        private ValueColumn<int> _line_ID;
        private ValueColumn<string> _shortName;
        private ValueColumn<int> _transId;
        /// <summary>
        /// This field is typed as the enum, while its Column attribute declares NVarChar of size
        /// 20. The pairing between the column's text and the enum value is given by the ValidValue
        /// attributes on the TransType property.
        /// </summary>
        private ValueColumn<JDT1.TransTypes> _transType;

        [Column("Account", false, true, OdbcType.NVarChar, 15, true, null, "Account Code", null, 2, false)]
        public ValueColumn<string> Account
        {
            get => _account;
            set => UpdateColumn(ref _account, value);
        }

        /// <summary>
        /// Line_ID and TransId are the two columns whose first two Column flags are true then
        /// false, and they are the columns GetPrimaryKeyColumns returns.
        /// </summary>
        [Column("Line_ID", true, false, OdbcType.Int, 4, true, "0", "Row Number", null, 1, false)]
        public ValueColumn<int> Line_ID
        {
            get => _line_ID;
            set => UpdateColumn(ref _line_ID, value);
        }

        [Column("ShortName", false, true, OdbcType.NVarChar, 15, true, null, "BP/Account Code", null, 13, false)]
        public ValueColumn<string> ShortName
        {
            get => _shortName;
            set => UpdateColumn(ref _shortName, value);
        }

        [Column("TransId", true, false, OdbcType.Int, 4, true, null, "Transaction Key", null, 0, false)]
        public ValueColumn<int> TransId
        {
            get => _transId;
            set => UpdateColumn(ref _transId, value);
        }

        /// <summary>
        /// Each ValidValue pairs a string, a label and one TransTypes member, forty-three in all,
        /// one per enum member. The strings are not the enum numbers: "-1" goes with
        /// AllTransactions (6) and "30" with JournalEntry (32). The Column attribute's "-1"
        /// argument is the same string paired with AllTransactions. A new TransTypes member needs
        /// its own ValidValue line here to be paired.
        /// </summary>
        [Column("TransType", false, true, OdbcType.NVarChar, 20, true, "-1", "Original Journal", null, 19, false)]
        [ValidValue("(-0", "_0", TransTypes.__0)]
        [ValidValue("(-1", "_1", TransTypes.__1)]
        [ValidValue("(-2", "_2", TransTypes.__2)]
        [ValidValue("(-3", "_3", TransTypes.__3)]
        [ValidValue("(-4", "_4", TransTypes.__4)]
        [ValidValue("(-5", "_5", TransTypes.__5)]
        [ValidValue("-1", "All Transactions", TransTypes.AllTransactions)]
        [ValidValue("10000079", "TDS Adjustment", TransTypes.TDSAdjustment)]
        [ValidValue("13", "A/R Invoice", TransTypes.ARInvoice)]
        [ValidValue("132", "Correction Invoice", TransTypes.CorrectionInvoice)]
        [ValidValue("14", "A/R Credit Memo", TransTypes.ARCreditMemo)]
        [ValidValue("140000009", "Outgoing Excise Invoice", TransTypes.OutgoingExciseInvoice)]
        [ValidValue("140000010", "Incoming Excise Invoice", TransTypes.IncomingExciseInvoice)]
        [ValidValue("15", "Delivery", TransTypes.Delivery)]
        [ValidValue("16", "Returns", TransTypes.Returns)]
        [ValidValue("162", "Inventory Valuation", TransTypes.InventoryValuation)]
        [ValidValue("163", "A/P Correction Invoice", TransTypes.APCorrectionInvoice)]
        [ValidValue("164", "A/P Correction Invoice Reversal", TransTypes.APCorrectionInvoiceReversal)]
        [ValidValue("165", "A/R Correction Invoice", TransTypes.ARCorrectionInvoice)]
        [ValidValue("166", "A/R Correction Invoice Reversal", TransTypes.ARCorrectionInvoiceReversal)]
        [ValidValue("18", "A/P Invoice", TransTypes.APInvoice)]
        [ValidValue("182", "BoE Transaction", TransTypes.BoETransaction)]
        [ValidValue("19", "A/P Credit Memo", TransTypes.APCreditMemo)]
        [ValidValue("-2", "Opening Balance", TransTypes.OpeningBalance)]
        [ValidValue("20", "Goods Receipt PO", TransTypes.GoodsReceiptPO)]
        [ValidValue("202", "Production Order", TransTypes.ProductionOrder)]
        [ValidValue("203", "A/R Down Payment", TransTypes.ARDownPayment)]
        [ValidValue("204", "A/P Down Payment", TransTypes.APDownPayment)]
        [ValidValue("21", "Goods Return", TransTypes.GoodsReturn)]
        [ValidValue("24", "Incoming Payment", TransTypes.IncomingPayment)]
        [ValidValue("25", "Deposit", TransTypes.Deposit)]
        [ValidValue("-3", "Closing Balance", TransTypes.ClosingBalance)]
        [ValidValue("30", "Journal Entry", TransTypes.JournalEntry)]
        [ValidValue("321", "Internal Reconciliation", TransTypes.InternalReconciliation)]
        [ValidValue("46", "Vendor Payment", TransTypes.VendorPayment)]
        [ValidValue("57", "Checks for Payment", TransTypes.ChecksForPayment)]
        [ValidValue("58", "Stock Update", TransTypes.StockUpdate)]
        [ValidValue("59", "Goods Receipt", TransTypes.GoodsReceipt)]
        [ValidValue("60", "Goods Issue", TransTypes.GoodsIssue)]
        [ValidValue("67", "Inventory Transfers", TransTypes.InventoryTransfers)]
        [ValidValue("68", "Work Instructions", TransTypes.WorkInstructions)]
        [ValidValue("69", "Landed Costs", TransTypes.LandedCosts)]
        [ValidValue("76", "Postdated Deposit", TransTypes.PostdatedDeposit)]
        public ValueColumn<JDT1.TransTypes> TransType
        {
            get => _transType;
            set => UpdateColumn(ref _transType, value);
        }

        /// <summary>
        /// Binds all five fields from one GetPropertyColumns call. A name missing from that
        /// dictionary makes the indexer throw KeyNotFoundException, so the constructor fails.
        /// </summary>
        public JDT1Row()
        {
            // NOTE: This only sets the column to the desired type. The actual column 'value' is never set.
            ReadOnlyDictionary<string, Column> cols = GetPropertyColumns();
            // The names are qualified with JDT1 because inside JDT1Row the bare names resolve to
            // this class's properties, which hide the inherited constants of the same names.
            SetColumn(ref _account, cols[JDT1.Account]);
            SetColumn(ref _line_ID, cols[JDT1.Line_ID]);
            SetColumn(ref _shortName, cols[JDT1.ShortName]);
            SetColumn(ref _transId, cols[JDT1.TransId]);
            SetColumn(ref _transType, cols[JDT1.TransType]);

        }

        #endregion Columns

        #region Implementation of abstract methods

        /// <summary>
        /// Passes the caller's dictionary and flag unchanged to the helper for each of the five
        /// fields, each by ref so the helper can replace the field.
        /// </summary>
        internal override void UpdateColumnValues(IDictionary<string, object> values, bool valuesAreDbValues = false)
        {
            // NOTE: ordering of this needs to match the order of the fields as defined above
            UpdateColumnFromValues(ref _account, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _line_ID, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _shortName, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _transId, values, valuesAreDbValues);
            UpdateColumnFromValues(ref _transType, values, valuesAreDbValues);

        }

        internal override Dictionary<string, (Column column, object value)> GetColumnValues(bool valuesAreDbValues = false)
        {
            // A fresh dictionary is built per call. The tuple names left off the local do not
            // change its type, so it is returned as is.
            Dictionary<string, (Column, object)> dict = new();

            // NOTE: ordering of this needs to match the order of the fields as defined above
            AddColumnToDictionary(ref _account, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _line_ID, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _shortName, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _transId, dict, valuesAreDbValues);
            AddColumnToDictionary(ref _transType, dict, valuesAreDbValues);

            return dict;
        }

        /// <summary>
        /// Hides the base Clone so the copy comes back typed as JDT1Row through
        /// Clone&lt;JDT1Row&gt;.
        /// </summary>
        public new JDT1Row Clone()
        {
            return Clone<JDT1Row>(this);
        }

        /// <summary>
        /// TransId comes first even though Line_ID is declared first among the fields.
        /// GetPrimaryKeys and SetPrimaryKeys follow this key order, not the field order.
        /// </summary>
        public override string[] GetPrimaryKeyColumns()
        {
            return new string[]
            {
                JDT1.TransId,
                JDT1.Line_ID,
            };
        }

        /// <summary>
        /// For example, TransId 1200 and Line_ID 3 give { "1200", "3" }.
        /// </summary>
        public override string[] GetPrimaryKeys()
        {
            return new string[]
            {
                _transId.Value.ToString(), _line_ID.Value.ToString(), 
            };
        }

        public override Result SetPrimaryKeys(params string[] keys)
        {
            // Null, an empty call or any count other than two fails before either field changes.
            if (keys == null || keys.Length != 2)
            {
                return Result.Fail("Invalid set of keys");
            }

            // TransId is updated before Line_ID. If the Line_ID update throws, TransId keeps its
            // new value and the method still returns a failure.
            try
            {
                UpdateColumn(ref _transId, keys[0]);
                UpdateColumn(ref _line_ID, keys[1]);
            }
            catch (Exception ex)
            {
                return ex.AsResult("Unable to set all keys");
            }

            return Result.SuccessResult;
        }

        /// <summary>
        /// This must match the two names in GetPrimaryKeyColumns and the length SetPrimaryKeys
        /// checks.
        /// </summary>
        public override int GetPrimaryKeyCount() => 2;

        #endregion Implementation of abstract methods

    }
}
