/*
 * Answers version-specific lookup questions by overriding SapLookUp members for a given SAP
 * version number. It adds one capability flag to the base set, and it answers, per object type,
 * whether a type carries data ownership for documents or for master data. It also gives the name
 * of the field that holds the owner. The two Has methods only say yes or no, while
 * GetDataOwnershipFieldName names the field for the document types it knows and passes every other
 * type to the base class.
 */
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.Globals.SAP.LookUp {

    /// <summary>
    /// Look Up Objekt für die SAP Expansion Version 9.2
    /// </summary>
    /// <seealso cref="QUALARO.Globals.SAP.LookUp.SapLookUp" />
    internal class SapLookUpExpansion92 : SapLookUp {

        #region constructor

        /// <summary>
        /// Initialisiert eine neue Instanz der "SapLookUpExpansion92"-Klasse.
        /// </summary>
        /// <param name="sapVersion">SAP Versionsnummer.</param>
        internal SapLookUpExpansion92(int sapVersion) : base(sapVersion) { }

        #endregion

        #region method

        /// <summary>
        /// Reports the API capabilities as a flag set built on top of the base result.
        /// </summary>
        public override ApiCapabilities GetApiCapabilities() {
            // The bitwise OR keeps every flag the base already reports and adds CommonSettingsXml.
            // If the base already contains that flag, the result is unchanged.
            return base.GetApiCapabilities() | ApiCapabilities.CommonSettingsXml;
        }

        /// <summary>
        /// Gibt an, ob das Objekt das Feld OwnerCode oder Owner für die Datenowner-Berechtigung für Belege besitzt
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public override bool HasDocumentDataOwnership(QualaroObjTypes objType) {
            // Exactly 19 document types return true; every other value returns false, including
            // oBusinessPartners.
            switch (objType) {
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oPurchaseRequest:
                    // Each of these 19 types is also true in HasBusinessPartnerDataOwnership, and
                    // GetDataOwnershipFieldName names an owner field for each one.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gibt an, ob das Objekt das Feld OwnerCode oder Owner für die Datenowner-Berechtigung für Stammdaten besitzt
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public override bool HasBusinessPartnerDataOwnership(QualaroObjTypes objType) {
            // Returns true for 30 types: the 19 document types from HasDocumentDataOwnership plus
            // 11 more. The extra ones include payments, contacts, stock transfers, drafts and
            // service objects. oBusinessPartners itself is not listed and returns false.
            switch (objType) {
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPaymentsDrafts:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oCustomerEquipmentCards:
                case QualaroObjTypes.oServiceContracts:
                case QualaroObjTypes.oServiceCalls:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oBlanketAgreement:
                case QualaroObjTypes.oPurchaseRequest:
                    // A type is true here even when GetDataOwnershipFieldName has no case of its
                    // own for it. Examples are oContacts, oDrafts and oServiceCalls, whose field
                    // name then comes from the base class.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gibt den Feldnamen für den Dateneigentümer des Objekttyps zurück
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public override string GetDataOwnershipFieldName(QualaroObjTypes objType) {
            // Names the field for oBusinessPartners and for 18 document types, and gives a
            // different name for oSalesOpportunities. All other types get the base answer, so
            // adding a type to HasDocumentDataOwnership without a case here leaves its field name
            // to the base class.
            switch (objType) {
                case QualaroObjTypes.oBusinessPartners:
                case QualaroObjTypes.oInvoices:
                case QualaroObjTypes.oCreditNotes:
                case QualaroObjTypes.oDeliveryNotes:
                case QualaroObjTypes.oReturns:
                case QualaroObjTypes.oOrders:
                case QualaroObjTypes.oPurchaseInvoices:
                case QualaroObjTypes.oPurchaseCreditNotes:
                case QualaroObjTypes.oPurchaseDeliveryNotes:
                case QualaroObjTypes.oPurchaseReturns:
                case QualaroObjTypes.oPurchaseOrders:
                case QualaroObjTypes.oQuotations:
                case QualaroObjTypes.oCorrectionInvoice:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oReturnRequest:
                case QualaroObjTypes.oGoodsReturnRequest:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oPurchaseRequest:
                    // oBusinessPartners is mapped here although both Has methods in this class
                    // return false for it.
                    return "OwnerCode";
                case QualaroObjTypes.oSalesOpportunities:
                    // oSalesOpportunities is the only type here whose owner field is "Owner"
                    // rather than "OwnerCode".
                    return "Owner";
                default:
                    // Types with no case here, including those that are true only in
                    // HasBusinessPartnerDataOwnership, receive whatever the base class returns.
                    return base.GetDataOwnershipFieldName(objType);
            }
        }

        #endregion
    }
}
