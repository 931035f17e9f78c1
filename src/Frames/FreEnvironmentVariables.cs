/*
 * Lists the known environment variables with their description, or with the example when the
 * description is null. It exposes the first selected name and passes a double click on as this
 * frame's own DoubleClick.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// List of the known environment variables (%NAME%) with an example of their value.
    /// </summary>
    public class FreEnvironmentVariables : FreBase
    {
        #region Fields

        private ListView lvVariables;

        #endregion Fields

        #region Properties

        public string VariableName
        {
            get { return this.lvVariables.SelectedItems.Count == 0 ? null : this.lvVariables.SelectedItems[0].Text; }
        }

        #endregion Properties

        #region Methods

        protected override void DoInitializeComponent()
        {
            this.lvVariables = VariableList.Create("lvVariables");
            this.lvVariables.DoubleClick += (sender, e) => OnDoubleClick(e);
            foreach (VariableManager.EnvironmentVariableDefinition definition in VariableManager.EnvironmentVariables)
            {
                this.lvVariables.Items.Add(new ListViewItem(new[] { definition.Name, definition.Description ?? definition.Example }));
            }

            Controls.Add(this.lvVariables);
        }

        #endregion Methods
    }
}
