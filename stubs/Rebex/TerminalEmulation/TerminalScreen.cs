// Stand-in for the Rebex libraries (paid, not used): the text of a terminal, its scroll-back
// history and the visible rows.
using System;
using System.Collections.Generic;
using System.Text;

namespace Rebex.TerminalEmulation
{
    public class TerminalScreen
    {
        private readonly List<StringBuilder> lines = new List<StringBuilder> { new StringBuilder() };
        private int column;

        internal TerminalScreen()
        {
            this.Rows = 24;
        }

        public int Rows { get; internal set; }

        internal int HistoryMaxLength { get; set; } = 2000;

        internal IList<StringBuilder> Lines
        {
            get { return this.lines; }
        }

        /// <summary>
        /// Clears the visible rows, or the whole history as well.
        /// </summary>
        public void Clear(bool clearHistory)
        {
            if (clearHistory)
            {
                this.lines.Clear();
            }
            else
            {
                int keep = Math.Max(0, this.lines.Count - this.Rows);
                this.lines.RemoveRange(keep, this.lines.Count - keep);
            }

            this.lines.Add(new StringBuilder());
            this.column = 0;
        }

        /// <summary>
        /// Writes text that control sequences were already taken out of: carriage return, line
        /// feed, backspace and bell act as on a terminal.
        /// </summary>
        internal void Write(string text)
        {
            foreach (char c in text)
            {
                StringBuilder line = this.lines[this.lines.Count - 1];
                switch (c)
                {
                    case '\r':
                        this.column = 0;
                        break;
                    case '\n':
                        this.lines.Add(new StringBuilder());
                        this.column = 0;
                        break;
                    case '\b':
                        this.column = Math.Max(0, this.column - 1);
                        break;
                    case '\a':
                        break;
                    default:
                        if (this.column < line.Length)
                        {
                            line[this.column] = c;
                        }
                        else
                        {
                            line.Append(c);
                        }

                        this.column++;
                        break;
                }
            }

            if (this.HistoryMaxLength > 0 && this.lines.Count > this.HistoryMaxLength + this.Rows)
            {
                this.lines.RemoveRange(0, this.lines.Count - this.HistoryMaxLength - this.Rows);
            }
        }
    }
}
