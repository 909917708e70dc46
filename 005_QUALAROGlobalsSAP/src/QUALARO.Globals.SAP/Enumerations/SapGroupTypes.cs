/*
 * Declares group kinds as single-bit flags so several can be combined in one value.
 */
using System;

namespace QUALARO.Globals.SAP.Enumerations;

[Flags]
public enum SapGroupTypes
{
    Authorization = 1,
    FormSettings = 2,
    Alerts = 4,
    UiConfigurationTemplates = 8,
    /// <summary>
    /// Sets all four bits, so All equals 15.
    /// </summary>
    All = Authorization | FormSettings | Alerts | UiConfigurationTemplates,
}
