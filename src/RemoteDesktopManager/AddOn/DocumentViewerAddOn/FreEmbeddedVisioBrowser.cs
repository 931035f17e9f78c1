/*
 * Hosts a Visio viewer control as an embedded view, optionally loading a file at construction,
 * while the session interface members accept every call and do nothing.
 */
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace RemoteDesktopManager.AddOn.DocumentViewerAddOn
{
    public partial class FreEmbeddedVisioBrowser : FreEmbeddedView, IEmbeddedSessionUserControl
    {
        public FreEmbeddedVisioBrowser()
        {
            InitializeComponent();
        }

        public FreEmbeddedVisioBrowser(string visioFilename)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates axVisio.
            this.axVisio.Load(visioFilename);
        }

        #region IEmbeddedSessionUserControl Members
        public void Close()
        {
        }

        public override bool Connect()
        {
            return true;
        }

        public bool Setup(string parameters)
        {
            return true;
        }
        #endregion
    }
}
