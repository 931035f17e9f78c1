/*
 * Text criterion backed by a combo, either editable or limited to the supplied list. The
 * constructors choose the mode and fill the items. Load and save then go through the selected item
 * or the free text depending on that mode.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Text criterion chosen from the given values; unless limited to the list, any text may be typed.
    /// </summary>
    public class FreSearchItemComboBoxText : FreBaseSearchItem
    {
        #region Fields

        private ComboBox cbValue;

        #endregion Fields

        #region Constructors

        public FreSearchItemComboBoxText(string[] items)
            : this(items, false)
        {
        }

        /// <summary>
        /// cbValue is used here, so DoInitializeComponent must already have run. Null items give an
        /// empty list.
        /// </summary>
        public FreSearchItemComboBoxText(string[] items, bool listOnly)
        {
            this.cbValue.DropDownStyle = listOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            if (items != null)
            {
                this.cbValue.Items.AddRange(items);
            }

            // Only the list-only mode gets a default choice; an editable box starts blank.
            if (listOnly && this.cbValue.Items.Count > 0)
            {
                this.cbValue.SelectedIndex = 0;
            }
        }

        #endregion Constructors

        #region Methods

        public override void LoadFromData(SearchItemData data)
        {
            // In list mode the text cannot be typed, so the stored value is matched against the
            // items instead.
            if (this.cbValue.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                this.cbValue.SelectedItem = data.Value;
            }
            else
            {
                this.cbValue.Text = data.Value;
            }
        }

        public override void SaveToData(SearchItemData data)
        {
            // Text is the shown item in list mode and the typed text otherwise, so one read covers
            // both modes.
            data.Value = this.cbValue.Text;
        }

        protected override void DoInitializeComponent()
        {
            this.cbValue = new ComboBox();
            SuspendLayout();
            this.cbValue.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbValue.Location = new Point(0, 2);
            this.cbValue.Name = "cbValue";
            this.cbValue.Size = new Size(266, 21);
            this.cbValue.Tag = "[Value]";
            Controls.Add(this.cbValue);
            Size = new Size(270, 26);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
