/*
 * Defines combinable API capability flags and the kinds of archive access.
 */
using System;

namespace QUALARO.Globals.SAP.Enumerations
{
    [Flags]
    public enum ApiCapabilities
    {
        /// <summary>
        /// Powers of two, so flags combine without overlapping.
        /// </summary>
        UserGroups = 0x00000001,
        CommonSettingsXml = 0x00000002,
    }
    public enum ArchiveAccessType
    {
	    View = 0,
        EditView = 1,
        Edited = 2,
        RecognitionChanged = 4, 
        ThumbnailView = 5,
        Exported = 6,
    }

}
