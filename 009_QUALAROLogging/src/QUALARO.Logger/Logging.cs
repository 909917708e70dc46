using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace QUALARO.Logging
{
    /// <summary>
    /// Owns the named Loggers, the registered LogWriters and a pool of two foreground threads that
    /// delivers queued messages to every writer. Once the pool has started, Dispose has to run
    /// before the process can exit.
    /// </summary>
    public class Logging : IDisposable
    {
        public const string InternalLoggerName = "LoggingInternal";

        /// <summary>
        /// Obtains the <see cref="Logger" /> instance associated with this logger
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <seealso cref="GetCreateLogger" />
        public Logger this[string name]
        {
            get
            {
                return this.GetCreateLogger(name);
            }
        }

        /// <summary>
        /// Obtains the <see cref="Logger" /> instance associated
        /// with the internal logging system for this instance
        /// </summary>
        public Logger InternalLogger { get; }

        /// <summary>
        /// Unique Id for this logging sytem
        /// </summary>
        public Guid Id { get; }

        public string HostApplicationName { get; }

        public Boolean Bootstrap { get; private set; }

        private readonly List<Logger> _hostedLogger;

        private readonly LogEventExecution _logEventExecution;

        private readonly List<LogWriter> _registeredLogWriters;

        private Boolean _isShutDown;

        /// <summary>
        /// Host for Loggers built without a Logging. The private constructor sets only the name,
        /// Guid.Empty and Logger.Void, so its pool and lists stay null.
        /// </summary>
        internal static readonly Logging InactiveLogging;

        static Logging()
        {
            Logging.InactiveLogging = new Logging("Inactive", Guid.Empty, Logger.Void);
        }

        private Logging(String hostApplicationName, Guid id, Logger internalLogger)
        {
            this.HostApplicationName = hostApplicationName;
            this.Id = id;
            this.InternalLogger = internalLogger;
        }

        /// <summary>
        /// Create a new Logging object and specify the calling Assemblys name as <see cref="HostApplicationName" />
        /// </summary>
        public Logging() : this(Assembly.GetCallingAssembly().GetName().Name)
        {
        }

        /// <summary>
        /// Create a new Logging object and specify <paramref name="applicationName" /> as <see cref="HostApplicationName" />
        /// </summary>
        public Logging(string applicationName) : this(applicationName ?? Assembly.GetCallingAssembly().GetName().Name, false)
        {
        }

        /// <summary>
        /// Create a new Logging object and specify <paramref name="applicationName" /> as <see cref="HostApplicationName" />
        /// </summary>
        /// <param name="applicationName"></param>
        /// <param name="bootstrap">
        /// Specify <c>true</c> to start logging in Bootstrap mode.
        /// Messages that are logged before <see cref="EndBootstrap"/> is called are guaranteed
        /// to be delivered to all registered <see cref="LogWriter"/>s.
        /// Use this when initializing the QUALARO.Logging system to be able to properly log Parsing errors
        /// or similar severe errors.
        /// </param>
        public Logging(string applicationName, bool bootstrap)
        {
            // A null name falls back to the calling assembly's name. An empty or whitespace name
            // is rejected below.
            this.HostApplicationName = applicationName ?? Assembly.GetCallingAssembly().GetName().Name;

            if (String.IsNullOrWhiteSpace(this.HostApplicationName))
            {
                throw new ArgumentException($"{nameof(Logging)} requires a valid name for the Application hosting it (was \"{applicationName}\")", nameof(applicationName));
            }

            // The pool has two threads. In bootstrap mode they are created but not started, so
            // every message waits until EndBootstrap. Writers are read only when a message is
            // delivered, so writers registered before EndBootstrap still get the earliest
            // messages.
            this._logEventExecution = new LogEventExecution(2, !bootstrap);
            // The internal logger is never put in _hostedLogger. Shutdown therefore never shuts it
            // down, and it can keep reporting errors afterwards.
            this.InternalLogger = new Logger(Logging.InternalLoggerName, this);
            this._hostedLogger = new List<Logger>();
            this._registeredLogWriters = new List<LogWriter>();
            this._isShutDown = false;
            this.Id = Guid.NewGuid();
            this.Bootstrap = bootstrap;
        }

        /// <summary>
        /// Ends the startup bootstrapping mode.
        /// Logging will continue normally afterwards.
        /// </summary>
        /// <seealso cref="QUALARO.Logging.Logging.Logging(string, bool)"/>
        /// <seealso cref="QUALARO.Logging.Logging.Bootstrap"/>
        public void EndBootstrap()
        {
            if(!this.Bootstrap)
            {
                return;
            }

            // Starting the threads releases everything queued during bootstrap. Start(false) does
            // nothing once Shutdown has run, and Dispose then starts them to drain the queue.
            this.Bootstrap = false;
            this._logEventExecution.Start(false);
        }

        /// <summary>
        /// Fires whenever a new <see cref="Logger"/> is added to this instance
        /// </summary>
        /// <remarks>
        /// This event will also fire whenever the indexer <see cref="this[string]"/> is used
        /// to access a Logger that did not previously exist. Therefore note the the event may
        /// be triggered without `new` actually being added
        /// </remarks>
        public event Action<Logging, Logger> NewLoggerAdded;

        public event Action<Logging> OnShutdown;

        /// <summary>
        /// Obtains the logger associated with this logging framework.
        /// Creates a new logger if now logger with this name currently exists.
        /// This may lead to an exception, if this instance was already shut down and no Logger
        /// with the name <paramref name="name" /> exists already.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="InvalidOperationException"></exception>
        public Logger GetCreateLogger(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            // This name always maps to InternalLogger. It is never added to the list and never
            // raises NewLoggerAdded.
            if (name == Logging.InternalLoggerName)
            {
                return this.InternalLogger;
            }

            Logger newLogger;
            lock (this._hostedLogger)
            {
                // Names are compared case-sensitively with string.Equals, by a linear search.
                Logger existing = this._hostedLogger.Find((Logger l) => name.Equals(l.Name));
                if (existing != null)
                {
                    return existing;
                }

                // Existing loggers are still returned after shutdown; only creating a new one
                // fails.
                if (this._isShutDown)
                {
                    throw new InvalidOperationException($"{nameof(Logging)} was shut down, cannot add new {nameof(Logger)} \"{name}\"");
                }

                newLogger = new Logger(name, this);
                this._hostedLogger.Add(newLogger);
            }

            // Raised outside the lock, so handlers do not block other threads looking up loggers.
            this.NewLoggerAdded?.Invoke(this, newLogger);
            return newLogger;
        }

        /// <summary>
        /// Registers the given <see cref="LogWriter" />s with this instance.
        /// No Logger will log to any <see cref="LogWriter" />s until at least one of these are registered.
        /// </summary>
        /// <param name="logWriter"></param>
        public void RegisterLogWriter(params LogWriter[] logWriter)
        {
            foreach (LogWriter w in logWriter)
            {
                lock (this._registeredLogWriters)
                {
                    // Writers already registered are skipped, so each one receives every message
                    // once.
                    if (!this._registeredLogWriters.Contains(w))
                    {
                        this._registeredLogWriters.Add(w);
                    }
                }
            }
        }

        public void Shutdown()
        {
            // Only the first call does any work; later calls return at once.
            lock (this._logEventExecution)
            {
                if (this._isShutDown)
                {
                    return;
                }

                this._isShutDown = true;
            }

            // The order is: OnShutdown while loggers still accept messages, then loggers reject
            // new messages, then the pool refuses non-internal actions. Actions already queued
            // still run.
            this.OnShutdown?.Invoke(this);

            foreach (Logger l in this._hostedLogger)
            {
                l.Shutdown();
            }

            this._logEventExecution.Shutdown();
        }

        /// <summary>
        /// Schedule a call to the <see cref="Logger.ProcessOneMessageFromQueue(out NewMessageEventArgs)" />
        /// in the internal Logging threads
        /// </summary>
        /// <param name="logger"></param>
        internal void ScheduleMessageEvent(Logger logger)
        {
            // Note: ProcessOneMessageFromQueue dequeues a Message from the queue of the logger
            Boolean useCurrentThread = logger == this.InternalLogger;
            // The flag lets internal-logger actions through after Shutdown. Each action takes
            // whatever message is at the head of the logger's queue, which need not be the one
            // that scheduled it. With two threads, two messages from one logger can reach the
            // writers at the same time.
            this._logEventExecution.QueueAction(() =>
            {
                if (!logger.ProcessOneMessageFromQueue(out NewMessageEventArgs args))
                {
                    return;
                }

                // LockingEnumeration lets RegisterLogWriter add writers while a delivery is
                // running.
                foreach (LogWriter writer in this._registeredLogWriters.LockingEnumeration())
                {
                    try
                    {
                        writer.ProcessNewMessage(logger, args);
                    }
                    catch (Exception e)
                    {
                        // Writer failures on internal-logger messages are dropped, because
                        // reporting them through the internal logger could hit the same failing
                        // writer again and again.
                        if (logger != this.InternalLogger)
                        {
                            this.InternalLogger.Critical($"Error while processing Message (Origin={args?.Message?.Origin}) in LogWriter ({writer})",
                                                         e, nameof(Logging));
                        }
                    }
                }
            }, useCurrentThread);
        }

        public void Dispose()
        {
            // Shutdown comes first so nothing new is accepted. Start(true) then runs the threads
            // even if bootstrap never ended, so queued messages are delivered before Dispose waits
            // for the threads. Writers are disposed last, when no delivery can still use them.
            this.Shutdown();
            this._logEventExecution.Start(true);
            this._logEventExecution.Dispose();

            foreach (LogWriter w in this._registeredLogWriters.LockingEnumeration())
            {
                if (w is IDisposable d)
                {
                    d.Dispose();
                }
            }
        }
    }
}
