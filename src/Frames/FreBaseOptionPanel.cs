using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Options;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the pages of the options window: each page loads its part of the options, checks
    /// and saves it back.
    /// </summary>
    public class FreBaseOptionPanel : FreBase
    {
        #region Properties

        public virtual DockStyle DefaultDockStyle
        {
            get { return DockStyle.Fill; }
        }

        /// <summary>
        /// The options window that shows the page.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form Form { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Runs once every page has saved; false keeps the options window open.
        /// </summary>
        public virtual bool AfterSave()
        {
            return true;
        }

        public virtual bool CanSaveFromControls()
        {
            return true;
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual void LoadOptionInControls(Option option)
        {
        }

        public virtual void SaveOptionFromControls(Option option)
        {
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
