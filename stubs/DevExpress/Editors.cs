// Stand-in for the DevExpress library: editors and their repository items, built on Windows Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates DevExpress editors with Windows Forms controls: a repository item keeps settings
    /// and events, and CreateEditor builds a control whose Enter, Leave, KeyDown, DoubleClick and
    /// value-change events are passed on to that item. Combo box items and editor buttons notify
    /// their owning item when they change, so combo boxes it created are refilled and the bars
    /// showing its buttons can be rebuilt.
    /// </summary>
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public enum LineLocation { Default, Left, Top, Right, Bottom, Center }

    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            this.Appearance = new AppearanceObject();
            this.LookAndFeel = new UserLookAndFeel();
        }

        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; }

        /// <summary>
        /// Only TopCenter and MiddleLeft change the button layout in this stub; other values are
        /// just stored, whereas DevExpress places the image for each ImageLocation value.
        /// </summary>
        public ImageLocation ImageLocation
        {
            get { return this.imageLocation; }
            set
            {
                this.imageLocation = value;
                if (value == ImageLocation.TopCenter)
                {
                    this.ImageAlign = ContentAlignment.TopCenter;
                    this.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                else if (value == ImageLocation.MiddleLeft)
                {
                    this.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (this.Appearance.Options.UseBackColor && this.BackColor != this.Appearance.BackColor)
            {
                this.FlatStyle = FlatStyle.Flat;
                this.BackColor = this.Appearance.BackColor;
            }

            if (this.Appearance.Options.UseForeColor && this.ForeColor != this.Appearance.ForeColor)
                this.ForeColor = this.Appearance.ForeColor;
            base.OnPaint(pevent);
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            this.Appearance = new AppearanceObject();
            this.LookAndFeel = new UserLookAndFeel();
            this.AutoSize = true;
        }

        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; }
        public bool LineVisible { get; set; }
        public LineLocation LineLocation { get; set; }
        public bool ShowLineShadow { get; set; } = true;

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return this.autoSizeMode; }
            set
            {
                this.autoSizeMode = value;
                this.AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical && this.Height < this.Font.Height + 6)
                    this.Height = this.Font.Height + 6;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Appearance.Font != null && this.Font != this.Appearance.Font)
                this.Font = this.Appearance.Font;
            base.OnPaint(e);
            if (this.LineVisible)
            {
                int y = this.LineLocation == LineLocation.Bottom || this.Text.Length == 0 ? this.Height - 1 : this.Height / 2;
                int x = this.Text.Length == 0 || this.LineLocation == LineLocation.Bottom ? 0 : TextRenderer.MeasureText(this.Text, this.Font).Width;
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, this.Width, y);
            }
        }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            this.AutoScroll = true;
            this.LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>A combo box whose value is its text, or the selected item when it is not a string.</summary>
    public class ComboBoxEdit : ComboBox, IEditValue
    {
        private RepositoryItemComboBox properties;
        private bool updating;

        public ComboBoxEdit()
        {
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemComboBox Properties
        {
            get { return this.properties ?? (this.properties = this.CreateProperties()); }
            internal set { this.properties = value; }
        }

        public virtual object EditValue
        {
            get { return this.SelectedItem ?? (this.DropDownStyle == ComboBoxStyle.DropDownList ? null : (this.Text.Length == 0 ? null : this.Text)); }
            set
            {
                this.updating = true;
                try
                {
                    if (value == null)
                    {
                        this.SelectedIndex = -1;
                        this.Text = string.Empty;
                    }
                    else if (this.Items.Contains(value))
                    {
                        this.SelectedItem = value;
                    }
                    else
                    {
                        this.SelectedIndex = -1;
                        this.Text = value.ToString();
                    }
                }
                finally
                {
                    this.updating = false;
                }
            }
        }

        public void ShowPopup()
        {
            this.DroppedDown = true;
        }

        public void ClosePopup()
        {
            this.DroppedDown = false;
        }

        protected virtual RepositoryItemComboBox CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.RaiseEditValueChanged();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.RaiseEditValueChanged();
        }

        protected void RaiseEditValueChanged()
        {
            if (!this.updating)
                this.EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A combo box of image items; its value is the selected item's value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;

        public override object EditValue
        {
            get { return (this.SelectedItem as ImageComboBoxItem)?.Value; }
            set { this.SelectedItem = this.Items.OfType<ImageComboBoxItem>().FirstOrDefault(i => Equals(i.Value, value)); }
        }

        protected override RepositoryItemComboBox CreateProperties()
        {
            return new RepositoryItemImageComboBox();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && this.Items[e.Index] is ImageComboBoxItem item)
            {
                int x = e.Bounds.Left + 2;
                var images = this.Properties.SmallImages as ImageCollection;
                if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count && images.Images[item.ImageIndex] != null)
                {
                    e.Graphics.DrawImage(images.Images[item.ImageIndex], x, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
                    x += e.Bounds.Height + 2;
                }

                TextRenderer.DrawText(e.Graphics, item.Description, e.Font, new Point(x, e.Bounds.Top), e.ForeColor);
            }

            e.DrawFocusRectangle();
        }
    }

    /// <summary>A colour picker: a box that shows the colour and opens the colour dialog.</summary>
    public class ColorEdit : TextBox, IEditValue
    {
        private Color color = Color.Empty;

        public ColorEdit()
        {
            this.ReadOnly = true;
            this.Properties = new RepositoryItemColorEdit();
        }

        public event EventHandler EditValueChanged;

        public RepositoryItemColorEdit Properties { get; }

        public Color Color
        {
            get { return this.color; }
            set
            {
                this.color = value;
                this.BackColor = value.IsEmpty ? SystemColors.Window : value;
                this.Text = value.IsEmpty ? string.Empty : (value.IsNamedColor ? value.Name : ColorTranslator.ToHtml(value));
                this.EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return this.color; }
            set { this.Color = value is Color c ? c : Color.Empty; }
        }

        /// <summary>
        /// Does nothing in this stub, which picks colours through a modal dialog; the DevExpress
        /// ColorEdit closes its drop-down colour palette here.
        /// </summary>
        public void ClosePopup()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = this.color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.Color = dialog.Color;
            }
        }
    }

    /// <summary>A plain text box holding a value.</summary>
    public class TextEdit : TextBox, IEditValue
    {
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = value?.ToString() ?? string.Empty; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Close, Glyph, Combo, Plus, Minus, Delete, OK, Search, Clear }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        private Image image;
        private bool enabled = true;

        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get; set; }
        public object Tag { get; set; }
        public int Index => this.Collection == null ? -1 : this.Collection.IndexOf(this);

        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                foreach (var view in this.Views)
                    view.Image = value;
            }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                this.enabled = value;
                foreach (var view in this.Views)
                    view.Enabled = value;
            }
        }

        internal EditorButtonCollection Collection { get; set; }
        internal List<ToolStripItem> Views { get; } = new List<ToolStripItem>();
    }

    /// <summary>The buttons of a button editor; a change is reported so the bars showing it are rebuilt.</summary>
    public class EditorButtonCollection : List<EditorButton>
    {
        private readonly Action changed;

        public EditorButtonCollection()
        {
        }

        internal EditorButtonCollection(Action changed)
        {
            this.changed = changed;
        }

        public new void Add(EditorButton button)
        {
            button.Collection = this;
            base.Add(button);
            this.changed?.Invoke();
        }

        public new void Clear()
        {
            base.Clear();
            this.changed?.Invoke();
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (var button in buttons)
                this.Add(button);
        }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            this.Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            this.IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(object value)
            : this(value?.ToString(), value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            this.Description = description;
            this.Value = value;
            this.ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return this.Description ?? string.Empty;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ProgressAnimationMode { Default, Cycle, PingPong }

    /// <summary>Settings and events shared by every editor a bar edit item makes from it.</summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event EventHandler DoubleClick;
        public event EventHandler EditValueChanged;

        internal event Action Changed;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool UseParentBackground { get; set; }
        /// <summary>
        /// Stored only: editors made by CreateEditor stay editable, unlike DevExpress, where a
        /// read-only repository item stops the user changing the value.
        /// </summary>
        public bool ReadOnly { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Creates an editor control wired to the events of this item.</summary>
        public Control CreateEditor()
        {
            var control = this.CreateEditorCore();
            control.Enter += (s, e) => this.Enter?.Invoke(s, e);
            control.Leave += (s, e) => this.Leave?.Invoke(s, e);
            control.KeyDown += (s, e) => this.KeyDown?.Invoke(s, e);
            control.DoubleClick += (s, e) => this.DoubleClick?.Invoke(s, e);
            if (control is IEditValue editor)
                editor.EditValueChanged += (s, e) => this.EditValueChanged?.Invoke(s, e);
            return control;
        }

        protected abstract Control CreateEditorCore();

        protected void OnChanged()
        {
            this.Changed?.Invoke();
        }

        internal virtual IEnumerable<ToolStripItem> CreateButtonViews(Control editor)
        {
            yield break;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        /// <summary>
        /// Ignored by the TextEdit this stub creates; in DevExpress the prompt is shown while the
        /// editor is empty.
        /// </summary>
        public string NullValuePrompt { get; set; }

        protected override Control CreateEditorCore()
        {
            return new TextEdit();
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            this.Buttons = new EditorButtonCollection(this.OnChanged);
        }

        public event ButtonPressedEventHandler ButtonClick;

        public EditorButtonCollection Buttons { get; }
        public TextEditStyles TextEditStyle { get; set; }

        internal void OnButtonClick(object editor, EditorButton button)
        {
            this.ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }

        /// <summary>Every button but the drop-down arrow (which the combo box draws) becomes a tool strip button.</summary>
        internal override IEnumerable<ToolStripItem> CreateButtonViews(Control editor)
        {
            foreach (var button in this.Buttons.Where(b => b.Kind != ButtonPredefines.Combo && b.Visible).ToArray())
            {
                var target = button;
                var view = new ToolStripButton(button.Image == null ? (button.Kind == ButtonPredefines.Ellipsis ? "..." : button.Kind == ButtonPredefines.Close ? "x" : button.Caption) : null, button.Image);
                view.Enabled = button.Enabled;
                view.Click += (s, e) => this.OnButtonClick(editor, target);
                target.Views.Add(view);
                view.Disposed += (s, e) => target.Views.Remove(view);
                yield return view;
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly List<ComboBoxEdit> editors = new List<ComboBoxEdit>();

        public RepositoryItemComboBox()
        {
            this.Items = new ComboBoxItemCollection(this);
        }

        public event SpinEventHandler Spin;

        public ComboBoxItemCollection Items { get; }
        public bool AutoComplete { get; set; } = true;
        public bool HideSelection { get; set; } = true;
        public bool Sorted { get; set; }

        protected override Control CreateEditorCore()
        {
            var editor = this.CreateComboBox();
            editor.Properties = this;
            editor.DropDownStyle = this.TextEditStyle == TextEditStyles.Standard && !(this is RepositoryItemImageComboBox) ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            editor.Sorted = this.Sorted;
            if (this.AutoComplete && editor.DropDownStyle == ComboBoxStyle.DropDown)
            {
                editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                editor.AutoCompleteSource = AutoCompleteSource.ListItems;
            }

            editor.Items.AddRange(this.Items.ToArray());
            editor.MouseWheel += (s, e) =>
            {
                var args = new SpinEventArgs(e.Delta > 0);
                this.Spin?.Invoke(s, args);
                if (args.Handled && e is HandledMouseEventArgs handled)
                    handled.Handled = true;
            };
            this.editors.Add(editor);
            editor.Disposed += (s, e) => this.editors.Remove(editor);
            return editor;
        }

        protected virtual ComboBoxEdit CreateComboBox()
        {
            return new ComboBoxEdit();
        }

        internal void ItemsChanged()
        {
            foreach (var editor in this.editors)
            {
                var value = editor.EditValue;
                editor.Items.Clear();
                editor.Items.AddRange(this.Items.ToArray());
                editor.EditValue = value;
            }
        }
    }

    public class ComboBoxItemCollection : List<object>
    {
        private readonly RepositoryItemComboBox owner;

        internal ComboBoxItemCollection(RepositoryItemComboBox owner)
        {
            this.owner = owner;
        }

        public new void Add(object item)
        {
            base.Add(item);
            this.owner.ItemsChanged();
        }

        public void AddRange(object[] items)
        {
            base.AddRange(items);
            this.owner.ItemsChanged();
        }

        public new void Clear()
        {
            base.Clear();
            this.owner.ItemsChanged();
        }

        public new bool Remove(object item)
        {
            bool removed = base.Remove(item);
            this.owner.ItemsChanged();
            return removed;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public object SmallImages { get; set; }
        /// <summary>
        /// Not read anywhere in this stub, so the list opens only as the Windows Forms combo box
        /// opens it, while DevExpress uses this setting to choose the click that opens the
        /// drop-down.
        /// </summary>
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;

        protected override ComboBoxEdit CreateComboBox()
        {
            return new ImageComboBoxEdit();
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        protected override Control CreateEditorCore()
        {
            return new ColorEdit();
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public int MarqueeAnimationSpeed { get; set; } = 100;
        /// <summary>
        /// Not applied: the created bar uses the Windows Forms marquee style whatever this is set
        /// to, while DevExpress changes the animation for Cycle or PingPong.
        /// </summary>
        public ProgressAnimationMode ProgressAnimationMode { get; set; }

        protected override Control CreateEditorCore()
        {
            return new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = this.MarqueeAnimationSpeed };
        }
    }
}
