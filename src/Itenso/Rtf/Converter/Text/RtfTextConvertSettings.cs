// Replacement for the Itenso RTF library (parser, structure, interpreter and text converter).
namespace Itenso.Rtf.Converter.Text
{
    public class RtfTextConvertSettings
    {
        /// <summary>
        /// When false, text marked hidden in the RTF (\v) is left out of the plain text.
        /// </summary>
        public bool IsShowHiddenText { get; set; }
    }
}
