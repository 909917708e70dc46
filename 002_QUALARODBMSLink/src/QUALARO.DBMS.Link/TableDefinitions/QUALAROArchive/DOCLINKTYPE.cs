namespace QUALARO.DBMS.Link.TableDefinitions.QUALAROArchive
{
    /// <summary>
    /// The link type of an archive (the DocLinkType column of the doc-link-type sub-query): 1 and 2 are the draft links,
    /// up to 3 drafts, above 3 other links.
    /// </summary>
    public static class DOCLINKTYPE
    {
        public static class ColumnAlias
        {
            /// <summary>
            /// The name of the link type column of the doc-link-type sub-query.
            /// </summary>
            public const string DocLinkType = "DocLinkType";
        }

        public enum DLTypes
        {
            NotLinked = 0,
            DraftPbl = 1,
            DraftPrivate = 2
        }
    }
}
