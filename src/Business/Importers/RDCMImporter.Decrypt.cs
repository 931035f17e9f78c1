namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public static partial class RDCMImporter
    {
        /// <summary>
        /// Decrypts a stored password: Base64 of UTF-16 text protected with the Windows data
        /// protection API for the current user. Throws when the value cannot be decrypted, for
        /// example when it was protected by another user or on another machine.
        /// </summary>
        private static string DecryptString(string encryptedValue)
        {
            byte[] encrypted = Convert.FromBase64String(encryptedValue);
            GCHandle handle = GCHandle.Alloc(encrypted, GCHandleType.Pinned);
            try
            {
                DataBlob dataIn = new DataBlob { Size = encrypted.Length, Data = handle.AddrOfPinnedObject() };
                DataBlob entropy = new DataBlob();
                CryptProtectPromptStruct prompt = new CryptProtectPromptStruct { Size = Marshal.SizeOf(typeof(CryptProtectPromptStruct)) };
                DataBlob dataOut;

                if (!CryptUnprotectData(ref dataIn, null, ref entropy, IntPtr.Zero, ref prompt, 0, out dataOut))
                {
                    throw new InvalidOperationException("The password could not be decrypted.");
                }

                try
                {
                    byte[] decrypted = new byte[dataOut.Size];
                    Marshal.Copy(dataOut.Data, decrypted, 0, dataOut.Size);
                    return Encoding.Unicode.GetString(decrypted).TrimEnd('\0');
                }
                finally
                {
                    LocalFree(dataOut.Data);
                }
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
