/*
 * Holds one archived document as a flat record whose properties run in groups: archive data, the
 * link to an SAP object, SAP header data, the Qm fields and the Adr/Adc fields. SboId is derived
 * from ObjType and the two keys on each read, and Copy overwrites the SAP identity and part of the
 * header from a SapB1Document such as GetSapB1Document returns. The FoundIn and ArchiveType enums
 * describe where a search hit lies and the kind of archive.
 */
using System;
using QUALARO.DBMS.Link.TableDefinitions;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROConfig;
using QUALARO.DBMS.Link.TableDefinitions.SAP;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// An archived document (@QUALARO_ARCHIVE) with its link to an SAP object (@QUALARO_B1TOARCHIVE).
    /// </summary>
    public class Document
    {
        public int ArchiveId { get; set; }
        public string FileName { get; set; }
        public DateTime ArchiveDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public string Dictionary { get; set; }
        public string Reference { get; set; }
        public string Remark { get; set; }
        public ArchiveType ArchiveTypeId { get; set; }
        public ModuleType ModuleType { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int DepartmentId { get; set; }
        public int RevisionBaseId { get; set; }
        public int RevisionNumber { get; set; }
        public int MaxRevisionNumber { get; set; }
        /// <summary>
        /// A plain int rather than DOCLINKTYPE.DLTypes, so it can hold values that enum does not
        /// name; compare after a cast.
        /// </summary>
        public int DocLinkType { get; set; }
        public FoundIn FoundIn { get; set; }

        public int B1ToArchiveId { get; set; }
        public bool IsB1ToArchivMissing { get; set; }
        public QualaroObjTypes ObjType { get; set; }
        public string ObjTypeName { get; set; }
        public string PrimaryKey1 { get; set; }
        public string PrimaryKey2 { get; set; }
        /// <summary>
        /// Built anew on every read, so it always matches the current ObjType and keys, including
        /// right after Copy.
        /// </summary>
        public SboId SboId => new SboId(ObjType, PrimaryKey1, PrimaryKey2);
        public string UserCodeCreator { get; set; }
        public string UserCodeOwner { get; set; }
        public string UserNameOwner { get; set; }
        public string UserCodeUpdate { get; set; }
        public B1TOARCHIVE.UserAccessIds UserAccessId { get; set; }
        public int UserGroupId { get; set; }
        public int? LinkingId { get; set; }
        public int NumberLinkings { get; set; }
        /// <summary>
        /// The only property here that starts as true; every other bool starts false.
        /// </summary>
        public bool ArchiveLinkingIsStrong { get; set; } = true;

        public string CardCode { get; set; }
        public string CardName { get; set; }
        public string DocNum { get; set; }
        public string SapReference { get; set; }
        public DateTime DocumentDate { get; set; }
        public DateTime DocumentDueDate { get; set; }
        public string DocType { get; set; }
        public decimal DocTotal { get; set; }
        public string CurrencyCode { get; set; }
        public bool HasBaseDocument { get; set; }
        public ODRF.WddStatuses ApprovalStatus { get; set; }
        public string ApprovalRemark { get; set; }

        public ARCHIVEQM.Statuses QmStatus { get; set; }
        public string QmInitiatorUserCode { get; set; }
        public string QmInitiatorUserName { get; set; }
        public string QmTargetUserCode { get; set; }
        public string QmTargetUserName { get; set; }
        public string QmRemark { get; set; }

        public int AdrFileId { get; set; }
        public string AdrStatus { get; set; }
        public string AdcProfileCode { get; set; }
        public string AdcErrorCode { get; set; }
        public ADRPACKAGES.Engines AdcEngine { get; set; }
        public string AdcSapJobState { get; set; }

        /// <summary>
        /// Takes the data of the linked SAP document.
        /// </summary>
        public void Copy(SapB1Document sapDocument)
        {
            // Expects a non-null argument, though GetSapB1Document returns a null document when no
            // row matches; DocumentDueDate, DocType, DocTotal, CurrencyCode and every property not
            // set below keep their values.
            ObjType = sapDocument.ObjType;
            PrimaryKey1 = sapDocument.PrimaryKey1;
            PrimaryKey2 = sapDocument.PrimaryKey2;
            CardCode = sapDocument.CardCode;
            CardName = sapDocument.CardName;
            DocNum = sapDocument.DocNum;
            SapReference = sapDocument.SapReference;
            // A missing SAP date becomes default(DateTime), that is DateTime.MinValue, since this
            // property is not nullable.
            DocumentDate = sapDocument.DocumentDate ?? default(DateTime);
        }
    }

    /// <summary>
    /// Where a full text search found a document.
    /// </summary>
    public enum FoundIn
    {
        /// <summary>
        /// Being 0, this is also the value of FoundIn on any Document that never had it set.
        /// </summary>
        DocumentOnly,
        AttachmentOnly,
        DocumentAndAttachment
    }

    /// <summary>
    /// The type of an archive (@QUALARO_ARCHIVETYPE holds one row per value, see SyncArchiveTypesWithEnum).
    /// </summary>
    public enum ArchiveType
    {
        /// <summary>
        /// 0 is the default, so a Document whose ArchiveTypeId is never set reports None.
        /// </summary>
        None = 0,
        Default = 1,
        Printed = 2,
        PdfPrintout = 3
    }
}
