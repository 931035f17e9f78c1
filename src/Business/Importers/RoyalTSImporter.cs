/*
 * Converts an XML session document into RDP Connection objects, one per connection entry, each
 * grouped under its category name. Import loads the document and checks its protection level
 * before converting anything. ConvertToConnection copies host, port, credentials, display,
 * redirection and sound settings. Stored passwords go through Decrypt, which takes an 8-byte salt
 * from the front of the base64 data, derives the IV and then the key from the password with
 * Rfc2898DeriveBytes, and decrypts the remaining bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Importers.RoyalTS;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class RoyalTSImporter
    {
        #region Methods

        /// <summary>
        /// Returns an empty string for empty input or any exception, including bad base64, data
        /// shorter than 8 bytes or a wrong password. GetRijndaelWith reads the key generator twice
        /// in sequence, so the IV comes from the first derived bytes and the key from the next
        /// ones; swapping those reads would change both.
        /// </summary>
        public static string Decrypt(string encryptedValue, string password)
        {
            try
            {
                if (string.IsNullOrEmpty(encryptedValue))
                {
                    return string.Empty;
                }

                byte[] rawData = GetRawData(encryptedValue);
                using (MemoryStream ms = new MemoryStream())
                {
                    DeriveBytes keyGenerator = new Rfc2898DeriveBytes(password, GetSalt(rawData));
                    using (CryptoStream cs = new CryptoStream(ms, GetRijndaelWith(keyGenerator).CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        // The bytes after the 8-byte salt are the ciphertext. Closing the crypto
                        // stream flushes the final block into ms before its bytes are decoded.
                        cs.Write(rawData, 8, rawData.Length - 8);
                        cs.Close();
                        return System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    }
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A missing or unloadable file shows an error and returns an empty array. At level 1 the
        /// user is asked a yes/no question, and No returns null. Level 2 shows a warning and
        /// returns null. Callers must therefore handle both null and empty results.
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheRoyalTSSessionList);
                return new Connection[0];
            }

            RTSDocument cons = SerializationManager.LoadObjectFromFile<RTSDocument>(fileName, true);

            if (cons == null || cons.Categories == null)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadTheRoyalTSSessionFromXML);
                return new Connection[0];
            }

            if (cons.Level == "1" && UIManager.ShowYesNoQuestionMessage(MsgResources.RoyalTSUnableToImportEncryptedPasswordContinue) == DialogResult.No)
            {
                return null;
            }

            if (cons.Level == "2")
            {
                UIManager.ShowWarningMessage(MsgResources.TheRoyalTSFileIsEncryptedUseTheApplicationTo);
                return null;
            }

            List<Connection> converteds = new List<Connection>();

            foreach (RTSDocumentCategoriesRTSCategory category in cons.Categories)
            {
                foreach (RTSDocumentCategoriesRTSCategoryConnectionsRTSConnection connectionTS in category.Connections)
                {
                    Connection connection = ConvertToConnection(connectionTS);

                    if (connection != null)
                    {
                        // The category name becomes the group, so the categories form a single
                        // level with no nesting.
                        connection.Group = category.CategoryName;
                        converteds.Add(connection);
                    }
                }
            }
            return converteds.ToArray();
        }

        private static Connection ConvertToConnection(
            RTSDocumentCategoriesRTSCategoryConnectionsRTSConnection connectionTS)
        {
            Connection con = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);

            con.Name = connectionTS.ConnectionName;

            con.Url = connectionTS.Host;

            // Any port other than 3389 is appended; e.g. srv with 3390 gives srv:3390.
            if (connectionTS.RdpPort != "3389")
            {
                con.Url += ":" + connectionTS.RdpPort;
            }

            con.MetaInformation.MAC = connectionTS.PhysicalAddress;
            con.Description = connectionTS.Description;
            con.UserName = connectionTS.User;
            con.Domain = connectionTS.Domain;

            // A stored password is decrypted only when it is present and the enterprise-edition
            // flag is set.
            if (!string.IsNullOrEmpty(connectionTS.SavedPassword) && RegistrationManager.IsEnterpriseEdition)
            {
                con.RDP.Password = Decrypt(connectionTS.SavedPassword, "C4wXdda1");
            }
            con.ScreenColor = ToScreenColor(connectionTS.ColorDepth);


            // AutoExpand keeps the default size. Otherwise a custom size is used, and ToInt turns
            // unparsable width or height into 0.
            if (IsTrue(connectionTS.AutoExpand))
            {
                con.ScreenSize = ScreenSize.Default;
            }
            else
            {
                con.ScreenSize = ScreenSize.Custom;
                con.RDP.CustomWidth = ToInt(connectionTS.DesktopWidth);
                con.RDP.CustomHeight = ToInt(connectionTS.DesktopHeight);
            }

            // An external-window flag means the session does not open embedded.
            con.OpenEmbedded = !IsTrue(connectionTS.ExternalWindow);

            con.SmartSizing = IsTrue(connectionTS.SmartSize);


            con.DisableBitmapCache = !IsTrue(connectionTS.BitmapCaching);
            con.UsesHardDrives = IsTrue(connectionTS.RedirectDisks);
            con.UsesSerialPorts = IsTrue(connectionTS.RedirectPorts);
            con.UsesPrinters = IsTrue(connectionTS.RedirectPrinters);
            con.UsesSmartDevices = IsTrue(connectionTS.RedirectSmartCard);
            con.Console = IsTrue(connectionTS.ConnectToConsole);

            if (IsTrue(connectionTS.EnableWindowsKeys))
            {
                con.KeyboardHook = KeyboardHook.OnTheRemoteComputer;
            }
            else
            {
                con.KeyboardHook = KeyboardHook.OnTheLocalComputer;
            }
            con.DisableWallpaper = !IsTrue(connectionTS.AllowWallpaper);
            con.DisableThemes = !IsTrue(connectionTS.AllowThemes);
            con.DesktopComposition = IsTrue(connectionTS.DesktopComposition);
            con.FontSmoothing = IsTrue(connectionTS.FontSmoothing);
            con.SoundHook = ToSoundHook(connectionTS.AudioSetting);

            return con;
        }

        /// <summary>
        /// Throws when fewer than 8 bytes are present, since the salt alone needs 8. Decrypt turns
        /// that exception into an empty result.
        /// </summary>
        private static byte[] GetRawData(string value)
        {
            byte[] rawData = Convert.FromBase64String(value);
            if (rawData.Length < 8)
            {
                throw new ArgumentException("Invalid input value");
            }
            return rawData;
        }

        /// <summary>
        /// The default block size is 128 bits, which takes 16 IV bytes. The key takes KeySize/8
        /// bytes: 32 with the default 256-bit key.
        /// </summary>
        private static Rijndael GetRijndaelWith(DeriveBytes keyGenerator)
        {
            Rijndael rgm = Rijndael.Create();
            rgm.IV = keyGenerator.GetBytes(rgm.BlockSize / 8);
            rgm.Key = keyGenerator.GetBytes(rgm.KeySize / 8);
            return rgm;
        }

        /// <summary>
        /// The salt is the first 8 raw bytes, and Decrypt skips those same 8 bytes when it writes
        /// the ciphertext.
        /// </summary>
        private static byte[] GetSalt(byte[] rawData)
        {
            byte[] saltBytes = new byte[8];
            for (int i = 0; i < saltBytes.Length; i++)
            {
                saltBytes[i] = rawData[i];
            }
            return saltBytes;
        }

        private static bool IsTrue(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, bool.TrueString);
        }

        private static int ToInt(string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Unknown depths default to 16-bit color.
        /// </summary>
        private static ScreenColor ToScreenColor(string depth)
        {
            switch (depth)
            {
                case "BPP8_256Colors":
                    return ScreenColor.C256;
                case "BPP15_HighColor":
                    return ScreenColor.C15Bits;
                case "BPP16_HighColor":
                    return ScreenColor.C16Bits;
                case "BPP24_TrueColor":
                    return ScreenColor.C24Bits;
                case "BPP32_TrueColor":
                    return ScreenColor.C32Bits;
            }
            return ScreenColor.C16Bits;
        }

        /// <summary>
        /// Unknown settings default to playing sound on this computer.
        /// </summary>
        private static SoundHook ToSoundHook(string setting)
        {
            switch (setting)
            {
                case "PlayOnClient":
                    return SoundHook.BringToThisComputer;
                case "PlayNoSound":
                    return SoundHook.DoNotPlay;
                case "PlayOnRemote":
                    return SoundHook.LeaveAtRemoteComputer;
            }
            return SoundHook.BringToThisComputer;
        }

        #endregion
    }
}
