/*
 * Declares the column names of the @QUALARO_ADRPROFILES table as string constants, together with
 * enums for the coded values some of those columns hold. ADRPROFILES has no fields or methods of
 * its own; it derives from TableDefinitionBase and gathers names that other code refers to as
 * ADRPROFILES.X.
 */
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.Globals.Utility;
using System;
using System.Data.Odbc;
using static System.Environment;

namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig
{
    public abstract class ADRPROFILES : TableDefinitionBase
    {
        public const string TableName = "@QUALARO_ADRPROFILES";

        public const string S_Code = "Code";
        public const string S_Name = "Name";
        public const string AdrDoc = "U_AdrDoc";
        public const string AsDefault = "U_AsDefault";
        public const string CapturePages = "U_CapturePages";
        public const string CstmBaseRef = "U_CstmBaseRef";
        public const string DocDateMode = "U_DocDateMode";
        public const string DueDateMode = "U_DueDateMode";
        public const string IfBarcode = "U_IfBarcode";
        public const string IfBpCatalog = "U_IfBpCatalog";
        public const string IfItmMaster = "U_IfItmMaster";
        public const string IfMnfctCode = "U_IfMnfctCode";
        public const string IsActive = "U_IsActive";
        public const string IsDefault = "U_IsDefault";
        public const string IsPurchase = "U_IsPurchase";
        public const string ItemExportMode = "U_ItemExportMode";
        public const string ItemFuzzy = "U_ItemFuzzy";
        public const string JrnlMemo = "U_JrnlMemo";
        public const string LastExportDate = "U_LastExportDate";
        public const string LastExportTime = "U_LastExportTime";
        public const string MaxPixelCount = "U_MaxPixelCount";
        public const string MaxPixelHeight = "U_MaxPixelHeight";
        public const string MaxPixelWidth = "U_MaxPixelWidth";
        public const string MinHorizntlLgt = "U_MinHorizntlLgt";
        public const string PackageTyp = "U_PackageTyp";
        public const string ReferenceField = "U_ReferenceField";
        public const string SapRecTyp = "U_SapRecTyp";
        public const string TrgObjTyp = "U_TrgObjTyp";
        public const string UserCodeOwner = "U_UserCodeOwner";
        public const string UserGrpOwner = "U_UserGrpOwner";
        public const string VerticalLineRmvl = "U_VerticalLineRmvl";

        /// <summary>
        /// These members have no explicit values, so each number is the member's position counted
        /// from 0 (ODeliveryNotes 0 through OOrders 6). The same holds for every enum here except
        /// EP_States, and reordering members would change what stored numbers mean.
        /// </summary>
        public enum AdrDocs { ODeliveryNotes, OInvoices, OPurchaseInvoices, OPurchaseDeliveryNotes, OPurchaseOrders, OQuotations, OOrders }

        public enum DocDateModes { SAPDefault, LowestFromBase, RecognitionDateUpdated }

        // U_Status of @QUALARO_DOCRECPRO; 0 (or NULL) is a document not yet in recognition, 11 the retry state
        public enum EP_States { PendingJob = 1, JobCreated = 2, JobInProgress = 3, AutomaticMapping = 4, InProgress = 5, ProfileLookupStarted = 6, OcrStarted = 7, CatalogCheckStarted = 8, Success = 9, QmError = 10, Error = 12, Cancel = 13, ManuallyProcessed = 14, ManuallyAccepted = 15 }

        public enum DueDateModes { SAPDefault, EarliestCashDiscount }

        public enum ReferenceFields { CustomLineField, DocNo, VendorRefNo, UserDefinedField }

        /// <summary>
        /// None comes first, so it is 0, which is the default value of an unset SapRecTyps.
        /// </summary>
        public enum SapRecTyps { None, Invoice, PaymentAdvice, PurchaseOrder, BusinessCard }

        /// <summary>
        /// The same document names carry different numbers here than in AdrDocs. OInvoices is 1 in
        /// both, but OOrders is 4 here and 6 in AdrDocs, so a number from one enum cannot be reused
        /// as the other.
        /// </summary>
        public enum TrgObjTyps { OcrDocType, OInvoices, OCreditNotes, ODeliveryNote, OOrders, OPurchaseInvoices, OPurchaseCreditNotes, OPurchaseDeliveryNotes, OPurchaseOrders, OIncomingPayments, OVendorPayments }
    }
}
