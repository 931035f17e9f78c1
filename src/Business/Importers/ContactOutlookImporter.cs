/*
 * Imports Outlook contacts as contact-type connections through Office interop. Import opens
 * Outlook, reads the default Contacts folder and then each non-empty direct subfolder, and passes
 * every item to ConvertToContact. ConvertToContact copies name, title, address, phones, fax, email
 * and notes into the connection's MetaInformation and sets its group. Subfolder items are grouped
 * under the folder's address book name, placed below the main form's current group when one is
 * set. A failure of the whole import is logged, shown and returns null, while an email that cannot
 * be resolved only leaves that field empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class ContactOutlookImporter
    {
        public static Connection[] Import()
        {
            try
            {
                var app = new Microsoft.Office.Interop.Outlook.ApplicationClass();
                // The MAPI namespace is passed on so GetEmail can resolve Exchange addresses.
                var nameSpace = app.GetNamespace("MAPI");
                // Contacts come from the session of the active explorer window; any exception
                // along this chain ends in the catch below.
                var folder = app.ActiveExplorer().Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                var items = folder.Items;

                var connections = new List<Connection>();

                foreach (Microsoft.Office.Interop.Outlook.ContactItem item in items)
                {
                    // Top-level contacts get an empty group name, so GetGroup puts them directly
                    // in the current group.
                    var connection = ConvertToContact(nameSpace, item, string.Empty);
                    if (connection == null)
                    {
                        // One failed conversion drops every contact read so far and returns an
                        // empty array, not null.
                        return new Connection[0];
                    }
                    connections.Add(connection);
                }

                foreach (Microsoft.Office.Interop.Outlook.Folder entry in folder.Folders)
                {
                    // Empty subfolders are skipped, and only one level is read; folders inside a
                    // subfolder are not visited.
                    if (entry.Items.Count > 0)
                    {
                        items = entry.Items;
                        foreach (Microsoft.Office.Interop.Outlook.ContactItem item in items)
                        {
                            // Unlike top-level items, subfolder items with an empty
                            // name-and-company value are skipped.
                            if (!string.IsNullOrEmpty(item.FullNameAndCompany))
                            {
                                var connection = ConvertToContact(nameSpace, item, entry.AddressBookName);
                                if (connection == null)
                                {
                                    return new Connection[0];
                                }
                                connections.Add(connection);
                            }
                        }
                    }
                }

                // Top-level contacts come first, then each subfolder's in the order Outlook
                // enumerates them.
                return connections.ToArray();
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToConnectOutlookYouMayHaveToOpenOutlookBeforeTryAgain);
                // Null tells the caller the import failed, as distinct from an empty array; the
                // error has already been logged and shown.
                return null;
            }
        }

        private static Connection ConvertToContact(Microsoft.Office.Interop.Outlook.NameSpace nameSpace, Microsoft.Office.Interop.Outlook.ContactItem contactItem, string groupName)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, true);

            // Outlook's EntryID is kept as the source of the imported contact.
            connection.ImportSource = contactItem.EntryID;

            connection.Name = contactItem.FileAs;

            // JobTitle takes precedence over Title when both are set.
            if (!string.IsNullOrEmpty(contactItem.JobTitle))
            {
                connection.MetaInformation.Title = contactItem.JobTitle;
            }
            else if (!string.IsNullOrEmpty(contactItem.Title))
            {
                connection.MetaInformation.Title = contactItem.Title;
            }

            connection.MetaInformation.FirstName = contactItem.FirstName;
            connection.MetaInformation.MiddleName = contactItem.MiddleName;
            connection.MetaInformation.LastName = contactItem.LastName;
            // Gender values other than these three leave MetaInformation.Gender unchanged.
            switch (contactItem.Gender)
            {
                case Microsoft.Office.Interop.Outlook.OlGender.olUnspecified:
                    connection.MetaInformation.Gender = Gender.Unspecified;
                    break;
                case Microsoft.Office.Interop.Outlook.OlGender.olFemale:
                    connection.MetaInformation.Gender = Gender.Female;
                    break;
                case Microsoft.Office.Interop.Outlook.OlGender.olMale:
                    connection.MetaInformation.Gender = Gender.Male;
                    break;
                default:
                    break;
            }
            connection.MetaInformation.Prefix = string.Empty;
            connection.MetaInformation.Company = contactItem.CompanyName;
            connection.MetaInformation.Email = GetEmail(nameSpace, contactItem);
            connection.MetaInformation.Cell = contactItem.MobileTelephoneNumber;
            connection.MetaInformation.Skype = contactItem.IMAddress;
            connection.MetaInformation.Website = contactItem.WebPage;
            connection.MetaInformation.CustomerNumber = contactItem.CustomerID;

            // The first non-empty full address, checked in the order business, home, other,
            // decides which set of fields is copied. With none, the address fields are not set.
            if (!string.IsNullOrEmpty(contactItem.BusinessAddress))
            {
                connection.MetaInformation.Address = contactItem.BusinessAddressStreet;
                connection.MetaInformation.ZipCode = contactItem.BusinessAddressPostalCode;
                connection.MetaInformation.City = contactItem.BusinessAddressCity;
                connection.MetaInformation.State = contactItem.BusinessAddressState;
                connection.MetaInformation.Country = contactItem.BusinessAddressCountry;
            }
            else if (!string.IsNullOrEmpty(contactItem.HomeAddress))
            {
                connection.MetaInformation.Address = contactItem.HomeAddressStreet;
                connection.MetaInformation.ZipCode = contactItem.HomeAddressPostalCode;
                connection.MetaInformation.City = contactItem.HomeAddressCity;
                connection.MetaInformation.State = contactItem.HomeAddressState;
                connection.MetaInformation.Country = contactItem.HomeAddressCountry;
            }
            else if (!string.IsNullOrEmpty(contactItem.OtherAddress))
            {
                connection.MetaInformation.Address = contactItem.OtherAddressStreet;
                connection.MetaInformation.ZipCode = contactItem.OtherAddressPostalCode;
                connection.MetaInformation.City = contactItem.OtherAddressCity;
                connection.MetaInformation.State = contactItem.OtherAddressState;
                connection.MetaInformation.Country = contactItem.OtherAddressCountry;
            }

            connection.MetaInformation.WorkPhone = contactItem.BusinessTelephoneNumber;
            connection.MetaInformation.Phone = contactItem.HomeTelephoneNumber;

            // Business fax first, then home fax; otherwise the other fax is copied even when it is
            // empty.
            if (!string.IsNullOrEmpty(contactItem.BusinessFaxNumber))
            {
                connection.MetaInformation.Fax = contactItem.BusinessFaxNumber;
            }
            else if (!string.IsNullOrEmpty(contactItem.HomeFaxNumber))
            {
                connection.MetaInformation.Fax = contactItem.HomeFaxNumber;
            }
            else
            {
                connection.MetaInformation.Fax = contactItem.OtherFaxNumber;
            }
            
            connection.Description = contactItem.Body;
            connection.Group = GetGroup(groupName);
            
            return connection;
        }

        private static string GetEmail(Microsoft.Office.Interop.Outlook.NameSpace nameSpace, Microsoft.Office.Interop.Outlook.ContactItem contactItem)
        {
            try
            {
                // "EX" marks an Exchange address rather than SMTP, so the entry is resolved
                // through the address book to the user's primary SMTP address.
                if (contactItem.Email1AddressType == "EX")
                {
                    var recipient = nameSpace.CreateRecipient(contactItem.Email1Address);
                    var exchUser = recipient.AddressEntry.GetExchangeUser();
                    return exchUser.PrimarySmtpAddress;
                }
                else
                {
                    return contactItem.Email1Address;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex);
                // The error is logged and shown for this contact only, and the empty string below
                // lets the import continue.
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToRetrieveTheEmailofX, contactItem.FileAs), false);
            }

            return string.Empty;
        }

        private static string GetGroup(string groupName)
        {
            // With a current group such as "Clients" and folder name "Partners", the two are
            // joined by FileUtils.Combine; with no current group, the folder name alone is used
            // (empty for top-level contacts).
            if (string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup))
            {
                return groupName;
            }
            return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, groupName);
        }
    }
}
