using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.PasswordGenerator
{
    /// <summary>
    /// Easy to read passwords: a capitalized word of the given number of syllables, then the given
    /// numbers of digits and of symbols ("Bamito42!").
    /// </summary>
    public static class HumanReadablePasswordGenerator
    {
        private const string Consonants = "bcdfghjkmnprstvwz";
        private const string Vowels = "aeiou";
        private const string Digits = "23456789";
        private const string Symbols = "!#$%&*+-=?@";

        public static string Generate(int syllables, int numerics, int symbols)
        {
            PRNG prng = new PRNG();
            StringBuilder password = new StringBuilder();

            for (int i = 0; i < syllables; i++)
            {
                password.Append(prng.Pick(Consonants)).Append(prng.Pick(Vowels));
            }

            if (password.Length > 0)
            {
                password[0] = char.ToUpperInvariant(password[0]);
            }

            for (int i = 0; i < numerics; i++)
            {
                password.Append(prng.Pick(Digits));
            }

            for (int i = 0; i < symbols; i++)
            {
                password.Append(prng.Pick(Symbols));
            }

            return password.ToString();
        }
    }
}
