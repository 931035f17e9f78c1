using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRunTerminalScript : FrmSelectSessionBase
    {
        // Filled by DoInitializeComponent, which the base constructor runs, so it is created
        // here rather than in the constructor.
        private readonly List<FreTypeDescriptorSelection> freTypeDescriptorSelectionList = new List<FreTypeDescriptorSelection>();

        private void butViewVariableList_Click(object sender, System.EventArgs e)
        {
            // Passes the text box that had focus before this button, or null when that control was
            // not a TextBox.
            VariableManager.SelectVariables(this, butViewVariableList.LastFocused as TextBox, true, true, false, false, false, false, false, false, false);
        }
    }
}
