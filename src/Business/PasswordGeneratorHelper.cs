/*
 * Produces passwords in several modes and spells passwords out phonetically. Generate dispatches
 * on the configured mode. Pattern and Strong modes go through GeneratePattern, which expands
 * counts with ExpandPattern and draws each placeholder from a PasswordCharSet. The default path
 * draws Length characters from the configuration's built set. Human-readable and pronounceable
 * modes are handed to other generators. Every random pick comes from GetRandom, reduced modulo the
 * current set size, and ShufflePassword uses the same source to reorder pattern results.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.PasswordGenerator;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Business.Security;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class PasswordGeneratorHelper
    {
        #region Public
        public static string Generate(PasswordConfiguration passwordConfiguration)
        {
            if (passwordConfiguration.Mode == PasswordGeneratorMode.Pattern)
            {
                return GeneratePattern(passwordConfiguration);
            }

            // Strong mode ignores the caller's configuration. It builds a new one with a fixed
            // eight-character pattern and shuffling turned on, so the caller's exclusions and
            // no-repeat setting are not applied.
            if (passwordConfiguration.Mode == PasswordGeneratorMode.Strong)
            {
                passwordConfiguration = new PasswordConfiguration();
                passwordConfiguration.PatternShuffleCharacters = true;
                passwordConfiguration.Pattern = "aauuddsA";
                passwordConfiguration.Mode = PasswordGeneratorMode.Pattern;
                return GeneratePattern(passwordConfiguration);
            }
            if (passwordConfiguration.Mode == PasswordGeneratorMode.HumanReadable)
            {
                return HumanReadablePasswordGenerator.Generate(passwordConfiguration.Syllables, passwordConfiguration.Numerics, passwordConfiguration.Symbols);
            }

            if (passwordConfiguration.Mode == PasswordGeneratorMode.Pronounceable)
            {
                PRNG prng = new PRNG();

                // MixedCase is the starting value, so any PronounceableCaseMode not matched below
                // produces mixed case.
                PasswordGenerator.CaseMode caseMode = PasswordGenerator.CaseMode.MixedCase;

                switch (passwordConfiguration.PronounceableCaseMode)
                {
                    case (PronounceableCaseMode.LowerCase):
                        caseMode = PasswordGenerator.CaseMode.LowerCase;
                        break;
                    case (PronounceableCaseMode.UpperCase):
                        caseMode = PasswordGenerator.CaseMode.UpperCase;
                        break;
                    case (PronounceableCaseMode.MixedCase):
                        caseMode = PasswordGenerator.CaseMode.MixedCase;
                        break;
                    case (PronounceableCaseMode.RandomCase):
                        caseMode = PasswordGenerator.CaseMode.RandomCase;
                        break;
                    case (PronounceableCaseMode.RandomMixedCase):
                        caseMode = PasswordGenerator.CaseMode.RandomMixedCase;
                        break;
                }
                return PronounceablePassword.Generate(prng, passwordConfiguration.Length, passwordConfiguration.IncludeDigits, passwordConfiguration.CustomCharacters, false, caseMode, passwordConfiguration.MorePronounceable);
            }

            // Default path: draws Length characters from one set. With NoRepeatingCharacters,
            // GenerateCharacter removes each pick from this same set, so it shrinks as the loop
            // runs.
            PasswordCharSet passwordCharSet = passwordConfiguration.BuildCharSet();
            char[] password = new char[passwordConfiguration.Length];

            for (int i = 0; i < passwordConfiguration.Length; ++i)
            {
                char ch = GenerateCharacter(passwordConfiguration, passwordCharSet);
                // Returns null rather than a partial password when the set is empty or runs out.
                // For example, Length 10 with no repeats over a 6-character set fails on the
                // seventh pick.
                if (ch == '\0')
                    return null;

                password[i] = ch;
            }

            // Turns the char array into a string by a UTF-8 encode and decode round trip.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(password);

            return System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Maps only ASCII letters, digits, space and printable punctuation. Any other character
        /// returns false with an empty result. Upper-case letters give upper-case words, so case
        /// stays visible when the password is read aloud.
        /// </summary>
        public static bool GetPhoneticRepresentationOfChar(char character, out string result)
        {
            result = string.Empty;
            switch (character)
            {
                case 'a': result = "alpha"; break;
                case 'A': result = "ALPHA"; break;
                case 'b': result = "bravo"; break;
                case 'B': result = "BRAVO"; break;
                case 'c': result = "charlie"; break;
                case 'C': result = "CHARLIE"; break;
                case 'd': result = "delta"; break;
                case 'D': result = "DELTA"; break;
                case 'e': result = "echo"; break;
                case 'E': result = "ECHO"; break;
                case 'f': result = "foxtrot"; break;
                case 'F': result = "FOXTROT"; break;
                case 'g': result = "golf"; break;
                case 'G': result = "GOLF"; break;
                case 'h': result = "hotel"; break;
                case 'H': result = "HOTEL"; break;
                case 'i': result = "india"; break;
                case 'I': result = "INDIA"; break;
                case 'j': result = "juliet"; break;
                case 'J': result = "JULIET"; break;
                case 'k': result = "kilo"; break;
                case 'K': result = "KILO"; break;
                case 'l': result = "lima"; break;
                case 'L': result = "LIMA"; break;
                case 'm': result = "mike"; break;
                case 'M': result = "MIKE"; break;
                case 'n': result = "november"; break;
                case 'N': result = "NOVEMBER"; break;
                case 'o': result = "oscar"; break;
                case 'O': result = "OSCAR"; break;
                case 'p': result = "papa"; break;
                case 'P': result = "PAPA"; break;
                case 'q': result = "quebec"; break;
                case 'Q': result = "QUEBEC"; break;
                case 'r': result = "romeo"; break;
                case 'R': result = "ROMEO"; break;
                case 's': result = "sierra"; break;
                case 'S': result = "SIERRA"; break;
                case 't': result = "tango"; break;
                case 'T': result = "TANGO"; break;
                case 'u': result = "uniform"; break;
                case 'U': result = "UNIFORM"; break;
                case 'v': result = "victor"; break;
                case 'V': result = "VICTOR"; break;
                case 'w': result = "whiskey"; break;
                case 'W': result = "WHISKEY"; break;
                case 'x': result = "x-ray"; break;
                case 'X': result = "X-RAY"; break;
                case 'y': result = "yankee"; break;
                case 'Y': result = "YANKEE"; break;
                case 'z': result = "zulu"; break;
                case 'Z': result = "ZULU"; break;
                case '0': result = "zero"; break;
                case '1': result = "one"; break;
                case '2': result = "two"; break;
                case '3': result = "three"; break;
                case '4': result = "four"; break;
                case '5': result = "five"; break;
                case '6': result = "six"; break;
                case '7': result = "seven"; break;
                case '8': result = "eight"; break;
                case '9': result = "nine"; break;
                case ' ': result = "space"; break;
                case '!': result = "exclamation mark"; break;
                case '"': result = "quotation mark"; break;
                case '#': result = "pound"; break;
                case '$': result = "dollar"; break;
                case '%': result = "percent"; break;
                case '&': result = "ampersand"; break;
                case '\'': result = "apostrophe"; break;
                case '(': result = "left parenthesis"; break;
                case ')': result = "right parenthesis"; break;
                case '*': result = "asterisk"; break;
                case '+': result = "plus"; break;
                case ',': result = "comma"; break;
                case '-': result = "hyphen"; break;
                case '.': result = "period"; break;
                case '/': result = "slash"; break;
                case ':': result = "colon"; break;
                case ';': result = "semicolon"; break;
                case '<': result = "less-than"; break;
                case '=': result = "equals"; break;
                case '>': result = "greater-than"; break;
                case '?': result = "question mark"; break;
                case '@': result = "at"; break;
                case '[': result = "left square bracket"; break;
                case '\\': result = "backslash"; break;
                case ']': result = "right square bracket"; break;
                case '^': result = "caret"; break;
                case '_': result = "underscore"; break;
                case '`': result = "grave accent"; break;
                case '{': result = "left curly brace"; break;
                case '|': result = "vertical bar"; break;
                case '}': result = "right curly brace"; break;
                case '~': result = "tilde"; break;
                default: return false;
            }

            return true;
        }
        /// <summary>
        /// Joins the words with " | ", for example "a1" gives "alpha | one". If any character is
        /// unsupported, it returns false and result stays empty, because result is only set after
        /// the whole loop. An empty password returns true with an empty result.
        /// </summary>
        public static bool GetPhoneticRepresentationOfString(string password, out string result)
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder();
            result = string.Empty;
            foreach (char character in password)
            {
                if (output.Length > 0) output.Append(" | ");

                string charResult;
                if (!GetPhoneticRepresentationOfChar(character, out charResult))
                    return false;

                output.Append(charResult);
            }

            result = output.ToString();
            return true;
        }

        public static int GetRandom()
        {
            byte[] randomBytes = new byte[4];
            RNGCryptoServiceProvider crypto = new RNGCryptoServiceProvider();
            crypto.GetBytes(randomBytes);
            // Masking the first byte with 0x7f clears the sign bit, so the value is always in
            // 0..int.MaxValue. That keeps the callers' modulo results non-negative and usable as
            // indexes.
            int rand = (((randomBytes[0] & 0x7f) << 24) |
                (randomBytes[1] << 16) |
                (randomBytes[2] << 8) |
                (randomBytes[3]));

            return rand;
        }
        #endregion

        #region Private
        /// <summary>
        /// Replaces each "{n}" with copies of the character just before it, so that character
        /// appears n times in all. For example, "d{3}x" becomes "dddx" and "d{0}x" becomes "x".
        /// </summary>
        private static string ExpandPattern(string strPattern)
        {
            string strRes = strPattern;

            while (true)
            {
                int iOpen = strRes.IndexOf('{');
                int iClose = strRes.IndexOf('}');

                // Stops when there is no '{', or when the first '}' comes before the first '{' or
                // is missing (IndexOf gives -1). Everything after that point is left as it is.
                if ((iOpen < 0) || (iOpen >= iClose)) break;

                string strCount = strRes.Substring(iOpen + 1,
                    iClose - iOpen - 1);
                // The braces and their contents are removed even when the count is not an integer
                // or there is no character before '{', so "{abc}" simply vanishes.
                strRes = strRes.Remove(iOpen, iClose - iOpen + 1);

                int nCount;
                if (int.TryParse(strCount, out nCount))
                {
                    if (iOpen >= 1)
                    {
                        if (nCount == 0)
                            strRes = strRes.Remove(iOpen - 1, 1);
                        else
                            strRes = strRes.Insert(iOpen, new string(
                                strRes[iOpen - 1], nCount - 1));
                    }
                }
            }

            return strRes;
        }

        /// <summary>
        /// Returns '\0' as a failure marker when the set is empty, which callers check for. For
        /// example, a random value of 1234567 with a set of size 62 picks index 1234567 % 62 = 23.
        /// With NoRepeatingCharacters, the pick is removed from the caller's set itself.
        /// </summary>
        private static char GenerateCharacter(PasswordConfiguration passwordConfiguration, PasswordCharSet passwordCharSet)
        {
            if (passwordCharSet.Size == 0)
                return '\0';

            int random = GetRandom();
            random = random % passwordCharSet.Size;

            char ch = passwordCharSet[(uint)random];

            if (passwordConfiguration.NoRepeatingCharacters)
                passwordCharSet.Remove(ch);

            return ch;
        }

        /// <summary>
        /// Reads the expanded pattern one character at a time until ReadChar yields '\0'. A
        /// backslash makes the next character literal. "[...]" gathers a custom set and emits one
        /// random character from it when ']' is reached. Outside brackets, characters that
        /// AddCharSet rejects are copied literally. Every emitted character, literal or random,
        /// goes into charSetExcluded.
        /// </summary>
        private static string GeneratePattern(PasswordConfiguration passwordConfiguration)
        {
            if (string.IsNullOrEmpty(passwordConfiguration.Pattern))
                return string.Empty;

            LinkedList<char> found = new LinkedList<char>();

            PasswordCharSet charSetAll = new PasswordCharSet();
            PasswordCharSet charSetCustom = new PasswordCharSet();
            PasswordCharSet charSetExcluded = new PasswordCharSet();

            bool bInCharSetDef = false;

            string strPattern = ExpandPattern(passwordConfiguration.Pattern);

            if (strPattern.Length == 0)
                return string.Empty;

            CharStream s = new CharStream(strPattern);
            char ch = s.ReadChar();
            while (ch != 0)
            {
                // charSetAll is rebuilt for each pattern token, so placeholders never share
                // candidates.
                charSetAll.Clear();
                bool bPatternCharFound = false;

                if (ch == '\\') // Escape character
                {
                    ch = s.ReadChar();
                    if (ch == 0)
                    {
                        // A trailing lone backslash is kept as a literal '\'.
                        found.AddLast('\\');
                        break;
                    }

                    if (bInCharSetDef) charSetCustom.Add(ch);
                    else
                    {
                        found.AddLast(ch);
                        charSetExcluded.Add(ch);
                    }
                }
                else if (ch == '[')
                {
                    charSetCustom.Clear();
                    bInCharSetDef = true;
                }
                else if (ch == ']')
                {
                    // For example, "[\x\y]" fills the custom set with x and y, and at ']' one of
                    // them is emitted.
                    charSetAll.Add(charSetCustom.ToString());
                    bInCharSetDef = false;
                    bPatternCharFound = true;
                }
                else if (bInCharSetDef)
                {
                    if (!charSetCustom.AddCharSet(ch)) charSetCustom.Add(ch);
                }
                else if (!charSetAll.AddCharSet(ch))
                {
                    found.AddLast(ch);
                    charSetExcluded.Add(ch);
                }
                else bPatternCharFound = true;

                if (bPatternCharFound)
                {
                    PrepareAdvancedSettingCharSet(charSetAll, passwordConfiguration);

                    // With no repeats, every character already emitted, including literals, is
                    // removed from the candidates.
                    if (passwordConfiguration.NoRepeatingCharacters)
                        charSetAll.Remove(charSetExcluded.ToString());

                    char chGen = GenerateCharacter(passwordConfiguration, charSetAll);
                    // Unlike Generate, an exhausted set here gives an empty string, not null.
                    if (chGen == '\0')
                    {
                        return string.Empty;
                    }

                    found.AddLast(chGen);
                    charSetExcluded.Add(chGen);
                }

                ch = s.ReadChar();
            }

            if (found.Count == 0)
                return string.Empty;

            char[] v = new char[found.Count];

            found.CopyTo(v, 0);

            // Shuffling also moves literal characters, so a pattern's order is kept only when
            // shuffling is off.
            if (passwordConfiguration.PatternShuffleCharacters)
                ShufflePassword(v);

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(v);

            return System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }


        /// <summary>
        /// Always removes tab, carriage return and line feed, then the look-alike characters when
        /// that option is on, then the user's excluded characters. This runs only for pattern
        /// placeholders.
        /// </summary>
        private static void PrepareAdvancedSettingCharSet(PasswordCharSet passwordCharSet, PasswordConfiguration passwordConfiguration)
        {
            passwordCharSet.Remove("\t\r\n");

            if (passwordConfiguration.ExcludeLookAlike)
                passwordCharSet.Remove("O0l1I|");

            if (passwordConfiguration.ExcludeCharacters.Length > 0)
                passwordCharSet.Remove(passwordConfiguration.ExcludeCharacters);
        }

        /// <summary>
        /// Swaps each position i with a random position in i..Length-1. For length 3: position 0
        /// swaps with one of 0–2, position 1 with one of 1–2, and position 2 with itself.
        /// </summary>
        private static void ShufflePassword(char[] password)
        {
            if (password.Length <= 1)
                return;

            for (int i = 0; i < password.Length; ++i)
            {
                // Random number is greater or equals 0 and lower than (length-i).
                int random = GetRandom();
                random = random % (password.Length - i);

                char t = password[i];
                password[i] = password[i + random];
                password[i + random] = t;
            }
        }
        #endregion
    }
}
