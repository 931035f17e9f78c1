// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System;
using System.IO;
using System.Text;
using Itenso.Rtf.Model;

namespace Itenso.Rtf.Parser
{
    /// <summary>
    /// Reads RTF text into groups, control words (tags) and text, and hands each part to the
    /// listeners in document order.
    /// </summary>
    public sealed class RtfParser
    {
        /// <summary>
        /// Each event goes to every listener in array order; a null array leaves the parser with no
        /// listeners rather than failing.
        /// </summary>
        private readonly IRtfParserListener[] listeners;

        public RtfParser(params IRtfParserListener[] listeners)
        {
            this.listeners = listeners ?? new IRtfParserListener[0];
        }

        /// <summary>
        /// When true, whatever follows the closing brace of the root group is not read; otherwise
        /// content there is an error.
        /// </summary>
        public bool IgnoreContentAfterRootGroup { get; set; }

        public void Parse(IRtfSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The reader is consumed one character at a time; plain characters collect in the
            // buffer until a brace or control sequence ends the run, and depth counts the groups
            // still open.
            TextReader reader = source.Reader;
            var text = new StringBuilder();
            int depth = 0;
            bool rootClosed = false;

            this.Notify(l => l.ParseBegin());
            for (int c = reader.Read(); c != -1; c = reader.Read())
            {
                char ch = (char)c;
                // Once the outermost group's closing brace has been read, only whitespace or NUL
                // may follow, unless IgnoreContentAfterRootGroup stops reading at that point.
                if (rootClosed)
                {
                    if (this.IgnoreContentAfterRootGroup)
                    {
                        break;
                    }

                    if (!char.IsWhiteSpace(ch) && ch != '\0')
                    {
                        throw new FormatException("The RTF document has content after its root group.");
                    }

                    continue;
                }

                switch (ch)
                {
                    case '{':
                        // Pending text is emitted before the group event, so listeners see text,
                        // tags and groups in document order.
                        this.FlushText(text);
                        depth++;
                        this.Notify(l => l.GroupBegin());
                        break;
                    case '}':
                        this.FlushText(text);
                        // A depth of 0 here means a closing brace with no open group to match.
                        if (depth == 0)
                        {
                            throw new FormatException("The RTF document closes a group that is not open.");
                        }

                        depth--;
                        this.Notify(l => l.GroupEnd());
                        // Closing the outermost group ends the document, so a second top-level
                        // group is rejected as trailing content.
                        rootClosed = depth == 0;
                        break;
                    case '\\':
                        this.ReadControl(reader, text, depth);
                        break;
                    // Raw line breaks are dropped everywhere; only a backslash followed by a line
                    // break produces a tag.
                    case '\r':
                    case '\n':
                        break;
                    default:
                        // Outside every group only whitespace is allowed, which forces the
                        // document to begin with a brace.
                        if (depth == 0)
                        {
                            if (char.IsWhiteSpace(ch))
                            {
                                break;
                            }

                            throw new FormatException("The RTF document does not start with a group.");
                        }

                        text.Append(ch);
                        break;
                }
            }

            // Text left in the buffer is flushed before the depth check, so with an unclosed group
            // listeners still get that text before the exception.
            this.FlushText(text);
            if (depth > 0)
            {
                throw new FormatException("The RTF document ends inside an open group.");
            }

            this.Notify(l => l.ParseEnd());
        }

        private void FlushText(StringBuilder text)
        {
            if (text.Length == 0)
            {
                return;
            }

            var found = new RtfText(text.ToString());
            text.Length = 0;
            this.Notify(l => l.TextFound(found));
        }

        private void Notify(Action<IRtfParserListener> action)
        {
            foreach (IRtfParserListener listener in this.listeners)
            {
                action(listener);
            }
        }

        /// <summary>
        /// Reads what follows a backslash: an escaped character, a control symbol, \'hh, or a
        /// control word with its optional number and the one space that ends it.
        /// </summary>
        private void ReadControl(TextReader reader, StringBuilder text, int depth)
        {
            int next = reader.Read();
            if (next == -1)
            {
                throw new FormatException("The RTF document ends after a backslash.");
            }

            char ch = (char)next;
            // A control sequence outside every group is rejected like stray text.
            if (depth == 0)
            {
                throw new FormatException("The RTF document does not start with a group.");
            }

            // Escaped braces and backslashes are literal characters and join the current text run
            // instead of becoming tags.
            if (ch == '\\' || ch == '{' || ch == '}')
            {
                text.Append(ch);
                return;
            }

            // Any other control sequence ends the text run first, so the tag follows its preceding
            // text in event order.
            this.FlushText(text);
            if (!IsLetter(ch))
            {
                string value = null;
                string name = ch.ToString();
                if (ch == '\'')
                {
                    // The two characters after \' are its hex value: \'41 gives a tag named "'"
                    // with value "41", which ValueAsNumber parses as 65.
                    value = new string(new[] { (char)reader.Read(), (char)reader.Read() });
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // A backslash followed by a line break is treated as a paragraph mark.
                    name = "par";
                }

                var symbol = new RtfTag(name, value);
                this.Notify(l => l.TagFound(symbol));
                return;
            }

            var word = new StringBuilder().Append(ch);
            // Peek returns -1 at end of input, and that cast to char is no ASCII letter, digit,
            // minus or space, so each loop below stops there.
            while (IsLetter((char)reader.Peek()))
            {
                word.Append((char)reader.Read());
            }

            var number = new StringBuilder();
            if (reader.Peek() == '-')
            {
                number.Append((char)reader.Read());
            }

            while (char.IsDigit((char)reader.Peek()))
            {
                number.Append((char)reader.Read());
            }

            // One space ends the control word and is consumed; any further spaces stay as text.
            if (reader.Peek() == ' ')
            {
                reader.Read();
            }

            var tag = new RtfTag(word.ToString(), number.Length > 0 ? number.ToString() : null);
            this.Notify(l => l.TagFound(tag));

            // After \binN the next N characters are raw data: they are read and dropped, stopping
            // early at end of input, so they never become text or tags.
            if (tag.Name == "bin" && tag.ValueAsNumber > 0)
            {
                for (int i = 0; i < tag.ValueAsNumber && reader.Read() != -1; i++)
                {
                }
            }
        }

        private static bool IsLetter(char ch)
        {
            // Only ASCII letters start or continue a control word, unlike char.IsLetter, which
            // accepts other alphabets.
            return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z');
        }
    }
}
