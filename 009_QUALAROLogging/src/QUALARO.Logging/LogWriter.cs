/*
 * Base for log outputs: ProcessNewMessage drops a message unless it passes the opt-in and filter
 * checks, then, under a per-writer lock, raises ProcessingNewMessage and calls the subclass's
 * OnNewMessage. Subclasses can use GetMessageHeader to build a one-line prefix from timestamp,
 * level, logger, thread, tags and origin.
 */
using System;
using System.Linq;
using System.Text;

namespace QUALARO.Logging
{
    public abstract class LogWriter
    {
        protected LogWriter(LogMessageFilter filter = null, bool optIn = false)
        {
            this._filter = filter;
            this._optIn = optIn;
            this._sync = new object();
        }

        public event Action<LogWriter, Logger, NewMessageEventArgs> ProcessingNewMessage;

        protected abstract void OnNewMessage(Logger logger, NewMessageEventArgs args);

        internal void ProcessNewMessage(Logger logger, NewMessageEventArgs args)
        {
            // Opt-in messages reach only writers constructed with optIn set to true.
            if (args.Message.IsOptIn && !this._optIn)
            {
                return;
            }

            // With no filter, the lifted ! yields null and ?? turns it into false, so every
            // message passes; a filter returning false drops the message.
            if (!this._filter?.Invoke(args.Message, logger.Name, args.SourceThreadName) ?? false)
            {
                return;
            }

            // Serializes this writer's handlers and output across threads; the event always fires
            // before OnNewMessage.
            lock (this._sync)
            {
                this.ProcessingNewMessage?.Invoke(this, logger, args);
                this.OnNewMessage(logger, args);
            }
        }

        protected virtual String GetMessageHeader(Logger logger, NewMessageEventArgs args)
        {
            var sb = new StringBuilder();
            sb.Append($"[{args.Message.Timestamp:yyyy-MM-dd HH:mm:ss.fff} UTC] [{args.Message.Level}] <{logger.Name}|{args.SourceThreadName}|{logger.Host.Id.GetHashCode():X}>");
            // Tags x and y become ("x","y"); with no tags the parenthesised part is left out
            // entirely.
            var tags = String.Join(",", args.Message.Tags.Select(s => "\"" + s + "\""));
            if (tags.Length > 0)
            {
                sb.Append(" (" + tags + ")");
            }
            sb.Append(" {").Append(args.Message.Origin).Append("}");

            return sb.ToString();
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }

        private readonly LogMessageFilter _filter;

        private readonly Boolean _optIn;

        private readonly Object _sync;
    }
}
