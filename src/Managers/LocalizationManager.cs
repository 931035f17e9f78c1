/*
 * Keeps one LocalizationSource in Source and routes every lookup through it. Initialize sets
 * Source from the start-up user interface culture, and it is replaced whenever CurrentLanguage is
 * set. While Source is null, lookups fall back to built-in English, to a readable form of the
 * name, or to the key itself. Forms and frames are translated by walking their control tree under
 * one translation root, and menus by walking their item tree. The installed languages are read
 * once from the satellite folders beside the program and cached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Localizations;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The user interface language: the installed languages, the current one, and the lookup of
    /// translated texts for forms, frames, menus, tool tips and enum values.
    /// </summary>
    public static class LocalizationManager
    {
        #region Constants

        /// <summary>
        /// Used when no language is given and when a name is not a known culture, and always listed
        /// as the first language in LanguageInfos.
        /// </summary>
        private const string DEFAULT_LANGUAGE = "en-US";

        #endregion

        #region Nested Types

        /// <summary>
        /// An installed user interface language.
        /// </summary>
        public class LanguageInfo
        {
            /// <summary>
            /// Keeps the culture's name for matching and its native name for display, so each
            /// language appears in its own words.
            /// </summary>
            public LanguageInfo(CultureInfo culture, string version)
            {
                this.CultureName = culture.Name;
                this.DisplayName = culture.NativeName;
                this.Version = version;
            }

            public string CultureName { get; private set; }

            public string DisplayName { get; private set; }

            public string Version { get; private set; }

            /// <summary>
            /// Combo boxes show items through ToString, so the language list shows the native
            /// names.
            /// </summary>
            public override string ToString()
            {
                return this.DisplayName;
            }
        }

        /// <summary>
        /// Messages of the managers and openers; each is looked up in the current language unless
        /// DirectMode is set, and otherwise stays in its built-in words.
        /// </summary>
        public static class Resources
        {
            public static bool DirectMode { get; set; }

            /// <summary>
            /// Each property looks up the translation under its own name as the key and gives the
            /// English text when there is none. Texts with {0} or {1} are meant for string.Format.
            /// </summary>
            public static string CiscoVPNInstallationPathLabel { get { return Get("CiscoVPNInstallationPathLabel", "Cisco VPN installation path"); } }
            public static string ClosingCiscoVPNConnection { get { return Get("ClosingCiscoVPNConnection", "Closing Cisco VPN connection..."); } }
            public static string ClosingSonicWallVPNConnection { get { return Get("ClosingSonicWallVPNConnection", "Closing SonicWall VPN connection..."); } }
            public static string ClosingVPNConnection { get { return Get("ClosingVPNConnection", "Closing VPN connection..."); } }
            public static string DoYouWantToQuit { get { return Get("DoYouWantToQuit", "Do you want to quit {0}?"); } }
            public static string FrmSelectRDPDrives_DiskDrives { get { return Get("FrmSelectRDPDrives_DiskDrives", "Disk Drives"); } }
            public static string lblDownloadingXKbOfYKb { get { return Get("lblDownloadingXKbOfYKb", "Downloading {0} KB of {1} KB"); } }
            public static string NewVersionAvailable { get { return Get("NewVersionAvailable", "A new version ({0}) is available. Do you want to download it?"); } }
            public static string OpeningCiscoVPNConnection { get { return Get("OpeningCiscoVPNConnection", "Opening Cisco VPN connection..."); } }
            public static string OpeningSonicWallVPNConnection { get { return Get("OpeningSonicWallVPNConnection", "Opening SonicWall VPN connection..."); } }
            public static string OpeningVPNConnection { get { return Get("OpeningVPNConnection", "Opening VPN connection..."); } }
            public static string PingForVPN { get { return Get("PingForVPN", "Ping for VPN..."); } }
            public static string SonicWallVPNInstallationPathLabel { get { return Get("SonicWallVPNInstallationPathLabel", "SonicWall VPN installation path"); } }
            public static string UnableToConnectCiscoVPN { get { return Get("UnableToConnectCiscoVPN", "Unable to connect the Cisco VPN."); } }
            public static string UnableToConnectCiscoVPNProfileNotSpecified { get { return Get("UnableToConnectCiscoVPNProfileNotSpecified", "Unable to connect the Cisco VPN: the profile is not specified."); } }
            public static string UnableToConnectCiscoVPNWithArguments { get { return Get("UnableToConnectCiscoVPNWithArguments", "Unable to connect the Cisco VPN with the arguments {0}."); } }
            public static string UnableToConnectSonicWallVPN { get { return Get("UnableToConnectSonicWallVPN", "Unable to connect the SonicWall VPN."); } }
            public static string UnableToConnectSonicWallVPNMissingProfileParameter { get { return Get("UnableToConnectSonicWallVPNMissingProfileParameter", "Unable to connect the SonicWall VPN: the profile parameter is missing."); } }
            public static string UnableToConnectVPNWithParameter { get { return Get("UnableToConnectVPNWithParameter", "Unable to connect the VPN with {0}."); } }
            public static string UnableToDisconnectCiscoVPN { get { return Get("UnableToDisconnectCiscoVPN", "Unable to disconnect the Cisco VPN."); } }
            public static string UnableToDisconnectSonicWallVPN { get { return Get("UnableToDisconnectSonicWallVPN", "Unable to disconnect the SonicWall VPN."); } }
            public static string UnableToDisconnectVPNWithRasdial { get { return Get("UnableToDisconnectVPNWithRasdial", "Unable to disconnect the VPN with rasdial."); } }
            public static string UnableToFindTheDownloadedSetup { get { return Get("UnableToFindTheDownloadedSetup", "Unable to find the downloaded setup: "); } }
            public static string UnableToOpenCommunicationSessionContinue { get { return Get("UnableToOpenCommunicationSessionContinue", "Unable to open the communication session. Do you want to continue?"); } }
            public static string UnableToOpenVPNContinue { get { return Get("UnableToOpenVPNContinue", "Unable to open the VPN. Do you want to continue?"); } }
            public static string VersionIsUpToDate { get { return Get("VersionIsUpToDate", "Your version is up to date."); } }

            private static string Get(string key, string text)
            {
                // Source is null until Initialize or CurrentLanguage has run, so texts read before
                // then stay in English.
                if (DirectMode || Source == null)
                {
                    return text;
                }
                var translation = Source.GetTranslation(key);
                // An empty translation counts as missing, so an untranslated key never yields an
                // empty message.
                return string.IsNullOrEmpty(translation) ? text : translation;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Filled by the first read of LanguageInfos and never cleared, so satellite folders added
        /// later are not picked up during the same run.
        /// </summary>
        private static LanguageInfo[] languageInfos;

        #endregion

        #region Properties

        public static string CurrentDateFormat
        {
            // Reads the thread's formatting culture, which CurrentLanguage leaves unchanged.
            get { return Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern; }
        }

        public static string CurrentDateTimeFormat
        {
            get
            {
                var format = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                // Joins the short date and long time patterns with a space; under en-US this gives
                // M/d/yyyy h:mm:ss tt.
                return format.ShortDatePattern + " " + format.LongTimePattern;
            }
        }

        /// <summary>
        /// The culture name of the user interface language; setting it switches the thread's
        /// user interface culture and the translation source.
        /// </summary>
        public static string CurrentLanguage
        {
            get { return Thread.CurrentThread.CurrentUICulture.Name; }
            set
            {
                // An empty value means en-US, and an unknown name also ends up as en-US through
                // CreateCultureInfo.
                var culture = CreateCultureInfo(string.IsNullOrEmpty(value) ? DEFAULT_LANGUAGE : value);
                Thread.CurrentThread.CurrentUICulture = culture;
                // Also set as the default so that threads started afterwards get the same
                // language. Only the user interface culture changes, not date and number
                // formatting.
                CultureInfo.DefaultThreadCurrentUICulture = culture;
                // A new source is built for the culture, so later lookups read the new language;
                // texts already shown are not changed here.
                Source = new LocalizationSource(culture);
            }
        }

        /// <summary>
        /// The installed languages: the built-in English and each satellite resource folder
        /// beside the program, with the version of its resource assembly.
        /// </summary>
        public static LanguageInfo[] LanguageInfos
        {
            get
            {
                if (languageInfos == null)
                {
                    // The built-in English always comes first and carries the program's own
                    // version.
                    var list = new List<LanguageInfo> { new LanguageInfo(CreateCultureInfo(DEFAULT_LANGUAGE), SystemManager.AssemblyVersion) };
                    // A satellite is named after the executing assembly: for a program file named
                    // App.exe, it is App.resources.dll inside a folder named after the culture.
                    var resourceFile = Path.GetFileNameWithoutExtension(SystemManager.AssemblyExecutingLocation) + ".resources.dll";
                    foreach (var directory in Directory.GetDirectories(FileManager.ApplicationDirectory))
                    {
                        var satellite = Path.Combine(directory, resourceFile);
                        if (!File.Exists(satellite))
                        {
                            continue;
                        }
                        try
                        {
                            // The folder name is taken as the culture name. A folder whose name is
                            // not a culture throws, is logged and is skipped, so the scan does not
                            // stop.
                            var culture = CultureInfo.GetCultureInfo(Path.GetFileName(directory));
                            list.Add(new LanguageInfo(culture, AssemblyName.GetAssemblyName(satellite).Version.ToString()));
                        }
                        catch (Exception e)
                        {
                            LogManager.LogSilentError(e, true);
                        }
                    }
                    languageInfos = list.ToArray();
                }
                return languageInfos;
            }
        }

        /// <summary>
        /// The culture the program started with, before the language option changed it.
        /// </summary>
        public static CultureInfo OriginalCultureInfo { get; private set; }

        public static LocalizationSource Source { get; private set; }

        #endregion

        #region Methods

        public static CultureInfo CreateCultureInfo(string languageId)
        {
            try
            {
                return CultureInfo.GetCultureInfo(languageId);
            }
            catch (CultureNotFoundException)
            {
                // A name unknown to the system falls back to en-US instead of throwing.
                return CultureInfo.GetCultureInfo(DEFAULT_LANGUAGE);
            }
        }

        public static string GetEntryCountLabel(int count)
        {
            // Plain English, not looked up: 1 gives "1 entry", while 0 and 2 give "0 entries" and
            // "2 entries".
            return string.Format(CultureInfo.CurrentCulture, count == 1 ? "{0} entry" : "{0} entries", count);
        }

        /// <summary>
        /// The translated text of an enum value (key "EnumType_Value"), else its name in words.
        /// </summary>
        public static string GetEnumText<T>(T value)
        {
            // The enum type comes from the value itself and no root is given, so only the shared
            // key is tried.
            return GetEnumText(value.GetType(), value, null);
        }

        public static string GetEnumText(Type enumType, object value, ITranslationRoot root)
        {
            // Enum.GetName returns null for a value that has no member of its own, such as a
            // combination of flags, so the number itself is used as the name.
            var name = Enum.GetName(enumType, value) ?? Convert.ToString(value, CultureInfo.InvariantCulture);
            string text = null;
            if (Source != null)
            {
                // When a root is given, the key specific to it, Root_EnumType_Value, is tried
                // before the shared EnumType_Value key.
                if (root != null)
                {
                    text = Source.GetTranslation(root.Name + "_" + enumType.Name + "_" + name);
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = Source.GetTranslation(enumType.Name + "_" + name);
                }
            }
            // When there is no translation at all, the member name is split into words by
            // SplitWords.
            return string.IsNullOrEmpty(text) ? SplitWords(name) : text;
        }

        public static string GetUIText(string name)
        {
            return GetUIText(name, true);
        }

        /// <summary>
        /// The translation of a user interface key; the key itself when there is none, which is
        /// logged unless logMissing is off.
        /// </summary>
        public static string GetUIText(string name, bool logMissing)
        {
            var text = Source != null ? Source.GetTranslation(name) : null;
            if (string.IsNullOrEmpty(text))
            {
                if (logMissing)
                {
                    LogManager.LogDebug("Missing translation: " + name);
                }
                // Returning the key keeps a missing text visible on screen instead of leaving it
                // blank.
                return name;
            }
            return text;
        }

        public static string GetYesNo(bool value)
        {
            var text = Source != null ? Source.GetTranslation(value ? "lblYes" : "lblNo") : null;
            // Uses the keys lblYes and lblNo, with English Yes or No when they are unset.
            return string.IsNullOrEmpty(text) ? (value ? "Yes" : "No") : text;
        }

        /// <summary>
        /// Keeps the start culture and reads texts in the current user interface language until
        /// the options set theirs (see CurrentLanguage).
        /// </summary>
        public static void Initialize()
        {
            // It is the formatting culture that is kept here, not the user interface culture.
            OriginalCultureInfo = Thread.CurrentThread.CurrentCulture;
            Source = new LocalizationSource(Thread.CurrentThread.CurrentUICulture);
        }

        public static void LoadLanguages(ComboBox comboBox, string currentLanguage)
        {
            // BeginUpdate holds repainting while the list is refilled, and the finally block makes
            // sure EndUpdate runs even if reading the languages throws.
            comboBox.BeginUpdate();
            try
            {
                comboBox.Items.Clear();
                foreach (var languageInfo in LanguageInfos)
                {
                    comboBox.Items.Add(languageInfo);
                    // Matching ignores case, so en-us selects en-US. When nothing matches, the
                    // first language (en-US) is selected below.
                    if (string.Equals(languageInfo.CultureName, currentLanguage, StringComparison.OrdinalIgnoreCase))
                    {
                        comboBox.SelectedItem = languageInfo;
                    }
                }
                if (comboBox.SelectedIndex < 0 && comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }
            }
            finally
            {
                comboBox.EndUpdate();
            }
        }

        /// <summary>
        /// The translation of a control of the root, or null when there is none.
        /// </summary>
        public static string Translate(ITranslationRoot root, string controlName)
        {
            return Source != null ? Source.GetTranslation(root, controlName) : null;
        }

        public static void TranslateContextMenu(Control owner, ToolStrip menu)
        {
            // An owner that is not a translation root passes null as the root.
            TranslateItems(owner as ITranslationRoot, menu.Items);
        }

        /// <summary>
        /// Translates a frame's controls under the frame's own name.
        /// </summary>
        public static void TranslateFrame(Control frame)
        {
            if (frame == null || Source == null)
            {
                return;
            }
            // A frame that is not a translation root gets a root named after it, so its keys are
            // looked up under the frame's Name.
            var root = frame as ITranslationRoot ?? new NamedRoot(frame.Name);
            TranslateChildren(root, frame);
        }

        /// <summary>
        /// Each tool tip of the owner's controls, from the key "controlName_ToolTip".
        /// </summary>
        public static void TranslateToolTip(Control owner, ToolTip toolTip)
        {
            if (Source == null)
            {
                return;
            }
            // As in TranslateFrame, an owner that is not a root gets a root named after it.
            var root = owner as ITranslationRoot ?? new NamedRoot(owner.Name);
            TranslateToolTips(root, owner, toolTip);
        }

        private static string SplitWords(string name)
        {
            var builder = new StringBuilder(name.Length + 8);
            for (int i = 0; i < name.Length; i++)
            {
                var c = name[i];
                // A space goes before a capital that follows a lowercase letter, and before the
                // last capital of a run when a lowercase letter follows it. For example,
                // RemoteDesktop gives Remote Desktop and HTTPServer gives HTTP Server.
                if (i > 0 && char.IsUpper(c) && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                {
                    builder.Append(' ');
                }
                // Underscores become spaces, so Value_Two gives Value Two.
                builder.Append(c == '_' ? ' ' : c);
            }
            return builder.ToString();
        }

        private static void TranslateChildren(ITranslationRoot root, Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Source.TranslateControl(root, control);
                // Controls that implement ITranslateControl are not descended into, so their
                // children are left out of this walk.
                if (!(control is ITranslateControl))
                {
                    TranslateChildren(root, control);
                }
            }
        }

        private static void TranslateItems(ITranslationRoot root, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // Unnamed items are skipped together with their sub items, because the continue
                // comes before the recursion.
                if (string.IsNullOrEmpty(item.Name) || Source == null)
                {
                    continue;
                }
                var text = Source.GetTranslation(root, item.Name);
                // An empty translation keeps the text set in the designer.
                if (!string.IsNullOrEmpty(text))
                {
                    item.Text = text;
                }
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    TranslateItems(root, dropDown.DropDownItems);
                }
            }
        }

        private static void TranslateToolTips(ITranslationRoot root, Control parent, ToolTip toolTip)
        {
            foreach (Control control in parent.Controls)
            {
                // Only controls that already show a tool tip get a translated one, but the walk
                // still descends into every child.
                if (!string.IsNullOrEmpty(control.Name) && !string.IsNullOrEmpty(toolTip.GetToolTip(control)))
                {
                    var text = Source.GetTranslation(root, control.Name + "_ToolTip");
                    if (!string.IsNullOrEmpty(text))
                    {
                        toolTip.SetToolTip(control, text);
                    }
                }
                TranslateToolTips(root, control, toolTip);
            }
        }

        #endregion

        #region Nested Types (private)

        /// <summary>
        /// A translation root made from a bare name, for controls that are not roots themselves.
        /// </summary>
        private class NamedRoot : ITranslationRoot
        {
            public NamedRoot(string name)
            {
                this.Name = name;
            }

            public string Name { get; private set; }
        }

        #endregion
    }
}
