/*
 * Supplies the active data source and its server-side settings, and applies those settings to
 * local options, credentials and lock policies. The current data source and its settings are read
 * from ConnectionManager, so everything here follows whatever source is selected there.
 * MigrateDataSources and FixupDataSourceId normalise a loaded list. ProcessDataSourceSystemMessage
 * and its helpers decide whether to show the server message, keyed by DBID in OptionManager's
 * ignored list. Tick and NotifyDataSourceChanged share a tick counter that paces calls to the data
 * source's own Tick.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    static class DataSourceManager
    {
        /// <summary>
        /// Null when no data source is selected; otherwise the source's GUID as text.
        /// </summary>
        public static string DataSourceId
        {
            get
            {
                if (DataSource == null)
                    return null;
                return DataSource.ID.ToString();
            }
        }   
      
        /// <summary>
        /// Prefers the stored DBID and falls back to the GUID text when DBID is null or empty, so a
        /// source that never received server settings still has a key for the ignored-message list.
        /// </summary>
        public static string DBID
        {
            get 
            {
                if (DataSource == null)
                    return null;
                if (string.IsNullOrEmpty(DataSource.DBID))
                    return DataSource.ID.ToString();
                else
                    return DataSource.DBID;
            }
        }

        public static BaseConnectionDataSource DataSource
        {
            get
            {
                return ConnectionManager.DataSource;
            }
        }

        public static DataSourceSettings DataSourceSettings
        {
            get
            {
                DataSourceSettings settings = ConnectionManager.DataSourceSettings;
                return settings;
            }
        }

        /// <summary>
        /// Custom security user settings are used only when the source supports security and a
        /// custom security object is loaded; in every other case, including supported security with
        /// no custom object, the data source's own settings are returned.
        /// </summary>
        public static DataSourceUserSettings UserSettings
        {
            get
            {
                if (DataSource.Security.IsSupported)
                {
                    if (SecurityManager.CustomSecurity != null)
                        return SecurityManager.CustomSecurity.UserSettings;
                    else
                        return DataSource.UserSettings;
                }
                else
                {
                    return DataSource.UserSettings;
                }
            }
        }

        /// <summary>
        /// Only restricts the data source that is currently active: a null argument, no active
        /// source or a different ID all return true, and only a matching ID consults the
        /// DisableDataSourcePassword policy.
        /// </summary>
        public static bool CanSaveDataSourcePassword(BaseConnectionDataSource dataSource)
        {
            if (DataSource == null || dataSource == null)
                return true;

            if (dataSource.ID != DataSource.ID)
                return true;

            return !DataSourceSettings.DisableDataSourcePassword;
        }

        /// <summary>
        /// Fresh settings get the default security provider name and a new uppercase GUID as DBID
        /// through InitializeDataSourceSettings.
        /// </summary>
        public static DataSourceSettings CreateNewDataSourceSettings()
        {
            DataSourceSettings settings = new DataSourceSettings();            
            InitializeDataSourceSettings(settings);
            return settings;
        }

        /// <summary>
        /// Accepts either a DBID or a data source GUID, compared without case, and returns the
        /// matching source's GUID text; null or empty input is returned unchanged and no match
        /// gives null.
        /// </summary>
        public static string FindDataSourceIDByDBID(string dbid)
        {
            if (string.IsNullOrEmpty(dbid))
                return dbid;

            foreach (BaseConnectionDataSource dataSource in OptionManager.Options.DataSourceList)
            {
                if (string.Equals(dataSource.DBID, dbid, StringComparison.InvariantCultureIgnoreCase))
                    return dataSource.ID.ToString();

                if (string.Equals(dataSource.ID.ToString(), dbid, StringComparison.InvariantCultureIgnoreCase))
                    return dataSource.ID.ToString();
            }

            return null;
        }

        /// <summary>
        /// Returns the first source flagged IsDefault; if none is flagged, the first source in the
        /// list; null when the list is null or empty.
        /// </summary>
        public static BaseConnectionDataSource GetDefaultDataSource()
        {
            if (ArrayUtils.IsNullOrEmpty(ConnectionManager.DataSources))
                return null;

            foreach (BaseConnectionDataSource dataSource in ConnectionManager.DataSources)
            {
                if (dataSource.IsDefault)
                    return dataSource;
            }
            return ConnectionManager.DataSources[0];
        }

        /// <summary>
        /// A source that does not support pinging counts as online; only a failed ping returns
        /// false, and the ping is timed by the DebugStopwatch scope.
        /// </summary>
        public static bool IsDataSourceOnline(BaseConnectionDataSource newDataSource)
        {
            using (new DebugStopwatch("IsDataSourceOnline"))
            {
                if (newDataSource.SupportPingOnline && !newDataSource.PingOnline())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each source falls into one branch of the if/else chain in order: RDMS, then Access, then
        /// backup. A source matching an earlier branch is never considered for the backup-type
        /// assignment.
        /// </summary>
        public static void MigrateDataSources(SortableBindingList<BaseConnectionDataSource> dataSources)
        {
            if (dataSources == null || dataSources.Count == 0)
                return;

            FixupDataSourceId(dataSources);

            foreach (BaseConnectionDataSource baseDataSource in dataSources)
            {                
                // disable caching on AccessDatabase, no more support.
                RDMSConnectionDataSource rdmsDataSource = baseDataSource as RDMSConnectionDataSource;
                // Credentials the user is prompted for at connect time must not stay stored, so
                // they are blanked here.
                if (rdmsDataSource != null)
                {
                    RDMSConnectionDataSource dataSource = rdmsDataSource;

                    if (dataSource.PromptForPassword)
                        dataSource.Password = string.Empty;

                    if (dataSource.PromptForUserName)
                        dataSource.UserName = string.Empty;
                }
                else
                    if (baseDataSource is AccessConnectionDataSource)
                    {
                        baseDataSource.SessionCachingType = SessionCachingType.DisableCaching;
                    }
                    else
                    if (!string.IsNullOrEmpty(baseDataSource.OnlineBackupDataSourceName) && baseDataSource.BackupConnectionType == BackupConnectionType.None)
                    {
                        baseDataSource.BackupConnectionType = BackupManager.OnlineBackupDescriptor.BackupConnectionType;
                    }
            }
        }

        /// <summary>
        /// Detects any repeated GUID and then regenerates every source's ID, not only the
        /// duplicates. Example: IDs A, B, A stop the scan at the third entry and all three sources
        /// get new GUIDs.
        /// </summary>
        static void FixupDataSourceId(SortableBindingList<BaseConnectionDataSource> dataSources)
        {
            List<string> list = new List<string>();

            bool duplicateId = false;
            foreach (BaseConnectionDataSource source in dataSources)
            {
                if (list.Exists(s => s == source.ID.ToString()))
                {
                    duplicateId = true;
                    break;
                }
                else
                {
                    list.Add(source.ID.ToString());
                }
            }

            if (duplicateId)
            {
                LogManager.LogInfo("Data source guid duplicate, modifying the id");
                foreach (BaseConnectionDataSource source in dataSources)
                {
                    source.ID = Guid.NewGuid();
                }
            }
        }

        static void InitializeDataSourceSettings(DataSourceSettings settings)
        {
            if (settings == null)
                return;
			
			settings.SecurityProviderName = DefaultSecurityProvider.ProviderName;
            settings.DBID = Guid.NewGuid().ToString().ToUpperInvariant();
        }

        /// <summary>
        /// Shows the server system message at most once per change. Empty message: the ignore entry
        /// is removed. Same as the last message recorded on the connection: nothing is shown.
        /// Otherwise the message's SHA hash is compared with the stored ignore entry, and a match
        /// suppresses it.
        /// </summary>
        public static void ProcessDataSourceSystemMessage(DataSourceSettings dataSourceSettings, BaseConnectionDataSource connectionDataSource)
        {
            if (string.IsNullOrEmpty(DataSourceSettings.SystemMessage))
            {
                RemoveIgnoreSystemMessage(dataSourceSettings.DBID);
                return;
            }

            if (DataSourceSettings.SystemMessage == connectionDataSource.LastSystemMessage)
                return;

            // The hash, not the text, is stored in the ignore entry, so editing the message on the
            // server makes it show again.
            string messageHash = EncryptionUtils.CreateSHAHash(dataSourceSettings.SystemMessage);
            IgnoredSystemMessageInfo info = FindIgnoredSystemMessageInfo(dataSourceSettings, dataSourceSettings.DBID, true);
            if (info != null && info.Message == messageHash)
                return;

            // The dialog runs through ThreadManager.Invoke with the main form as owner; when the
            // user ticks the opt-out box, FindIgnoredSystemMessageInfo with allowEmpty false
            // creates the entry if needed before storing the hash.
            ThreadManager.Invoke(new MethodInvoker(delegate()
            {
                using (FrmSystemMessage frm = new FrmSystemMessage(DataSourceSettings.SystemMessage))
                {
                    frm.ShowDialog(UIManager.OwnerForm);
                    if (frm.DontShowMessageAgain)
                    {
                        info = FindIgnoredSystemMessageInfo(dataSourceSettings, dataSourceSettings.DBID, false);
                        info.Message = messageHash;
                    }
                }
            }));

            // Recording the message on the connection makes the next call with the same text
            // return at the equality check without hashing.
            connectionDataSource.LastSystemMessage = DataSourceSettings.SystemMessage;
            if (string.IsNullOrEmpty(DataSourceSettings.SystemMessage))
            {
                connectionDataSource.LastSystemMessage = string.Empty;
            }
        }

        static void RemoveIgnoreSystemMessage(string dbID)
        {
            IgnoredSystemMessageInfo info = FindIgnoredSystemMessageInfo(DataSourceSettings, dbID, true);
            if (info == null)
                return;
            OptionManager.OptionExtension.IgnoredSystemMessageList.Remove(info);
        }

        /// <summary>
        /// Matches an entry whose DBID equals both the settings' DBID and the given dbID. With
        /// allowEmpty true a miss returns null; with false a new entry for dbID is appended to the
        /// ignored list and returned.
        /// </summary>
        static IgnoredSystemMessageInfo FindIgnoredSystemMessageInfo(DataSourceSettings dataSourceSettings, string dbID, bool allowEmpty)
        {
            foreach (IgnoredSystemMessageInfo info in OptionManager.OptionExtension.IgnoredSystemMessageList)
            {
                if (info.DBID == dataSourceSettings.DBID && info.DBID == dbID)
                {
                    return info;
                }
            }

            if (allowEmpty)
                return null;

            IgnoredSystemMessageInfo newInfo = new IgnoredSystemMessageInfo(dbID);
            OptionManager.OptionExtension.IgnoredSystemMessageList.Add(newInfo);
            return newInfo;

        }

        /// <summary>
        /// Pushes server policies into local options. Auto-lock flags are only ever switched on
        /// here, and the timeout is copied only when positive. Returns false only when a Google
        /// Authenticator account is required and the user cancels either dialog; every other path
        /// returns true.
        /// </summary>
        public static bool ApplyPolicies(DataSourceSettings dataSourceSettings)
        {
            if (dataSourceSettings == null || DataSource == null)
                return true;

            // Copying the DBID makes the DBID property return the server's value from now on.
            if (!string.IsNullOrEmpty(dataSourceSettings.DBID))
                DataSource.DBID = dataSourceSettings.DBID;

            if (dataSourceSettings.DisableDataSourcePassword)
            {
                DataSource.DisableDataSourcePassword();
            }

            if (dataSourceSettings.ForceApplicationPasswordWindows)
            {
                if (!LockManager.CanLockWithApplicationPassword)
                {
                    // Stores an integrated application logon when no application password lock is
                    // available yet.
                    LockManager.SaveApplicationLogon("[INTEGRATED]");
                }
            }

            if (dataSourceSettings.HideRegistration)
            {
                OptionManager.Options.UseDefaultRegistration = false;
            }

            if (dataSourceSettings.AutoLockOnIdle == DefaultBoolean.True)
            {
                OptionManager.Options.AutoLockOnIdle = true;
            }

            if (dataSourceSettings.AutoLockOnMinimize == DefaultBoolean.True)
            {
                OptionManager.Options.AutoLockOnMinimize = true;
            }

            if (dataSourceSettings.AutoLockTimeOut > 0)
            {
                OptionManager.Options.AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut;
            }

            if (dataSourceSettings.ForceApplicationGoogleAuthentification)
            {
                // Both dialogs run only when no authenticator key is stored; on OK in both, the
                // configured key is saved to LockManager.
                if (string.IsNullOrEmpty(LockManager.GoogleAuthenticator))
                {
                    using (FrmGoogleAuthentificatorAccountRequired frm = new FrmGoogleAuthentificatorAccountRequired(MsgResources.YouNeedToHaveAGoogleAuthenticatorAccountToLogonDoYouWantToConfigureIt))
                    {
                        UIManager.MessageShown = true;
                        if (frm.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                            return false;

                        using (var Cfrm = new FrmGoogleAuthenticatorConfiguration())
                        {
                            if (Cfrm.ShowDialog() != DialogResult.OK)
                                return false;

                            LockManager.GoogleAuthenticator = Cfrm.Key;
                        }
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// With custom security, user settings are serialised to XML, saved through the data
        /// source's security and then written to the offline copy; otherwise the settings live in
        /// the options file, which is saved instead.
        /// </summary>
        public static void SaveUserSettings()
        {
            if (DataSource.Security.IsSupported && SecurityManager.CustomSecurity != null)
            {
                SecurityManager.CustomSecurity.UserSettingsValue = SecurityManager.CustomSecurity.UserSettings.ToXml();

                DataSource.Security.SaveUserSettings();
                OfflineManager.Save(DataSource);
            }
            else
            {
                OptionManager.SaveOptions(true);
            }
        }

        #region Tick
        
        /// <summary>
        /// Counts Tick calls since the data source last ticked; reset by Tick itself and by
        /// NotifyDataSourceChanged.
        /// </summary>
        static int tickCount = 0;

        /// <summary>
        /// SyncManager ticks on every call, the data source only on every 31st: the counter reaches
        /// 31, passes the &gt; 30 test and is reset to 0.
        /// </summary>
        public static void Tick()
        {
            tickCount++;
            SyncManager.Tick();
            if (tickCount > 30)
            {
                tickCount = 0;
                if (DataSource != null)
                {
                    DataSource.Tick();
                }               
            }
        }
        #endregion

        #region Datasource handling
        

        /// <summary>
        /// Restarting the counter gives a newly selected source a full 31-tick interval before its
        /// first Tick.
        /// </summary>
        public static void NotifyDataSourceChanged()
        {
            tickCount = 0;
            SyncManager.Reset();
        }
       
        /// <summary>
        /// The source is switched and the main form's list refreshed only on OK with a chosen
        /// source; cancelling leaves the current source unchanged.
        /// </summary>
        public static void SelectDataSource()
        {
            using (Forms.FrmDataSourceSelection frm = new Forms.FrmDataSourceSelection(true))
            {
                if (frm.ShowDialog() == DialogResult.OK && frm.DataSource != null)
                {
                    ConnectionManager.DataSource = frm.DataSource;
                    UIManager.FrmMain.RefreshDataSources();
                }
            }
        }
       
       
        #endregion
    }
}
