/*
 * Owner-drawn ComboBox that draws a 16x16 image before each item's text and supports header items.
 * An IHeaderItem with ShowHeader set is drawn as bold text on white; one without it is drawn as a
 * horizontal separator line. The selection handlers move the selection off header items: back to
 * the index held before the list opened for mouse picks, or one more step in the direction of
 * travel for keyboard moves. Brushes, pen and bold font are created on the first draw and released
 * in Dispose, together with any ImageComboBoxItem components in Items.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    public class ImageComboBox : ComboBox
    {
        #region  ImageComboItemEditor

        /// <summary>
        /// Design-time collection editor, so the Items editor creates ImageComboBoxItem entries.
        /// </summary>
        private class ImageComboItemEditor : CollectionEditor
        {
            #region  Object Declaration

            public ImageComboItemEditor(Type type) : base(type)
            {
            }

            #endregion

            #region Methods

            protected override Type CreateCollectionItemType()
            {
                return typeof (ImageComboBoxItem);
            }

            #endregion
        }
        #endregion

        #region Variables

        private System.ComponentModel.Container components;
        private Font fontBold;
        /// <summary>
        /// Last SelectedIndex seen by OnSelectedIndexChanged.
        /// </summary>
        private int currentIndex = -1;
        private SolidBrush foreColorTextBrush;
        private SolidBrush headerBrush;
        private Pen headerPen;
        private SolidBrush highlightTextBrush;
        /// <summary>
        /// Selection saved when the list opens, so a mouse click on a header can return to it.
        /// </summary>
        private int indexBeforeOpenDropDown;
        /// <summary>
        /// True when the last input was a mouse press and false after a key press; this chooses how
        /// a header selection is undone.
        /// </summary>
        private bool isMouse;
        /// <summary>
        /// Selection after the last item change, compared with the new index to tell the direction
        /// of a keyboard move.
        /// </summary>
        private int previousIndex = -1;

        #endregion

        #region ctor

        public ImageComboBox()
        {
            InitializeComponent();
            // The base DrawMode is set once here; the shadowing DrawMode property below always
            // reports OwnerDrawFixed and ignores writes.
            base.DrawMode = DrawMode.OwnerDrawFixed;
        }

        #endregion

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new DrawMode DrawMode
        {
            get { return DrawMode.OwnerDrawFixed; }

            set
            {
                // ignore the value passed from outside, always ownerdrawfixed
            }
        }

        /// <summary>
        /// Serialized by content and edited with ImageComboItemEditor in the designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof (ImageComboItemEditor), typeof (UITypeEditor))]
        public new ObjectCollection Items
        {
            get { return base.Items; }
        }

        #region Click handler

        protected override void Dispose(bool disposing)
        {
            // Components and ImageComboBoxItem entries are disposed only on explicit disposal; the
            // cached GDI objects below are disposed on both paths.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (Items != null)
                {
                    foreach (object item in Items)
                    {
                        var innerItem = item as ImageComboBoxItem;

                        if (innerItem != null)
                        {
                            innerItem.Dispose();
                        }
                    }
                }
            }

            base.Dispose(disposing);

            if (foreColorTextBrush != null)
            {
                foreColorTextBrush.Dispose();
            }

            if (highlightTextBrush != null)
            {
                highlightTextBrush.Dispose();
            }

            if (headerBrush != null)
            {
                headerBrush.Dispose();
            }

            if (headerPen != null)
            {
                headerPen.Dispose();
            }

            if (fontBold != null)
            {
                fontBold.Dispose();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Skips an index of -1, an index past the end, and the edit part of the box when its
            // state is exactly ComboBoxEdit.
            if (e.Index == -1 || e.Index > Items.Count - 1 || e.State == DrawItemState.ComboBoxEdit)
            {
                return;
            }

            InsureBrush();

            // Regular items get the standard background, including the selection highlight.
            // Headers with ShowHeader get a white fill. Separators get no background fill.
            var hd = Items[e.Index] as IHeaderItem;
            if (hd == null)
            {
                e.DrawBackground();
            }
            else if (hd.ShowHeader)
            {
                RectangleF backGroundArea = RectangleF.FromLTRB(e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
                e.Graphics.FillRectangle(headerBrush, backGroundArea);
            }


            // The image sits 2 px in from the left and the text starts 2 px after it: with
            // Bounds.X = 0 the image spans 2 to 18 and the text starts at 20.
            Rectangle imageArea = new Rectangle(e.Bounds.X + 2, e.Bounds.Y, 16, 16);
            RectangleF textArea = RectangleF.FromLTRB(imageArea.Right + 2, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
            bool drawImage = false;

            var imgItem = Items[e.Index] as IImageItem;
            if (imgItem != null && imgItem.Image != null)
            {
                drawImage = true;
                e.Graphics.DrawImage(imgItem.Image, imageArea);
            }

            SolidBrush drawTextColorBrush = foreColorTextBrush;
            Font drawTextFont = Font;

            if (hd != null)
            {
                if (!hd.ShowHeader)
                {
                    // A separator is a line across the vertical middle of the item; it returns
                    // before any text is drawn.
                    Point pt = e.Bounds.Location;
                    PointF ptStart = new PointF(pt.X, pt.Y + e.Bounds.Height/2);
                    PointF ptEnd = new PointF(e.Bounds.X + e.Bounds.Width, ptStart.Y);

                    e.Graphics.DrawLine(headerPen, ptStart, ptEnd);
                    return;
                }

                // A header without an image uses the full width for its text.
                if (!drawImage)
                {
                    textArea = RectangleF.FromLTRB(e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
                }

                // Header text is bold in the normal text color and is never drawn in the highlight
                // color.
                drawTextColorBrush = foreColorTextBrush;
                drawTextFont = fontBold;
            }
            else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                drawTextColorBrush = highlightTextBrush;
            }

            // Text stays on one line, centered vertically, and is cut with an ellipsis when too
            // wide.
            var textStringFormat = new StringFormat(StringFormatFlags.NoWrap);
            textStringFormat.LineAlignment = StringAlignment.Center;
            textStringFormat.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(Items[e.Index].ToString(), drawTextFont, drawTextColorBrush, textArea, textStringFormat);
        }

        /// <summary>
        /// ComboBox opens the drop-down list window.
        /// </summary>
        /// <param name="e">An EventArgs parameter that contains event data.</param>
        protected override void OnDropDown(EventArgs e)
        {
            // Save Current Selected Index .
            indexBeforeOpenDropDown = SelectedIndex;
            base.OnDropDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            isMouse = false;
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            isMouse = true;
            base.OnMouseDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // A new index is recorded and its item repainted without calling base; base runs only
            // when the index equals the one already recorded.
            if (SelectedIndex != currentIndex)
            {
                currentIndex = SelectedIndex;
                if (currentIndex >= 0)
                {
                    RefreshItem(SelectedIndex);
                }
            }
            else
            {
                base.OnSelectedIndexChanged(e);
            }
        }
        protected override void OnSelectedItemChanged(EventArgs e)
        {
            base.OnSelectedItemChanged(e);
            // Setting SelectedIndex below re-enters these handlers, so stepping continues until
            // the selection lands on a non-header item.
            IHeaderItem hd = Items[SelectedIndex] as IHeaderItem;

            if (hd == null)
            {
                base.OnSelectedItemChanged(e);
            }
            else
            {
                if (isMouse)
                {
                    SetSelectedIndex(indexBeforeOpenDropDown);
                }
                else
                {
                    // For a keyboard move the selection continues in the same direction: coming
                    // from 2 onto a header at 3 gives 4, and coming from 5 onto a header at 4
                    // gives 3.
                    SetSelectedIndex(SelectedIndex + (previousIndex < SelectedIndex ? 1 : -1));
                }
            }


            // Recorded after any correction so the next keyboard move can tell its direction.
            previousIndex = SelectedIndex;
        }

        #endregion

        #region Methods

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Each object is created only once, so later changes to ForeColor or Font do not reach the
        /// cached brush or bold font.
        /// </summary>
        private void InsureBrush()
        {
            if (foreColorTextBrush == null)
            {
                foreColorTextBrush = new SolidBrush(ForeColor);
            }

            if (highlightTextBrush == null)
            {
                highlightTextBrush = new SolidBrush(SystemColors.HighlightText);
            }

            if (headerBrush == null)
            {
                headerBrush = new SolidBrush(Color.White);
            }

            if (headerPen == null)
            {
                headerPen = new Pen(SystemColors.ControlText);
            }

            if (fontBold == null)
            {
                fontBold = new Font(Font, FontStyle.Bold);
            }
        }

        private void SetSelectedIndex(int index)
        {
            // An index outside the list falls back to 0, for example when a keyboard step passes
            // the last item.
            if (index < 0 || index >= Items.Count)
            {
                SelectedIndex = 0;
                return;
            }

            SelectedIndex = index;
        }
        #endregion
    }

    /// <summary>
    /// Designer item type: a Component so the designer can host it, and hidden from the component
    /// tray.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ImageComboBoxItem : Component, IImageItem
    {
        #region Properties
        public Image Image { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// The string converter lets Data be entered as text in the property grid.
        /// </summary>
        [TypeConverter(typeof(StringConverter))]
        public object Data { get; set; }
        #endregion

        #region Overrides

        /// <summary>
        /// The returned text is what OnDrawItem draws; a null DisplayName draws as empty.
        /// </summary>
        public override string ToString()
        {
            if (DisplayName == null)
            {
                return string.Empty;
            }

            return DisplayName;
        }
        #endregion
    }
}
