/*
 * A log record: the constructors validate the level, content and tag array, stamp the current UTC
 * time and record the calling code location as Origin. Tags are kept in a set, so null or empty
 * entries are dropped and duplicates collapse, and HasTag, HasAnyTag and HasAllTags query that
 * set. New derives a sibling message with other content, reusing level, tags and the opt-in flag
 * but taking a fresh timestamp and origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUALARO.Logging
{
    /// <summary>
    /// Holds information about a single log message
    /// </summary>
    public class Message
    {
        public DateTime Timestamp { get; }

        public LogLevel Level { get; }

        /// <summary>
        /// An arbitraty list of tags assigned to this message
        /// </summary>
        public IEnumerable<String> Tags
        {
            get
            {
                return this._tags.AsEnumerable();
            }
        }

        /// <summary>
        /// Payload of the message
        /// </summary>
        public IMessageContent Content { get; }

        public Boolean IsOptIn { get; }

        /// <summary>
        /// Location in code where the log message was created
        /// </summary>
        public String Origin { get; }

        private readonly HashSet<String> _tags;

        /// <summary>
        /// Create a copy of <paramref name="prototype" /> with modified <paramref name="content" />
        /// </summary>
        /// <param name="prototype"></param>
        /// <param name="content"></param>
        private Message(Message prototype, IMessageContent content)
        {
            this.Timestamp = DateTime.UtcNow;
            this.Level = prototype.Level;
            // The tag set is copied, so the two messages do not share one set.
            this._tags = new HashSet<string>(prototype.Tags);
            this.Content = content;
            this.IsOptIn = prototype.IsOptIn;
            this.Origin = DebugDataHelper.GetExternalCallerData();
        }

        /// <summary>
        /// Default form: not opt-in, and no extra frames skipped when computing Origin.
        /// </summary>
        public Message(LogLevel logLevel, IMessageContent content, params String[] tags) : this(logLevel, content, false, 0, tags)
        {
        }

        public Message(LogLevel logLevel, IMessageContent content, Boolean isOptIn, Int32 skipOriginFrames, params String[] tags)
        {
            this.Timestamp = DateTime.UtcNow;

            // Out-of-range values such as (LogLevel)7 or (LogLevel)(-1) can be cast into the enum,
            // so the range Trace to Critical is checked explicitly.
            if (logLevel < 0 || logLevel > LogLevel.Critical)
            {
                throw new ArgumentException($"Invalid LogLevel {logLevel}", nameof(logLevel));
            }
            this.Level = logLevel;

            this.Content = content ?? throw new ArgumentNullException(nameof(content), "Cannot create message without content");

            this.IsOptIn = isOptIn;

            // A null array itself is rejected, whereas null or empty entries inside it are
            // filtered out below.
            if (tags == null)
            {
                throw new ArgumentNullException(nameof(tags), "null is not a valid tag");
            }
            this.Origin = DebugDataHelper.GetExternalCallerData(skipFrames: skipOriginFrames);
            this._tags = new HashSet<string>(tags.Where(s => !String.IsNullOrEmpty(s)));
        }

        public Message New(IMessageContent messageContent)
        {
            return new Message(this, messageContent);
        }

        public Boolean HasTag(string tag)
        {
            return this._tags.Contains(tag);
        }

        /// <summary>
        /// A null argument returns false, and so does an empty array, since Any finds no match.
        /// </summary>
        public Boolean HasAnyTag(params String[] tags)
        {
            if (tags == null)
            {
                return false;
            }

            return tags.Any(this._tags.Contains);
        }

        /// <summary>
        /// A null argument returns false, but an empty array returns true because All over no items
        /// is true.
        /// </summary>
        public Boolean HasAllTags(params String[] tags)
        {
            if (tags == null)
            {
                return false;
            }

            return tags.All(this._tags.Contains);
        }

        public override Int32 GetHashCode()
        {
            var hashCode = 4973;
            var tags = this.Tags.GetHashCode();

            // Each step multiplies by 2671 and adds one field's hash; Int32 overflow wraps in the
            // default unchecked context.
            hashCode = hashCode * 2671 + this.Timestamp.GetHashCode();
            hashCode = hashCode * 2671 + this.Level.GetHashCode();
            hashCode = hashCode * 2671 + this.Content.GetHashCode();
            hashCode = hashCode * 2671 + tags;

            return hashCode;
        }
    }
}
