/*
 * Refactoring action that, after confirmation, detaches the selected sub-connections from their
 * parents through ActionManager. It then records what changed: the returned entries as edited, the
 * passed connections as deleted, and a selection computed from the former parent IDs and the
 * returned entries. It is shown only to administrators and enabled only when the control states
 * report IsAllChildren.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.Refactoring;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class UnParentConnectionRefactoring : RefactoringAction
    {
        public UnParentConnectionRefactoring()
        {
            Name = "UnParentConnection";
            GroupName = "SubConnection";
            LargeImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefactorUnParentLarge;
            SmallImage = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonRefactorUnParentLarge;
            Text = "Un-parent Connection";
            TextRibbon = "Un-parent";
            IsNewGroup = false;
        }

        public override bool Execute(Connection[] connections)
        {
            Reset();
            if (connections ==  null) return false;
            if (!UIManager.ShowConfirmationMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.DoYouReallyWantToUnParentTheSelectedEntries)) return false;

            // Parent IDs are gathered from the connections as passed, before the un-parent action
            // runs.
            var parentID = GetParentIDs(connections);

            var unParented = ActionManager.UnParentSubConnections(connections);
            // A null result returns false without marking anything, even though the user already
            // confirmed.
            if (unParented == null) return false;
            var toSelect = RefactoringHelper.ExcludeConnections(parentID, unParented);

            MarkAsEdited(unParented);

            MarkAsDeleted(connections);
            MarkAsToSelect(toSelect);
            return true;
        }


        public override bool IsEnabled(ConnectionControlStates states)
        {
            return states.IsAllChildren;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            return SecurityManager.IsAdministrator;
        }



        private List<Guid> GetParentIDs(IEnumerable<Connection> connections)
        {
            var ret = new List<Guid>();
            foreach (var connection in connections)
            {
                // Entries without a parent are skipped, and each parent ID is added once in
                // first-seen order; for three children of A and one of B the list is [A, B].
                if (connection.Parent != null && !ret.Contains(connection.Parent.ID))
                {
                    ret.Add(connection.Parent.ID);
                }
            }
            return ret;
        }
    }

}
