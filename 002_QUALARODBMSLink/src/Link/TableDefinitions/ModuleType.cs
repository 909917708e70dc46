using System;
using System.ComponentModel;

namespace QUALARO.DBMS.Link.TableDefinitions;

[Flags]
public enum ModuleType
{
    [Description("Dms")]
    Dms = 0,
    [Description("Adc")]
    Adc = 1,
    [Description("ZUGFeRD")]
    Zugferd = 2,
    [Description("SwissQr")]
    SwissQr = 4,
    Automation = Adc | Zugferd | SwissQr
}
