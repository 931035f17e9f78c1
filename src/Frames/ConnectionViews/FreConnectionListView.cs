using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Frames.ConnectionViews
{
    /// <summary>
    /// List of the entries of the main window: the tree view's entries shown without group nodes
    /// unless Group is set.
    /// </summary>
    public class FreConnectionListView : FreConnectionTreeListView
    {
        #region Constructors

        public FreConnectionListView()
        {
            FlatList = true;
        }

        #endregion Constructors

        #region Properties

        [DefaultValue(false)]
        public bool AllowCredentials { get; set; }

        [DefaultValue(false)]
        public bool AllowGroups { get; set; }

        /// <summary>
        /// The group whose entries are listed (null for all).
        /// </summary>
        [DefaultValue(null)]
        public string LoadedGroup { get; set; }

        [DefaultValue(false)]
        public bool AllowSessionScriptTool { get; set; }

        /// <summary>
        /// Names of the entry fields shown as columns.
        /// </summary>
        [DefaultValue(null)]
        public string[] ConnectionColumns { get; set; }

        [DefaultValue(null)]
        public string ConnectionColumnsText { get; set; }

        /// <summary>
        /// The entries are shown under their group nodes.
        /// </summary>
        [DefaultValue(false)]
        public bool Group
        {
            get { return !FlatList; }
            set { FlatList = !value; }
        }

        [DefaultValue(false)]
        public bool ShowSubConnectionParentName { get; set; }

        #endregion Properties
    }
}
