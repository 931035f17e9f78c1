/*
 * Shows one text for the selected entry: its description in Description mode, or otherwise lines
 * of the form "label: value" for its main fields. LoadConnectionInControls keeps the entry so that
 * SetControlStates can decide whether the box may be unlocked. Nothing here writes the edited text
 * back to the entry.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Pane of the main window that shows one part of the selected entry (ForceConnectionDetailMode):
    /// its description, or the entry's main fields for the other parts.
    /// </summary>
    public class FreConnectionDetails : FreBase
    {
        #region Fields

        /// <summary>
        /// This is null until an entry is loaded or after a null entry is loaded, and it keeps the
        /// box read-only.
        /// </summary>
        private Connection connection;
        private TextBox txtDetails;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The description can be edited in the pane (saved by the entry's own editor only).
        /// </summary>
        [DefaultValue(false)]
        public bool AllowDescriptionViewModeEdit { get; set; }

        [DefaultValue(ConnectionDetailMode.Description)]
        public ConnectionDetailMode ForceConnectionDetailMode { get; set; }

        #endregion Properties

        #region Methods

        public void LoadConnectionInControls(Connection connection)
        {
            this.connection = connection;
            this.txtDetails.Text = connection == null ? string.Empty : GetText(connection);
            SetControlStates();
        }

        public void SetControlStates()
        {
            // The box is editable only when all three hold: editing is allowed, the mode is
            // Description, and an entry is loaded. Generated field text is never editable.
            this.txtDetails.ReadOnly = !(AllowDescriptionViewModeEdit && ForceConnectionDetailMode == ConnectionDetailMode.Description && this.connection != null);
        }

        protected override void DoInitializeComponent()
        {
            this.txtDetails = new TextBox();
            SuspendLayout();
            this.txtDetails.BorderStyle = BorderStyle.None;
            this.txtDetails.Dock = DockStyle.Fill;
            this.txtDetails.Multiline = true;
            this.txtDetails.Name = "txtDetails";
            this.txtDetails.ReadOnly = true;
            this.txtDetails.ScrollBars = ScrollBars.Vertical;
            this.txtDetails.Tag = "[Value]";
            Controls.Add(this.txtDetails);
            ResumeLayout(false);
        }

        private static void AppendLine(StringBuilder builder, string label, string value)
        {
            // Null or empty values add no line, so an entry without a URL has no "URL:" line.
            if (!string.IsNullOrEmpty(value))
            {
                builder.Append(label).Append(": ").AppendLine(value);
            }
        }

        private string GetText(Connection connection)
        {
            if (ForceConnectionDetailMode == ConnectionDetailMode.Description)
            {
                // A null description shows as an empty box.
                return connection.Description ?? string.Empty;
            }

            StringBuilder builder = new StringBuilder();
            AppendLine(builder, "Name", connection.Name);
            AppendLine(builder, "Group", connection.Group);
            // The Type line is always present, because an enum's ToString is never empty.
            AppendLine(builder, "Type", connection.ConnectionType.ToString());
            AppendLine(builder, "Host", connection.Host);
            AppendLine(builder, "URL", connection.Url);
            AppendLine(builder, "User name", connection.UserName);
            AppendLine(builder, "Domain", connection.Domain);
            // The Created line appears only when a date is set, and the date is formatted in the
            // current culture's default format.
            if (connection.CreationDateTime.HasValue)
            {
                AppendLine(builder, "Created", connection.CreationDateTime.Value.ToString());
            }

            return builder.ToString();
        }

        #endregion Methods
    }
}
