/*
 * DevExpress label set up as a backstage heading: FontManager's bold font, width sized to the
 * text, and a bottom separator line without shadow.
 */
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class BackstageViewLabel : LabelControl
    {
        public BackstageViewLabel()
        {
            Appearance.Font = FontManager.FontSegoe975Bold;
            AutoSizeMode = LabelAutoSizeMode.Horizontal;
            LineLocation = LineLocation.Bottom;
            LineVisible = true;
            ShowLineShadow = false;
        }
    }
}
