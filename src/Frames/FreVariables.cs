/*
 * Fills a details list with the visible variable definitions that apply to one mode, grouped by
 * group name and sorted by group and then name, and exposes the selected variable's name formatted
 * for that mode. LoadVariables stores the mode that VariableName later uses. Each item keeps the
 * raw definition name in its Tag. A double-click on the list is raised again as this frame's own
 * DoubleClick. DoInitializeComponent has to run before either member touches the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// List of the variables of one kind (entry, parent, site, computer...), grouped; the selected
    /// one is given with the prefix of its kind, ready to be inserted.
    /// </summary>
    public class FreVariables : FreBase
    {
        #region Fields

        private ListView lvVariables;
        /// <summary>
        /// The mode given to the last LoadVariables call; VariableName formats with it.
        /// </summary>
        private VariableMode mode;

        #endregion Fields

        #region Properties

        public string VariableName
        {
            get
            {
                if (this.lvVariables.SelectedItems.Count == 0)
                {
                    return null;
                }

                // Formats the raw name kept in Tag with the stored mode, which gives the same text
                // the first column shows.
                return VariableManager.GetVariableName((string)this.lvVariables.SelectedItems[0].Tag, this.mode);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Lists the visible variables that apply to the mode.
        /// </summary>
        public void LoadVariables(VariableMode variableMode, bool includeSession)
        {
            this.mode = variableMode;
            // The update is closed in the finally block, so the list repaints even when building
            // the items throws.
            this.lvVariables.BeginUpdate();
            try
            {
                this.lvVariables.Items.Clear();
                this.lvVariables.Groups.Clear();
                // Definitions with a null SupportedMode are left out; those that list
                // VariableMode.All are shown for any mode.
                foreach (VariableManager.VariableDefinition definition in VariableManager.Variables
                    .Where(v => v.Visible && v.SupportedMode != null && (v.SupportedMode.Contains(variableMode) || v.SupportedMode.Contains(VariableMode.All)))
                    .OrderBy(v => v.GroupName).ThenBy(v => v.Name))
                {
                    // Groups are looked up by key, and a definition with no group name uses the
                    // empty key so all such definitions share one group; a missing key gives null,
                    // and the group is added then.
                    ListViewGroup group = this.lvVariables.Groups[definition.GroupName ?? string.Empty]
                        ?? this.lvVariables.Groups.Add(definition.GroupName ?? string.Empty, definition.GroupName);
                    ListViewItem item = new ListViewItem(new[] { VariableManager.GetVariableName(definition.Name, variableMode), definition.Description }, group);
                    item.Tag = definition.Name;
                    this.lvVariables.Items.Add(item);
                }
            }
            finally
            {
                this.lvVariables.EndUpdate();
            }
        }

        protected override void DoInitializeComponent()
        {
            this.lvVariables = VariableList.Create("lvVariables");
            this.lvVariables.DoubleClick += (sender, e) => OnDoubleClick(e);
            Controls.Add(this.lvVariables);
        }

        #endregion Methods
    }
}
