/*
 * Edits a connection override in a dialog. The constructor captures the connection's type and
 * subtype, the override to edit (an empty one is created when none is passed) and an optional
 * type-specific settings frame. On load, the frame, if any, is docked into the Settings tab, and
 * the display mode, the tab-pin option and the general, tools and VPN credential frames are filled
 * from that override. Reading ConnectionOverride builds a fresh override of the same type and
 * copies the controls' state into it, rather than writing back into the override passed in.
 * Checkbox and combo events all route through SetControlStates, which keeps dependent controls
 * enabled or disabled together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmConnectionOverride : FrmBorder
    {
        /// <summary>
        /// The values shown on load; the main constructor makes sure it is never null.
        /// </summary>
        private readonly BaseConnectionOverride connectionOverride;
        private readonly string connectionSubType;
        private readonly ConnectionType connectionType;
        private readonly ConnectionOverrideMode overrideMode;

        public FrmConnectionOverride()
            {

            }
        public FrmConnectionOverride(Connection connection, BaseConnectionOverride connectionOverride, ConnectionOverrideMode overrideMode)
        {
            this.overrideMode = overrideMode;

            connectionType = connection.ConnectionType;
            connectionSubType = connection.ConnectionSubType;

            // When no override exists, an empty one of the connection's type and subtype is edited
            // instead, so the load code can always call into it.
            if (connectionOverride == null)
            {
                connectionOverride = ConnectionTypeManager.CreateConnectionOverride(connectionType, connectionSubType);
            }

            this.connectionOverride = connectionOverride;
            // The frame may be null; both FrmConnection_Load and ConnectionOverride check for
            // that.
            frame = ConnectionTypeManager.CreateFrameConnectionOverride(connection);
            LocalizationManager.TranslateFrame(frame);
        }

        public BaseConnectionOverride ConnectionOverride
        {
            get
            {
                // Each read creates a new instance, so two reads give two separate objects. The
                // frame saves first, then SaveDefaultOverrides writes display, pin and credential
                // values.
                BaseConnectionOverride newConnectionOverride = ConnectionTypeManager.CreateConnectionOverride(connectionType, connectionSubType);

                if (frame != null)
                    frame.SaveConnectionFromControls(newConnectionOverride);

                SaveDefaultOverrides(newConnectionOverride);

                return newConnectionOverride;
            }
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        private ConnectionDisplayMode DisplayMode
        {
            get
            {
                // An unchecked display box gives Unknown whatever the combo shows; checked with
                // Embedded selected gives Embedded.
                return chkDisplayMode.Checked ? Combo.GetValue<ConnectionDisplayMode>(cbDisplay) : ConnectionDisplayMode.Unknown;
            }
        }

        private bool IsEmbedded
        {
            get { return DisplayMode == ConnectionDisplayMode.Embedded; }
        }

        protected override void CustomTranslate()
        {
            base.CustomTranslate();

            chkOverrideMore.Text = UIResources.chkOverride;
        }
        
        /// <summary>
        /// The designer's InitializeComponent must run before the combos are filled, since the
        /// combos don't exist until then.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            Combo.Load<ConnectionDisplayMode>(cbDisplay, ConnectionDisplayMode.External, ConnectionDisplayMode.Default, ConnectionDisplayMode.Unknown);
            Combo.Load<DisplayMonitor>(cbDisplayMonitor, DisplayMonitor.Default);
        }

        private void FrmConnection_Load(object sender, EventArgs e)
        {
            if (frame == null)
            {
                // With no frame the Settings tab would only hold an empty panel, so it is removed
                // and disposed.
                tabControl.TabPages.Remove(tpSettings);
                tpSettings.Dispose();
            }
            else
            {
                frame.Dock = DockStyle.Fill;
                pnlContainer.Controls.Add(frame);
                frame.LoadConnectionInControls(connectionOverride, overrideMode);
            }

            // Each credential frame gets its CredentialOverrideData filled by the override before
            // its own LoadConnectionInControls runs, for the general, tools and VPN frames alike.
            LoadDefaultOverrides();
            connectionOverride.LoadCredentialInControls(freCredentialConnectionOverride.CredentialOverrideData);
            freCredentialConnectionOverride.LoadConnectionInControls(connectionOverride, overrideMode);

            connectionOverride.LoadToolsCredentialInControls(freToolsCredentialConnectionOverride.CredentialOverrideData);
            freToolsCredentialConnectionOverride.LoadConnectionInControls(connectionOverride, overrideMode);

            connectionOverride.LoadVPNCredentialInControls(freVPNCredentialConnectionOverride.CredentialOverrideData);
            freVPNCredentialConnectionOverride.LoadConnectionInControls(connectionOverride, overrideMode);


            // Setting Checked to an unchanged value raises no CheckedChanged event, so the states
            // are applied explicitly here, which also updates the credential frame.
            SetControlStates();

            // Any other mode keeps the designer's "Specific settings" title and its user-specific
            // image.
            switch (overrideMode)
            {
                case ConnectionOverrideMode.UserSpecific:
                    freWizardHeader.Title = UIResources.lblUserSpecificSettingsTitle;
                    freWizardHeader.Image = Resources.DashboardUserSpecificLarge;
                    break;
                case ConnectionOverrideMode.LocalMachineSpecific:
                    freWizardHeader.Title = UIResources.lblLocalMachineSpecificSettingsTitle;
                    freWizardHeader.Image = Resources.DashboardLocalSpecificLarge;
                    break;
            }
        }

        private void LoadDefaultOverrides()
        {
            // External and Undocked also restore the monitor. Embedded leaves the monitor combo
            // alone because it is disabled in that mode. Default and any other value only uncheck
            // the box and leave the combo selection as is.
            switch (connectionOverride.Display)
            {
                case ConnectionDisplayMode.External:
                    Combo.SetValue<ConnectionDisplayMode>(cbDisplay, ConnectionDisplayMode.External);
                    Combo.SetValue<DisplayMonitor>(cbDisplayMonitor, connectionOverride.DisplayMonitor);
                    chkDisplayMode.Checked = true;
                    break;

                case ConnectionDisplayMode.Embedded:
                    Combo.SetValue<ConnectionDisplayMode>(cbDisplay, ConnectionDisplayMode.Embedded);
                    chkDisplayMode.Checked = true;
                    break;

                case ConnectionDisplayMode.Undocked:
                    Combo.SetValue<ConnectionDisplayMode>(cbDisplay, ConnectionDisplayMode.Undocked);
                    Combo.SetValue<DisplayMonitor>(cbDisplayMonitor, connectionOverride.DisplayMonitor);
                    chkDisplayMode.Checked = true;
                    break;
                
                case ConnectionDisplayMode.Default:
                    chkDisplayMode.Checked = false;
                    break;

                default:
                    chkDisplayMode.Checked = false;
                    break;
            }
            
            // Three-state mapping: Default leaves both boxes unchecked, True checks both, and
            // False checks Override but leaves the keep-open box unchecked.
            if (connectionOverride.PinEmbeddedMode == DefaultBoolean.Default)
            {
                chkOverrideMore.Checked = false;
                chkKeepTabPageOpenedOnDisconnect.Checked = false;
            }
            else
            {
                chkOverrideMore.Checked = true;
                chkKeepTabPageOpenedOnDisconnect.Checked = connectionOverride.PinEmbeddedMode == DefaultBoolean.True;
            }
        }

        private void SaveDefaultOverrides(BaseConnectionOverride newConnectionOverride)
        {
            if (newConnectionOverride == null)
            {
                return;
            }

            // The monitor is written only when the mode is External; otherwise the new override
            // keeps whatever value CreateConnectionOverride gave it.
            newConnectionOverride.Display = DisplayMode;

            if (DisplayMode == ConnectionDisplayMode.External)
                newConnectionOverride.DisplayMonitor = Combo.GetValue<DisplayMonitor>(cbDisplayMonitor);

            // Inverse of the load mapping: an unchecked Override box gives Default whatever the
            // keep-open box shows.
            if (chkOverrideMore.Checked)
            {
                if (chkKeepTabPageOpenedOnDisconnect.Checked)
                    newConnectionOverride.PinEmbeddedMode = DefaultBoolean.True;
                else
                    newConnectionOverride.PinEmbeddedMode = DefaultBoolean.False;
            }
            else
            {
                newConnectionOverride.PinEmbeddedMode = DefaultBoolean.Default;
            }

            // Each frame saves its connection fields, then the override reads that frame's
            // credential data, in the same three pairs used on load.
            freCredentialConnectionOverride.SaveConnectionFromControls(newConnectionOverride);
            newConnectionOverride.SaveCredentialFromControls(freCredentialConnectionOverride.CredentialOverrideData);


            freToolsCredentialConnectionOverride.SaveConnectionFromControls(newConnectionOverride);
            newConnectionOverride.SaveToolsCredentialFromControls(freToolsCredentialConnectionOverride.CredentialOverrideData);


            freVPNCredentialConnectionOverride.SaveConnectionFromControls(newConnectionOverride);
            newConnectionOverride.SaveVPNCredentialFromControls(freVPNCredentialConnectionOverride.CredentialOverrideData);
        }
        
        private void SetControlStates()
        {
            cbDisplay.Enabled = chkDisplayMode.Checked;
            // The monitor choice applies only to non-embedded display, so it is disabled when
            // Embedded is chosen.
            cbDisplayMonitor.Enabled = chkDisplayMode.Checked && !IsEmbedded;

            chkKeepTabPageOpenedOnDisconnect.Enabled = chkOverrideMore.Checked;

            freCredentialConnectionOverride.SetControlStates();
        }

        /// <summary>
        /// Event adapter shared by chkDisplayMode, cbDisplay and chkOverrideMore.
        /// </summary>
        private void SetControlStates(object sender, EventArgs e)
        {
            SetControlStates();
        }
    }
}
