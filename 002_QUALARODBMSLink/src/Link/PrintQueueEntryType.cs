/*
 * Lists the kinds of print queue entry; Fallback is the default value 0.
 */
namespace QUALARO.DBMS.Link;

public enum PrintQueueEntryType
{
    Fallback,
    AutomationRequestUi,
    AutomationRequestUiInProgress
}
