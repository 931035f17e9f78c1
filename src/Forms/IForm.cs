using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// The form members the managers use on the main, option and embedded container windows.
    /// </summary>
    public interface IForm
    {
        Form ActiveMdiChild { get; }

        Rectangle ClientRectangle { get; }

        Control.ControlCollection Controls { get; }

        Icon Icon { get; set; }

        bool IsDisposed { get; }

        Form[] MdiChildren { get; }

        bool ShowInTaskbar { get; set; }

        bool TopMost { get; set; }

        bool Visible { get; set; }

        FormWindowState WindowState { get; set; }

        void Activate();

        void Close();

        void LayoutMdi(MdiLayout value);

        void Show();
    }
}
