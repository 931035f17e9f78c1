/*
 * Wraps a directory entry for a user account and, in the constructor after the base class has
 * processed the entry, copies four values from it: whether the account is disabled, its e-mail,
 * its last logon as text, and whether the password must be changed at next logon. The properties
 * are settable and are not read again from the directory afterwards.
 */
using System;
using System.DirectoryServices;
using Daldevel.RemoteDesktopManager.Managers;
using System.Reflection;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ActiveDirectoryUser : ActiveDirectorySamAccountObject
    {
        public ActiveDirectoryUser(DirectoryEntry directoryEntry)
            : base(directoryEntry)
        {
            this.InitializeUser(directoryEntry);
        }

        public bool Disabled { get; set; }

        public string Email { get; set; }

        public string LastLogon { get; set; }

        public bool MustChangePasswordAtNextLogon { get; set; }

        /// <summary>
        /// Reads the LastLogon attribute, a COM large integer whose halves are fetched by
        /// late-bound reflection, and joins them into a 64-bit file time. It returns null when the
        /// attribute is absent or the joined value is zero or negative.
        /// </summary>
        private DateTime? GetLastLogon(DirectoryEntry user)
        {
            object largeIntLastLogon = user.Properties["LastLogon"].Value;
            if (largeIntLastLogon == null)
            {
                return null;
            }
            Type largeIntType = largeIntLastLogon.GetType();            
            int highPart = (int)largeIntType.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeIntLastLogon, null);
            int lowPart = (int)largeIntType.InvokeMember("LowPart", BindingFlags.Public | BindingFlags.GetProperty, null, largeIntLastLogon, null);
            // The low half is cast to uint so its sign bit does not spread into the high 32 bits;
            // for example, highPart 1 and lowPart -1 give 0x1FFFFFFFF (8589934591) rather than -1.
            long lastLogon = ((long)(highPart) << 32) | (uint)(lowPart);
            if (lastLogon <= 0)
            {
                return null;
            }
            // FromFileTime takes 100-nanosecond intervals counted from 1601 UTC and returns local
            // time.
            return DateTime.FromFileTime(lastLogon);
        }

        private bool GetMustChangePasswordAtNextLogon(DirectoryEntry user)
        {
            // If the pwdLastSet attribute is 0, the user must change the password during next logon.  
            long? passLastChangedValue = ActiveDirectoryManager.ConvertADSLargeIntegerToLong(user.Properties["pwdLastSet"].Value);
            if (passLastChangedValue != null && passLastChangedValue.Value == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void InitializeUser(DirectoryEntry user)
        {
            this.MustChangePasswordAtNextLogon = this.GetMustChangePasswordAtNextLogon(user);
            // Stays an empty string, not null, when no last logon is recorded.
            this.LastLogon = string.Empty;
            DateTime? lastLogon = this.GetLastLogon(user);
            if(lastLogon != null)
                this.LastLogon = this.GetLastLogon(user).ToString();

            // Bit 0x02 of userAccountControl is the account-disabled flag, and any non-zero masked
            // result becomes true.
            this.Disabled = Convert.ToBoolean((int)user.Properties["userAccountControl"].Value & 0x02);
            this.Email = user.Properties["email"].Value == null ? string.Empty : user.Properties["email"].Value.ToString();
        }
    }
}
