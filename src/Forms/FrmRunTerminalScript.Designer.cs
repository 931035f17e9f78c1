using System;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmRunTerminalScript
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butExecute;
        private HorizontalPanel horizontalPanel1;
        private TabControl tabControl1;
        private TabPage tpTerminalScript;
        private Panel pnlDock;
        private ButtonTextFocused butViewVariableList;
        private PanelBorder pnlTypes;
        private Panel pnlQuickScript;
        private Button butCancel;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public string[] Commands
        {
            get
            {
                var x = TerminalScriptFrame;
                if (x == null)
                {
                    return null;
                }
                return x.GetCommands();
            }
        }

        public FreBaseTerminalScriptTypeSettings TerminalScriptFrame
        {
            get
            {
                var x = Selection;
                if (x == null)
                {
                    return null;
                }
                return x.FrameUserControl as FreBaseTerminalScriptTypeSettings;
            }
        }

        public TerminalScriptType TerminalScriptType
        {
            get { return freTypeDescriptorSelectionList.Where(i => i.Selected).Select(i => i.TypeDescriptor).Cast<BaseTerminalScriptTypeDescriptor>().Select(i => i.Type).FirstOrDefault(); }
        }

        public string LogInfo
        {
            get
            {
                var x = TerminalScriptFrame;
                if (x == null)
                {
                    return null;
                }
                return x.GetLogInfo();
            }
        }

        protected BaseTerminalScriptTypeDescriptor Descriptor
        {
            get { return freTypeDescriptorSelectionList.Where(i => i.Selected).Select(i => i.TypeDescriptor).Cast<BaseTerminalScriptTypeDescriptor>().FirstOrDefault(); }
        }

        protected FreTypeDescriptorSelection Selection
        {
            get { return freTypeDescriptorSelectionList.FirstOrDefault(i => i.Selected); }
        }

        protected virtual int SubMode
        {
            get { return freTypeDescriptorSelectionList.Where(i => i.Selected).Select(i => i.SubMode).FirstOrDefault(); }
        }

        protected virtual string SubType
        {
            get { return freTypeDescriptorSelectionList.Where(i => i.Selected).Select(i => i.TypeDescriptor.SubType).FirstOrDefault(); }
        }

        protected void CleanupFreTypeDescriptorSelectionList()
        {
            freTypeDescriptorSelectionList.ForEach(i => { i.SelectedChanged -= OnSelectedChanged; });
            freTypeDescriptorSelectionList.Clear();
        }

        protected FreTypeDescriptorSelection CreateFreTypeDescriptorSelection(BaseTerminalScriptTypeDescriptor descriptor, Panel panel)
        {
            if (panel == null)
            {
                return null;
            }
            if (descriptor == null)
            {
                return null;
            }

            var freTypeDescriptorSelection = new FreTypeDescriptorSelection
            {
                Dock = DockStyle.Top,
                TypeDescriptor = descriptor,
                Image = descriptor.DefaultLargeImage,
                Text = descriptor.ToString()
            };

            freTypeDescriptorSelection.SelectedChanged += OnSelectedChanged;

            if (UIManager.IsLargeFont)
            {
                freTypeDescriptorSelection.Height = freTypeDescriptorSelection.Height * UIManager.LargeFontScale;
            }

            freTypeDescriptorSelectionList.Add(freTypeDescriptorSelection);
            panel.Controls.Add(freTypeDescriptorSelection);

            return freTypeDescriptorSelection;
        }

        protected void DeselectFreTypeDescriptorSelection(FreTypeDescriptorSelection senderConnectionSelection)
        {
            freTypeDescriptorSelectionList.Where(i => (i != senderConnectionSelection && i.Selected)).ForEach(i => { i.Selected = false; });
        }

        protected override void Dispose(bool disposing)
        {
            freTypeDescriptorSelectionList.ForEach(i =>
            {
                if (i.FrameUserControl != null)
                {
                    i.FrameUserControl.Dispose();
                }
                i.FrameUserControl = null;
            });
            freTypeDescriptorSelectionList.Clear();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public FrmRunTerminalScript()
        {
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            RegisterDescriptors();

            LoadFreTypeDescriptorSelectionInControls(TerminalScriptType.Commands);
        }

        protected virtual bool IsSelected(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor, Connection connectionToLoad)
        {
            return false;
        }

        protected FreTypeDescriptorSelection LoadFreTypeDescriptorSelectionInControls(TerminalScriptType type)
        {
            var connectionTypeSelection = freTypeDescriptorSelectionList.FirstOrDefault(i => ((TerminalScriptType)i.TypeDescriptor.TypeValue) == type);
            if (connectionTypeSelection == null)
            {
                return null;
            }
            connectionTypeSelection.Selected = true;

            var scrollableControl = connectionTypeSelection.Parent as ScrollableControl;
            if (scrollableControl != null)
            {
                scrollableControl.Visible = true;
                scrollableControl.ScrollControlIntoView(connectionTypeSelection);
            }

            return connectionTypeSelection;
        }

        protected virtual void OnSelectedChanged(object sender, System.EventArgs args)
        {
            var senderConnectionSelection = (FreTypeDescriptorSelection)sender;
            if (!senderConnectionSelection.Selected)
            {
                return;
            }

            DeselectFreTypeDescriptorSelection(senderConnectionSelection);

            if (senderConnectionSelection.FrameUserControl == null)
            {
                var frame = Descriptor.CreateEditor();
                LocalizationManager.TranslateFrame(frame);
                senderConnectionSelection.FrameUserControl = frame;
            }

            var terminalScriptFrame = senderConnectionSelection.FrameUserControl as FreBaseTerminalScriptTypeSettings;

            pnlDock.SuspendLayout();
            pnlDock.Controls.Clear();
            if (terminalScriptFrame != null)
            {
                terminalScriptFrame.Dock = DockStyle.Fill;
                pnlDock.Controls.Add(terminalScriptFrame);
            }
            pnlDock.ResumeLayout();
        }

        protected void RegisterDescriptors()
        {
            TerminalScriptManager.Descriptors.OrderByDescending(i => i).ForEach(i => CreateFreTypeDescriptorSelection(i, pnlQuickScript));
        }

        private void FrmRunScriptViaAgent_Shown(object sender, System.EventArgs e)
        {
            TopMost = false;
        }

        private void butOk_Click(object sender, System.EventArgs e)
        {
            if (ArrayUtils.IsNullOrEmpty(Commands))
            {
                CancelClose();
            }
        }

        private void InitializeComponent()
        {
            this.butExecute = new System.Windows.Forms.Button();
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butViewVariableList = new Daldevel.RemoteDesktopManager.Controls.ButtonTextFocused();
            this.butCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpTerminalScript = new System.Windows.Forms.TabPage();
            this.pnlTypes = new Daldevel.RemoteDesktopManager.Controls.PanelBorder();
            this.pnlQuickScript = new System.Windows.Forms.Panel();
            this.pnlDock = new System.Windows.Forms.Panel();
            this.horizontalPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpTerminalScript.SuspendLayout();
            this.pnlTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // butExecute
            // 
            this.butExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butExecute.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butExecute.Location = new System.Drawing.Point(540, 6);
            this.butExecute.Name = "butExecute";
            this.butExecute.Size = new System.Drawing.Size(75, 26);
            this.butExecute.TabIndex = 0;
            this.butExecute.Text = "Execute";
            this.butExecute.UseVisualStyleBackColor = true;
            this.butExecute.Click += new System.EventHandler(this.butOk_Click);
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardSessionToolLarge;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(704, 61);
            this.freWizardHeader.SubTitle = "Select a macro or a script to execute";
            this.freWizardHeader.TabIndex = 2;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Terminal Script List";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butViewVariableList);
            this.horizontalPanel1.Controls.Add(this.butExecute);
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 403);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(704, 38);
            this.horizontalPanel1.TabIndex = 1;
            // 
            // butViewVariableList
            // 
            this.butViewVariableList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butViewVariableList.AutoSize = true;
            this.butViewVariableList.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.RibbonVariableSmall;
            this.butViewVariableList.Location = new System.Drawing.Point(7, 6);
            this.butViewVariableList.Name = "butViewVariableList";
            this.butViewVariableList.Size = new System.Drawing.Size(186, 26);
            this.butViewVariableList.TabIndex = 2;
            this.butViewVariableList.Text = "View Variables List";
            this.butViewVariableList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butViewVariableList.Click += new System.EventHandler(this.butViewVariableList_Click);
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(621, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 1;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tpTerminalScript);
            this.tabControl1.Location = new System.Drawing.Point(3, 65);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(700, 336);
            this.tabControl1.TabIndex = 1;
            // 
            // tpTerminalScript
            // 
            this.tpTerminalScript.Controls.Add(this.pnlTypes);
            this.tpTerminalScript.Controls.Add(this.pnlDock);
            this.tpTerminalScript.Location = new System.Drawing.Point(4, 22);
            this.tpTerminalScript.Name = "tpTerminalScript";
            this.tpTerminalScript.Padding = new System.Windows.Forms.Padding(3);
            this.tpTerminalScript.Size = new System.Drawing.Size(692, 310);
            this.tpTerminalScript.TabIndex = 0;
            this.tpTerminalScript.Tag = "[Value]";
            this.tpTerminalScript.Text = "Terminal Script";
            this.tpTerminalScript.UseVisualStyleBackColor = true;
            // 
            // pnlTypes
            // 
            this.pnlTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTypes.Controls.Add(this.pnlQuickScript);
            this.pnlTypes.Location = new System.Drawing.Point(5, 6);
            this.pnlTypes.Name = "pnlTypes";
            this.pnlTypes.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTypes.Size = new System.Drawing.Size(188, 298);
            this.pnlTypes.TabIndex = 0;
            // 
            // pnlQuickScript
            // 
            this.pnlQuickScript.AutoScroll = true;
            this.pnlQuickScript.BackColor = System.Drawing.SystemColors.Control;
            this.pnlQuickScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuickScript.ForeColor = System.Drawing.Color.Navy;
            this.pnlQuickScript.Location = new System.Drawing.Point(2, 2);
            this.pnlQuickScript.Name = "pnlQuickScript";
            this.pnlQuickScript.Padding = new System.Windows.Forms.Padding(2);
            this.pnlQuickScript.Size = new System.Drawing.Size(184, 294);
            this.pnlQuickScript.TabIndex = 0;
            // 
            // pnlDock
            // 
            this.pnlDock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDock.Location = new System.Drawing.Point(197, 0);
            this.pnlDock.Name = "pnlDock";
            this.pnlDock.Size = new System.Drawing.Size(488, 304);
            this.pnlDock.TabIndex = 0;
            // 
            // FrmRunTerminalScript
            // 
            this.AcceptButton = this.butExecute;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(704, 441);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmRunTerminalScript";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmRunScriptViaAgent_Shown);
            this.horizontalPanel1.ResumeLayout(false);
            this.horizontalPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tpTerminalScript.ResumeLayout(false);
            this.pnlTypes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
