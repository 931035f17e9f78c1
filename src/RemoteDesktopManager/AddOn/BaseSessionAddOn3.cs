/*
 * Base class for entry type add-ons; it implements ISessionAddOn3 with defaults so a subclass
 * overrides only what it supports. By default an add-on supports neither embedded nor external
 * opening, both open paths yield null, and the Set methods return the settings string unchanged.
 * The two-argument ConnectExternal and CreateEmbeddedFrame call their one-argument forms, so a
 * subclass may override either form. Overriding the two-argument form means the one-argument form
 * is no longer reached through it.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The base of entry type add-ons: each override what it supports; the entry-aware forms of
    /// ConnectExternal and CreateEmbeddedFrame fall back to the forms that take only the
    /// add-on's settings.
    /// </summary>
    public abstract class BaseSessionAddOn3 : ISessionAddOn3
    {
        #region Properties

        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public virtual string AddOnVersion
        {
            // GetType() returns the runtime subclass, so this reports the version of the add-on's
            // own assembly, not the assembly holding this base class.
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public virtual SessionAddOnConnectionCategory ConnectionCategory
        {
            get { return SessionAddOnConnectionCategory.Other; }
        }

        public virtual string[] Keywords
        {
            get { return new string[0]; }
        }

        public abstract Image LargeImage { get; }

        public abstract string Name { get; }

        public abstract Image SmallImage { get; }

        public virtual bool SupportEmbedded
        {
            get { return false; }
        }

        public virtual bool SupportExternal
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public virtual Process ConnectExternal(string parameters)
        {
            return null;
        }

        public virtual ExternalConnectionAddOnResult ConnectExternal(string parameters, ISession2 session)
        {
            var process = this.ConnectExternal(parameters);
            // Wraps a started process in a result with a fresh ResultID. A null process gives a
            // null result rather than an empty wrapper, so callers must check for null.
            return process != null ? new ExternalConnectionAddOnResult(process) : null;
        }

        public abstract ISessionEditorUserControl CreateEditor();

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters)
        {
            return null;
        }

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession2 session)
        {
            return this.CreateEmbeddedFrame(parameters);
        }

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
