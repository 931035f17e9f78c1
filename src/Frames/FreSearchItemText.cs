/*
 * Text criterion combining a SearchItemText comparison, the text and a case-sensitivity flag, each
 * mapped to one SearchItemData member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Text criterion: how to compare (contains, starts with, ends with), the text and case.
    /// </summary>
    public class FreSearchItemText : FreBaseSearchItem
    {
        #region Fields

        private ComboBox cbExpression;
        private CheckBox chkCaseSensitive;
        private TextBox txtValue;

        #endregion Fields

        #region Methods

        public override void LoadFromData(SearchItemData data)
        {
            // Selects by boxed enum value, which matches the items added in DoInitializeComponent.
            this.cbExpression.SelectedItem = data.ExpressionOption;
            this.txtValue.Text = data.Value;
            this.chkCaseSensitive.Checked = data.CaseSensitive;
        }

        public override void SaveToData(SearchItemData data)
        {
            // The cast relies on a selection existing: index 0 is set at build time and
            // DropDownList cannot be cleared by typing.
            data.ExpressionOption = (SearchItemText)this.cbExpression.SelectedItem;
            data.Value = this.txtValue.Text;
            data.CaseSensitive = this.chkCaseSensitive.Checked;
        }

        protected override void DoInitializeComponent()
        {
            this.cbExpression = new ComboBox();
            this.txtValue = new TextBox();
            this.chkCaseSensitive = new CheckBox();
            SuspendLayout();

            this.cbExpression.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbExpression.Location = new Point(0, 2);
            this.cbExpression.Name = "cbExpression";
            this.cbExpression.Size = new Size(100, 21);
            foreach (SearchItemText value in Enum.GetValues(typeof(SearchItemText)))
            {
                this.cbExpression.Items.Add(value);
            }

            this.cbExpression.SelectedIndex = 0;

            this.txtValue.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.txtValue.Location = new Point(106, 2);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(160, 21);

            this.chkCaseSensitive.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkCaseSensitive.AutoSize = true;
            this.chkCaseSensitive.Location = new Point(272, 4);
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.Text = "Case sensitive";

            Controls.Add(this.cbExpression);
            Controls.Add(this.txtValue);
            Controls.Add(this.chkCaseSensitive);
            Size = new Size(380, 26);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
