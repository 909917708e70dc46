/*
 * Decides whether a writer accepts a message, given its logger and thread names.
 */
namespace QUALARO.Logging
{
    public delegate bool LogMessageFilter(Message message, string logger, string thread);
}
