/*
 * Wraps a text encoding so it can be listed, chosen and looked up in a Windows Forms combo box.
 * FillCbEncoding adds one instance per entry of EncodingNames, in list order, so a combo box index
 * is also an index into that array. GetSelectedEncodingName and GetEncodingIndex depend on that
 * match. Each instance shows its encoding through ToString, and the constructor falls back to
 * IBM437 when a name cannot be resolved.
 */
using System.Text;
using System;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public class EncodingElementHelper
    {
        public const string DefaultEncoding = "IBM437";
        /// <summary>
        /// The order of this array sets the combo box order. Reordering it changes which index
        /// GetEncodingIndex returns and which name GetSelectedEncodingName maps an index to.
        /// </summary>
        public static readonly string[] EncodingNames = new[] 
        {
            "iso-8859-1",
            "iso-8859-2",
            "iso-8859-4",
            "iso-8859-5",
            "iso-8859-7",
            "iso-8859-9",
            "iso-8859-13",
            "iso-8859-15",
            "windows-1250",
            "windows-1251",
            "windows-1252",
            "windows-1253",
            "windows-1254",
            "windows-1255",
            "windows-1256",
            "windows-1257",
            "windows-1258",
            DefaultEncoding,
            "UTF-8"
        };

        private readonly Encoding encoding;

        /// <summary>
        /// Any exception from GetEncoding, for example an unknown name, is swallowed and the
        /// default encoding is used instead. Such an entry still keeps its listed name in
        /// EncodingNames.
        /// </summary>
        public EncodingElementHelper(string encodingName)
        {
            try
            {
                encoding = Encoding.GetEncoding(encodingName);
            }
            catch (Exception)
            {
                encoding = Encoding.GetEncoding(DefaultEncoding);
            }
        }

        public int CodePage
        {
            get { return encoding.CodePage; }
        }

        public Encoding Encoding
        {
            get { return encoding; }
        }

        public static void FillCbEncoding(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Tag = "[Value]";
            foreach (string encodingName in EncodingNames)
            {
                EncodingElementHelper encodingElement = new EncodingElementHelper(encodingName);
                comboBox.Items.Add(encodingElement);
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive comparison, so "utf-8" does not match "UTF-8" and returns
        /// -1.
        /// </summary>
        public static int GetEncodingIndex(string encodingName)
        {
            for (int i = 0; i < EncodingNames.Length; i++)
            {
                if (EncodingNames[i] == encodingName)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns an empty string when nothing is selected, since SelectedIndex is then -1.
        /// </summary>
        public static string GetSelectedEncodingName(ComboBox comboBox)
        {
            if (comboBox.SelectedIndex < 0)
                return string.Empty;
            else
                return EncodingNames[comboBox.SelectedIndex];
        }

        /// <summary>
        /// Gives the combo box display text, for example "utf-8 Unicode (UTF-8)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", encoding.HeaderName, encoding.EncodingName);
        }
    }
}
