using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Refactoring;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Moves the selected top-level entries under a top-level entry the user picks, as its
    /// sub-connections; the reverse of UnParentConnectionRefactoring. Offered only to
    /// administrators.
    /// </summary>
    public class ParentConnectionRefactoring : RefactoringAction
    {
        public ParentConnectionRefactoring()
        {
            this.Name = "ParentConnection";
            this.GroupName = "SubConnection";
            this.LargeImage = Resources.RibbonSubConnectionLarge;
            this.SmallImage = Resources.RibbonSubConnectionSmall;
            this.Text = "Parent Connection";
            this.TextRibbon = "Parent";
            this.IsNewGroup = false;
        }

        public override bool Execute(Connection[] connections)
        {
            this.Reset();
            if (connections == null || connections.Length == 0)
            {
                return false;
            }

            Connection[] candidates = RefactoringHelper.AvailableParents(connections);
            if (candidates.Length == 0)
            {
                return false;
            }

            Connection selected;
            using (FrmSelectConnection frm = new FrmSelectConnection())
            {
                frm.LoadConnectionList(candidates);
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                selected = frm.CurrentItem;
            }

            // The candidates are copies that keep the stored entry's ID.
            Connection parent = selected == null ? null : ConnectionManager.FindConnection(selected.ID);
            if (parent == null)
            {
                return false;
            }

            ActionManager.ParentConnections(parent, connections, false, false);

            // The selected entries now live under the parent, as copies, so the originals go.
            this.MarkAsEdited(parent);
            this.MarkAsDeleted(connections);
            this.MarkAsToSelect(parent);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            return states.IsAllSessionType && !states.IsChildSelected;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }
    }
}
