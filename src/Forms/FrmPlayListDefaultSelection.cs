/*
 * Lets a caller relabel a fixed choice dialog whose buttons each carry their own DialogResult, so
 * the caller reads the pick from the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPlayListDefaultSelection : FrmMessageBase
    {
        /// <summary>
        /// These are write-only and map by result, not by position: Yes is the navigation button,
        /// No the tabbed-sessions one, OK the no-selection one.
        /// </summary>
        public string ChoiceCancelText { set { butCancel.Text = value; } }
        public string ChoiceNoText { set { butOpenedTabbedSessions.Text = value; } }
        public string ChoiceOkText { set { butNoSelection.Text = value; } }
        public string ChoiceYesText { set { butSelectedEntriesInNavigation.Text = value; } }
        public Image LargeImage { set { pictureBoxA.Image = value; } }
        public string Message { set { lblPleaseSelectTheDefaultSelectionForYourNewPlayList.Text = value; } }

        /// <summary>
        /// Base setup runs before this form's controls are built.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        private void FrmPlayListDefaultSelection_Load(object sender, EventArgs e)
        {
            CloseOnEscape = true;
        }
    }
}
