/*
 * A modal replacement for the standard message box. The static Show and ShowHelp methods build an
 * instance through the private constructor, show it over UIManager.OwnerForm and return the
 * button's DialogResult. The constructor lays out the controls, then sets caption, text, buttons,
 * icon and default button through private setters, each of which runs its own Set* method, and
 * finally sizes the window from the measured text. Two rules of order matter: buttons must be set
 * before the default button, and the icon before the window is sized. Keyboard handling clicks a
 * button by the first letter of its text, copies the message on Ctrl+C and maps Escape to a
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmMessageBox : Form
    {
        // Constants
        private const int BUTTON_HEIGH  = 26;
        private const int BUTTON_WIDTH = 90;
        /// <summary>
        /// Width given to the icon panel when there is no icon, so the text still keeps a left
        /// margin.
        /// </summary>
        private const int EMPTY_ICON_WIDTH = 15;
        /// <summary>
        /// When an icon is shown, the content area is at least this tall, even for a one-line
        /// message (see SetWindowSize).
        /// </summary>
        private const int IMAGE_HEIGHT = 65;

        // Private variables
        private MessageBoxButtons buttons;
        /// <summary>
        /// Kept so FormShown can apply the default button again once the window is visible.
        /// </summary>
        private MessageBoxDefaultButton defaultButton;
        private string helpUrl;
        /// <summary>
        /// Icon drawn by PaintIcon; null means nothing is drawn.
        /// </summary>
        private Icon icon;
        private MessageBoxIcon messageIcon;
        
        // Components
        private PictureBox imgIcon;
        private Label lblMessage;
        private HorizontalPanel pnlButtons;
        private Panel pnlIcon;
        private Panel pnlMessage;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button button1;
        private Button button3;
        private Button button2;
        private LinkLabel lblLearnMore;
        private PictureBox pictHelp;

        #region Constructors
        /// <summary>
        /// InitializeComponent is not called here, so every control field stays null; the Show
        /// methods use the private constructor instead.
        /// </summary>
        public FrmMessageBox()
        {
            
        }

        /// <summary>
        /// The order of steps matters: controls must exist before any setter touches them, and
        /// text, buttons and icon must all be set before SetWindowSize measures them.
        /// </summary>
        private FrmMessageBox(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, MessageBoxDefaultButton messageBoxDefaultButton)
        {
            InitializeComponent();

            SetFont();

            button1.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGH);
            button2.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGH);
            button3.Size = new Size(BUTTON_WIDTH, BUTTON_HEIGH);

            SetCaption(caption);
            lblMessage.Text = text;

            // Must come before DefaultButton, because SetDefaultButton asks Button2Visible and
            // Button3Visible, and these read the buttons field.
            Buttons = messageBoxButtons;
            MessageIcon = messageBoxIcon;
            DefaultButton = messageBoxDefaultButton;

            // Runs after MessageIcon because the width it computes adds the icon panel's width,
            // which SetMessageIcon has just set.
            SetWindowSize();

            imgIcon.Paint += PaintIcon;
            lblLearnMore.Text = Properties.UIResources.lblLearnMore;

            // Focus and AcceptButton set before the window is shown are set again by FormShown
            // once it is visible.
            Shown += FormShown;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting a non-empty URL shows both the help picture and the link; null or empty hides
        /// both.
        /// </summary>
        public string HelpUrl
        {
            get
            {
                return this.helpUrl;
            }
            set
            {
                this.helpUrl = value;

                pictHelp.Visible = !string.IsNullOrEmpty(value);
                this.lblLearnMore.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// True for every button set except OK and any value not listed.
        /// </summary>
        private bool Button2Visible
        {
            get
            {
                return Buttons == MessageBoxButtons.AbortRetryIgnore ||
                    Buttons == MessageBoxButtons.OKCancel ||
                    Buttons == MessageBoxButtons.RetryCancel ||
                    Buttons == MessageBoxButtons.YesNo ||
                    Buttons == MessageBoxButtons.YesNoCancel;
            }
        }

        /// <summary>
        /// Only the two three-button sets show the third button.
        /// </summary>
        private bool Button3Visible
        {
            get
            {
                return Buttons == MessageBoxButtons.AbortRetryIgnore ||
                    Buttons == MessageBoxButtons.YesNoCancel;
            }
        }

        /// <summary>
        /// The setter keeps visibility, DialogResult values and captions of the three buttons in
        /// step with one value.
        /// </summary>
        private MessageBoxButtons Buttons
        {
            get
            {
                return buttons;
            }
            set
            {
                buttons = value;
                SetButtonsVisible();
                SetButtonResults();
                SetButtonsText();
            }
        }

        /// <summary>
        /// Write-only; the value is read back only through the field, in SetDefaultButton.
        /// </summary>
        private MessageBoxDefaultButton DefaultButton
        {
            set
            {
                defaultButton = value;

                SetDefaultButton();
            }
        }

        /// <summary>
        /// A false value means the content height in SetWindowSize is not raised to IMAGE_HEIGHT.
        /// </summary>
        private bool IconVisible
        {
            get
            {
                return messageIcon != MessageBoxIcon.None;
            }
        }

        private MessageBoxIcon MessageIcon
        {
            set
            {
                messageIcon = value;

                SetMessageIcon();
            }
        }
        #endregion

        #region Static Show methods
        /// <summary>
        /// The shorter overloads all pass on OK buttons, no icon and the first button as default.
        /// </summary>
        public new static DialogResult Show(string text)
        {
            return Show(text, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public new static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public new static DialogResult Show(string text, string caption, MessageBoxButtons messageBoxButtons)
        {
            return Show(text, caption, messageBoxButtons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public new static DialogResult Show(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return Show(text, caption, messageBoxButtons, messageBoxIcon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The wait indicator is hidden first, the dialog is forced on top while it opens, and the
        /// using block disposes the form once ShowDialog returns.
        /// </summary>
        public new static DialogResult Show(string text, string caption, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon, MessageBoxDefaultButton messageBoxDefaultButton)
        {
            UIManager.HideWaitProgress();

            var form = UIManager.OwnerForm;
            
            using (FrmMessageBox messageBox = new FrmMessageBox(text, caption, messageBoxButtons, messageBoxIcon, messageBoxDefaultButton))
            {
                messageBox.TopMost = true;
                
                return messageBox.ShowDialog(form);
            }
        }

        /// <summary>
        /// Unlike Show, this does not hide the wait indicator. It always uses OK and the
        /// information icon, and a null caption goes straight to the form's Text.
        /// </summary>
        public static DialogResult ShowHelp(string text, string helpUrl, string caption = null)
        {
            var form = UIManager.OwnerForm;

            using (var messageBox = new FrmMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1))
            {
                messageBox.TopMost = true;
                // Set after construction but before showing, so the help picture and link are
                // already visible when the window first appears.
                messageBox.HelpUrl = helpUrl;

                return messageBox.ShowDialog(form);
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Compares the virtual key of each button's first character with the pressed key, checking
        /// button1, then button2, then button3, and clicks the first match. A match is handled and
        /// consumed; any other key goes on to the default processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (button1.Text[0].ConvertCharToVirtualKey() == keyData)
            {
                button1.PerformClick();

                return true;
            }

            if (button2.Text[0].ConvertCharToVirtualKey() == keyData)
            {
                button2.PerformClick();

                return true;
            }

            if (button3.Text[0].ConvertCharToVirtualKey() == keyData)
            {
                button3.PerformClick();

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Applies the default button again now that the window is visible, then queues a reset of
        /// TopMost through ThreadManager.Push with 250 as its second argument.
        /// </summary>
        private void FormShown(object sender, EventArgs e)
        {
            SetDefaultButton();

            ThreadManager.Push(() => { TopMost = false; }, 250);
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys before the focused button
        /// does. Ctrl+C copies the message text. Escape sets DialogResult, which closes the modal
        /// form.
        /// </summary>
        private void FrmMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
              ClipboardManager.SetText(lblMessage.Text);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape picks the least committing choice of each set: Ignore for
                // Abort/Retry/Ignore, Cancel where a Cancel button exists, No for Yes/No, and
                // otherwise OK.
                switch (buttons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        DialogResult = DialogResult.Ignore;
                        break;
                    case MessageBoxButtons.OKCancel:
                    case MessageBoxButtons.YesNoCancel:
                    case MessageBoxButtons.RetryCancel:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case MessageBoxButtons.YesNo:
                        DialogResult = DialogResult.No;
                        break;
                    default:
                        DialogResult = DialogResult.OK;
                        break;
                }
            }
        }

        /// <summary>
        /// Reading Handle makes sure the window exists before a Graphics object is taken from it;
        /// the Graphics is disposed even if measuring fails.
        /// </summary>
        private Size GetMessageSize()
        {
            var handle = Handle;
            Graphics graphics = Graphics.FromHwnd(handle);
            
            SizeF output;
            Size size;
            try
            {
                // The text wraps at 500 pixels, so a long message grows taller instead of wider.
                output = graphics.MeasureString(lblMessage.Text, lblMessage.Font, 500);
                size = output.ToSize();
            }
            finally
            {
                graphics.Dispose();
            }
                
            // Adds padding: a measured size of 300x40 becomes 312x70.
            return new Size(size.Width + 12, size.Height + 30);
        }

        /// <summary>
        /// Centres the icon in the area being painted: for a 61x76 area and a 32x32 icon the icon
        /// is drawn at (14, 22).
        /// </summary>
        private void PaintIcon(object sender, PaintEventArgs e)
        {
            if (icon != null)
                e.Graphics.DrawIcon(icon, (e.ClipRectangle.Width - icon.Width) / 2, (e.ClipRectangle.Height - icon.Height) / 2);
        }

        /// <summary>
        /// A button with a DialogResult closes the modal form and returns that value when clicked.
        /// Hidden buttons keep whatever value they had before.
        /// </summary>
        private void SetButtonResults()
        {
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    button1.DialogResult = DialogResult.Abort;
                    button2.DialogResult = DialogResult.Retry;
                    button3.DialogResult = DialogResult.Ignore;
                    break;
                case MessageBoxButtons.OK:
                    button1.DialogResult = DialogResult.OK;
                    break;
                case MessageBoxButtons.OKCancel:
                    button1.DialogResult = DialogResult.OK;
                    button2.DialogResult = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.RetryCancel:
                    button1.DialogResult = DialogResult.Retry;
                    button2.DialogResult = DialogResult.Cancel;
                    break;
                case MessageBoxButtons.YesNo:
                    button1.DialogResult = DialogResult.Yes;
                    button2.DialogResult = DialogResult.No;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    button1.DialogResult = DialogResult.Yes;
                    button2.DialogResult = DialogResult.No;
                    button3.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    button1.DialogResult = DialogResult.OK;
                    break;
            }
        }
        
        /// <summary>
        /// Captions come from the localization keys; in ProcessCmdKey, the first character of each
        /// caption acts as that button's shortcut key.
        /// </summary>
        private void SetButtonsText()
        {
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    button1.Text = LocalizationManager.Source.GetTranslation("butAbort");
                    button2.Text = LocalizationManager.Source.GetTranslation("butRetry");
                    button3.Text = LocalizationManager.Source.GetTranslation("butIgnore");
                    break;
                case MessageBoxButtons.OK:
                    button1.Text = LocalizationManager.Source.GetTranslation("butOk");
                    break;
                case MessageBoxButtons.OKCancel:
                    button1.Text = LocalizationManager.Source.GetTranslation("butOk");
                    button2.Text = LocalizationManager.Source.GetTranslation("butCancel");
                    break;
                case MessageBoxButtons.RetryCancel:
                    button1.Text = LocalizationManager.Source.GetTranslation("butRetry");
                    button2.Text = LocalizationManager.Source.GetTranslation("butCancel");
                    break;
                case MessageBoxButtons.YesNo:
                    button1.Text = LocalizationManager.Source.GetTranslation("butYes");
                    button2.Text = LocalizationManager.Source.GetTranslation("butNo");
                    break;
                case MessageBoxButtons.YesNoCancel:
                    button1.Text = LocalizationManager.Source.GetTranslation("butYes");
                    button2.Text = LocalizationManager.Source.GetTranslation("butNo");
                    button3.Text = LocalizationManager.Source.GetTranslation("butCancel");
                    break;
                default:
                    button1.Text = LocalizationManager.Source.GetTranslation("butOk");
                    break;
            }
        }

        /// <summary>
        /// The first button is always shown; the other two follow the Button2Visible and
        /// Button3Visible rules.
        /// </summary>
        private void SetButtonsVisible()
        {
            button1.Visible = true;
            button2.Visible = Button2Visible;
            button3.Visible = Button3Visible;
        }

        private void SetCaption(string caption)
        {
            Text = caption;
        }

        /// <summary>
        /// AcceptButton is cleared first so no earlier choice is left over. A request for a hidden
        /// second or third button falls back to button1. A default-button value not listed leaves
        /// AcceptButton null.
        /// </summary>
        private void SetDefaultButton()
        {
            AcceptButton = null;
            switch (defaultButton)
            {
                case MessageBoxDefaultButton.Button1: 
                    AcceptButton = button1;
                    button1.Focus();
                    break;
                case MessageBoxDefaultButton.Button2:
                    if (Button2Visible)
                    {
                        AcceptButton = button2;
                        button2.Focus();
                    }
                    else
                    {
                        AcceptButton = button1;
                        button1.Focus();
                    }
                    break;
                case MessageBoxDefaultButton.Button3:
                    if (Button3Visible)
                    {
                        AcceptButton = button3;
                        button3.Focus();
                    }

                    else
                    {
                        AcceptButton = button1;
                        button1.Focus();
                    }
                    break;
            }

            // Reads the user's mouse setting from the current user's registry; if the key is
            // missing, the cursor is left where it is.
            var key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Mouse");

            if (key != null)
            {
                // The value is read as a string and compared with "1"; a missing value counts as
                // "0".
                if ((string)key.GetValue("SnapToDefaultButton", "0") == "1")
                {
                    // Get the absolute position of the buttons panel
                    var absolute = PointToScreen(pnlButtons.Location);

                    Point location;
                    if (AcceptButton == button3)
                    {
                        button3.Focus();
                        location = button3.Location;
                    }
                    else if (AcceptButton == button2)
                    {
                        button2.Focus();
                        location = button2.Location;
                    }
                    else
                    {
                        button1.Focus();
                        location = button1.Location;
                    }

                    // The offsets 45 and 13 are half of BUTTON_WIDTH (90) and BUTTON_HEIGH (26),
                    // so the cursor is placed at the middle of the chosen button.
                    Cursor.Position = new Point(absolute.X +  location.X + 45, absolute.Y + location.Y + 13);
                }
            }
        }

        /// <summary>
        /// The font is set before the text is measured in SetWindowSize.
        /// </summary>
        private void SetFont()
        {
            Font = FontManager.FontSegoe;
        }
        
        /// <summary>
        /// The panel width is reset to the picture box's width on every call, so a later call with
        /// no icon is the only path that shrinks it to EMPTY_ICON_WIDTH. Each resource image
        /// becomes a 32-pixel icon for PaintIcon.
        /// </summary>
        private void SetMessageIcon()
        {
            // Set default Icon panel width
            pnlIcon.Width = imgIcon.Size.Width;

            // Icon
            switch (messageIcon)
            {
                case MessageBoxIcon.Error:
                    icon = Properties.Resources.ErrorLarge.ImageToIcon(32, true);
                    break;
                case MessageBoxIcon.Information:
                    icon = Properties.Resources.InformationLarge.ImageToIcon(32, true);
                    break;
                case MessageBoxIcon.Question:
                    icon = Properties.Resources.HelpLarge.ImageToIcon(32, true);
                    break;
                case MessageBoxIcon.Warning:
                    icon = Properties.Resources.WarningLarge.ImageToIcon(32, true);
                    break;
                case MessageBoxIcon.None:
                    // Remove image and width for the Icon panel
                    icon = null;
                    pnlIcon.Width = EMPTY_ICON_WIDTH;
                    break;
            }

            pnlIcon.Visible = true;
        }

        /// <summary>
        /// Width is the message width plus the icon panel width, with a floor of 350. Height is the
        /// button panel height plus the message height, or at least IMAGE_HEIGHT when an icon is
        /// shown, with a floor of 150, plus 10. Example with no icon and a 312x70 message:
        /// 312+15=327 rises to 350, and 40+70=110 rises to 150, giving 350x160.
        /// </summary>
        private void SetWindowSize()
        {
            Size messageSize = GetMessageSize();
            int frameWidth = messageSize.Width + pnlIcon.Size.Width;

            // Set a minimum width
            if (frameWidth < 350)
                frameWidth = 350;

            int frameHeight = pnlButtons.Size.Height;
            if (IconVisible)
                frameHeight += Math.Max(messageSize.Height, IMAGE_HEIGHT);
            else
                frameHeight += messageSize.Height;
            
            // Set a minimum height
            if (frameHeight < 150)
                frameHeight = 150;

            // We add a few pixels to avoid the scroll bar to glitch once for no reasons
            Size = new Size(frameWidth, frameHeight + 10);
        }
        #endregion

        #region Clean up
        /// <summary>
        /// components is the designer container; it may be null, so it is disposed only when
        /// present.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion
#region Component Designer generated code
/// <summary> 
/// Required designer variable.
/// </summary>
private System.ComponentModel.Container components = null;

/// <summary> 
/// Required method for Designer support - do not modify 
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent() {
    this.imgIcon = new System.Windows.Forms.PictureBox();
    this.pnlIcon = new System.Windows.Forms.Panel();
    this.pnlMessage = new System.Windows.Forms.Panel();
    this.lblMessage = new System.Windows.Forms.Label();
    this.pnlButtons = new HorizontalPanel();
    this.pictHelp = new System.Windows.Forms.PictureBox();
    this.lblLearnMore = new System.Windows.Forms.LinkLabel();
    this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
    this.button1 = new System.Windows.Forms.Button();
    this.button2 = new System.Windows.Forms.Button();
    this.button3 = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
    this.pnlIcon.SuspendLayout();
    this.pnlMessage.SuspendLayout();
    this.pnlButtons.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).BeginInit();
    this.flowLayoutPanel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // imgIcon
    // 
    this.imgIcon.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.imgIcon.Dock = System.Windows.Forms.DockStyle.Fill;
    this.imgIcon.Location = new System.Drawing.Point(16, 0);
    this.imgIcon.Name = "imgIcon";
    this.imgIcon.Size = new System.Drawing.Size(61, 76);
    this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
    this.imgIcon.TabIndex = 0;
    this.imgIcon.TabStop = false;
    // 
    // pnlIcon
    // 
    this.pnlIcon.Controls.Add(this.imgIcon);
    this.pnlIcon.Dock = System.Windows.Forms.DockStyle.Left;
    this.pnlIcon.Location = new System.Drawing.Point(0, 0);
    this.pnlIcon.Name = "pnlIcon";
    this.pnlIcon.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
    this.pnlIcon.Size = new System.Drawing.Size(77, 76);
    this.pnlIcon.TabIndex = 1;
    // 
    // pnlMessage
    // 
    this.pnlMessage.Controls.Add(this.lblMessage);
    this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
    this.pnlMessage.Location = new System.Drawing.Point(77, 0);
    this.pnlMessage.Name = "pnlMessage";
    this.pnlMessage.Size = new System.Drawing.Size(309, 76);
    this.pnlMessage.TabIndex = 3;
    // 
    // lblMessage
    // 
    this.lblMessage.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
    this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.lblMessage.Location = new System.Drawing.Point(0, 0);
    this.lblMessage.Name = "lblMessage";
    this.lblMessage.Size = new System.Drawing.Size(309, 76);
    this.lblMessage.TabIndex = 0;
    this.lblMessage.Text = "...";
    this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    this.lblMessage.UseMnemonic = false;
    // 
    // pnlButtons
    // 
    this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
    this.pnlButtons.Controls.Add(this.pictHelp);
    this.pnlButtons.Controls.Add(this.lblLearnMore);
    this.pnlButtons.Controls.Add(this.flowLayoutPanel1);
    this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.pnlButtons.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.pnlButtons.Location = new System.Drawing.Point(0, 76);
    this.pnlButtons.Name = "pnlButtons";
    this.pnlButtons.Size = new System.Drawing.Size(386, 40);
    this.pnlButtons.TabIndex = 0;
    // 
    // pictHelp
    // 
    this.pictHelp.Image = Properties.Resources.HelpSmall;
    this.pictHelp.Location = new System.Drawing.Point(9, 12);
    this.pictHelp.Name = "pictHelp";
    this.pictHelp.Size = new System.Drawing.Size(16, 16);
    this.pictHelp.TabIndex = 2;
    this.pictHelp.TabStop = false;
    this.pictHelp.Visible = false;
    // 
    // lblLearnMore
    // 
    this.lblLearnMore.ActiveLinkColor = System.Drawing.Color.Blue;
    this.lblLearnMore.AutoSize = true;
    this.lblLearnMore.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.lblLearnMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
    this.lblLearnMore.Location = new System.Drawing.Point(31, 13);
    this.lblLearnMore.Name = "lblLearnMore";
    this.lblLearnMore.Size = new System.Drawing.Size(67, 15);
    this.lblLearnMore.TabIndex = 1;
    this.lblLearnMore.TabStop = true;
    this.lblLearnMore.Text = "Learn more";
    this.lblLearnMore.Visible = false;
    this.lblLearnMore.LinkClicked += lblLearnMore_LinkClicked;
    // 
    // flowLayoutPanel1
    // 
    this.flowLayoutPanel1.AutoSize = true;
    this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
    this.flowLayoutPanel1.Controls.Add(this.button1);
    this.flowLayoutPanel1.Controls.Add(this.button2);
    this.flowLayoutPanel1.Controls.Add(this.button3);
    this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
    this.flowLayoutPanel1.Location = new System.Drawing.Point(137, 0);
    this.flowLayoutPanel1.Name = "flowLayoutPanel1";
    this.flowLayoutPanel1.Size = new System.Drawing.Size(249, 40);
    this.flowLayoutPanel1.TabIndex = 0;
    this.flowLayoutPanel1.WrapContents = false;
    // 
    // button1
    // 
    this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.button1.Location = new System.Drawing.Point(0, 8);
    this.button1.Margin = new System.Windows.Forms.Padding(0, 8, 8, 0);
    this.button1.Name = "button1";
    this.button1.Size = new System.Drawing.Size(75, 26);
    this.button1.TabIndex = 0;
    this.button1.Text = "&button1";
    // 
    // button2
    // 
    this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.button2.Location = new System.Drawing.Point(83, 8);
    this.button2.Margin = new System.Windows.Forms.Padding(0, 8, 8, 0);
    this.button2.Name = "button2";
    this.button2.Size = new System.Drawing.Size(75, 26);
    this.button2.TabIndex = 1;
    this.button2.Text = "button2";
    // 
    // button3
    // 
    this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.button3.Location = new System.Drawing.Point(166, 8);
    this.button3.Margin = new System.Windows.Forms.Padding(0, 8, 8, 0);
    this.button3.Name = "button3";
    this.button3.Size = new System.Drawing.Size(75, 26);
    this.button3.TabIndex = 2;
    this.button3.Text = "button3";
    // 
    // FrmMessageBox
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.ClientSize = new System.Drawing.Size(386, 116);
    this.Controls.Add(this.pnlMessage);
    this.Controls.Add(this.pnlIcon);
    this.Controls.Add(this.pnlButtons);
    this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.KeyPreview = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "FrmMessageBox";
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Caption";
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMessageBox_KeyDown);
    ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
    this.pnlIcon.ResumeLayout(false);
    this.pnlMessage.ResumeLayout(false);
    this.pnlButtons.ResumeLayout(false);
    this.pnlButtons.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.pictHelp)).EndInit();
    this.flowLayoutPanel1.ResumeLayout(false);
    this.ResumeLayout(false);

}
#endregion

#region Private methods
/// <summary>
/// Opens the help URL through TrackingManager, tagged with its help campaign value.
/// </summary>
private void lblLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
{
    TrackingManager.OpenUrl(HelpUrl, TrackingManager.CampaignHelp);
}
#endregion

    }
}
