/*
 * Navigation bar options page with one combo box listing every OpenConnectionMode value and four
 * check boxes. DoInitializeComponent builds them into a scrolling top-down panel and must run
 * before load or save. LoadOptionInControls copies the Option values into the controls, and
 * SaveOptionFromControls writes them back.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Navigation bar options page.
    /// </summary>
    public class FreNavBarOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private FlowLayoutPanel pnlOptions;
        private ComboBox cboNavBarDefaultOpenConnectionMode;
        private CheckBox chkFavoriteApplyFilter;
        private CheckBox chkFavoriteShowSubConnections;
        private CheckBox chkPersonalApplyFilter;
        private CheckBox chkShowFavoriteInConnectionList;

        #endregion Fields

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.cboNavBarDefaultOpenConnectionMode.SelectedItem = option.NavBarDefaultOpenConnectionMode;
            this.chkFavoriteApplyFilter.Checked = option.FavoriteApplyFilter;
            this.chkFavoriteShowSubConnections.Checked = option.FavoriteShowSubConnections;
            this.chkPersonalApplyFilter.Checked = option.PersonalApplyFilter;
            this.chkShowFavoriteInConnectionList.Checked = option.ShowFavoriteInConnectionList;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // The items are boxed enum values, so the cast unboxes them. Unboxing a null selection
            // would throw, so with nothing selected the stored mode is kept.
            if (this.cboNavBarDefaultOpenConnectionMode.SelectedItem != null)
            {
                option.NavBarDefaultOpenConnectionMode = (OpenConnectionMode)this.cboNavBarDefaultOpenConnectionMode.SelectedItem;
            }

            option.FavoriteApplyFilter = this.chkFavoriteApplyFilter.Checked;
            option.FavoriteShowSubConnections = this.chkFavoriteShowSubConnections.Checked;
            option.PersonalApplyFilter = this.chkPersonalApplyFilter.Checked;
            option.ShowFavoriteInConnectionList = this.chkShowFavoriteInConnectionList.Checked;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboNavBarDefaultOpenConnectionMode = this.AddComboBox("Default open mode", "cboNavBarDefaultOpenConnectionMode", typeof(OpenConnectionMode));
            this.chkFavoriteApplyFilter = this.AddCheckBox("Apply the filter to the favorites", "chkFavoriteApplyFilter");
            this.chkFavoriteShowSubConnections = this.AddCheckBox("Show the sub connections of the favorites", "chkFavoriteShowSubConnections");
            this.chkPersonalApplyFilter = this.AddCheckBox("Apply the filter to the personal sessions", "chkPersonalApplyFilter");
            this.chkShowFavoriteInConnectionList = this.AddCheckBox("Show the favorites in the session list", "chkShowFavoriteInConnectionList");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreNavBarOptionPanel";
        }

        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        private void AddLabel(string text, string name)
        {
            // The label name is lbl plus the control name without its three-character prefix. For
            // example, cboNavBarDefaultOpenConnectionMode gives
            // lblNavBarDefaultOpenConnectionMode. A name shorter than three characters makes
            // Substring throw.
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            // The caption label is added before the combo box, so in the top-down flow it sits
            // directly above it.
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            // Items follow Enum.GetValues order. DropDownList forbids free text, so SelectedItem
            // is one of these values or null.
            foreach (object value in Enum.GetValues(enumType))
            {
                comboBox.Items.Add(value);
            }

            this.pnlOptions.Controls.Add(comboBox);
            return comboBox;
        }

        #endregion Methods
    }
}
