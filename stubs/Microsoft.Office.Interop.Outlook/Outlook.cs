// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook). Outlook is a host
// program that does not run here: starting it fails the way a missing COM server does, and the
// interfaces describe only what the contact importer reads.
using System.Collections;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public enum OlGender
    {
        olUnspecified = 0,
        olFemale = 1,
        olMale = 2
    }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            throw new COMException("Outlook is not installed on this machine.");
        }

        public Explorer ActiveExplorer()
        {
            return null;
        }

        /// <summary>
        /// Returns null for any type in this stub, unlike Outlook, which gives the MAPI namespace;
        /// the constructor throws first, so no instance ever reaches this.
        /// </summary>
        public NameSpace GetNamespace(string type)
        {
            return null;
        }
    }

    public interface Explorer
    {
        NameSpace Session { get; }
    }

    public interface NameSpace
    {
        Recipient CreateRecipient(string recipientName);
        MAPIFolder GetDefaultFolder(OlDefaultFolders folderType);
    }

    public interface MAPIFolder
    {
        string AddressBookName { get; }
        Folders Folders { get; }
        Items Items { get; }
    }

    public interface Folder : MAPIFolder
    {
    }

    public interface Folders : IEnumerable
    {
    }

    public interface Items : IEnumerable
    {
        int Count { get; }
    }

    public interface Recipient
    {
        AddressEntry AddressEntry { get; }
    }

    public interface AddressEntry
    {
        ExchangeUser GetExchangeUser();
    }

    public interface ExchangeUser
    {
        string PrimarySmtpAddress { get; }
    }

    public interface ContactItem
    {
        string Body { get; }
        string BusinessAddress { get; }
        string BusinessAddressCity { get; }
        string BusinessAddressCountry { get; }
        string BusinessAddressPostalCode { get; }
        string BusinessAddressState { get; }
        string BusinessAddressStreet { get; }
        string BusinessFaxNumber { get; }
        string BusinessTelephoneNumber { get; }
        string CompanyName { get; }
        string CustomerID { get; }
        string Email1Address { get; }
        string Email1AddressType { get; }
        string EntryID { get; }
        string FileAs { get; }
        string FirstName { get; }
        string FullNameAndCompany { get; }
        OlGender Gender { get; }
        string HomeAddress { get; }
        string HomeAddressCity { get; }
        string HomeAddressCountry { get; }
        string HomeAddressPostalCode { get; }
        string HomeAddressState { get; }
        string HomeAddressStreet { get; }
        string HomeFaxNumber { get; }
        string HomeTelephoneNumber { get; }
        string IMAddress { get; }
        string JobTitle { get; }
        string LastName { get; }
        string MiddleName { get; }
        string MobileTelephoneNumber { get; }
        string OtherAddress { get; }
        string OtherAddressCity { get; }
        string OtherAddressCountry { get; }
        string OtherAddressPostalCode { get; }
        string OtherAddressState { get; }
        string OtherAddressStreet { get; }
        string OtherFaxNumber { get; }
        string Title { get; }
        string WebPage { get; }
    }
}
