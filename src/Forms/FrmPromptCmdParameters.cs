/*
 * Shows a dialog that asks for up to five parameter values of a CmdConnection before the command
 * runs. The constructor first copies each parameter's label and default value into the matching
 * row. It then hides, masks or reveals each row by its data type, stacks the remaining rows from
 * the top and shrinks the form to fit. After the dialog closes, callers read the ParameterNValue
 * properties, which give an empty string for rows that were hidden or disabled.
 */
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;


namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPromptCmdParameters : FrmBorder
    {
        /// <summary>
        /// Source of every label, default value and data type on the form; it is read only while
        /// the constructor runs.
        /// </summary>
        private readonly CmdConnection cmdConnection;

        /// <summary>
        /// A null command returns before anything loads, so cmdConnection stays null and the
        /// designer state remains: all five rows visible, with the placeholder labels "Parameter
        /// #1" to "Parameter #5".
        /// </summary>
        public FrmPromptCmdParameters(CmdConnection cmd)
        {
            if (cmd == null)
                return;

            this.cmdConnection = cmd;

            this.LoadInControl();
            this.SetControlState();
        }

        /// <summary>
        /// Gives the text box's Password only when WinFormsUtils.GetIsVisibleInternal reports it
        /// visible and it is enabled, otherwise an empty string. An Unused parameter therefore
        /// never leaks the default value LoadInControl put in its box. Parameters 2 to 5 follow the
        /// same rule with their own controls.
        /// </summary>
        public string Parameter1Value
        {
            get { return WinFormsUtils.GetIsVisibleInternal(this.txtParameter1Value) && this.txtParameter1Value.Enabled ? this.txtParameter1Value.Password : string.Empty; }
        }

        public string Parameter2Value
        {
            get { return WinFormsUtils.GetIsVisibleInternal(this.txtParameter2Value) && this.txtParameter2Value.Enabled ? this.txtParameter2Value.Password : string.Empty; }
        }

        public string Parameter3Value
        {
            get { return WinFormsUtils.GetIsVisibleInternal(this.txtParameter3Value) && this.txtParameter3Value.Enabled ? this.txtParameter3Value.Password : string.Empty; }
        }

        public string Parameter4Value
        {
            get { return WinFormsUtils.GetIsVisibleInternal(this.txtParameter4Value) && this.txtParameter4Value.Enabled ? this.txtParameter4Value.Password : string.Empty; }
        }

        public string Parameter5Value
        {
            get { return WinFormsUtils.GetIsVisibleInternal(this.txtParameter5Value) && this.txtParameter5Value.Enabled ? this.txtParameter5Value.Password : string.Empty; }
        }

        /// <summary>
        /// Builds the designer controls through the base form's hook; LoadInControl and
        /// SetControlState need these controls to exist.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Defaults are written into every box, including those of Unused parameters;
        /// SetControlState hides those rows later, and the properties filter them out.
        /// </summary>
        private void LoadInControl()
        {
            this.lblParameterName1.Text = this.cmdConnection.Parameter1Label;
            this.lblParameterName2.Text = this.cmdConnection.Parameter2Label;
            this.lblParameterName3.Text = this.cmdConnection.Parameter3Label;
            this.lblParameterName4.Text = this.cmdConnection.Parameter4Label;
            this.lblParameterName5.Text = this.cmdConnection.Parameter5Label;

            this.txtParameter1Value.Password = this.cmdConnection.Parameter1DefaultValue;
            this.txtParameter2Value.Password = this.cmdConnection.Parameter2DefaultValue;
            this.txtParameter3Value.Password = this.cmdConnection.Parameter3DefaultValue;
            this.txtParameter4Value.Password = this.cmdConnection.Parameter4DefaultValue;
            this.txtParameter5Value.Password = this.cmdConnection.Parameter5DefaultValue;
        }

        private void SetControlState()
        {
            // Each of the five switches follows one pattern: Unused hides the label, box and
            // reveal button; Text forces the value visible and drops the button; Secured masks the
            // value and shows the button only when SecurityManager.AllowRevealPassword allows it.
            // A data type matched by no case keeps the designer state: masked, with the button
            // shown.
            switch (this.cmdConnection.Parameter1DataType)
            {
                case CmdParamDataType.Unused:
                    this.lblParameterName1.Visible = false;
                    this.txtParameter1Value.Visible = false;
                    this.frePasswordTextBox1.Visible = false;
                    break;
                case CmdParamDataType.Text:
                    this.txtParameter1Value.ForceReveal(true);
                    this.frePasswordTextBox1.Visible = false;
                    break;
                case CmdParamDataType.Secured:
                    this.txtParameter1Value.ForceReveal(false);
                    this.frePasswordTextBox1.Visible = SecurityManager.AllowRevealPassword;
                    break;
            }

            switch (this.cmdConnection.Parameter2DataType)
            {
                case CmdParamDataType.Unused:
                    this.lblParameterName2.Visible = false;
                    this.txtParameter2Value.Visible = false;
                    this.frePasswordTextBox2.Visible = false;
                    break;
                case CmdParamDataType.Text:
                    this.txtParameter2Value.ForceReveal(true);
                    this.frePasswordTextBox2.Visible = false;
                    break;
                case CmdParamDataType.Secured:
                    this.txtParameter2Value.ForceReveal(false);
                    this.frePasswordTextBox2.Visible = SecurityManager.AllowRevealPassword;
                    break;
            }

            switch (this.cmdConnection.Parameter3DataType)
            {
                case CmdParamDataType.Unused:
                    this.lblParameterName3.Visible = false;
                    this.txtParameter3Value.Visible = false;
                    this.frePasswordTextBox3.Visible = false;
                    break;
                case CmdParamDataType.Text:
                    this.txtParameter3Value.ForceReveal(true);
                    this.frePasswordTextBox3.Visible = false;
                    break;
                case CmdParamDataType.Secured:
                    this.txtParameter3Value.ForceReveal(false);
                    this.frePasswordTextBox3.Visible = SecurityManager.AllowRevealPassword;
                    break;
            }

            switch (this.cmdConnection.Parameter4DataType)
            {
                case CmdParamDataType.Unused:
                    this.lblParameterName4.Visible = false;
                    this.txtParameter4Value.Visible = false;
                    this.frePasswordTextBox4.Visible = false;
                    break;
                case CmdParamDataType.Text:
                    this.txtParameter4Value.ForceReveal(true);
                    this.frePasswordTextBox4.Visible = false;
                    break;
                case CmdParamDataType.Secured:
                    this.txtParameter4Value.ForceReveal(false);
                    this.frePasswordTextBox4.Visible = SecurityManager.AllowRevealPassword;
                    break;
            }

            switch (this.cmdConnection.Parameter5DataType)
            {
                case CmdParamDataType.Unused:
                    this.lblParameterName5.Visible = false;
                    this.txtParameter5Value.Visible = false;
                    this.frePasswordTextBox5.Visible = false;
                    break;
                case CmdParamDataType.Text:
                    this.txtParameter5Value.ForceReveal(true);
                    this.frePasswordTextBox5.Visible = false;
                    break;
                case CmdParamDataType.Secured:
                    this.txtParameter5Value.ForceReveal(false);
                    this.frePasswordTextBox5.Visible = SecurityManager.AllowRevealPassword;
                    break;
            }

            // Start positions for the first visible row; the label and button sit 3 and 2 pixels
            // off the text box so they line up with it. Each visible row moves all three down 32
            // pixels. indiceDecreaseHeigh begins at 5 and drops by one per visible row, so at the
            // end it holds the number of Unused rows.
            int yLabel = 34;
            int yTextBox = 31;
            int yButton = 29;
            int indiceDecreaseHeigh = 5;

            // Hidden rows are never moved; they keep their designer positions, and only visible
            // rows are packed together with no gaps.
            if (this.cmdConnection.Parameter1DataType != CmdParamDataType.Unused)
            {
                this.lblParameterName1.Location = new Point(14, yLabel);
                this.txtParameter1Value.Location = new Point(122, yTextBox);
                this.frePasswordTextBox1.Location = new Point(344, yButton);

                yLabel += 32;
                yTextBox += 32;
                yButton += 32;

                indiceDecreaseHeigh--;
            }

            if (this.cmdConnection.Parameter2DataType != CmdParamDataType.Unused)
            {
                this.lblParameterName2.Location = new Point(14, yLabel);
                this.txtParameter2Value.Location = new Point(122, yTextBox);
                this.frePasswordTextBox2.Location = new Point(344, yButton);

                yLabel += 32;
                yTextBox += 32;
                yButton += 32;

                indiceDecreaseHeigh--;
            }

            if (this.cmdConnection.Parameter3DataType != CmdParamDataType.Unused)
            {
                this.lblParameterName3.Location = new Point(14, yLabel);
                this.txtParameter3Value.Location = new Point(122, yTextBox);
                this.frePasswordTextBox3.Location = new Point(344, yButton);

                yLabel += 32;
                yTextBox += 32;
                yButton += 32;

                indiceDecreaseHeigh--;
            }

            if (this.cmdConnection.Parameter4DataType != CmdParamDataType.Unused)
            {
                this.lblParameterName4.Location = new Point(14, yLabel);
                this.txtParameter4Value.Location = new Point(122, yTextBox);
                this.frePasswordTextBox4.Location = new Point(344, yButton);

                yLabel += 32;
                yTextBox += 32;
                yButton += 32;

                indiceDecreaseHeigh--;
            }

            // The last row does not advance the y values, since no row follows it.
            if (this.cmdConnection.Parameter5DataType != CmdParamDataType.Unused)
            {
                this.lblParameterName5.Location = new Point(14, yLabel);
                this.txtParameter5Value.Location = new Point(122, yTextBox);
                this.frePasswordTextBox5.Location = new Point(344, yButton);

                indiceDecreaseHeigh--;
            }

            // Height loses 32 pixels per Unused row, with the width fixed at 434. Example: three
            // visible rows leave 2 unused, so 337 - 64 = 273. All five visible gives 337, and none
            // visible gives 337 - 160 = 177.
            this.Size = new Size(434, 337 - (32 * indiceDecreaseHeigh));
        }

        /// <summary>
        /// Disposes the components container only when disposing managed resources and the
        /// container exists; the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. Each frePasswordTextBoxN is bound to txtParameterNValue through its
        /// TextBox property, and every value box starts masked. butOk and butCancel carry
        /// DialogResult OK and Cancel and serve as AcceptButton and CancelButton, so Enter and
        /// Escape close the dialog with that result. The row positions set here differ from those
        /// in SetControlState, for example label 1 at y 20 here versus 34 there, and
        /// SetControlState replaces them for visible rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBox = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblParameterName5 = new System.Windows.Forms.Label();
            this.lblParameterName4 = new System.Windows.Forms.Label();
            this.lblParameterName3 = new System.Windows.Forms.Label();
            this.lblParameterName2 = new System.Windows.Forms.Label();
            this.frePasswordTextBox5 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter5Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox4 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter4Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox3 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter3Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox2 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter2Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox1 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter1Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblParameterName1 = new System.Windows.Forms.Label();
            this.freWizardHeader1 = new RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBox.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(343, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(263, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.lblParameterName5);
            this.groupBox.Controls.Add(this.lblParameterName4);
            this.groupBox.Controls.Add(this.lblParameterName3);
            this.groupBox.Controls.Add(this.lblParameterName2);
            this.groupBox.Controls.Add(this.frePasswordTextBox5);
            this.groupBox.Controls.Add(this.frePasswordTextBox4);
            this.groupBox.Controls.Add(this.frePasswordTextBox3);
            this.groupBox.Controls.Add(this.frePasswordTextBox2);
            this.groupBox.Controls.Add(this.frePasswordTextBox1);
            this.groupBox.Controls.Add(this.txtParameter3Value);
            this.groupBox.Controls.Add(this.txtParameter2Value);
            this.groupBox.Controls.Add(this.txtParameter1Value);
            this.groupBox.Controls.Add(this.txtParameter5Value);
            this.groupBox.Controls.Add(this.txtParameter4Value);
            this.groupBox.Controls.Add(this.lblParameterName1);
            this.groupBox.Location = new System.Drawing.Point(5, 66);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(418, 193);
            this.groupBox.TabIndex = 0;
            // 
            // lblParameterName5
            // 
            this.lblParameterName5.AutoSize = true;
            this.lblParameterName5.Location = new System.Drawing.Point(14, 143);
            this.lblParameterName5.Name = "lblParameterName5";
            this.lblParameterName5.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName5.TabIndex = 67;
            this.lblParameterName5.Tag = "[Value]";
            this.lblParameterName5.Text = "Parameter #5";
            // 
            // lblParameterName4
            // 
            this.lblParameterName4.AutoSize = true;
            this.lblParameterName4.Location = new System.Drawing.Point(14, 111);
            this.lblParameterName4.Name = "lblParameterName4";
            this.lblParameterName4.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName4.TabIndex = 66;
            this.lblParameterName4.Tag = "[Value]";
            this.lblParameterName4.Text = "Parameter #4";
            // 
            // lblParameterName3
            // 
            this.lblParameterName3.AutoSize = true;
            this.lblParameterName3.Location = new System.Drawing.Point(14, 80);
            this.lblParameterName3.Name = "lblParameterName3";
            this.lblParameterName3.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName3.TabIndex = 65;
            this.lblParameterName3.Tag = "[Value]";
            this.lblParameterName3.Text = "Parameter #3";
            // 
            // lblParameterName2
            // 
            this.lblParameterName2.AutoSize = true;
            this.lblParameterName2.Location = new System.Drawing.Point(14, 50);
            this.lblParameterName2.Name = "lblParameterName2";
            this.lblParameterName2.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName2.TabIndex = 64;
            this.lblParameterName2.Tag = "[Value]";
            this.lblParameterName2.Text = "Parameter #2";
            // 
            // frePasswordTextBox5
            // 
            this.frePasswordTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox5.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox5.CanGeneratePassword = true;
            this.frePasswordTextBox5.CanRevealPassword = true;
            this.frePasswordTextBox5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox5.ForceRevealEnabled = false;
            this.frePasswordTextBox5.Location = new System.Drawing.Point(344, 137);
            this.frePasswordTextBox5.Name = "frePasswordTextBox5";
            this.frePasswordTextBox5.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox5.TabIndex = 63;
            this.frePasswordTextBox5.TabStop = false;
            this.frePasswordTextBox5.TextBox = this.txtParameter5Value;
            this.frePasswordTextBox5.TouchConnection = null;
            // 
            // txtParameter5Value
            // 
            this.txtParameter5Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter5Value.Location = new System.Drawing.Point(122, 139);
            this.txtParameter5Value.Name = "txtParameter5Value";
            this.txtParameter5Value.Size = new System.Drawing.Size(220, 21);
            this.txtParameter5Value.TabIndex = 55;
            this.txtParameter5Value.UseSystemPasswordChar = true;
            // 
            // frePasswordTextBox4
            // 
            this.frePasswordTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox4.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox4.CanGeneratePassword = true;
            this.frePasswordTextBox4.CanRevealPassword = true;
            this.frePasswordTextBox4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox4.ForceRevealEnabled = false;
            this.frePasswordTextBox4.Location = new System.Drawing.Point(344, 105);
            this.frePasswordTextBox4.Name = "frePasswordTextBox4";
            this.frePasswordTextBox4.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox4.TabIndex = 62;
            this.frePasswordTextBox4.TabStop = false;
            this.frePasswordTextBox4.TextBox = this.txtParameter4Value;
            this.frePasswordTextBox4.TouchConnection = null;
            // 
            // txtParameter4Value
            // 
            this.txtParameter4Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter4Value.Location = new System.Drawing.Point(122, 107);
            this.txtParameter4Value.Name = "txtParameter4Value";
            this.txtParameter4Value.Size = new System.Drawing.Size(220, 21);
            this.txtParameter4Value.TabIndex = 54;
            this.txtParameter4Value.UseSystemPasswordChar = true;
            // 
            // frePasswordTextBox3
            // 
            this.frePasswordTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox3.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox3.CanGeneratePassword = true;
            this.frePasswordTextBox3.CanRevealPassword = true;
            this.frePasswordTextBox3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox3.ForceRevealEnabled = false;
            this.frePasswordTextBox3.Location = new System.Drawing.Point(344, 74);
            this.frePasswordTextBox3.Name = "frePasswordTextBox3";
            this.frePasswordTextBox3.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox3.TabIndex = 61;
            this.frePasswordTextBox3.TabStop = false;
            this.frePasswordTextBox3.TextBox = this.txtParameter3Value;
            this.frePasswordTextBox3.TouchConnection = null;
            // 
            // txtParameter3Value
            // 
            this.txtParameter3Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter3Value.Location = new System.Drawing.Point(122, 76);
            this.txtParameter3Value.Name = "txtParameter3Value";
            this.txtParameter3Value.Size = new System.Drawing.Size(220, 21);
            this.txtParameter3Value.TabIndex = 58;
            this.txtParameter3Value.UseSystemPasswordChar = true;
            // 
            // frePasswordTextBox2
            // 
            this.frePasswordTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox2.CanGeneratePassword = true;
            this.frePasswordTextBox2.CanRevealPassword = true;
            this.frePasswordTextBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox2.ForceRevealEnabled = false;
            this.frePasswordTextBox2.Location = new System.Drawing.Point(344, 44);
            this.frePasswordTextBox2.Name = "frePasswordTextBox2";
            this.frePasswordTextBox2.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox2.TabIndex = 60;
            this.frePasswordTextBox2.TabStop = false;
            this.frePasswordTextBox2.TextBox = this.txtParameter2Value;
            this.frePasswordTextBox2.TouchConnection = null;
            // 
            // txtParameter2Value
            // 
            this.txtParameter2Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter2Value.Location = new System.Drawing.Point(122, 46);
            this.txtParameter2Value.Name = "txtParameter2Value";
            this.txtParameter2Value.Size = new System.Drawing.Size(220, 21);
            this.txtParameter2Value.TabIndex = 57;
            this.txtParameter2Value.UseSystemPasswordChar = true;
            // 
            // frePasswordTextBox1
            // 
            this.frePasswordTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox1.CanGeneratePassword = true;
            this.frePasswordTextBox1.CanRevealPassword = true;
            this.frePasswordTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox1.ForceRevealEnabled = false;
            this.frePasswordTextBox1.Location = new System.Drawing.Point(344, 14);
            this.frePasswordTextBox1.Name = "frePasswordTextBox1";
            this.frePasswordTextBox1.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox1.TabIndex = 59;
            this.frePasswordTextBox1.TabStop = false;
            this.frePasswordTextBox1.TextBox = this.txtParameter1Value;
            this.frePasswordTextBox1.TouchConnection = null;
            // 
            // txtParameter1Value
            // 
            this.txtParameter1Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter1Value.Location = new System.Drawing.Point(122, 16);
            this.txtParameter1Value.Name = "txtParameter1Value";
            this.txtParameter1Value.Size = new System.Drawing.Size(220, 21);
            this.txtParameter1Value.TabIndex = 56;
            this.txtParameter1Value.UseSystemPasswordChar = true;
            // 
            // lblParameterName1
            // 
            this.lblParameterName1.AutoSize = true;
            this.lblParameterName1.Location = new System.Drawing.Point(14, 20);
            this.lblParameterName1.Name = "lblParameterName1";
            this.lblParameterName1.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName1.TabIndex = 0;
            this.lblParameterName1.Tag = "[Value]";
            this.lblParameterName1.Text = "Parameter #1";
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
            this.freWizardHeader1.Size = new System.Drawing.Size(428, 61);
            this.freWizardHeader1.SubTitle = "Please enter required information.";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Custom Command Parameters";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 265);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(428, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmPromptCmdParameters
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(428, 303);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPromptCmdParameters";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private Daldevel.RemoteDesktopManager.Controls.OfficePanel groupBox;
        private System.Windows.Forms.Label lblParameterName1;
        private Controls.HorizontalPanel horizontalPanel1;
        /// <summary>
        /// Value boxes; their Password text is what the ParameterNValue properties return.
        /// </summary>
        private AddOn.Controls.PasswordTextBox txtParameter5Value;
        private AddOn.Controls.PasswordTextBox txtParameter4Value;
        private AddOn.Controls.PasswordTextBox txtParameter3Value;
        private AddOn.Controls.PasswordTextBox txtParameter2Value;
        private AddOn.Controls.PasswordTextBox txtParameter1Value;
        private System.Windows.Forms.Label lblParameterName5;
        private System.Windows.Forms.Label lblParameterName4;
        private System.Windows.Forms.Label lblParameterName3;
        private System.Windows.Forms.Label lblParameterName2;
        /// <summary>
        /// Reveal and generate buttons, each working on the value box with the same number.
        /// </summary>
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox1;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox2;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox3;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox4;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox5;
        /// <summary>
        /// Header band docked at the top, showing the dialog's title and subtitle.
        /// </summary>
        private RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;
    }
}
