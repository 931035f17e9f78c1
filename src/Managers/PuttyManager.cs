/*
 * Reads, exports, imports and deletes PuTTY saved sessions stored as subkeys under
 * HKEY_CURRENT_USER; listing can also read KiTTY sessions. Session names are URL-encoded in the
 * registry: Encode turns a display name into a subkey name, and UrlDecode turns it back. Export
 * copies every value of a session subkey into PuttySessions objects, which are serialized to a
 * file or to bytes, optionally compressed with Connection.CompressBytes. Import reverses this
 * through CreateRegKeys, which asks before overwriting an existing session and can prefix names to
 * make temporary copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.Business.Importers.Putty;
using System.IO;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
using System.Web;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class PuttyManager
    {
        public const string REGISTRY_KITTY_SESSIONS = @"Software\9bis.com\KiTTY\Sessions";
        public const string REGISTRY_PUTTY_SESSIONS = @"Software\SimonTatham\PuTTY\Sessions";

        /// <summary>
        /// "Default Settings" is always the first entry, even when the sessions key is missing.
        /// Subkey names are decoded with the system default code page, and duplicates after
        /// decoding are skipped, so a subkey named "Default%20Settings" is not listed twice. Any
        /// exception is swallowed and the names gathered so far are returned.
        /// </summary>
        public static string[] GetSessionNames(PuttyApplication application)
        {
            List<string> sessions = new List<string>();
            sessions.Add("Default Settings");

            try
            {
                using (RegistryKey subKey = GetRegistryKey(application))
                {
                    if (subKey == null)
                        return sessions.ToArray();

                    var subKeysName = subKey.GetSubKeyNames();

                    foreach (var item in subKeysName)
                    {
                        var data = HttpUtility.UrlDecode(item, Encoding.GetEncoding(0));
                        if (!sessions.Contains(data))
                            sessions.Add(data);
                    }
                }
            }
            catch
            {
            }

            return sessions.ToArray();

          
        }

        /// <summary>
        /// Reads PuTTY sessions only. Each subkey is opened by its raw encoded name, while the
        /// decoded name goes into the PuttyInfoSession along with Hostname, protocol and
        /// PortNumber. A port that does not parse as an integer becomes 0. An exception ends the
        /// loop and returns the sessions collected so far.
        /// </summary>
        public static PuttyInfoSession[] GetInfoSessions()
        {
            List<PuttyInfoSession> sessions = new List<PuttyInfoSession>();

            try
            {      
                using (RegistryKey subKey = GetRegistryKey(PuttyApplication.Putty))
                {
                    if (subKey == null)
                        return sessions.ToArray();

                    var subKeysName = subKey.GetSubKeyNames();

                    foreach (var item in subKeysName)
                    {
                        var registry = Registry.CurrentUser.OpenSubKey(Path.Combine(REGISTRY_PUTTY_SESSIONS, item));
                        if (registry != null)
                        {
                            var data = HttpUtility.UrlDecode(item, Encoding.GetEncoding(0));
                            var portNumber = registry.GetValue("PortNumber");
                            int port;
                            PuttyInfoSession puttyInfoSession = new PuttyInfoSession(data, registry.GetValue("Hostname") as string, registry.GetValue("protocol") as string, int.TryParse(portNumber.ToString(), out port) ? port : 0);
                            sessions.Add(puttyInfoSession);
                        }
                    }

                }
            }
            catch
            {
            }
            return sessions.ToArray();

        }

        private static RegistryKey GetRegistryKey(PuttyApplication application)
        {
            if (application == PuttyApplication.Kitty)
                return Registry.CurrentUser.OpenSubKey(REGISTRY_KITTY_SESSIONS);

            return Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS);
        }

        /// <summary>
        /// Compares against the decoded names from GetSessionNames, so sessionName is a display
        /// name, and "Default Settings" always matches.
        /// </summary>
        public static bool SessionNameExists(string sessionName)
        {
            bool ret = false;
            foreach (var item in GetSessionNames(PuttyApplication.Putty))
            {
                ret = (item == sessionName);
                if (ret)
                    break;
            }
            return ret;
        }

        public static void DeleteSession(string sessionName)
        {
            // The display name is encoded first to match the registry subkey. Passing false to
            // DeleteSubKey makes a missing session a no-op.
            sessionName = Encode(sessionName);

            using (RegistryKey subKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS, true))
            {
                if (subKey == null)
                    return; 

                subKey.DeleteSubKey(sessionName, false);                
            }
        }

        /// <summary>
        /// URL-encodes with ISO-8859-1, then turns "%2b" back into "+" and writes spaces as "%20"
        /// instead of "+". For "my host+x", the parts "my" and "host+x" become "my" and "host%2bx",
        /// are joined as "my%20host%2bx", and end as "my%20host+x". Null or empty input is returned
        /// unchanged.
        /// </summary>
        public static string Encode(string s)
        {
            if(string.IsNullOrEmpty(s))
                return s;

            string encode;
            // A name without spaces takes a single UrlEncode call. If that call returns null, the
            // split path below handles the string.
            if (!s.Contains(" "))
            {
                encode = HttpUtility.UrlEncode(s, Encoding.GetEncoding("ISO-8859-1"));
                if (encode != null)
                    return encode.Replace("%2b", "+");
            }

            var splits = s.Split(new char[] {' '});
            var val = splits.Select(t => HttpUtility.UrlEncode(t, Encoding.GetEncoding("ISO-8859-1")));
            // Split returns at least one element, so Aggregate always has a seed.
            return val.Aggregate((c, n) => c + "%20" + n).Replace("%2b", "+");
        }

        public static byte[] ExportToBytes(string sessionName, bool compression = true)
        {
            // The session is looked up by its encoded name, and that encoded name is what gets
            // stored in the exported PuttySession.
            sessionName = Encode(sessionName);

            PuttySessions puttySessions = GetPuttySessions(sessionName);
            if(puttySessions == null)
                return null;

            var bytes = SerializationManager.SaveObjectToBytes(puttySessions);

            // Compression is on by default, so the matching ImportFromBytes call must pass
            // decompress as true.
            if (compression)
                bytes = Connection.CompressBytes(bytes);

            return bytes;
        }
        /// <summary>
        /// Names with no matching subkey are skipped silently, so the result can hold fewer
        /// sessions than were requested.
        /// </summary>
        public static PuttySessions ExportToPuttySessionsClass(string[] sessionNames)
        {
            PuttySessions puttySessions = new PuttySessions();

            foreach (var item in sessionNames)
            {
                string sessionName = item;

                sessionName = Encode(sessionName);

                var registry = Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS + "\\" + sessionName);

                if (registry != null)
                {
                    var puttySession = CreateSession(registry, sessionName);

                    puttySessions.Sessions.Add(puttySession);
                }              
            }
            return puttySessions;
        }
        public static void ExportToXML(string path, string[] sessionNames)
        {
            PuttySessions puttySessions = ExportToPuttySessionsClass(sessionNames);

            // A null path skips saving without an error, although the sessions are still read from
            // the registry.
            if (path != null)
                SerializationManager.SaveObjectToFile(path, puttySessions);
        }

        /// <summary>
        /// Always decompresses, so it expects bytes from ExportToBytes with compression on. Returns
        /// the stored name of the first session, in its encoded form. Returns an empty string when
        /// there are no sessions or the loaded object is not a PuttySessions.
        /// </summary>
        public static string GetSessionName(byte[] sessionData)
        {
            var decompressData = Connection.DecompressBytes(sessionData);
            PuttySessions puttySessions = SerializationManager.LoadObjectFromBytes(decompressData, typeof(PuttySessions)) as PuttySessions;
            if (puttySessions == null)
                return string.Empty;

            foreach (var item in puttySessions.Sessions)
            {
                return item.Name;
            }
            return string.Empty;
        }
        
        /// <summary>
        /// A null result from deserialization is passed to CreateRegKeys, which then writes
        /// nothing.
        /// </summary>
        public static void ImportFromBytes(byte[] sessionData, bool decompress, bool temporary = false)
        {
            var decompressData = sessionData;
            if (decompress)
                decompressData = Connection.DecompressBytes(sessionData);

            PuttySessions puttySessions = SerializationManager.LoadObjectFromBytes(decompressData, typeof(PuttySessions)) as PuttySessions;
            CreateRegKeys(puttySessions, temporary);

        }
        /// <summary>
        /// Load and write failures are logged and shown to the user as an error message instead of
        /// being thrown.
        /// </summary>
        public static void ImportFromXML(string path)
        {
            try
            {
                PuttySessions puttySessions = SerializationManager.LoadObjectFromFile(path, typeof(PuttySessions)) as PuttySessions;
                CreateRegKeys(puttySessions, false);
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadPuTTYSessionsFromFile, false);
            }
          
        }

        /// <summary>
        /// Writes each session as a subkey of the PuTTY sessions key, with its stored values and
        /// value kinds. Nothing is written if that key does not exist. The user's answer carries
        /// across sessions: YesToAll overwrites every later existing session without asking,
        /// NoToAll skips them without asking, No skips only this one, and Cancel stops the import
        /// while keeping sessions already written.
        /// </summary>
        private static void CreateRegKeys(PuttySessions puttySessions, bool temporary)
        {
            using (RegistryKey subKey = Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS, true))
            {
                if (subKey == null)
                    return; 

                if (puttySessions == null)
                    return; 

                OverrideMessageAction overrideMessageAction = OverrideMessageAction.Yes;
                foreach (var item in puttySessions.Sessions)
                {
                    string session = item.Name;

                    // Temporary imports get the "RDM_" prefix, so they don't collide with the
                    // user's own session of the same name.
                    if (temporary)
                        session = GetTempSessionName(session);

                    if (overrideMessageAction != OverrideMessageAction.YesToAll && sessionExists(session))
                    {
                        if (overrideMessageAction == OverrideMessageAction.NoToAll)
                            continue;

                        // The stored name is encoded, so it is decoded for display in the message.
                        string message = string.Format(MsgResources.TheSessionXAlreadyExistsDoYouWantToOverrideIt, HttpUtility.UrlDecode(session, Encoding.GetEncoding(0)));

                        using (Forms.FrmImportOverrideConfirmationMessage msg = new Forms.FrmImportOverrideConfirmationMessage(message))
                        {
                            msg.ShowDialog(UIManager.OwnerForm);
                            overrideMessageAction = msg.Action;
                        }

                        switch (overrideMessageAction)
                        {
                            case OverrideMessageAction.No:
                                continue;
                            case OverrideMessageAction.YesToAll:
                                break;
                            case OverrideMessageAction.NoToAll:
                                continue;
                            case OverrideMessageAction.Cancel:
                                return;
                        }    
                    }                 

                    // CreateSubKey opens the subkey if it already exists. Values listed in
                    // ListKeys are overwritten, and any other values in it remain.
                    using (RegistryKey subKeyEdit = subKey.CreateSubKey(session))
                    {
                        foreach (var data in item.ListKeys)
                        {
                                if (subKeyEdit != null)
                                    subKeyEdit.SetValue(data.Name, data.Data, data.Type);
                           
                        }
                    }
                }
            }

        }
        private static bool sessionExists(string sessionName)
        {
            // The name is used as given, so it must be the encoded subkey name.
            RegistryKey registry = Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS + "\\" + sessionName);
            return (registry != null);
        }

        public static string GetTempSessionName(string sessionName)
        {
            return "RDM_" + sessionName;
        }

        /// <summary>
        /// Each value is stored as its ToString text together with its RegistryValueKind, which
        /// CreateRegKeys passes back to SetValue.
        /// </summary>
        private static PuttySession CreateSession(RegistryKey registry, string sessionName)
        {
            string[] valueNames = registry.GetValueNames();

            PuttySession puttySession = new PuttySession();
            puttySession.Name = sessionName;

            foreach (var ite in valueNames)
            {
                PuttySessionData data = new PuttySessionData();
                data.Name = ite;
                data.Data = registry.GetValue(ite).ToString();
                data.Type = registry.GetValueKind(ite);
                puttySession.ListKeys.Add(data);
            }

            return puttySession;
        }

        private static PuttySessions GetPuttySessions(string sessionName)
        {
            using (RegistryKey registry = Registry.CurrentUser.OpenSubKey(REGISTRY_PUTTY_SESSIONS + "\\" + sessionName))
            {
                if (registry == null)
                    return null;

                PuttySessions puttySessions = new PuttySessions();
                PuttySession puttySession = CreateSession(registry, sessionName);

                puttySessions.Sessions.Add(puttySession);

                return puttySessions;
            }
        }
      
       
    }
}
