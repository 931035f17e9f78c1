/*
 * Common base for connection type descriptors implementing IConnectionTypeDescriptor. It stores
 * the display name, type value and default images given to the constructor, and it returns neutral
 * answers for every optional member. Subclasses must supply TypeID and override what they need,
 * such as IsOfType, images per sub-type or custom clipboard actions. Otherwise the clipboard hooks
 * return null, IsOfType returns false and every sub-type gets the default images. Descriptors sort
 * by Name through CompareTo. IsEmbeddedMode decides whether a connection opens embedded, checking
 * an explicit mode first and the connection's own setting last.
 */
using System.Collections.Generic;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class BaseConnectionTypeDescriptor : IConnectionTypeDescriptor
    {
        public abstract string TypeID { get; }

        /// <summary>
        /// Subclasses add install locations here. InstallationPathInfos returns a new array on each
        /// call, so adding to or removing from that array does not change this list.
        /// </summary>
        protected readonly List<InstallationPathInfo> InstallationPathInfoList = new List<InstallationPathInfo>();

        private string internalConnectionSubType;

        protected BaseConnectionTypeDescriptor(string name, object connectionType, Image smallImage, Image largeImage)
        {
            Name = name;
            TypeValue = connectionType;
            DefaultLargeImage = largeImage;
            DefaultSmallImage = smallImage;
            SubType = string.Empty;
        }

        public string SubType
        {
            get { return internalConnectionSubType.NullToEmpty(); }
            protected set { internalConnectionSubType = value; }
        }

        public virtual string[] ConnectionSubTypeValues { get { return new string[]{};} }

        public virtual string ConnectionTypeName
        {
            // Returns an empty string when no type value was given. Otherwise it returns the
            // value's ToString, for example an enum member's name.
            get { return TypeValue == null ? string.Empty : TypeValue.ToString(); }
        }

        public object TypeValue { get; protected set; }
        public virtual Image DefaultLargeImage { get; private set; }
        public virtual Image DefaultSmallImage { get; private set; }

        public InstallationPathInfo[] InstallationPathInfos { get { return InstallationPathInfoList.ToArray(); } }

        public virtual string[] Keywords { get { return new string[]{};} }

        public virtual bool IsSystem { get { return false; } }

        public string Name { get; protected set; }

        /// <summary>
        /// Base of the file names of the type's images in the help export.
        /// </summary>
        public virtual string NameID { get { return TypeID; } }

        /// <summary>
        /// A null argument or an object that is not a descriptor yields -1. Descriptors compare by
        /// Name using string.Compare, under which a null Name sorts before any string.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            var other = obj as BaseConnectionTypeDescriptor;

            return other == null ? -1 : string.Compare(Name, other.Name);
        }

        //this method should be implemented in all addon that has resources such as strings with need culture changes.
        public virtual void CultureChanged()
        { }

        public virtual void ExecuteCustomClipboard(Connection connection, int index)
        { }

        public virtual Image GetCustomClipboardLargeImage(Connection connection, int index)
        {
            return null;
        }

        public virtual Image GetCustomClipboardSmallImage(Connection connection, int index)
        {
            return null;
        }

        public virtual string GetCustomClipboardText(Connection connection, int index)
        {
            return null;
        }

        public virtual Image GetLargeImage(string subType)
        {
            return DefaultLargeImage;
        }

        public virtual Image GetSmallImage(string connectionSubType)
        {
            return DefaultSmallImage;
        }

        public virtual string[] GetSubModes()
        {
            return new string[]{};
        }

        public virtual bool IsOfType(object connectionType, string connectionSubType)
        {
            return false;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The result is Name whether or not a connection is passed. Overrides can vary the name
        /// per connection.
        /// </summary>
        public virtual string TypeName(Connection connection)
        {
            if (connection == null) { return Name; }

            return Name;
        }

        /// <summary>
        /// An explicit External or Embedded mode wins. Any other mode, such as Default, defers to
        /// the connection's OpenEmbedded flag, and a null connection then means external.
        /// </summary>
        protected bool IsEmbeddedMode(Connection connection, OpenConnectionMode openConnectionMode)
        {
            if (openConnectionMode == OpenConnectionMode.External) { return false; }
            if (openConnectionMode == OpenConnectionMode.Embedded) { return true; }
            if (connection == null) { return false; }
            return connection.OpenEmbedded;
        }
    }
}
