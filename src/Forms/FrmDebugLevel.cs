/*
 * Maps a flags value to checked items and back: the setter checks each listed level whose bits are
 * all set, and the getter ORs the checked levels together.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks the debug level as a set of flags: DebugLevel is the combination of the checked
    /// ones (Off when none is checked).
    /// </summary>
    public class FrmDebugLevel : FrmPromptBase
    {
        private CheckedListBox clbLevels;

        public DebugLevel DebugLevel
        {
            get
            {
                int value = this.clbLevels.CheckedItems.Cast<DebugLevel>().Aggregate(0, (current, level) => current | (int)level);
                return (DebugLevel)value;
            }

            set
            {
                for (int index = 0; index < this.clbLevels.Items.Count; index++)
                {
                    int flag = (int)(DebugLevel)this.clbLevels.Items[index];
                    // An item is checked only when all its bits are present. For example, a value
                    // combining flags 1 and 2 checks items 1 and 2 but not an item worth 4.
                    this.clbLevels.SetItemChecked(index, ((int)value & flag) == flag);
                }
            }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.clbLevels = new CheckedListBox();
            this.clbLevels.CheckOnClick = true;
            this.clbLevels.Location = new Point(12, 12);
            this.clbLevels.Name = "clbLevels";
            this.clbLevels.Size = new Size(380, 260);
            foreach (DebugLevel level in Enum.GetValues(typeof(DebugLevel)))
            {
                if (level != DebugLevel.Off)
                {
                    this.clbLevels.Items.Add(level);
                }
            }

            Controls.Add(this.clbLevels);
            ClientSize = new Size(ClientSize.Width, 332);
            Name = "FrmDebugLevel";
            Text = "Debug Level";
        }
    }
}
