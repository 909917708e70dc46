namespace QUALARO.Logging
{
    /// <summary>
    /// Defines what the message content should be interpreted as
    /// </summary>
    public enum LogLevel
    {
        Trace,

        Debug,

        Info,

        Warning,

        Error,

        Critical
    }
}
