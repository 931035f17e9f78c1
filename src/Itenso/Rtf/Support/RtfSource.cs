// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System;
using System.IO;

namespace Itenso.Rtf.Support
{
    public sealed class RtfSource : IRtfSource
    {
        private readonly TextReader reader;

        public RtfSource(string rtf)
        {
            if (rtf == null)
            {
                throw new ArgumentNullException("rtf");
            }

            this.reader = new StringReader(rtf);
        }

        public TextReader Reader
        {
            get { return this.reader; }
        }
    }
}
