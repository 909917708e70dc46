using System;
using QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive;
using QUALARO.Globals.SAP.Enumerations;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// An attachment of an archive (@QUALARO_ATTACHMENTS).
    /// </summary>
    public class Attachment
    {
        public Attachment(int id, string dictionary, int fileId, string fileName, string language, int thumbnailId)
        {
            Id = id;
            Dictionary = dictionary;
            FileId = fileId;
            FileName = fileName;
            Language = language;
            ThumbnailId = thumbnailId;
        }

        public int Id { get; }
        public string Dictionary { get; }
        public int FileId { get; }
        public string FileName { get; }
        public string Language { get; }
        public int ThumbnailId { get; }
    }

    /// <summary>
    /// A file read from the archive, with the archive or attachment it belongs to.
    /// </summary>
    public class GetFileReturn
    {
        public int Id { get; set; }
        public int ArchiveId { get; set; }
        public int AttachmentId { get; set; }
        public string Filename { get; set; }
        public byte[] File { get; set; }
    }

    /// <summary>
    /// One change of an archive (@QUALARO_ARCHIVECHANGELOG).
    /// </summary>
    public class Changelog
    {
        public int ArchivId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserCode { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int DepartmentId { get; set; }
        public string DepartmentName { get; set; }
        public string Dictionary { get; set; }
        public string Reference { get; set; }
    }

    /// <summary>
    /// Who may see an archive: its link, owner, group, category and approval users.
    /// </summary>
    public class AuthorizationInformation
    {
        public QualaroObjTypes Type { get; set; }
        public string BusinessPartner { get; set; }
        public string Creator { get; set; }
        public string Owner { get; set; }
        public int? GroupId { get; set; }
        public int? CategoryId { get; set; }
        public B1TOARCHIVE.UserAccessIds UserAccessId { get; set; }
        public string QualaroInitiator { get; set; }
        public string QualaroAuthorizer { get; set; }
    }

    /// <summary>
    /// An object type the archive knows (@QUALARO_OBJTYPES).
    /// </summary>
    public class ObjectType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A pre-system whose documents are archived (@QUALARO_PRESYSTEMS).
    /// </summary>
    public class PreSystem
    {
        public int DocEntry { get; set; }
        public string DbDescription { get; set; }
        public string PreSystemName { get; set; }
        public Guid ErpIdentifier { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// Size and free space of a volume the database lies on.
    /// </summary>
    public class DiskSpaceInfo
    {
        public string VolumeMountPoint { get; set; }
        public long TotalBytes { get; set; }
        public long AvailableBytes { get; set; }
    }

    /// <summary>
    /// PDF/A conformance levels (Id of @QUALARO_PDFTYPES, U_PdfType of @QUALARO_ARCHIVE).
    /// </summary>
    public enum PdfaFormats
    {
        PDF1A = 11,
        PDF1B = 12,
        PDF2A = 21,
        PDF2B = 22,
        PDF2U = 23,
        PDF3A = 31,
        PDF3B = 32,
        PDF3U = 33
    }
}
