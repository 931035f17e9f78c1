/*
 * Captures a snapshot of a fixed set of current option values, storing a hash of the shortcut
 * definitions instead of the definitions themselves. The snapshot can be turned into a string
 * through SerializationManager. Current builds a fresh snapshot on every access, so a saved
 * snapshot and a new one can be compared.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	[System.Xml.Serialization.XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")] // Required for no reference to the App
	[System.Serializable()]
	public class OptionRestart
	{
		public static OptionRestart Current
		{
			// The result is not cached: each read calls the constructor, which reads
			// OptionManager.Options at that moment.
			get { return new OptionRestart(); }
		}

		/// <summary>
		/// XmlSerializer also calls this public parameterless constructor when deserializing. The
		/// current option values are read first, and any values present in the stored data then
		/// overwrite them.
		/// </summary>
		public OptionRestart()
		{
			this.Language = OptionManager.Options.CurrentLanguage;
			this.LocalLogRecord = OptionManager.Options.LocalLogRecord;
            this.OldUI = OptionManager.Options.OldUI;
            this.UseBasicUI = OptionManager.Options.UseBasicUI;
            this.UseModernStyle = OptionManager.Options.UseModernStyle;
            this.HighlightActiveTab = OptionManager.Options.HighlightActiveTab;
            this.UseConnectionColorInTabText = OptionManager.Options.UseConnectionColorInTabText;
            this.DisableRibbon = OptionManager.Options.DisableRibbon;
            this.ShowTreeViewGroupLast = OptionManager.Options.ShowTreeViewGroupLast;
            this.TreeViewItemHeight = OptionManager.Options.TreeViewItemHeight;
            this.QuickConnectSorted = OptionManager.Options.QuickConnectSorted;
            this.DisableScrollBarTheme = OptionManager.Options.DisableScrollbarTheme;
            // Only the hash is kept, so any change to the shortcut definitions appears as a
            // different value here.
            this.ShorcutDefinitionHash = ShortcutManager.GetShortcutDefinitionHash(OptionManager.Options.ShortcutDefinitions);
            this.UseClassicDashboard = OptionManager.Options.UseClassicDashboard;
		}

        public bool DisableRibbon
        {
            get;
            set;
        }

        public bool DisableScrollBarTheme { get; set; }

        public bool HighlightActiveTab { get; set; }

        public bool UseConnectionColorInTabText
        {
            get;
            set;
        }

		public string Language { get; set; }

		public LocalLogRecordType LocalLogRecord { get; set; }

        public bool OldUI
        {
            get;
            set;
        }

        public bool QuickConnectSorted
        {
            get;
            set;
        }

        public string ShorcutDefinitionHash
        {
            get;
            set;
        }

        public bool ShowTreeViewGroupLast { get; set; }

        public int TreeViewItemHeight
        {
            get;
            set;
        }

        public bool UseBasicUI
        {
            get;
            set;
        }

        public bool UseClassicDashboard
        {
            get;
            set;
        }

        public bool UseModernStyle { get; set; }

		public override string ToString()
		{
			// The string form is whatever SerializationManager produces for all the public
			// properties below.
			return SerializationManager.SaveObjectToString(this);
		}

	}
}
