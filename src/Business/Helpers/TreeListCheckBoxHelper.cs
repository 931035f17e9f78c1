/*
 * Restricts the checkboxes of a DevExpress TreeList to nodes whose Tag is a Connection. The
 * constructor hooks the drawing and checking events, so other nodes show a disabled box and refuse
 * checks. Reading and setting checks are done by small TreeListOperation visitors run over the
 * tree's Nodes through its NodesIterator. One visitor collects checked connections into a list;
 * the other sets Checked from a flag or from an ID list.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public class TreeListCheckBoxHelper
    {
        private readonly TreeList treeList;

        public TreeListCheckBoxHelper(TreeList treeList)
        {
            this.treeList = treeList;

            // Handlers are attached on construction and never removed here; a second helper on the
            // same tree adds a second pair.
            treeList.CustomDrawNodeCheckBox += treeList_CustomDrawNodeCheckBox;
            treeList.BeforeCheckNode += treeList_BeforeCheckNode;
        }

        public Connection[] CheckedConnections
        {
            get
            {
                var checkList = new List<Connection>();

                var connectionVisitor = new AddCheckedConnection(checkList);
                // The visitor fills checkList as a side effect, so the result follows the
                // iterator's visiting order.
                treeList.NodesIterator.DoLocalOperation(connectionVisitor, treeList.Nodes);

                return checkList.ToArray();
            }
        }

        public void CheckAll(bool check)
        {
            var connectionVisitor = new CheckConnection(check);

            treeList.NodesIterator.DoLocalOperation(connectionVisitor, treeList.Nodes);
        }

        public void CheckConnections(System.Guid[] connectionIDs)
        {
            var connectionVisitor = new CheckConnection(connectionIDs);

            treeList.NodesIterator.DoLocalOperation(connectionVisitor, treeList.Nodes);
        }

        /// <summary>
        /// The null test plus the cast mean true only when the Tag is a Connection, subclasses
        /// included.
        /// </summary>
        protected bool CanCheckNode(TreeListNode node)
        {
            if (node.Tag == null)
            {
                return false;
            }

            var connection = node.Tag as Connection;

            return connection != null;
        }

        private void treeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // This is what actually blocks checking of untagged or non-connection nodes; the draw
            // handler only shows it.
            e.CanCheck = CanCheckNode(e.Node);
        }

        private void treeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            var canCheck = CanCheckNode(e.Node);
            if (canCheck)
            {
                return;
            }

            // Nodes that cannot be checked get their checkbox drawn in the disabled state.
            e.ObjectArgs.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
            e.Handled = true;
        }

        private class CheckConnection : TreeListOperation
        {
            private readonly bool checkAll;
            private readonly List<System.Guid> connectionList;

            public CheckConnection(bool checkAll)
            {
                // Flag mode: connectionList stays null, so Execute sets every connection node to
                // checkAll.
                this.checkAll = checkAll;
                connectionList = null;
            }

            public CheckConnection(IEnumerable<System.Guid> connectionIDs)
            {
                // ID mode: a connection node ends up checked exactly when its ID is listed, so
                // unlisted connections are unchecked and an empty array unchecks all. Contains
                // scans the list once per node.
                connectionList = new List<System.Guid>(connectionIDs);
            }

            public override void Execute(TreeListNode node)
            {
                if (node.Tag == null)
                {
                    return;
                }

                var connection = node.Tag as Connection;

                if (connection == null)
                {
                    return;
                }

                if (connectionList != null)
                {
                    node.Checked = connectionList.Contains(connection.ID);
                    return;
                }

                node.Checked = checkAll;
            }
        }

        private class AddCheckedConnection : TreeListOperation
        {
            private readonly List<Connection> checkedConnections;

            public AddCheckedConnection(List<Connection> checkedConnections)
            {
                this.checkedConnections = checkedConnections;
            }

            public override void Execute(TreeListNode node)
            {
                // Unchecked, untagged and non-connection nodes add nothing.
                if (!node.Checked || node.Tag == null)
                {
                    return;
                }

                var connection = node.Tag as Connection;

                if (connection == null)
                {
                    return;
                }

                checkedConnections.Add(connection);
            }
        }
    }
}
