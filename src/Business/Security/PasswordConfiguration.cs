/*
 * Holds a password generator's settings (character classes, length, counts, pattern and
 * pronounceable options) in a form XmlSerializer can store, plus a list of most recently used
 * patterns. BuildCharSet turns the character flags and the custom and excluded characters into a
 * PasswordCharSet. AddMRUPattern keeps the recent-pattern list ordered newest first and capped by
 * OptionManager.Options.MRUPasswordPatternMaxItem.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Security
{
    /// <summary>
    /// Password Configuration
    /// </summary>
    public sealed class PasswordConfiguration
    {
        #region Members
        [System.ComponentModel.DefaultValue("")]
        public string CustomCharacters { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string ExcludeCharacters { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ExcludeLookAlike { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeBrackets { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IncludeDigits { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeHighAnsi { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeHyphenate { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IncludeLowerCase { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeMinus { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeSpace { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeSpecialChar { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IncludeUnderline { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IncludeUpperCase { get; set; }

        [System.ComponentModel.DefaultValue(8)]
        public int Length { get; set; }

        /// <summary>
        /// The serialized form of the recent-pattern list, since MruPattern is ignored by
        /// XmlSerializer. The getter returns a copy; the setter refills the existing list rather
        /// than replacing it.
        /// </summary>
        public string[] MRUPatternArray
        {
            get
            {
                List<string> ret = new List<string>(this.MruPattern);
                return ret.ToArray();

            }
            set
            {
                mruPattern.Clear();

                foreach (string str in value)
                    mruPattern.Add(str);
            }
        }

        [System.ComponentModel.DefaultValue(PasswordGeneratorMode.SpecifiedSettings)]
        public PasswordGeneratorMode Mode { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool MorePronounceable { get; set; }

        /// <summary>
        /// Returns the live list, so changes made through it change this configuration.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> MruPattern
        {
            get
            {
                return mruPattern;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Name { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool NoRepeatingCharacters { get; set; }

        [System.ComponentModel.DefaultValue(1)]
        public int Numerics { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Pattern { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool PatternShuffleCharacters { get; set; }

        [System.ComponentModel.DefaultValue(PronounceableCaseMode.MixedCase)]
        public PronounceableCaseMode PronounceableCaseMode { get; set; }

        [System.ComponentModel.DefaultValue(1)]
        public int Syllables { get; set; }

        [System.ComponentModel.DefaultValue(1)]
        public int Symbols { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool XmlCompliant { get; set; }

        /// <summary>
        /// Being readonly, this list instance never changes, so MruPattern and MRUPatternArray
        /// always work on the same list.
        /// </summary>
        private readonly List<string> mruPattern = new List<string>();

        #endregion

        #region Constructors
        /// <summary>
        /// Password Configuration constructor
        /// </summary>
        public PasswordConfiguration()
        {
            // Assigns the non-false values named in the DefaultValue attributes, so properties
            // omitted from saved XML come back the same on load. Mode is not assigned here and
            // starts at its enum's zero value.
            this.Length = 8;
            this.Pattern = string.Empty;
            this.IncludeLowerCase = true;
            this.IncludeUpperCase = true;
            this.IncludeDigits = true;
            this.PatternShuffleCharacters = true;
            this.CustomCharacters = string.Empty;
            this.ExcludeCharacters = string.Empty;
            this.Syllables = 1;
            this.Numerics = 1;
            this.Symbols = 1;
            this.PronounceableCaseMode = PronounceableCaseMode.MixedCase;
            this.Name = string.Empty;
        }
        #endregion

        #region Methods
        public void AddMRUPattern(string pattern)
        {
            // With a maximum below 1 the method returns at once, leaving existing entries
            // untouched.
            if (OptionManager.Options.MRUPasswordPatternMaxItem < 1)
                return;

            // Removes the first existing copy and then inserts the pattern at the front, so a
            // repeated pattern moves up instead of appearing twice. With a maximum of 3 and
            // [a,b,c], adding b gives [b,a,c], and then adding d gives [d,b,a].
            this.mruPattern.Remove(pattern);
            this.mruPattern.Insert(0, pattern);

            // Trims from the oldest end. This also shrinks a loaded list that is longer than the
            // current maximum.
            while (this.mruPattern.Count > OptionManager.Options.MRUPasswordPatternMaxItem)
                this.mruPattern.RemoveAt(this.mruPattern.Count - 1);
        }

        public PasswordCharSet BuildCharSet()
        {
            // All additions happen before any removals, so an excluded character is dropped even
            // if a class or CustomCharacters added it.
            PasswordCharSet passwordCharSet = new PasswordCharSet();

            if (this.IncludeUpperCase)
                passwordCharSet.Add("ABCDEFGHIJKLMNOPQRSTUVWXYZ");
            if (this.IncludeLowerCase)
                passwordCharSet.Add("abcdefghijklmnopqrstuvwxyz");
            if (this.IncludeDigits)
                passwordCharSet.Add("0123456789");
            if (this.IncludeSpecialChar)
                passwordCharSet.Add(PasswordCharSet.SpecialChars);
            if (this.IncludeHighAnsi)
                passwordCharSet.Add(PasswordCharSet.HighAnsiChars);
            if (this.IncludeMinus)
                passwordCharSet.Add('-');
            if (this.IncludeUnderline)
                passwordCharSet.Add('_');
            if (this.IncludeSpace)
                passwordCharSet.Add(' ');
            if (this.IncludeBrackets)
                passwordCharSet.Add("[]{}()<>");

            // CustomCharacters is added whether or not any class flag is set.
            passwordCharSet.Add(this.CustomCharacters);

            // Tab, CR and LF are always removed, even when they come from CustomCharacters.
            passwordCharSet.Remove("\t\r\n");

            // Drops the letters and digits listed here, together with the vertical bar, when
            // look-alikes are excluded.
            if (this.ExcludeLookAlike)
                passwordCharSet.Remove("O0l1I|");

            if (this.ExcludeCharacters.Length > 0)
                passwordCharSet.Remove(this.ExcludeCharacters);

            return passwordCharSet;
        }
        #endregion
    }
}
