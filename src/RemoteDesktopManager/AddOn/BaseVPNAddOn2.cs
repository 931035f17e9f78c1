/*
 * Base class for VPN add-ons, implementing IVPNAddOn2. Subclasses must supply identity, images, an
 * editor, and how to Open and Close a VPN. The version comes from the subclass's assembly and
 * credentials are reported as unsupported. The Set methods return the settings unchanged, so an
 * add-on that stores credentials must override them.
 */
using System;
using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The base of VPN add-ons.
    /// </summary>
    public abstract class BaseVPNAddOn2 : IVPNAddOn2
    {
        #region Properties

        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public virtual string AddOnVersion
        {
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public abstract Image LargeImage { get; }

        public abstract string Name { get; }

        public abstract Image SmallImage { get; }

        public virtual bool SupportCredentials
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Close receives the VPN name as well as the settings string.
        /// </summary>
        public abstract bool Close(string vpnName, string parameters);

        public abstract IVPNEditorUserControl CreateEditor();

        public abstract VPNOpenResult Open(string parameters);

        public virtual string SetDomain(string parameters, string domain)
        {
            return parameters;
        }

        public virtual string SetPassword(string parameters, string password)
        {
            return parameters;
        }

        public virtual string SetUserName(string parameters, string userName)
        {
            return parameters;
        }

        public override string ToString()
        {
            return this.Name;
        }

        #endregion
    }
}
