/*
 * Flag set of product modules, each tagged with a Description text; values are powers of two, so
 * modules combine with bitwise or.
 */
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
    [Description("DocumentRecognition")]
    documentRecognition = 8,
    [Description("MobileCapture")]
    mobileCapture = 16,
    [Description("AP")]
    AP = 32,
    [Description("GR")]
    GR = 64,
    [Description("CashFlow")]
    CASH_FLOW = 128,
    [Description("CRM")]
    CRM = 256,
    /// <summary>
    /// Adc, Zugferd and SwissQr combine to 1 | 2 | 4 = 7.
    /// </summary>
    Automation = Adc | Zugferd | SwissQr,
    /// <summary>
    /// None and notSet both equal 0, the same value as Dms, so the three cannot be told apart once
    /// stored.
    /// </summary>
    None = Dms,
    notSet = Dms
}
