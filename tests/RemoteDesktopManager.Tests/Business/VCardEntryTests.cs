/*
 * Checks that VCardEntry.TryParse reads a vCard file into its typed properties and that it returns
 * false for a file without a card. Each test writes to its own temporary .vcf path, built from a
 * fresh GUID, and Dispose deletes that file afterwards.
 */
using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.VCard;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class VCardEntryTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test method, so each test gets its own GUID
        /// and its own file.
        /// </summary>
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "rdm-vcard-" + Guid.NewGuid().ToString("N") + ".vcf");

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so this also holds for the test
            // that reads a path that was never created.
            File.Delete(this.fileName);
        }

        [Fact]
        public void ReadsAContactFromAFile()
        {
            // The NOTE value holds the escapes \n and \, and is continued on a following line that
            // starts with two spaces. The last assertion expects both the escapes and the folded
            // line to be undone.
            File.WriteAllText(this.fileName, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Doe;Jane;Q;Dr.;\r\nFN:Jane Doe\r\nORG:Example Inc.;Lab\r\n" +
                "EMAIL;TYPE=INTERNET:jane@home.test\r\nEMAIL;TYPE=INTERNET,PREF:jane@work.test\r\nTEL;TYPE=CELL:555-0100\r\n" +
                "ADR;TYPE=WORK:;;1 Main St.;Springfield;ST;12345;Country\r\nNOTE:first line\\nsecond\\, and\r\n  more\r\nEND:VCARD\r\n");

            var card = new VCardEntry();
            Assert.True(card.TryParse(this.fileName));

            Assert.Equal("Jane Doe", card.FormattedName);
            // The components of N are taken in vCard order (family, given, additional, prefix). So
            // the second field is expected as FirstName and the first as LastName.
            Assert.Equal(new[] { "Jane", "Q", "Doe", "Dr." }, new[] { card.Name.FirstName, card.Name.AdditionalNames, card.Name.LastName, card.Name.HonorificPrefix });
            // ORG keeps its ';' separator inside Organization instead of being split into units.
            Assert.Equal("Example Inc.;Lab", card.Organization);
            Assert.Equal(2, card.EmailAddresses.Count);
            // Masking with Preferred checks only that the PREF flag is set on the second address,
            // whatever other flags it carries.
            Assert.Equal(VCardEmailAddressType.Preferred, card.EmailAddresses[1].EmailType & VCardEmailAddressType.Preferred);
            var phone = Assert.Single(card.PhoneNumbers.Cast<VCardPhoneNumber>());
            Assert.Equal("555-0100", phone.Number);
            Assert.Equal(VCardPhoneNumberType.Cellular, phone.NumberType & VCardPhoneNumberType.Cellular);
            var address = card.DeliveryAddress[0];
            Assert.Equal(new[] { "1 Main St.", "Springfield", "ST", "12345", "Country" }, new[] { address.Street, address.Locality, address.Region, address.PostalCode, address.Country });
            Assert.Equal(VCardDeliveryAddressType.Work, address.AddressType & VCardDeliveryAddressType.Work);
            // Unfolding drops the CRLF and one of the two spaces, which leaves " more". The \n
            // becomes a newline and \, becomes a comma, giving "second, and more".
            Assert.Equal("first line\nsecond, and more", card.NoteText);
        }

        [Fact]
        public void AFileWithoutACardIsNotParsed()
        {
            File.WriteAllText(this.fileName, "FN:Jane Doe\r\n");
            // A property with no BEGIN:VCARD around it makes TryParse return false, not throw.
            Assert.False(new VCardEntry().TryParse(this.fileName));
            // A path that does not exist also gives false.
            Assert.False(new VCardEntry().TryParse(this.fileName + ".missing"));
        }
    }
}
