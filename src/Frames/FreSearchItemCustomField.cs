/*
 * Criterion pairing a CustomFields value with the text to look for. Saving stores the enum, the
 * text currently shown in the combo as the field's title, and the text value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Custom field criterion: which field, and the text it must contain.
    /// </summary>
    public class FreSearchItemCustomField : FreBaseSearchItem
    {
        #region Fields

        private ComboBox cbCustomField;
        private TextBox txtValue;

        #endregion Fields

        #region Methods

        public override void LoadFromData(SearchItemData data)
        {
            this.cbCustomField.SelectedItem = data.CustomField;
            this.txtValue.Text = data.Value;
        }

        public override void SaveToData(SearchItemData data)
        {
            // The cast needs a selection; DoInitializeComponent selects index 0 and DropDownList
            // allows no empty text.
            data.CustomField = (CustomFields)this.cbCustomField.SelectedItem;
            // In DropDownList mode Text is the selected item's display text, here the enum name.
            data.CustomFieldTitle = this.cbCustomField.Text;
            data.Value = this.txtValue.Text;
        }

        protected override void DoInitializeComponent()
        {
            this.cbCustomField = new ComboBox();
            this.txtValue = new TextBox();
            SuspendLayout();

            this.cbCustomField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCustomField.Location = new Point(0, 2);
            this.cbCustomField.Name = "cbCustomField";
            this.cbCustomField.Size = new Size(120, 21);
            foreach (CustomFields value in Enum.GetValues(typeof(CustomFields)))
            {
                this.cbCustomField.Items.Add(value);
            }

            this.cbCustomField.SelectedIndex = 0;

            this.txtValue.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.txtValue.Location = new Point(126, 2);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(140, 21);

            Controls.Add(this.cbCustomField);
            Controls.Add(this.txtValue);
            Size = new Size(270, 26);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
