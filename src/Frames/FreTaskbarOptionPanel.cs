/*
 * Copies taskbar, tray icon and tray-menu settings between an Option object and a scrolling column
 * of controls. DoInitializeComponent builds the controls through the Add helpers, and the order of
 * those calls is the order on screen. LoadOptionInControls fills the controls from an Option, and
 * SaveOptionFromControls writes them back. The two visibility combo boxes list the values of
 * UIElementVisibility, and each check box maps to one Boolean property of Option.
 */
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Tray icon and taskbar options page.
    /// </summary>
    public class FreTaskbarOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        /// <summary>
        /// Holds every control of the page in one top-down column with no wrapping; AutoScroll adds
        /// a scroll bar when the column is taller than the page.
        /// </summary>
        private FlowLayoutPanel pnlOptions;
        private ComboBox cboTaskbarVisibility;
        private ComboBox cboTrayiconVisibility;
        private CheckBox chkMinimizeOnClose;
        private CheckBox chkStartMinimized;
        private CheckBox chkShowOnlyFavoriteInTrayIcon;
        private CheckBox chkShowCredentialInTrayIcon;
        private CheckBox chkTrayiconIncludeSessions;
        private CheckBox chkTrayiconIncludeOpenedSessions;
        private CheckBox chkTrayiconIncludeMRU;
        private CheckBox chkTrayiconIncludeQuickConnect;
        private CheckBox chkTrayiconIncludeAdhocRDP;
        private CheckBox chkTrayiconIncludeDataSources;
        private CheckBox chkTrayiconIncludeExternalTools;
        private CheckBox chkTrayiconIncludeFilter;
        private CheckBox chkTrayiconIncludePlayList;
        private CheckBox chkTrayiconIncludeRestore;
        private CheckBox chkTrayiconIncludeMaximize;

        #endregion Fields

        #region Methods

        /// <summary>
        /// This is the reverse of SaveOptionFromControls, property for property, so a control added
        /// to one method also needs a line in the other.
        /// </summary>
        public override void LoadOptionInControls(Option option)
        {
            // The enum value is boxed, and Items holds boxed values of the same enum, so the combo
            // box finds it by equality.
            this.cboTaskbarVisibility.SelectedItem = option.TaskbarVisibility;
            this.cboTrayiconVisibility.SelectedItem = option.TrayiconVisibility;
            this.chkMinimizeOnClose.Checked = option.MinimizeOnClose;
            this.chkStartMinimized.Checked = option.StartMinimized;
            this.chkShowOnlyFavoriteInTrayIcon.Checked = option.ShowOnlyFavoriteInTrayIcon;
            this.chkShowCredentialInTrayIcon.Checked = option.ShowCredentialInTrayIcon;
            this.chkTrayiconIncludeSessions.Checked = option.TrayiconIncludeSessions;
            this.chkTrayiconIncludeOpenedSessions.Checked = option.TrayiconIncludeOpenedSessions;
            this.chkTrayiconIncludeMRU.Checked = option.TrayiconIncludeMRU;
            this.chkTrayiconIncludeQuickConnect.Checked = option.TrayiconIncludeQuickConnect;
            this.chkTrayiconIncludeAdhocRDP.Checked = option.TrayiconIncludeAdhocRDP;
            this.chkTrayiconIncludeDataSources.Checked = option.TrayiconIncludeDataSources;
            this.chkTrayiconIncludeExternalTools.Checked = option.TrayiconIncludeExternalTools;
            this.chkTrayiconIncludeFilter.Checked = option.TrayiconIncludeFilter;
            this.chkTrayiconIncludePlayList.Checked = option.TrayiconIncludePlayList;
            this.chkTrayiconIncludeRestore.Checked = option.TrayiconIncludeRestore;
            this.chkTrayiconIncludeMaximize.Checked = option.TrayiconIncludeMaximize;
        }

        public override void SaveOptionFromControls(Option option)
        {
            // Without a selection the option keeps its current value. This check is needed because
            // unboxing a null SelectedItem to UIElementVisibility would throw.
            if (this.cboTaskbarVisibility.SelectedItem != null)
            {
                option.TaskbarVisibility = (UIElementVisibility)this.cboTaskbarVisibility.SelectedItem;
            }

            if (this.cboTrayiconVisibility.SelectedItem != null)
            {
                option.TrayiconVisibility = (UIElementVisibility)this.cboTrayiconVisibility.SelectedItem;
            }

            // Check boxes always have a state, so these properties are always overwritten.
            option.MinimizeOnClose = this.chkMinimizeOnClose.Checked;
            option.StartMinimized = this.chkStartMinimized.Checked;
            option.ShowOnlyFavoriteInTrayIcon = this.chkShowOnlyFavoriteInTrayIcon.Checked;
            option.ShowCredentialInTrayIcon = this.chkShowCredentialInTrayIcon.Checked;
            option.TrayiconIncludeSessions = this.chkTrayiconIncludeSessions.Checked;
            option.TrayiconIncludeOpenedSessions = this.chkTrayiconIncludeOpenedSessions.Checked;
            option.TrayiconIncludeMRU = this.chkTrayiconIncludeMRU.Checked;
            option.TrayiconIncludeQuickConnect = this.chkTrayiconIncludeQuickConnect.Checked;
            option.TrayiconIncludeAdhocRDP = this.chkTrayiconIncludeAdhocRDP.Checked;
            option.TrayiconIncludeDataSources = this.chkTrayiconIncludeDataSources.Checked;
            option.TrayiconIncludeExternalTools = this.chkTrayiconIncludeExternalTools.Checked;
            option.TrayiconIncludeFilter = this.chkTrayiconIncludeFilter.Checked;
            option.TrayiconIncludePlayList = this.chkTrayiconIncludePlayList.Checked;
            option.TrayiconIncludeRestore = this.chkTrayiconIncludeRestore.Checked;
            option.TrayiconIncludeMaximize = this.chkTrayiconIncludeMaximize.Checked;
        }

        /// <summary>
        /// The base setup runs first. pnlOptions must be created before any Add helper runs because
        /// each helper adds its control to it, and the panel is put on the page only after it is
        /// filled.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.pnlOptions = new FlowLayoutPanel { AutoScroll = true, Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Name = "pnlOptions", WrapContents = false };
            this.cboTaskbarVisibility = this.AddComboBox("Taskbar", "cboTaskbarVisibility", typeof(UIElementVisibility));
            this.cboTrayiconVisibility = this.AddComboBox("Tray icon", "cboTrayiconVisibility", typeof(UIElementVisibility));
            this.chkMinimizeOnClose = this.AddCheckBox("Minimize on close", "chkMinimizeOnClose");
            this.chkStartMinimized = this.AddCheckBox("Start minimized", "chkStartMinimized");
            this.chkShowOnlyFavoriteInTrayIcon = this.AddCheckBox("Show only the favorites in the tray icon", "chkShowOnlyFavoriteInTrayIcon");
            this.chkShowCredentialInTrayIcon = this.AddCheckBox("Show the credentials in the tray icon", "chkShowCredentialInTrayIcon");
            this.chkTrayiconIncludeSessions = this.AddCheckBox("Include the sessions", "chkTrayiconIncludeSessions");
            this.chkTrayiconIncludeOpenedSessions = this.AddCheckBox("Include the opened sessions", "chkTrayiconIncludeOpenedSessions");
            this.chkTrayiconIncludeMRU = this.AddCheckBox("Include the most recently used", "chkTrayiconIncludeMRU");
            this.chkTrayiconIncludeQuickConnect = this.AddCheckBox("Include quick connect", "chkTrayiconIncludeQuickConnect");
            this.chkTrayiconIncludeAdhocRDP = this.AddCheckBox("Include the ad hoc RDP", "chkTrayiconIncludeAdhocRDP");
            this.chkTrayiconIncludeDataSources = this.AddCheckBox("Include the data sources", "chkTrayiconIncludeDataSources");
            this.chkTrayiconIncludeExternalTools = this.AddCheckBox("Include the external tools", "chkTrayiconIncludeExternalTools");
            this.chkTrayiconIncludeFilter = this.AddCheckBox("Include the filter", "chkTrayiconIncludeFilter");
            this.chkTrayiconIncludePlayList = this.AddCheckBox("Include the play lists", "chkTrayiconIncludePlayList");
            this.chkTrayiconIncludeRestore = this.AddCheckBox("Include Restore", "chkTrayiconIncludeRestore");
            this.chkTrayiconIncludeMaximize = this.AddCheckBox("Include Maximize", "chkTrayiconIncludeMaximize");
            this.Controls.Add(this.pnlOptions);
            this.Name = "FreTaskbarOptionPanel";
        }

        /// <summary>
        /// Adds an auto-sized check box as the next item in the column and returns it so the caller
        /// can keep it in a field.
        /// </summary>
        private CheckBox AddCheckBox(string text, string name)
        {
            var checkBox = new CheckBox { AutoSize = true, Name = name, Text = text };
            this.pnlOptions.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// The label name is made by replacing the three-character prefix with "lbl", so
        /// "cboTaskbarVisibility" gives "lblTaskbarVisibility". The name must be at least three
        /// characters long for Substring.
        /// </summary>
        private void AddLabel(string text, string name)
        {
            this.pnlOptions.Controls.Add(new Label { AutoSize = true, Name = "lbl" + name.Substring(3), Text = text });
        }

        /// <summary>
        /// Puts a caption label above a 250-pixel drop-down list. Because the list cannot be typed
        /// into, the user can only pick one of its values.
        /// </summary>
        private ComboBox AddComboBox(string text, string name, Type enumType)
        {
            this.AddLabel(text, name);
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = name, Width = 250 };
            // The items follow the order Enum.GetValues returns, which is sorted by the underlying
            // value and not by declaration.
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
