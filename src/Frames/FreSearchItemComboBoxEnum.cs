/*
 * Criterion limited to the values of enum T: the combo lists the boxed values, and the choice is
 * stored in SearchItemData.Value as text. The first value is selected when the control is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Criterion chosen among the values of an enum; the value is kept as its name.
    /// </summary>
    public class FreSearchItemComboBoxEnum<T> : FreBaseSearchItem
        where T : struct
    {
        #region Fields

        private ComboBox cbValue;

        #endregion Fields

        #region Methods

        public override void LoadFromData(SearchItemData data)
        {
            T value;
            // Parses the stored name; a string that does not parse leaves the current selection,
            // normally the first value.
            if (Enum.TryParse(data.Value, out value))
            {
                this.cbValue.SelectedItem = value;
            }
        }

        public override void SaveToData(SearchItemData data)
        {
            // ToString on the boxed enum gives its name, which is the form TryParse reads back;
            // with no selection an empty string is stored.
            data.Value = this.cbValue.SelectedItem == null ? string.Empty : this.cbValue.SelectedItem.ToString();
        }

        protected override void DoInitializeComponent()
        {
            this.cbValue = new ComboBox();
            SuspendLayout();
            this.cbValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbValue.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbValue.Location = new Point(0, 2);
            this.cbValue.Name = "cbValue";
            this.cbValue.Size = new Size(266, 21);
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                this.cbValue.Items.Add(value);
            }

            if (this.cbValue.Items.Count > 0)
            {
                this.cbValue.SelectedIndex = 0;
            }

            Controls.Add(this.cbValue);
            Size = new Size(270, 26);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
