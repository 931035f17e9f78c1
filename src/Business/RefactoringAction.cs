using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A refactoring offered in the Refactor menu and ribbon; the menu item is named
    /// "Mnu" + GroupName + Name.
    /// </summary>
    public abstract class RefactoringAction
    {
        protected RefactoringAction()
        {
            this.IsNewGroup = true;
        }

        public string GroupName { get; protected set; }

        public virtual bool IsForPVM
        {
            get { return true; }
        }

        public virtual bool IsForRDM
        {
            get { return true; }
        }

        /// <summary>
        /// Starts a new group of items in the menu.
        /// </summary>
        public bool IsNewGroup { get; protected set; }

        public Image LargeImage { get; protected set; }

        public string Name { get; protected set; }

        public Image SmallImage { get; protected set; }

        public string Text { get; protected set; }

        public string TextRibbon { get; protected set; }

        public abstract bool Execute(Connection[] connections);

        public abstract bool IsEnabled(ConnectionControlStates states);

        public abstract bool IsVisible(ConnectionControlStates states);

        /// <summary>
        /// Clears what a previous run left, before a new run.
        /// </summary>
        protected virtual void Reset()
        {
        }
    }
}
