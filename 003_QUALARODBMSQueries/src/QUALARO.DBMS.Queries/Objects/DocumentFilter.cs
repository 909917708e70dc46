using System;
using System.Collections.Generic;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Filter of the archived documents (GetDocuments) and of the SAP documents they belong to. Fields left null do not filter.
    /// </summary>
    public class DocumentFilter : SapB1DocumentFilter
    {
        public int? ArchiveIdFrom { get; set; }
        public int? ArchiveIdTo { get; set; }
        public DateTime? ArchiveDateFrom { get; set; }
        public DateTime? ArchiveDateTo { get; set; }
        public ArchiveType? ArchiveType { get; set; }
        public int? Category { get; set; }
        public bool? ShowLinkedDocuments { get; set; }
    }

    /// <summary>
    /// Filter of the SAP Business One documents (GetSapB1Documents, GetNotArchivedDocuments). Fields left null do not filter.
    /// </summary>
    public class SapB1DocumentFilter
    {
        public SboId? SboId { get; set; }
        public QualaroObjTypes? ObjectType { get; set; }
        public List<QualaroObjTypes> ObjectTypes { get; set; }
        public string PrimaryKey1From { get; set; }
        public string PrimaryKey1To { get; set; }
        public string PrimaryKey2From { get; set; }
        public string PrimaryKey2To { get; set; }
        public string DocNumFrom { get; set; }
        public string DocNumTo { get; set; }
        public DateTime? DocumentDateFrom { get; set; }
        public DateTime? DocumentDateTo { get; set; }
        public DateTime? DueDateFrom { get; set; }
        public DateTime? DueDateTo { get; set; }
        public string CardCodeFrom { get; set; }
        public string CardCodeTo { get; set; }
        public int? CardGroup { get; set; }
        public int? SalesPerson { get; set; }
        public string SapReference { get; set; }
        public string DistributionRule { get; set; }
        public string FinancialProject { get; set; }
        public DocProps? DocumentProperties { get; set; }
        /// <summary>Values of the DocStatus field, e.g. "O" or "OC".</summary>
        public string DocStatus { get; set; }
        /// <summary>Values of the Printed field, e.g. "Y" or "NY".</summary>
        public string Printed { get; set; }
        /// <summary>Values of the CANCELED field, e.g. "N" or "NY".</summary>
        public string Canceled { get; set; }
    }

    /// <summary>
    /// Document properties to filter SAP documents by.
    /// </summary>
    [Flags]
    public enum DocProps
    {
        None = 0,
        VatZero = 1,
        VatGreaterZero = 2,
        VatMask = VatZero | VatGreaterZero
    }

    /// <summary>
    /// An SAP Business One document: its id and the header data shown with archived documents.
    /// </summary>
    public class SapB1Document
    {
        public QualaroObjTypes ObjType { get; set; }
        public string PrimaryKey1 { get; set; }
        public string PrimaryKey2 { get; set; }
        public string DocNum { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public string SapReference { get; set; }
        public DateTime? DocumentDate { get; set; }
    }

    /// <summary>
    /// Archive ids split into pages of an inbox.
    /// </summary>
    public class ArchivePages
    {
        /// <summary>
        /// The archive ids of each page, by page number (from 1).
        /// </summary>
        public SortedDictionary<int, List<int>> Pages { get; } = new SortedDictionary<int, List<int>>();

        public void AddId(int archiveId, int page)
        {
            if (!Pages.TryGetValue(page, out List<int> ids))
            {
                ids = new List<int>();
                Pages.Add(page, ids);
            }
            ids.Add(archiveId);
        }
    }
}
