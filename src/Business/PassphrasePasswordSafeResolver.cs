/*
 * Supplies the passphrase for a password safe file. The first request for a file asks the user
 * through a modal dialog, and the answer is then served from a static cache keyed by file name for
 * the life of the process. RemoveDatabase drops a cached entry so the next request prompts again.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.AddOn;


namespace Daldevel.RemoteDesktopManager.Business
{
    public static class PassphrasePasswordSafeResolver
    {
        /// <summary>
        /// Keys use the default string comparison, which is case-sensitive, so two spellings of the
        /// same path are cached separately.
        /// </summary>
        static readonly Dictionary<string, string> databaseList = new Dictionary<string, string>();

        public static void RemoveDatabase(string passwordSafeFileName)
        {
            if(databaseList.ContainsKey(passwordSafeFileName))
            {
                databaseList.Remove(passwordSafeFileName);
            }
        }

        public static string GetPassPhrase(string passwordSafeFileName)
        {
            if (string.IsNullOrEmpty(passwordSafeFileName))
                return null;
            
            string passPhrase;
            if (databaseList.TryGetValue(passwordSafeFileName, out passPhrase))
            {
                return passPhrase;
            }

            using (FrmPasswordSafePassphrase frmPasswordSafePassphrase = new FrmPasswordSafePassphrase(passwordSafeFileName))
            {
                // A cancelled or closed dialog returns null and caches nothing, so the user is
                // asked again on the next call.
                if (frmPasswordSafePassphrase.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    return null;
                
                databaseList.Add(passwordSafeFileName, frmPasswordSafePassphrase.Passphrase);
                return frmPasswordSafePassphrase.Passphrase;
            }
        }
    }
}
