/*
 * Provides a ribbon-style base form that every derived form inherits shared behaviour from.
 * Construction runs DoInitializeComponent, then Translate, then applies the default font, and
 * finally sets the application icon. Translation walks the control tree and translates the title
 * with a fallback. It collects missing-translation entries in a per-form list, which is merged
 * with the localization source's own errors when they are reported. Window placement is restored
 * on load and saved on close under PlacementID, and keyboard handling recentres the window or
 * feeds Ctrl+Alt keys to a hidden key-sequence helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Localizations;
using static Daldevel.RemoteDesktopManager.Managers.OptionManager;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmBaseRibbon : DevExpress.XtraBars.Ribbon.RibbonForm, ITranslationRoot
    {
        #region Fields

        private readonly ComboBoxEnumHelper comboBoxEnumHelper = new ComboBoxEnumHelper();
        private readonly SecretKeyHelper secretKeyHelper = new SecretKeyHelper();

        /// <summary>
        /// Missing-translation entries recorded by this form; both add methods skip a ControlName
        /// already present, so names stay unique.
        /// </summary>
        private readonly List<TranslationErrorItem> translationErrors = new List<TranslationErrorItem>();

        #endregion Fields

        #region Constructors

        public FrmBaseRibbon() 
        {
            Initialize();
            SetIcon();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Builds a new array on every read: the local entries first, then whatever
        /// LocalizationSource appends for this form, so callers never touch the internal list.
        /// </summary>
        public TranslationErrorItem[] TranslationErrors
        {
            get
            {
                List<TranslationErrorItem> items = new List<TranslationErrorItem>();
                items.AddRange(translationErrors.ToArray());

                LocalizationSource.GetTranslationErrors(this, items);

                return items.ToArray();
            }
        }

        protected virtual bool CanTranslateTitle => true;

        protected virtual bool CanTranslateToolTip => true;

        protected ComboBoxEnumHelper Combo => comboBoxEnumHelper;

        /// <summary>
        /// The runtime type name, so each subclass gets its own key without overriding anything.
        /// </summary>
        protected string DefaultPlacementID => GetType().Name;

        protected virtual string FormTitle => FrmBase.DefaultFormTitle;

        /// <summary>
        /// Null by default, which makes OnLoad and OnFormClosed skip restoring and saving
        /// placement; override with a non-empty key to opt in.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual string PlacementID => null;

        protected SecretKeyHelper SecretKey => secretKeyHelper;

        protected virtual bool SupportTranslation => true;

        #endregion Properties

        #region Methods

        public static string GetPlacement(Form form)
        {
            return FrmBase.GetPlacement(form);
        }

        public static bool SetPlacement(Form form, string placementXml)
        {
            return FrmBase.SetPlacement(form, placementXml);
        }

        public static void SetViewButtonText(PasswordTextBox txtPassword, Button butViewPassword)
        {
            FrmBase.SetViewButtonText(txtPassword, butViewPassword);
        }

        public virtual void HideSlidings()
        {

        }

        /// <summary>
        /// Linear scan by ControlName; the first entry wins, so a later call with the same name but
        /// different default text is ignored.
        /// </summary>
        public void AddTranslationErrorItem(string controlName, string defaultText)
        {
            foreach (TranslationErrorItem translationError in translationErrors)
            {
                if (translationError.ControlName == controlName)
                {
                    return;
                }
            }
            translationErrors.Add(new TranslationErrorItem(controlName, defaultText));
        }

        /// <summary>
        /// Same duplicate check as AddTranslationErrorItem, applied per incoming item; duplicates
        /// inside items are also dropped because each added item joins translationErrors before the
        /// next one is checked.
        /// </summary>
        public void AddTranslationErrorItems(TranslationErrorItem[] items)
        {
            foreach (TranslationErrorItem item in items)
            {
                bool isFound = false;
                foreach (TranslationErrorItem translationError in translationErrors)
                {
                    if (translationError.ControlName == item.ControlName)
                    {
                        if (!isFound)
                            isFound = true;
                    }
                }

                if (!isFound)
                    translationErrors.Add(item);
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

        /// <summary>
        /// In the designer this reports success without reading stored options; otherwise the
        /// result of SetPlacement decides whether OnLoad falls back to centring.
        /// </summary>
        public bool LoadPlacement()
        {
            if (DesignMode)
            {
                return true;
            }

            return SetPlacement(this, OptionExtension.GetPlacement(PlacementID));
        }

        public void SavePlacement()
        {
            string xmlPlacement = GetPlacement(this);
            OptionExtension.SavePlacement(PlacementID, xmlPlacement);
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

        /// <summary>
        /// Order matters: BeforeTranslate, the control tree, the title, CustomTranslate and
        /// AfterTranslate all run before errors are shown, so entries added by the hooks are
        /// included. With SupportTranslation false only the title is set. Exceptions are shown in a
        /// message box rather than thrown, because this runs from the constructor.
        /// </summary>
        public virtual void Translate()
        {
             try
            {
                if (SupportTranslation) 
                {
                    BeforeTranslate();
                    TranslateControls();
                    TranslateFormTitle();
                    CustomTranslate();
                    AfterTranslate();
                    ShowTranslationErrors();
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

        protected static string GetTranslation(string str)
        {
            return FrmBase.GetTranslation(str);
        }

        protected virtual void AfterTranslate()
        {
        }

        protected virtual void BeforeTranslate()
        {
        }

        /// <summary>
        /// Setting DialogResult to None keeps a modal dialog open when called from a button handler
        /// whose DialogResult would otherwise close it.
        /// </summary>
        protected void CancelClose()
        {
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

        /// <summary>
        /// KeyPreview lets the form see key events before the focused control, so OnKeyDown
        /// receives the shortcuts and the WHOIS sequence.
        /// </summary>
        protected virtual void DoInitializeComponent()
        {
            KeyPreview = true;

            InitializeComponent();

            SecretKey.RegisterKeySequence(new SecretKeyHelper.HiddenKeys("WHOIS", "Show the form name", SecretKeyWhoIs));
        }

        protected bool IsExcluded(Control control, Control[] array)
        {
            foreach (Control c in array)
            {
                if (control == c)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up the label under "chk" plus the property name, so "ShowGrid" becomes
        /// "chkShowGrid"; a missing resource is recorded as a translation error. Checked is read by
        /// reflection from OptionManager.Options, and the property must be bool or the cast throws.
        /// Tag keeps the property name for SaveOptionItem.
        /// </summary>
        protected void LoadOptionItem(ListViewGroup group, string propertyName)
        {
            string translationKey = "chk" + propertyName;
            string text = UIResources.ResourceManager.GetString(translationKey);
            if (string.IsNullOrEmpty(text))
            {
                AddTranslationErrorItem(translationKey, propertyName);
            }

            ListViewItem item = new ListViewItem(text);
            item.Text = BusinessResources.CharSpace + text;
            item.Tag = propertyName;
            item.Checked = (bool)ReflectionUtils.GetPropertyValue(OptionManager.Options, propertyName);
            group.Items.Add(item);
            // The group only assigns the item to itself; it also has to be in the ListView's Items
            // to be displayed.
            group.ListView.Items.Add(item);
        }

        /// <summary>
        /// Saves after base handling, and only when PlacementID is non-empty.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (string.IsNullOrEmpty(PlacementID))
                return;
            SavePlacement();
        }

        /// <summary>
        /// Alt+Insert centres the window. Ctrl+Alt+Insert first resets Size to MinimumSize when one
        /// is set, then centres. Both return early, so Insert never reaches the secret key helper.
        /// Any other Ctrl+Alt key is forwarded once the helper is ready.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.Insert)
            {
                WinFormsUtils.CenterScreen(this);
                return;
            }

            if (e.Alt && !e.Shift && e.Control && e.KeyCode == Keys.Insert)
            {
                if (!MinimumSize.IsEmpty)
                {
                    Size = MinimumSize;
                }

                WinFormsUtils.CenterScreen(this);
                return;
            }

            if (SecretKey.IsReady && e.Control && e.Alt)
                SecretKey.SendKey(e.KeyCode);

        }

        /// <summary>
        /// If no stored placement can be applied, the form is centred on screen instead.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (string.IsNullOrEmpty(PlacementID))
                return;
            if (!LoadPlacement())
            {
                CenterToScreen();
            }
        }

        /// <summary>
        /// Writes back only the first item whose Tag matches; an unknown name leaves the option
        /// unchanged.
        /// </summary>
        protected void SaveOptionItem(ListView listView, string propertyName)
        {
            foreach (ListViewItem item in listView.Items)
            {
                if (((string)item.Tag) == propertyName)
                {
                    ReflectionUtils.SetPropertyValue(OptionManager.Options, propertyName, item.Checked);
                    break;
                }
            }
        }

        /// <summary>
        /// Recursive depth-first walk: a control is translated when it is marked for translation
        /// and CanTranslateControl allows it. An ITranslateControl ends the descent, so its
        /// children are not visited. The tooltip step looks up a field named "toolTip" by
        /// reflection.
        /// </summary>
        protected virtual void TranslateControl(Control control)
        {
            if (control.IsTranslateControl() && this.CanTranslateControl(control))
            {
                LocalizationManager.Source.TranslateControl(this, control);
            }

            if (control is ITranslateControl)
            {
                return;
            }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                this.TranslateControl(control.Controls[i]);
            }

            if (CanTranslateToolTip)
                return;

            ToolTip toolTips = ReflectionUtils.ReadFieldValue(this, "toolTip", true) as ToolTip;
            if (toolTips != null)
                LocalizationManager.TranslateToolTip(this, toolTips);
        }

        protected void TranslateControls()
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                this.TranslateControl(Controls[i]);
            }
        }

        /// <summary>
        /// Prefers the title translation found for the runtime type, then FormTitle; if both are
        /// empty, Text is left unchanged.
        /// </summary>
        protected virtual void TranslateFormTitle()
        {
            if (!this.CanTranslateTitle)
                return;

            string translatedFormTitle = FrmBase.GetTitleTranslation(GetType());
            if (!string.IsNullOrEmpty(translatedFormTitle))
            {
                Text = translatedFormTitle;
            }
            else if (!string.IsNullOrEmpty(this.FormTitle))
            {
                Text = FormTitle;
            }
        }

        /// <summary>
        /// Components are built before Translate so there are controls to walk; the default font is
        /// applied after translation.
        /// </summary>
        private void Initialize()
        {
            DoInitializeComponent();

            Translate();

            Font = FontManager.DefaultFont;

        }

        private void InitializeComponent()
        {
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Handler for the WHOIS key sequence; shows the form's Name so the open form can be
        /// identified.
        /// </summary>
        private void SecretKeyWhoIs(object sender, EventArgs eventArgs)
        {
            UIManager.ShowMessage(this.Name);
        }

        private void SetIcon()
        {
            Icon = UIManager.ApplicationIcon;
        }


        /// <summary>
        /// Explicit implementation that exposes the Control Name through the interface.
        /// </summary>
        string ITranslationRoot.Name => this.Name;


        #endregion Event Handlers
    }

}
