/*
 * Serializable template of a user's rights: an administrator flag and a CustomSecurity object. The
 * object starts as a new instance but can be replaced through the property with any value, null
 * included.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable()]
    [XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")]  // This attribute force the serializer to be named RemoteDesktopManager.Core.XmlSerializers.dll
    public class UserInfoTemplate
    {
        private CustomSecurity customSecurity = new CustomSecurity();

        public CustomSecurity CustomSecurity
        {
            get { return this.customSecurity; }
            set { this.customSecurity = value; }
        }

        [DefaultValue(false)]
        public bool IsAdministrator { get; set; }
    }
}
