/*
 * Reads a string one character at a time through a movable position, returning '\0' instead of
 * throwing when the position lies outside the string. Peek methods leave the position unchanged,
 * and Read methods advance it by one for each character returned. The whitespace-skipping
 * overloads treat space, tab, CR and LF as whitespace. Seek may move the position out of range,
 * after which reads return '\0'.
 */
using System;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.Security
{
    /// <summary>
    /// Char Stream
    /// </summary>
    public sealed class CharStream
    {
        #region Members
        /// <summary>
        /// The current index. Seek can make it negative or past the end, and every reader treats
        /// both cases as no character.
        /// </summary>
        private int pos = 0;
        private readonly string source = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Char Stream contructor
        /// </summary>
        /// <param name="source"></param>
        public CharStream(string source)
        {
            this.source = source;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Peek a char
        /// </summary>
        /// <returns></returns>
        public char PeekChar()
        {
            // '\0' marks an out-of-range position, so a NUL inside the source looks the same as
            // the end.
            char ch = '\0';

            if (this.pos < 0)
                return ch;

            if (this.pos >= this.source.Length)
                return ch;

            ch = this.source[this.pos];

            return ch;        
        }

        /// <summary>
        /// Peek a char
        /// </summary>
        /// <param name="skipWhiteSpace"></param>
        /// <returns></returns>
        public char PeekChar(bool skipWhiteSpace)
        {
            if (!skipWhiteSpace)
                return this.PeekChar();

            char ch = '\0';
            // Scans with a local index, so pos is unchanged. For source "  x" at pos 0 this
            // returns 'x' and pos stays 0; if only whitespace remains, it returns '\0'.
            int i = this.pos;

            while (true)
            {
                if (i < 0)
                    return '\0';

                if (i >= this.source.Length)
                    return '\0';

                ch = this.source[i];

                if (ch != ' ' && ch != '\t' && ch != '\r' && ch != '\n')
                    break;

                i++;
            }

            return ch;        
        }

        /// <summary>
        /// Read a char
        /// </summary>
        /// <returns></returns>
        public char ReadChar()
        {
            char ch = '\0';

            if (this.pos < 0)
                return ch;

            if (this.pos >= this.source.Length)
                return ch;

            ch = this.source[this.pos];
            // The position advances only when a character is returned, so repeated reads at the
            // end keep returning '\0' without moving.
            this.pos++;
            return ch;
        }

        /// <summary>
        /// Read a char
        /// </summary>
        /// <param name="skipWhiteSpace"></param>
        /// <returns></returns>
        public char ReadChar(bool skipWhiteSpace)
        {
            if (!skipWhiteSpace)
                return this.ReadChar();

            char ch = '\0';

            // Consumes whitespace as it goes. The loop ends at the end of the source because
            // ReadChar returns '\0' there. For " \tab" at pos 0 it returns 'a' and leaves pos at
            // 3.
            do
            {
                ch = this.ReadChar();
            } while (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n');

            return ch;        
        }

        /// <summary>
        /// Seek Start or Current
        /// </summary>
        /// <param name="seekOrigin"></param>
        /// <param name="seek"></param>
        public void Seek(SeekOrigin seekOrigin, int seek)
        {
            // There is no bounds check. With End and -1 the position lands on the last character.
            switch (seekOrigin)
            {
                case SeekOrigin.Begin: this.pos = seek; break;
                case SeekOrigin.Current: this.pos += seek; break;
                case SeekOrigin.End: this.pos = this.source.Length + seek; break;
            }
        }
        #endregion
    }
}
