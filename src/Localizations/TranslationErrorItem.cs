namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// A text that has no translation: the key looked up and the text shown instead.
    /// </summary>
    public class TranslationErrorItem
    {
        public TranslationErrorItem(string controlName, string defaultText)
        {
            this.ControlName = controlName;
            this.DefaultText = defaultText;
        }

        public string ControlName { get; private set; }

        public string DefaultText { get; private set; }

        public override string ToString()
        {
            return this.ControlName + " = " + this.DefaultText;
        }
    }
}
