using System;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Header data of an SAP draft (ODRF).
    /// </summary>
    public class Draft
    {
        public QualaroObjTypes ObjectType { get; set; }
        public DocumentType DocumentType { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public string NumAtCard { get; set; }
        public DateTime DocDate { get; set; }
        public DateTime DocDueDate { get; set; }
        public string CurrencyCode { get; set; }
        public decimal DocTotal { get; set; }
        public decimal VatSum { get; set; }
        public decimal DiscountSum { get; set; }
        public decimal FreightTotal { get; set; }
    }

    /// <summary>
    /// Item or service document (DocType "I" or "S").
    /// </summary>
    public enum DocumentType
    {
        Item,
        Service
    }

    /// <summary>
    /// A line of an SAP document.
    /// </summary>
    public class DocumentLine
    {
        public int DocEntry { get; set; }
        public int LineNumber { get; set; }
        public string ItemCode { get; set; }
        public string Description { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public float Quantity { get; set; }
        public decimal UnitPrice { get; set; }
        public float DiscountPercentage { get; set; }
        public decimal LineTotal { get; set; }
        public string VatGroup { get; set; }
    }

    /// <summary>
    /// The data of a draft that an archive is linked to.
    /// </summary>
    public class DraftExtData
    {
        public SboId Id { get; set; }
        public string DocNum { get; set; }
        public int QualaroDmsId { get; set; }
        public ODRF.WddStatuses ApprovalStatus { get; set; }
    }

    /// <summary>
    /// A line of the base document of a draft, beside the draft's values for the correction of the draft.
    /// </summary>
    public class DraftCorrectionBaseLines
    {
        public bool Selected { get; set; }
        public bool Exists { get; set; }
        public string ObjectType { get; set; }
        public int DocEntry { get; set; }
        public int DocNum { get; set; }
        public int LineId { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public string NumAtCard { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string ItemCatalogNumber { get; set; }
        public string AccountCode { get; set; }
        public string VatGroup { get; set; }
        public decimal Quantity { get; set; }
        public decimal OpenQuantity { get; set; }
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public decimal DraftQuantity { get; set; }
        public decimal DraftPrice { get; set; }
        public decimal DraftDiscount { get; set; }
        public string OcrCode { get; set; }
        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }
        public string OcrCode4 { get; set; }
        public string OcrCode5 { get; set; }
    }

    /// <summary>
    /// The archive data of one inbox row.
    /// </summary>
    public class InboxRowData
    {
        public int ArchiveTypeId { get; set; }
        public string ArchiveTypeName { get; set; }
        public int CategoryId { get; set; }
        public string Dictionary { get; set; }
        public string Reference { get; set; }
    }
}
