/*
 * A filter box made of a DevExpress ComboBoxEdit with an optional 16-pixel image to its left.
 * Typing asks the main window for the filter prompt without forcing it. Enter applies the filter,
 * and Escape clears a non-empty filter and applies again. A double click forces the prompt when
 * ShowFilterDialogOnDoubleClick is set. The handlers do nothing while UIManager.FrmMain is null,
 * and SetControlStates redoes the layout on every resize and image change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using DevExpress.XtraEditors;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Filter box of the entry views: what is typed is searched as it is typed, Enter applies it
    /// to the views and Escape clears it. A double click can open the filter prompt.
    /// </summary>
    public class FreConnectionFilter : FreBase
    {
        #region Fields

        private ComboBoxEdit cbFilter;
        private PictureBox pbImage;

        #endregion Fields

        #region Properties

        [Localizable(false)]
        public string Filter
        {
            get { return this.cbFilter.Text; }
            // A null value is stored as an empty string, so Filter never returns null.
            set { this.cbFilter.Text = value ?? string.Empty; }
        }

        [Browsable(false)]
        public ComboBoxEdit FilterTextBox
        {
            get { return this.cbFilter; }
        }

        public Image Image
        {
            get { return this.pbImage.Image; }
            set
            {
                this.pbImage.Image = value;
                // The layout is redone because the image decides where the box starts.
                SetControlStates();
            }
        }

        [DefaultValue(false)]
        public bool ShowFilterDialogOnDoubleClick { get; set; }

        #endregion Properties

        #region Methods

        public void Clear()
        {
            this.cbFilter.Text = string.Empty;
        }

        public void FocusFilter()
        {
            this.cbFilter.Focus();
            this.cbFilter.SelectAll();
        }

        public bool IsFocusedFilter(Control control)
        {
            // This also returns true for any control nested inside the editor, not only the editor
            // itself.
            return control != null && (control == this.cbFilter || this.cbFilter.Contains(control));
        }

        public void SelectAll()
        {
            this.cbFilter.SelectAll();
        }

        public void SetControlStates()
        {
            this.pbImage.Visible = this.pbImage.Image != null;
            // With the image shown at x 0 and 16 wide, Right is 16, so the box starts at 19 and a
            // 200-wide frame gives it 181. Without the image it starts at 0 and takes the full
            // width.
            int left = this.pbImage.Visible ? this.pbImage.Right + 3 : 0;
            // Math.Max stops the width from going negative when the frame is narrower than the
            // image area.
            this.cbFilter.SetBounds(left, 0, Math.Max(0, Width - left), this.cbFilter.Height);
        }

        protected override void DoInitializeComponent()
        {
            this.pbImage = new PictureBox();
            this.cbFilter = new ComboBoxEdit();
            SuspendLayout();

            this.pbImage.Location = new Point(0, 2);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new Size(16, 16);
            this.pbImage.SizeMode = PictureBoxSizeMode.CenterImage;

            this.cbFilter.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbFilter.Location = new Point(19, 0);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Tag = "[Value]";
            this.cbFilter.TextChanged += CbFilterTextChanged;
            this.cbFilter.KeyDown += CbFilterKeyDown;
            this.cbFilter.DoubleClick += CbFilterDoubleClick;

            Controls.Add(this.pbImage);
            Controls.Add(this.cbFilter);
            Size = new Size(200, 23);
            ResumeLayout(false);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The guard skips the layout when a resize arrives before DoInitializeComponent has
            // created the box.
            if (this.cbFilter != null)
            {
                SetControlStates();
            }
        }

        private void CbFilterDoubleClick(object sender, EventArgs e)
        {
            if (ShowFilterDialogOnDoubleClick && UIManager.FrmMain != null)
            {
                UIManager.ShowFilterPrompt(true);
            }
        }

        private void CbFilterKeyDown(object sender, KeyEventArgs e)
        {
            if (UIManager.FrmMain == null)
            {
                return;
            }

            // Escape acts only when there is text; on an empty box the key is left unhandled.
            if (e.KeyCode == Keys.Enter)
            {
                UIManager.FrmMain.ApplyFilter();
                // Marking the key handled stops the editor from also processing Enter.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape && !string.IsNullOrEmpty(Filter))
            {
                Clear();
                UIManager.FrmMain.ApplyFilter();
                e.Handled = true;
            }
        }

        private void CbFilterTextChanged(object sender, EventArgs e)
        {
            // Text changes made before UIManager.Ready is true do not open the prompt.
            if (UIManager.FrmMain != null && UIManager.Ready)
            {
                UIManager.ShowFilterPrompt(false);
            }
        }

        #endregion Methods
    }
}
