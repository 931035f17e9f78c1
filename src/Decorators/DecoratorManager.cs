/*
 * Holds one shared instance of each of eight control decorator types and exposes them one by one
 * through static properties and together as an array. The static field initializers create the
 * instances before the static constructor adds them to a list. The three methods at the end pass
 * data source notifications to the navigation bar decorator first and to the data source list
 * decorator second.
 */
using System.Collections.Generic;
namespace Daldevel.RemoteDesktopManager.Decorators
{
    public static class DecoratorManager
    {
        /// <summary>
        /// Registration list, read only through Decorators. The static constructor sets its order,
        /// which differs from the field declaration order below.
        /// </summary>
        private static readonly List<BaseControlDecorator> decorators = new List<BaseControlDecorator>();

        /// <summary>
        /// Each decorator is created once, when the class is first used, and the matching property
        /// below returns that same instance every time.
        /// </summary>
        private static readonly BackupControlDecorator backupControlDecorator = new BackupControlDecorator();
        private static readonly DataSourceListControlDecorator dataSourceListControlDecorator = new DataSourceListControlDecorator();
        private static readonly DockingControlDecorator dockingControlDecorator = new DockingControlDecorator();
        private static readonly NavBarControlDecorator navBarControlDecorator = new NavBarControlDecorator();
        private static readonly QuickConnectControlDecorator quickConnectControlDecorator = new QuickConnectControlDecorator();
        private static readonly FilterControlDecorator filterControlDecorator = new FilterControlDecorator();
        private static readonly RibbonControlDecorator ribbonControlDecorator = new RibbonControlDecorator();
        private static readonly StatusBarControlDecorator statusBarControlDecorator = new StatusBarControlDecorator();

        /// <summary>
        /// The field initializers have already run when this body executes, so each property
        /// returns a non-null instance. The list ends up with eight entries, with NavBar first and
        /// Backup last.
        /// </summary>
        static DecoratorManager()
        {
            decorators.Add(NavBarControlDecorator);
            decorators.Add(DockingControlDecorator);
            decorators.Add(StatusBarControlDecorator);
            decorators.Add(RibbonControlDecorator);
            decorators.Add(DataSourceListControlDecorator);
            decorators.Add(QuickConnectControlDecorator);
            decorators.Add(FilterControlDecorator);
            decorators.Add(BackupControlDecorator);
        }

        /// <summary>
        /// Copies the list into a new array on each call, so a caller that reorders or overwrites
        /// elements leaves the registered set unchanged.
        /// </summary>
        public static BaseControlDecorator[] Decorators
        {
            get
            {
                return decorators.ToArray();
            }
        }

        public static BackupControlDecorator BackupControlDecorator
        {
            get
            {
                return backupControlDecorator;
            }
        }

        public static DataSourceListControlDecorator DataSourceListControlDecorator
        {
            get
            {
                return dataSourceListControlDecorator;
            }
        }

        public static DockingControlDecorator DockingControlDecorator
        {
            get
            {
                return dockingControlDecorator;
            }
        }

        public static NavBarControlDecorator NavBarControlDecorator
        {
            get
            {
                return navBarControlDecorator;
            }
        }

        public static FilterControlDecorator FilterControlDecorator
        {
            get
            {
                return filterControlDecorator;
            }
        }

        public static QuickConnectControlDecorator QuickConnectControlDecorator
        {
            get
            {
                return quickConnectControlDecorator;
            }
        }

        public static RibbonControlDecorator RibbonControlDecorator
        {
            get
            {
                return ribbonControlDecorator;
            }
        }
        
        public static StatusBarControlDecorator StatusBarControlDecorator
        {
            get
            {
                return statusBarControlDecorator;
            }
        }

        /// <summary>
        /// Refreshes the selection on the navigation bar side through its FreConnectionDataSource
        /// member, then on the data source list decorator.
        /// </summary>
        public static void RefreshSelectedDataSource()
        {
            NavBarControlDecorator.FreConnectionDataSource.RefreshSelectedDataSource();
            DataSourceListControlDecorator.RefreshSelectedDataSource();
        }

        /// <summary>
        /// Like the other two notification methods, this calls the navigation bar decorator before
        /// the data source list decorator.
        /// </summary>
        public static void DataSourceChanged()
        {
            NavBarControlDecorator.DataSourceChanged();
            DataSourceListControlDecorator.DataSourceChanged();
        }

        public static void RefreshDataSources()
        {
            NavBarControlDecorator.RefreshDataSources();
            DataSourceListControlDecorator.RefreshDataSources();
        }
    }
}
