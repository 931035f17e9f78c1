using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.Importers.RoyalTSV2;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Properties;
namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class RoyalTSV2Importer
    {
        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheRoyalTSSessionList, false);
                return new Connection[0];
            }

            NewDataSet rtsDataSet = SerializationManager.LoadObjectFromFile<NewDataSet>(fileName, true);
            List<string> objectIds = new List<string>();
            foreach (var item in rtsDataSet.Items)
            {
                if (!objectIds.Contains(item.ObjectID)) 
                    objectIds.Add(item.ObjectID);
            }

            List<Connection> connections = new List<Connection>();
            foreach (var objectId in objectIds)
            {
                if (IsTrue(GetPropertyValue(objectId, "IsConnectionTemplate", rtsDataSet)))
                    continue;

                Connection newConnection = null;

                switch (GetPropertyValue(objectId, "RoyalObjectType", rtsDataSet))
                {
                    case "RoyalRDSConnection":
                        newConnection = ConvertToRDPConnection(objectId, rtsDataSet);
                        break;
                    case "RoyalSSHConnection":
                        if (IsTrue(GetPropertyValue(objectId, "IsTelnetConnection", rtsDataSet)))
                        {
                            newConnection = ConvertToTelnetConnection(objectId, rtsDataSet);
                        }
                        else
                        {
                            newConnection = ConvertToSSHConnection(objectId, rtsDataSet);
                        }
                        break;
                    case "RoyalWebConnection":
                        newConnection = ConvertToWebConnection(objectId, rtsDataSet);
                        break;
                    default:
                        //not supported yet
                        continue;
                    
                }
                if (newConnection != null)
                {
                    newConnection.Group = GetGroup(objectId, rtsDataSet);
                    connections.Add(newConnection);
                }

            }

            return connections.ToArray();
        }

        private static Connection ConvertToRDPConnection(string objectId, NewDataSet rtsDataSet)
        {
            var newConnection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, false);
            newConnection.Name = GetPropertyValue(objectId, "Name", rtsDataSet);
            newConnection.Url = GetPropertyValue(objectId, "URI", rtsDataSet);
            if (GetPropertyValue(objectId, "RDPPort", rtsDataSet) != "3389")
                newConnection.Url += ":" + GetPropertyValue(objectId, "RDPPort", rtsDataSet);
            newConnection.MetaInformation.MAC = GetPropertyValue(objectId, "PhysicalAddress", rtsDataSet);
            newConnection.Description = GetPropertyValue(objectId, "Description", rtsDataSet);
            newConnection.UserName = GetUserName(objectId, rtsDataSet);
            newConnection.RDP.Password = string.Empty;
            newConnection.Domain = string.Empty;
            newConnection.CreationDateTime = GetDate(GetPropertyValue(objectId, "Created", rtsDataSet));
            newConnection.CreatedBy = GetPropertyValue(objectId, "CreatedBy", rtsDataSet);
            newConnection.ScreenColor = ToScreenColor(GetPropertyValue(objectId, "ColorDepth", rtsDataSet));
            if (ToInt(GetPropertyValue(objectId, "DesktopWidth", rtsDataSet)) == 0)
            {
                newConnection.ScreenSize = ScreenSize.Default;
            }
            else
            {
                newConnection.ScreenSize = ScreenSize.Custom;
                newConnection.RDP.CustomWidth = ToInt(GetPropertyValue(objectId, "DesktopWidth", rtsDataSet));
                newConnection.RDP.CustomHeight = ToInt(GetPropertyValue(objectId, "DesktopHeight", rtsDataSet));
            }
            newConnection.OpenEmbedded = ToInt(GetPropertyValue(objectId, "DisplayMode", rtsDataSet)) == 0;
            newConnection.SmartSizing = IsTrue(GetPropertyValue(objectId, "SmartSizing", rtsDataSet));
            newConnection.DisableBitmapCache = IsFalse(GetPropertyValue(objectId, "BitmapPersistence", rtsDataSet));
            newConnection.UsesHardDrives = IsTrue(GetPropertyValue(objectId, "RedirectDrives", rtsDataSet));
            
            var drives = GetPropertyValue(objectId, "Drives", rtsDataSet);
            if (!string.IsNullOrEmpty(drives))
            {
                List<string> redirectedDrives = new List<string>();
                foreach (var letter in drives)
                {
                    redirectedDrives.Add(letter + string.Empty);
                }

                newConnection.RDP.RedirectedDrives = redirectedDrives.ToArray();
            }

            newConnection.MetaInformation.MAC = GetPropertyValue(objectId, "PhysicalAddress", rtsDataSet);
            newConnection.RDP.RedirectDirectX = IsTrue(GetPropertyValue(objectId, "RedirectDirectX", rtsDataSet));
            newConnection.UsesSerialPorts = IsTrue(GetPropertyValue(objectId, "RedirectPorts", rtsDataSet));
            newConnection.UsesPrinters = IsTrue(GetPropertyValue(objectId, "RedirectPrinters", rtsDataSet));
            newConnection.UsesDevices = IsTrue(GetPropertyValue(objectId, "RedirectDevices", rtsDataSet));
            newConnection.UsesSmartDevices = IsTrue(GetPropertyValue(objectId, "RedirectSmartCards", rtsDataSet));
            newConnection.AllowClipboard = IsTrue(GetPropertyValue(objectId, "RedirectClipboard", rtsDataSet));
            newConnection.Console = IsTrue(GetPropertyValue(objectId, "ConnectToAdministerOrConsole", rtsDataSet));
            if (IsTrue(GetPropertyValue(objectId, "EnableWindowsKey", rtsDataSet)))
            {
                newConnection.KeyboardHook = KeyboardHook.OnTheRemoteComputer;
            }
            else
            {
                newConnection.KeyboardHook = KeyboardHook.OnTheLocalComputer;
            }
            newConnection.DisableWallpaper = IsFalse(GetPropertyValue(objectId, "AllowWallpaper", rtsDataSet));
            newConnection.DisableThemes = IsFalse(GetPropertyValue(objectId, "AllowThemes", rtsDataSet));
            newConnection.DesktopComposition = IsTrue(GetPropertyValue(objectId, "AllowDesktopComposition", rtsDataSet));
            newConnection.FontSmoothing = !IsFalse(GetPropertyValue(objectId, "AllowFontSmoothing", rtsDataSet));
            newConnection.SoundHook = ToSoundHook(GetPropertyValue(objectId, "AudioRedirectionMode", rtsDataSet));
            
            return newConnection;
        }

        private static Connection ConvertToSSHConnection(string objectId, NewDataSet rtsDataSet)
        {
            var newConnection = ConnectionManager.CreateConnectionInstance(ConnectionType.Putty, false);
            newConnection.SubMode = (int) PuttyConnectionMode.SSH;
            newConnection.Name = GetPropertyValue(objectId, "Name", rtsDataSet);
            newConnection.Putty.Host = GetPropertyValue(objectId, "URI", rtsDataSet);
            newConnection.Description = GetPropertyValue(objectId, "Description", rtsDataSet);
            newConnection.Putty.LoginName = GetUserName(objectId, rtsDataSet);
            newConnection.Putty.Password = string.Empty;
            newConnection.Putty.AlwaysAskForPassword = true;
            newConnection.CreationDateTime = GetDate(GetPropertyValue(objectId, "Created", rtsDataSet));
            newConnection.CreatedBy = GetPropertyValue(objectId, "CreatedBy", rtsDataSet);

            return newConnection;
        }

        private static Connection ConvertToTelnetConnection(string objectId, NewDataSet rtsDataSet)
        {
            var newConnection = ConnectionManager.CreateConnectionInstance(ConnectionType.Putty, false);
            newConnection.SubMode = (int) PuttyConnectionMode.Telnet;
            newConnection.Name = GetPropertyValue(objectId, "Name", rtsDataSet);
            newConnection.Putty.Host = GetPropertyValue(objectId, "URI", rtsDataSet);
            newConnection.Description = GetPropertyValue(objectId, "Description", rtsDataSet);
            newConnection.Putty.LoginName = GetUserName(objectId, rtsDataSet);
            newConnection.Putty.Password = string.Empty;
            newConnection.Putty.AlwaysAskForPassword = true;
            newConnection.CreationDateTime = GetDate(GetPropertyValue(objectId, "Created", rtsDataSet));
            newConnection.CreatedBy = GetPropertyValue(objectId, "CreatedBy", rtsDataSet);

            return newConnection;
        }

        private static Connection ConvertToWebConnection(string objectId, NewDataSet rtsDataSet)
        {
            var newConnection = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, false);
            newConnection.OpenEmbedded = true;
            newConnection.Name = GetPropertyValue(objectId, "Name", rtsDataSet);
            newConnection.WebBrowserUrl = GetPropertyValue(objectId, "URI", rtsDataSet);
            newConnection.Description = GetPropertyValue(objectId, "Description", rtsDataSet);
            newConnection.Web.AutoFillLogin = false;
            newConnection.Web.UserName = GetUserName(objectId, rtsDataSet);
            if (!string.IsNullOrEmpty(GetPropertyValue(objectId, "AutoFillMapping", rtsDataSet)))
            {
                newConnection.Web.AutoFillLogin = true;
                newConnection.Web.UserNameControlId = "[UserName]";
                newConnection.Web.PasswordControlId = "[Password]";
            }

            newConnection.Web.Password = string.Empty;
            newConnection.CreationDateTime = GetDate(GetPropertyValue(objectId, "Created", rtsDataSet));
            newConnection.CreatedBy = GetPropertyValue(objectId, "CreatedBy", rtsDataSet);

            return newConnection;
        }

        private static DateTime? GetDate(string dateStr)
        {
            DateTime result;
            if (DateTime.TryParse(dateStr, out result))
            {
                return result;
            }

            return null;
        }

        private static string GetGroup(string objectId, NewDataSet rtsDataSet)
        {
            string group = string.Empty;
            var parentId = GetPropertyValue(objectId, "ParentID", rtsDataSet);
            while (!string.IsNullOrEmpty(parentId))
            {
                string name = GetPropertyValue(parentId, "Name", rtsDataSet);
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(group))
                {
                    group = name + "\\" + group;
                }
                else
                {
                    group = name;
                }

                parentId = GetPropertyValue(parentId, "ParentID", rtsDataSet);
            }

            if (string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup))
            {
                return group;
            }
            else
            {
                return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, @group);
            }

        }

        private static string GetPropertyValue(string id, string propertyName, NewDataSet rtsDataSet)
        {
            foreach (var item in rtsDataSet.Items)
            {
                if (id == item.ObjectID && item.Key.ToUpper() == propertyName.ToUpper())
                {
                    return item.Value;
                }
            }

            return string.Empty;
        }

        private static string GetUserName(string objectId, NewDataSet rtsDataSet)
        {
            var userName = GetPropertyValue(objectId, "CredentialUsername", rtsDataSet);
            if (!string.IsNullOrEmpty(userName))
            {
                return userName;
            }

            var credentialId = GetPropertyValue(objectId, "CredentialId", rtsDataSet);
            if (string.IsNullOrEmpty(credentialId))
            {
                var credentialName = GetPropertyValue(objectId, "CredentialName", rtsDataSet);
                if (string.IsNullOrEmpty(credentialName))
                {
                    return string.Empty;
                }

                foreach (var item in rtsDataSet.Items)
                {
                    if (credentialName == GetPropertyValue(item.ObjectID, "Name", rtsDataSet) && GetPropertyValue(item.ObjectID, "RoyalObjectType", rtsDataSet) == "RoyalCredential")
                    {
                        credentialId = item.ObjectID;
                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(credentialId))
            {
                return string.Empty;
            }

            userName = GetPropertyValue(credentialId, "UserName", rtsDataSet);
            if (!string.IsNullOrEmpty(userName))
            {
                return userName;
            }

            return string.Empty;
        }

        private static bool IsFalse(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, "false");
        }

        private static bool IsTrue(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, "true");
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

        private static ScreenColor ToScreenColor(string depth)
        {
            switch (depth)
            {
                    case "8":
                        return ScreenColor.C256;
                    case "15":
                        return ScreenColor.C15Bits;
                    case "16":
                        return ScreenColor.C16Bits;
                    case "24":
                        return ScreenColor.C24Bits ;
                    case "32":
                        return ScreenColor.C32Bits;
            }

            return ScreenColor.C16Bits;
        }

        private static SoundHook ToSoundHook(string setting)
        {
            if (string.IsNullOrEmpty(setting))
            {
                setting = "0";
            }

            switch (setting)
            {
                case "0":
                    return SoundHook.BringToThisComputer;
                case "1":
                    return SoundHook.LeaveAtRemoteComputer;
                case "2":
                    return SoundHook.DoNotPlay;
            }
            
            return SoundHook.BringToThisComputer;

        }
    }

    namespace RoyalTSV2
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class NewDataSet
        {
            private NewDataSetKeyValuePairs[] itemsField;

            [System.Xml.Serialization.XmlElementAttribute("KeyValuePairs", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public NewDataSetKeyValuePairs[] Items
            {
                get
                {
                    return this.itemsField;
                }
                set
                {
                    this.itemsField = value;
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public class NewDataSetKeyValuePairs
        {

            private string keyField;

            private string objectIDField;

            private string valueField;

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string Key
            {
                get
                {
                    return this.keyField;
                }
                set
                {
                    this.keyField = value;
                }
            }

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string ObjectID
            {
                get
                {
                    return this.objectIDField;
                }
                set
                {
                    this.objectIDField = value;
                }
            }

            [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public string Value
            {
                get
                {
                    return this.valueField;
                }
                set
                {
                    this.valueField = value;
                }
            }
        }
    }

}
