/*
 * Builds a password of the requested length from consonant-vowel syllables and applies the case
 * mode to it. It then inserts one digit and one custom character at random positions, and
 * optionally replaces look-alike characters. All randomness comes from the PRNG passed in, and
 * ApplyCase uses the syllable start positions that Generate records.
 */
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.PasswordGenerator
{
    /// <summary>
    /// Builds passwords out of syllables of consonants and vowels, so that they can be read
    /// aloud, with a digit and a custom character put in at random places when asked.
    /// </summary>
    public static class PronounceablePassword
    {
        private const string Consonants = "bcdfghjklmnprstvwz";
        private const string Vowels = "aeiou";
        private const string Clusters = "bl br ch cl cr dr fl fr gl gr pl pr sh sk sl sp st th tr";
        private const string Diphthongs = "ai au ea ee ei ie oa oo ou";
        private const string Digits = "23456789";
        private const string Ambiguous = "lIO01";

        public static string Generate(PRNG prng, int length, bool includeDigits, string customCharacters, bool avoidAmbiguous, CaseMode caseMode, bool morePronounceable)
        {
            if (length <= 0)
            {
                return string.Empty;
            }

            // One position each is kept back for the digit and for the custom character. When
            // length is not larger than that, every position is a letter and neither extra is
            // inserted.
            int extra = (includeDigits ? 1 : 0) + (string.IsNullOrEmpty(customCharacters) ? 0 : 1);
            int letters = length > extra ? length - extra : length;

            string[] clusters = Clusters.Split(' ');
            string[] diphthongs = Diphthongs.Split(' ');
            StringBuilder password = new StringBuilder();
            StringBuilder syllableStarts = new StringBuilder();

            while (password.Length < letters)
            {
                // Starts are stored as chars so that MixedCase can find them with IndexOf. A start
                // is recorded only while Length is below letters, so the truncation below never
                // removes one.
                syllableStarts.Append((char)password.Length);
                // Unless morePronounceable is set, a syllable has one chance in four of starting
                // with a two-letter cluster and one in five of having a two-letter vowel pair.
                string consonant = !morePronounceable && prng.Next(4) == 0 ? clusters[prng.Next(clusters.Length)] : prng.Pick(Consonants).ToString();
                string vowel = !morePronounceable && prng.Next(5) == 0 ? diphthongs[prng.Next(diphthongs.Length)] : prng.Pick(Vowels).ToString();
                password.Append(consonant).Append(vowel);
            }

            // The last syllable can overshoot. For example, letters 4 with "ba" then "pre" gives
            // "bapre", which is cut to "bapr".
            password.Length = letters;
            ApplyCase(prng, password, syllableStarts.ToString(), caseMode);

            // Example: length 6 with digits and no custom characters gives 5 letters, such as
            // "BaPre" under MixedCase, then a digit at one of 6 positions, as in "Ba7Pre".
            if (length > extra)
            {
                if (includeDigits)
                {
                    // Next(Length + 1) also allows the end position. The custom character is
                    // inserted afterwards, so it can land on either side of the digit.
                    password.Insert(prng.Next(password.Length + 1), prng.Pick(Digits));
                }

                if (!string.IsNullOrEmpty(customCharacters))
                {
                    password.Insert(prng.Next(password.Length + 1), prng.Pick(customCharacters));
                }
            }

            if (avoidAmbiguous)
            {
                for (int i = 0; i < password.Length; i++)
                {
                    if (Ambiguous.IndexOf(password[i]) >= 0)
                    {
                        // Characters are replaced in place, so the length is kept. Inserted digits
                        // and custom characters are checked too.
                        password[i] = char.IsUpper(password[i]) ? 'E' : 'e';
                    }
                }
            }

            return password.ToString();
        }

        private static void ApplyCase(PRNG prng, StringBuilder password, string syllableStarts, CaseMode caseMode)
        {
            for (int i = 0; i < password.Length; i++)
            {
                bool upper;
                switch (caseMode)
                {
                    case CaseMode.UpperCase:
                        upper = true;
                        break;
                    case CaseMode.MixedCase:
                        // Upper case goes only at syllable starts: with starts 0 and 2, "bapre"
                        // becomes "BaPre".
                        upper = syllableStarts.IndexOf((char)i) >= 0;
                        break;
                    case CaseMode.RandomCase:
                    case CaseMode.RandomMixedCase:
                        upper = prng.NextBool();
                        break;
                    default:
                        upper = false;
                        break;
                }

                password[i] = upper ? char.ToUpperInvariant(password[i]) : char.ToLowerInvariant(password[i]);
            }

            // Random mixed case needs at least one letter of each case.
            if (caseMode == CaseMode.RandomMixedCase && password.Length > 1)
            {
                string text = password.ToString();
                if (text == text.ToUpperInvariant() || text == text.ToLowerInvariant())
                {
                    // The password still holds letters only at this point, so flipping one random
                    // letter yields both cases; for example, "BAPRE" may become "BApRE".
                    int index = prng.Next(password.Length);
                    password[index] = char.IsUpper(password[index]) ? char.ToLowerInvariant(password[index]) : char.ToUpperInvariant(password[index]);
                }
            }
        }
    }
}
