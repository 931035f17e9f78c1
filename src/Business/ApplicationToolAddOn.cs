/*
 * Wraps a plug-in application tool so it can be listed and run like any other tool. Its name and
 * images come from the plug-in, with empty values while no plug-in is set. Execute runs the
 * plug-in, and if the plug-in hands back a user control, it hosts that control in a new embedded
 * view titled with the tool's name.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ApplicationToolAddOn : BaseApplicationTool
    {
        #region Properties

        /// <summary>
        /// Set only by the constructor and may be null, in which case every property returns an
        /// empty value and Execute does nothing.
        /// </summary>
        public global::RemoteDesktopManager.AddOn.IApplicationToolAddOn AddOn { get; private set; }

        public bool IsAddOn { get; set; }

        public override Image LargeImage
        {
            get
            {
                if (AddOn == null)
                    return null;

                return AddOn.LargeImage;
            }
        }

        public override string Name
        {
            get
            {
                if (AddOn == null)
                    return string.Empty;

                return AddOn.MenuText;
            }
        }

        public override Image SmallImage
        {
            get
            {
                if (AddOn == null)
                    return null;

                return AddOn.SmallImage;
            }
        }

        #endregion Properties
        #region Constructor

        public ApplicationToolAddOn(global::RemoteDesktopManager.AddOn.IApplicationToolAddOn addOn)
        {
            AddOn = addOn;
        }

        #endregion Constructor
        #region Methods

        public override void Execute()
        {
            if (AddOn == null)
                return;

            var result = AddOn.Execute();

            // A null result, or a result without a control, means the plug-in finished its work
            // itself, so no view is opened.
            if (result != null && result.EmbeddedUserControl != null)
            {
                FreEmbeddedView frame = new FreEmbeddedView();
                frame.Controls.Add(result.EmbeddedUserControl);
                // Fill docking makes the plug-in's control take up the whole embedded frame.
                result.EmbeddedUserControl.Dock = DockStyle.Fill;
                frame.Text = this.Name;
                // The tool's small image is passed along so the opened view shows the same icon as
                // the tool.
                EmbeddedViewManager.Open(null, frame, false, OpenConnectionMode.Default, false, SmallImage);
            }
        }

        #endregion Methods
    }
}
