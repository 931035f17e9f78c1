/*
 * Combines the window members of IForm with the entry-view members of IConnectionSource, and adds
 * what the managers need from the main window. That covers its layout pieces (tab strips, sessions
 * panel, size limits), the all-entries view and its frame, filtering, refreshing each view and the
 * data sources, applying and saving options and placement, and marking sessions connected or
 * disconnected. The tree view is reached through TreeSource and the personal entries through
 * PersonalConnectionSource. ToForm gives the window as a Form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The main window of the program (ribbon, vault or dockable), as the managers drive it.
    /// </summary>
    public interface IMainForm : IForm, IConnectionSource
    {
        ContextMenuStrip ConnectionContextMenu { get; }

        AllConnectionView ConnectionView { get; set; }

        FreBaseConnectionView CurrentAllConnectionViewFrame { get; }

        string CurrentGroupTab { get; }

        string Filter { get; set; }

        bool GroupTabStripVisible { get; set; }

        IntPtr Handle { get; }

        int Height { get; set; }

        bool MdiTabStripVisible { get; set; }

        Size MinimumSize { get; set; }

        bool PanelSessionsVisible { get; }

        IConnectionSource PersonalConnectionSource { get; }

        Size Size { get; set; }

        ITreeConnectionSource TreeSource { get; }

        int Width { get; set; }

        void ActivateMdiChild(Form childToActivate);

        void ApplyFilter();

        void ApplyMdiFilter();

        void ApplyOptions();

        bool CanFocusFilter();

        void Collapse();

        void DataSourceChanged();

        void DisableSetControlStates();

        void EnableSetControlStates();

        void FocusFilter();

        void FullScreenMode();

        void HideSlidings();

        void HideWorkInProgress();

        void LoadAllConnectionView(bool saveState);

        void LoadConnectionDetailsInControl(Connection connection);

        bool OpenConnectionKeyPressed();

        void Refresh();

        void RefreshAllConnectionView(bool saveState, bool checkOnline);

        void RefreshDataSources();

        void RefreshDetails();

        void RefreshMRUConnectionView();

        /// <summary>
        /// Nullable, so a caller can pass no value as well as true or false.
        /// </summary>
        void RefreshOpenedConnectionView(bool? autoRefresh);

        void RefreshSectionVisibility();

        void RefreshSelectedDataSource();

        void RefreshTabGroups();

        void ResetLayout();

        void SaveOptions();

        void SavePlacement();

        void SelectDataSource(Guid dataSourceId);

        void SetControlStates();

        void ShowSearch(bool forceShow);

        void ShowWorkInProgress();

        Form ToForm();

        /// <summary>
        /// Both session updates identify the session by entry id, group name and remote application
        /// name together.
        /// </summary>
        void UpdateConnectedConnection(Guid id, string groupName, string remoteAppName);

        void UpdateDisconnectedConnection(Guid id, string groupName, string remoteAppName);
    }
}
