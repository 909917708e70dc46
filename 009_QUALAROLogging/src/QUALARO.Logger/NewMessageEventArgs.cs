/*
 * Pairs a non-null log message with the name of its source thread; writers and their
 * ProcessingNewMessage handlers receive it.
 */
using System;

namespace QUALARO.Logging
{
    public class NewMessageEventArgs : EventArgs
    {
        public String SourceThreadName { get; }

        public Message Message { get; }

        internal NewMessageEventArgs(String sourceThreadName, Message message)
        {
            this.SourceThreadName = sourceThreadName;
            this.Message = message ?? throw new ArgumentNullException(nameof(message));
        }
    }
}
