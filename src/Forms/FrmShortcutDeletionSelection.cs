/*
 * Asks how to delete an entry that sits in several groups, filling the message with the
 * connection's name and group count; the buttons close the dialog with Yes (delete all), No (this
 * entry only) or Cancel.
 */
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmShortcutDeletionSelection : FrmMessageBase
    {
        public FrmShortcutDeletionSelection(Business.Connection connection)
        {
            lblMessage.Text = string.Format(Properties.MsgResources.TheEntryXHasShortcutsItIsInYDifferentGroupsYouHaveToChooseToDeleteTheSelectedEntryOrAllOfThem, connection.Name, connection.Groups.Length);

            pictureBoxA.Image = ImageManager.GetLargeImage(connection);
        }

        public override bool CanTranslateControl(Control control)
        {
            // Keeps the formatted message out of translation.
            return control != lblMessage;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            CloseOnEscape = true;
        }
    }
}
