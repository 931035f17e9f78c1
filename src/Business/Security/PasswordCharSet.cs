/*
 * Keeps the characters a password may be drawn from in a list, for indexed access and stable
 * order, alongside a hash set that drops duplicates. Characters keep the order in which they were
 * first added. AddCharSet maps one placeholder letter to one or more of the constant groups.
 * Overlapping groups merge without repeats; for example, 'b' after 's' adds nothing.
 */
using System.Collections.Generic;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.Security
{
    /// <summary>
    /// An ordered set of distinct characters that passwords are drawn from. AddCharSet adds the
    /// characters a pattern placeholder stands for (d digits, l lower case, u upper case...).
    /// </summary>
    public sealed class PasswordCharSet
    {
        #region Constants

        public const string UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        public const string LowerCase = "abcdefghijklmnopqrstuvwxyz";
        public const string Digits = "0123456789";
        public const string UpperConsonants = "BCDFGHJKLMNPQRSTVWXYZ";
        public const string LowerConsonants = "bcdfghjklmnpqrstvwxyz";
        public const string UpperVowels = "AEIOU";
        public const string LowerVowels = "aeiou";
        public const string Punctuation = ",.;:";
        public const string Brackets = "[]{}()<>";
        /// <summary>
        /// Printable ASCII symbols; Punctuation and Brackets are both subsets of this string.
        /// </summary>
        public const string SpecialChars = "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";

        #endregion

        #region Fields

        /// <summary>
        /// The printable characters of the Latin-1 range above ASCII (0xA1 to 0xFF, less the soft
        /// hyphen).
        /// </summary>
        public static readonly string HighAnsiChars = BuildHighAnsiChars();

        /// <summary>
        /// Insertion order, used by the indexer and ToString; Add, Remove and Clear keep it holding
        /// exactly the characters in lookup.
        /// </summary>
        private readonly List<char> characters = new List<char>();
        private readonly HashSet<char> lookup = new HashSet<char>();

        #endregion

        #region Properties

        public int Size
        {
            get { return this.characters.Count; }
        }

        /// <summary>
        /// The index is cast to int, so values past Size, including those above int.MaxValue, throw
        /// from the list.
        /// </summary>
        public char this[uint index]
        {
            get { return this.characters[(int)index]; }
        }

        #endregion

        #region Methods

        public void Add(char ch)
        {
            // HashSet.Add returns false for a character already present, which keeps the list free
            // of duplicates.
            if (this.lookup.Add(ch))
            {
                this.characters.Add(ch);
            }
        }

        public void Add(string characterSet)
        {
            if (string.IsNullOrEmpty(characterSet))
            {
                return;
            }

            foreach (char ch in characterSet)
            {
                this.Add(ch);
            }
        }

        /// <summary>
        /// Adds the characters of a pattern placeholder; false when the character is no
        /// placeholder.
        /// </summary>
        public bool AddCharSet(char placeholder)
        {
            switch (placeholder)
            {
                case 'a': this.Add(LowerCase); this.Add(Digits); break;
                // Example: on an empty set 'A' adds 26 + 26 + 10 = 62 characters, and a following
                // 'a' adds none.
                case 'A': this.Add(LowerCase); this.Add(UpperCase); this.Add(Digits); break;
                case 'U': this.Add(UpperCase); this.Add(Digits); break;
                case 'c': this.Add(LowerConsonants); break;
                case 'C': this.Add(LowerConsonants); this.Add(UpperConsonants); break;
                case 'z': this.Add(UpperConsonants); break;
                case 'd': this.Add(Digits); break;
                case 'h': this.Add("0123456789abcdef"); break;
                case 'H': this.Add("0123456789ABCDEF"); break;
                case 'l': this.Add(LowerCase); break;
                case 'L': this.Add(LowerCase); this.Add(UpperCase); break;
                case 'u': this.Add(UpperCase); break;
                case 'p': this.Add(Punctuation); break;
                case 'b': this.Add(Brackets); break;
                case 's': this.Add(SpecialChars); break;
                // 'S' adds 26 + 26 + 10 + 32 = 94 characters, all of printable ASCII except the
                // space.
                case 'S': this.Add(UpperCase); this.Add(LowerCase); this.Add(Digits); this.Add(SpecialChars); break;
                case 'v': this.Add(LowerVowels); break;
                case 'V': this.Add(LowerVowels); this.Add(UpperVowels); break;
                case 'Z': this.Add(UpperVowels); break;
                case 'x': this.Add(HighAnsiChars); break;
                // Unknown placeholders leave the set unchanged.
                default: return false;
            }

            return true;
        }

        public void Clear()
        {
            this.characters.Clear();
            this.lookup.Clear();
        }

        public void Remove(char ch)
        {
            if (this.lookup.Remove(ch))
            {
                // List.Remove drops the first occurrence, which is the only one because lookup
                // rules out duplicates.
                this.characters.Remove(ch);
            }
        }

        public void Remove(string characterSet)
        {
            if (string.IsNullOrEmpty(characterSet))
            {
                return;
            }

            foreach (char ch in characterSet)
            {
                this.Remove(ch);
            }
        }

        public override string ToString()
        {
            return new string(this.characters.ToArray());
        }

        private static string BuildHighAnsiChars()
        {
            StringBuilder sb = new StringBuilder();
            // 0xA1 to 0xFF inclusive is 95 characters; skipping the soft hyphen leaves 94.
            for (char ch = '\u00A1'; ch <= '\u00FF'; ch++)
            {
                if (ch != '\u00AD')
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        #endregion
    }
}
