/*
 * Dialog that edits one task through an embedded editor frame and saves it against its connection.
 * Initialize gives the task to both the form and the frame. OK or F5 saves only when the frame
 * accepts the entered values.
 */
namespace Daldevel.RemoteDesktopManager.Frames
{
    using Daldevel.RemoteDesktopManager.Business.DataObjects;
    using Daldevel.RemoteDesktopManager.Forms;
    using Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Daldevel.RemoteDesktopManager.Managers;

    public partial class FrmTodoEditor : FrmBorder
    {
        private Daldevel.RemoteDesktopManager.Business.DataObjects.TodoAdapter todoAdapter;
        private IContainer components;

        private Daldevel.RemoteDesktopManager.Controls.HorizontalPanel hzpTodoEdition;

        private Button butCancel;
        private Button butOk;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freTodoEditionHeader;
        private FreTodoEditor freTodoEditor;

        protected override string PlacementID
        {
            get { return FrmBorder.DefaultPlacementID; }
        }

        /// <summary>
        /// Must run before OK is pressed, because the save looks up the connection through the
        /// stored adapter's ConnectionID.
        /// </summary>
        public void Initialize(TodoAdapter todoAdapt)
        {
            this.todoAdapter = todoAdapt;
            this.freTodoEditor.Initialize(todoAdapt);
        }

        /// <summary>
        /// The editor frame is added in code, not in the designer. BringToFront makes it dock last,
        /// so Fill takes only the space left between the header and the bottom button panel.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            this.freTodoEditor = new FreTodoEditor();
            this.Controls.Add(this.freTodoEditor);
            this.freTodoEditor.BringToFront();
            this.freTodoEditor.Dock = DockStyle.Fill;
            this.freTodoEditor.Select();
        }
        
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.F5)
            {
                this.butOk.PerformClick(); 
            }
        }

        /// <summary>
        /// butOk has no DialogResult from the designer, so the dialog stays open when
        /// CanSaveFromControls rejects the input; OK is set only after the save.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            if (this.freTodoEditor.CanSaveFromControls())
            {
                this.freTodoEditor.SaveDataFromControls();
                TodoManager.SaveTodoAdapter(ConnectionManager.FindConnection(this.todoAdapter.ConnectionID), this.todoAdapter);
                this.DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.freTodoEditionHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.hzpTodoEdition = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.hzpTodoEdition.SuspendLayout();
            this.SuspendLayout();
            // 
            // freTodoEditionHeader
            // 
            this.freTodoEditionHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freTodoEditionHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freTodoEditionHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.freTodoEditionHeader.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freTodoEditionHeader.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DashboardTodoLarge;
            this.freTodoEditionHeader.Location = new System.Drawing.Point(0, 0);
            this.freTodoEditionHeader.Name = "freTodoEditionHeader";
            this.freTodoEditionHeader.Size = new System.Drawing.Size(624, 61);
            this.freTodoEditionHeader.SubTitle = "Create and assign tasks related to connections and customers";
            this.freTodoEditionHeader.TabIndex = 23;
            this.freTodoEditionHeader.TabStop = false;
            this.freTodoEditionHeader.Title = "Task management";
            // 
            // hzpTodoEdition
            // 
            this.hzpTodoEdition.BackColor = System.Drawing.Color.Transparent;
            this.hzpTodoEdition.Controls.Add(this.butCancel);
            this.hzpTodoEdition.Controls.Add(this.butOk);
            this.hzpTodoEdition.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hzpTodoEdition.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.hzpTodoEdition.Location = new System.Drawing.Point(0, 404);
            this.hzpTodoEdition.Name = "hzpTodoEdition";
            this.hzpTodoEdition.Size = new System.Drawing.Size(624, 38);
            this.hzpTodoEdition.TabIndex = 24;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(541, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.Location = new System.Drawing.Point(460, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // FrmTodoEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(624, 442);
            this.Controls.Add(this.freTodoEditionHeader);
            this.Controls.Add(this.hzpTodoEdition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTodoEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmTodoEdition";
            this.hzpTodoEdition.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
