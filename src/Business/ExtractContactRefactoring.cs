/*
 * Moves the contact details of one entry into a new contact entry in the same folder and turns the
 * original into a link to it. Execute copies the fields, then records the edited, added and
 * to-be-selected entries through the RefactoringAction base, after first calling Reset. IsEnabled
 * gates the action on selection state, and IsVisible gates it on administrator rights.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Moves the contact details kept in an entry into a new contact entry in the same folder,
    /// and links the entry to it. Offered only to administrators.
    /// </summary>
    public class ExtractContactRefactoring : RefactoringAction
    {
        public ExtractContactRefactoring()
        {
            this.Name = "Contact";
            this.GroupName = "Extractors";
            this.LargeImage = Resources.RibbonExtractContactLarge;
            this.SmallImage = Resources.RibbonExtractContactSmall;
            this.Text = "Extract Contact";
            this.TextRibbon = "Contact";
        }

        public override bool IsForPVM
        {
            get { return false; }
        }

        public override bool Execute(Connection[] connections)
        {
            // Called before any early return, so the base state is reset even when the action ends
            // up doing nothing.
            this.Reset();

            // Works on exactly one selected entry; none or several is a no-op.
            if (connections == null || connections.Length != 1)
            {
                return false;
            }

            Connection selected = connections[0];
            ConnectionMetaInformation source = selected.MetaInformation;
            // An entry without contact details gives false before any contact entry is created.
            if (!source.HasContact)
            {
                return false;
            }

            Connection contact = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, true);
            contact.Group = selected.Group;
            // The contact is named after the person unless only a company is known. For example,
            // FirstName "Ann" with an empty LastName gives "Ann" after Trim. Both names empty with
            // Company "Acme" gives "Acme". All three empty gives "", because the lone space is
            // trimmed away.
            contact.Name = string.IsNullOrEmpty(source.Company) || !string.IsNullOrEmpty(source.FirstName) || !string.IsNullOrEmpty(source.LastName)
                ? (source.FirstName + " " + source.LastName).Trim()
                : source.Company;

            // Every contact field is copied one by one; the source keeps its own copy of each.
            ConnectionMetaInformation target = contact.MetaInformation;
            target.Prefix = source.Prefix;
            target.FirstName = source.FirstName;
            target.MiddleName = source.MiddleName;
            target.LastName = source.LastName;
            target.Title = source.Title;
            target.Company = source.Company;
            target.Email = source.Email;
            target.Phone = source.Phone;
            target.WorkPhone = source.WorkPhone;
            target.Cell = source.Cell;
            target.Fax = source.Fax;
            target.Address = source.Address;
            target.City = source.City;
            target.State = source.State;
            target.ZipCode = source.ZipCode;
            target.Country = source.Country;
            target.Website = source.Website;

            // The source now points at the new contact through its ID, stored as text.
            source.ContactMode = ContactMode.Link;
            source.ContactLinkID = contact.ID.ToString();

            // The original is marked edited and the contact added, and the original stays the
            // selected entry.
            this.MarkAsEdited(selected);
            this.MarkAsAdded(contact);
            this.MarkAsToSelect(selected);
            return true;
        }

        public override bool IsEnabled(ConnectionControlStates states)
        {
            // Enabled only for a single selected entry that has contact data and is not itself a
            // contact.
            return states.IsSingle && states.HasContact && !states.IsContact;
        }

        public override bool IsVisible(ConnectionControlStates states)
        {
            // Visibility depends on administrator rights alone, not on the selection.
            return SecurityManager.IsAdministrator;
        }
    }
}
