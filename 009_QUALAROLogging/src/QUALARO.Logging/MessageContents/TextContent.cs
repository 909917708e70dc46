/*
 * Message content holding a non-null string that it returns unchanged as its description; Empty
 * supplies a shared instance holding an empty string.
 */
using System;

namespace QUALARO.Logging
{
    /// <summary>
    /// Simple information and error messages
    /// </summary>
    public class TextContent : IMessageContent
    {
        public static TextContent Empty { get; } = new TextContent("");

        public String Text { get; }

        public TextContent(String text)
        {
            this.Text = text ?? throw new ArgumentNullException(nameof(text));
        }

        public String GetDescription()
        {
            return this.Text;
        }
    }
}
