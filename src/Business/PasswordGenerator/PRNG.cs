using System;
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business.PasswordGenerator
{
    /// <summary>
    /// Cryptographically strong random numbers for the password generators.
    /// </summary>
    public sealed class PRNG
    {
        private readonly RandomNumberGenerator generator = RandomNumberGenerator.Create();

        /// <summary>
        /// A uniform number from 0 to maxValue - 1 (0 when maxValue is 1 or less).
        /// </summary>
        public int Next(int maxValue)
        {
            if (maxValue <= 1)
            {
                return 0;
            }

            // Values above the largest multiple of maxValue are drawn again, so that every result
            // is equally likely.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            byte[] bytes = new byte[4];
            uint value;
            do
            {
                this.generator.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            }
            while (value >= limit);

            return (int)(value % (uint)maxValue);
        }

        public bool NextBool()
        {
            return this.Next(2) == 1;
        }

        public char Pick(string characters)
        {
            return characters[this.Next(characters.Length)];
        }
    }
}
