namespace QUALARO.Globals.SAP
{
    public static class Constants
    {
        public const int InboxThumbnailWidth = 320;
        /// <summary>
        ///  Height of the inbox thumbnail image
        /// </summary>
        public const int InboxThumbnailHeightFull = 446;
        /// <summary>
        ///  Height of the inbox thumbnail image if shortened
        /// </summary>
        public const int InboxThumbnailHeightShortened = 346;
    }
}
