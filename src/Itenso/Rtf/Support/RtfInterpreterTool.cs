// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Itenso.Rtf.Support
{
    /// <summary>
    /// Walks a parsed RTF document and hands its readable text to the listeners. Destinations that
    /// hold no document text (font, colour and style tables, document information, pictures,
    /// field instructions and unknown \* extensions) are skipped; character codes, Unicode
    /// characters and the special character words become text, and \v marks text as hidden.
    /// </summary>
    public static class RtfInterpreterTool
    {
        /// <summary>
        /// Groups whose destination is in this set are not entered, so no text, tags or nested
        /// groups inside them reach the listeners.
        /// </summary>
        private static readonly HashSet<string> skippedDestinations = new HashSet<string>
            {
                "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "fldinst", "filetbl",
                "listtable", "listoverridetable", "revtbl", "rsidtbl", "generator", "themedata",
                "colorschememapping", "datastore", "latentstyles", "xmlnstbl", "header", "footer",
                "headerl", "headerr", "headerf", "footerl", "footerr", "footerf", "pgdsctbl", "bkmkstart", "bkmkend"
            };

        /// <summary>
        /// Control words that stand for text: a tag with one of these names inserts its string, so
        /// \par becomes CR LF and \cell a tab.
        /// </summary>
        private static readonly Dictionary<string, string> specialCharacters = new Dictionary<string, string>
            {
                { "par", "\r\n" }, { "line", "\r\n" }, { "row", "\r\n" }, { "sect", "\r\n" }, { "page", "\r\n" },
                { "tab", "\t" }, { "cell", "\t" }, { "emdash", "\u2014" }, { "endash", "\u2013" },
                { "bullet", "\u2022" }, { "lquote", "\u2018" }, { "rquote", "\u2019" },
                { "ldblquote", "\u201C" }, { "rdblquote", "\u201D" }, { "emspace", "\u2003" },
                { "enspace", "\u2002" }, { "~", "\u00A0" }, { "_", "\u2011" }
            };

        /// <summary>
        /// Listeners get BeginDocument, then text during the walk, then EndDocument; the final
        /// Flush sends bytes still pending from trailing \' tags before the document ends.
        /// </summary>
        public static void Interpret(IRtfGroup rtfDocument, params IRtfInterpreterListener[] listeners)
        {
            if (rtfDocument == null)
            {
                throw new ArgumentNullException("rtfDocument");
            }

            var interpreter = new Interpreter(listeners);
            foreach (IRtfInterpreterListener listener in listeners)
            {
                listener.BeginDocument();
            }

            interpreter.VisitGroup(rtfDocument);
            interpreter.Flush();
            foreach (IRtfInterpreterListener listener in listeners)
            {
                listener.EndDocument();
            }
        }

        private sealed class State
        {
            public bool Hidden;
            public int UnicodeSkip = 1;

            public State Clone()
            {
                // A shallow copy suffices because both fields are value types.
                return (State)this.MemberwiseClone();
            }
        }

        private sealed class Interpreter : IRtfElementVisitor
        {
            private readonly IRtfInterpreterListener[] listeners;
            /// <summary>
            /// Consecutive \' bytes are collected and decoded together, so a multi-byte character
            /// split over several \' tags decodes as one.
            /// </summary>
            private readonly List<byte> pendingBytes = new List<byte>();
            private readonly Stack<State> states = new Stack<State>();
            /// <summary>
            /// Windows-1252 until \ansicpg, \mac, \pc or \pca picks another code page; unlike
            /// State, the choice is not undone when a group closes.
            /// </summary>
            private Encoding encoding = Encoding.GetEncoding(1252);
            private int charactersToSkip;

            public Interpreter(IRtfInterpreterListener[] listeners)
            {
                this.listeners = listeners;
                this.states.Push(new State());
            }

            private State Current
            {
                get { return this.states.Peek(); }
            }

            public void Flush()
            {
                if (this.pendingBytes.Count == 0)
                {
                    return;
                }

                string text = this.encoding.GetString(this.pendingBytes.ToArray());
                this.pendingBytes.Clear();
                this.Insert(text);
            }

            public void VisitGroup(IRtfGroup group)
            {
                // Pending bytes belong to the text before this group, so they are decoded under
                // the encoding and hidden flag in force there.
                this.Flush();
                // A \* group is skipped whatever its destination, even one this class handles.
                if (group.IsExtensionDestination || (group.Destination != null && skippedDestinations.Contains(group.Destination)))
                {
                    return;
                }

                this.states.Push(this.Current.Clone());
                foreach (IRtfElement element in group.Contents)
                {
                    element.Visit(this);
                }

                this.Flush();
                this.states.Pop();
                this.charactersToSkip = 0;
            }

            public void VisitTag(IRtfTag tag)
            {
                if (tag.Name == "'")
                {
                    if (this.charactersToSkip > 0)
                    {
                        this.charactersToSkip--;
                        return;
                    }

                    // ValueAsNumber is -1 for a pair that is not hex, which the unchecked byte
                    // cast turns into 255.
                    this.pendingBytes.Add((byte)tag.ValueAsNumber);
                    return;
                }

                // Every other tag ends a byte run and cancels owed fallback characters, even a tag
                // that is otherwise ignored.
                this.Flush();
                this.charactersToSkip = 0;
                string special;
                switch (tag.Name)
                {
                    case "ansicpg":
                        // An unknown or unsupported code page falls back to Windows-1252 through
                        // GetEncoding below.
                        this.encoding = GetEncoding(tag.ValueAsNumber);
                        break;
                    case "mac":
                        this.encoding = GetEncoding(10000);
                        break;
                    case "pc":
                        this.encoding = GetEncoding(437);
                        break;
                    case "pca":
                        this.encoding = GetEncoding(850);
                        break;
                    case "uc":
                        // Negative counts become 0, so no fallback is skipped.
                        this.Current.UnicodeSkip = Math.Max(0, tag.ValueAsNumber);
                        break;
                    case "u":
                        int code = tag.ValueAsNumber;
                        // Code points above 32767 are written as negative numbers; adding 65536
                        // maps -4064 to 61472. The result is one UTF-16 unit.
                        this.Insert(((char)(code < 0 ? code + 65536 : code)).ToString());
                        // Set after the insert so the fallback text that follows is dropped by
                        // VisitTag or VisitText.
                        this.charactersToSkip = this.Current.UnicodeSkip;
                        break;
                    case "v":
                        // \v and \v1 turn hidden on, \v0 turns it off.
                        this.Current.Hidden = !tag.HasValue || tag.ValueAsNumber != 0;
                        break;
                    case "plain":
                        this.Current.Hidden = false;
                        break;
                    default:
                        if (specialCharacters.TryGetValue(tag.Name, out special))
                        {
                            this.Insert(special);
                        }

                        break;
                }
            }

            public void VisitText(IRtfText text)
            {
                // Pending bytes precede this text in the document, so they are decoded and sent
                // first.
                this.Flush();
                string value = text.Text;
                if (this.charactersToSkip > 0)
                {
                    // With 1 character owed, "?abc" becomes "abc"; text shorter than the count
                    // leaves the rest owed to the next element.
                    int skip = Math.Min(this.charactersToSkip, value.Length);
                    this.charactersToSkip -= skip;
                    value = value.Substring(skip);
                }

                if (value.Length > 0)
                {
                    this.Insert(value);
                }
            }

            private static Encoding GetEncoding(int codePage)
            {
                // Either exception falls back to Windows-1252, so one bad code page does not stop
                // the walk.
                try
                {
                    return Encoding.GetEncoding(codePage);
                }
                catch (ArgumentException)
                {
                    return Encoding.GetEncoding(1252);
                }
                catch (NotSupportedException)
                {
                    return Encoding.GetEncoding(1252);
                }
            }

            private void Insert(string text)
            {
                foreach (IRtfInterpreterListener listener in this.listeners)
                {
                    // Hidden is read from the current state at insert time; each listener decides
                    // whether to keep hidden text.
                    listener.InsertText(text, this.Current.Hidden);
                }
            }
        }
    }
}
