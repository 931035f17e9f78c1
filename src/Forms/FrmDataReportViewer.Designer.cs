namespace Daldevel.RemoteDesktopManager.Forms
{
    partial class FrmDataReportViewer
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.freEmbeddedDataReport = new Daldevel.RemoteDesktopManager.Forms.FreEmbeddedDataReport();
            this.SuspendLayout();
            // 
            // freEmbeddedDataReport
            // 
            this.freEmbeddedDataReport.BackColor = System.Drawing.Color.Transparent;
            this.freEmbeddedDataReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freEmbeddedDataReport.Location = new System.Drawing.Point(0, 0);
            this.freEmbeddedDataReport.Name = "freEmbeddedDataReport";
            this.freEmbeddedDataReport.Size = new System.Drawing.Size(584, 362);
            this.freEmbeddedDataReport.TabIndex = 0;
            // 
            // FrmDataReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.freEmbeddedDataReport);
            this.Name = "FrmDataReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Report Viewer";
            this.ResumeLayout(false);

        }

        #endregion

        private Daldevel.RemoteDesktopManager.Forms.FreEmbeddedDataReport freEmbeddedDataReport;
    }
}
