/*
 * An information dialog with a single OK button, telling the user that a feature needs the
 * Enterprise edition. Callers can pass their own message text.
 */
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Tells that a feature is part of the Enterprise edition only.
    /// </summary>
    public class FrmEnterpriseOnlyMessage : FrmChoiceMessage
    {
        public FrmEnterpriseOnlyMessage()
            : this(null)
        {
        }

        public FrmEnterpriseOnlyMessage(string message)
        {
            // A null or empty message falls back to the default sentence. The parameterless
            // constructor relies on this by passing null.
            MessageText = string.IsNullOrEmpty(message) ? "This feature requires the Enterprise edition." : message;
            MessageImage = System.Drawing.SystemIcons.Information.ToBitmap();
        }

        /// <summary>
        /// The only choice carries a null value, and it is also the accept button.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            Name = "FrmEnterpriseOnlyMessage";
        }
    }
}
