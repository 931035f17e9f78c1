/*
 * Contact frame that adds four edit and view flags, all false by default, and fixes the inherited
 * detail mode to Details.
 */
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Contact information of an entry (general, communication and address parts).
    /// </summary>
    public class FreInformationContact : FreConnectionDetails
    {
        [DefaultValue(false)]
        public bool IsEditAddress { get; set; }

        [DefaultValue(false)]
        public bool IsEditCommunication { get; set; }

        [DefaultValue(false)]
        public bool IsEditGeneral { get; set; }

        [DefaultValue(false)]
        public bool IsViewMode { get; set; }

        /// <summary>
        /// The mode is assigned after the base initialization, so it replaces whatever the base
        /// call may have set.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            ForceConnectionDetailMode = ConnectionDetailMode.Details;
        }
    }
}
