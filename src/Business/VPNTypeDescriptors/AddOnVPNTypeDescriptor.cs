/*
 * Wraps a VPN add-on so it can act as a VPN type descriptor. The name, images and subtype are read
 * straight from the add-on. Credential calls are forwarded to the add-on and read or rewrite the
 * connection's AddOn.Properties value. Setters need only the IVPNAddOn2 interface. Getters need
 * the concrete BaseVPNAddOn2 class and call its methods by name through reflection. An add-on
 * lacking either one returns null from the matching getters, and its setters do nothing.
 */
using Daldevel.RemoteDesktopManager.Business.VPNOpeners;
using Daldevel.RemoteDesktopManager.Frames.VPN;
using System;
using System.Reflection;
using global::RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors
{
    public class AddOnVPNTypeDescriptor : VPNTypeDescriptor
    {
        public AddOnVPNTypeDescriptor (IVPNAddOn vpnAddOn)
        {
            this.AddOn = vpnAddOn;
            this.IsAddOn = true;
        }

        public IVPNAddOn AddOn { get; private set; }

        /// <summary>
        /// Null when the add-on does not implement IVPNAddOn2. SupportCredentials and every
        /// credential member check for that case before going on.
        /// </summary>
        public IVPNAddOn2 AddOn2
        {
            get
            {
                return this.AddOn as IVPNAddOn2;
            }
        }
        public override VPNApplication Application
        {
            get
            {
                return VPNApplication.AddOn;
            }
        }

        /// <summary>
        /// The add-on ID as text. All add-ons share VPNApplication.AddOn, so this value is what
        /// tells them apart.
        /// </summary>
        public override string ApplicationSubType
        {
            get
            {
                return this.AddOn.AddOnID.ToString();
            }
        }

        public bool IsAddOn { get; set; }

        public override System.Drawing.Image LargeImage
        {
            get
            {
                return this.AddOn.LargeImage;
            }
        }

        public override string Name
        {
            get
            {
                return this.AddOn.Name;
            }
        }

        public override System.Drawing.Image SmallImage
        {
            get
            {
                return this.AddOn.SmallImage;
            }
        }

        /// <summary>
        /// False, rather than an exception, when the add-on has no IVPNAddOn2 support.
        /// </summary>
        public override bool SupportCredentials
        {
            get
            {
                return (this.AddOn2 != null) && this.AddOn2.SupportCredentials;
            }
        }

        public override FreVPNSettings CreateFrameSettings(ConnectionEditMode connectionEditMode)
        {
            return new FreAddOnVPNSettings(connectionEditMode, this);
        }

        public override VPNOpener CreateOpener()
        {
            return new VPNAddOnOpener(this.AddOn);
        }

        public override string GetDomain(VPNConnection vpnConnection)
        {
            // A class that only implements IVPNAddOn2 gives null here, so the getter returns null
            // even though the setters work for that add-on.
            BaseVPNAddOn2 addOn = this.AddOn2 as BaseVPNAddOn2;

            if (vpnConnection == null || addOn == null)
                return null;

            return this.GetMethodValue(vpnConnection, addOn, "GetDomain");
        }

        public override string GetHost(VPNConnection vpnConnection)
        {
            BaseVPNAddOn2 addOn = this.AddOn2 as BaseVPNAddOn2;

            if(vpnConnection == null || addOn == null)
                return null;

            return this.GetMethodValue(vpnConnection, addOn, "GetHost");
        }

        public override string GetPassword(VPNConnection vpnConnection)
        {
            BaseVPNAddOn2 addOn = this.AddOn2 as BaseVPNAddOn2;

            if (vpnConnection == null || addOn == null)
                return null;

            return this.GetMethodValue(vpnConnection, addOn, "GetPassword");
        }

        public override string GetUserName(VPNConnection vpnConnection)
        {
            BaseVPNAddOn2 addOn = this.AddOn2 as BaseVPNAddOn2;

            if (vpnConnection == null || addOn == null)
                return null;

            return this.GetMethodValue(vpnConnection, addOn, "GetUserName");
        }

        public override void SetDomain(VPNConnection vpnConnection, string domain)
        {
            if (vpnConnection == null || this.AddOn2 == null)
                return;

            // SetDomain hands the add-on the current properties and stores whatever it returns.
            // The add-on owns the format, and the old value is replaced completely.
            vpnConnection.AddOn.Properties = this.AddOn2.SetDomain(vpnConnection.AddOn.Properties, domain);
        }

        public override void SetPassword(VPNConnection vpnConnection, string password)
        {
            if (vpnConnection == null || this.AddOn2 == null)
                return;

            vpnConnection.AddOn.Properties = this.AddOn2.SetPassword(vpnConnection.AddOn.Properties, password);
        }
        public override void SetUserName(VPNConnection vpnConnection, string userName)
        {
            if (vpnConnection == null || this.AddOn2 == null)
                return;

            vpnConnection.AddOn.Properties = this.AddOn2.SetUserName(vpnConnection.AddOn.Properties, userName);
        }

        /// <summary>
        /// Finds an instance method with exactly this name on the add-on's runtime type, public or
        /// not, and calls it with the properties value as its only argument. The result is null
        /// when no such method exists or when it returns something other than a string. GetMethod
        /// throws AmbiguousMatchException if the type declares more than one method with that name.
        /// </summary>
        private string GetMethodValue(VPNConnection vpnConnection, BaseVPNAddOn2 vpnAddOn2, string method)
        {
            Type type = vpnAddOn2.GetType();
            MethodInfo methodInfo = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            if (methodInfo == null)
                return null;

            return methodInfo.Invoke(vpnAddOn2, new object[] { vpnConnection.AddOn.Properties }) as string;
        }
    }
}
