using System;

namespace QUALARO.Logging
{
    /// <summary>
    /// Base interface for all type of message that can travel as part of a <see cref="Message" />
    /// </summary>
    public interface IMessageContent
    {
        String GetDescription();
    }
}
