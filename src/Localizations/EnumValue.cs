namespace Daldevel.RemoteDesktopManager.Localizations
{
    /// <summary>
    /// An item of an enum combo box: the enum's number and its translated text.
    /// </summary>
    public class EnumValue
    {
        public EnumValue(int value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public string Text { get; private set; }

        public int Value { get; private set; }

        public override string ToString()
        {
            return this.Text;
        }
    }
}
