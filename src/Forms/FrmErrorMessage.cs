/*
 * Shows a modal error dialog for an exception or for a plain message, with a collapsible details
 * area and a button that sends an error report. The static ShowErrorMessage overloads build the
 * form, fill its message label, details text and optional XML tab, then show it owned by
 * UIManager.OwnerForm. The Exception constructor builds the designer controls and then adds a
 * web-browser tab in code. That tab is kept only when the exception message holds an embedded html
 * fragment. The Details button switches the form between its minimum height and a taller view that
 * reveals the tabs.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmErrorMessage : FrmBase
    {
        private static string defaultText = "Unexpected error, contact your administrator";
        private static string defaultTitle = "Unexpected error";
        private Button butDontSend;
        private Label lblMessageValue;
        private PictureBox pbIcon;
        private TabControl tabControl;
        private TabPage tpMessage;
        private TextBox txtContent;
        private Label lblVersionValue;
        private Button butSendErrorReport;
        private TabPage tpXml;
        private TextBox txtXml;
        private Panel pnlButtons;
        private Label lblMemoryUsageValue;
        private Label lblRunningSinceValue;
        private TableLayoutPanel tlpInfo;
        private Panel pnlTop;    
        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel horizontalPanel1;
        private Button butDetails;
        /// <summary>
        /// Null when the dialog is built from the message-only overload.
        /// </summary>
        private readonly Exception exception;
        /// <summary>
        /// Stays empty unless the exception message contains both an opening and a closing html
        /// tag.
        /// </summary>
        private readonly String html;
        private Panel panel1;
        private readonly Icon icon;
        private Label lblExceptionType;
        private TabPage tabPageWebMessage;
        private WebBrowser webBrowser;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        /// <summary>
        /// Creates no child controls, so every control field stays null; the static helpers use the
        /// Exception constructor instead.
        /// </summary>
        public FrmErrorMessage()
        {            
        }

        public FrmErrorMessage(Exception exception)
        {
            this.exception = exception;

            this.Initialize();
            this.InitializeComponent();

            // Must follow InitializeComponent because it adds a tab to tabControl, which does not
            // exist before then.
            this.InitWebBrowser();            

            this.pbIcon.Paint += this.PaintIcon;
            this.Icon = WinFormsUtils.ApplicationIcon;

            this.icon = SystemIcons.Error;
            // The development-computer check overrides the DisableStackTrace option, so the
            // Details button is always visible there.
            this.butDetails.Visible = !OptionManager.Options.DisableStackTrace || SystemManager.IsDevelopmentComputer;

            this.html = String.Empty;

            if (this.exception != null)
            {
                int openHtml = this.exception.Message.IndexOf("<html>");
                int closeHtml = this.exception.Message.IndexOf("</html>");

                if (openHtml > -1 && closeHtml > -1)
                {
                    // The extra 7 is the length of the closing tag. For a message "Err
                    // <html>x</html>", openHtml is 4 and closeHtml is 11, so 14 characters are
                    // taken: the whole fragment, tags included.
                    this.html = this.exception.Message.Substring(openHtml, closeHtml - openHtml + 7);
                }
            }

            // webBrowser stays null if InitWebBrowser failed on its first line, and then the tab
            // handling is skipped.
            if (this.webBrowser != null)
            {
                if (String.IsNullOrEmpty(this.html))
                {
                    tabControl.TabPages.Remove(tabPageWebMessage);
                }
                else
                {
                    webBrowser.DocumentText = this.html;
                    tabControl.SelectedIndex = 1;
                }
            }

            this.Translate();

            this.lblVersionValue.Text = UIManager.VersionLabel;
            this.lblMemoryUsageValue.Text = ApplicationManager.MemoryUsageText;
            this.lblRunningSinceValue.Text = ApplicationManager.RunningSinceText;
        }

        public static System.Windows.Forms.DialogResult ShowErrorMessage(Exception exception, String title)
        {
            // A null message makes the label show the exception's own message.
            return ShowErrorMessage(exception, null, title);
        }

        /// <summary>
        /// Passes a null exception, so no html tab is kept and the exception-type label keeps its
        /// designer text. An empty message leaves the designer's default label text.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowErrorMessage(String message, String details, String title, String xml)
        {
            using (FrmErrorMessage form = new FrmErrorMessage(null))
            {
                if (!String.IsNullOrEmpty(message))
                {
                    form.lblMessageValue.Text = message;
                }

                form.Text = title;

                form.txtContent.Text = details;

                if (!String.IsNullOrEmpty(xml))
                {
                    form.txtXml.Text = xml;
                }
                else
                {
                    form.tabControl.TabPages.Remove(form.tpXml);
                }
                
                return form.ShowDialog(UIManager.OwnerForm);
            }
        }

        public static System.Windows.Forms.DialogResult ShowErrorMessage(Exception exception,String message,  String title)
        {
            using (FrmErrorMessage form = new FrmErrorMessage(exception))
            {
                if (exception != null)
                {
                    form.lblExceptionType.Text = exception.GetType().Name;

                    if (String.IsNullOrEmpty(message))
                    {
                        form.lblMessageValue.Text = exception.Message;
                    }
                    else
                    {
                        // For example, message "Cannot open" with InvalidOperationException "Bad
                        // state" gives "Cannot open", a blank line, then
                        // "InvalidOperationException - Bad state".
                        form.lblMessageValue.Text = String.Format("{0}\r\n\r\n{1} - {2}", message, exception.GetType().Name, exception.Message);
                    }
                }
                else
                {
                    form.lblMessageValue.Text = message;
                    form.lblExceptionType.Text = String.Empty;
                }

                form.txtContent.Text = BuildErrorDetails(exception);

                // Only this exception type carries XML to show. Any other type has its XML tab
                // removed.
                XmlDeserializationException ex = exception as XmlDeserializationException;
                if (ex != null)
                {
                    form.txtXml.Text = ex.Xml;
                }
                else
                {
                    form.tabControl.TabPages.Remove(form.tpXml);
                }

                try
                {
                    // If showing with the shared owner throws, the dialog is shown again without
                    // an owner.
                    return form.ShowDialog(UIManager.OwnerForm);
                }
                catch
                {
                    return form.ShowDialog();
                }                
            }
        }

        /// <summary>
        /// Recurses through the InnerException chain, outermost first, with a dashed separator
        /// between levels. A null exception gives an empty string, so the details box is blank.
        /// </summary>
        private static string BuildErrorDetails(Exception exception)
        {
            if (exception == null)
            {
                return String.Empty;
            }

            string content = String.Format("{0} - {1}\r\n\r\n{2}", exception.GetType().Name, exception.Message, exception.StackTrace);           

            if (exception.InnerException != null)
            {
                content += "\r\n\r\n------------------------------------------\r\n\r\n";
                content += BuildErrorDetails(exception.InnerException);
            }

            return content;
        }

        /// <summary>
        /// Static, so a change applies to every instance of the dialog.
        /// </summary>
        public static string DefaultText
        {
            get { return defaultText; }
            set { defaultText = value; }
        }

        public static string DefaultTitle
        {
            get { return defaultTitle; }
            set { defaultTitle = value; }
        }

        private void FrmErrorMessage_Load(object sender, EventArgs e)
        {
            // Collapses to the minimum height so the form opens with the details tabs out of view.
            this.Height = this.MinimumSize.Height;
        }

        private void FrmErrorMessage_Shown(object sender, EventArgs e)
        {
            // The designer sets TopMost so the dialog opens in front. Clearing it once shown stops
            // the dialog from staying above other windows.
            this.TopMost = false;
        }

        private void InitWebBrowser()
        {
            // Any failure is swallowed. The fields may then be left partly set, for example
            // webBrowser created but its tab never added.
            try
            {
                webBrowser = new WebBrowser();

                tabPageWebMessage = new TabPage();
                // 
                // webBrowser1
                // 
                webBrowser.Dock = DockStyle.Fill;
                webBrowser.Location = new Point(3, 3);
                webBrowser.MinimumSize = new Size(20, 20);
                webBrowser.Name = "webBrowser1";
                webBrowser.Size = new Size(510, 201);
                webBrowser.TabIndex = 8;
                // 
                // tpWebMessage
                // 
                tabPageWebMessage.Controls.Add(webBrowser);
                tabPageWebMessage.Location = new Point(4, 22);
                tabPageWebMessage.Name = "tpWebMessage";
                tabPageWebMessage.Padding = new Padding(3);
                tabPageWebMessage.Size = new Size(516, 207);
                tabPageWebMessage.TabIndex = 1;
                tabPageWebMessage.Text = UIResources.FrmErrorDialogWebPageTitle;
                tabPageWebMessage.UseVisualStyleBackColor = true;
                tabControl.Controls.Add(tabPageWebMessage);
            }
            catch { }
        }

        private void Initialize()
        {
            this.Font = SystemFonts.MessageBoxFont;
        }

        private void PaintIcon(Object sender, PaintEventArgs e)
        {
            if (this.icon != null)
            {
                // Centres the icon in the clip area. For example, a 40 by 44 clip with a 32 by 32
                // icon draws it at (4, 6).
                e.Graphics.DrawIcon(this.icon, (e.ClipRectangle.Width - this.icon.Width)/2, (e.ClipRectangle.Height - this.icon.Height) / 2);
            }            
        }

        private void butDetails_Click(object sender, EventArgs e)
        {
            // Any height above the minimum counts as expanded. Collapsing also leaves a maximized
            // state, because the height change alone would not apply there.
            if (this.Height > this.MinimumSize.Height)
            {
                this.Height = this.MinimumSize.Height;
                this.WindowState = FormWindowState.Normal;
                this.tabControl.Visible = false;
            }
            else
            {
                // Expanding sets a fixed 500 pixels, and the docked tab control fills the space
                // gained.
                this.Height = 500;                
                this.tabControl.Visible = true;
            }
        }

        private void butSendToUs_Click(object sender, EventArgs e)
        {
            // The report is built from the text currently in the details and XML boxes. A
            // confirmation appears only when sending reports success.
            string logMessage = LogManager.GetSupportMessageContent(this.txtContent.Text, this.txtXml.Text);
            if (RDMOManager.SendErrorMessage(logMessage))
            {
                UIManager.ShowMessage(MsgResources.YourErrorMessageWasSentToUsThankYou);
            }
        }

        /// <summary>
        /// Both the send and the don't-send buttons close the dialog with DialogResult.OK. The tab
        /// control starts hidden until Details is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessageValue = new System.Windows.Forms.Label();
            this.butDontSend = new System.Windows.Forms.Button();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpMessage = new System.Windows.Forms.TabPage();
            this.tpXml = new System.Windows.Forms.TabPage();
            this.txtXml = new System.Windows.Forms.TextBox();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.butSendErrorReport = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butDetails = new System.Windows.Forms.Button();
            this.lblMemoryUsageValue = new System.Windows.Forms.Label();
            this.lblRunningSinceValue = new System.Windows.Forms.Label();
            this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblExceptionType = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpMessage.SuspendLayout();
            this.tpXml.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessageValue
            // 
            this.lblMessageValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessageValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessageValue.Location = new System.Drawing.Point(58, 5);
            this.lblMessageValue.Name = "lblMessageValue";
            this.lblMessageValue.Size = new System.Drawing.Size(383, 68);
            this.lblMessageValue.TabIndex = 0;
            this.lblMessageValue.Tag = "[Value]";
            this.lblMessageValue.Text = "An unexpected error has occured. Please contact us!";
            this.lblMessageValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // butDontSend
            // 
            this.butDontSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butDontSend.BackColor = System.Drawing.SystemColors.Control;
            this.butDontSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butDontSend.Location = new System.Drawing.Point(393, 7);
            this.butDontSend.Name = "butDontSend";
            this.butDontSend.Size = new System.Drawing.Size(85, 26);
            this.butDontSend.TabIndex = 1;
            this.butDontSend.Text = "Don\'t Send";
            this.butDontSend.UseVisualStyleBackColor = true;
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(12, 7);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(40, 44);
            this.pbIcon.TabIndex = 3;
            this.pbIcon.TabStop = false;
            this.pbIcon.Visible = false;
            // 
            // txtContent
            // 
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Location = new System.Drawing.Point(3, 6);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtContent.Size = new System.Drawing.Size(462, 0);
            this.txtContent.TabIndex = 0;
            this.txtContent.WordWrap = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpMessage);
            this.tabControl.Controls.Add(this.tpXml);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 41);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(476, 0);
            this.tabControl.TabIndex = 2;
            this.tabControl.Visible = false;
            // 
            // tpMessage
            // 
            this.tpMessage.Controls.Add(this.txtContent);
            this.tpMessage.Location = new System.Drawing.Point(4, 22);
            this.tpMessage.Name = "tpMessage";
            this.tpMessage.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.tpMessage.Size = new System.Drawing.Size(468, 0);
            this.tpMessage.TabIndex = 0;
            this.tpMessage.Text = "Message";
            this.tpMessage.UseVisualStyleBackColor = true;
            // 
            // tpXml
            // 
            this.tpXml.Controls.Add(this.txtXml);
            this.tpXml.Location = new System.Drawing.Point(4, 22);
            this.tpXml.Name = "tpXml";
            this.tpXml.Padding = new System.Windows.Forms.Padding(3);
            this.tpXml.Size = new System.Drawing.Size(468, 0);
            this.tpXml.TabIndex = 1;
            this.tpXml.Text = "Xml";
            this.tpXml.UseVisualStyleBackColor = true;
            // 
            // txtXml
            // 
            this.txtXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtXml.Location = new System.Drawing.Point(3, 3);
            this.txtXml.Multiline = true;
            this.txtXml.Name = "txtXml";
            this.txtXml.ReadOnly = true;
            this.txtXml.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtXml.Size = new System.Drawing.Size(462, 0);
            this.txtXml.TabIndex = 1;
            this.txtXml.WordWrap = false;
            // 
            // lblVersionValue
            // 
            this.lblVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersionValue.Location = new System.Drawing.Point(6, 3);
            this.lblVersionValue.Name = "lblVersionValue";
            this.lblVersionValue.Size = new System.Drawing.Size(229, 17);
            this.lblVersionValue.TabIndex = 0;
            this.lblVersionValue.Tag = "[Value]";
            this.lblVersionValue.Text = "Version 5.0";
            this.lblVersionValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // butSendErrorReport
            // 
            this.butSendErrorReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butSendErrorReport.BackColor = System.Drawing.SystemColors.Control;
            this.butSendErrorReport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butSendErrorReport.Location = new System.Drawing.Point(239, 7);
            this.butSendErrorReport.Name = "butSendErrorReport";
            this.butSendErrorReport.Size = new System.Drawing.Size(148, 26);
            this.butSendErrorReport.TabIndex = 0;
            this.butSendErrorReport.Text = "Send Error Report";
            this.butSendErrorReport.UseVisualStyleBackColor = true;
            this.butSendErrorReport.Click += new System.EventHandler(this.butSendToUs_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.horizontalPanel1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 182);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(484, 40);
            this.pnlButtons.TabIndex = 3;
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butDetails);
            this.horizontalPanel1.Controls.Add(this.butSendErrorReport);
            this.horizontalPanel1.Controls.Add(this.butDontSend);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 2);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(484, 38);
            this.horizontalPanel1.TabIndex = 0;
            // 
            // butDetails
            // 
            this.butDetails.BackColor = System.Drawing.SystemColors.Control;
            this.butDetails.Location = new System.Drawing.Point(11, 7);
            this.butDetails.Name = "butDetails";
            this.butDetails.Size = new System.Drawing.Size(87, 26);
            this.butDetails.TabIndex = 2;
            this.butDetails.Text = "Details";
            this.butDetails.UseVisualStyleBackColor = true;
            this.butDetails.Click += new System.EventHandler(this.butDetails_Click);
            // 
            // lblMemoryUsageValue
            // 
            this.lblMemoryUsageValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMemoryUsageValue.Location = new System.Drawing.Point(241, 3);
            this.lblMemoryUsageValue.Name = "lblMemoryUsageValue";
            this.lblMemoryUsageValue.Size = new System.Drawing.Size(229, 17);
            this.lblMemoryUsageValue.TabIndex = 2;
            this.lblMemoryUsageValue.Tag = "[Value]";
            this.lblMemoryUsageValue.Text = "Memory usage ???";
            this.lblMemoryUsageValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRunningSinceValue
            // 
            this.lblRunningSinceValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRunningSinceValue.Location = new System.Drawing.Point(6, 20);
            this.lblRunningSinceValue.Name = "lblRunningSinceValue";
            this.lblRunningSinceValue.Size = new System.Drawing.Size(229, 18);
            this.lblRunningSinceValue.TabIndex = 1;
            this.lblRunningSinceValue.Tag = "[Value]";
            this.lblRunningSinceValue.Text = "Running since ???";
            this.lblRunningSinceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = System.Drawing.Color.Transparent;
            this.tlpInfo.ColumnCount = 2;
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInfo.Controls.Add(this.lblMemoryUsageValue, 1, 0);
            this.tlpInfo.Controls.Add(this.lblRunningSinceValue, 0, 1);
            this.tlpInfo.Controls.Add(this.lblVersionValue, 0, 0);
            this.tlpInfo.Controls.Add(this.lblExceptionType, 1, 1);
            this.tlpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpInfo.Location = new System.Drawing.Point(4, 0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tlpInfo.RowCount = 2;
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.42857F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.57143F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfo.Size = new System.Drawing.Size(476, 41);
            this.tlpInfo.TabIndex = 0;
            // 
            // lblExceptionType
            // 
            this.lblExceptionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExceptionType.Location = new System.Drawing.Point(241, 20);
            this.lblExceptionType.Name = "lblExceptionType";
            this.lblExceptionType.Size = new System.Drawing.Size(229, 18);
            this.lblExceptionType.TabIndex = 3;
            this.lblExceptionType.Tag = "[Value]";
            this.lblExceptionType.Text = "Exception";
            this.lblExceptionType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pbIcon);
            this.pnlTop.Controls.Add(this.lblMessageValue);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 54);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(484, 85);
            this.pnlTop.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.tabControl);
            this.panel1.Controls.Add(this.tlpInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 139);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 2);
            this.panel1.Size = new System.Drawing.Size(484, 43);
            this.panel1.TabIndex = 4;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = null;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(484, 54);
            this.freWizardHeader1.SubTitle = "Please tell Daldevel about this problem";
            this.freWizardHeader1.TabIndex = 0;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Error message dialog";
            // 
            // FrmErrorMessage
            // 
            this.AcceptButton = this.butSendErrorReport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(484, 222);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.freWizardHeader1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 260);
            this.Name = "FrmErrorMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmErrorMessage_Load);
            this.Shown += new System.EventHandler(this.FrmErrorMessage_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpMessage.ResumeLayout(false);
            this.tpMessage.PerformLayout();
            this.tpXml.ResumeLayout(false);
            this.tpXml.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.horizontalPanel1.ResumeLayout(false);
            this.tlpInfo.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }            
    }
}
