/*
 * Reads a Sticky Password XML export, deserialized into the global root classes, and turns it into
 * connections. Each web account becomes an embedded web browser entry filled from its first linked
 * login, and each login becomes a Credential. Each identity becomes a Contact plus one data entry
 * per credit card and per bank account. Identity, card and bank values arrive as numbered role
 * values, which the Assign methods map onto fields through StickyPasswordRoleID. GetGroup rebuilds
 * each item's folder path from parent IDs under the main form's current group. Results come out in
 * this order: web entries, credentials, then each identity's cards, bank accounts and contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public static class StickyPasswordsImporter
    {
        /// <summary>
        /// Role numbers as they appear in RoleType once parsed as integers. Members must keep their
        /// numeric values, not their order, and the numbering is not contiguous (CompanyTaxNumber
        /// through CompanyBankAccount use 59 to 61).
        /// </summary>
        enum StickyPasswordRoleID
        {
            Title = 1,
            FirstName = 2,
            Initial = 3,
            LastName = 4,
            Sex = 5,
            BirthDate = 6,
            BirthPlace = 7,
            HomePhone = 8,
            Cell = 9,
            Fax = 10,
            WebSite = 11,
            Email = 12,
            HideEmail = 13,
            ReceiveNews = 14,
            YahooAccount = 15,
            MSNAccount = 16,
            AOLAccount = 17,
            SkypeAccount = 18,
            ICQNumber = 19,
            FavoriteLogin = 20,
            SecurityQuestion = 21,
            SecurityAnswer = 22,
            Country = 23,
            City = 24,
            State = 25,
            PostalCode = 26,
            AddressLine1 = 27,
            AddressLine2 = 28,
            PreferredLanguage = 29,
            TimeZone = 30,
            Currency = 31,
            CompanyName = 32,
            Departement = 33,
            JobTile = 34,
            WorkPhone = 35,
            CompanyWebSite = 36,
            CompanyTaxNumber = 59,
            CompanyID = 60,
            CompanyBankAccount = 61,

            CreditCardType = 37,
            CredirCardNumber = 38,
            CreditCardValidationCode = 39,
            CredirCardExpiration = 40,
            CreditCardValidFrom = 41,
            CreditCardOwnerName = 42,
            CreditCardIssuingBank = 43,
            CreditCardCustomerServicePhone = 44,
            CreditCardInternationalServicePhone = 45,
            CreditCardPINNumber = 46,

            BankAccountBankName = 47,
            BankAccountAccountNumber = 48,
            BankAccountAccountType = 49,
            BankAccountRoutingNumber = 50,
            BankAccountBankBranch = 51,
            BankAccountBankPhone = 52,
            BankAccountBankAddress = 53,
            BankAccountSWIFT = 54,
            BankAccountAccountOwner = 55,
            BankAccountPINCode = 56
        }

        /// <summary>
        /// When the file is missing, an error is shown and an empty array is returned. Otherwise
        /// everything in the file is collected into one flat list.
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToFindTheStickyPasswordsSessionList, false);
                return new Connection[0];
            }

            // The export is loaded into the root class. Its Database node holds the accounts,
            // logins, identities and groups used below.
            var root = SerializationManager.LoadObjectFromFile<global::root>(fileName, true);
            global::rootDatabase data = root.Database;

            var result = new List<Connection>();

            foreach (global::rootDatabaseAccountsAccount account in data.Accounts)
            {
                // Accounts become web entries only when ApplicationManager.IsVault is false and
                // LinkDriveSerialNumber is empty. Other accounts are left out.
                if (!ApplicationManager.IsVault && string.IsNullOrEmpty(account.LinkDriveSerialNumber))
                {
                    // Accounts must be handled before logins. GetFirstLogin may fill an empty
                    // RealLogin on the shared Login objects that the next loop reads.
                    var connection = GetWebConnection(account, data.Logins);
                    connection.Group = GetGroup(data.Groups, account.ParentID);
                    result.Add(connection);
                }
            }

            // Every login also becomes its own credential, so a login linked to a web account
            // appears both inside that web entry and as a separate credential.
            foreach (global::Login login in data.Logins)
            {
                Connection cred = GetCredentialConnection(login);
                cred.Group = GetGroup(data.Groups, login.ParentID);
                result.Add(cred);
            }

            // Null identities are skipped.
            foreach (global::rootDatabaseIdentitiesIdentity identity in data.Identities)
            {
                if (identity == null)
                    continue;

                // The contact is created first to fix its name and group, but it is added to the
                // result only after its cards and bank accounts.
                Connection contactEntry = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, true);
                contactEntry.Name = identity.Name;
                contactEntry.Group = GetGroup(data.Groups, identity.ParentID);

                // Each card is a separate DataEntry connection grouped by the card's own ParentID,
                // not the identity's.
                foreach (global::rootDatabaseIdentitiesIdentityCreditCardsCreditCard cc in identity.CreditCards)
                {
                    Connection creditCardEntry = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
                    creditCardEntry.Name = cc.Name;
                    creditCardEntry.Group = GetGroup(data.Groups, cc.ParentID);
                    // This type info marks the entry as a credit card before its fields are filled
                    // from the role values.
                    creditCardEntry.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.CreditCard, string.Empty));
                    AssignCreditCardRoleTypes(creditCardEntry, cc.RoleValues);
                    result.Add(creditCardEntry);
                }

                // Bank accounts follow the same pattern as cards, grouped by their own ParentID
                // and marked as BankInfo.
                foreach (global::rootDatabaseIdentitiesIdentityBankAccountsBankAccount ba in identity.BankAccounts)
                {
                    Connection bankAccountEntry = ConnectionManager.CreateConnectionInstance(ConnectionType.DataEntry, true);
                    bankAccountEntry.Name = ba.Name;
                    bankAccountEntry.Group = GetGroup(data.Groups, ba.ParentID);
                    bankAccountEntry.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.BankInfo, string.Empty));
                    AssignBankAccountRoleTypes(bankAccountEntry, ba.RoleValues);
                    result.Add(bankAccountEntry);
                }

                // Contact fields are filled last, from the identity's own role values only.
                AssignContactRoleTypes(contactEntry, identity.RoleValues);
                result.Add(contactEntry);
            }

            return result.ToArray();
        }


        /// <summary>
        /// Maps bank account role values onto the data entry; a null list leaves the entry as
        /// created. Roles whose RoleType is not an integer, or which match no bank member, are
        /// ignored. A role that appears twice keeps its later value.
        /// </summary>
        private static void AssignBankAccountRoleTypes(Connection bankAccountConnection, IEnumerable<global::RoleValuesRoleValue> roleValues)
        {
            if (roleValues == null)
                return;

            foreach (global::RoleValuesRoleValue role in roleValues)
            {
                int rid;
                if (int.TryParse(role.RoleType, out rid))
                {
                    StickyPasswordRoleID srid;
                    try
                    {
                        // Casting an integer to an enum keeps any value, so a number without a
                        // named member matches no case and is ignored.
                        srid = (StickyPasswordRoleID)rid;
                    }
                    catch (Exception)
                    {
                        LogManager.LogSilentError(string.Format(MsgResources.MissingRoleTypeXForStickyPasswordImport, rid));
                        continue;
                    }


                    switch (srid)
                    {
                        case StickyPasswordRoleID.BankAccountBankName:
                            bankAccountConnection.DataEntry.BankName = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountAccountNumber:
                            bankAccountConnection.DataEntry.BankAccountNumber = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountAccountType:
                            bankAccountConnection.DataEntry.BankAccountType = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountRoutingNumber:
                            bankAccountConnection.DataEntry.BankRoutingNumber = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountBankBranch:
                            bankAccountConnection.DataEntry.BankBranch = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountBankPhone:
                            bankAccountConnection.DataEntry.BankPhone = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountBankAddress:
                            bankAccountConnection.DataEntry.BankAccountAddress = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountSWIFT:
                            bankAccountConnection.DataEntry.BankSWIFT = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountAccountOwner:
                            bankAccountConnection.DataEntry.BankAccountOwner = role.Name;
                            break;
                        case StickyPasswordRoleID.BankAccountPINCode:
                            bankAccountConnection.DataEntry.BankPin = role.Name;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps identity role values onto contact meta information, skipping non-numeric RoleType
        /// values as the other Assign methods do. Title has no effect; the contact's Title comes
        /// from JobTile instead.
        /// </summary>
        private static void AssignContactRoleTypes(Connection contactEntryConnection, IEnumerable<global::RoleValuesRoleValue> roleValues)
        {
            if (roleValues == null)
                return;

            foreach (global::RoleValuesRoleValue role in roleValues)
            {
                int rid;
                if (int.TryParse(role.RoleType, out rid))
                {
                    StickyPasswordRoleID srid;
                    try
                    {
                        srid = (StickyPasswordRoleID)rid;
                    }
                    catch(Exception)
                    {
                        LogManager.LogSilentError(string.Format(MsgResources.MissingRoleTypeXForStickyPasswordImport, rid));
                        continue;
                    }

                    switch (srid)
                    {
                        case StickyPasswordRoleID.Title: break;
                        case StickyPasswordRoleID.FirstName:
                            contactEntryConnection.MetaInformation.FirstName = role.Name;
                            break;
                        case StickyPasswordRoleID.Initial:
                            contactEntryConnection.MetaInformation.MiddleName = role.Name;
                            break;
                        case StickyPasswordRoleID.LastName:
                            contactEntryConnection.MetaInformation.LastName = role.Name;
                            break;
                        case StickyPasswordRoleID.Sex:
                            // Only "m", in either case, gives Male. Any other value, including an
                            // empty one, gives Female.
                            if (role.Name.ToLower() == "m")
                                contactEntryConnection.MetaInformation.Gender = Gender.Male;
                            else
                                contactEntryConnection.MetaInformation.Gender = Gender.Female;
                            break;
                        case StickyPasswordRoleID.HomePhone:
                            contactEntryConnection.MetaInformation.Phone = role.Name;
                            break;
                        case StickyPasswordRoleID.Cell:
                            contactEntryConnection.MetaInformation.Cell = role.Name;
                            break;
                        case StickyPasswordRoleID.Fax:
                            contactEntryConnection.MetaInformation.Fax = role.Name;
                            break;
                        case StickyPasswordRoleID.WebSite:
                            contactEntryConnection.MetaInformation.Website = role.Name;
                            break;
                        case StickyPasswordRoleID.Email:
                            contactEntryConnection.MetaInformation.Email = role.Name;
                            break;
                        case StickyPasswordRoleID.SkypeAccount:
                            contactEntryConnection.MetaInformation.Skype = role.Name;
                            break;
                        case StickyPasswordRoleID.City:
                            contactEntryConnection.MetaInformation.City = role.Name;
                            break;
                        case StickyPasswordRoleID.State:
                            contactEntryConnection.MetaInformation.State = role.Name;
                            break;
                        case StickyPasswordRoleID.PostalCode:
                            contactEntryConnection.MetaInformation.ZipCode = role.Name;
                            break;
                        case StickyPasswordRoleID.AddressLine1:
                            contactEntryConnection.MetaInformation.Address = role.Name;
                            break;
                        // AddressLine2 is appended on a new line to whatever Address already
                        // holds, so it depends on AddressLine1 coming earlier in the list. If
                        // AddressLine1 comes later, it overwrites the combined text.
                        case StickyPasswordRoleID.AddressLine2:
                            contactEntryConnection.MetaInformation.Address += Environment.NewLine + role.Name;
                            break;
                        case StickyPasswordRoleID.CompanyName:
                            contactEntryConnection.MetaInformation.Company = role.Name;
                            break;
                        case StickyPasswordRoleID.JobTile:
                            contactEntryConnection.MetaInformation.Title = role.Name;
                            break;
                        case StickyPasswordRoleID.WorkPhone:
                            contactEntryConnection.MetaInformation.WorkPhone = role.Name;
                            break;
                        default: 
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps credit card role values onto the data entry, with the same parsing and skipping
        /// rules as the bank account mapping.
        /// </summary>
        private static void AssignCreditCardRoleTypes(Connection creditCardConnection, IEnumerable<global::RoleValuesRoleValue> roleValues)
        {
            if (roleValues == null)
                return;

            foreach (global::RoleValuesRoleValue role in roleValues)
            {
                int rid;
                if (int.TryParse(role.RoleType, out rid))
                {
                    StickyPasswordRoleID srid;
                    try
                    {
                        srid = (StickyPasswordRoleID)rid;
                    }
                    catch (Exception)
                    {
                        LogManager.LogSilentError(string.Format(MsgResources.MissingRoleTypeXForStickyPasswordImport, rid));
                        continue;
                    }
                    
                    switch (srid)
                    {
                        case StickyPasswordRoleID.CreditCardType:
                            creditCardConnection.DataEntry.CreditCardType = role.Name;
                            break;
                        case StickyPasswordRoleID.CredirCardNumber:
                            creditCardConnection.DataEntry.CreditCardNumber = role.Name;
                            break;
                        case StickyPasswordRoleID.CreditCardValidationCode:
                            creditCardConnection.DataEntry.CreditCardSecurity = role.Name;
                            break;
                        // Dates are split by position after padding with spaces: the first two
                        // characters are the month and the next four the year. "122025" gives "12"
                        // and "2025", while "1" gives "1 " and four spaces.
                        case StickyPasswordRoleID.CredirCardExpiration:
                            creditCardConnection.DataEntry.CreditCardExpirationMonth = (role.Name + "  ").Substring(0, 2);
                            creditCardConnection.DataEntry.CreditCardExpirationYear = (role.Name + "      ").Substring(2, 4);
                            break;
                        case StickyPasswordRoleID.CreditCardValidFrom:
                            creditCardConnection.DataEntry.CreditCardValidFromMonth = (role.Name + "  ").Substring(0, 2);
                            creditCardConnection.DataEntry.CreditCardValidFromYear = (role.Name + "      ").Substring(2, 4);
                            break;
                        case StickyPasswordRoleID.CreditCardOwnerName:
                            creditCardConnection.DataEntry.CreditCardOwner = role.Name;
                            break;
                        case StickyPasswordRoleID.CreditCardIssuingBank:
                            creditCardConnection.DataEntry.CreditCardIssuingBank = role.Name;
                            break;
                        case StickyPasswordRoleID.CreditCardCustomerServicePhone:
                            creditCardConnection.DataEntry.CreditCardCustomerServicePhone = role.Name;
                            break;
                        case StickyPasswordRoleID.CreditCardInternationalServicePhone:
                            creditCardConnection.DataEntry.CreditCardInternationalServicePhone = role.Name;
                            break;
                        case StickyPasswordRoleID.CreditCardPINNumber:
                            creditCardConnection.DataEntry.CreditCardPin = role.Name;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a Credential from a login. When RealLogin is empty, the login's Name doubles as
        /// the user name.
        /// </summary>
        private static Connection GetCredentialConnection(global::Login login)
        {
            Connection credential = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, true);
            credential.Name = login.Name;

            if (string.IsNullOrEmpty(login.RealLogin))
            {
                credential.Credentials.UserName = credential.Name;
            }
            else
            {
                credential.Credentials.UserName = login.RealLogin;
            }

            credential.Credentials.Password = login.Password;
            // Unparsable dates become null through GetDate instead of stopping the import.
            credential.CreationDateTime = GetDate(login.CreatedDate);
            credential.MetaInformation.Expiration = GetDate(login.ExpirationDate);

            return credential;
        }

        /// <summary>
        /// Parses with DateTime.TryParse under the current culture. Null or unparsable text yields
        /// null.
        /// </summary>
        private static DateTime? GetDate(string dateStr)
        {
            DateTime date;
            if (DateTime.TryParse(dateStr, out date))
                return date;

            return null;
        }

        /// <summary>
        /// Follows each link in order and returns the first database login whose ID equals the
        /// link's SourceLoginID, or null when no link resolves. An empty RealLogin on the returned
        /// login is set to its Name, and that change stays on the shared object.
        /// </summary>
        private static global::Login GetFirstLogin(IEnumerable<global::Login> loginLinks, global::Login[] databaseLogins)
        {
            if (loginLinks == null)
                return null;

            foreach (global::Login link in loginLinks)
            {
                foreach (global::Login databaseLogin in databaseLogins)
                {
                    if (link.SourceLoginID == databaseLogin.ID)
                    {
                        if (string.IsNullOrEmpty(databaseLogin.RealLogin))
                        {
                            databaseLogin.RealLogin = databaseLogin.Name;
                        }

                        return databaseLogin;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a group path by walking up ParentID links. Each pass over groups finds the
        /// current ID, prepends that group's name and moves to its parent. The loop ends when a
        /// pass adds nothing because no group has that ID. For example, B with parent A, where A's
        /// parent is not found, gives A combined with B. A null group array puts the item directly
        /// into the current group.
        /// </summary>
        private static string GetGroup(global::rootDatabaseGroupsGroup[] groups, string groupID)
        {
            if (groups == null)
                return UIManager.FrmMain.CurrentGroup;

            string retVal = string.Empty;

            // lastRetVal starts at -1 so that the first pass always runs.
            int lastRetVal = -1;
            while (retVal.Length != lastRetVal)
            {
                lastRetVal = retVal.Length;

                foreach (global::rootDatabaseGroupsGroup group in groups)
                {
                    if (group.ID == groupID)
                    {
                        retVal = FileUtils.Combine(group.Name, retVal);
                        groupID = group.ParentID;
                        break;
                    }
                }
            }

            // The result is always placed under the current group, even when no ID matched and
            // retVal stayed empty.
            return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, retVal);
        }

        /// <summary>
        /// Creates an embedded web browser entry for an account. Auto-fill starts off and is turned
        /// on only when GetFirstLogin finds a linked login, whose RealLogin and password then fill
        /// the web fields.
        /// </summary>
        private static Connection GetWebConnection(global::rootDatabaseAccountsAccount account, global::Login[] databaseLogins)
        {
            Connection web = ConnectionManager.CreateConnectionInstance(ConnectionType.WebBrowser, true);
            web.OpenEmbedded = true;
            web.Name = account.Name;
            web.WebBrowserUrl = account.Link;
            web.Description = account.Comments;

            web.Web.AutoFillLogin = false;
            global::Login login = GetFirstLogin(account.LoginLinks, databaseLogins);
            if (login != null)
            {
                web.Web.UserName = login.RealLogin;
                web.Web.Password = login.Password;
                web.Web.AutoFillLogin = true;
                // Whenever a login is found, the control IDs are set to these fixed bracketed
                // values.
                web.Web.UserNameControlId = "[UserName]";
                web.Web.PasswordControlId = "[Password]";
            }

            // The account's creation date goes through GetDate, so an unparsable value leaves
            // CreationDateTime null.
            web.CreationDateTime = GetDate(account.CreatedDate);

            return web;
        }
    }
}
