namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Names of the QUALARO tables and of their columns, by the aliases the queries give the tables.
    /// The column constants are named like their columns, so nameof() gives the column name too.
    /// </summary>
    internal static class Names
    {
        internal static class QUALAROArchive
        {
            public const string ARCHIVE = "@QUALARO_ARCHIVE";
            public const string ARCHIVETYPE = "@QUALARO_ARCHIVETYPE";
            public const string ATTACHMENTS = "@QUALARO_ATTACHMENTS";
            public const string B1TOARCHIVE = "@QUALARO_B1TOARCHIVE";
        }

        /// <summary>Columns of @QUALARO_ARCHIVE.</summary>
        internal static class A
        {
            public const string DocEntry = "DocEntry";
            public const string CreateDate = "CreateDate";
            public const string UpdateDate = "UpdateDate";
            public const string UpdateTime = "UpdateTime";
            public const string Remark = "Remark";
            public const string U_ArchiveTypeId = "U_ArchiveTypeId";
            public const string U_CategoryId = "U_CategoryId";
            public const string U_FileName = "U_FileName";
            public const string U_Reference = "U_Reference";
        }

        /// <summary>Columns of @QUALARO_B1TOARCHIVE.</summary>
        internal static class BA
        {
            public const string U_ArchiveId = "U_ArchiveId";
            public const string U_ObjType = "U_ObjType";
        }

        /// <summary>Columns of @QUALARO_REVISIONARCHIVE.</summary>
        internal static class RA
        {
            public const string DocEntry = "DocEntry";
            public const string U_BaseId = "U_BaseId";
            public const string U_RevisionNumber = "U_RevisionNumber";
        }

        /// <summary>Columns of @QUALARO_ATTACHMENTS.</summary>
        internal static class ATTACHMENTS
        {
            public const string U_ThumbnailId = "U_ThumbnailId";
        }
    }
}
