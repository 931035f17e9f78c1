using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Menu item of an import; the add dialog lists it under its category with its wizard text.
    /// </summary>
    public class ToolStripMenuImportItem : ToolStripAdvancedMenuItem
    {
        #region Fields

        private string textWizard;

        #endregion Fields

        #region Properties

        [DefaultValue(ImportCategory.General)]
        public ImportCategory ImportCategory { get; set; }

        [DefaultValue(null)]
        public string TextWizard
        {
            get { return string.IsNullOrEmpty(this.textWizard) ? TextRibbon : this.textWizard; }
            set { this.textWizard = value; }
        }

        #endregion Properties
    }
}
