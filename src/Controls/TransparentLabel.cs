using System.Windows.Forms;
using System.Drawing;

namespace Daldevel.RemoteDesktopManager.Controls
{
  /// <summary>
  /// This label has a transparent background.
  /// </summary>
  public class TransparentLabel : Label
  {

    /// <summary>
    /// Read by DrawText, which is the only place text is placed; Label's own TextAlign is not used
    /// for drawing.
    /// </summary>
    private ContentAlignment textAlign = ContentAlignment.TopLeft;
    /// <summary>
    /// Initializes a new instance of the TransparentLabel class.
    /// </summary>
    public TransparentLabel()
      : base()
    {
      this.TabStop = false;
    }

    /// <summary>
    /// Gets or sets the current font.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public override Font Font
    {
      get
      {
        return base.Font;
      }
      set
      {
        base.Font = value;
        // Recreating the handle redraws the window from scratch. This control paints no
        // background, so text drawn over the old text would otherwise leave the old text showing.
        this.RecreateHandle();
      }
    }
    /// <summary>
    /// Gets or sets whether the text is laid out from right to left.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public override RightToLeft RightToLeft
    {
      get
      {
        return base.RightToLeft;
      }

      set
      {
        base.RightToLeft = value;
        this.RecreateHandle();
      }
    }
    /// <summary>
    /// Gets or sets the text associated with this control.
    /// </summary>
    [System.ComponentModel.Editor("Daldevel.RemoteDesktopManager.Forms.Base.MultilineEditor, " +
      "RemoteDesktopManager, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", typeof(System.Drawing.Design.UITypeEditor))]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
        this.RecreateHandle();
      }
    }

    /// <summary>
    /// Gets or sets the alignment of text in the label.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public ContentAlignment TextAlign
    {
      get { return this.textAlign; }
      set
      {
        this.textAlign = value;
        this.RecreateHandle();
      }
    }

    /// <summary>
    /// Gets the required creation parameters when the control handle is created.
    /// </summary>
    protected override CreateParams CreateParams
    {
      // 0x20 is WS_EX_TRANSPARENT, so windows beneath paint first and show through wherever this
      // label draws nothing.
      get
      {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x20;
        return cp;
      }
    }
    /// <summary>
    /// Paints the transparent label.
    /// </summary>
    /// <param name="e">A PaintEventArgs that contains the event data.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      // Draws through CreateGraphics rather than e.Graphics. Label's own text and background
      // drawing is skipped.
      this.DrawText();
    }
    /// <summary>
    /// Paints the background of the control.
    /// </summary>
    /// <param name="e">A PaintEventArgs that contains the event data.</param>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    /// <summary>
    /// Processes Windows messages.
    /// </summary>
    /// <param name="m">The Windows Message to process.</param>
    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);

      // 0x000F is WM_PAINT. The text is drawn again after the base class has painted, so it stays
      // on top.
      if (m.Msg == 0x000F)
      {
        DrawText();
      }
    }

    private void DrawText()
    {
      using (Graphics graph = this.CreateGraphics())
      {
        using (SolidBrush foreBrush = new SolidBrush(this.ForeColor))
        {
          SizeF stringSize = graph.MeasureString(this.Text, this.Font);

          // Top rows keep y = 0. For example, Height 20 with text height 14 gives y = 6 for bottom
          // rows and y = 3 for middle rows.
          float y = 0;

          switch (this.textAlign)
          {
            case ContentAlignment.BottomLeft:
            case ContentAlignment.BottomCenter:
            case ContentAlignment.BottomRight:
              y = this.Height - stringSize.Height;
              break;
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.MiddleRight:
              y = (this.Height - stringSize.Height) / 2;
              break;
          }

          // Left alignment starts at x = -1. Right-to-left swaps the left and right cases. Width
          // 100 with text width 40 gives x = 30 when centred and x = 60 when on the right.
          float x = -1;

          switch (this.textAlign)
          {
            case ContentAlignment.TopLeft:
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.BottomLeft:
              if (this.RightToLeft == RightToLeft.Yes)
              {
                x = this.Width - stringSize.Width;
              }
              else
              {
                x = -1;
              }
              break;
            case ContentAlignment.TopCenter:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.BottomCenter:
              x = (this.Width - stringSize.Width) / 2;
              break;
            case ContentAlignment.TopRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.BottomRight:
              if (this.RightToLeft == RightToLeft.Yes)
              {
                x = -1;
              }
              else
              {
                x = this.Width - stringSize.Width;
              }
              break;
          }

          graph.DrawString(this.Text, this.Font, foreBrush, x, y);
        }
      }
    }


  }
}
