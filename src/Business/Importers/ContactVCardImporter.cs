/*
 * Turns vCard files into contact entries. Import either asks for .vcf files through a dialog or
 * takes the given paths, then parses each one with VCardEntry. ConvertToContact copies the parsed
 * card's name, company, email, phones, one chosen postal address and the note into a new Contact
 * connection. The helper methods each pick a single value out of the card's collections by type
 * flags. Each contact lands under the main form's current group.
 */
using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business.VCard;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class ContactVCardImporter
    {
        /// <summary>
        /// Returns null when OpenFiles returns null, so the caller can tell "no selection" apart
        /// from an import that produced an empty array.
        /// </summary>
        public static Connection[] Import()
        {
            string[] filenames = GuiHelper.OpenFiles("vCard files (.vcf) | *.vcf", true);
            if (filenames == null)
                return null;

            return Import(filenames);
        }
        
        /// <summary>
        /// Stops at the first file that fails to parse: it shows an error naming that file and
        /// returns an empty array, so contacts already converted from earlier files are dropped. An
        /// empty filenames array yields an empty result.
        /// </summary>
        public static Connection[] Import(string[] filenames)
        {
            var connections = new List<Connection>();

            foreach (string filename in filenames)
            {
                var vcard = new VCardEntry();
                if (vcard.TryParse(filename))
                {
                    connections.Add(ConvertToContact(vcard, filename));
                }
                else
                {
                    UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToImportTheFileX, filename), false);
                    return new Connection[0];
                }
            }

            return connections.ToArray();
        }

        private static Connection ConvertToContact(VCardEntry vcardEntry, string filename)
        {
            Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, true);
            connection.ImportSource = filename;

            // FormattedName may be empty. The name is then replaced near the end from NameLabel,
            // which needs the name parts set below, so that fallback has to stay after them.
            connection.Name = vcardEntry.FormattedName;
            connection.MetaInformation.Title= vcardEntry.Title;
            connection.MetaInformation.FirstName = vcardEntry.Name.FirstName;
            connection.MetaInformation.MiddleName = vcardEntry.Name.AdditionalNames;
            connection.MetaInformation.LastName = vcardEntry.Name.LastName;
            connection.MetaInformation.Prefix = vcardEntry.Name.HonorificPrefix;

            if (vcardEntry.Organization != null)
            {
                // Only the first ';'-separated component is kept as the company, e.g. "Acme;Sales"
                // gives "Acme".
                string[] organization = vcardEntry.Organization.Split(';');
                if (organization.Length >= 1)
                {
                    connection.MetaInformation.Company = organization[0];
                }
            }

            connection.MetaInformation.Email = GetEmail(vcardEntry);
            connection.MetaInformation.Cell = GetPhone(vcardEntry.PhoneNumbers, VCardPhoneNumberType.Cellular);
            connection.MetaInformation.Skype = String.Empty;
            connection.MetaInformation.Website = vcardEntry.WorkURL;
            connection.MetaInformation.CustomerNumber = String.Empty;

            // Address priority is work, then home, then whichever address is listed first. All
            // three lookups run up front, but only one address is copied.
            VCardDeliveryAddress workAddress = GetAddress(vcardEntry.DeliveryAddress, VCardDeliveryAddressType.Work);
            VCardDeliveryAddress homeAddress = GetAddress(vcardEntry.DeliveryAddress, VCardDeliveryAddressType.Home);
            VCardDeliveryAddress firstAddress = GetFirstAddress(vcardEntry.DeliveryAddress);

            if (workAddress != null)
            {
                connection.MetaInformation.Address = workAddress.Street;
                connection.MetaInformation.ZipCode = workAddress.PostalCode;
                connection.MetaInformation.City = workAddress.Locality;
                connection.MetaInformation.State = workAddress.Region;
                connection.MetaInformation.Country = workAddress.Country;
            }
            else if (homeAddress != null)
            {
                connection.MetaInformation.Address = homeAddress.Street;
                connection.MetaInformation.ZipCode = homeAddress.PostalCode;
                connection.MetaInformation.City = homeAddress.Locality;
                connection.MetaInformation.State = homeAddress.Region;
                connection.MetaInformation.Country = homeAddress.Country;
            }
            else if (firstAddress != null)
            {
                connection.MetaInformation.Address = firstAddress.Street;
                connection.MetaInformation.ZipCode = firstAddress.PostalCode;
                connection.MetaInformation.City = firstAddress.Locality;
                connection.MetaInformation.State = firstAddress.Region;
                connection.MetaInformation.Country = firstAddress.Country;
            }

            // GetPhone accepts any entry sharing at least one flag bit, so asking for Work | Voice
            // also matches a number flagged only Voice or only Work, and the first such entry in
            // the list wins.
            connection.MetaInformation.WorkPhone = GetPhone(vcardEntry.PhoneNumbers, VCardPhoneNumberType.Work | VCardPhoneNumberType.Voice);
            connection.MetaInformation.Phone = GetPhone(vcardEntry.PhoneNumbers, VCardPhoneNumberType.Home);
            connection.MetaInformation.Fax = GetPhone(vcardEntry.PhoneNumbers, VCardPhoneNumberType.Work | VCardPhoneNumberType.Fax);

            // Notes that begin with the literal prefix "=0D=0A=" are not copied into the
            // description.
            if (!string.IsNullOrEmpty(vcardEntry.NoteText))
                if (!vcardEntry.NoteText.StartsWith("=0D=0A="))
                    connection.Description = vcardEntry.NoteText;

            if (string.IsNullOrEmpty(connection.Name))
            {
                connection.Name = connection.MetaInformation.NameLabel;
            }

            connection.Group = GetGroup(string.Empty);

            return connection;
        }


        /// <summary>
        /// Returns the first address that carries every flag in type and is also marked Preferred.
        /// Failing that, it returns the last address carrying every flag, since each match
        /// overwrites firstAddress. It returns null when none match.
        /// </summary>
        private static VCardDeliveryAddress GetAddress(VCardDeliveryAddressCollection addresses, VCardDeliveryAddressType type)
        {
            VCardDeliveryAddress firstAddress = null;

            foreach (VCardDeliveryAddress address in addresses)
            {
                if ((address.AddressType & type) == type)
                {
                    if ((address.AddressType & VCardDeliveryAddressType.Preferred) == VCardDeliveryAddressType.Preferred)
                        return address;

                    firstAddress = address;
                }
            }

            return firstAddress;
        }


        /// <summary>
        /// Picks the first email flagged Preferred, else the first email in the list, else an empty
        /// string.
        /// </summary>
        private static string GetEmail(VCardEntry vcardEntry)
        {
            if (vcardEntry.EmailAddresses.Count > 0)
            {
                string workEmail = vcardEntry.EmailAddresses[0].Email;

                foreach (VCardEmailAddress email in vcardEntry.EmailAddresses)
                {
                    if ((email.EmailType & VCardEmailAddressType.Preferred) == VCardEmailAddressType.Preferred)
                        return email.Email;
                }
                return workEmail;
            }
            return String.Empty;
        }


        private static VCardDeliveryAddress GetFirstAddress(VCardDeliveryAddressCollection addresses)
        {
            if (addresses.Count > 0)
                return addresses[0];
            return null;
        }

        /// <summary>
        /// With no current group the given name is returned unchanged. The only call here passes an
        /// empty name, so the contact goes into the current group or stays at the root.
        /// </summary>
        private static string GetGroup(string groupName)
        {
            if (string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup))
                return groupName;
            else
                return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, groupName);
        }

        /// <summary>
        /// Returns the number of the first entry sharing at least one flag bit with type, or an
        /// empty string, so unmatched phone fields end up empty rather than null.
        /// </summary>
        private static string GetPhone(VCardPhoneNumberCollection phones, VCardPhoneNumberType type)
        {
            foreach (VCardPhoneNumber phone in phones)
            {
                if ((phone.NumberType & type) != 0)
                    return phone.Number;
            }
            return String.Empty;
        }
    }
}
