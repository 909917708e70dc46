/*
 * Wraps one static logging host and its "Log" logger, both created in the static constructor so
 * that Logger works before Initialize is called. Initialize adds file writers under the given
 * folder, and Close disposes the host. LogFailedResult turns a failed Result into a single message
 * on Logger.
 */
using System;
using QUALARO.DBMS.Database;
using QUALARO.Globals.Utility;
using QUALARO.Logging;
using System.IO;

namespace MiteTo.Logic
{
  public static class Log
  {
    private static readonly Logging Host;

    static Log()
    {
      Host   = new Logging("MiteTo", true);
      Logger = Host["Log"];
    }

    public static Logger Logger { get; private set; }

    public static void Initialize(string logFolder)
    {
      // Does nothing unless the host still reports that it is bootstrapping.
      if (!Host.Bootstrap) return;

      // Messages above Trace go to logs.txt and messages at Trace or below go to debugLogs.txt, so
      // each message from this logger lands in exactly one of the two files.
      Host.RegisterLogWriter(
        new LogFileWriter(Path.Combine(logFolder, "logs.txt"),
                          Filter.LoggerName(Logger.Name)
                             .And(new LogMessageFilter((Message m, string _, string _) => m.Level > LogLevel.Trace))));

      Host.RegisterLogWriter(
        new LogFileWriter(Path.Combine(logFolder, "debugLogs.txt"),
                          Filter.LoggerName(Logger.Name)
                             .And(new LogMessageFilter((Message m, string _, string _) => m.Level <= LogLevel.Trace))));

      Host.RegisterLogWriter(new LogFileWriter(Path.Combine(logFolder, "internal.txt"), Filter.InternalOnly));
      Host.EndBootstrap();
    }

    public static void Close()
    {
      Host.Dispose();
    }

    public static void LogFailedResult(Result result, LogLevel logLevel = LogLevel.Warning)
    {
      if (result.Success)
        return;

      // For a QueryResult the message includes its query. Any other result, or a null from that
      // call, falls back to Message.
      string resultMessage = ((result as QueryResult)?.GetMessageWithQuery()) ?? result.Message;

      IMessageContent content;

      // Without an exception, an empty message means nothing is logged. With an exception, a
      // non-empty message is kept as a comment on it.
      if (result.Exception == null)
      {
        if (Strings.IsNullOrEmpty(resultMessage))
          return;

        content = new TextContent(resultMessage);
      }
      else
      {
        content = !Strings.IsNullOrEmpty(resultMessage)
                    ? new CommentedExceptionContent(resultMessage, result.Exception)
                    : new ExceptionContent(result.Exception);
      }

      Logger.LogNewMessage(new Message(logLevel, content));
    }
  }
}
