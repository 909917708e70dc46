using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace QUALARO.Logging
{
    /// <summary>
    /// Represents well-defined channel or context for logging-related operation
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Shared instance that discards every message. It is built with the private constructor,
        /// so its name, host and queue are all null.
        /// </summary>
        public static Logger Void = new DummyLogger();

        /// <summary>
        /// Implementation of a Logger where no messages will actually be saved anywhere.
        /// Can be used as surrogate in Libraries to silently accept logging commands without actually doing anything.
        /// </summary>
        private class DummyLogger : Logger
        {
            /// <summary>
            /// Both LogNewMessage overloads do nothing, so the convenience methods never reach the
            /// null queue or host.
            /// </summary>
            public override void LogNewMessage(Message message)
            {
            }

            protected override void LogNewMessage(Message message, string sourceThreadName)
            {
            }
        }

        /// <summary>
        /// Implementation of a Logger that simply buffers incoming messages, without sending them into
        /// a Logging framework at any point. Messages added to a Logger of this type can be moved into
        /// a different logger or removed by external code.
        /// This enables the user to manage a Logger that collects incoming messages without using
        /// QUALARO.Logging.
        /// </summary>
        public sealed class MessageBufferLogger : Logger
        {
            /// <summary>
            /// This type keeps its own queue because the base constructor it uses creates none.
            /// MessagesInQueue is overridden to read this queue.
            /// </summary>
            private readonly ConcurrentQueue<NewMessageEventArgs> _messageQueue;

            public override Int32 MessagesInQueue
            {
                get
                {
                    return this._messageQueue.Count;
                }
            }

            public MessageBufferLogger() : this("MessageBufferLogger")
            {
            }

            /// <summary>
            /// The base constructor sets Host to Logging.InactiveLogging and does not validate the
            /// name.
            /// </summary>
            public MessageBufferLogger(string name) : base(name)
            {
                this._messageQueue = new ConcurrentQueue<NewMessageEventArgs>();
            }

            public void MoveBufferToLogger(Logger logger)
            {
                if (logger == null)
                {
                    return;
                }

                // Messages keep their original thread name and their FIFO order. If the target was
                // shut down, LogNewMessage throws here: the message just dequeued is lost and the
                // rest stay buffered.
                while (this._messageQueue.TryDequeue(out NewMessageEventArgs m))
                {
                    logger.LogNewMessage(m.Message, m.SourceThreadName);
                }
            }

            public void WriteMessages(LogWriter logWriter, Boolean removeMessages)
            {
                if (logWriter == null)
                {
                    return;
                }

                // Delivers in queue order. If a writer throws, the loop stops and the failing
                // message has already been removed.
                if (removeMessages)
                {
                    while (this._messageQueue.TryDequeue(out NewMessageEventArgs m))
                    {
                        // Writers see this buffer logger as the source, and its Host is
                        // InactiveLogging.
                        logWriter.ProcessNewMessage(this, m);
                    }
                }
                else
                {
                    // Works on a snapshot sorted by timestamp; OrderBy is stable, so equal times
                    // keep queue order. Messages added during the call are not written, and the
                    // buffer is left unchanged.
                    foreach (NewMessageEventArgs m in this._messageQueue.ToArray().OrderBy(e => e.Message.Timestamp))
                    {
                        logWriter.ProcessNewMessage(this, m);
                    }
                }
            }

            public void ClearQueue()
            {
                while (this._messageQueue.TryDequeue(out NewMessageEventArgs d))
                {
                }
            }

            protected override void LogNewMessage(Message message, string sourceThreadName)
            {
                try
                {
                    this._messageQueue.Enqueue(new NewMessageEventArgs(Thread.CurrentThread.Name, message));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Logging.InactiveLogging for buffer loggers and null for Logger.Void.
        /// </summary>
        public Logging Host { get; }

        public String Name { get; }

        /// <summary>
        /// Raised on a pool thread by ProcessOneMessageFromQueue, not on the thread that logged.
        /// Handler exceptions go to the internal logger.
        /// </summary>
        public event Action<Logger, NewMessageEventArgs> NewMessage;
        public event Action<Logger> OnShutdown;

        /// <summary>
        /// Amount of messages in queue, waiting to be sent into the writers (and therefore the destination)
        /// </summary>
        /// <remarks>
        /// This number can exceed 1 even if in normal circustances no more than 1 message should be queued
        /// if multiple threads add messages at the same time
        /// </remarks>
        public virtual Int32 MessagesInQueue
        {
            get
            {
                return this._incomingMessageQueue.Count;
            }
        }

        private readonly ConcurrentQueue<NewMessageEventArgs> _incomingMessageQueue;

        private Boolean _isShutDown;

        /// <summary>
        /// For subclasses that do not deliver through a Logging. No queue is created, and
        /// MessageBufferLogger overrides both LogNewMessage and MessagesInQueue.
        /// </summary>
        private protected Logger(string name)
        {
            this.Name = name;
            this.Host = Logging.InactiveLogging;
        }

        /// <summary>
        /// The name must not be null or whitespace, and host must not be null.
        /// </summary>
        internal Logger(String name, Logging host)
        {
            if (String.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException($"Invalid name: {(name == null ? "null" : "\"" + name + "\"")}", nameof(name));
            }

            this.Name = name;
            this.Host = host ?? throw new ArgumentNullException(nameof(host));
            this._incomingMessageQueue = new ConcurrentQueue<NewMessageEventArgs>();
            this._isShutDown = false;
        }

        private Logger()
        {
        }

        /// <summary>
        /// Log a new message by directly sending it into the logger
        /// </summary>
        /// <param name="message">Message object</param>
        /// <remarks>
        /// This method is preferrable if ono only has a Message instance and no convenience-function
        /// for the message type hat is required.
        /// It should not be used elsewhere.
        /// </remarks>
        public virtual void LogNewMessage(Message message)
        {
            // The calling thread's name is captured here because delivery happens later on a pool
            // thread.
            this.LogNewMessage(message, Thread.CurrentThread.Name);
        }

        protected virtual void LogNewMessage(Message message, string sourceThreadName)
        {
            // Null messages are ignored without error.
            if (message == null)
            {
                return;
            }

            if (sourceThreadName == null)
            {
                sourceThreadName = "";
            }

            // The shutdown check and the enqueue-and-schedule run under one lock, so Shutdown
            // cannot land between them. After Shutdown the caller gets InvalidOperationException;
            // it is thrown outside the try, so it is not reported internally.
            lock (this._incomingMessageQueue)
            {
                if (this._isShutDown)
                {
                    throw new InvalidOperationException($"Logger \"{this.Name}\" was shut down, no new messages may be added");
                }

                try
                {
                    this._incomingMessageQueue.Enqueue(new NewMessageEventArgs(sourceThreadName, message));
                    // One action is scheduled per enqueued message, so every message is dequeued
                    // once the pool runs.
                    this.Host.ScheduleMessageEvent(this);
                }
                catch (Exception e)
                {
                    // Failures of the internal logger itself are dropped, so that reporting them
                    // cannot recurse.
                    if (this.Host.InternalLogger != this)
                    {
                        this.Host.InternalLogger.Error($"Unable to log message in Logger \"{this.Name}\"; Origin={message.Origin}", e, nameof(Logging));
                    }
                }
            }
        }

        internal void Shutdown()
        {
            lock (this._incomingMessageQueue)
            {
                if (this._isShutDown)
                {
                    return;
                }

                this._isShutDown = true;
            }

            // Raised only once, and outside the lock.
            this.OnShutdown?.Invoke(this);
        }

        internal Boolean ProcessOneMessageFromQueue(out NewMessageEventArgs args)
        {
            // Returns false when another action already took the last message; the caller then
            // skips the writers.
            if (!this._incomingMessageQueue.TryDequeue(out args))
            {
                return false;
            }

            try
            {
                this.NewMessage?.Invoke(this, args);
            }
            catch (Exception e)
            {
                if (this.Host.InternalLogger != this)
                {
                    this.Host.InternalLogger.Error($"Error while firing new message event in Logger \"{this.Name}\"; Origin={args.Message.Origin}",
                                                        e, nameof(Logging));
                }
            }

            // Returns true even if a handler threw, so the writers still receive the message.
            return true;
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Trace" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Trace(String message, params String[] tags)
        {
            // Null text becomes TextContent.Empty, so a message is still logged.
            var m = new Message(LogLevel.Trace, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Debug" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Debug(String message, params String[] tags)
        {
            var m = new Message(LogLevel.Debug, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Info" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Info(String message, params String[] tags)
        {
            var m = new Message(LogLevel.Info, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Warning" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Warning(String message, params String[] tags)
        {
            var m = new Message(LogLevel.Warning, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Error" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Error(String message, params String[] tags)
        {
            var m = new Message(LogLevel.Error, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Critical" />
        /// </summary>
        /// <param name="message"></param>
        /// <param name="tags"></param>
        public void Critical(String message, params String[] tags)
        {
            var m = new Message(LogLevel.Critical, (message == null) ? TextContent.Empty : new TextContent(message), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Debug" />
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Debug(Exception exception, params String[] tags)
        {
            // A null exception becomes ExceptionContent.Empty.
            var m = new Message(LogLevel.Debug, (exception == null) ? ExceptionContent.Empty : new ExceptionContent(exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Info" />
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Info(Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Info, (exception == null) ? ExceptionContent.Empty : new ExceptionContent(exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Warning" />
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Warning(Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Warning, (exception == null) ? ExceptionContent.Empty : new ExceptionContent(exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Error" />
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Error(Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Error, (exception == null) ? ExceptionContent.Empty : new ExceptionContent(exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Critical" />
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Critical(Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Critical, (exception == null) ? ExceptionContent.Empty : new ExceptionContent(exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Trace" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="skipFrames"></param>
        /// <param name="totalFrames"></param>
        /// <param name="shortForm"></param>
        /// <param name="tags"></param>
        public void Trace(String comment, Int32 skipFrames, Int32 totalFrames, Boolean shortForm, params String[] tags)
        {
            // Stack-trace overloads exist only for Trace, Debug and Info. A null comment becomes
            // an empty string.
            var m = new Message(LogLevel.Trace, new CommentedStackTraceContent(comment ?? String.Empty, skipFrames, totalFrames, shortForm, skipOriginFrames: 1), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Debug" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="skipFrames"></param>
        /// <param name="totalFrames"></param>
        /// <param name="shortForm"></param>
        /// <param name="tags"></param>
        public void Debug(String comment, Int32 skipFrames, Int32 totalFrames, Boolean shortForm, params String[] tags)
        {
            var m = new Message(LogLevel.Debug, new CommentedStackTraceContent(comment ?? String.Empty, skipFrames, totalFrames, shortForm, skipOriginFrames: 1), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Info" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="skipFrames"></param>
        /// <param name="totalFrames"></param>
        /// <param name="shortForm"></param>
        /// <param name="tags"></param>
        public void Info(String comment, Int32 skipFrames, Int32 totalFrames, Boolean shortForm, params String[] tags)
        {
            var m = new Message(LogLevel.Info, new CommentedStackTraceContent(comment ?? String.Empty, skipFrames, totalFrames, shortForm, skipOriginFrames: 1), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Debug" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Debug(String comment, Exception exception, params String[] tags)
        {
            // A null comment becomes an empty string, and a null exception becomes the exception
            // held by ExceptionContent.Empty.
            var m = new Message(LogLevel.Debug, new CommentedExceptionContent(comment ?? String.Empty, exception ?? ExceptionContent.Empty.Exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Info" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Info(String comment, Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Info, new CommentedExceptionContent(comment ?? String.Empty, exception ?? ExceptionContent.Empty.Exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Warning" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Warning(String comment, Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Warning, new CommentedExceptionContent(comment ?? String.Empty, exception ?? ExceptionContent.Empty.Exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Error" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Error(String comment, Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Error, new CommentedExceptionContent(comment ?? String.Empty, exception ?? ExceptionContent.Empty.Exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Critical" />
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="exception"></param>
        /// <param name="tags"></param>
        public void Critical(String comment, Exception exception, params String[] tags)
        {
            var m = new Message(LogLevel.Critical, new CommentedExceptionContent(comment ?? String.Empty, exception ?? ExceptionContent.Empty.Exception), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Error" />
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="productVersion"></param>
        /// <param name="message"></param>
        /// <param name="information"></param>
        /// <param name="reporter"></param>
        /// <param name="tags"></param>
        public void Incident(String productName, Version productVersion, String message, String information, String reporter, params String[] tags)
        {
            // Incident logs at Error and CriticalIncident at Critical. Both carry IncidentContent,
            // which UploadIncidentLogWriter casts to.
            var m = new Message(LogLevel.Error, new IncidentContent(productName, productVersion, message, information, reporter, skipStackFrames: 1), tags);
            this.LogNewMessage(m);
        }

        /// <summary>
        /// Log a message with level <see cref="LogLevel.Critical" />
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="productVersion"></param>
        /// <param name="message"></param>
        /// <param name="information"></param>
        /// <param name="reporter"></param>
        /// <param name="tags"></param>
        public void CriticalIncident(String productName, Version productVersion, String message, String information, String reporter, params String[] tags)
        {
            var m = new Message(LogLevel.Critical, new IncidentContent(productName, productVersion, message, information, reporter, skipStackFrames: 1), tags);
            this.LogNewMessage(m);
        }
    }
}
