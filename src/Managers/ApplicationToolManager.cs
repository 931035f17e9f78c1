/*
 * Gathers the tools offered in the Tools menu from four sources: built-in system tools, custom
 * tools from the options, registered add-ons and embedded views. Defaults are seeded by
 * AddDefaultApplicationTools, add-ons arrive through RegisterAddOn, and LoadMenus rebuilds a
 * "More" submenu from the merged, enabled and name-sorted list. Each menu entry carries its tool
 * in Tag, so the click handler runs the tool without a lookup. The class is static, so these lists
 * and the recorded menu count live for the whole process and are shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Handle application tool management in Remote Desktop Manager
    /// </summary>
    public static class ApplicationToolManager
    {
        #region Fields

        /// <summary>
        /// Each RegisterAddOn call appends one entry here, including add-ons that share an ID with
        /// one already registered.
        /// </summary>
        private static readonly List<ApplicationToolAddOn> applicationToolAddOns = new List<ApplicationToolAddOn>();
        /// <summary>
        /// Embedded tools are kept unique by case-insensitive name through
        /// AddEmbeddedApplicationTool.
        /// </summary>
        private static readonly SortableBindingList<ApplicationToolEmbedded> embeddedToolList = new SortableBindingList<ApplicationToolEmbedded>();
        /// <summary>
        /// System tools are kept unique by case-insensitive name through AddSystemApplicationTool.
        /// </summary>
        private static readonly SortableBindingList<ApplicationToolSystem> systemToolList = new SortableBindingList<ApplicationToolSystem>();
        /// <summary>
        /// A value of -1 means the Tools menu has not yet been measured. The first LoadToolMenus
        /// call stores the item count found there, and later rebuilds treat only items from that
        /// index on as their own.
        /// </summary>
        private static int defaultMenuCount = -1;
        /// <summary>
        /// Builds a new array on every read, so changes to the source lists show up on the next
        /// read and the caller may keep the array.
        /// </summary>
        public static Daldevel.RemoteDesktopManager.Business.BaseApplicationTool[] ApplicationTools
        {
            get
            {
                // Tools are collected in source order (system, custom, add-on, embedded), and a
                // tool is kept only if its Enabled flag is set.
                List<BaseApplicationTool> toolList = new List<BaseApplicationTool>();
                foreach (ApplicationToolSystem applicationToolExternal in systemToolList)
                {
                    if (applicationToolExternal.Enabled)
                    {
                        toolList.Add(applicationToolExternal);
                    }
                }

                foreach (ApplicationToolCustom applicationToolExternal in OptionManager.Options.CustomToolList)
                {
                    if (applicationToolExternal.Enabled)
                    {
                        toolList.Add(applicationToolExternal);
                    }
                }

                foreach (ApplicationToolAddOn applicationToolExternal in applicationToolAddOns)
                {
                    if (applicationToolExternal.Enabled)
                    {
                        toolList.Add(applicationToolExternal);
                    }
                }

                foreach (ApplicationToolEmbedded applicationToolExternal in embeddedToolList)
                {
                    if (applicationToolExternal.Enabled)
                    {
                        toolList.Add(applicationToolExternal);
                    }
                }

                // Sorts by name using invariant culture and ignoring case. For example, "event
                // Viewer" comes before "IP Config". List.Sort is not stable, so tools with equal
                // names may come out in either order.
                toolList.Sort(delegate(BaseApplicationTool externalTool, BaseApplicationTool externalTool2)
                {
                    return string.Compare(externalTool.Name, externalTool2.Name, StringComparison.InvariantCultureIgnoreCase);
                });

                return toolList.ToArray();
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so callers can edit entries in place or bind
        /// to the list.
        /// </summary>
        public static Daldevel.RemoteDesktopManager.Business.SortableBindingList<Daldevel.RemoteDesktopManager.Business.ApplicationToolSystem> SystemToolList
        {
            get { return systemToolList; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calling this again adds no duplicates: each name already present only has its
        /// executable, parameters and icon overwritten.
        /// </summary>
        public static void AddDefaultApplicationTools()
        {
            AddSystemApplicationTool("Control Panel", "Rundll32.exe", "shell32.dll,Control_RunDLL", "ControlPanel");
            AddSystemApplicationTool("Certificate Manager", "%systemroot%\\System32\\CertMgr.msc", string.Empty, "CertMgr");
            AddSystemApplicationTool("Command Prompt", "%systemroot%\\system32\\cmd.exe", string.Empty, "CommandPrompt");
            AddSystemApplicationTool("Registry Editor", "%systemroot%\\regedit.exe", "/m", "RegEdit");
            AddSystemApplicationTool("Services", "%systemroot%\\System32\\services.msc", string.Empty, "Services");
            AddSystemApplicationTool("Device Manager", "%systemroot%\\System32\\devmgmt.msc", string.Empty, "DeviceManager");
            AddSystemApplicationTool("Performance Monitor", "%systemroot%\\system32\\Perfmon.exe", string.Empty, "PerformanceMonitor");
            AddSystemApplicationTool("Computer Management", "%SystemRoot%\\system32\\compmgmt.msc", "/s", "ComputerManagement");
            AddSystemApplicationTool("Internet Information Services (IIS) Manager", "%SystemRoot%\\system32\\inetsrv\\InetMgr.exe", string.Empty, "IIS");
            AddSystemApplicationTool("Event Viewer", "%SystemRoot%\\system32\\eventvwr.msc", "/s", "EventViewer");
            AddSystemApplicationTool("IP Config", "%SystemRoot%\\system32\\cmd.exe", "/k ipconfig /all", "IPConfig");
            AddSystemApplicationTool("Open Network Connections", "%SystemRoot%\\explorer.exe", "::{7007ACC7-3202-11D1-AAD2-00805FC1270E}", "NetworkConnection");
            
            // The view is passed as a Type, not an instance, so nothing is created until the tool
            // is used.
            AddEmbeddedApplicationTool("Hosts File", typeof(FreHostsFileEditor), "DocumentDefault");
        }

        /// <summary>
        /// Can be called again after tools change, because LoadToolMenus first removes what it
        /// added last time.
        /// </summary>
        public static void LoadMenus()
        {
            LoadToolMenus(UIManager.MainMenuManager.MnuTools);
        }

        /// <summary>
        /// Ignores a null add-on or one whose AddOnID is Guid.Empty. The isAddOn flag is stored on
        /// the wrapper that is added to the list.
        /// </summary>
        public static void RegisterAddOn(IApplicationToolAddOn applicationToolAddOn, bool isAddOn)
        {
            if (applicationToolAddOn == null || applicationToolAddOn.AddOnID == Guid.Empty)
            {
                return;
            }

            ApplicationToolAddOn toolAddOn = new ApplicationToolAddOn(applicationToolAddOn);
            toolAddOn.IsAddOn = isAddOn;
            applicationToolAddOns.Add(toolAddOn);
        }
        private static void AddEmbeddedApplicationTool(string name, Type embeddedView, string iconName)
        {
            // A missing name or view type makes the call do nothing.
            if (string.IsNullOrEmpty(name) || embeddedView == null)
            {
                return;
            }

            foreach (ApplicationToolEmbedded baseApplicationTool in embeddedToolList)
            {
                // Matches names without regard to case. The stored name is overwritten too, so
                // re-adding "hosts file" renames the entry to that lower-case spelling.
                if (StringUtils.AreCaseInsensitiveEquals(baseApplicationTool.Name, name))
                {
                    baseApplicationTool.Name = name;
                    baseApplicationTool.EmbeddedView = embeddedView;
                    baseApplicationTool.IconName = iconName;
                    return;
                }
            }

            ApplicationToolEmbedded applicationTool = new ApplicationToolEmbedded
            {
                Name = name,
                EmbeddedView = embeddedView,
                IconName = iconName
            };

            embeddedToolList.Add(applicationTool);
        }

        private static void AddSystemApplicationTool(string name, string executable, string parameters, string iconName)
        {
            // A missing name or executable makes the call do nothing. Empty parameters are
            // allowed, as several defaults pass string.Empty.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(executable))
            {
                return;
            }

            foreach (ApplicationToolSystem baseApplicationTool in systemToolList)
            {
                // Upsert by case-insensitive name: the first match is updated in place and no new
                // entry is added.
                if (StringUtils.AreCaseInsensitiveEquals(baseApplicationTool.Name, name))
                {
                    baseApplicationTool.Name = name;
                    baseApplicationTool.Executable = executable;
                    baseApplicationTool.Parameters = parameters;
                    baseApplicationTool.IconName = iconName;
                    return;
                }
            }

            ApplicationToolSystem applicationTool = new ApplicationToolSystem();
            applicationTool.Name = name;
            applicationTool.Executable = executable;
            applicationTool.Parameters = parameters;
            applicationTool.IconName = iconName;

            systemToolList.Add(applicationTool);
        }
        private static void LoadToolMenus(ToolStripMenuItem menuItem)
        {
            // Does nothing unless the running application is Remote Desktop Manager, and does not
            // record the menu count in that case.
            if (menuItem == null || !ApplicationManager.IsRemoteDesktopManager)
            {
                return;
            }

            if (defaultMenuCount == -1)
            {
                defaultMenuCount = menuItem.DropDownItems.Count;
            }

            // Every removal targets the same index, because removing an item shifts the later
            // items down into it.
            for (int i = defaultMenuCount; i < menuItem.DropDownItems.Count; i++)
            {
                menuItem.DropDownItems.RemoveAt(defaultMenuCount);
            }

            BaseApplicationTool[] toolArray = ApplicationTools;

            // When no tool is enabled the method returns after clearing the old items, so no empty
            // "More" submenu is shown.
            if (ArrayUtils.IsNullOrEmpty(toolArray))
            {
                return;
            }

            // All tools go into one submenu appended after the original items, which is why it
            // sits at or after defaultMenuCount.
            ToolStripMenuItem toolMenu = new ToolStripMenuItem(Properties.UIResources.LoadToolMenus_More);
            foreach (BaseApplicationTool applicationTool in toolArray)
            {
                ToolStripMenuItem menuItemTool = new ToolStripMenuItem();
                menuItemTool.Text = applicationTool.Name;
                menuItemTool.Image = applicationTool.SmallImage;
                // The tool object itself is stored in Tag so that OnMenuOnClick can get it back
                // when the item is clicked.
                menuItemTool.Tag = applicationTool;
                menuItemTool.Click += OnMenuOnClick;
                toolMenu.DropDownItems.Add(menuItemTool);
            }

            menuItem.DropDownItems.Add(toolMenu);
        }

        private static void OnMenuOnClick(object sender, EventArgs args)
        {
            // Ignores the click if the sender is not a menu item or its Tag does not hold a
            // BaseApplicationTool.
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;

            if (toolStripMenuItem == null)
            {
                return;
            }

            BaseApplicationTool applicationTool = toolStripMenuItem.Tag as BaseApplicationTool;

            if (applicationTool == null)
            {
                return;
            }

            // How the tool is launched depends on its type's Execute implementation.
            applicationTool.Execute();
        }
        #endregion
    }
}
