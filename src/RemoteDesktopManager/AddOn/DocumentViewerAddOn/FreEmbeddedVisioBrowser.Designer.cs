namespace RemoteDesktopManager.AddOn.DocumentViewerAddOn
{
    partial class FreEmbeddedVisioBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreEmbeddedVisioBrowser));
            this.axVisio = new AxVisioViewer.AxViewer();
            ((System.ComponentModel.ISupportInitialize)(this.axVisio)).BeginInit();
            this.SuspendLayout();
            // 
            // axVisio
            // 
            this.axVisio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axVisio.Enabled = true;
            this.axVisio.Location = new System.Drawing.Point(0, 0);
            this.axVisio.Name = "axVisio";
            this.axVisio.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVisio.OcxState")));
            this.axVisio.Size = new System.Drawing.Size(490, 399);
            this.axVisio.TabIndex = 0;
            // 
            // FreEmbeddedVisioBrowser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.axVisio);
            this.Name = "FreEmbeddedVisioBrowser";
            this.Size = new System.Drawing.Size(490, 399);
            ((System.ComponentModel.ISupportInitialize)(this.axVisio)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AxVisioViewer.AxViewer axVisio;

    }
}
