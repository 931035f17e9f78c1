using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// The texts of the current user interface language, read from the program's resources (and
    /// their satellite assemblies for other languages).
    /// </summary>
    public class LocalizationSource
    {
        #region Fields

        private readonly CultureInfo culture;

        #endregion

        #region Constructors

        public LocalizationSource(CultureInfo culture)
        {
            this.culture = culture;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds an error for every named control of the root whose text has no translation.
        /// </summary>
        public static void GetTranslationErrors(ITranslationRoot root, List<TranslationErrorItem> items)
        {
            var control = root as Control;
            if (control == null || LocalizationManager.Source == null)
            {
                return;
            }
            LocalizationManager.Source.AddTranslationErrors(root, control, items);
        }

        /// <summary>
        /// Logs the texts that have no translation, as GetUIText logs a missing key; the forms call
        /// this each time they are translated.
        /// </summary>
        public static void ShowTranslationErrors(TranslationErrorItem[] items)
        {
            if (items == null || items.Length == 0)
            {
                return;
            }

            var builder = new StringBuilder("Missing translations:");
            foreach (var item in items)
            {
                builder.AppendLine().Append(item);
            }
            LogManager.LogDebug(builder.ToString());
        }

        /// <summary>
        /// The text of a key in the current language, or null when the resources have none.
        /// </summary>
        public string GetTranslation(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            return UIResources.ResourceManager.GetString(key, this.culture);
        }

        /// <summary>
        /// The root's own key ("FrmName_controlName") first, then the control's name alone.
        /// </summary>
        public string GetTranslation(ITranslationRoot root, string controlName)
        {
            string text = null;
            if (root != null && !string.IsNullOrEmpty(root.Name))
            {
                text = this.GetTranslation(root.Name + "_" + controlName);
            }
            return string.IsNullOrEmpty(text) ? this.GetTranslation(controlName) : text;
        }

        public void TranslateControl(ITranslationRoot root, Control control)
        {
            if (!control.IsTranslateControl())
            {
                return;
            }
            var text = this.GetTranslation(root, control.Name);
            if (!string.IsNullOrEmpty(text))
            {
                control.Text = text;
            }
        }

        private void AddTranslationErrors(ITranslationRoot root, Control parent, List<TranslationErrorItem> items)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.IsTranslateControl() && !string.IsNullOrEmpty(control.Text) && string.IsNullOrEmpty(this.GetTranslation(root, control.Name)))
                {
                    items.Add(new TranslationErrorItem(root.Name + "_" + control.Name, control.Text));
                }
                if (!(control is ITranslateControl))
                {
                    this.AddTranslationErrors(root, control, items);
                }
            }
        }

        #endregion
    }
}
