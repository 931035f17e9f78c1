using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
  /// <summary>
  /// This panel has a transparent background.
  /// </summary>
  public class TransparentPanel : Panel
  {
    /// <summary>
    /// Gets the required creation parameters when the control handle is created.
    /// </summary>
    protected override CreateParams CreateParams
    {
      // 0x20 is WS_EX_TRANSPARENT. With no background painted, whatever lies behind the panel
      // shows through around its children.
      get
      {
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x20;
        return cp;
      }
    }

    /// <summary>
    /// Paints the background of the control.
    /// </summary>
    /// <param name="e">A PaintEventArgs that contains the event data.</param>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }
  }
}
