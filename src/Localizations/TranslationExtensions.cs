using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    public static class TranslationExtensions
    {
        /// <summary>
        /// The value marker a designer puts in a control's Tag: its text is data, not a label.
        /// </summary>
        public const string VALUE_TAG = "[Value]";

        /// <summary>
        /// False for unnamed controls and for those whose Tag marks their text as a value.
        /// </summary>
        public static bool IsTranslateControl(this Control control)
        {
            if (control == null || string.IsNullOrEmpty(control.Name))
            {
                return false;
            }
            return !(control.Tag is string && (string)control.Tag == VALUE_TAG);
        }
    }
}
