/*
 * Captures the visible contents of the active embedded session view, or of the undocked container
 * when there is no embedded view, by copying screen pixels into a bitmap. The image then goes
 * either to the clipboard or to a JPEG file the user picks. Both outputs go through
 * TakeScreenshot, which gives up when neither view exists.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class ScreenshotManager
    {
        public static void ToClipboard()
        {
            var screenShot = TakeScreenshot();

            if (screenShot == null)
            {
                return;
            }

            ClipboardManager.SetImage(screenShot);
        }

        public static void ToFile()
        {
            ToFile(false);
        }

        /// <summary>
        /// The save dialog opens in the user's Pictures folder unless the configured screenshot
        /// folder is set and exists. When open is true, the saved file is started through the shell
        /// so its associated viewer shows it.
        /// </summary>
        public static void ToFile(bool open)
        {
            var screenShot = TakeScreenshot();

            if (screenShot == null)
            {
                return;
            }

            string initialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);

            if (!string.IsNullOrEmpty(OptionManager.Options.DefaultScreenShotFolder) && System.IO.Directory.Exists(OptionManager.Options.DefaultScreenShotFolder))
            {
                initialDirectory = OptionManager.Options.DefaultScreenShotFolder;
            }

            string fileName;

            if (EmbeddedViewManager.CurrentEmbeddedView != null)
            {
                fileName = EmbeddedViewManager.CurrentEmbeddedView.Text;
            }
            else 
            {
                fileName = EmbeddedViewManager.CurrentUndockedContainer.Text;
            }

            // The view's title is joined with a sortable timestamp. The timestamp contains colons,
            // which Windows file names do not allow, so the text goes through
            // FileManager.ReplaceInvalidChars.
            fileName = FileManager.ReplaceInvalidChars(string.Format("{0} - {1}", fileName, System.DateTime.Now.ToString("s")));

            var file = GuiHelper.SaveFile(UIResources.ImageFilterJPG, fileName + ".jpg", initialDirectory);

            // An empty result means the dialog was cancelled, so nothing is written.
            if(string.IsNullOrEmpty(file))
            {
                return;
            }

            ImageManager.SaveJpeg(file, screenShot, OptionManager.Options.ScreenshotJpegQuality);

            if (open)
            {
                Process.Start(file);
            }
        }

        private static Bitmap TakeScreenshot()
        {
            if (EmbeddedViewManager.CurrentEmbeddedView == null && EmbeddedViewManager.CurrentUndockedContainer == null)
            {
                return null;
            }

            // Pumps pending window messages and then waits, so menus or dialogs that just closed
            // can repaint before pixels are copied from the screen.
            Application.DoEvents();
            Thread.Sleep(ImageManager.SSDelay);
         
            // The embedded view is preferred when both exist.
            if (EmbeddedViewManager.CurrentEmbeddedView != null)
            {
                return TakeMDIScreenShot();
            }
            if (EmbeddedViewManager.CurrentUndockedContainer != null)
            {
                return TakeUndockedScreenShot();
            }

            return null;
        }

        /// <summary>
        /// CopyFromScreen takes whatever is visible on screen at those coordinates, so the form is
        /// activated and given 50 ms to come to the front before its client area is copied.
        /// </summary>
        private static Bitmap TakeUndockedScreenShot()
        {
            var frm = EmbeddedViewManager.CurrentUndockedContainer;

            frm.Activate();
            Application.DoEvents();
            Thread.Sleep(50);

            var screenShot = new Bitmap(frm.ClientRectangle.Width, frm.ClientRectangle.Height);
            var g = Graphics.FromImage(screenShot);
            g.CopyFromScreen(frm.PointToScreen(new Point(0, 0)),
                new Point(0, 0), new Size(frm.ClientRectangle.Width, frm.ClientRectangle.Height));

            return screenShot;
        }
        /// <summary>
        /// The capture area is clipped to the MDI client area when one is found, or otherwise to
        /// the main form's client area. For example, an area 1000 wide with the view's Left at 300
        /// and a client width of 900 gives w = min(700, 900) = 700.
        /// </summary>
        private static Bitmap TakeMDIScreenShot()
        {
            var initialRectangle = UIManager.FrmMain.ClientRectangle;
            var formview =  EmbeddedViewManager.CurrentEmbeddedView.EmbeddedContainer;

            foreach (Control c in UIManager.FrmMain.Controls)
            {
                if (c is MdiClient)
                {
                    initialRectangle = c.ClientRectangle;
                    break;
                }
            }

            int w = System.Math.Min(initialRectangle.Width - formview.Left, formview.ClientSize.Width);
            int h = System.Math.Min(initialRectangle.Height - formview.Top, formview.ClientSize.Height);

            var screenShot = new Bitmap(w, h);
            var g = Graphics.FromImage(screenShot);
            g.CopyFromScreen(formview.PointToScreen(new Point(0, 0)),
                new Point(0, 0), new Size(w, h));
            return screenShot;
        }
    }
}
