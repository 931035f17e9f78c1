/*
 * Keeps a fixed in-memory list of contact descriptors, filled once by the static constructor in a
 * set order, and answers lookups against it by contact type and subtype. It also builds type IDs
 * from those two values and opens the modal dialog for a contact's credentials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ContactTypeManager
    {
        /// <summary>
        /// Filled only by Load during static construction. Lookups scan it in insertion order and
        /// return the first match.
        /// </summary>
        private static List<ContactTypeDescriptor> descriptors;

        #region Constructors

        static ContactTypeManager()
        {
            descriptors = new List<ContactTypeDescriptor>();
            ContactTypeManager.Load();
        }

        #endregion

        #region Methods

    

        /// <summary>
        /// Shows the dialog modally with no owner argument and disposes it on close; the dialog
        /// result is ignored.
        /// </summary>
        public static void EditContactCredentials(CredentialInfo credentialInfo, bool isViewMode)
        {
            using (FrmContactCredentials form = new FrmContactCredentials(credentialInfo, isViewMode))
            {
                form.ShowDialog();
            }
        }
        /// <summary>
        /// The subtype comparison treats null as empty and ignores case through ToUpper, so a null
        /// subtype matches a descriptor whose SubType is null or empty.
        /// </summary>
        public static ContactTypeDescriptor Find(ContactConnectionType connectionType, string connectionSubType)
        {
            foreach (ContactTypeDescriptor desc in ContactTypeManager.descriptors)
            {
                if (desc.ConnectionType == connectionType && Daldevel.Utils.StringUtils.NullToEmpty(desc.SubType).ToUpper() == Daldevel.Utils.StringUtils.NullToEmpty(connectionSubType).ToUpper())
                {
                    return desc;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns null for a null or non-contact connection. Otherwise it matches the
        /// MetaInformation contact type and subtype by the same rules as the other overload.
        /// </summary>
        public static ContactTypeDescriptor Find(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Contact)
            {
               return null;
            }
            foreach (ContactTypeDescriptor desc in ContactTypeManager.descriptors)
            {
                if (desc.ConnectionType == connection.MetaInformation.ContactType && Daldevel.Utils.StringUtils.NullToEmpty(desc.SubType).ToUpper() == Daldevel.Utils.StringUtils.NullToEmpty(connection.MetaInformation.ConnectionSubType).ToUpper())
                {
                    return desc;
                }
            }

            return null;
        }
        /// <summary>
        /// Example: ContactConnectionType.None gives "ContactNone" whatever the subtype. Other
        /// types give the enum name alone when the subtype is empty, or the enum name followed
        /// directly by the subtype.
        /// </summary>
        public static string GetTypeID(ContactConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ContactConnectionType.None)
            {
                return "Contact" + connectionType;
            }
            else if (string.IsNullOrEmpty(connectionSubType))
            {
                return connectionType.ToString();
            }
            else
            {
                return connectionType + connectionSubType;
            }
        }

        private static void Load()
        {
            ContactTypeManager.descriptors.Add(new ContactTypeDefaultDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeEmployeeDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeCompanyDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeCustomerDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeSupplierDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeFamillyDescriptor());
            ContactTypeManager.descriptors.Add(new ContactTypeSupportDescriptor());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a copy, so callers cannot change the registered list.
        /// </summary>
        public static ContactTypeDescriptor[] Descriptors
        {
            get
            {
                return ContactTypeManager.descriptors.ToArray();
            }
        }

        #endregion
    }
}
