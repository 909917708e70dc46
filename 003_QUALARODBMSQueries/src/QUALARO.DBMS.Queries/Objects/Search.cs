using System;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// A search of the archive by text and filters. Fields left null do not filter.
    /// </summary>
    public class Search
    {
        /// <summary>Text searched in dictionary, reference and file name.</summary>
        public string Query { get; set; }
        public int? ObjectType { get; set; }
        public bool IsDraftsOnly { get; set; }
        public int? Category { get; set; }
        public int? Department { get; set; }
        public DateTimeOffset? From { get; set; }
        public DateTimeOffset? To { get; set; }
        /// <summary>The part of the results to return: first result (from 0) and count.</summary>
        public (int From, int Length)? Range { get; set; }
    }

    /// <summary>
    /// One search hit: the archive and the object it belongs to.
    /// </summary>
    public class SearchResult
    {
        public SearchResult(Archive archive, DocumentBase document)
        {
            Archive = archive;
            Document = document;
        }

        public Archive Archive { get; }
        public DocumentBase Document { get; }
    }

    /// <summary>
    /// An entry of @QUALARO_ARCHIVE.
    /// </summary>
    public class Archive
    {
        public Archive(int id, DateTime creationDate, ArchiveType archiveType)
        {
            Id = id;
            CreationDate = creationDate;
            ArchiveType = archiveType;
        }

        public int Id { get; }
        public DateTime CreationDate { get; }
        public ArchiveType ArchiveType { get; }
        public Category Category { get; set; }
        public Department Department { get; set; }
        public string Dictionary { get; set; }
        public string Reference { get; set; }
    }

    /// <summary>
    /// The object an archive belongs to: an SAP document or the inbox.
    /// </summary>
    public abstract class DocumentBase
    {
        protected DocumentBase(SboId id)
        {
            Id = id;
        }

        public SboId Id { get; }
        public DateTime? CreationDate { get; set; }
    }

    public class SapDocument : DocumentBase
    {
        public SapDocument(SboId id)
            : base(id)
        {
        }

        public BusinessPartner BusinessPartner { get; set; }
        public string Number { get; set; }
    }

    /// <summary>
    /// The inbox: archives linked to no SAP object.
    /// </summary>
    public class Inbox : DocumentBase
    {
        public static readonly Inbox Document = new Inbox();

        private Inbox()
            : base(SboId.Inbox)
        {
        }
    }

    public class BusinessPartner
    {
        public BusinessPartner(SboId id, string name)
        {
            Id = id;
            Name = name;
        }

        public SboId Id { get; }
        public string Name { get; }
    }

    public class Category
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Department
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
