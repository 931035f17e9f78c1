using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Caches the passphrase of each private key (keyed by its file name or its data) for the
    /// process lifetime, so the user is asked only once per key until RemoveDatabase clears it.
    /// </summary>
    public static class PassphrasePrivateKeyResolver
    {
        static readonly Dictionary<string, string> databaseList = new Dictionary<string, string>();

        public static void RemoveDatabase(string privateKey)
        {
            if (privateKey != null && databaseList.ContainsKey(privateKey))
            {
                databaseList.Remove(privateKey);
            }
        }

        /// <summary>
        /// A null result means no key or a cancelled dialog; cancelling caches nothing.
        /// </summary>
        public static string GetPassPhrase(string privateKey)
        {
            if (string.IsNullOrEmpty(privateKey))
                return null;

            string passPhrase;
            if (databaseList.TryGetValue(privateKey, out passPhrase))
            {
                return passPhrase;
            }

            using (FrmNewSecureName frm = new FrmNewSecureName())
            {
                frm.HeaderTitle = MsgResources.PassphraseForTheKeyFile;
                frm.Label = MsgResources.Passphrase;
                frm.TextValue = string.Empty;

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return null;

                databaseList.Add(privateKey, frm.TextValue);
                return frm.TextValue;
            }
        }
    }
}
