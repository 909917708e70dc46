/*
 * Registers a writer whose filter admits only the "Move" logger at Info or above, logs three
 * messages of which only one passes, and checks that the writer receives exactly that one.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using QUALARO.Logging;
using Xunit;

namespace Backend.Tests.Logging
{
    // Job 24: a logging host with named loggers, writers and filters.
    public class LoggingTests
    {
        class RecordingWriter : LogWriter
        {
            public readonly BlockingCollection<string> Received = new BlockingCollection<string>();

            public RecordingWriter(LogMessageFilter filter) : base(filter) { }

            protected override void OnNewMessage(Logger logger, NewMessageEventArgs args)
            {
                Received.Add($"{logger.Name}:{args.Message.Level}:{args.Message.Content.GetDescription()}");
            }
        }

        [Fact]
        public void AWriterReceivesWhatPassesItsFilterOnly()
        {
            using var host = new QUALARO.Logging.Logging("Tests");
            // The filter gets the message, the logger name and the thread; Debug on "Move" and
            // Error on "Login" both fail it.
            var writer = new RecordingWriter((message, logger, thread) => logger == "Move" && message.Level >= LogLevel.Info);
            host.RegisterLogWriter(writer);

            Assert.Same(host["Move"], host.GetCreateLogger("Move"));
            host["Move"].Debug("too low");
            host["Login"].Error("other logger");
            host["Move"].Error("moved 2 files", "tag");

            Assert.True(writer.Received.TryTake(out string received, TimeSpan.FromSeconds(5)));
            Assert.Equal("Move:Error:moved 2 files", received);
            // Gives a wrongly admitted message time to arrive before the queue is checked for
            // being empty.
            Thread.Sleep(200);
            Assert.Empty(writer.Received);
        }
    }
}
