/*
 * Answers fixed lookup questions about SAP object types: which document types can be the source of
 * a given document, how partner object types map to form type strings and back, how many key
 * fields a partner type has, and which field names hold the seller code, the printed flag and the
 * canceled flag. The methods here read and write no fields, so they can be called in any order.
 * The base-object lookup runs its candidates through IsDmsDocument and IsQualaroDmsEnumADocument
 * when the matching flags are set. The ownership members return fixed defaults and are virtual, so
 * a derived lookup can give answers per type.
 */
using QUALARO.Globals.SAP.Enumerations;
using System.Collections.Generic;

namespace QUALARO.Globals.SAP.LookUp {

    /// <summary>
    /// Basis-Klasse für alle Look-Ups
    /// </summary>
    public partial class SapLookUp {

        #region service

        /// <summary>
        /// Gibt für ein bestimmtes Dokument eine Liste an Quellobjekttypen wieder
        /// </summary>
        /// <param name="origin">Ursprungsobjekttyp.</param>
        /// <param name="onlyDmsType">Gibt an, ob die Quellobjekttypen auch im DMS verfügbar sein müssen.</param>
        /// <param name="onlyDocuments">Gibt an, nur Quellobjekttypen wiedergegben werden sollen, wenn sie dem Objekttyp QualaroDmsEnumADocuments entsprechen.</param>
        /// <returns>Objekttypen</returns>
        public List<QualaroObjTypes> GetBaseObjectTypesOfObjectType(QualaroObjTypes origin, bool onlyDmsType, bool onlyDocuments) {
            // A new list is built on every call, so callers may change the result freely. Origins
            // without a case below fall through the switch and get this list back empty, never
            // null; for example oQuotations or oReturns yield an empty list.
            var knownTypes = new List<QualaroObjTypes>();
            // Each case names the candidate source types for one origin and then filters them. The
            // result keeps the order in which the candidates are added.
            switch (origin) {
                // For a sales credit note, the candidates are returns, return requests, invoices
                // and down payments.
                case QualaroObjTypes.oCreditNotes: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oReturns);
                        potenatialTypes.Add(QualaroObjTypes.oReturnRequest);
                        potenatialTypes.Add(QualaroObjTypes.oInvoices);
                        potenatialTypes.Add(QualaroObjTypes.oDownPayments);

                        // Each candidate must pass every filter whose flag is set. With both flags
                        // false, the whole candidate list is returned unchanged. With both set, a
                        // candidate must satisfy both predicates.
                        foreach (var potential in potenatialTypes) {

                            // When onlyDmsType is true, a candidate that IsDmsDocument rejects is
                            // skipped before the second check is reached.
                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            // This is applied after the DMS check. When onlyDocuments is true,
                            // only candidates accepted by IsQualaroDmsEnumADocument remain.
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            // The candidate lists contain no duplicates, so knownTypes never holds
                            // the same type twice.
                            knownTypes.Add(potential);
                        }
                    }
                    // Each case ends with break, so exactly one candidate list is evaluated per
                    // call.
                    break;
                // For a sales invoice, the candidates are quotations, orders, delivery notes and
                // blanket agreements. Returns and down payments are not candidates here.
                case QualaroObjTypes.oInvoices: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oOrders);
                        potenatialTypes.Add(QualaroObjTypes.oDeliveryNotes);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
                // Delivery notes accept five candidates, including returns and invoices as well as
                // the usual quotation, order and blanket agreement chain.
                case QualaroObjTypes.oDeliveryNotes: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oOrders);
                        potenatialTypes.Add(QualaroObjTypes.oReturns);
                        potenatialTypes.Add(QualaroObjTypes.oInvoices);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }

                    break;
                // Example: origin oOrders with both flags false returns [oQuotations,
                // oBlanketAgreement] in that order. With onlyDmsType true, only the entries that
                // IsDmsDocument accepts remain.
                case QualaroObjTypes.oOrders: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
                // The purchase cases mirror the sales ones with purchase types. oBlanketAgreement
                // is shared by both sides because it is the same enum value in each.
                case QualaroObjTypes.oPurchaseCreditNotes: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseReturns);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseInvoices);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseDownPayments);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
                // For a purchase invoice, the candidates are purchase quotations, purchase orders,
                // purchase delivery notes and blanket agreements.
                case QualaroObjTypes.oPurchaseInvoices: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseOrders);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseDeliveryNotes);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
                // Purchase delivery notes take purchase returns and purchase invoices as
                // candidates as well, like the sales delivery note case.
                case QualaroObjTypes.oPurchaseDeliveryNotes: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseOrders);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseReturns);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseInvoices);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
                // Purchase orders are the only origin whose candidates include oPurchaseRequest.
                // No sales case has a request-type candidate apart from oReturnRequest for credit
                // notes.
                case QualaroObjTypes.oPurchaseOrders: {
                        var potenatialTypes = new List<QualaroObjTypes>();
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseRequest);
                        potenatialTypes.Add(QualaroObjTypes.oPurchaseQuotations);
                        potenatialTypes.Add(QualaroObjTypes.oBlanketAgreement);

                        foreach (var potential in potenatialTypes) {

                            if (onlyDmsType && !IsDmsDocument(potential)) continue;
                            if (onlyDocuments && !IsQualaroDmsEnumADocument(potential)) continue;

                            knownTypes.Add(potential);
                        }
                    }
                    break;
            }
            // The result may be empty even for a listed origin if the filters reject every
            // candidate.
            return knownTypes;
        }

        /// <summary>
        /// Gibt zu einem Mapping Objekttyp den entsprechenden Formulartyp wieder (für die direkte Suche)
        /// </summary>
        /// <param name="objType">Mapping Objekttyp</param>
        /// <returns>Formulartyp</returns>
        public string GetFormTypeFromPartnerObjType(PartnerObjType objType) {
            // For the ten partner types listed, this switch is the exact inverse of
            // GetPartnerObjTypeFromFormType. For example, MtfCpmVertrag gives "UDO_FT_VERTRAG",
            // and that string maps back to MtfCpmVertrag. Keep both methods in step when adding a
            // type.
            switch (objType) {
                case PartnerObjType.SmsPpsProductionOrder:
                    return "QYCPRDC";
                case PartnerObjType.SmsPpsBillOfMaterial:
                    return "QYCPDM";
                case PartnerObjType.ProcessForceQualityControlTest:
                    return "CT_PF_QCTest";
                case PartnerObjType.VariatecProjectMasterData:
                    return "TRI_F_PROJCT";
                case PartnerObjType.AutomotivePartnerOrder:
                    return "IAG_RAT";
                case PartnerObjType.AutomotivePartnerGoodsReceipt:
                    return "IAG_WAS";
                case PartnerObjType.OscSmartIntegrationGmbhPledges:
                    return "LOPLDG";
                case PartnerObjType.MtfCpmVertrag:
                    return "UDO_FT_VERTRAG";
                case PartnerObjType.OscLongTermSupplierDeclaration:
                    return "UDO_FT_OSC_LLE";
                case PartnerObjType.QualaroDebugType:
                    return "QUALARO_ExternalTypeForm";
                // Any partner type not listed has no form type, and callers get null rather than
                // an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gibt zu einem Formulartyp den entsprechenden Mapping Objekttyp wieder
        /// </summary>
        /// <param name="formType">Formulartyp</param>
        /// <returns>Mapping Objekttyp</returns>
        public PartnerObjType? GetPartnerObjTypeFromFormType(string formType) {
            // Matching on a string switch is exact and case-sensitive, so "qycprdc" does not match
            // "QYCPRDC". A null formType matches no case and reaches default without throwing.
            switch (formType) {
                case "QYCPRDC":
                    return PartnerObjType.SmsPpsProductionOrder;
                case "QYCPDM":
                    return PartnerObjType.SmsPpsBillOfMaterial;
                case "CT_PF_QCTest":
                    return PartnerObjType.ProcessForceQualityControlTest;
                case "TRI_F_PROJCT":
                    return PartnerObjType.VariatecProjectMasterData;
                case "IAG_RAT":
                    return PartnerObjType.AutomotivePartnerOrder;
                case "IAG_WAS":
                    return PartnerObjType.AutomotivePartnerGoodsReceipt;
                case "LOPLDG":
                    return PartnerObjType.OscSmartIntegrationGmbhPledges;
                case "UDO_FT_VERTRAG":
                    return PartnerObjType.MtfCpmVertrag;
                case "UDO_FT_OSC_LLE":
                    return PartnerObjType.OscLongTermSupplierDeclaration;
                case "QUALARO_ExternalTypeForm":
                    return PartnerObjType.QualaroDebugType;
                // The return type is nullable, so an unknown form type is reported as null instead
                // of a default enum value.
                default:
                    return null;
            }
        }


        /// <summary>
        /// Versucht die Anzahl der Schlüsselfelder zu einem Mapping Objekttyp zu bestimmen
        /// </summary>
        /// <param name="objType">Mapping Objekttyp</param>
        /// <returns>Anzahl der Schlüsselfelder</returns>
        public int GetKeyCountOfPartnerObjType(PartnerObjType objType) {
            // Every partner type that has a form type above also has a nonzero key count here. Any
            // other value falls to 0, which callers can treat as a type without known keys.
            switch (objType) {
                // This is the only partner type with two key fields. The other nine mapped types
                // each have one.
                case PartnerObjType.VariatecProjectMasterData:
                    return 2;
                case PartnerObjType.SmsPpsBillOfMaterial:
                case PartnerObjType.SmsPpsProductionOrder:
                case PartnerObjType.AutomotivePartnerOrder:
                case PartnerObjType.AutomotivePartnerGoodsReceipt:
                case PartnerObjType.OscSmartIntegrationGmbhPledges:
                case PartnerObjType.MtfCpmVertrag:
                case PartnerObjType.OscLongTermSupplierDeclaration:
                case PartnerObjType.QualaroDebugType:
                case PartnerObjType.ProcessForceQualityControlTest:
                    return 1;
                // A return of 0 means the type is not listed, not that the object has no keys.
                default:
                    return 0;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gibt an, ob das Objekt das Feld OwnerCode oder Owner für die Datenowner-Berechtigung für Belege besitzt
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public virtual bool HasDocumentDataOwnership(QualaroObjTypes objType) { return false; }

        /// <summary>
        /// Gibt an, ob das Objekt das Feld OwnerCode oder Owner für die Datenowner-Berechtigung für Stammdaten besitzt
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public virtual bool HasBusinessPartnerDataOwnership(QualaroObjTypes objType) { return false; }

        /// <summary>
        /// Gibt den Feldnamen für den Dateneigentümer des Objekttyps zurück
        /// </summary>
        /// <param name="objType">Kürzel des Objekttyps</param>
        /// <returns></returns>
        public virtual string GetDataOwnershipFieldName(QualaroObjTypes objType) { return null; }

        /// <summary>
        /// Liefert den Feldnamen des Verkäufercodes eines Objektes
        /// </summary>
        /// <param name="objTypes">Kürzel des Objektes</param>
        /// <returns>Feldname des Verkäufercodes</returns>
        public string GetSalesPartnerCodeFieldName(QualaroObjTypes objTypes) {
            // Twenty-three object types, covering sales and purchase documents, business partners,
            // contacts, inventory movements, opportunities and drafts, share the same field name.
            // Any other type gets null.
            switch (objTypes) {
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
                case QualaroObjTypes.oContacts:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oSalesOpportunities:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    // All listed types use the same field name, so callers can build a query on it
                    // without branching per type.
                    return "SlpCode";
                // Types such as oItems or oJournalEntries have no seller field here. Callers need
                // to check for null before using the name.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Liefert den Feldnamen des Gedruckt-Kennzeichens eines Objektes
        /// </summary>
        /// <param name="objTypes">Kürzel des Objektes</param>
        /// <returns>Feldname des Gedruckt-Kennzeichens</returns>
        public string GetPrintedFieldName(QualaroObjTypes objTypes) {
            // The list differs from the seller-code list. Payments, journal entries, pick lists,
            // production orders and inventory posting, opening balance and counting have a printed
            // flag but no seller code. Business partners, contacts and sales opportunities have a
            // seller code but no printed flag.
            switch (objTypes) {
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
                case QualaroObjTypes.oJournalVoucherEntry:
                case QualaroObjTypes.oJournalEntries:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oPickLists:
                case QualaroObjTypes.oProductionOrders:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oInventoryPosting:
                case QualaroObjTypes.oInventoryOpeningBalance:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oInventoryCounting:
                case QualaroObjTypes.oPurchaseRequest:
                    // One field name is shared by all twenty-nine listed types. Any other type
                    // returns null.
                    return "Printed";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Liefert den Feldnamen des Storniert-Kennzeichens eines Objektes
        /// </summary>
        /// <param name="objTypes">Kürzel des Objektes</param>
        /// <returns>Feldname des Storniert-Kennzeichens</returns>
        public string GetCanceledFieldName(QualaroObjTypes objTypes) {
            // Two spellings are returned depending on the type. Callers must use the returned
            // string exactly and not normalise its case.
            switch (objTypes) {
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
                case QualaroObjTypes.oInventoryGenEntry:
                case QualaroObjTypes.oInventoryGenExit:
                case QualaroObjTypes.oStockTransfer:
                case QualaroObjTypes.oDrafts:
                case QualaroObjTypes.oDownPayments:
                case QualaroObjTypes.oPurchaseDownPayments:
                case QualaroObjTypes.oPurchaseQuotations:
                case QualaroObjTypes.oInventoryTransferRequest:
                case QualaroObjTypes.oPurchaseRequest:
                    // Documents, drafts, inventory movements and request types use the upper-case
                    // spelling.
                    return "CANCELED";
                // Items, incoming and vendor payments, landed costs and pick lists use the
                // mixed-case spelling. For example, oPickLists gives "Canceled" while oOrders
                // gives "CANCELED".
                case QualaroObjTypes.oItems:
                case QualaroObjTypes.oIncomingPayments:
                case QualaroObjTypes.oVendorPayments:
                case QualaroObjTypes.oLandedCosts:
                case QualaroObjTypes.oPickLists:
                    return "Canceled";

                // A type in neither group, such as oBusinessPartners or oJournalEntries, gets
                // null, meaning no canceled flag is known for it.
                default:
                    return null;
            }
        }

        #endregion
    }
}
