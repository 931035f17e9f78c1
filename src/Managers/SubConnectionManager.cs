/*
 * Adds, deletes, duplicates and edits the child connections of an ISubConnectionProvider through
 * modal dialogs owned by UIManager.OwnerForm. Each change reaches provider.Children only after its
 * editor dialog returns OK. After each change the provider is asked to reload its children, with
 * the connection to focus or null. All four entry points work on the provider's CurrentChild or
 * ParentConnection and keep no state of their own.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class SubConnectionManager
    {
        public static void Add(ISubConnectionProvider provider)
        {
            using (var frm = new FrmAddConnection())
            {
                frm.IsChild = true;
                frm.CanLoadImportTypes = false;

                // Cancelling the add dialog leaves the provider untouched and skips the reload.
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                Connection connection = null;

                // Each of the AddBatch passes calls GetList again and opens one editor per
                // returned connection. An AddBatch of zero skips the loop and reloads with a null
                // connection.
                for(int i = 0; i < frm.AddBatch; i++)
                {
                    Connection[] connections = frm.GetList();

                    // An empty list ends the whole operation, including the final reload, even if
                    // earlier passes added connections.
                    if (ArrayUtils.IsNullOrEmpty(connections))
                        return;

                    foreach (Connection newConnection in connections)
                    {
                        connection = Add(provider, newConnection, false);
                    }
                }
                
                // connection holds only the last Add result, which is null if that editor was
                // cancelled.
                provider.LoadChildren(connection);
            }
        }

        public static Connection Add(ISubConnectionProvider provider, Connection newConnection, bool loadChildren = true)
        {
            if (newConnection == null)
                return null;

            // This is the same object as newConnection, so Parent and SharedTemplate change on the
            // caller's instance even when the editor is cancelled.
            Connection newConnectionCopied = newConnection;
            newConnectionCopied.Parent = provider.ParentConnection;
            newConnectionCopied.SharedTemplate = false;

            using (var frm = ActionManager.GetFormConnectionEditor(newConnectionCopied, null, ConnectionEditMode.Child, true))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return null;

                provider.Children.Add(newConnectionCopied);
            }

            // The batch overload passes false and reloads once at the end instead of once per
            // connection.
            if (loadChildren)
                provider.LoadChildren(newConnectionCopied);

            return newConnectionCopied;
        }

        public static void Delete(ISubConnectionProvider provider)
        {
            if (provider.CurrentChild == null)
                return;

            // Delete a subconnection
            if (UIManager.ShowYesNoQuestionMessage(string.Format(MsgResources.DoYouReallyWantToDeleteTheSessionX,
                            provider.CurrentChild.Name)) != DialogResult.Yes)
                return;

            provider.Children.Remove(provider.CurrentChild);
            // Reloads with null because the removed child can no longer be focused.
            provider.LoadChildren(null);
        }
        
        public static void Duplicate(ISubConnectionProvider provider)
        {
            if (provider.CurrentChild == null)
                return;

            // The clone is renamed with the duplicate label and reparented before the editor
            // opens, so the user sees and can change those values.
            var clone = ConnectionManager.CloneConnection(provider.CurrentChild, false);

            clone.Name = ConnectionManager.FormatDuplicateConnectionLabel(clone.Name);
            clone.Parent = provider.ParentConnection;
            
            using (var frm = ActionManager.GetFormConnectionEditor(clone, null, ConnectionEditMode.Child, true))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;

                provider.Children.Add(clone);
            }
            
            provider.LoadChildren(clone);
        }

        public static void Edit(ISubConnectionProvider provider)
        {
            if (provider.CurrentChild == null)
                return;

            // Edits CurrentChild in place, so nothing is added to Children; a cancelled dialog
            // skips the reload.
            using (var frm = ActionManager.GetFormConnectionEditor(provider.CurrentChild, null, ConnectionEditMode.Child, false))
            {
                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return;
            }

            provider.LoadChildren(null);
        }
    }
}
