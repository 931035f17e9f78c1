/*
 * Shows a three-choice message box with an image, a message and optional custom captions for the
 * Yes, No and Cancel buttons, each of which closes the dialog with its matching DialogResult. The
 * constructor fills the write-only properties, which pass the values straight to the designer
 * controls. ProcessCmdKey lets a key that matches the first letter of a button's caption click
 * that button.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmYesNoCancelSelection : FrmMessageBase
    {
        public FrmYesNoCancelSelection(System.Drawing.Image largeImage, string message, string yesText, string noText, string cancelText)
        {
            // A null image falls back to the application's large icon.
            if (largeImage != null)
            {
                LargeImage = largeImage;
            }
            else
            {
                LargeImage = Resources.ApplicationLarge;
            }

            Message = message;

            // Null or empty captions leave the designer texts Yes, No and Cancel in place.
            if (!string.IsNullOrEmpty(yesText))
            {
                ChoiceYesText = yesText;
            }

            if (!string.IsNullOrEmpty(noText))
            {
                ChoiceNoText = noText;
            }

            if (!string.IsNullOrEmpty(cancelText))
            {
                ChoiceCancelText = cancelText;
            }
        }

        public string ChoiceCancelText
        {
            set
            {
                this.butCancel.Text = value;
            }
        }

        public string ChoiceNoText
        {
            set
            {
                this.butNo.Text = value;
            }
        }

        public string ChoiceYesText
        {
            set
            {
                this.butYes.Text = value;
            }
        }

        public System.Drawing.Image LargeImage
        {
            set
            {
                pictureBoxA.Image = value;
            }
        }

        public string Message
        {
            set
            {
                lblMessage.Text = value;
            }
        }

        public override bool CanTranslateControl(Control control)
        {
            return control != lblMessage;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            CloseOnEscape = true;
        }

        /// <summary>
        /// Checks Yes, then No, then Cancel, so if two captions start with the same letter the
        /// earlier button wins; keys that match none go to the base handler. Each caption must be
        /// non-empty, since its first character is read.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (StringUtils.ConvertCharToVirtualKey(butYes.Text[0]) == keyData)
            {
                butYes.PerformClick();

                return true;
            }

            if (StringUtils.ConvertCharToVirtualKey(butNo.Text[0]) == keyData)
            {
                butNo.PerformClick();

                return true;
            }

            if (StringUtils.ConvertCharToVirtualKey(butCancel.Text[0]) == keyData)
            {
                butCancel.PerformClick();

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
