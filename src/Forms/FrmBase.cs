/*
 * Gives each form a fixed start-up order. The constructor calls Initialize, which runs the virtual
 * DoInitializeComponent, then Translate, then sets the default font; the icon is set last.
 * Translate walks the control tree through LocalizationManager.Source, and keys without text are
 * kept in a list that TranslationErrors merges with the source's own. Forms with a PlacementID
 * read their bounds from the options on load and write them back on close, as the XML made by
 * GetPlacement and read by SetPlacement. Alt+Insert centres the form, Ctrl+Alt+Insert also shrinks
 * it to its minimum size, and other Ctrl+Alt keys feed the secret key helper, where
 * DoInitializeComponent registers the WHOIS sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Base of the program's forms: translation of the controls and title, saved placement,
    /// hidden key sequences, Escape to close and the shared helpers of the dialogs.
    /// </summary>
    public class FrmBase : Form, ITranslationRoot
    {
        #region Fields

        /// <summary>
        /// PlacementID of the forms that keep their placement under their own type name.
        /// </summary>
        protected static readonly string DefaultPlacementID = "{Default}";

        /// <summary>
        /// Holds null until set; the DefaultFormTitle getter turns null into an empty string.
        /// </summary>
        private static string defaultFormTitle;

        private readonly ComboBoxEnumHelper comboBoxEnumHelper = new ComboBoxEnumHelper();
        private readonly SecretKeyHelper secretKeyHelper = new SecretKeyHelper();
        /// <summary>
        /// Each control name appears at most once, because AddTranslationErrorItem skips names
        /// already present.
        /// </summary>
        private readonly List<TranslationErrorItem> translationErrors = new List<TranslationErrorItem>();

        #endregion Fields

        #region Constructors

        public FrmBase()
        {
            Initialize();
            SetIcon();
        }

        #endregion Constructors

        #region Properties

        public static string DefaultFormTitle
        {
            get { return defaultFormTitle ?? string.Empty; }
            set { defaultFormTitle = value; }
        }

        public TranslationErrorItem[] TranslationErrors
        {
            get
            {
                // A new list is built on every read, so entries added by the source never end up
                // in translationErrors.
                List<TranslationErrorItem> items = new List<TranslationErrorItem>();
                items.AddRange(translationErrors.ToArray());

                LocalizationSource.GetTranslationErrors(this, items);

                return items.ToArray();
            }
        }

        /// <summary>
        /// Escape closes the form with DialogResult.Cancel.
        /// </summary>
        [DefaultValue(false)]
        public bool CloseOnEscape { get; set; }

        protected virtual bool CanTranslateTitle => true;

        protected virtual bool CanTranslateToolTip => true;

        protected ComboBoxEnumHelper Combo => comboBoxEnumHelper;

        /// <summary>
        /// Used as the title only when the form type has no translated title.
        /// </summary>
        protected virtual string FormTitle => DefaultFormTitle;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual string PlacementID => null;

        protected SecretKeyHelper SecretKey => secretKeyHelper;

        protected virtual bool SupportTranslation => true;

        private string PlacementKey
        {
            // DefaultPlacementID maps to the type name, so FrmBatchAddDataEntries is stored under
            // "FrmBatchAddDataEntries". Any other value is used as the key as it stands.
            get { return PlacementID == DefaultPlacementID ? GetType().Name : PlacementID; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The bounds and window state of the form, as XML.
        /// </summary>
        public static string GetPlacement(Form form)
        {
            // When the form is maximized or minimized, RestoreBounds gives its normal-state
            // rectangle, so a restored form keeps the size it had before maximizing.
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            // Minimized is saved as Normal so the form never reopens minimized. A result looks
            // like <Placement Left="10" Top="20" Width="800" Height="600" WindowState="Maximized"
            // />.
            XElement element = new XElement("Placement",
                new XAttribute("Left", bounds.Left),
                new XAttribute("Top", bounds.Top),
                new XAttribute("Width", bounds.Width),
                new XAttribute("Height", bounds.Height),
                new XAttribute("WindowState", form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState));
            return element.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Applies a placement from GetPlacement. False when there is none, it cannot be read, or it
        /// would put the form outside every screen.
        /// </summary>
        public static bool SetPlacement(Form form, string placementXml)
        {
            // With no saved placement the result is false, and OnLoad then centres the form.
            if (string.IsNullOrEmpty(placementXml))
            {
                return false;
            }

            try
            {
                XElement element = XElement.Parse(placementXml);
                // A missing attribute casts to null, and int.Parse or Enum.Parse then throws
                // ArgumentNullException. That is an ArgumentException, so the catch below turns it
                // into false.
                Rectangle bounds = new Rectangle(
                    int.Parse((string)element.Attribute("Left"), CultureInfo.InvariantCulture),
                    int.Parse((string)element.Attribute("Top"), CultureInfo.InvariantCulture),
                    int.Parse((string)element.Attribute("Width"), CultureInfo.InvariantCulture),
                    int.Parse((string)element.Attribute("Height"), CultureInfo.InvariantCulture));
                FormWindowState state = (FormWindowState)Enum.Parse(typeof(FormWindowState), (string)element.Attribute("WindowState"));

                // Any overlap with a screen's working area is accepted, so a window that is only
                // partly visible is still restored.
                if (bounds.Width <= 0 || bounds.Height <= 0 || !IsOnScreen(bounds))
                {
                    return false;
                }

                // Manual makes Windows use the location set here instead of the form's own start
                // position.
                form.StartPosition = FormStartPosition.Manual;
                // Only resizable borders get the saved size; fixed-size dialogs are only moved.
                if (form.FormBorderStyle == FormBorderStyle.Sizable || form.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    form.Bounds = bounds;
                }
                else
                {
                    form.Location = bounds.Location;
                }

                // The state is set after the bounds, so a maximized form still remembers the saved
                // rectangle as its normal size.
                form.WindowState = state;
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is System.Xml.XmlException || ex is OverflowException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the text of a button that shows or hides the password of the text box; a button
        /// showing an image keeps it and gets the text as its accessible name.
        /// </summary>
        public static void SetViewButtonText(PasswordTextBox txtPassword, Button butViewPassword)
        {
            // The keys are "butHide" while the password is revealed and "butView" otherwise; with
            // no translation the key itself is the text.
            string text = GetTranslation(txtPassword.IsRevealed ? "butHide" : "butView");
            if (butViewPassword.Image == null)
            {
                butViewPassword.Text = text;
            }
            else
            {
                butViewPassword.AccessibleName = text;
            }
        }

        public virtual void HideSlidings()
        {
        }

        public void AddTranslationErrorItem(string controlName, string defaultText)
        {
            // The first item recorded for a control name is kept; later default texts for it are
            // ignored.
            foreach (TranslationErrorItem translationError in translationErrors)
            {
                if (translationError.ControlName == controlName)
                {
                    return;
                }
            }

            translationErrors.Add(new TranslationErrorItem(controlName, defaultText));
        }

        public void AddTranslationErrorItems(TranslationErrorItem[] items)
        {
            foreach (TranslationErrorItem item in items)
            {
                AddTranslationErrorItem(item.ControlName, item.DefaultText);
            }
        }

        public virtual bool CanTranslateControl(Control control)
        {
            return true;
        }

        public void ClearTranslationErrors()
        {
            translationErrors.Clear();
        }

        public bool LoadPlacement()
        {
            // In the designer this reports success without reading the options.
            if (DesignMode)
            {
                return true;
            }

            return SetPlacement(this, OptionManager.OptionExtension.GetPlacement(PlacementKey));
        }

        public void SavePlacement()
        {
            // A form with no PlacementID has nothing to save.
            if (string.IsNullOrEmpty(PlacementKey))
            {
                return;
            }

            OptionManager.OptionExtension.SavePlacement(PlacementKey, GetPlacement(this));
        }

        public void ShowTranslationErrors()
        {
            LocalizationSource.ShowTranslationErrors(TranslationErrors);
        }

        public Control ToControl()
        {
            return this;
        }

        public Form ToForm()
        {
            return this;
        }

        public virtual void Translate()
        {
            // Translate also runs from the constructor, so any failure is shown as a message
            // rather than stopping the form from being built.
            try
            {
                // Without translation support only the title is translated; the hooks and the
                // controls are skipped.
                if (SupportTranslation)
                {
                    // CustomTranslate runs after the control and title passes, so text it sets is
                    // not overwritten by the source.
                    BeforeTranslate();
                    TranslateControls();
                    TranslateFormTitle();
                    CustomTranslate();
                    AfterTranslate();
                }
                else
                {
                    TranslateFormTitle();
                }
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(ex.ToString(), false);
            }
        }

        /// <summary>
        /// The text of a key in the current language, or the key itself when there is none.
        /// </summary>
        protected internal static string GetTranslation(string str)
        {
            // For example, "butView" with no translation returns "butView".
            string text = LocalizationManager.Source == null ? null : LocalizationManager.Source.GetTranslation(str);
            return string.IsNullOrEmpty(text) ? str : text;
        }

        /// <summary>
        /// The translated title of a form type ("FrmName_Text"), or null when there is none.
        /// </summary>
        protected internal static string GetTitleTranslation(Type formType)
        {
            if (formType == null || LocalizationManager.Source == null)
            {
                return null;
            }

            // FrmAzureSwapVip is looked up as "FrmAzureSwapVip_Text"; TranslateFormTitle treats a
            // null or empty answer as no translation.
            return LocalizationManager.Source.GetTranslation(formType.Name + "_Text");
        }

        protected virtual void AfterTranslate()
        {
        }

        protected virtual void BeforeTranslate()
        {
        }

        protected void CancelClose()
        {
            // Setting DialogResult.None inside a button's handler keeps a modal dialog open, even
            // when the button has its own DialogResult.
            DialogResult = DialogResult.None;
        }

        protected virtual void CustomTranslate()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            comboBoxEnumHelper.Dispose();
        }

        protected virtual void DoInitializeComponent()
        {
            KeyPreview = true;

            SecretKey.RegisterKeySequence(new SecretKeyHelper.HiddenKeys("WHOIS", "Show the form name", SecretKeyWhoIs));
        }

        /// <summary>
        /// False when control is one of the given controls, true otherwise.
        /// </summary>
        protected bool IsExcluded(Control control, params Control[] array)
        {
            // Controls are compared by reference; with no controls given the result is true.
            foreach (Control c in array)
            {
                if (control == c)
                {
                    return false;
                }
            }

            return true;
        }

        protected void LoadOptionItem(ListViewGroup group, string propertyName)
        {
            // For example, property "AutoSave" looks up the resource "chkAutoSave".
            string translationKey = "chk" + propertyName;
            string text = UIResources.ResourceManager.GetString(translationKey);
            if (string.IsNullOrEmpty(text))
            {
                // A missing resource text is recorded as a translation error, and the raw property
                // name is shown instead.
                AddTranslationErrorItem(translationKey, propertyName);
                text = propertyName;
            }

            ListViewItem item = new ListViewItem(BusinessResources.CharSpace + text);
            item.Tag = propertyName;
            // The named option property must hold a bool, because the value is unboxed with a
            // cast.
            item.Checked = (bool)ReflectionUtils.GetPropertyValue(OptionManager.Options, propertyName);
            group.Items.Add(item);
            // The item goes into both the group and the list view, because a group only classifies
            // items that belong to the list view.
            group.ListView.Items.Add(item);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (string.IsNullOrEmpty(PlacementID))
            {
                return;
            }

            SavePlacement();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Alt+Insert on its own centres the form; returning here keeps Insert out of the
            // secret key sequence.
            if (e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.Insert)
            {
                WinFormsUtils.CenterScreen(this);
                return;
            }

            if (e.Alt && !e.Shift && e.Control && e.KeyCode == Keys.Insert)
            {
                // An empty MinimumSize leaves the size unchanged, and the form is only centred.
                if (!MinimumSize.IsEmpty)
                {
                    Size = MinimumSize;
                }

                WinFormsUtils.CenterScreen(this);
                return;
            }

            // Any other Ctrl+Alt key is passed to the secret key helper when it is ready.
            if (SecretKey.IsReady && e.Control && e.Alt)
            {
                SecretKey.SendKey(e.KeyCode);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (string.IsNullOrEmpty(PlacementID))
            {
                return;
            }

            // A missing, unreadable or off-screen placement falls back to centring the form.
            if (!LoadPlacement())
            {
                CenterToScreen();
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape is caught in ProcessDialogKey before the focused control sees it; returning
            // true marks it as handled.
            if (CloseOnEscape && keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected void SaveOptionItem(ListView listView, string propertyName)
        {
            foreach (ListViewItem item in listView.Items)
            {
                // The Tag holds the property name set by LoadOptionItem, and only the first
                // matching item is saved.
                if (((string)item.Tag) == propertyName)
                {
                    ReflectionUtils.SetPropertyValue(OptionManager.Options, propertyName, item.Checked);
                    break;
                }
            }
        }

        protected virtual void TranslateControl(Control control)
        {
            // The source translates the control itself. FreBase frames then translate their own
            // children, ITranslateControl controls stop the walk, and any other control is walked
            // recursively.
            if (control.IsTranslateControl() && CanTranslateControl(control))
            {
                LocalizationManager.Source.TranslateControl(this, control);
            }

            if (control is Frames.FreBase)
            {
                ((Frames.FreBase)control).Translate(this);
                return;
            }

            if (control is ITranslateControl)
            {
                return;
            }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                TranslateControl(control.Controls[i]);
            }
        }

        protected void TranslateControls()
        {
            if (LocalizationManager.Source == null)
            {
                return;
            }

            for (int i = 0; i < Controls.Count; i++)
            {
                TranslateControl(Controls[i]);
            }

            if (!CanTranslateToolTip)
            {
                return;
            }

            // Only a tool tip held in a field named toolTip is found; forms without that field
            // skip this step.
            ToolTip toolTips = ReflectionUtils.ReadFieldValue(this, "toolTip", true) as ToolTip;
            if (toolTips != null)
            {
                LocalizationManager.TranslateToolTip(this, toolTips);
            }
        }

        protected virtual void TranslateFormTitle()
        {
            if (!CanTranslateTitle)
            {
                return;
            }

            // The translated title comes first, then FormTitle; if both are empty, Text keeps its
            // designed value.
            string translatedFormTitle = GetTitleTranslation(GetType());
            if (!string.IsNullOrEmpty(translatedFormTitle))
            {
                Text = translatedFormTitle;
            }
            else if (!string.IsNullOrEmpty(FormTitle))
            {
                Text = FormTitle;
            }
        }

        private static bool IsOnScreen(Rectangle bounds)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(bounds))
                {
                    return true;
                }
            }

            return false;
        }

        private void Initialize()
        {
            // This runs inside the base constructor, so derived constructor bodies and the fields
            // they set have not run yet.
            DoInitializeComponent();

            Translate();

            Font = FontManager.DefaultFont;
        }

        private void SecretKeyWhoIs(object sender, EventArgs eventArgs)
        {
            // Called by the WHOIS key sequence registered in DoInitializeComponent; it shows the
            // form's Name.
            UIManager.ShowMessage(Name);
        }

        private void SetIcon()
        {
            Icon = UIManager.ApplicationIcon;
        }

        #endregion Methods
    }
}
