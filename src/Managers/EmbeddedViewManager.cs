/*
 * Tracks and manages the MDI child windows that host embedded views inside the main form. A
 * private list of FrmEmbeddedContainer holds each tab created by OpenEmbedded, and most lookups,
 * focus and close loops work on array copies of it, so closing a tab mid-loop does not change the
 * sequence being walked. Opening runs from Open or OpenEmbeddedForm into OpenEmbedded.
 * OpenEmbedded creates, registers and shows the container, then calls the view's Setup and then
 * Connect, and closes the tab if either returns false. Closing goes through Close, which first
 * re-docks any undocked view, disconnects the view, removes the container from the list and
 * activates another child. The first dashboard and local console frames opened are remembered in
 * static properties, and these are cleared only by their own close methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using RemoteDesktopManager.AddOn;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class EmbeddedViewManager
    {
        /// <summary>
        /// Each container created by OpenEmbedded is added here, and Close, CloseDashboard and
        /// CloseRDMSLocalConsole remove it again. The order is insertion order, not the MDI tab
        /// order that SelectNext and SelectPrevious use.
        /// </summary>
        private static readonly List<FrmEmbeddedContainer> children = new List<FrmEmbeddedContainer>();
        public static FrmEmbeddedContainer[] Children
        {
            // Returns a copy, so callers can close tabs while looping over the result without
            // touching the list they are iterating.
            get { return children.ToArray(); }
        }

        public static int ConnectionCount
        {
            // Counts the containers in the connected snapshot, which already contains only
            // containers that have a Connection and report IsConnected.
            get { return EmbeddedConnectionsConnected.Count(frmEmbeddedContainer => frmEmbeddedContainer.IsConnected); }
        }

        public static Connection CurrentConnection
        {
            get
            {
                // Null when there is no main form, when the active child is not an embedded
                // container, or when that container is not connected. Duplicate and EditConnection
                // rely on this null to do nothing.
                if (UIManager.FrmMain == null) { return null; }

                var formConnectionContainer = CurrentEmbeddedForm;
                return ((formConnectionContainer != null) && formConnectionContainer.IsConnected)
                        ? formConnectionContainer.Connection
                        : null;
            }
        }

        public static FrmEmbeddedContainer CurrentEmbeddedForm
        {
            get
            {
                if (UIManager.FrmMain == null) { return null; }
                // The "as" cast gives null for an active MDI child of any other form type, rather
                // than throwing.
                return UIManager.FrmMain.ActiveMdiChild == null ? null : UIManager.FrmMain.ActiveMdiChild as FrmEmbeddedContainer;
            }
        }

        public static FreEmbeddedView CurrentEmbeddedView
        {
            get
            {
                if (UIManager.FrmMain == null) { return null; }

                var iFormConnectionContainer = UIManager.FrmMain.ActiveMdiChild as IFormConnectionContainer;

                if (iFormConnectionContainer == null) { return null; }

                // When the active child reports no EmbeddedView but has an undocked window, the
                // view is read from that window. Otherwise the child's own view is returned, which
                // may itself be null.
                return iFormConnectionContainer.EmbeddedView == null && iFormConnectionContainer.FrmUndockedContainer != null
                        ? iFormConnectionContainer.FrmUndockedContainer.EmbeddedView
                        : iFormConnectionContainer.EmbeddedView;
            }
        }

        public static FrmUndockedContainer CurrentUndockedContainer
        {
            get
            {
                if (UIManager.FrmMain == null) { return null; }

                var iFormConnectionContainer = UIManager.FrmMain.ActiveMdiChild as IFormConnectionContainer;

                if (iFormConnectionContainer == null) { return null; }

                // Null when the active child is not a connection container or has not been
                // undocked.
                return iFormConnectionContainer.FrmUndockedContainer;
            }
        }

        public static FrmEmbeddedContainer[] EmbeddedConnections
        {
            // Contains the same entries as Children, including the dashboard and local console
            // containers, because they live in the same list.
            get { return children.ToArray(); }
        }

        public static FrmEmbeddedContainer[] EmbeddedConnectionsConnected
        {
            get
            {
                // Builds a fresh array of only the containers that have a Connection and report
                // IsConnected. Tabs opened without a connection, or opened with isConnected false
                // as OpenEmbeddedForm does, never appear here.
                var formList = new List<FrmEmbeddedContainer>();
                foreach (var child in children)
                {
                    var connection = child.Connection;
                    if (connection != null && child.IsConnected)
                    {
                        formList.Add(child);
                    }
                }

                return formList.ToArray();
            }
        }

        /// <summary>
        /// Set by OpenEmbedded for the first FreEmbeddedDashboard frame while none is registered,
        /// and cleared by CloseDashboard.
        /// </summary>
        public static FrmEmbeddedContainer FrmDashboard { get; private set; }

        public static FreEmbeddedDashboard FreEmbeddedDashboard { get; private set; }

        /// <summary>
        /// Set by OpenEmbedded for the first FreEmbeddedLocalConsole frame while none is
        /// registered, and cleared by CloseRDMSLocalConsole. IsOpenedRDMSLocalConsole tests this
        /// reference.
        /// </summary>
        public static FrmEmbeddedContainer FrmRDMSLocalConsole { get; private set; }

        public static FreEmbeddedLocalConsole FreEmbeddedRDMSLocalConsole { get; private set; }

        public static bool HasOpenedConnections
        {
            get
            {
                // Returns true at the first connected container found, and false when the
                // connected snapshot is empty.
                foreach (var formConnectionContainer in EmbeddedConnectionsConnected)
                {
                    if (formConnectionContainer.IsConnected)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsDashboardCurrent
        {
            // Compares references between the active embedded child and the registered dashboard
            // container.
            get { return CurrentEmbeddedForm == FrmDashboard; }
        }

        public static bool IsOpenedRDMSLocalConsole
        {
            get { return FrmRDMSLocalConsole != null; }
        }

        public static void Close(IEmbeddedSessionUserControl embeddedSessionUserControl)
        {
            // Looks only at connected containers whose view is an add-on frame. It closes the
            // first one that hosts the given session control, so a control that no connected
            // container hosts is ignored.
            foreach (var frmEmbeddedContainer in EmbeddedConnectionsConnected)
            {
                var freEmbeddedAddOn = frmEmbeddedContainer.EmbeddedView as FreEmbeddedAddOn;
                if (freEmbeddedAddOn != null)
                {
                    if (freEmbeddedAddOn.EmbeddedSessionUserControl == embeddedSessionUserControl)
                    {
                        Close(frmEmbeddedContainer);
                        return;
                    }
                }
            }
        }

        public static void Close(IFormConnectionContainer childForm)
        {
            // A null form is ignored. The rest runs inside a SetControlStatesDisabler scope that
            // ends when the using block exits.
            if (childForm == null) { return; }

            using (new SetControlStatesDisabler())
            {
                try
                {
                    // Re-docks first, so the undocked window is closed and the view is back inside
                    // this container before it is disconnected.
                    DockView(childForm);

                    // A container with no controls holds no view to tear down, so it is closed
                    // directly and the remaining steps are skipped.
                    if (childForm.Controls.Count == 0)
                    {
                        childForm.Close();
                        return;
                    }

                    // A view that declared it cannot close leaves the tab open, and nothing is
                    // disconnected.
                    if (!childForm.CanClose)
                    {
                        return;
                    }

                    var freEmbeddedView = childForm.EmbeddedView;
                    if (freEmbeddedView != null)
                    {
                        // The view is notified first, then its connection result is disconnected
                        // if one exists, and finally it is detached from its container.
                        freEmbeddedView.Disconnecting();
                        if (freEmbeddedView.ConnectionResult != null)
                        {
                            freEmbeddedView.ConnectionResult.Disconnect();
                        }

                        freEmbeddedView.EmbeddedContainer = null;
                    }

                    var frmEmbeddedContainer = childForm as FrmEmbeddedContainer;
                    if (frmEmbeddedContainer != null)
                    {
                        // Removes the focus handler that OpenEmbedded attached to the container's
                        // Enter event.
                        frmEmbeddedContainer.Enter -= DoChildFormOnEnter;
                        frmEmbeddedContainer.NotifyClose();
                    }

                    // The tab is marked disconnected before the opened-connection list is updated
                    // and, in the opened-connection view mode, before the main form's view is
                    // refreshed.
                    childForm.IsConnected = false;
                    OpenedConnectionManager.UpdateOpenedConnections();
                    if (UIManager.ViewMode == ViewMode.OpenedConnectionView)
                    {
                        UIManager.FrmMain.RefreshOpenedConnectionView(null);
                    }

                    if (frmEmbeddedContainer != null)
                    {
                        // Removed from the tracked list before the form closes, so later snapshots
                        // from Children and the connected lists no longer include it.
                        children.Remove(frmEmbeddedContainer);
                    }

                    // Repainting of the main form is locked while the child closes and another
                    // child is activated. The finally block unlocks it even if one of those calls
                    // throws.
                    WindowUtils.LockWindowUpdate(UIManager.FrmMain.ToForm());
                    try
                    {
                        childForm.Close();

                        // activate another child form
                        UIManager.FrmMain.ActivateMdiChild(CurrentEmbeddedForm);
                        UIManager.FrmMain.SetControlStates();
                        UIManager.FrmMain.RefreshTabGroups();
                    }
                    finally
                    {
                        WindowUtils.UnlockWindowUpdate();
                    }

                    // When the closed tab was the local console, its static references are cleared
                    // through CloseRDMSLocalConsole, so IsOpenedRDMSLocalConsole becomes false.
                    if (frmEmbeddedContainer == FrmRDMSLocalConsole)
                    {
                        CloseRDMSLocalConsole();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during teardown goes to LogManager.LogSilentError instead of
                    // reaching the caller.
                    LogManager.LogSilentError(ex, true);
                }
            }
        }

        public static void CloseAllEmbeddedView()
        {
            CloseAllEmbeddedView(null);
        }

        public static void CloseAllEmbeddedView(IFormConnectionContainer tabPageExcluded)
        {
            try
            {
                // The first snapshot only fixes how many passes the loop makes.
                var formConnectionContainers = Children;

                // close all the open tabs
                for (var i = formConnectionContainers.Length - 1; i > -1; i--)
                {
                    // Children is read again on every pass because each successful Close removes a
                    // container and shrinks the list, and the index check skips positions that no
                    // longer exist. Walking backward means a removal only shifts entries above i.
                    // Example: with 3 tabs, none excluded and every Close succeeding, i runs 2, 1,
                    // 0, and each pass closes the last remaining entry.
                    var length = Children;
                    if (i < length.Length)
                    {
                        var formConnectionContainer = length[i];

                        if (formConnectionContainer != tabPageExcluded)
                        {
                            Close(formConnectionContainer);
                        }
                    }
                }

                if (tabPageExcluded != null)
                {
                    // The kept tab is activated so it ends up as the active child after the others
                    // are closed.
                    tabPageExcluded.Activate();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so a tab that fails partway can leave
                // later tabs open.
                LogManager.LogSilentError(ex, true);
            }
        }

        public static void CloseDashboard()
        {
            if (FrmDashboard == null)
            {
                return;
            }
            // Removes, closes and disposes the dashboard form directly, without going through
            // Close, so the view's Disconnecting and connection teardown are not run. Clearing
            // both properties lets OpenEmbedded register a new dashboard later.
            children.Remove(FrmDashboard);
            FrmDashboard.Close();
            FrmDashboard.Dispose();

            FrmDashboard = null;
            FreEmbeddedDashboard = null;
        }

        public static void CloseGroupTab(IFormConnectionContainer childForm)
        {
            if (childForm == null)
            {
                return;
            }

            // Every tracked container with the same GroupTab string is collected, including
            // childForm itself.
            var groupTab = childForm.GroupTab;

            var closeTabs = new List<FrmEmbeddedContainer>();
            foreach (var frmEmbeddedContainer in EmbeddedConnections)
            {
                if (frmEmbeddedContainer.GroupTab == groupTab)
                {
                    closeTabs.Add(frmEmbeddedContainer);
                }
            }

            // If nothing matches, no prompt is shown.
            if (closeTabs.Count == 0)
            {
                return;
            }

            // A single confirmation covers the whole group. Declining closes none of the tabs, and
            // each accepted close still goes through Close, so a view whose CanClose is false
            // stays open.
            if (UIManager.ShowConfirmationMessage(string.Format(Properties.MsgResources.DoYouReallyWantToCloseTheGroupX, groupTab)))
            {
                foreach (var embeddedContainer in closeTabs)
                {
                    Close(embeddedContainer);
                }
            }
        }

        public static void CloseRDMSLocalConsole()
        {
            if (FrmRDMSLocalConsole == null)
            {
                return;
            }

            // Same direct teardown as CloseDashboard: the local console is removed, closed and
            // disposed, and both references are cleared so a new console can be registered.
            children.Remove(FrmRDMSLocalConsole);
            FrmRDMSLocalConsole.Close();
            FrmRDMSLocalConsole.Dispose();

            FrmRDMSLocalConsole = null;
            FreEmbeddedRDMSLocalConsole = null;
        }

        public static void DockView(IFormConnectionContainer childForm)
        {
            // Accepts either side of an undocked pair, meaning the undocked window itself or the
            // embedded container that owns one. Any other form, or a container that is not
            // undocked, returns immediately.
            var frmUndockedContainer = childForm as FrmUndockedContainer;
            FrmEmbeddedContainer frmEmbeddedContainer;
            if (frmUndockedContainer == null)
            {
                frmEmbeddedContainer = childForm as FrmEmbeddedContainer;
                if (frmEmbeddedContainer == null || frmEmbeddedContainer.FrmUndockedContainer == null)
                {
                    return;
                }

                frmUndockedContainer = frmEmbeddedContainer.FrmUndockedContainer;
            }

            // An undocked window whose owning container link is already cleared has nothing to
            // return to, so the method stops here.
            frmEmbeddedContainer = frmUndockedContainer.FrmEmbeddedContainer;

            if (frmEmbeddedContainer == null)
            {
                return;
            }

            var freEmbeddedView = frmUndockedContainer.EmbeddedView;
            if (freEmbeddedView != null)
            {
                // Moves the view back into the container and puts it at index 0 of the controls,
                // where DoChildFormOnEnter later looks for it.
                frmEmbeddedContainer.Controls.Add(freEmbeddedView);
                frmEmbeddedContainer.Controls.SetChildIndex(freEmbeddedView, 0);
            }

            // Both links are cleared before the window closes, so neither side references the
            // other afterwards.
            frmUndockedContainer.FrmEmbeddedContainer = null;
            frmEmbeddedContainer.FrmUndockedContainer = null;

            frmUndockedContainer.Close();

            // The re-docked container becomes the active tab, and control states are refreshed for
            // it.
            UIManager.FrmMain.ActivateMdiChild(frmEmbeddedContainer);
            UIManager.FrmMain.SetControlStates();
        }

        public static void Duplicate()
        {
            if (CurrentConnection == null)
            {
                return;
            }

            // Needs a connected active tab and a type descriptor from ConnectionTypeManager. It
            // then opens the same Connection again as a new embedded session.
            var connectionTypeDescriptor = ConnectionTypeManager.Find(CurrentConnection);
            if (connectionTypeDescriptor == null)
            {
                return;
            }

            ConnectionManager.OpenConnection(CurrentConnection, OpenConnectionMode.Embedded);
        }

        public static void EditConnection()
        {
            if (CurrentConnection == null)
            {
                return;
            }
            // Only acts on the active tab's connection when that tab is connected.
            ActionManager.EditConnection(CurrentConnection);
        }

        public static void FocusContent(bool force = false)
        {
            // Forwards the force flag to the active view, whether that view is docked or undocked.
            if (CurrentEmbeddedView == null)
            {
                return;
            }
            CurrentEmbeddedView.FocusContent(force);
        }

        public static bool FocusDashboard()
        {
            // Returns false without activating anything when no dashboard is registered.
            if (FrmDashboard == null)
            {
                return false;
            }

            UIManager.FrmMain.ActivateMdiChild(FrmDashboard);
            return true;
        }

        public static bool FocusEmbeddedView(Type freEmbeddedViewType)
        {
            var children = Children;
            foreach (var frmEmbeddedContainer in children)
            {
                // Matches the exact runtime type, so a subclass of freEmbeddedViewType does not
                // match. The first match in insertion order is activated.
                if (frmEmbeddedContainer.EmbeddedView != null && frmEmbeddedContainer.EmbeddedView.GetType() == freEmbeddedViewType)
                {
                    frmEmbeddedContainer.Activate();
                    return true;
                }
            }
            return false;
        }

        public static bool FocusEmbeddedView(Guid formID)
        {
            var children = Children;
            foreach (var frmEmbeddedContainer in children)
            {
                // Activates the first tracked container with this form ID. It returns false when
                // none matches.
                if (frmEmbeddedContainer.ID == formID)
                {
                    frmEmbeddedContainer.Activate();
                    return true;
                }
            }
            return false;
        }

        public static bool FocusEmbeddedView(FreEmbeddedView freEmbeddedView)
        {
            var children = Children;
            foreach (var frmEmbeddedContainer in children)
            {
                // Compares by reference, so only the container currently holding this very view
                // instance matches. An undocked view is not found this way.
                if (frmEmbeddedContainer.EmbeddedView != null && frmEmbeddedContainer.EmbeddedView == freEmbeddedView)
                {
                    frmEmbeddedContainer.Activate();
                    return true;
                }
            }
            return false;
        }

        public static void FocusRDMSLocalConsole(bool forceOpen)
        {
            // With no local console open, one is created only when forceOpen is true, and
            // OpenEmbedded registers it as FrmRDMSLocalConsole. An existing console is activated
            // instead.
            if (FrmRDMSLocalConsole == null)
            {
                if (forceOpen)
                {
                    OpenEmbedded(new FreEmbeddedLocalConsole(), null, false, false, OpenConnectionMode.Default, Properties.Resources.RibbonRDMSSmall);
                }

                return;
            }

            FrmRDMSLocalConsole.Activate();
        }

        public static FrmEmbeddedContainer GetTodoByConnectionID(Guid connectionID)
        {
            var children = Children;
            foreach (var child in children)
            {
                // Returns the first container whose view is a FreEmbeddedTodo and whose connection
                // has the given ID, or null if there is none.
                if (child.Connection != null && child.EmbeddedView is FreEmbeddedTodo && child.Connection.ID == connectionID)
                {
                    return child;
                }
            }
            return null;
        }

        public static FrmEmbeddedContainer GetByID(Guid formID)
        {
            var children = Children;
            foreach (var child in children)
            {
                // Matches the container's own form ID, not its connection ID.
                if (child.ID == formID)
                {
                    return child;
                }
            }
            return null;
        }

        public static string GetConnectionTabTitle(Connection connection)
        {
            // A null connection gives an empty string. A non-empty TabTitle takes precedence.
            // Otherwise the ShowGroupInTabTitle option chooses between connection.ToString() and
            // NameFormatted.
            if (connection == null) { return string.Empty; }

            if (!string.IsNullOrEmpty(connection.TabTitle))
            {
                return connection.TabTitle;
            }

            return
                OptionManager.Options.ShowGroupInTabTitle ? connection.ToString() : connection.NameFormatted;
        }

        public static IFormConnectionContainer[] GetGroupTabForms(string groupTab, IFormConnectionContainer excluded)
        {
            var formList = new List<FrmEmbeddedContainer>();
            foreach (var child in EmbeddedConnections)
            {
                // Uses plain string equality on GroupTab and leaves out only the excluded form.
                if (child.GroupTab == groupTab && child != excluded)
                {
                    formList.Add(child);
                }
            }

            return formList.ToArray();
        }

        public static void LoadOptions()
        {
            // Only the registered dashboard view reloads options.
            if (FreEmbeddedDashboard != null)
            {
                FreEmbeddedDashboard.LoadOptions();
            }
        }

        public static void NotifyDataSourceChanged(Business.DataSources.BaseConnectionDataSource datasourceChanged)
        {
            foreach (var frmEmbeddedContainer in Children)
            {
                // Forwards the changed data source to every tracked container.
                if (frmEmbeddedContainer != null)
                {
                    frmEmbeddedContainer.NotifyDataSourceChanged(datasourceChanged);
                }
            }
        }

        public static IFormConnectionContainer Open(Connection connection, FreEmbeddedView frame, bool isConnected = true, OpenConnectionMode openConnectionMode = OpenConnectionMode.Default, bool undocked = false, Image image = null)
        {
            using (new SetControlStatesDisabler())
            {
                var showFooter = false;
                if (connection != null)
                {
                    // The footer is shown only when a connection asks for it, and it is off for
                    // tabs without a connection.
                    showFooter = connection.ShowFooterEmbedded;
                }

                var childForm = OpenEmbedded(frame, connection, isConnected, showFooter, openConnectionMode, image);

                // the RDMSDashboard will be treated a little differently because it uses a form for its EmbeddedView and it can been opened at multiple locations
                if (childForm != null && childForm != FrmDashboard)
                {
                    // The tooltip refresh and ribbon tab selection run for every new tab except
                    // the dashboard.
                    childForm.RefreshToolTip(true);
                    Decorators.DecoratorManager.RibbonControlDecorator.SelectTabPage(OptionManager.Options.DefaultTabSelectedOnConnection);
                }

                if (undocked)
                {
                    // Undocking happens after OpenEmbedded has finished Setup and Connect. If
                    // either failed, childForm is null and UndockView returns null.
                    UndockView(childForm as FrmEmbeddedContainer);
                }

                return childForm;
            }
        }

        public static void OpenEmbeddedForm(Connection currentConnection, FrmBase form, Image image = null)
        {
            using (new SetControlStatesDisabler())
            {
                // Turns the form into a borderless child control that fills its parent, so it can
                // sit inside a view instead of being a top-level window.
                form.TopLevel = false;
                form.Visible = true;
                form.Dock = DockStyle.Fill;
                form.FormBorderStyle = FormBorderStyle.None;

                // wrapped the frmBase into a FreEmbeddedView for showing to the tabPage
                var freEmbeddedView = new FreEmbeddedView();
                if (currentConnection != null)
                {
                    // The tab title follows the connection's title rules when a connection is
                    // given, and otherwise the form's own text.
                    freEmbeddedView.Text = GetConnectionTabTitle(currentConnection);
                }
                else
                {
                    freEmbeddedView.Text = form.Text;
                }
                freEmbeddedView.Controls.Add(form);

                var undocked = false;
                if (currentConnection != null)
                {
                    // Undocking follows the connection's Undocked setting, and stays docked when
                    // there is no connection.
                    undocked = currentConnection.Undocked;
                }

                // Opened with isConnected false, so this tab never counts toward
                // EmbeddedConnectionsConnected or ConnectionCount.
                Open(currentConnection, freEmbeddedView, false, OpenConnectionMode.Default, undocked, image);
            }
        }

        public static void SelectNext()
        {
            var mf = UIManager.FrmMainAsForm();
            // Fewer than two MDI children leaves nothing to switch to.
            if (mf.MdiChildren.Length < 2)
            {
                return;
            }

            var mdiIndex = GetMdiIndex(mf.ActiveMdiChild);
            // Navigation follows the main form's MdiChildren order and wraps at the end. The
            // target is activated by ID, so a child that is not tracked in the list is not
            // activated.
            var frmEmbeddedContainer = FindNext(mdiIndex);
            if (frmEmbeddedContainer != null)
            {
                FocusEmbeddedView(frmEmbeddedContainer.ID);
            }
        }

        public static void SelectPrevious()
        {
            var mf = UIManager.FrmMainAsForm();
            if (mf.MdiChildren.Length < 2)
            {
                return;
            }

            var mdiIndex = GetMdiIndex(mf.ActiveMdiChild);
            // Same as SelectNext, but stepping backward and wrapping from the first child to the
            // last.
            var frmEmbeddedContainer = FindPrevious(mdiIndex);
            if (frmEmbeddedContainer != null)
            {
                FocusEmbeddedView(frmEmbeddedContainer.ID);
            }
        }

        public static void Tick()
        {
            if (CurrentEmbeddedForm == null)
            {
                return;
            }

            // Only the active embedded tab accumulates active time. With no such tab, the tick
            // does nothing.
            CurrentEmbeddedForm.ElapseActiveTime();
        }

        public static FrmUndockedContainer UndockView(FrmEmbeddedContainer frmEmbeddedContainer)
        {
            if (frmEmbeddedContainer == null)
            {
                return null;
            }

            // A container that is already undocked returns its existing window, and no second
            // window is created.
            if (frmEmbeddedContainer.FrmUndockedContainer != null)
            {
                return frmEmbeddedContainer.FrmUndockedContainer;
            }

            var frmUndockedContainer = new FrmUndockedContainer(frmEmbeddedContainer.Connection, frmEmbeddedContainer.IsConnected);

            // The view is taken out of the container and placed in the new window, which copies
            // the container's title, size and icon.
            var freEmbeddedView = frmEmbeddedContainer.EmbeddedView;
            frmEmbeddedContainer.Controls.Remove(freEmbeddedView);

            frmUndockedContainer.Title = frmEmbeddedContainer.Title;
            frmUndockedContainer.Width = frmEmbeddedContainer.Width;
            frmUndockedContainer.Height = frmEmbeddedContainer.Height;
            frmUndockedContainer.Icon = frmEmbeddedContainer.Icon;

            frmUndockedContainer.Controls.Add(freEmbeddedView);

            // Links the two forms both ways, which is how DockView and CurrentEmbeddedView find
            // the other side.
            frmUndockedContainer.FrmEmbeddedContainer = frmEmbeddedContainer;

            frmEmbeddedContainer.FrmUndockedContainer = frmUndockedContainer;

            // open on selected display
            if (frmEmbeddedContainer.Connection != null)
            {
                // The window is moved to the connection's chosen display monitor before it is
                // shown.
                ScreenHelper.MoveToDisplayMonitor(frmUndockedContainer, frmEmbeddedContainer.Connection.DisplayMonitor);
            }

            // The window is shown and forced to the foreground first. The full work area toggle is
            // applied only when the connection's ScreenSize is CurrentWorkAreaSize.
            frmUndockedContainer.Show();
            WindowUtils.ForceForegroundWindow(frmUndockedContainer.Handle);

            UIManager.FrmMain.SetControlStates();

            if (frmUndockedContainer.Connection != null)
            {
                if (frmUndockedContainer.Connection.ScreenSize == ScreenSize.CurrentWorkAreaSize)
                {
                    frmUndockedContainer.ToggleFullWorkAreaScreen();
                }
            }

            return frmUndockedContainer;
        }

        private static void DoChildFormOnEnter(object sender, EventArgs args)
        {
            var mf = sender as Form;

            // Attached to each container's Enter event by OpenEmbedded. It focuses the control at
            // index 0, where DockView places the view, and ignores forms with no controls.
            if (mf == null || mf.Controls.Count == 0)
            {
                return;
            }

            mf.Controls[0].Focus();
        }

        private static void DoFrameOnTextChanged(object sender, EventArgs e)
        {
            var frame = sender as FreEmbeddedView;
            if (frame == null)
            {
                return;
            }

            // Keeps the tab title in step with the view's Text. When the view sits in an undocked
            // window, its Parent is not an embedded container and the title is left unchanged.
            var mf = frame.Parent as FrmEmbeddedContainer;
            if (mf != null)
            {
                mf.Title = frame.Text;
            }
        }

        private static FrmEmbeddedContainer FindNext(int index)
        {
            // A negative index, meaning the active child was not found, gives null.
            if (index < 0)
            {
                return null;
            }

            var mf = UIManager.FrmMainAsForm();
            // Wraps from the last child to the first. Example: with 4 children, index 3 gives
            // child 0 and index 1 gives child 2. A child that is not an embedded container also
            // gives null.
            return index == mf.MdiChildren.Length - 1
                    ? mf.MdiChildren[0] as FrmEmbeddedContainer
                    : mf.MdiChildren[index + 1] as FrmEmbeddedContainer;
        }

        private static FrmEmbeddedContainer FindPrevious(int index)
        {
            if (index < 0)
            {
                return null;
            }

            var mf = UIManager.FrmMainAsForm();
            // Wraps from the first child to the last. Example: with 4 children, index 0 gives
            // child 3 and index 2 gives child 1.
            return index == 0
                    ? mf.MdiChildren[mf.MdiChildren.Length - 1] as FrmEmbeddedContainer
                    : mf.MdiChildren[index - 1] as FrmEmbeddedContainer;
        }

        private static int GetMdiIndex(Form activeMdiChild)
        {
            var mf = UIManager.FrmMainAsForm();
            // Finds the given form in MdiChildren by reference. It returns -1 when the form is
            // absent, for example when there is no active child.
            for (var i = 0; i < mf.MdiChildren.Length; i++)
            {
                if (activeMdiChild == mf.MdiChildren[i])
                {
                    return i;
                }
            }
            return -1;
        }

        private static IFormConnectionContainer OpenEmbedded(FreEmbeddedView frame, Connection connection,
                                                               bool isConnected, bool showFooter,
                                                               OpenConnectionMode openConnectionMode, Image image)
        {
            // Nothing can be hosted without a frame and a main form, and null tells callers that
            // no tab was opened.
            if (frame == null || UIManager.FrmMain == null)
            {
                return null;
            }

            using (new SetControlStatesDisabler())
            {
                // this is a kind of "hack", happening a problem with the framework (ClassLibrary)
                // showing the dashboard is invalid when minimized
                if (UIManager.FrmMain.WindowState == FormWindowState.Minimized || !UIManager.FrmMain.Visible)
                {
                    // A minimized or hidden main form is restored before opening anything except
                    // the dashboard, so the dashboard can open without bringing the window back.
                    if (frame.GetType() != typeof(FreEmbeddedDashboard))
                    {
                        UIManager.RestoreApplication(UIManager.FrmMain, false);
                    }
                }

                // An explicit image takes precedence, and otherwise the connection's small image
                // is used.
                if (image == null && connection != null)
                {
                    image = ImageManager.GetSmallImage(connection);
                }

                var childForm = new FrmEmbeddedContainer(connection, isConnected, openConnectionMode, image);

                // register the dashboard form
                if (FrmDashboard == null && frame is FreEmbeddedDashboard)
                {
                    // Only the first dashboard and local console frames become the tracked
                    // instances. Another one opened while the first is registered is an ordinary
                    // tab.
                    FrmDashboard = childForm;
                    FreEmbeddedDashboard = frame as FreEmbeddedDashboard;
                }

                if (FrmRDMSLocalConsole == null && frame is FreEmbeddedLocalConsole)
                {
                    FrmRDMSLocalConsole = childForm;
                    FreEmbeddedRDMSLocalConsole = frame as FreEmbeddedLocalConsole;
                }

                childForm.Title = frame.Text;
                childForm.Image = image;
                childForm.Enter += DoChildFormOnEnter;
                // Registered before Setup and Connect, so a failure in either goes through Close,
                // which removes it again.
                children.Add(childForm);

                UIManager.FrmMain.MdiTabStripVisible = true;

                childForm.CanClose = frame.CanClose;
                // Makes the container an MDI tab of the main form, and the frame keeps a
                // back-reference that Close clears later.
                childForm.MdiParent = UIManager.FrmMain.ToForm();

                frame.EmbeddedContainer = childForm;

                // on fait l'ouverture de la form en maximisé avant d'initialiser la framework 
                // this fix some display problem with the embedded view that have a controltab with it
                childForm.WindowState = FormWindowState.Maximized;
                // The text-changed handler keeps the tab title synced with the view after this
                // initial title is set.
                frame.TextChanged += DoFrameOnTextChanged;
                frame.Translate(childForm);
                frame.Dock = DockStyle.Fill;

                childForm.Controls.Add(frame);

                // cas spécial pour connecter des session dans un thread
                if (childForm.IsDisposed)
                {
                    // A container already disposed at this point returns null, and showing, Setup
                    // and Connect are all skipped.
                    return null;
                }

                childForm.ShowTranslationErrors();

                WindowUtils.LockWindowUpdate(UIManager.FrmMain.ToForm());
                try
                {
                    // The footer setting and Show happen while main-window repainting is locked,
                    // and the finally block unlocks it.
                    childForm.VisibleFooter = showFooter;

                    // appeler maintenant pour visible la forme dans le tabPage
                    childForm.Show();
                }
                finally
                {
                    WindowUtils.UnlockWindowUpdate();
                }

                // l'order est important

                // puis appeler le setup
                if (!frame.Setup(connection, openConnectionMode))
                {
                    // Setup runs only after the form is shown. A false result closes the tab
                    // through the normal Close path and returns null.
                    Close(childForm);
                    return null;
                }

                // Control states are refreshed between Setup and Connect.
                UIManager.FrmMain.SetControlStates();

                // finalement appeler la connexion
                if (!frame.Connect())
                {
                    // A failed Connect also closes the tab, so callers only receive a container
                    // whose Setup and Connect both returned true.
                    Close(childForm);
                    return null;
                }

                return childForm;
            }
        }
    }
}
