/*
 * Shows a borderless, top-most pop-up in the bottom right corner of the primary screen's working
 * area, without taking focus. Callers first set the background bitmap, which gives the form its
 * size, and the rectangles, colors, close bitmap and progress, then call Show. Show stores the
 * texts and times and starts one timer, whose ticks raise the opacity, hold it while the stay time
 * passes, lower it again and finally close the form. A mouse release on the close bitmap closes
 * the pop-up, and one in the content rectangle, or in the title when TitleClickable is set, raises
 * ContentClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Skinned pop-up above the notification area: a background bitmap (its transparency color
    /// cut out), a title, a content text that can be clicked, an optional progress bar and a
    /// close button. It fades in, stays, fades out and closes (a shown pop-up is disposed on close).
    /// </summary>
    public class TrayNotifier : Form
    {
        #region Fields

        /// <summary>
        /// A Forms timer, so ticks run on the UI thread and may change Opacity and close the form
        /// directly; its interval is 10 ms while fading and the stay time while staying.
        /// </summary>
        private readonly Timer timer = new Timer();
        private Bitmap closeBitmap;
        private Point closeLocation;
        private string content;
        private int hideTime;
        private int progressMaxValue;
        private int progressValue;
        private int progressWidth;
        /// <summary>
        /// Opacity change per tick: positive while fading in, negative while fading out.
        /// </summary>
        private double step;
        private int stayTime;
        /// <summary>
        /// True from full opacity until the fade out starts; ticks in this phase check the mouse
        /// instead of changing opacity.
        /// </summary>
        private bool staying;
        private string title;

        #endregion

        #region Constructors

        public TrayNotifier()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.DoubleBuffered = true;
            this.timer.Tick += this.OnTimerTick;
        }

        #endregion

        #region Events

        public event EventHandler ContentClick;

        #endregion

        #region Properties

        public bool ContentCenter { get; set; }

        public Color ContentNormalColor { get; set; }

        public Rectangle ContentRectangle { get; set; }

        public bool TitleClickable { get; set; }

        public Color TitleNormalColor { get; set; }

        public Rectangle TitleRectangle { get; set; }

        /// <summary>
        /// Showing the pop-up leaves focus with the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must run before Show, which places the form by this Size; pixels of transparencyColor in
        /// the image become see-through.
        /// </summary>
        public void SetBackgroundBitmap(Image image, Color transparencyColor)
        {
            this.BackgroundImage = image;
            this.Size = image.Size;
            this.TransparencyKey = transparencyColor;
        }

        public void SetCloseBitmap(Image image, Color transparencyColor, Point location)
        {
            // Works on a copy, so the caller's image keeps its colors; the copy is disposed with
            // the form.
            this.closeBitmap = new Bitmap(image);
            this.closeBitmap.MakeTransparent(transparencyColor);
            this.closeLocation = location;
        }

        public void SetProgress(int value, int maxValue, int width)
        {
            this.progressValue = value;
            this.progressMaxValue = maxValue;
            this.progressWidth = width;
        }

        /// <summary>
        /// Shows the pop-up at the bottom right of the working area; the three times are in
        /// milliseconds.
        /// </summary>
        public void Show(string titleText, string contentText, int timeToShow, int timeToStay, int timeToHide)
        {
            this.title = titleText;
            this.content = contentText;
            this.stayTime = timeToStay;
            this.hideTime = timeToHide;

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);

            this.timer.Interval = 10;
            // Example: timeToShow 500 gives a step of 0.02, so opacity reaches 1 after 50 ticks,
            // about half a second; zero or less gives a step of 1, full opacity on the first tick.
            this.step = timeToShow > 0 ? 10.0 / timeToShow : 1;
            // Starting at 0 before the form is shown keeps it from appearing at full strength.
            this.Opacity = 0;
            this.staying = false;
            base.Show();
            this.timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.timer.Dispose();
                if (this.closeBitmap != null)
                {
                    this.closeBitmap.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The close button is tested first and returns, so a click on it never also raises
            // ContentClick where the rectangles overlap.
            if (this.closeBitmap != null && new Rectangle(this.closeLocation, this.closeBitmap.Size).Contains(e.Location))
            {
                this.Close();
                return;
            }

            if (this.ContentRectangle.Contains(e.Location) || (this.TitleClickable && this.TitleRectangle.Contains(e.Location)))
            {
                if (this.ContentClick != null)
                {
                    this.ContentClick(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.closeBitmap != null)
            {
                e.Graphics.DrawImage(this.closeBitmap, this.closeLocation);
            }

            using (var titleFont = new Font(this.Font, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, this.title, titleFont, this.TitleRectangle, this.TitleNormalColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            TextFormatFlags flags = TextFormatFlags.WordBreak | (this.ContentCenter ? TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, this.content, this.Font, this.ContentRectangle, this.ContentNormalColor, flags);

            if (this.progressWidth > 0 && this.progressMaxValue > 0)
            {
                var bar = new Rectangle(this.ContentRectangle.Left, this.ContentRectangle.Bottom - 8, this.progressWidth, 6);
                // The cast to long keeps width times value from overflowing, and the value is
                // capped at the maximum. Example: width 200, value 30, max 120 fills 50 pixels.
                int filled = (int)((long)bar.Width * Math.Min(this.progressValue, this.progressMaxValue) / this.progressMaxValue);
                e.Graphics.DrawRectangle(Pens.White, bar);
                e.Graphics.FillRectangle(Brushes.White, bar.Left, bar.Top, filled, bar.Height);
            }
        }

        /// <summary>
        /// Fades in, then waits the stay time (longer while the mouse is over it), then fades out
        /// and closes.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (this.staying)
            {
                // While the mouse is over the pop-up, returning leaves the timer at the stay
                // interval, so it waits another stay time and checks again.
                if (this.Bounds.Contains(Cursor.Position))
                {
                    return;
                }

                this.staying = false;
                this.timer.Interval = 10;
                // A hideTime of 0 or less gives a step of -1, so the next tick closes the pop-up.
                this.step = -(this.hideTime > 0 ? 10.0 / this.hideTime : 1);
                return;
            }

            double opacity = this.Opacity + this.step;
            // An overshoot is clamped to exactly 1; the interval is kept at least 1 because a
            // Forms timer rejects lower values.
            if (this.step > 0 && opacity >= 1)
            {
                this.Opacity = 1;
                this.staying = true;
                this.timer.Interval = Math.Max(1, this.stayTime);
                return;
            }

            if (this.step < 0 && opacity <= 0)
            {
                // The timer stops before Close so no further tick acts on the closing form.
                this.timer.Stop();
                this.Close();
                return;
            }

            this.Opacity = opacity;
        }

        #endregion
    }
}
