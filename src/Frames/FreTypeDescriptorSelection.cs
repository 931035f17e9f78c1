/*
 * Shows one selectable type as an image and a name, plus a drop-down of its sub modes that is
 * visible only while the item is selected. A click on the frame, the image or the label goes
 * through Choose, which marks the item selected and raises SelectedChanged. Setting Selected
 * directly only updates the look and raises nothing. SetControlStates turns the selected and
 * disabled flags and the sub mode count into the visible state, and every setter that changes one
 * of them calls it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// One choice in the list of types of an editor: the type's image and name, and a list of its
    /// sub modes when it has some. Clicking it selects it (unless changing the type is disabled)
    /// and raises SelectedChanged.
    /// </summary>
    public class FreTypeDescriptorSelection : FreBase
    {
        #region Fields

        private ComboBox cbSubMode;
        private bool disableChangeTypes;
        private PictureBox pbImage;
        private Label lblText;
        private bool selected;
        private ITypeDescriptor typeDescriptor;

        #endregion Fields

        #region Constructors

        public FreTypeDescriptorSelection()
        {
            AllowChangeType = true;
        }

        #endregion Constructors

        #region Events

        public event EventHandler SelectedChanged;

        #endregion Events

        #region Properties

        [DefaultValue(true)]
        public bool AllowChangeType { get; set; }

        [DefaultValue(false)]
        public bool DisableChangeTypes
        {
            get { return this.disableChangeTypes; }
            set
            {
                this.disableChangeTypes = value;
                SetControlStates();
            }
        }

        /// <summary>
        /// The editor frame created for this type, once it was selected.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control FrameUserControl { get; set; }

        public Image Image
        {
            get { return this.pbImage.Image; }
            set { this.pbImage.Image = value; }
        }

        [DefaultValue(false)]
        public bool Selected
        {
            get { return this.selected; }
            set
            {
                // An unchanged value returns early so the look is not rebuilt; each rebuild
                // creates a new Font.
                if (this.selected == value)
                {
                    return;
                }

                this.selected = value;
                SetControlStates();
            }
        }

        /// <summary>
        /// Index of the chosen sub mode (0 when the type has none).
        /// </summary>
        [DefaultValue(0)]
        public int SubMode
        {
            // Returns the index only when the drop-down is shown, that is, when the item is
            // selected and has sub modes. A hidden drop-down and its first entry both give 0.
            get { return this.cbSubMode.Visible && this.cbSubMode.SelectedIndex > 0 ? this.cbSubMode.SelectedIndex : 0; }
            set
            {
                // Out-of-range values such as -1 or the item count are ignored and leave the
                // current choice. A valid value raises SelectedIndexChanged, which reaches
                // OnSubModeChanged.
                if (value >= 0 && value < this.cbSubMode.Items.Count)
                {
                    this.cbSubMode.SelectedIndex = value;
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITypeDescriptor TypeDescriptor
        {
            get { return this.typeDescriptor; }
            set
            {
                this.typeDescriptor = value;
                LoadSubModes();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The image and label handle their own clicks, which would not reach this control's
        /// OnClick, so both are also wired to Choose. The drop-down at y 38 lies below the initial
        /// 40-pixel height until LoadSubModes grows the frame.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.pbImage = new PictureBox();
            this.lblText = new Label();
            this.cbSubMode = new ComboBox();
            SuspendLayout();

            this.pbImage.Location = new Point(4, 4);
            this.pbImage.Size = new Size(32, 32);
            this.pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbImage.Click += OnPartClick;

            this.lblText.AutoEllipsis = true;
            this.lblText.Location = new Point(42, 4);
            this.lblText.Size = new Size(150, 32);
            this.lblText.TextAlign = ContentAlignment.MiddleLeft;
            this.lblText.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.lblText.Click += OnPartClick;

            this.cbSubMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSubMode.Location = new Point(42, 38);
            this.cbSubMode.Size = new Size(150, 21);
            this.cbSubMode.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbSubMode.Visible = false;
            this.cbSubMode.SelectedIndexChanged += OnSubModeChanged;

            Controls.Add(this.pbImage);
            Controls.Add(this.lblText);
            Controls.Add(this.cbSubMode);
            Size = new Size(200, 40);
            ResumeLayout(false);
        }

        protected virtual void OnSelectedChanged(EventArgs e)
        {
            SelectedChanged?.Invoke(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Choose();
        }

        /// <summary>
        /// A click on the frame: selects it when the type may be changed.
        /// </summary>
        protected virtual void Choose()
        {
            // A second click on an already selected item does nothing, so these items behave like
            // radio choices. FreTypeDescriptorCheckBox overrides Choose to toggle instead.
            if (this.selected || this.disableChangeTypes || !AllowChangeType)
            {
                return;
            }

            Selected = true;
            OnSelectedChanged(EventArgs.Empty);
        }

        private void LoadSubModes()
        {
            this.cbSubMode.Items.Clear();
            string[] subModes = this.typeDescriptor == null ? null : this.typeDescriptor.GetSubModes();
            if (subModes != null && subModes.Length > 0)
            {
                this.cbSubMode.Items.AddRange(subModes);
                this.cbSubMode.SelectedIndex = 0;
                // A height of 64 pixels leaves room for the drop-down, which spans 38 to 59. The
                // height only grows and is not reduced when a later type has no sub modes.
                Height = Math.Max(Height, 64);
            }

            SetControlStates();
        }

        private void OnPartClick(object sender, EventArgs e)
        {
            Choose();
        }

        private void OnSubModeChanged(object sender, EventArgs e)
        {
            // A sub mode change is reported only for the selected item. This also covers the
            // SelectedIndex = 0 set by LoadSubModes.
            if (this.selected)
            {
                OnSelectedChanged(EventArgs.Empty);
            }
        }

        public void SetControlStates()
        {
            bool hasSubModes = this.cbSubMode.Items.Count > 0;
            this.cbSubMode.Visible = hasSubModes && this.selected;
            this.cbSubMode.Enabled = !this.disableChangeTypes;
            BackColor = this.selected ? SystemColors.GradientInactiveCaption : SystemColors.Window;
            // A new Font is built from the frame's own font on each call; only the style changes
            // with the selection.
            this.lblText.Font = new Font(Font, this.selected ? FontStyle.Bold : FontStyle.Regular);
        }

        #endregion Methods
    }
}
