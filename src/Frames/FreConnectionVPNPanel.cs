/*
 * Lets the user pick a VPN kind for an entry and edit it in that kind's own settings frame. The
 * combo lists every descriptor from VPNManager, and choosing one, or loading an entry, runs
 * ShowFrame, which puts the current descriptor's frame into the settings panel. CurrentFrame
 * builds frames on first use and caches them per descriptor, so switching back keeps the edits
 * made there. Clear disposes them and forgets the entry, so a new entry is only read by frames
 * built after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// VPN page of the entry editors: the kind of VPN to open with the entry and the settings
    /// frame of that kind (made by its descriptor), loaded from and saved to the entry's VPN.
    /// </summary>
    public class FreConnectionVPNPanel : FreBase
    {
        #region Fields

        /// <summary>
        /// Holds one frame per descriptor; a null frame is cached too, so a descriptor that makes
        /// no frame is not asked again.
        /// </summary>
        private readonly Dictionary<VPNTypeDescriptor, FreVPNSettings> frames = new Dictionary<VPNTypeDescriptor, FreVPNSettings>();
        private ImageComboBox cbVPNType;
        private Connection connection;
        private Panel pnlSettings;

        #endregion Fields

        #region Properties

        [DefaultValue(ConnectionEditMode.Default)]
        public ConnectionEditMode ConnectionEditMode { get; set; }

        [DefaultValue(null)]
        public string ConnectionSubType { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public Guid CurrentConnectionID { get; set; }

        private VPNTypeDescriptor CurrentDescriptor
        {
            get { return this.cbVPNType.SelectedItem as VPNTypeDescriptor; }
        }

        private FreVPNSettings CurrentFrame
        {
            get
            {
                VPNTypeDescriptor descriptor = CurrentDescriptor;
                if (descriptor == null)
                {
                    return null;
                }

                FreVPNSettings frame;
                if (!this.frames.TryGetValue(descriptor, out frame))
                {
                    // The frame is built with the edit mode current at first use; a later change
                    // of ConnectionEditMode does not rebuild cached frames.
                    frame = descriptor.CreateFrameSettings(ConnectionEditMode);
                    this.frames[descriptor] = frame;
                    if (frame != null)
                    {
                        frame.Dock = DockStyle.Fill;
                        LocalizationManager.TranslateFrame(frame);
                        if (this.connection != null)
                        {
                            // The new frame reads the entry only here, at creation; with no entry
                            // loaded yet, it starts empty.
                            frame.LoadConnectionInControls(this.connection);
                        }
                    }
                }

                return frame;
            }
        }

        #endregion Properties

        #region Methods

        public bool CanSaveConnectionFromControls()
        {
            return CurrentDescriptor != null;
        }

        public void Clear()
        {
            this.pnlSettings.Controls.Clear();
            foreach (FreVPNSettings frame in this.frames.Values)
            {
                if (frame != null)
                {
                    frame.Dispose();
                }
            }

            this.frames.Clear();
            this.connection = null;
        }

        public void Initialize(Connection connection, ConnectionEditMode connectionEditMode)
        {
            ConnectionEditMode = connectionEditMode;
            // Only the mode and id are recorded here; the entry is not loaded and no VPN kind is
            // selected.
            CurrentConnectionID = connection == null ? Guid.Empty : connection.ID;
        }

        public void LoadConnectionInControls(Connection connection)
        {
            this.connection = connection;
            VPNConnection vpn = connection == null ? null : connection.VPN;
            // An entry without a VPN, or one whose application pair matches no descriptor when
            // Find gives null, leaves the combo with no selection, so no frame shows.
            VPNTypeDescriptor descriptor = vpn == null ? null : VPNManager.Find(vpn.Application, vpn.ApplicationSubType);
            this.cbVPNType.SelectedItem = descriptor;
            // This is called even though the combo's change event also runs ShowFrame, because
            // selecting the item that is already selected raises no event.
            ShowFrame();
        }

        public void SaveConnectionFromControls(Connection connection)
        {
            VPNTypeDescriptor descriptor = CurrentDescriptor;
            // Nothing is written when no kind is picked or the entry has no VPN object; this
            // method never creates one.
            if (descriptor == null || connection.VPN == null)
            {
                return;
            }

            connection.VPN.Application = descriptor.Application;
            connection.VPN.ApplicationSubType = descriptor.ApplicationSubType;
            FreVPNSettings frame = CurrentFrame;
            if (frame != null)
            {
                frame.SaveConnectionFromControls(connection);
            }
        }

        public void SetControlStates()
        {
            FreVPNSettings frame = CurrentFrame;
            if (frame != null)
            {
                frame.SetControlStates();
            }
        }

        protected override void DoInitializeComponent()
        {
            this.cbVPNType = new ImageComboBox();
            this.pnlSettings = new Panel();
            SuspendLayout();

            this.cbVPNType.Dock = DockStyle.Top;
            this.cbVPNType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbVPNType.Name = "cbVPNType";
            foreach (VPNTypeDescriptor descriptor in VPNManager.Descriptors)
            {
                this.cbVPNType.Items.Add(descriptor);
            }

            this.cbVPNType.SelectedIndexChanged += (sender, e) => ShowFrame();

            this.pnlSettings.Dock = DockStyle.Fill;
            this.pnlSettings.Name = "pnlSettings";

            Controls.Add(this.pnlSettings);
            Controls.Add(this.cbVPNType);
            ResumeLayout(false);
        }

        private void ShowFrame()
        {
            // This only takes the previous frame off the panel; it stays cached and undisposed for
            // reuse.
            this.pnlSettings.Controls.Clear();
            FreVPNSettings frame = CurrentFrame;
            if (frame != null)
            {
                this.pnlSettings.Controls.Add(frame);
            }
        }

        #endregion Methods
    }
}
