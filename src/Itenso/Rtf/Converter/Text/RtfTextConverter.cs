// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
using System;
using System.Text;

namespace Itenso.Rtf.Converter.Text
{
    /// <summary>
    /// Collects the text of an interpreted RTF document as plain text.
    /// </summary>
    public class RtfTextConverter : IRtfInterpreterListener
    {
        private readonly StringBuilder plainText = new StringBuilder();
        private readonly RtfTextConvertSettings settings;

        public RtfTextConverter(RtfTextConvertSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            this.settings = settings;
        }

        public string PlainText
        {
            get { return this.plainText.ToString(); }
        }

        public void BeginDocument()
        {
            this.plainText.Length = 0;
        }

        public void EndDocument()
        {
        }

        public void InsertText(string text, bool isHidden)
        {
            if (!isHidden || this.settings.IsShowHiddenText)
            {
                this.plainText.Append(text);
            }
        }
    }
}
