/*
 * Captures, at construction, a set of display, language and tree options from
 * OptionManager.Options, plus a hash of the shortcut definitions. Current hands out a fresh
 * snapshot, and ToString turns a snapshot into its serialized text through SerializationManager.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
	[Serializable()]
	[System.Xml.Serialization.XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class RestartOptions
	{
		public RestartOptions()
		{
			Language = OptionManager.Options.CurrentLanguage;
			OldUI = OptionManager.Options.OldUI;
			UseBasicUI = OptionManager.Options.UseBasicUI;
			UseModernStyle = OptionManager.Options.UseModernStyle;
			DisableRibbon = OptionManager.Options.DisableRibbon;
			ShowTreeViewGroupLast = OptionManager.Options.ShowTreeViewGroupLast;
			QuickConnectSorted = OptionManager.Options.QuickConnectSorted;
			DisableScrollBarTheme = OptionManager.Options.DisableScrollbarTheme;
			// Only a hash of the shortcut definitions is kept, not the definitions themselves.
			ShorcutDefinitionHash = ShortcutManager.GetShortcutDefinitionHash(OptionManager.Options.ShortcutDefinitions);

		}
		public static RestartOptions Current
		{
			// Every read builds a new instance from the options as they are at that moment, so two
			// reads taken around an option change hold different values.
			get { return new RestartOptions(); }
		}



		public bool DisableRibbon { get; set; }

		public bool DisableScrollBarTheme { get; set; }

		public string Language { get; set; }

		public bool OldUI { get; set; }

		public bool QuickConnectSorted { get; set; }

		public string ShorcutDefinitionHash { get; set; }

		public bool ShowTreeViewGroupLast { get; set; }

		public bool UseBasicUI { get; set; }

		public bool UseModernStyle { get; set; }

		/// <summary>
		/// Returns the serialized form of the object, not a readable summary.
		/// </summary>
		public override string ToString()
		{
			return SerializationManager.SaveObjectToString(this);
		}


	}
}
