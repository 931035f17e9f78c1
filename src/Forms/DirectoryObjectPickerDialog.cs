/*
 * Shows a small fixed dialog with one name box and OK and Cancel buttons, and turns the typed text
 * into a single DOMAIN\name account through SelectedObjects. The title follows DefaultObjectTypes,
 * and DefaultLocations picks the prefix for a name typed without one. Callers set these, show the
 * dialog, and read SelectedObjects after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picker of a user or group account. A plain stand-in for the system's directory object
    /// picker, which this build cannot call: the account name is typed, and a name without a
    /// domain is taken from this computer, or from its domain when the defaults name the joined
    /// domain.
    /// </summary>
    public class DirectoryObjectPickerDialog : Form
    {
        #region Fields

        private readonly TextBox txtName = new TextBox();
        private ObjectTypes defaultObjectTypes;

        #endregion

        #region Constructors

        /// <summary>
        /// The buttons carry DialogResult values so a click closes the dialog with that result, and
        /// AcceptButton and CancelButton bind them to Enter and Escape. The title stays empty until
        /// DefaultObjectTypes is set.
        /// </summary>
        public DirectoryObjectPickerDialog()
        {
            var lblName = new Label { Text = UIResources.lblName, AutoSize = true, Location = new Point(12, 15) };
            this.txtName.Location = new Point(90, 12);
            this.txtName.Width = 230;
            var butOk = new Button { Text = UIResources.butOk, DialogResult = DialogResult.OK, Location = new Point(164, 45) };
            var butCancel = new Button { Text = UIResources.butCancel, DialogResult = DialogResult.Cancel, Location = new Point(245, 45) };

            this.Controls.AddRange(new Control[] { lblName, this.txtName, butOk, butCancel });
            this.AcceptButton = butOk;
            this.CancelButton = butCancel;
            this.ClientSize = new Size(332, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion

        #region Enums

        /// <summary>
        /// Bit flags, so Users | Groups = 3 asks for both.
        /// </summary>
        [Flags]
        public enum ObjectTypes
        {
            None = 0,
            Users = 1,
            Groups = 2
        }

        /// <summary>
        /// Bit flags, e.g. LocalComputer | JoinedDomain = 3; only the JoinedDomain bit of
        /// DefaultLocations changes SelectedObjects.
        /// </summary>
        [Flags]
        public enum Locations
        {
            None = 0,
            LocalComputer = 1,
            JoinedDomain = 2,
            EnterpriseDomain = 4
        }

        public enum ADsPathsProviders
        {
            Default,
            WinNT
        }

        #endregion

        #region Properties

        public Locations AllowedLocations { get; set; }

        public ObjectTypes AllowedObjectTypes { get; set; }

        public Locations DefaultLocations { get; set; }

        public ObjectTypes DefaultObjectTypes
        {
            get { return this.defaultObjectTypes; }
            set
            {
                this.defaultObjectTypes = value;
                // Any value with the Groups bit, Users | Groups included, gives the group caption;
                // anything else gives the user name caption.
                this.Text = (value & ObjectTypes.Groups) != 0 ? UIResources.lblGroup : UIResources.lblUserName;
            }
        }

        public bool MultiSelect { get; set; }

        public ADsPathsProviders Providers { get; set; }

        /// <summary>
        /// The picked account, or an empty array when nothing was typed.
        /// </summary>
        public DirectoryObject[] SelectedObjects
        {
            get
            {
                // Read on each access, so the result reflects the box at that moment; spaces
                // around the name are ignored.
                string name = this.txtName.Text.Trim();
                if (name.Length == 0)
                {
                    return new DirectoryObject[0];
                }

                if (name.IndexOf('\\') < 0)
                {
                    bool domain = (this.DefaultLocations & Locations.JoinedDomain) != 0 && !string.Equals(Environment.UserDomainName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
                    name = (domain ? Environment.UserDomainName : Environment.MachineName) + "\\" + name;
                }

                // Each call returns a new array holding exactly one object.
                return new[] { new DirectoryObject(name) };
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Holds the qualified account name built by SelectedObjects; it is set only by the
        /// constructor.
        /// </summary>
        public class DirectoryObject
        {
            public DirectoryObject(string fullName)
            {
                this.FullName = fullName;
            }

            /// <summary>
            /// The account as DOMAIN\name.
            /// </summary>
            public string FullName { get; private set; }
        }

        #endregion
    }
}
