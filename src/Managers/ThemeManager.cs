/*
 * Holds the fixed colours the UI uses for headers, the dashboard, the status bar, horizontal
 * panels, office labels and selected tabs. All but one are set once in the static constructor and
 * cannot change afterwards. HorizontalPanelForeColor is instead recomputed on every read from
 * UIManager.UseModernStyle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ThemeManager
    {
        static ThemeManager()
        {
            HeaderBackColor = Color.FromArgb(1, 139, 212);
            DashboardBackColor = Color.FromArgb(248, 248, 248);
            StatusBarBackColor = Color.FromArgb(25, 71, 138);
            HorizontalPanelBackColor = Color.CornflowerBlue;
            OfficeLabelBackColor = Color.FromArgb(24, 89, 183);
            SelectedTabPageColor = Color.DodgerBlue;
        }

        public static Color StatusBarBackColor { get; private set; }

        public static Color DashboardBackColor { get; private set; }

        public static Color HeaderBackColor { get; private set; }

        public static Color HorizontalPanelBackColor { get; private set; }

        public static Color HorizontalPanelForeColor
        {
            // White suits the coloured modern panels; otherwise the system window text colour is
            // used, so a style switch takes effect on the next read.
            get { return UIManager.UseModernStyle ? Color.White : SystemColors.WindowText; }
        }

        public static Color OfficeLabelBackColor { get; private set; }
        
        public static Color SelectedTabPageColor { get; private set; }
    }
}
