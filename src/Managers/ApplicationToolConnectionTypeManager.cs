/*
 * Keeps a static list of application-tool connection type descriptors, created and loaded in the
 * static constructor. Lookups compare type and subtype, and type IDs join the enum name with the
 * subtype.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System.Collections.Generic;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ApplicationToolConnectionTypeManager
    {
        private static List<ApplicationToolConnectionTypeDescriptor> descriptors;

        #region Constructors

        static ApplicationToolConnectionTypeManager()
        {
            descriptors = new List<ApplicationToolConnectionTypeDescriptor>();
            Load();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a copy each time, so callers cannot change the internal list.
        /// </summary>
        public static ApplicationToolConnectionTypeDescriptor[] Descriptors { get { return descriptors.ToArray(); } }

        #endregion

        #region Methods

        public static ApplicationToolConnectionTypeDescriptor Find(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            foreach (ApplicationToolConnectionTypeDescriptor descriptor in descriptors)
            {
                // Null and empty subtypes count as equal, and case is ignored: "abc" matches
                // "ABC".
                if (descriptor.ConnectionType == connectionType && StringUtils.NullToEmpty(descriptor.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
                    return descriptor;
            }
            return null;
        }

        public static string GetTypeID(Connection connection)
        {
            // A null connection yields a null ID instead of throwing.
            if (connection == null)
                return null;

            return GetTypeID(connection.Tools.ApplicationToolConnectionType, connection.ConnectionSubType);
        }

        /// <summary>
        /// For type X with subtype "Y", the ID is "XY". With a null or empty subtype it is just
        /// "X".
        /// </summary>
        public static string GetTypeID(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            if (string.IsNullOrEmpty(connectionSubType))
                return connectionType.ToString();
            else
                return connectionType.ToString() + connectionSubType;
        }

        public static void Load()
        {
        }

        #endregion
    }
}
