// Stand-in for the Visio viewer ActiveX wrapper (AxVisioViewer). No Visio viewer ships with this
// build: the control takes the drawing file it is given and shows its name as a plain view. It
// does not render the drawing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxVisioViewer
{
    public class AxViewer : Control, ISupportInitialize
    {
        public AxViewer()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = SystemColors.Window;
        }

        /// <summary>The file last loaded; null before Load.</summary>
        public string FileName { get; private set; }

        /// <summary>Designer state of the ActiveX control; kept, not used.</summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Throws FileNotFoundException for a missing file, as the viewer does.</summary>
        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("The drawing file does not exist.", fileName);
            }

            this.FileName = fileName;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.FileName == null)
            {
                return;
            }

            TextRenderer.DrawText(e.Graphics, Path.GetFileName(this.FileName), this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
